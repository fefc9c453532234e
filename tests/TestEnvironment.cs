namespace ServiceTray.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    [CollectionDefinition("Tray")]
    public class TrayCollection : ICollectionFixture<SqlServerFixture>
    {
    }

    /// <summary>
    /// The SQL Server stand-in on a free port over a data folder of its own, with the catalog
    /// "Service" (the service tables and their worksheets) and the catalog "Empty" (no tables).
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        public const string Catalog = "Service";
        public const string EmptyCatalog = "Empty";
        private readonly Process server;

        public SqlServerFixture()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "ServiceTray.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string serverPath = typeof(SqlServerFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "SqlServer").Value;
            server = Process.Start(new ProcessStartInfo("dotnet", $"\"{serverPath}\" --port {port} --data \"{DataFolder}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            server.StandardOutput.ReadLine();
            Server = "localhost," + port;

            File.WriteAllBytes(Path.Combine(DataFolder, EmptyCatalog + ".db"), new byte[0]);
            File.WriteAllBytes(Path.Combine(DataFolder, Catalog + ".db"), new byte[0]);
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceTables.sql")));
            Execute("INSERT INTO dbo.ServiceWorker (Id, Name) VALUES (@p0, @p1), (@p2, @p3)", 1, "Kovács Béla", 2, "Szabó Éva");
            // Unclosed: 1 and 2 of worker 1, 3 and 4 of worker 2; 5 is closed.
            AddWorksheet(1, 1, 1, "Alfa Kft.");
            AddWorksheet(2, 3, 1, "Béta Bt.");
            AddWorksheet(3, 7, 2, "Gamma Zrt.");
            AddWorksheet(4, 3, 2, "Delta Kft.");
            AddWorksheet(5, 8, 1, "Lezárt Kft.");
        }

        public string Server { get; }

        public string DataFolder { get; }

        public static string SettingsPath
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Settings.xml"); }
        }

        public void Execute(string sql, params object[] values)
        {
            using (SqlConnection connection = new ConnectionConfig { ServerName = Server, CatalogName = Catalog }.GetConnection())
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }

                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes Settings.xml as the program does: its defaults, pointed at the stand-in's catalog
        /// "Service", then changed by the test.
        /// </summary>
        public void WriteSettings(Action<SettingsDataSet.SettingsRow> change = null)
        {
            File.Delete(SettingsPath);
            SettingsDataSet settings = new SettingsDataSet();
            SettingsDataSet.SettingsRow row = LoadSetting.Load(settings);
            row.ServerName = Server;
            row.CatalogName = Catalog;
            change?.Invoke(row);
            settings.WriteXml(SettingsPath, XmlWriteMode.WriteSchema);
        }

        public void Dispose()
        {
            server.Kill();
            File.Delete(SettingsPath);
            Directory.Delete(DataFolder, true);
        }

        private void AddWorksheet(int id, int status, int workerId, string partner)
        {
            Execute(
                "INSERT INTO [dbo].[ServiceWorksheet] (Id, ProcessStatus, VoucherDate, ServiceWorkerId, PartnerName, DeadLine) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                id, status, new DateTime(2026, 12, id), workerId, partner, new DateTime(2026, 12, 20 + id));
        }
    }

    /// <summary>
    /// Drives the program's windows on the test's thread.
    /// </summary>
    public static class Ui
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static T Find<T>(Control parent, string name)
            where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs the message loop until the condition holds, for twenty seconds at most.
        /// </summary>
        public static bool Until(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 20000)
                {
                    return false;
                }

                Application.DoEvents();
            }

            return true;
        }

        /// <summary>
        /// Presses a button as the mouse does: the focus moves to it first, so the edit that had it
        /// hands its value to its binding.
        /// </summary>
        public static void Press(IButtonControl button)
        {
            ((Control)button).Focus();
            Application.DoEvents();
            button.PerformClick();
        }

        /// <summary>
        /// Runs the test on the tray, which exits by its menu afterwards.
        /// </summary>
        public static void WithTray(bool licensed, Action<MainForm> test)
        {
            MainForm tray = StartTray(licensed);
            try
            {
                test(tray);
            }
            finally
            {
                if (!tray.IsDisposed)
                {
                    MenuItem(tray, "Kilépés").PerformClick();
                }
            }
        }

        /// <summary>
        /// Starts the tray as Program does and waits until it has shown its icon and checked the
        /// worksheets. Licensed passes the licence gate by the test's own call.
        /// </summary>
        public static MainForm StartTray(bool licensed)
        {
            MainForm tray = new MainForm();
            if (licensed)
            {
                tray.GetType().GetField("isDemo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tray, false);
            }

            tray.Show();
            Assert.True(Until(() => Field<NotifyIcon>(tray, "trayIcon").Visible));
            return tray;
        }

        public static MenuItem MenuItem(MainForm tray, params string[] path)
        {
            Menu menu = Field<ContextMenu>(tray, "trayMenu");
            foreach (string text in path)
            {
                menu = menu.MenuItems.Cast<MenuItem>().Single(item => item.Text == text);
            }

            return (MenuItem)menu;
        }

        /// <summary>
        /// Runs the action; each modal window that it opens goes to the next answer, except the
        /// warnings, which are closed and returned.
        /// </summary>
        public static List<string> Run(Action action, params Action<Form>[] answers)
        {
            List<string> warnings = new List<string>();
            Queue<Action<Form>> pending = new Queue<Action<Form>>(answers);
            HashSet<Form> seen = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                    if (dialog == null)
                    {
                        return;
                    }

                    seen.Add(dialog);
                    Control[] message = dialog.Controls.Find("MessageLabel", false);
                    if (message.Length > 0)
                    {
                        warnings.Add(message[0].Text);
                        dialog.BeginInvoke((Action)dialog.Close);
                    }
                    else if (pending.Count > 0)
                    {
                        Action<Form> answer = pending.Dequeue();
                        dialog.BeginInvoke((Action)(() => answer(dialog)));
                    }
                };
                timer.Start();
                action();
            }

            Assert.Empty(pending);
            return warnings;
        }
    }
}
