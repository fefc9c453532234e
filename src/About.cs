/*
 * Shows the program's About window through the shared AboutBase behaviour.
 */
using System.Windows.Forms;
using Cobra.Base;

namespace ServiceTray
{
    public partial class About : AboutBase
    {
        public About()
        {
            InitializeComponent();
        }
    }
}
