namespace ServiceTray
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// Starts the tray. Unless the settings allow several instances, a second start exits while
        /// one runs: the running one holds a lock on a file next to the executable and its settings,
        /// which another process sees under Mono too, unlike a named mutex.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            SettingsDataSet.SettingsRow row = LoadSetting.Load(new SettingsDataSet());
            FileStream instanceLock = null;
            if (!row.IsMutexMode)
            {
                try
                {
                    instanceLock = new FileStream(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ServiceTray.lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                    instanceLock.Lock(0, 1);
                }
                catch (IOException)
                {
                    return;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
            GC.KeepAlive(instanceLock);
        }
    }
}
