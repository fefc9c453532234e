/*
 * Builds the one settings row the tray program runs on. A row of built-in defaults is added first,
 * then replaced by the first row of Settings.xml when that file exists and reads without error. If
 * the file is absent, the defaults are written there with their schema. A read failure hands the
 * caller the defaults instead of an exception.
 */
namespace ServiceTray
{
    using Cobra.Base;
    using Cobra.Util;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    public static class LoadSetting
    {
        public static SettingsDataSet.SettingsRow Load(SettingsDataSet settingsDataSet)
        {
            SettingsDataSet.SettingsRow row = settingsDataSet.Settings.NewSettingsRow();
            row.IsAllUser = true;
            row.UserId = 0;
            row.IsMutexMode = false;
            row.ProcessStatusId = 0;
            row.ProcessStatusName = string.Empty;
            row.ProgramPath = string.Empty;
            row.AdminProgramPath = string.Empty;
            row.DbCreatorProgramPath = string.Empty;
            row.MessageCenterProgramPath = string.Empty;
            row.ServerName = ".\\sqlexpress";
            row.CatalogName = "Lorlalia";
            settingsDataSet.Settings.AddSettingsRow(row);
            // Copies the default values while the row is still attached, so they can be added
            // again after the table is cleared.
            object[] defaults = row.ItemArray;
            // The file is looked up in the executable's own folder.
            string settingsPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\Settings.xml";
            try
            {
                if (File.Exists(settingsPath))
                {
                    StreamReader sr = new StreamReader(settingsPath);
                    string tempString = sr.ReadToEnd();
                    sr.Close();
                    // Clears the default row before reading so the file's row ends up at index
                    // zero; if the read then fails, the defaults are added again below.
                    settingsDataSet.Settings.Clear();
                    PluginParam.ReadXml(settingsDataSet, tempString);
                    // An empty file table leaves row pointing at the cleared default row, which
                    // holds no data any more; the defaults are added again below.
                    if (settingsDataSet.Settings.Rows.Count > 0)
                    {
                        row = (SettingsDataSet.SettingsRow)settingsDataSet.Settings.Rows[0];
                        // Reading a null column of a typed row throws, so null names become empty
                        // strings that callers test with string.IsNullOrEmpty.
                        if (row.IsServerNameNull())
                        {
                            row.ServerName = string.Empty;
                        }

                        if (row.IsCatalogNameNull())
                        {
                            row.CatalogName = string.Empty;
                        }                        
                    }
                }
                else
                {
                    // On first run the default row is written with its schema, so a later run
                    // finds a file to read.
                    StringWriter sw = new StringWriter();
                    settingsDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                    File.WriteAllText(settingsPath, sw.ToString());
                }
            }
            catch { }

            // The row is detached when the table was cleared but no file row replaced it. Clearing
            // again drops anything a failed read left behind, and the copied defaults become the
            // returned row.
            if (row.RowState == DataRowState.Detached)
            {
                settingsDataSet.Settings.Clear();
                row = (SettingsDataSet.SettingsRow)settingsDataSet.Settings.Rows.Add(defaults);
            }

            return row;
        }
    }
}
