namespace ServiceTray.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx, in the style of a generated class. The art is a
    /// blank placeholder.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("ServiceTray.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static System.Drawing.Icon ContractTray_Ok
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("ContractTray_Ok"); }
        }

        internal static System.Drawing.Icon ContractTray_Expired
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("ContractTray_Expired"); }
        }

        internal static System.Drawing.Bitmap database_test
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("database_test"); }
        }
    }
}
