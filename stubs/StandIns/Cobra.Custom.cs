// Stand-in for the controls of the Cobra UI framework (namespace Cobra.Custom), which cannot be had
// here. Only what ServiceTray calls: the list grid with its refresh command, its toolstrip, the grid
// columns, the combo box and the text box with a lookup button.
namespace Cobra.Custom
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// List grid. It raises RecRefreshCommand when the user asks for a refresh: F5 or the refresh
    /// button of its toolstrip. Rows are inserted and deleted in the grid only where allowed; the
    /// stand-in has no open buttons to show.
    /// </summary>
    public class CBrowserGrid : DataGridView
    {
        public event EventHandler RecRefreshCommand;

        public bool ShowDelete
        {
            get { return AllowUserToDeleteRows; }
            set { AllowUserToDeleteRows = value; }
        }

        public bool ShowInsert
        {
            get { return AllowUserToAddRows; }
            set { AllowUserToAddRows = value; }
        }

        public bool ShowOpen { get; set; }

        public bool ShowOpenMulti { get; set; }

        public void RefreshRecords()
        {
            RecRefreshCommand?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                RefreshRecords();
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }
    }

    /// <summary>
    /// Toolstrip of a list grid; its refresh button raises the grid's RecRefreshCommand.
    /// </summary>
    public class BrowserToolStrip : ToolStrip, ISupportInitialize
    {
        public BrowserToolStrip()
        {
            Items.Add(new ToolStripButton("Frissítés (F5)", null, (sender, e) => BrowserGrid?.RefreshRecords(), "RefreshButton"));
        }

        public CBrowserGrid BrowserGrid { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Combo box whose SelectedIndex -1 clears the selection at once, also on a bound list, where a
    /// plain ComboBox first moves to the first item.
    /// </summary>
    public class CComboBox : ComboBox
    {
        public override int SelectedIndex
        {
            get
            {
                return base.SelectedIndex;
            }

            set
            {
                base.SelectedIndex = value;
                if (value == -1)
                {
                    base.SelectedIndex = -1;
                }
            }
        }
    }

    /// <summary>
    /// Shows a date without its time.
    /// </summary>
    public class DateColumn : DataGridViewTextBoxColumn
    {
        public DateColumn()
        {
            DefaultCellStyle.Format = "d";
        }
    }

    public class DecimalColumn : DataGridViewTextBoxColumn
    {
    }

    public class IdentityColumn : DataGridViewTextBoxColumn
    {
    }

    /// <summary>
    /// Text box with a bindable Value, never null, and a lookup button ("...") beside it that
    /// appears once EditLookup has a handler.
    /// </summary>
    public class TextEdit : UserControl
    {
        private readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };
        private readonly Button lookupButton = new Button
        {
            Text = "...",
            Dock = DockStyle.Right,
            Width = 24,
            Font = new System.Drawing.Font("Tahoma", 6.5F),
            Visible = false,
        };

        private EventHandler editLookup;

        public TextEdit()
        {
            DataField = new DataField(this);
            lookupButton.Click += (sender, e) => editLookup?.Invoke(this, EventArgs.Empty);
            Controls.Add(textBox);
            Controls.Add(lookupButton);
        }

        public event EventHandler EditLookup
        {
            add
            {
                editLookup += value;
                lookupButton.Visible = true;
            }
            remove
            {
                editLookup -= value;
            }
        }

        [Bindable(true)]
        public string Value
        {
            get { return textBox.Text; }
            set { textBox.Text = value ?? string.Empty; }
        }

        public AutoCompleteMode AutoCompleteMode
        {
            get { return textBox.AutoCompleteMode; }
            set { textBox.AutoCompleteMode = value; }
        }

        public DataField DataField { get; }
    }

    public class DataField
    {
        private readonly TextEdit edit;

        public DataField(TextEdit edit)
        {
            this.edit = edit;
        }

        public bool IsNull
        {
            get { return edit.Value.Length == 0; }
        }
    }
}
