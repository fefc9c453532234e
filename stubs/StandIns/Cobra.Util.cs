// Stand-in for the helpers of the Cobra UI framework (namespace Cobra.Util), which cannot be had here.
// Only what ServiceTray calls: reading a plug-in's XML parameters, the warning box and ending a
// binding's pending edit.
namespace Cobra.Util
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public static class PluginParam
    {
        /// <summary>
        /// Reads the XML text, with its inline schema, into the data set.
        /// </summary>
        public static void ReadXml(DataSet dataSet, string xml)
        {
            dataSet.ReadXml(new StringReader(xml), XmlReadMode.ReadSchema);
        }
    }

    public static class CMessageBox
    {
        public static void Warning(IWin32Window owner, string text)
        {
            Warning(owner, text, null);
        }

        /// <summary>
        /// A modal warning box with the text and, below it, the details.
        /// </summary>
        public static void Warning(IWin32Window owner, string text, string details)
        {
            using (Form form = new Form())
            {
                Button okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Text = "Figyelmeztetés";
                form.Icon = SystemIcons.Warning;
                form.ClientSize = new Size(360, 120);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowInTaskbar = false;
                form.Controls.Add(new Label
                {
                    Name = "MessageLabel",
                    Dock = DockStyle.Fill,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Text = details == null ? text : text + Environment.NewLine + details,
                });
                form.Controls.Add(okButton);
                form.AcceptButton = okButton;
                form.ShowDialog(owner);
            }
        }
    }

    public static class Developer
    {
        /// <summary>
        /// Ends the binding's pending edit, so that the data set's HasChanges sees it.
        /// </summary>
        public static void EndEditBinding(BindingSource bindingSource)
        {
            bindingSource.EndEdit();
        }
    }
}
