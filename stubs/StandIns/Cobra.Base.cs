// Stand-in for the base forms of the Cobra UI framework (namespace Cobra.Base), which cannot be had
// here. Only what ServiceTray calls: real docked panels that the designer code of the derived forms
// sizes and fills, the dialog's OK and Cancel and the about box.
namespace Cobra.Base
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using Cobra.Util;

    public class BaseForm : Form
    {
        protected Panel MainPanel;

        public BaseForm()
        {
            MainPanel = AddPanel(this, "MainPanel", DockStyle.Fill);
        }

        /// <summary>
        /// Adds a docked panel; a later one docks before the earlier ones, so the fill panel comes first.
        /// </summary>
        protected static Panel AddPanel(Control parent, string name, DockStyle dock)
        {
            Panel panel = new Panel { Name = name, Dock = dock };
            parent.Controls.Add(panel);
            return panel;
        }
    }

    /// <summary>
    /// List form: a data panel over a filter panel and a function panel with a close button. The
    /// stand-in has no info label and no settings button, so the two switches show nothing.
    /// </summary>
    public class BrowserBase : BaseForm
    {
        protected Panel DataPanel;
        protected Panel FilterPanel;
        protected Panel SelectPanel;
        protected Panel FunctionPanel;
        protected Panel ButtonsPanel;

        public BrowserBase()
        {
            DataPanel = AddPanel(MainPanel, "DataPanel", DockStyle.Fill);
            FilterPanel = AddPanel(MainPanel, "FilterPanel", DockStyle.Bottom);
            FunctionPanel = AddPanel(MainPanel, "FunctionPanel", DockStyle.Bottom);
            SelectPanel = AddPanel(MainPanel, "SelectPanel", DockStyle.Top);
            ButtonsPanel = AddPanel(FunctionPanel, "ButtonsPanel", DockStyle.Right);
            Button closeButton = new Button { Name = "CloseButton", Text = "Bezár", Dock = DockStyle.Right };
            closeButton.Click += (sender, e) => Close();
            ButtonsPanel.Controls.Add(closeButton);
        }

        public bool ShowInfoLabel { get; set; }

        public bool ShowSettingsBtn { get; set; }
    }

    /// <summary>
    /// Dialog with OK and Cancel. OK validates and accepts through the derived form and closes with
    /// OK; a validation error is shown and the dialog stays open. Cancel rejects pending changes.
    /// </summary>
    public class DialogBase : BaseForm
    {
        protected Panel DataPanel;
        protected Panel FunctionPanel;
        protected Panel FunctionSeparatorPanel;
        protected Panel ButtonsPanel;
        protected ToolTip baseToolTip = new ToolTip();

        public DialogBase()
        {
            DataPanel = AddPanel(MainPanel, "DataPanel", DockStyle.Fill);
            FunctionSeparatorPanel = AddPanel(MainPanel, "FunctionSeparatorPanel", DockStyle.Bottom);
            FunctionPanel = AddPanel(MainPanel, "FunctionPanel", DockStyle.Bottom);
            ButtonsPanel = AddPanel(FunctionPanel, "ButtonsPanel", DockStyle.Right);
            Button okButton = new Button { Name = "OkButton", Text = "Rendben", Dock = DockStyle.Left };
            Button cancelButton = new Button { Name = "CancelButton", Text = "Mégse", Dock = DockStyle.Right };
            okButton.Click += OkButton_Click;
            cancelButton.Click += CancelButton_Click;
            ButtonsPanel.Controls.Add(okButton);
            ButtonsPanel.Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public bool ShowFormStateMenu { get; set; }

        public bool ShowInfoLabel { get; set; }

        protected virtual void OnPreValidate()
        {
        }

        protected virtual void AcceptChanges()
        {
        }

        protected virtual void RejectChanges()
        {
        }

        protected virtual bool HasChanges()
        {
            return false;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                OnPreValidate();
                AcceptChanges();
            }
            catch (Exception ex)
            {
                CMessageBox.Warning(this, ex.Message);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (HasChanges())
            {
                RejectChanges();
            }

            DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// About box: the name, version and copyright of the derived form's assembly, and a close button.
    /// </summary>
    public class AboutBase : Form
    {
        public AboutBase()
        {
            Assembly assembly = GetType().Assembly;
            AssemblyCopyrightAttribute copyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>();
            Button closeButton = new Button { Name = "CloseButton", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(new Label
            {
                Name = "AboutLabel",
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = assembly.GetName().Name + Environment.NewLine + "Verzió: " + assembly.GetName().Version
                    + Environment.NewLine + (copyright == null ? string.Empty : copyright.Copyright),
            });
            Controls.Add(closeButton);
            AcceptButton = closeButton;
        }
    }
}
