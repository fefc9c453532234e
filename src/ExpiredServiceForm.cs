/*
 * Lists unclosed service worksheets in a grid, optionally filtered to one worker and one process
 * status. The constructor loads settings and binds both table adapters to one connection. Load
 * restores the saved filters into the combo boxes and calls ReFill, which the grid's refresh
 * command also calls. ReFill passes the selected ids to the worksheet fill, with 0 meaning no
 * selection.
 */
using Cobra.Base;
using Cobra.Util;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ServiceTray
{
    public partial class ExpiredServiceForm : BrowserBase
    {
        #region Private Member Variables

        /// <summary>
        /// Starts as an unconfigured connection so that ReFill's finally block can close it even
        /// when the constructor skipped connection setup.
        /// </summary>
        private SqlConnection sqlConnection = new SqlConnection();
        private ConnectionConfig conn = new ConnectionConfig();

        //Beállításokat tartalmazó adathalmaz típusos változó deklarálása
        private readonly SettingsDataSet settingsDataSet = new SettingsDataSet();

        private SettingsDataSet.SettingsRow row = null;

        private CheckServiceTables checkTables = new CheckServiceTables();

        /// <summary>
        /// Overwritten by the constructor argument; when it is true, ReFill never loads worksheets.
        /// </summary>
        private bool mIsDemo = true;

        #endregion

        private void ExpiredServiceForm_Load(object sender, System.EventArgs e)
        {
            serviceWorkerTableAdapter.Fill(mainFormDataSet.ServiceWorker, 0);

            // Both status lists need their data source before SelectedValue is set below, or the
            // saved status could not be selected.
            ProcessStatusCombo.DataSource = WorksheetProcessStatusTypes.Names;
            ProcessStatusCombo.ValueMember = WorksheetProcessStatusTypes.ValueMember;
            ProcessStatusCombo.DisplayMember = WorksheetProcessStatusTypes.DisplayMember;

            processStatusIdColumn.DataSource = WorksheetProcessStatusTypes.Names;
            processStatusIdColumn.ValueMember = WorksheetProcessStatusTypes.ValueMember;
            processStatusIdColumn.DisplayMember = WorksheetProcessStatusTypes.DisplayMember;

            Text = Text + @" [Adatbázis: " + row.CatalogName + @"]";
            
            // A stored UserId of 0 stands for all workers: the combo is cleared, so ReFill sees no
            // selection and passes 0 again.
            if (row.UserId == 0)
            {
                UserCombo.SelectedIndex = -1;
                UserCombo.Enabled = false;
                // Assigning Checked raises CheckedChanged only when the value changes, so Enabled
                // is also set directly in both branches.
                AllUserCheckBox.Checked = true;
            }
            else
            {
                UserCombo.SelectedValue = row.UserId;
                UserCombo.Enabled = true;
                AllUserCheckBox.Checked = false;
            }

            // Follows the same convention as the worker filter, and also treats a null column as
            // all statuses.
            if (row.IsProcessStatusIdNull() || row.ProcessStatusId == 0)
            {
                ProcessStatusCombo.SelectedIndex = -1;
                ProcessStatusCombo.Enabled = false;
                AllStatusCheckBox.Checked = true;
            }
            else
            {
                ProcessStatusCombo.SelectedValue = row.ProcessStatusId;
                ProcessStatusCombo.Enabled = true;
                AllStatusCheckBox.Checked = false;
            }

            ReFill();
        }

        /// <summary>
        /// ExpiredServiceForm Constructor
        /// </summary>
        /// 
        public ExpiredServiceForm(bool pIsDemo)
        {
            InitializeComponent();
            mIsDemo = pIsDemo;

            //Beállítások betöltése
            row = LoadSetting.Load(settingsDataSet);

            if (string.IsNullOrEmpty(row.ServerName) || string.IsNullOrEmpty(row.CatalogName))
            { } else { 
            // Runs only when both names are non-empty; otherwise the adapters' connections are
            // left untouched.
            conn.ServerName = row.ServerName;
            conn.CatalogName = row.CatalogName;

            sqlConnection = conn.GetConnection();

            // Closed again after the worker fill, since ReFill returns before its finally block in
            // demo mode; later fills rely on the table adapter opening a closed connection itself.
            sqlConnection.Open();

            serviceWorksheetTableAdapter.Connection = sqlConnection;
            serviceWorkerTableAdapter.Connection = sqlConnection;

            serviceWorkerTableAdapter.Fill(this.mainFormDataSet.ServiceWorker,0);
            sqlConnection.Close();
        }
        }

        /// <summary>
        /// RecRefresh Command
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void Browser_RecRefreshCommand(object sender, System.EventArgs e)
        {
            ReFill();
        }

        private void ReFill()
        {
            if (mIsDemo || row.IsServerNameNull() || row.IsCatalogNameNull()) return;

            // Re-reads Settings.xml through CheckServiceTables; a failed probe leaves the grid's
            // current rows as they are.
            if (!checkTables.IsExistTables()) return;

            // The worker column is visible only when all workers are listed, and the status column
            // only when all statuses are.
            if (AllUserCheckBox.Checked)
            {
                serviceWorkerIdColumn.Visible = true;
            }
            else
            {
                serviceWorkerIdColumn.Visible = false;
            }

            if (AllStatusCheckBox.Checked)
            {
                processStatusIdColumn.Visible = true;
            }
            else
            {
                processStatusIdColumn.Visible = false;
            }

            try
            {
                // Having no selection gives 0, which matches the all-workers or all-statuses value
                // stored in settings. A value that is not a boxed int throws, and the catch
                // reports it.
                var userId = 0;
                if (UserCombo.SelectedValue != null)
                    userId = (int) UserCombo.SelectedValue;

                int processStatusId = 0;
                if (ProcessStatusCombo.SelectedValue != null)
                    processStatusId = (int)ProcessStatusCombo.SelectedValue;

                serviceWorksheetTableAdapter.Fill(mainFormDataSet.ServiceWorksheet,processStatusId, userId);
            }
            catch (Exception ex)
            {
                // Load errors are shown as a warning instead of propagating out of the refresh
                // command.
                CMessageBox.Warning(this, "Adatbetöltési hiba!", ex.Message);
            }
            finally
            {
                sqlConnection.Close();
            }
        }


        /// <summary>
        /// Only enables or clears the combo; the changed filter takes effect at the next ReFill.
        /// </summary>
        private void AllStatusCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (AllStatusCheckBox.Checked)
            {
                ProcessStatusCombo.Enabled = false;
                ProcessStatusCombo.SelectedIndex = -1;
            }
            else
            {
                ProcessStatusCombo.Enabled = true;
            }
        }

        /// <summary>
        /// Checking the box clears the worker selection, so the next fill passes 0.
        /// </summary>
        private void AllUserCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (AllUserCheckBox.Checked)
            {
                UserCombo.Enabled = false;
                UserCombo.SelectedIndex = -1;
            }
            else
            {
                UserCombo.Enabled = true;
            }
        }
    }
}
