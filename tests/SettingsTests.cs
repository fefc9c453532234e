namespace ServiceTray.Tests
{
    using System.IO;
    using System.Windows.Forms;
    using Cobra.Custom;
    using Xunit;

    [Collection("Tray")]
    public class SettingsTests
    {
        private readonly SqlServerFixture sql;

        public SettingsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// Reads the settings into a new data set, so each call sees what is on disk at that
        /// moment, not the dialog's own copy.
        /// </summary>
        private static SettingsDataSet.SettingsRow Saved()
        {
            return LoadSetting.Load(new SettingsDataSet());
        }

        /// <summary>
        /// Focus comes first so that the later Ui.Press, which moves the focus to a button, makes
        /// the edit hand its value to its binding.
        /// </summary>
        private static void Type(Form dialog, string edit, string text)
        {
            TextEdit textEdit = Ui.Find<TextEdit>(dialog, edit);
            textEdit.Focus();
            textEdit.Value = text;
        }

        [Fact]
        public void SettingsMenu_SavesTheDialogAndChecksAgain()
        {
            sql.WriteSettings();
            // Licensed is true, so the tray leaves demo mode and its start menu item can be
            // enabled.
            Ui.WithTray(true, tray =>
            {
                Assert.Empty(Ui.Run(
                    () => Ui.MenuItem(tray, "Beállítások").PerformClick(),
                    dialog =>
                    {
                        Type(dialog, "ServicePathEdit", "/bin/true");
                        Ui.Find<CheckBox>(dialog, "MutexModeCheckBox").Checked = true;
                        Ui.Find<CheckBox>(dialog, "AllStatusCheckBox").Checked = false;
                        Ui.Find<ComboBox>(dialog, "ProcessStatusCombo").SelectedValue = 7;
                        Ui.Press(dialog.AcceptButton);
                    }));
                // With all statuses off and status 7 chosen, only worksheet 3 of the fixture
                // matches, so the tray counts one unclosed worksheet after the dialog closes.
                Assert.Equal("Szervíz programhoz 1 lezáratlan munkalap tartozik", Ui.Field<NotifyIcon>(tray, "trayIcon").Text);
                Assert.True(Ui.MenuItem(tray, "Szervíz program indítása").Enabled);
            });
            SettingsDataSet.SettingsRow saved = Saved();
            // Server and catalog stay as WriteSettings left them; path, mutex mode and status come
            // from the dialog, and the status name is saved beside its id.
            Assert.Equal(new object[] { sql.Server, SqlServerFixture.Catalog, "/bin/true", true, 7, "Kész, átadásra vár" }, new object[] { saved.ServerName, saved.CatalogName, saved.ProgramPath, saved.IsMutexMode, saved.ProcessStatusId, saved.ProcessStatusName });
        }

        [Fact]
        public void Settings_RefusesOkWithoutAStatus()
        {
            sql.WriteSettings();
            string before = File.ReadAllText(SqlServerFixture.SettingsPath);
            bool stayedOpen = false;
            using (Settings settings = new Settings())
            {
                DialogResult result = DialogResult.None;
                // With no status chosen, OK fails validation: DialogBase shows the warning and
                // returns before it sets a DialogResult, so only the following Cancel ends
                // ShowDialog.
                Assert.Equal(
                    new[] { "Státusz nincs kiválasztva!" },
                    Ui.Run(
                        () => result = settings.ShowDialog(),
                        dialog =>
                        {
                            Ui.Find<CheckBox>(dialog, "AllStatusCheckBox").Checked = false;
                            Ui.Press(dialog.AcceptButton);
                            // The warning box is modal, so Press returns only after Run's timer
                            // has recorded and closed it; Visible then shows whether OK left the
                            // dialog open.
                            stayedOpen = dialog.Visible;
                            Ui.Press(dialog.CancelButton);
                        }));
                Assert.Equal(DialogResult.Cancel, result);
            }

            Assert.True(stayedOpen);
            // The file is unchanged, so neither the refused OK nor the Cancel wrote the settings.
            Assert.Equal(before, File.ReadAllText(SqlServerFixture.SettingsPath));
        }

        [Fact]
        public void SettingsMenu_WarnsWhenTheCatalogHasNoTablesOrNoLogin()
        {
            sql.WriteSettings();
            Ui.WithTray(true, tray =>
            {
                // "Empty" exists but has no tables, while "Nincs" is no catalog on the server, so
                // the sign-in to it fails; each case gives a different warning.
                foreach (var expected in new[] { new { Catalog = SqlServerFixture.EmptyCatalog, Warning = "Az adatbázisban nincsenek szerviz adatokhoz tartozó táblák!" }, new { Catalog = "Nincs", Warning = "Hibás adatbázis azonosítás!" } })
                {
                    Assert.Equal(
                        new[] { expected.Warning },
                        Ui.Run(
                            () => Ui.MenuItem(tray, "Beállítások").PerformClick(),
                            dialog =>
                            {
                                Type(dialog, "catalogEdit", expected.Catalog);
                                Ui.Press(dialog.AcceptButton);
                            }));
                    // The warning does not stop the save: the typed catalog is on disk even though
                    // the check failed.
                    Assert.Equal(expected.Catalog, Saved().CatalogName);
                }
            });
        }

        [Fact]
        public void ConnectionTest_ReportsTheLogin()
        {
            sql.WriteSettings();
            using (Settings settings = new Settings())
            {
                // The first test uses the fixture's working catalog; the second uses the typed
                // "Nincs". The warnings are expected in that order.
                Assert.Equal(
                    new[] { "Adatbázis azonosítás sikeres!", "Hibás adatbázis azonosítás!" },
                    Ui.Run(
                        () => settings.ShowDialog(),
                        dialog =>
                        {
                            Ui.Find<Button>(dialog, "ConnectionTestBtn").PerformClick();
                            Type(dialog, "catalogEdit", "Nincs");
                            Ui.Find<Button>(dialog, "ConnectionTestBtn").PerformClick();
                            Ui.Press(dialog.CancelButton);
                        }));
            }
        }

        [Fact]
        public void SelectedUser_SignsInAWorkerAndSavesItsId()
        {
            sql.WriteSettings();
            string shownName = null;
            using (Settings settings = new Settings())
            {
                Assert.Empty(Ui.Run(
                    () => settings.ShowDialog(),
                    dialog =>
                    {
                        // Choosing a selected user opens the sign-in window, which Run hands to
                        // the second answer below.
                        Ui.Find<RadioButton>(dialog, "SelectedUserRadioBtn").PerformClick();
                        shownName = Ui.Find<RadioButton>(dialog, "SelectedUserRadioBtn").Text;
                        Ui.Press(dialog.AcceptButton);
                    },
                    login =>
                    {
                        // The fixture inserted this worker with id 2, so the sign-in returns 2 and
                        // the radio button shows the name.
                        Ui.Find<TextBox>(login, "NameBox").Text = "Szabó Éva";
                        Ui.Press(login.AcceptButton);
                    }));
            }

            Assert.Equal("Szabó Éva", shownName);
            Assert.Equal(2, Saved().UserId);
            Assert.False(Saved().IsAllUser);
        }

        [Fact]
        public void SelectedUser_GoesBackToAllUsersOnAFailedSignIn()
        {
            sql.WriteSettings();
            bool allUsers = false;
            using (Settings settings = new Settings())
            {
                Assert.Equal(
                    new[] { "Hibás név vagy jelszó." },
                    Ui.Run(
                        () => settings.ShowDialog(),
                        dialog =>
                        {
                            // An unknown name makes the sign-in return 0. The dialog then warns,
                            // puts the all-users choice back and restores the button's text, which
                            // this line records before Cancel.
                            Ui.Find<RadioButton>(dialog, "SelectedUserRadioBtn").PerformClick();
                            allUsers = Ui.Find<RadioButton>(dialog, "AllUserRadioBtn").Checked
                                && Ui.Find<RadioButton>(dialog, "SelectedUserRadioBtn").Text == "Választott felhasználó";
                            Ui.Press(dialog.CancelButton);
                        },
                        login =>
                        {
                            Ui.Find<TextBox>(login, "NameBox").Text = "Ismeretlen";
                            Ui.Press(login.AcceptButton);
                        }));
            }

            Assert.True(allUsers);
        }

        [Fact]
        public void LoadSetting_CreatesReadsAndBlanksNullNames()
        {
            // With no file, Load creates the defaults: server ".\sqlexpress", catalog "Lorlalia",
            // all users, user 0 and status 0. A second load reads the same values back.
            File.Delete(SqlServerFixture.SettingsPath);
            SettingsDataSet.SettingsRow created = Saved();
            Assert.Equal(new object[] { ".\\sqlexpress", "Lorlalia", true, 0, 0 }, new object[] { created.ServerName, created.CatalogName, created.IsAllUser, created.UserId, created.ProcessStatusId });
            Assert.Equal(created.ServerName, Saved().ServerName);

            sql.WriteSettings(row =>
            {
                row.UserId = 2;
                // A null catalog name is read back as an empty string.
                row["CatalogName"] = System.DBNull.Value;
            });
            SettingsDataSet.SettingsRow read = Saved();
            Assert.Equal(new object[] { sql.Server, string.Empty, 2 }, new object[] { read.ServerName, read.CatalogName, read.UserId });

            // A file without a settings row, or one that cannot be read, gives the defaults.
            new SettingsDataSet().WriteXml(SqlServerFixture.SettingsPath, System.Data.XmlWriteMode.WriteSchema);
            Assert.Equal(".\\sqlexpress", Saved().ServerName);
            // Unclosed XML cannot be read, so Load falls back to the defaults.
            File.WriteAllText(SqlServerFixture.SettingsPath, "<SettingsDataSet>");
            Assert.Equal("Lorlalia", Saved().CatalogName);
        }
    }
}
