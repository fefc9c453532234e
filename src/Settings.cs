/*
 * Edits one settings row and saves the whole settings data set as Settings.xml beside the
 * executable. The constructor loads the row through LoadSetting.Load, and Settings_Load copies its
 * columns into the controls. Settings_Shown then sets isLoaded, so user-selection changes are only
 * acted on once the form is on screen. OnPreValidate copies the controls back into the row, checks
 * the status choice and writes the file. The connection test and the user-name lookup both build a
 * connection from whatever is currently typed in the server and catalog editors.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Cobra.Base;
using Cobra.Custom;
using Cobra.Util;
namespace ServiceTray
{
    public class Settings : DialogBase
    {
        /// <summary>
        /// Binds the Settings table to serverEdit, catalogEdit and ProcessStatusCombo; HasChanges
        /// ends pending edits on it before asking the data set.
        /// </summary>
        private BindingSource settingsBindingSource;
        private ConnectionConfig conn = new ConnectionConfig();
        private SqlConnection sqlConnection = new SqlConnection();
        private System.ComponentModel.IContainer components = null;

        public Settings()
        {
            InitializeComponent();
            // row must be set here, because Settings_Load dereferences it as soon as the form
            // loads.
            row = LoadSetting.Load(settingsDataSet);
        }

        private string oldServer = string.Empty;
        private string oldCatalog = string.Empty;
        private string newServer = string.Empty;
        private string newCatalog = string.Empty;
        private SettingsDataSet.SettingsRow row = null;
        /// <summary>
        /// Stays false until Settings_Shown, so the Checked values assigned in Settings_Load do not
        /// start the login check in AllUserRadioBtn_CheckedChanged.
        /// </summary>
        bool isLoaded = false;

        private TextEdit catalogEdit;
        private TextEdit serverEdit;
        private Label label3;
        private Label label2;
        private SettingsDataSet settingsDataSet;
        private GroupBox UserGroupBox;
        private GroupBox DatabaseGroupBox;
        private Button ConnectionTestBtn;
        private MainFormDataSet mainFormDataSet;
        private GroupBox MutexModeGroupBox;
        private CheckBox MutexModeCheckBox;
        private TextEdit ServicePathEdit;
        private GroupBox ProgramPathGroupBox;
        private BindingSource serviceWorkerBindingSource;


        private MainFormDataSetTableAdapters.ServiceWorkerTableAdapter serviceWorkerTableAdapter;
        private GroupBox ProcessStatusGroupBox;
        private CComboBox ProcessStatusCombo;
        private Label label1;
        private CheckBox AllStatusCheckBox;
        private RadioButton SelectedUserRadioBtn;
        private RadioButton AllUserRadioBtn;
        private TextEdit MessageCenterPathEdit;
        private Label ServiceLabel;
        private Label MessageCenterLabel;
        private TextEdit DbCreatorPathEdit;
        private Label DbCreatorLabel;
        private TextEdit AdminPathEdit;
        private Label AdminLabel;

        private void Settings_Load(object sender, EventArgs e)
        {
            //Kezdo ertekek beallitasa a vezerloknek
            ProcessStatusCombo.DataSource = WorksheetProcessStatusTypes.Names;
            // Replaces the designer's data source for the combo with the status type list.
            ProcessStatusCombo.ValueMember = WorksheetProcessStatusTypes.ValueMember;
            ProcessStatusCombo.DisplayMember = WorksheetProcessStatusTypes.DisplayMember;


            try
            {
                // A column is copied only when it is not null; otherwise the control keeps its
                // empty designer value.
                if (!row.IsServerNameNull())
                    serverEdit.Value = oldServer = newServer = row.ServerName;
                if (!row.IsCatalogNameNull())
                    catalogEdit.Value = oldCatalog = newCatalog = row.CatalogName;
                if (!row.IsProgramPathNull())
                    ServicePathEdit.Value = row.ProgramPath;
                if (!row.IsAdminProgramPathNull())
                    AdminPathEdit.Value = row.AdminProgramPath;
                if (!row.IsDbCreatorProgramPathNull())
                    DbCreatorPathEdit.Value = row.DbCreatorProgramPath;
                if (!row.IsMessageCenterProgramPathNull())
                    MessageCenterPathEdit.Value = row.MessageCenterProgramPath;
                AllUserRadioBtn.Checked = row.IsAllUser;
                SelectedUserRadioBtn.Checked = !row.IsAllUser;
                MutexModeCheckBox.Checked = row.IsMutexMode;

                // A null or zero id means all statuses. For example, id 0 gives index -1 and a
                // checked box, while id 3 selects value 3 and unchecks the box, which enables the
                // combo through AllStatusCheckBox_CheckedChanged.
                if (row.IsProcessStatusIdNull() || row.ProcessStatusId == 0)
                {
                    ProcessStatusCombo.SelectedIndex = -1;
                    AllStatusCheckBox.Checked = true;
                }
                else
                {
                    ProcessStatusCombo.SelectedValue = row.ProcessStatusId;
                    AllStatusCheckBox.Checked = false;
                }

                // GetUserName reads serverEdit and catalogEdit, so it must run after they are
                // filled above; its errors fall into the catch below.
                if (row.UserId > 0) SelectedUserRadioBtn.Text = GetUserName();
            }
            catch { } //igaz hiba volt kozben, akkor sem szallunk el tovabb, de legalabb fel fog ugrani az ablak
        }

        private void Settings_Shown(object sender, EventArgs e)
        {
            // Moves focus to the test button only when both server and catalog are non-empty.
            if (!(String.IsNullOrEmpty(serverEdit.Value.ToString()) || String.IsNullOrEmpty(catalogEdit.Value.ToString())))
            {
                //ha a kozos adatok megvannak, akkor a teszt gombra ugrunk elso korben
                ConnectionTestBtn.Focus();
            }
            isLoaded = true;
        }

        protected override void OnPreValidate()
        {
            // Unlike the path fields, a null server or catalog leaves the row's current value in
            // place.
            if (!serverEdit.DataField.IsNull)
            {

                row.ServerName = serverEdit.Value.ToString();
            }

            if (!catalogEdit.DataField.IsNull)
            {
                row.CatalogName = catalogEdit.Value.ToString();
            }

            // A null path is stored as an empty string, so these columns are never left null by
            // this method.
            if (!ServicePathEdit.DataField.IsNull)

            {
                row.ProgramPath = ServicePathEdit.Value.ToString();
            }
            else
            {
                row.ProgramPath = string.Empty;
            }

            if (!MessageCenterPathEdit.DataField.IsNull)

            {
                row.MessageCenterProgramPath = MessageCenterPathEdit.Value.ToString();
            }
            else
            {
                row.MessageCenterProgramPath = string.Empty;
            }

            if (!AdminPathEdit.DataField.IsNull)

            {
                row.AdminProgramPath = AdminPathEdit.Value.ToString();
            }
            else
            {
                row.AdminProgramPath = string.Empty;
            }

            if (!DbCreatorPathEdit.DataField.IsNull)

            {
                row.DbCreatorProgramPath = DbCreatorPathEdit.Value.ToString();
            }
            else
            {
                row.DbCreatorProgramPath = string.Empty;
            }

            row.IsAllUser = AllUserRadioBtn.Checked;
            row.IsMutexMode = MutexModeCheckBox.Checked;

            //Csak vagy "osszes" vagy valamelyik statusz kell, hogy ki legyen jelolve
            if (!(AllStatusCheckBox.Checked || ProcessStatusCombo.SelectedValue != null))
            {
                // Thrown before the file is written, although the row has already taken the values
                // assigned above.
                throw new Exception("Státusz nincs kiválasztva!");
            }
            // Clearing the combo makes SelectedValue null, so the next branch stores 0. For
            // example, a stale selection of 3 with the box checked saves id 0 and an empty name.
            if (AllStatusCheckBox.Checked)
                ProcessStatusCombo.SelectedIndex = -1;

            if (ProcessStatusCombo.SelectedValue == null)
            {
                row.ProcessStatusId = 0;
                row.ProcessStatusName = string.Empty;
            }
            else
            {
                // The cast assumes the combo's value member yields an int.
                row.ProcessStatusId = (int)ProcessStatusCombo.SelectedValue;
                row.ProcessStatusName = ProcessStatusCombo.Text;
            }

            // Settings mentese fajlba
            string path = Path.GetDirectoryName(Application.ExecutablePath) + "\\Settings.xml";
            StringWriter sw = new StringWriter();
            // The data set and its schema are serialised to a string first, so only the write
            // itself can fail after this point.
            settingsDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);

            try
            {
                File.WriteAllText(path, sw.ToString());
            }
            catch (Exception ex)
            {
                // Wraps any write error, keeping the original as the inner exception.
                throw new Exception("Adatmentési hiba!", ex);
            }
        }

        protected override void AcceptChanges()
        {
        }

        protected override void RejectChanges()
        {
            // Reverts every table in the data set to its last accepted state.
            settingsDataSet.RejectChanges();
        }

        protected override bool HasChanges()
        {
            // Pushes edits still pending in bound controls into the row, so a value being typed
            // counts as a change.
            Developer.EndEditBinding(settingsBindingSource);
            return settingsDataSet.HasChanges();
        }

        /// <summary>
        /// Fills the ServiceWorker table for row.UserId over a connection opened from the editor
        /// values. It returns the Name of the first row, or "-" when none match; ClearBeforeFill
        /// drops rows from earlier lookups.
        /// </summary>
        private string GetUserName()
        {
            ConnectionConfig conn = new ConnectionConfig();

            conn.ServerName = serverEdit.Value.ToString();
            conn.CatalogName = catalogEdit.Value.ToString();
            var sqlConnection = conn.GetConnection();
            sqlConnection.Open();

            serviceWorkerTableAdapter.Connection = sqlConnection;
            serviceWorkerTableAdapter.Fill(mainFormDataSet.ServiceWorker, row.UserId);
            sqlConnection.Close();

            if (mainFormDataSet.ServiceWorker.Rows.Count > 0)
            {
                return mainFormDataSet.ServiceWorker.Rows[0][mainFormDataSet.ServiceWorker.NameColumn].ToString();
            }
            return "-";
        }
        private void AllStatusCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking disables and clears the combo; unchecking only enables it, so no status is
            // selected until the user picks one.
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

        private void ConnectionTestBtn_Click(object sender, EventArgs e)
        {
            try
            {
                ConnectionConfig conn = new ConnectionConfig();
                conn.ServerName = serverEdit.Value.ToString();
                conn.CatalogName = catalogEdit.Value.ToString();
                // The using block disposes the test connection. Any exception while building or
                // opening it shows the failure message.
                using (SqlConnection testConnection = conn.GetConnection())
                    testConnection.Open();
                CMessageBox.Warning(this, "Adatbázis azonosítás sikeres!");
            }
            catch
            {
                CMessageBox.Warning(this, "Hibás adatbázis azonosítás!");
            }
        }


        private void AllUserRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes made while the form is still loading.
            if (!isLoaded) return;

            if (AllUserRadioBtn.Checked)
            {
                // Zero marks "all users"; the radio text is reset to its default caption.
                row.UserId = 0;
                SelectedUserRadioBtn.Text = "Választott felhasználó";
            }
            else
            {
                Lorlalia.Login.CheckUser checkUser = new Lorlalia.Login.CheckUser();

                // Check returns a user id, and a value below 1 is treated as failure.
                row.UserId = checkUser.Check(serverEdit.Value.ToString(), catalogEdit.Value.ToString());
                // Runs before the failure test, so after a failed login the label briefly holds
                // the lookup result (usually "-").
                SelectedUserRadioBtn.Text = GetUserName();

                if (row.UserId < 1)
                {
                    CMessageBox.Warning(this, "Hibás név vagy jelszó.");
                    // Re-enters this handler with AllUserRadioBtn checked, which resets UserId to
                    // 0 and restores the caption.
                    AllUserRadioBtn.Checked = true;
                }
            }
        }

        private void ServicePathEdit_EditLookup(object sender, EventArgs e)
        {
            // A cancelled dialog returns an empty string, which overwrites any existing path.
            ServicePathEdit.Value = ProgramPath();
        }

        private void AdminPathEdit_EditLookup(object sender, EventArgs e)
        {
            AdminPathEdit.Value = ProgramPath();
        }

        private void DbCreatorPathEdit_EditLookup(object sender, EventArgs e)
        {
            DbCreatorPathEdit.Value = ProgramPath();
        }
        private void MessageCenterPathEdit_EditLookup(object sender, EventArgs e)
        {
            MessageCenterPathEdit.Value = ProgramPath();
        }


        /// <summary>
        /// Shows an .exe file picker and returns the chosen full path, or an empty string when the
        /// dialog is not confirmed with OK.
        /// </summary>
        public string ProgramPath()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "program files (*.exe)|*.exe";
            ofd.DefaultExt = "exe";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }
            return string.Empty;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, docks the group boxes in DataPanel and wires the event handlers.
        /// It also binds the combo's SelectedValue to ProcessStatusId, a binding that
        /// Settings_Load's data source change leaves in place.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DatabaseGroupBox = new System.Windows.Forms.GroupBox();
            this.ConnectionTestBtn = new System.Windows.Forms.Button();
            this.catalogEdit = new Cobra.Custom.TextEdit();
            this.settingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.settingsDataSet = new ServiceTray.SettingsDataSet();
            this.serverEdit = new Cobra.Custom.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.UserGroupBox = new System.Windows.Forms.GroupBox();
            this.SelectedUserRadioBtn = new System.Windows.Forms.RadioButton();
            this.AllUserRadioBtn = new System.Windows.Forms.RadioButton();
            this.MutexModeGroupBox = new System.Windows.Forms.GroupBox();
            this.MutexModeCheckBox = new System.Windows.Forms.CheckBox();
            this.ServicePathEdit = new Cobra.Custom.TextEdit();
            this.ProgramPathGroupBox = new System.Windows.Forms.GroupBox();
            this.MessageCenterPathEdit = new Cobra.Custom.TextEdit();
            this.ServiceLabel = new System.Windows.Forms.Label();
            this.MessageCenterLabel = new System.Windows.Forms.Label();
            this.DbCreatorPathEdit = new Cobra.Custom.TextEdit();
            this.DbCreatorLabel = new System.Windows.Forms.Label();
            this.AdminPathEdit = new Cobra.Custom.TextEdit();
            this.AdminLabel = new System.Windows.Forms.Label();
            this.ProcessStatusGroupBox = new System.Windows.Forms.GroupBox();
            this.AllStatusCheckBox = new System.Windows.Forms.CheckBox();
            this.ProcessStatusCombo = new Cobra.Custom.CComboBox();
            this.serviceWorkerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mainFormDataSet = new ServiceTray.MainFormDataSet();
            this.label1 = new System.Windows.Forms.Label();
            this.serviceWorkerTableAdapter = new ServiceTray.MainFormDataSetTableAdapters.ServiceWorkerTableAdapter();
            this.FunctionPanel.SuspendLayout();
            this.DataPanel.SuspendLayout();
            this.ButtonsPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.DatabaseGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataSet)).BeginInit();
            this.UserGroupBox.SuspendLayout();
            this.MutexModeGroupBox.SuspendLayout();
            this.ProgramPathGroupBox.SuspendLayout();
            this.ProcessStatusGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serviceWorkerBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainFormDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // FunctionPanel
            // 
            this.FunctionPanel.Location = new System.Drawing.Point(0, 445);
            this.FunctionPanel.Size = new System.Drawing.Size(388, 39);
            // 
            // DataPanel
            // 
            this.DataPanel.Controls.Add(this.DatabaseGroupBox);
            this.DataPanel.Controls.Add(this.UserGroupBox);
            this.DataPanel.Controls.Add(this.ProcessStatusGroupBox);
            this.DataPanel.Controls.Add(this.MutexModeGroupBox);
            this.DataPanel.Controls.Add(this.ProgramPathGroupBox);
            this.DataPanel.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.DataPanel.Size = new System.Drawing.Size(388, 445);
            // 
            // ButtonsPanel
            // 
            this.ButtonsPanel.Location = new System.Drawing.Point(201, 1);
            // 
            // FunctionSeparatorPanel
            // 
            this.FunctionSeparatorPanel.Size = new System.Drawing.Size(388, 1);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(388, 484);
            // 
            // DatabaseGroupBox
            // 
            this.DatabaseGroupBox.Controls.Add(this.ConnectionTestBtn);
            this.DatabaseGroupBox.Controls.Add(this.serverEdit);
            this.DatabaseGroupBox.Controls.Add(this.catalogEdit);
            this.DatabaseGroupBox.Controls.Add(this.label2);
            this.DatabaseGroupBox.Controls.Add(this.label3);
            this.DatabaseGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DatabaseGroupBox.Location = new System.Drawing.Point(6, 3);
            this.DatabaseGroupBox.Name = "DatabaseGroupBox";
            this.DatabaseGroupBox.Size = new System.Drawing.Size(376, 106);
            this.DatabaseGroupBox.TabIndex = 10;
            this.DatabaseGroupBox.TabStop = false;
            this.DatabaseGroupBox.Text = "Adatbázis";
            // 
            // ConnectionTestBtn
            // 
            this.ConnectionTestBtn.Image = ServiceTray.Properties.Resources.database_test;
            this.ConnectionTestBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ConnectionTestBtn.Location = new System.Drawing.Point(237, 69);
            this.ConnectionTestBtn.Name = "ConnectionTestBtn";
            this.ConnectionTestBtn.Size = new System.Drawing.Size(130, 30);
            this.ConnectionTestBtn.TabIndex = 10;
            this.ConnectionTestBtn.Text = "Kapcsolat tesztelése";
            this.ConnectionTestBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ConnectionTestBtn.UseVisualStyleBackColor = true;
            this.ConnectionTestBtn.Click += new System.EventHandler(this.ConnectionTestBtn_Click);
            // 
            // catalogEdit
            // 
            this.catalogEdit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.catalogEdit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.settingsBindingSource, "CatalogName", true));
            this.catalogEdit.Location = new System.Drawing.Point(88, 42);
            this.catalogEdit.Name = "catalogEdit";
            this.catalogEdit.Size = new System.Drawing.Size(279, 21);
            this.catalogEdit.TabIndex = 9;
            this.baseToolTip.SetToolTip(this.catalogEdit, "A szerverben regisztrált adatbázis neve,\r\npl. CobraConto");
            // 
            // settingsBindingSource
            // 
            this.settingsBindingSource.DataMember = "Settings";
            this.settingsBindingSource.DataSource = this.settingsDataSet;
            // 
            // settingsDataSet
            // 
            this.settingsDataSet.DataSetName = "SettingsDataSet";
            this.settingsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // serverEdit
            // 
            this.serverEdit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.serverEdit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.settingsBindingSource, "ServerName", true));
            this.serverEdit.Location = new System.Drawing.Point(88, 15);
            this.serverEdit.Name = "serverEdit";
            this.serverEdit.Size = new System.Drawing.Size(279, 21);
            this.serverEdit.TabIndex = 7;
            this.baseToolTip.SetToolTip(this.serverEdit, "Az SQL szerver neve, amihez kapcsolódunk,\r\npl. lokális szerver esetén: .\\SqlExpress");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(5, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Adatbázis:*";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(5, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Szerver:*";
            // 
            // UserGroupBox
            // 
            this.UserGroupBox.Controls.Add(this.SelectedUserRadioBtn);
            this.UserGroupBox.Controls.Add(this.AllUserRadioBtn);
            this.UserGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.UserGroupBox.Location = new System.Drawing.Point(6, 109);
            this.UserGroupBox.Name = "UserGroupBox";
            this.UserGroupBox.Size = new System.Drawing.Size(376, 47);
            this.UserGroupBox.TabIndex = 11;
            this.UserGroupBox.TabStop = false;
            this.UserGroupBox.Text = "Felhasználó";
            // 
            // SelectedUserRadioBtn
            // 
            this.SelectedUserRadioBtn.AutoSize = true;
            this.SelectedUserRadioBtn.Location = new System.Drawing.Point(169, 20);
            this.SelectedUserRadioBtn.Name = "SelectedUserRadioBtn";
            this.SelectedUserRadioBtn.Size = new System.Drawing.Size(130, 17);
            this.SelectedUserRadioBtn.TabIndex = 9;
            this.SelectedUserRadioBtn.TabStop = true;
            this.SelectedUserRadioBtn.Text = "Választott felhasználó";
            this.SelectedUserRadioBtn.UseVisualStyleBackColor = true;
            // 
            // AllUserRadioBtn
            // 
            this.AllUserRadioBtn.AutoSize = true;
            this.AllUserRadioBtn.Checked = true;
            this.AllUserRadioBtn.Location = new System.Drawing.Point(7, 21);
            this.AllUserRadioBtn.Name = "AllUserRadioBtn";
            this.AllUserRadioBtn.Size = new System.Drawing.Size(116, 17);
            this.AllUserRadioBtn.TabIndex = 8;
            this.AllUserRadioBtn.TabStop = true;
            this.AllUserRadioBtn.Text = "Összes felhasználó";
            this.AllUserRadioBtn.UseVisualStyleBackColor = true;
            this.AllUserRadioBtn.CheckedChanged += new System.EventHandler(this.AllUserRadioBtn_CheckedChanged);
            // 
            // MutexModeGroupBox
            // 
            this.MutexModeGroupBox.Controls.Add(this.MutexModeCheckBox);
            this.MutexModeGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.MutexModeGroupBox.Location = new System.Drawing.Point(6, 206);
            this.MutexModeGroupBox.Name = "MutexModeGroupBox";
            this.MutexModeGroupBox.Size = new System.Drawing.Size(376, 50);
            this.MutexModeGroupBox.TabIndex = 13;
            this.MutexModeGroupBox.TabStop = false;
            this.MutexModeGroupBox.Text = "Programindítási mód";
            // 
            // MutexModeCheckBox
            // 
            this.MutexModeCheckBox.AutoSize = true;
            this.MutexModeCheckBox.Location = new System.Drawing.Point(8, 21);
            this.MutexModeCheckBox.Name = "MutexModeCheckBox";
            this.MutexModeCheckBox.Size = new System.Drawing.Size(262, 17);
            this.MutexModeCheckBox.TabIndex = 0;
            this.MutexModeCheckBox.Text = "Program indítása több példányban engedélyezett";
            this.MutexModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // ServicePathEdit
            // 
            this.ServicePathEdit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.ServicePathEdit.Location = new System.Drawing.Point(8, 33);
            this.ServicePathEdit.Name = "ServicePathEdit";
            this.ServicePathEdit.Size = new System.Drawing.Size(359, 21);
            this.ServicePathEdit.TabIndex = 12;
            this.ServicePathEdit.EditLookup += new System.EventHandler(this.ServicePathEdit_EditLookup);
            // 
            // ProgramPathGroupBox
            // 
            this.ProgramPathGroupBox.Controls.Add(this.MessageCenterPathEdit);
            this.ProgramPathGroupBox.Controls.Add(this.ServiceLabel);
            this.ProgramPathGroupBox.Controls.Add(this.MessageCenterLabel);
            this.ProgramPathGroupBox.Controls.Add(this.DbCreatorPathEdit);
            this.ProgramPathGroupBox.Controls.Add(this.DbCreatorLabel);
            this.ProgramPathGroupBox.Controls.Add(this.AdminPathEdit);
            this.ProgramPathGroupBox.Controls.Add(this.AdminLabel);
            this.ProgramPathGroupBox.Controls.Add(this.ServicePathEdit);
            this.ProgramPathGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ProgramPathGroupBox.Location = new System.Drawing.Point(6, 256);
            this.ProgramPathGroupBox.Name = "ProgramPathGroupBox";
            this.ProgramPathGroupBox.Size = new System.Drawing.Size(376, 183);
            this.ProgramPathGroupBox.TabIndex = 14;
            this.ProgramPathGroupBox.TabStop = false;
            this.ProgramPathGroupBox.Text = "Program útvonalak";
            // 
            // MessageCenterPathEdit
            // 
            this.MessageCenterPathEdit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.MessageCenterPathEdit.Location = new System.Drawing.Point(6, 154);
            this.MessageCenterPathEdit.Name = "MessageCenterPathEdit";
            this.MessageCenterPathEdit.Size = new System.Drawing.Size(359, 21);
            this.MessageCenterPathEdit.TabIndex = 25;
            this.MessageCenterPathEdit.EditLookup += new System.EventHandler(this.MessageCenterPathEdit_EditLookup);
            // 
            // ServiceLabel
            // 
            this.ServiceLabel.AutoSize = true;
            this.ServiceLabel.Location = new System.Drawing.Point(5, 17);
            this.ServiceLabel.Name = "ServiceLabel";
            this.ServiceLabel.Size = new System.Drawing.Size(88, 13);
            this.ServiceLabel.TabIndex = 24;
            this.ServiceLabel.Text = "Szervíz program:";
            // 
            // MessageCenterLabel
            // 
            this.MessageCenterLabel.AutoSize = true;
            this.MessageCenterLabel.Location = new System.Drawing.Point(5, 138);
            this.MessageCenterLabel.Name = "MessageCenterLabel";
            this.MessageCenterLabel.Size = new System.Drawing.Size(126, 13);
            this.MessageCenterLabel.TabIndex = 23;
            this.MessageCenterLabel.Text = "Üzenetközpont program:";
            // 
            // DbCreatorPathEdit
            // 
            this.DbCreatorPathEdit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.DbCreatorPathEdit.Location = new System.Drawing.Point(8, 113);
            this.DbCreatorPathEdit.Name = "DbCreatorPathEdit";
            this.DbCreatorPathEdit.Size = new System.Drawing.Size(359, 21);
            this.DbCreatorPathEdit.TabIndex = 22;
            this.DbCreatorPathEdit.EditLookup += new System.EventHandler(this.DbCreatorPathEdit_EditLookup);
            // 
            // DbCreatorLabel
            // 
            this.DbCreatorLabel.AutoSize = true;
            this.DbCreatorLabel.Location = new System.Drawing.Point(5, 97);
            this.DbCreatorLabel.Name = "DbCreatorLabel";
            this.DbCreatorLabel.Size = new System.Drawing.Size(134, 13);
            this.DbCreatorLabel.TabIndex = 21;
            this.DbCreatorLabel.Text = "Adatbázis kezelő program:";
            // 
            // AdminPathEdit
            // 
            this.AdminPathEdit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.AdminPathEdit.Location = new System.Drawing.Point(8, 73);
            this.AdminPathEdit.Name = "AdminPathEdit";
            this.AdminPathEdit.Size = new System.Drawing.Size(359, 21);
            this.AdminPathEdit.TabIndex = 20;
            this.AdminPathEdit.EditLookup += new System.EventHandler(this.AdminPathEdit_EditLookup);
            // 
            // AdminLabel
            // 
            this.AdminLabel.AutoSize = true;
            this.AdminLabel.Location = new System.Drawing.Point(5, 57);
            this.AdminLabel.Name = "AdminLabel";
            this.AdminLabel.Size = new System.Drawing.Size(143, 13);
            this.AdminLabel.TabIndex = 19;
            this.AdminLabel.Text = "Felhasználó kezelő program:";
            // 
            // ProcessStatusGroupBox
            // 
            this.ProcessStatusGroupBox.Controls.Add(this.AllStatusCheckBox);
            this.ProcessStatusGroupBox.Controls.Add(this.ProcessStatusCombo);
            this.ProcessStatusGroupBox.Controls.Add(this.label1);
            this.ProcessStatusGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ProcessStatusGroupBox.Location = new System.Drawing.Point(6, 156);
            this.ProcessStatusGroupBox.Name = "ProcessStatusGroupBox";
            this.ProcessStatusGroupBox.Size = new System.Drawing.Size(376, 50);
            this.ProcessStatusGroupBox.TabIndex = 15;
            this.ProcessStatusGroupBox.TabStop = false;
            this.ProcessStatusGroupBox.Text = "Munkalap státusz";
            // 
            // AllStatusCheckBox
            // 
            this.AllStatusCheckBox.AutoSize = true;
            this.AllStatusCheckBox.Checked = true;
            this.AllStatusCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AllStatusCheckBox.Location = new System.Drawing.Point(8, 21);
            this.AllStatusCheckBox.Name = "AllStatusCheckBox";
            this.AllStatusCheckBox.Size = new System.Drawing.Size(110, 17);
            this.AllStatusCheckBox.TabIndex = 4;
            this.AllStatusCheckBox.Text = "Összes lezáratlan";
            this.AllStatusCheckBox.UseVisualStyleBackColor = true;
            this.AllStatusCheckBox.CheckedChanged += new System.EventHandler(this.AllStatusCheckBox_CheckedChanged);
            // 
            // ProcessStatusCombo
            // 
            this.ProcessStatusCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.settingsBindingSource, "ProcessStatusId", true));
            this.ProcessStatusCombo.DataSource = this.serviceWorkerBindingSource;
            this.ProcessStatusCombo.DisplayMember = "Name";
            this.ProcessStatusCombo.Enabled = false;
            this.ProcessStatusCombo.FormattingEnabled = true;
            this.ProcessStatusCombo.Location = new System.Drawing.Point(209, 19);
            this.ProcessStatusCombo.Name = "ProcessStatusCombo";
            this.ProcessStatusCombo.Size = new System.Drawing.Size(158, 21);
            this.ProcessStatusCombo.TabIndex = 3;
            this.ProcessStatusCombo.ValueMember = "Id";
            // 
            // serviceWorkerBindingSource
            // 
            this.serviceWorkerBindingSource.DataMember = "ServiceWorker";
            this.serviceWorkerBindingSource.DataSource = this.mainFormDataSet;
            // 
            // mainFormDataSet
            // 
            this.mainFormDataSet.DataSetName = "MainFormDataSet";
            this.mainFormDataSet.EnforceConstraints = false;
            this.mainFormDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(132, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Státusz:";
            // 
            // serviceWorkerTableAdapter
            // 
            this.serviceWorkerTableAdapter.ClearBeforeFill = true;
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 539);
            this.Name = "Settings";
            this.ShowFormStateMenu = false;
            this.ShowInfoLabel = false;
            this.Text = "Beállítások";
            this.Shown += new System.EventHandler(this.Settings_Shown);
            this.Load += new System.EventHandler(this.Settings_Load);
            this.FunctionPanel.ResumeLayout(false);
            this.DataPanel.ResumeLayout(false);
            this.ButtonsPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.DatabaseGroupBox.ResumeLayout(false);
            this.DatabaseGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsDataSet)).EndInit();
            this.UserGroupBox.ResumeLayout(false);
            this.UserGroupBox.PerformLayout();
            this.MutexModeGroupBox.ResumeLayout(false);
            this.MutexModeGroupBox.PerformLayout();
            this.ProgramPathGroupBox.ResumeLayout(false);
            this.ProgramPathGroupBox.PerformLayout();
            this.ProcessStatusGroupBox.ResumeLayout(false);
            this.ProcessStatusGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serviceWorkerBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainFormDataSet)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
