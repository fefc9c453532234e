/*
 * Runs a tray icon and context menu that report unclosed service worksheets and launch related
 * programs. On load the settings row comes from LoadSetting, and the licence decides demo mode.
 * After the form is shown and hidden, a SQL connection is opened from the configured server and
 * catalog. CheckExpired then counts open worksheets for the configured user and sets the icon,
 * tooltip and balloon. An accepted settings dialog repeats that load and check, and
 * CheckServiceProgramPath enables each launch item only when its file exists. The shared row field
 * must be loaded before any handler or check reads it.
 */
namespace ServiceTray
{
    using Cobra.Base;
    using Cobra.Util;
    using LorlaLiaLicence.Licence;
    using Lorlalia.Login;
    using ServiceTray.Properties;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Data.SqlClient;
    using System.IO;
    using System.Windows.Forms;

    public class MainForm : BaseForm
    {
        /// <summary>
        /// Created in the constructor but only made visible in OnShown. CheckExpired rewrites its
        /// icon, tooltip and balloon.
        /// </summary>
        private NotifyIcon trayIcon;
        /// <summary>
        /// Items are found again later by their Name strings, so renaming one breaks the lookups in
        /// InitContextMenu and CheckServiceProgramPath.
        /// </summary>
        private ContextMenu trayMenu;
        private MainFormDataSet mainFormDataSet = new MainFormDataSet();
        private ServiceTray.MainFormDataSetTableAdapters.ServiceWorksheetTableAdapter serviceWorksheetTableAdapter =
            new ServiceTray.MainFormDataSetTableAdapters.ServiceWorksheetTableAdapter();
        private ServiceTray.MainFormDataSetTableAdapters.ServiceWorkerTableAdapter serviceWorkerTableAdapter =
            new ServiceTray.MainFormDataSetTableAdapters.ServiceWorkerTableAdapter();
        private ServiceTray.MainFormDataSetTableAdapters.FirmTableAdapter firmTableAdapter =
            new ServiceTray.MainFormDataSetTableAdapters.FirmTableAdapter();
        private SettingsDataSet settingsDataSet = new SettingsDataSet();
        /// <summary>
        /// Null until MainForm_Load runs, and replaced after each settings dialog closed with OK.
        /// </summary>
        private SettingsDataSet.SettingsRow row = null;
        /// <summary>
        /// Replaced by conn.GetConnection only when server and catalog are both set. Otherwise the
        /// first unopened instance stays, and Close on a closed connection does nothing.
        /// </summary>
        private SqlConnection sqlConnection = new SqlConnection();
        private ConnectionConfig conn = new ConnectionConfig();
        private CheckServiceTables checkTables = new CheckServiceTables(); // táblák létezésének ellenőrzése
        private LicenceInformation licenceInformation = new LicenceInformation(); // licence kiíratása
        /// <summary>
        /// Stays true unless the licence loads and marks this as the tray program. In demo mode
        /// CheckExpired never queries the database.
        /// </summary>
        private bool isDemo = true; // demo program

        public MainForm()
        {
            this.InitializeComponent();
            // Must run before InitTrayIcon, which attaches trayMenu to the icon.
            InitContextMenu();
            InitTrayIcon();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Loaded before the path check below, which reads the row's program paths.
            row = LoadSetting.Load(settingsDataSet);

            // A licence that fails to load keeps demo mode on.
            if (licenceInformation.Loaded())
                isDemo = !licenceInformation.IsTrayProgram;

            CheckServiceProgramPath(); // program elérhetőségének vizsgálata
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            
            trayIcon.Visible = true; // trayIcon-on jelenjen meg

            this.Visible = false; // nem jelenik meg mint form
            this.ShowInTaskbar = false; // nem jelenik meg a TaskBar-on

            // Blocks the UI thread for five seconds before the database is contacted.
            System.Threading.Thread.Sleep(5000);
            try
            {
                // Without both names no connection is opened, and CheckExpired returns early on
                // the same test. Any connection or query error is ignored so startup carries on.
                if (!string.IsNullOrEmpty(row.ServerName) && !string.IsNullOrEmpty(row.CatalogName))
                {
                    conn.ServerName = row.ServerName;
                    conn.CatalogName = row.CatalogName;
                    sqlConnection = conn.GetConnection();
                    sqlConnection.Open();
                }

                CheckExpired(); // lezáratlan munkalap vizsgálata
            }
            catch { }
            finally
            {
                // CheckExpired returns before its own close in demo mode or without the tables.
                sqlConnection.Close();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void InitTrayIcon()
        {
            trayIcon = new NotifyIcon();
            trayIcon.Text = "Nincs nyitott szervíz munkalap";
            // Starts in the OK state. CheckExpired switches icon and text once it has counted
            // worksheets.
            trayIcon.Icon = Resources.ContractTray_Ok;
            trayIcon.ContextMenu = this.trayMenu;

            // Clicking the balloon opens the worksheet list with the same demo flag as the Open
            // menu item.
            trayIcon.BalloonTipClicked += new EventHandler(TrayIcon_BalloonTipClicked);
        }

        private void TrayIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            ExpiredServiceForm expiredServiceForm = new ExpiredServiceForm(isDemo);
            expiredServiceForm.Show();
        }

        private void InitContextMenu()
        {
            trayMenu = new ContextMenu();

            // szervíz program indítása
            trayMenu.MenuItems.Add(new MenuItem("Szervíz program indítása", StartServiceProgram_Click)
            {
                Name = "startServiceProgramMenuItem",
            });

            trayMenu.MenuItems.Add("-");

            // szervíz propgram megnyitása
            trayMenu.MenuItems.Add(new MenuItem("Megnyitás", OpenServiceTray_Click)
            {
                Name = "openServiceTrayMenuItem"
            });
            trayMenu.MenuItems["openServiceTrayMenuItem"].DefaultItem = true;

            // beállítások
            trayMenu.MenuItems.Add("-");

            // After this item comes a submenu for the three helper programs. Its parent item has
            // no click handler, and its children are enabled one by one in
            // CheckServiceProgramPath.
            trayMenu.MenuItems.Add(new MenuItem("Beállítások", SettingServiceTray_Click)
            {
                Name = "settingMenuItem",
            });

            // kiszolgáló programok
            trayMenu.MenuItems.Add(new MenuItem("Kiszolgáló programok intítása")
            {
                Name = "serviceProgramsMenuItem"
            });

            // felhasználó kezelő
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems.Add(new MenuItem("Felhasználó kezelő", AdminServiceTray_Click)
            {
                Name = "adminMenuItem"
            });

            // adatbázis creator
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems.Add(new MenuItem("Adatbázis kezelő", DbCreatorServiceTray_Click)
            {
                Name = "dbCreatorMenuItem"
            });

            // messagecenter indítása
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems.Add(new MenuItem("Üzenetközpont", MessageCenterServiceTray_Click)
            {
                Name = "messageCenterMenuItem"
            });

            trayMenu.MenuItems.Add("-");

            // névjegy
            MenuItem aboutMenuItem = new MenuItem("Névjegy", AboutContractTray_Click);
            trayMenu.MenuItems.Add(aboutMenuItem);

            // licence ellenőrzés megjelenítése
            MenuItem checkLicenceMenuItem = new MenuItem("Licence ellenőrzés", CheckLicence_Click);
            trayMenu.MenuItems.Add(checkLicenceMenuItem);

            trayMenu.MenuItems.Add("-");

            // kilépés
            trayMenu.MenuItems.Add(new MenuItem("Kilépés", ExitServiceTray_Click)
            {
                Name = "exitMenuItem"
            });
        }

        /// <summary>
        /// Admin program indítása
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdminServiceTray_Click(object sender, EventArgs e)
        {
            // StartProgram ignores an empty path, so an unset path does nothing here.
            StartProgram(row.AdminProgramPath);
        }

        /// <summary>
        /// Adatbázis creator program indítása
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DbCreatorServiceTray_Click(object sender, EventArgs e)
        {
            StartProgram(row.DbCreatorProgramPath);
        }
        /// <summary>
        /// Üzenetközpont indítása
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MessageCenterServiceTray_Click(object sender, EventArgs e)
        {
            StartProgram(row.MessageCenterProgramPath);
        }

        private void StartServiceProgram_Click(object sender, EventArgs e)
        {
            try
            {
                // No empty-path test here. An empty or missing path makes Process.Start throw, and
                // the message is shown in a warning.
                Process.Start(row.ProgramPath);
            }
            catch (Exception ex)
            {
                CMessageBox.Warning(this, "Programindítási hiba!", ex.Message);
            }
        }

        /// <summary>
        /// Szerviz program vezérlőpult megjelenítése
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenServiceTray_Click(object sender, EventArgs e)
        {
            // Passes when either name is set, while the connection code in OnShown and
            // SettingServiceTray_Click opens only when both are set.
            bool haveData = row != null && (!string.IsNullOrEmpty(row.CatalogName)
                || !string.IsNullOrEmpty(row.ServerName));

            if (!haveData)
            {
                CMessageBox.Warning(this, "Szerver- és/vagy adatbázis név nincs beállítva!");
                return;
            }

            if (!checkTables.IsExistTables()) // ha még nincsenek létrehazva a szervíz táblák
            {
                CMessageBox.Warning(this, "Az adatbázisban nincsenek szerviz adatokhoz tartozó táblák!");
                return;
            }

            // Each click opens a new window that does not block the tray.
            ExpiredServiceForm expiredServiceForm = new ExpiredServiceForm(isDemo);
            expiredServiceForm.Show();
        }

        /// <summary>
        /// Szervítz beállítások megjelenítése
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingServiceTray_Click(object sender, EventArgs e)
        {
            // Only an OK result reloads settings and reconnects. The path check at the end runs
            // either way.
            Settings settings = new Settings();
            if (settings.ShowDialog() == DialogResult.OK)
            {
                // Reuses settingsDataSet, so Load adds a fresh default row to the table that still
                // holds the previous settings before it reads the file.
                row = LoadSetting.Load(settingsDataSet);
                
                try
                {
                    if (!string.IsNullOrEmpty(row.ServerName) && !string.IsNullOrEmpty(row.CatalogName))
                    {
                        conn.ServerName = row.ServerName;
                        conn.CatalogName = row.CatalogName;
                        sqlConnection = conn.GetConnection();
                        sqlConnection.Open();
                    }

                    // With no service tables, the icon is reset to OK, because an earlier check
                    // may have left the expired icon showing.
                    if (!checkTables.IsExistTables()) // ha még nincsenek létrehazva a szervíz táblák
                    {
                        trayIcon.Icon = Resources.ContractTray_Ok;
                        CMessageBox.Warning(this, "Az adatbázisban nincsenek szerviz adatokhoz tartozó táblák!");
                    }
                    else
                    {
                        CheckExpired(); // lezáratlan munkalap vizsgálata
                    }
                }
                catch
                {
                    // Any exception reaching here, such as a failed connection open or table
                    // check, is reported as a database identification error.
                    CMessageBox.Warning(this, "Hibás adatbázis azonosítás!");
                }                
                finally
                {
                    sqlConnection.Close();
                }
            }

            CheckServiceProgramPath(); // program elérhetőségének vizsgálata
        }

        private void CheckLicence_Click(object sender, EventArgs e)
        {
            // The licence viewer gets the executable's folder, the same folder LoadSetting reads
            // Settings.xml from.
            string executablePath = Path.GetDirectoryName(Application.ExecutablePath);
            LicenceViewForm licenceViewForm = new LicenceViewForm(executablePath);
            licenceViewForm.Show();
        }

        /// <summary>
        /// Névjegy megjelenítése
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutContractTray_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.ShowDialog();
        }

        /// <summary>
        /// PRogram bezárása
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitServiceTray_Click(object sender, EventArgs e)
        {
            // The icon is disposed before closing so it does not linger in the notification area.
            // It is not part of components.
            trayIcon.Dispose();
            this.Close();
        }

        /// <summary>
        /// Program indítás
        /// </summary>
        /// <param name="ProgramPath"></param>
        private void StartProgram(string ProgramPath)
        {
            // An empty path does nothing. A missing or failing program shows its error message in
            // a warning.
            if (string.IsNullOrEmpty(ProgramPath))
                return;

            try
            {
                Process.Start(ProgramPath);
            }
            catch (Exception ex)
            {
                CMessageBox.Warning(this, "Programindítási hiba!", ex.Message);
            }
        }

        /// <summary>
        /// Lezáratlan munkalapok vizsgálata
        /// </summary>
        private void CheckExpired()
        {
            // Runs only outside demo mode with both names set, the same condition under which
            // callers open sqlConnection.
            if (!(!isDemo && !string.IsNullOrEmpty(row.ServerName) && !string.IsNullOrEmpty(row.CatalogName)))
                return;

            // nincs szerviz táblák létrehozva
            if (!checkTables.IsExistTables())
                return;

            try
            {
                // Uses the connection the caller opened. The finally block below closes it.
                serviceWorksheetTableAdapter.Connection = sqlConnection;

                int[] countProcessStatus = new int[7] { 0, 0, 0, 0, 0, 0, 0 };
                int sumRows = 0;

                // A null or zero ProcessStatusId means all statuses: ids 1 to 7 are filled in turn
                // for row.UserId, and the row count after each fill is added to sumRows. Any other
                // value fills only that status; for example, ProcessStatusId 3 queries status 3
                // alone.
                if (row.IsProcessStatusIdNull() || row.ProcessStatusId == 0)
                {
                    for (int i = 1; i < 8; i++)
                    {
                        serviceWorksheetTableAdapter.Fill(mainFormDataSet.ServiceWorksheet, i, row.UserId);
                        countProcessStatus[i - 1] = mainFormDataSet.ServiceWorksheet.Rows.Count;
                        sumRows += mainFormDataSet.ServiceWorksheet.Rows.Count;
                    }
                }
                else
                {
                    serviceWorksheetTableAdapter.Fill(mainFormDataSet.ServiceWorksheet, row.ProcessStatusId, row.UserId);
                    sumRows = mainFormDataSet.ServiceWorksheet.Rows.Count;
                }

                // találtunk lezáratlan munkalapot
                if (sumRows > 0)
                {
                    // Any match switches to the expired icon, shows a balloon for 30000 ms and
                    // puts the total in the tooltip.
                    trayIcon.Icon = Resources.ContractTray_Expired;
                    // The null test repeats the one above, before ProcessStatusId is read.
                    if (row.IsProcessStatusIdNull() || row.ProcessStatusId == 0)
                    {
                        trayIcon.BalloonTipTitle = string.Format("Szervíz programhoz {0} lezáratlan munkalap tartozik", sumRows.ToString());
                    }
                    else
                    {
                        // With one configured status, the title shows the count together with that
                        // status's stored name.
                        trayIcon.BalloonTipTitle = string.Format("Szervíz programhoz {0} db [{1}] munkalap tartozik",
                                sumRows.ToString(), row.ProcessStatusName);
                    }
                    trayIcon.BalloonTipText = "Ide kattintva megtekinthető(k) a mukalap(ok) listája";
                    trayIcon.ShowBalloonTip(30000);
                    trayIcon.Text = string.Format("Szervíz programhoz {0} lezáratlan munkalap tartozik", sumRows.ToString());
                }
                else
                {
                    // No matches resets icon and tooltip, undoing any earlier expired state.
                    trayIcon.Icon = Resources.ContractTray_Ok;
                    trayIcon.Text = "Nincs lezáratlan munkalap";
                }
            }
            catch (Exception) { }
            finally
            {
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// Szerviz programok vizsgálata
        /// </summary>
        private void CheckServiceProgramPath()
        {
            // All launch items start disabled and are enabled again only if their path is set and
            // the file exists. A file deleted since the last check therefore disables its item.
            trayMenu.MenuItems["startServiceProgramMenuItem"].Enabled = false;
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["adminMenuItem"].Enabled = false;
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["dbCreatorMenuItem"].Enabled = false;
            trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["messageCenterMenuItem"].Enabled = false;

            // An exception while testing a path leaves that item and every later one disabled.
            try
            {
                // True when the path is non-empty and the file exists.
                if (!(string.IsNullOrEmpty(row.ProgramPath) || !File.Exists(row.ProgramPath)))
                {
                    trayMenu.MenuItems["startServiceProgramMenuItem"].Enabled = true;
                }

                if (!(string.IsNullOrEmpty(row.AdminProgramPath) || !File.Exists(row.AdminProgramPath)))
                {
                    trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["adminMenuItem"].Enabled = true;
                }

                if (!(string.IsNullOrEmpty(row.DbCreatorProgramPath) || !File.Exists(row.DbCreatorProgramPath)))
                {
                    trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["dbCreatorMenuItem"].Enabled = true;
                }

                if (!(string.IsNullOrEmpty(row.MessageCenterProgramPath) || !File.Exists(row.MessageCenterProgramPath)))
                {
                    trayMenu.MenuItems["serviceProgramsMenuItem"].MenuItems["messageCenterMenuItem"].Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(247, 0);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(247, 55);
            this.MinimumSize = new System.Drawing.Size(255, 89);
            this.Name = "MainForm";
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
