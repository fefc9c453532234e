using System;
using System.Windows.Forms;
using Cobra.Custom;

namespace ServiceTray
{
    public partial class ExpiredServiceForm
    {
        private MainFormDataSet mainFormDataSet;

        private DateColumn paymentDeadlineDataGridViewTextBoxColumn;

        private DataGridViewTextBoxColumn partnerNameDataGridViewTextBoxColumn;


        private DecimalColumn remainAmountDataGridViewTextBoxColumn;

        private CBrowserGrid Browser;
        private Panel SepPanel;
        private BrowserToolStrip browserToolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private Panel panel1;
        private CComboBox ProcessStatusCombo;
        private CheckBox AllStatusCheckBox;
        private BindingSource serviceWorksheetBindingSource;
        private MainFormDataSetTableAdapters.ServiceWorksheetTableAdapter serviceWorksheetTableAdapter;
        private CheckBox AllUserCheckBox;
        private CComboBox UserCombo;
        private BindingSource serviceWorkerBindingSource;
        private MainFormDataSetTableAdapters.ServiceWorkerTableAdapter serviceWorkerTableAdapter;
        private BindingSource serviceWorkerBindingSource1;
        private DataGridViewComboBoxColumn processStatusIdColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewComboBoxColumn serviceWorkerIdColumn;
        private DataGridViewTextBoxColumn productTypeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn serialNumberDataGridViewTextBoxColumn;
        private DateColumn voucherDateDataGridViewTextBoxColumn;
        private DateColumn deadLineDataGridViewTextBoxColumn;
        private IdentityColumn idDataGridViewTextBoxColumn;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mainFormDataSet = new ServiceTray.MainFormDataSet();
            this.Browser = new Cobra.Custom.CBrowserGrid();
            this.processStatusIdColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.voucherDateDataGridViewTextBoxColumn = new Cobra.Custom.DateColumn();
            this.serviceWorkerIdColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.serviceWorkerBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serialNumberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deadLineDataGridViewTextBoxColumn = new Cobra.Custom.DateColumn();
            this.idDataGridViewTextBoxColumn = new Cobra.Custom.IdentityColumn();
            this.serviceWorksheetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SepPanel = new System.Windows.Forms.Panel();
            this.browserToolStrip1 = new Cobra.Custom.BrowserToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.panel1 = new System.Windows.Forms.Panel();
            this.AllUserCheckBox = new System.Windows.Forms.CheckBox();
            this.UserCombo = new Cobra.Custom.CComboBox();
            this.serviceWorkerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ProcessStatusCombo = new Cobra.Custom.CComboBox();
            this.AllStatusCheckBox = new System.Windows.Forms.CheckBox();
            this.serviceWorksheetTableAdapter = new ServiceTray.MainFormDataSetTableAdapters.ServiceWorksheetTableAdapter();
            this.serviceWorkerTableAdapter = new ServiceTray.MainFormDataSetTableAdapters.ServiceWorkerTableAdapter();
            this.FunctionPanel.SuspendLayout();
            this.DataPanel.SuspendLayout();
            this.ButtonsPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainFormDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Browser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceWorkerBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceWorksheetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browserToolStrip1)).BeginInit();
            this.browserToolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serviceWorkerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // FunctionPanel
            // 
            this.FunctionPanel.Location = new System.Drawing.Point(0, 474);
            this.FunctionPanel.Size = new System.Drawing.Size(792, 39);
            // 
            // DataPanel
            // 
            this.DataPanel.Controls.Add(this.Browser);
            this.DataPanel.Controls.Add(this.SepPanel);
            this.DataPanel.Controls.Add(this.browserToolStrip1);
            this.DataPanel.Controls.Add(this.panel1);
            this.DataPanel.Size = new System.Drawing.Size(792, 394);
            // 
            // ButtonsPanel
            // 
            this.ButtonsPanel.Location = new System.Drawing.Point(605, 1);
            // 
            // FilterPanel
            // 
            this.FilterPanel.Location = new System.Drawing.Point(0, 434);
            this.FilterPanel.Size = new System.Drawing.Size(792, 40);
            // 
            // SelectPanel
            // 
            this.SelectPanel.Size = new System.Drawing.Size(792, 40);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(792, 513);
            // 
            // mainFormDataSet
            // 
            this.mainFormDataSet.DataSetName = "MainFormDataSet";
            this.mainFormDataSet.EnforceConstraints = false;
            this.mainFormDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // Browser
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(232)))), ((int)(((byte)(216)))));
            this.Browser.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.Browser.AutoGenerateColumns = false;
            this.Browser.BackgroundColor = System.Drawing.Color.White;
            this.Browser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Browser.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Browser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Browser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.processStatusIdColumn,
            this.voucherDateDataGridViewTextBoxColumn,
            this.serviceWorkerIdColumn,
            this.dataGridViewTextBoxColumn1,
            this.productTypeDataGridViewTextBoxColumn,
            this.serialNumberDataGridViewTextBoxColumn,
            this.deadLineDataGridViewTextBoxColumn,
            this.idDataGridViewTextBoxColumn});
            this.Browser.DataSource = this.serviceWorksheetBindingSource;
            this.Browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Browser.Location = new System.Drawing.Point(0, 0);
            this.Browser.MultiSelect = false;
            this.Browser.Name = "Browser";
            this.Browser.ShowDelete = false;
            this.Browser.ShowInsert = false;
            this.Browser.ShowOpen = false;
            this.Browser.ShowOpenMulti = true;
            this.Browser.Size = new System.Drawing.Size(792, 332);
            this.Browser.TabIndex = 56;
            this.Browser.RecRefreshCommand += new System.EventHandler(this.Browser_RecRefreshCommand);
            // 
            // processStatusIdColumn
            // 
            this.processStatusIdColumn.DataPropertyName = "ProcessStatus";
            this.processStatusIdColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.processStatusIdColumn.DisplayStyleForCurrentCellOnly = true;
            this.processStatusIdColumn.HeaderText = "Státusz";
            this.processStatusIdColumn.Name = "processStatusIdColumn";
            this.processStatusIdColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.processStatusIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.processStatusIdColumn.Width = 150;
            // 
            // voucherDateDataGridViewTextBoxColumn
            // 
            this.voucherDateDataGridViewTextBoxColumn.DataPropertyName = "VoucherDate";
            this.voucherDateDataGridViewTextBoxColumn.HeaderText = "Kiállítva";
            this.voucherDateDataGridViewTextBoxColumn.Name = "voucherDateDataGridViewTextBoxColumn";
            this.voucherDateDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.voucherDateDataGridViewTextBoxColumn.Width = 75;
            // 
            // serviceWorkerIdColumn
            // 
            this.serviceWorkerIdColumn.DataPropertyName = "ServiceWorkerId";
            this.serviceWorkerIdColumn.DataSource = this.serviceWorkerBindingSource1;
            this.serviceWorkerIdColumn.DisplayMember = "Name";
            this.serviceWorkerIdColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.serviceWorkerIdColumn.DisplayStyleForCurrentCellOnly = true;
            this.serviceWorkerIdColumn.HeaderText = "Munkavégző";
            this.serviceWorkerIdColumn.Name = "serviceWorkerIdColumn";
            this.serviceWorkerIdColumn.ValueMember = "Id";
            this.serviceWorkerIdColumn.Width = 115;
            // 
            // serviceWorkerBindingSource1
            // 
            this.serviceWorkerBindingSource1.DataMember = "ServiceWorker";
            this.serviceWorkerBindingSource1.DataSource = this.mainFormDataSet;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "PartnerName";
            this.dataGridViewTextBoxColumn1.HeaderText = "Partner";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // productTypeDataGridViewTextBoxColumn
            // 
            this.productTypeDataGridViewTextBoxColumn.DataPropertyName = "ProductType";
            this.productTypeDataGridViewTextBoxColumn.HeaderText = "Készülék";
            this.productTypeDataGridViewTextBoxColumn.Name = "productTypeDataGridViewTextBoxColumn";
            // 
            // serialNumberDataGridViewTextBoxColumn
            // 
            this.serialNumberDataGridViewTextBoxColumn.DataPropertyName = "SerialNumber";
            this.serialNumberDataGridViewTextBoxColumn.HeaderText = "Gyári szám";
            this.serialNumberDataGridViewTextBoxColumn.Name = "serialNumberDataGridViewTextBoxColumn";
            // 
            // deadLineDataGridViewTextBoxColumn
            // 
            this.deadLineDataGridViewTextBoxColumn.DataPropertyName = "DeadLine";
            this.deadLineDataGridViewTextBoxColumn.HeaderText = "Határidő";
            this.deadLineDataGridViewTextBoxColumn.Name = "deadLineDataGridViewTextBoxColumn";
            this.deadLineDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.deadLineDataGridViewTextBoxColumn.Width = 75;
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.idDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            this.idDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.idDataGridViewTextBoxColumn.Visible = false;
            this.idDataGridViewTextBoxColumn.Width = 30;
            // 
            // serviceWorksheetBindingSource
            // 
            this.serviceWorksheetBindingSource.DataMember = "ServiceWorksheet";
            this.serviceWorksheetBindingSource.DataSource = this.mainFormDataSet;
            // 
            // SepPanel
            // 
            this.SepPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(168)))), ((int)(((byte)(150)))));
            this.SepPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SepPanel.Location = new System.Drawing.Point(0, 332);
            this.SepPanel.Name = "SepPanel";
            this.SepPanel.Size = new System.Drawing.Size(792, 1);
            this.SepPanel.TabIndex = 57;
            // 
            // browserToolStrip1
            // 
            this.browserToolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(247)))), ((int)(((byte)(242)))));
            this.browserToolStrip1.BrowserGrid = this.Browser;
            this.browserToolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.browserToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.browserToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1});
            this.browserToolStrip1.Location = new System.Drawing.Point(0, 333);
            this.browserToolStrip1.Name = "browserToolStrip1";
            this.browserToolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.browserToolStrip1.Size = new System.Drawing.Size(792, 25);
            this.browserToolStrip1.TabIndex = 54;
            this.browserToolStrip1.Text = "browserToolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.AllUserCheckBox);
            this.panel1.Controls.Add(this.UserCombo);
            this.panel1.Controls.Add(this.ProcessStatusCombo);
            this.panel1.Controls.Add(this.AllStatusCheckBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 358);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(792, 36);
            this.panel1.TabIndex = 55;
            // 
            // AllUserCheckBox
            // 
            this.AllUserCheckBox.AutoSize = true;
            this.AllUserCheckBox.Location = new System.Drawing.Point(374, 9);
            this.AllUserCheckBox.Name = "AllUserCheckBox";
            this.AllUserCheckBox.Size = new System.Drawing.Size(123, 17);
            this.AllUserCheckBox.TabIndex = 58;
            this.AllUserCheckBox.Text = "Összes munkavégző";
            this.AllUserCheckBox.UseVisualStyleBackColor = true;
            this.AllUserCheckBox.CheckedChanged += new System.EventHandler(this.AllUserCheckBox_CheckedChanged);
            // 
            // UserCombo
            // 
            this.UserCombo.DataSource = this.serviceWorkerBindingSource;
            this.UserCombo.DisplayMember = "Name";
            this.UserCombo.Enabled = false;
            this.UserCombo.FormattingEnabled = true;
            this.UserCombo.Location = new System.Drawing.Point(503, 7);
            this.UserCombo.Name = "UserCombo";
            this.UserCombo.Size = new System.Drawing.Size(169, 21);
            this.UserCombo.TabIndex = 57;
            this.UserCombo.ValueMember = "Id";
            // 
            // serviceWorkerBindingSource
            // 
            this.serviceWorkerBindingSource.DataMember = "ServiceWorker";
            this.serviceWorkerBindingSource.DataSource = this.mainFormDataSet;
            // 
            // ProcessStatusCombo
            // 
            this.ProcessStatusCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.ProcessStatusCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.ProcessStatusCombo.DisplayMember = "Id";
            this.ProcessStatusCombo.Enabled = false;
            this.ProcessStatusCombo.FormattingEnabled = true;
            this.ProcessStatusCombo.Location = new System.Drawing.Point(124, 7);
            this.ProcessStatusCombo.Name = "ProcessStatusCombo";
            this.ProcessStatusCombo.Size = new System.Drawing.Size(169, 21);
            this.ProcessStatusCombo.TabIndex = 55;
            this.ProcessStatusCombo.ValueMember = "Id";
            // 
            // AllStatusCheckBox
            // 
            this.AllStatusCheckBox.AutoSize = true;
            this.AllStatusCheckBox.Location = new System.Drawing.Point(8, 9);
            this.AllStatusCheckBox.Name = "AllStatusCheckBox";
            this.AllStatusCheckBox.Size = new System.Drawing.Size(110, 17);
            this.AllStatusCheckBox.TabIndex = 0;
            this.AllStatusCheckBox.Text = "Összes lezáratlan";
            this.AllStatusCheckBox.UseVisualStyleBackColor = true;
            this.AllStatusCheckBox.CheckedChanged += new System.EventHandler(this.AllStatusCheckBox_CheckedChanged);
            // 
            // serviceWorksheetTableAdapter
            // 
            this.serviceWorksheetTableAdapter.ClearBeforeFill = true;
            // 
            // serviceWorkerTableAdapter
            // 
            this.serviceWorkerTableAdapter.ClearBeforeFill = true;
            // 
            // ExpiredServiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 568);
            this.MinimumSize = new System.Drawing.Size(255, 168);
            this.Name = "ExpiredServiceForm";
            this.ShowInfoLabel = false;
            this.ShowSettingsBtn = false;
            this.Text = "Lezáratlan (függő) munkalapok";
            this.Load += new System.EventHandler(this.ExpiredServiceForm_Load);
            this.FunctionPanel.ResumeLayout(false);
            this.DataPanel.ResumeLayout(false);
            this.DataPanel.PerformLayout();
            this.ButtonsPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainFormDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Browser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceWorkerBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceWorksheetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browserToolStrip1)).EndInit();
            this.browserToolStrip1.ResumeLayout(false);
            this.browserToolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serviceWorkerBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
