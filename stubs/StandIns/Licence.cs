// Stand-in for the licence library (namespace LorlaLiaLicence.Licence), which cannot be had here. It
// holds no licence check and no key: no licence is ever loaded, so the program stays in demo mode.
namespace LorlaLiaLicence.Licence
{
    using System;
    using System.Windows.Forms;

    public class LicenceInformation
    {
        /// <summary>
        /// Always false: the stand-in finds no valid licence, whatever file, setting or date is present.
        /// </summary>
        public bool Loaded()
        {
            return false;
        }

        public bool IsTrayProgram
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The licence view: the folder that was searched and that no valid licence was found there.
    /// </summary>
    public class LicenceViewForm : Form
    {
        public LicenceViewForm(string executablePath)
        {
            Text = "Licence ellenőrzés";
            ClientSize = new System.Drawing.Size(400, 120);
            Controls.Add(new Label
            {
                Name = "LicenceLabel",
                Dock = DockStyle.Fill,
                Text = "Licence mappa: " + executablePath + Environment.NewLine + Environment.NewLine
                    + "Érvényes licence nem található.",
            });
        }
    }
}
