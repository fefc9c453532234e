/*
 * Tests the worksheet list form against the fixture's four worksheets. The list is opened from the
 * tray menu with default settings and with a missing status id, filtered through the form's own
 * checkboxes, user combo and refresh button, and opened without server or catalog names or against
 * a catalog with no service tables, where only a warning should appear. The class shares the
 * "Tray" collection and SqlServerFixture with TrayTests, so it also rewrites the settings before
 * each case.
 */
namespace ServiceTray.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Cobra.Custom;
    using Xunit;

    [Collection("Tray")]
    public class WorksheetListTests
    {
        private readonly SqlServerFixture sql;

        public WorksheetListTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private static int[] ListedIds(Form list)
        {
            // Returns the id of each grid row in display order, so the assertions check both which
            // worksheets are listed and their order.
            return Ui.Find<CBrowserGrid>(list, "Browser").Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["idDataGridViewTextBoxColumn"].Value).ToArray();
        }

        [Fact]
        public void OpenMenu_ListsTheUnclosedWorksheets()
        {
            sql.WriteSettings();
            Ui.WithTray(true, tray =>
            {
                Ui.MenuItem(tray, "Megnyitás").PerformClick();
                using (ExpiredServiceForm list = Application.OpenForms.OfType<ExpiredServiceForm>().Single())
                {
                    Assert.Equal(new[] { 1, 2, 3, 4 }, ListedIds(list));
                    // The second row is worksheet 2, with its customer name and status 3.
                    DataGridViewRow second = Ui.Find<CBrowserGrid>(list, "Browser").Rows[1];
                    Assert.Equal("Béta Bt.", second.Cells["dataGridViewTextBoxColumn1"].Value);
                    Assert.Equal(3, second.Cells["processStatusIdColumn"].Value);
                }

                // A settings file without a status id lists every status, as 0 does.
                sql.WriteSettings(row => row["ProcessStatusId"] = System.DBNull.Value);
                // The first list was disposed, so Single finds only the newly opened form.
                Ui.MenuItem(tray, "Megnyitás").PerformClick();
                using (ExpiredServiceForm list = Application.OpenForms.OfType<ExpiredServiceForm>().Single())
                {
                    Assert.Equal(new[] { 1, 2, 3, 4 }, ListedIds(list));
                }
            });
        }

        [Fact]
        public void List_FiltersByStatusAndWorkerOnRefresh()
        {
            sql.WriteSettings(row =>
            {
                row.UserId = 2;
                row.ProcessStatusId = 3;
            });
            // Here the form is created and shown without the tray. For worker 2 with status 3,
            // only worksheet 4 matches.
            using (ExpiredServiceForm list = new ExpiredServiceForm(false))
            {
                list.Show();
                Assert.Equal(new[] { 4 }, ListedIds(list));

                ToolStripItem refresh = Ui.Find<BrowserToolStrip>(list, "browserToolStrip1").Items["RefreshButton"];
                // A checkbox change applies only after Refresh. Including all workers with status
                // 3 gives worksheets 2 and 4.
                Ui.Find<CheckBox>(list, "AllUserCheckBox").Checked = true;
                refresh.PerformClick();
                Assert.Equal(new[] { 2, 4 }, ListedIds(list));

                // Including all statuses as well lists every worksheet.
                Ui.Find<CheckBox>(list, "AllStatusCheckBox").Checked = true;
                refresh.PerformClick();
                Assert.Equal(new[] { 1, 2, 3, 4 }, ListedIds(list));

                Ui.Find<CheckBox>(list, "AllUserCheckBox").Checked = false;
                // Going back to one worker, worker 1, with all statuses gives worksheets 1 and 2.
                Ui.Find<ComboBox>(list, "UserCombo").SelectedValue = 1;
                refresh.PerformClick();
                Assert.Equal(new[] { 1, 2 }, ListedIds(list));
            }
        }

        [Fact]
        public void OpenMenu_WarnsWithoutNamesOrServiceTables()
        {
            sql.WriteSettings(row =>
            {
                row["ServerName"] = System.DBNull.Value;
                row["CatalogName"] = System.DBNull.Value;
            });
            // With both names missing, opening the list shows exactly one warning.
            Ui.WithTray(true, tray => Assert.Equal(
                new[] { "Szerver- és/vagy adatbázis név nincs beállítva!" },
                Ui.Run(() => Ui.MenuItem(tray, "Megnyitás").PerformClick())));

            // The names are now set, but the empty catalog has no service tables, which gives a
            // different warning.
            sql.WriteSettings(row => row.CatalogName = SqlServerFixture.EmptyCatalog);
            Ui.WithTray(true, tray => Assert.Equal(
                new[] { "Az adatbázisban nincsenek szerviz adatokhoz tartozó táblák!" },
                Ui.Run(() => Ui.MenuItem(tray, "Megnyitás").PerformClick())));
            // Neither failed attempt leaves a list form open.
            Assert.Empty(Application.OpenForms.OfType<ExpiredServiceForm>());
        }
    }
}
