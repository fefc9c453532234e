/*
 * Tests the tray program end to end against the shared SqlServerFixture. Two tests launch the
 * built ServiceTray.exe under mono as separate processes to check how the settings file is created
 * and whether a second instance may run. The remaining tests write a settings row first and then
 * drive the tray in-process through the Ui helpers, checking the notify icon texts, which menu
 * items are enabled, the dialogs and the programs the menus start. Every test rewrites or deletes
 * the settings file at SqlServerFixture.SettingsPath before starting the tray, because all the
 * tests share that file.
 */
namespace ServiceTray.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using LorlaLiaLicence.Licence;
    using Xunit;

    /// <summary>
    /// Classes in the xUnit "Tray" collection never run in parallel with each other, so these tests
    /// cannot overwrite the settings file or start competing tray instances at the same time.
    /// </summary>
    [Collection("Tray")]
    public class TrayTests
    {
        /// <summary>
        /// StartProgram looks for ServiceTray.exe in this folder, and the licence test expects the
        /// licence dialog to name it.
        /// </summary>
        private static readonly string ProgramFolder = Path.GetDirectoryName(Application.ExecutablePath);
        private readonly SqlServerFixture sql;

        public TrayTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private static Process StartProgram()
        {
            // The executable path is quoted so that a folder containing spaces stays one argument.
            // With UseShellExecute false, mono is started directly and the returned Process can be
            // waited on and killed.
            return Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(ProgramFolder, "ServiceTray.exe") + "\"") { UseShellExecute = false });
        }

        /// <summary>
        /// An executable script that leaves a ".ran" file beside itself when started.
        /// </summary>
        private static string Script(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "ServiceTray.Tests." + name);
            // Removing an old marker means only a start made during this run can create it.
            File.Delete(path + ".ran");
            // The script touches "$0.ran", where $0 is the script's own path, so each script
            // leaves a marker named after itself.
            File.WriteAllText(path, "#!/bin/sh\ntouch \"$0.ran\"\n");
            // The test waits for chmod to finish so the script is already executable when a menu
            // item starts it.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        [Fact]
        public void Start_CreatesTheSettingsAndRefusesASecondInstance()
        {
            // Deleting the settings forces the first instance to create them from scratch.
            File.Delete(SqlServerFixture.SettingsPath);
            using (Process first = StartProgram())
            {
                try
                {
                    Assert.True(Ui.Until(() => File.Exists(SqlServerFixture.SettingsPath)));
                    // The extra second lets the program finish writing the file, so the read below
                    // sees the complete content.
                    System.Threading.Thread.Sleep(1000);
                    // A newly created settings file has mutex mode switched off, which is the mode
                    // in which a second instance is refused.
                    Assert.Contains("<IsMutexMode>false</IsMutexMode>", File.ReadAllText(SqlServerFixture.SettingsPath));
                    using (Process second = StartProgram())
                    {
                        Assert.True(second.WaitForExit(20000));
                    }

                    // The second instance gives up while the first one keeps running.
                    Assert.False(first.HasExited);
                }
                finally
                {
                    // Killing the process in finally means a failed assertion cannot leave an
                    // instance running that would block later tests.
                    first.Kill();
                }
            }
        }

        [Fact]
        public void Start_AllowsASecondInstanceInMutexMode()
        {
            sql.WriteSettings(row => row.IsMutexMode = true);
            using (Process first = StartProgram())
            using (Process second = StartProgram())
            {
                // Here an exit is the failure case: both instances must still be running after 8
                // seconds. Both results are read before Kill, because killing makes HasExited
                // true.
                bool secondExited = second.WaitForExit(8000);
                bool firstExited = first.HasExited;
                first.Kill();
                if (!secondExited)
                {
                    second.Kill();
                }

                // The assertions come after the kills, so a failure still leaves no process
                // behind.
                Assert.False(secondExited);
                Assert.False(firstExited);
            }
        }

        [Fact]
        public void Tray_EnablesOnlyTheCompanionProgramsThatExist()
        {
            // Only the program path and the database-creator path point at a real file. The admin
            // path points at a missing file and the message-center path is never set.
            string program = Script("service");
            sql.WriteSettings(row =>
            {
                row.ProgramPath = program;
                row.AdminProgramPath = program + ".missing";
                row.DbCreatorProgramPath = program;
            });
            Ui.WithTray(false, tray =>
            {
                Assert.NotNull(Ui.Field<NotifyIcon>(tray, "trayIcon").Icon);
                // The tray has an icon, but its form stays hidden.
                Assert.False(tray.Visible);
                Assert.True(Ui.MenuItem(tray, "Szervíz program indítása").Enabled);
                // Each submenu item is enabled only when its configured path exists: the admin
                // entry is missing, the database entry exists and the message centre has no path.
                Assert.False(Ui.MenuItem(tray, "Kiszolgáló programok intítása", "Felhasználó kezelő").Enabled);
                Assert.True(Ui.MenuItem(tray, "Kiszolgáló programok intítása", "Adatbázis kezelő").Enabled);
                Assert.False(Ui.MenuItem(tray, "Kiszolgáló programok intítása", "Üzenetközpont").Enabled);
            });
        }

        [Fact]
        public void CheckExpired_SignalsTheUnclosedWorksheets()
        {
            // A settings file without a status id counts every status, as 0 does.
            foreach (object status in new object[] { 0, System.DBNull.Value })
            {
                // The indexer is used so that DBNull can be stored, which the typed int property
                // cannot hold. Both the value 0 and a missing value must give the same count.
                sql.WriteSettings(row => row["ProcessStatusId"] = status);
                Ui.WithTray(true, tray =>
                {
                    NotifyIcon icon = Ui.Field<NotifyIcon>(tray, "trayIcon");
                    // Both the icon text and the balloon title report all four unclosed worksheets
                    // in the fixture.
                    Assert.Equal("Szervíz programhoz 4 lezáratlan munkalap tartozik", icon.Text);
                    Assert.Equal("Szervíz programhoz 4 lezáratlan munkalap tartozik", icon.BalloonTipTitle);
                });
            }
        }

        [Fact]
        public void CheckExpired_CountsOnlyTheChosenStatusAndWorker()
        {
            sql.WriteSettings(row =>
            {
                // Status 3 matches two of the fixture's worksheets (ids 2 and 4), and the balloon
                // title names the status.
                row.ProcessStatusId = 3;
                row.ProcessStatusName = "Árajánlatra vár";
            });
            Ui.WithTray(true, tray =>
            {
                NotifyIcon icon = Ui.Field<NotifyIcon>(tray, "trayIcon");
                Assert.Equal("Szervíz programhoz 2 db [Árajánlatra vár] munkalap tartozik", icon.BalloonTipTitle);
                Assert.Equal("Szervíz programhoz 2 lezáratlan munkalap tartozik", icon.Text);

                // Settings saved by the dialog are checked again: worker 1 has two unclosed
                // worksheets, worker 2 none with status 1.
                foreach (var expected in new[] { new { User = 1, Status = 0, Text = "Szervíz programhoz 2 lezáratlan munkalap tartozik" }, new { User = 2, Status = 1, Text = "Nincs lezáratlan munkalap" } })
                {
                    // Each pass saves new settings and confirms the Settings dialog. For worker 1
                    // with status 0 the count is 2 (worksheets 1 and 2); for worker 2 with status
                    // 1 nothing matches.
                    sql.WriteSettings(row =>
                    {
                        row.IsAllUser = false;
                        row.UserId = expected.User;
                        row.ProcessStatusId = expected.Status;
                    });
                    // Ui.Run returns the message boxes shown during the action. An empty result
                    // means the Settings dialog was accepted without any warning.
                    Assert.Empty(Ui.Run(() => Ui.MenuItem(tray, "Beállítások").PerformClick(), dialog => Ui.Press(dialog.AcceptButton)));
                    // The icon text is recalculated right after the dialog closes, without
                    // restarting the tray.
                    Assert.Equal(expected.Text, icon.Text);
                }
            });
        }

        [Fact]
        public void DemoMode_LoadsNoWorksheets()
        {
            sql.WriteSettings();
            Ui.WithTray(false, tray =>
            {
                Assert.Equal("Nincs nyitott szervíz munkalap", Ui.Field<NotifyIcon>(tray, "trayIcon").Text);
                Ui.MenuItem(tray, "Megnyitás").PerformClick();
                // Single fails unless exactly one list form is open. Disposing it keeps the form
                // out of OpenForms for later tests.
                using (ExpiredServiceForm list = Application.OpenForms.OfType<ExpiredServiceForm>().Single())
                {
                    Assert.Equal(0, Ui.Field<MainFormDataSet>(list, "mainFormDataSet").ServiceWorksheet.Rows.Count);
                }
            });
        }

        [Fact]
        public void CompanionMenus_StartTheConfiguredPrograms()
        {
            // Four separate scripts let the test tell apart which menu item started which program.
            string[] programs = { Script("program"), Script("admin"), Script("dbcreator"), Script("messagecenter") };
            sql.WriteSettings(row =>
            {
                row.ProgramPath = programs[0];
                row.AdminProgramPath = programs[1];
                row.DbCreatorProgramPath = programs[2];
                row.MessageCenterProgramPath = programs[3];
            });
            Ui.WithTray(false, tray =>
            {
                Ui.MenuItem(tray, "Szervíz program indítása").PerformClick();
                Ui.MenuItem(tray, "Kiszolgáló programok intítása", "Felhasználó kezelő").PerformClick();
                Ui.MenuItem(tray, "Kiszolgáló programok intítása", "Adatbázis kezelő").PerformClick();
                Ui.MenuItem(tray, "Kiszolgáló programok intítása", "Üzenetközpont").PerformClick();
                // Each script leaves its .ran marker when it starts, so the test waits until all
                // four markers exist.
                Assert.True(Ui.Until(() => programs.All(p => File.Exists(p + ".ran"))));
            });
        }

        [Fact]
        public void About_ShowsTheProgramAndItsVersion()
        {
            sql.WriteSettings();
            // The text is captured inside the callback while the dialog is still open and compared
            // only after the tray has closed.
            string text = null;
            Ui.WithTray(false, tray => Ui.Run(
                () => Ui.MenuItem(tray, "Névjegy").PerformClick(),
                about =>
                {
                    text = about.Text + " " + Ui.Find<Label>(about, "AboutLabel").Text;
                    Ui.Press(about.AcceptButton);
                }));
            // The expected text is the dialog title, a space, the program name, a new line,
            // "Verzió: " with the assembly version, and a final new line.
            Assert.Equal("Névjegy ServiceTray" + Environment.NewLine + "Verzió: " + typeof(MainForm).Assembly.GetName().Version + Environment.NewLine, text);
        }

        [Fact]
        public void LicenceCheck_ShowsTheProgramFolderWithoutALicence()
        {
            sql.WriteSettings();
            Ui.WithTray(false, tray =>
            {
                Ui.MenuItem(tray, "Licence ellenőrzés").PerformClick();
                using (LicenceViewForm view = Application.OpenForms.OfType<LicenceViewForm>().Single())
                {
                    string text = Ui.Find<Label>(view, "LicenceLabel").Text;
                    // With no licence file present, the text names the program folder and reports
                    // that the licence was "nem található" (not found).
                    Assert.Contains(ProgramFolder, text);
                    Assert.Contains("nem található", text);
                }
            });
        }

        [Fact]
        public void Exit_ClosesTheTray()
        {
            sql.WriteSettings();
            // StartTray is called directly here so the test can check the tray form after Exit has
            // run.
            MainForm tray = Ui.StartTray(false);
            Ui.MenuItem(tray, "Kilépés").PerformClick();
            // Exit disposes the tray form.
            Assert.True(tray.IsDisposed);
        }
    }
}
