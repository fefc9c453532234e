/*
 * Checks whether the service worksheet table can be queried, using database settings read fresh
 * from Settings.xml beside the executable. IsExistTables first calls LoadSettings, which keeps the
 * first settings row in a field. It then builds a connection from that row's server and catalog
 * names and runs a probe query, and any failure yields false.
 */
using System;
using System.Data.SqlClient;
using System.IO;

namespace ServiceTray
{
    public class CheckServiceTables
    {
        #region Private Member Variables

        //Beállításokat tartalmazó adathalmaz típusos változó deklarálása
        private readonly SettingsDataSet settingsDataSet = new SettingsDataSet();

        /// <summary>
        /// Stays null until a Settings.xml with at least one row loads; while it is null,
        /// IsExistTables returns false without touching the database.
        /// </summary>
        private SettingsDataSet.SettingsRow row = null;

        #endregion

        #region  ClassesClassMethods
        public bool IsExistTables()
        {
            bool result = false;

            LoadSettings();

            if (row != null)
            {
                // Created before the try so the finally block has an object to close even when
                // building or opening the real connection throws.
                var sqlConnection = new SqlConnection();
                try
                {
#pragma warning disable CC0016 // Source code encoding must be UTF-8
                    var conn = new ConnectionConfig {ServerName = row.ServerName, CatalogName = row.CatalogName};

                    sqlConnection = conn.GetConnection();

                    sqlConnection.Open();

                    using (var cmd = new SqlCommand())
                    {
                        cmd.Connection = sqlConnection;
                        cmd.Parameters.Clear();

                        cmd.CommandText = "SELECT Id FROM [dbo].[ServiceWorksheet]";

                        // Run only to see whether it succeeds: a missing table or an unreachable
                        // server throws, the empty catch swallows it, and result stays false.
                        cmd.ExecuteNonQuery();

                        result = true;
                    }
                }
#pragma warning restore CC0016 // Source code encoding must be UTF-8
                catch
                {
                }

                finally
                {
                    sqlConnection.Close();
                }
            }

            return result;

        }

        /// <summary>
        /// Reloads on every call; a missing file or unreadable XML leaves the previous row in
        /// place, which is null on first use.
        /// </summary>
        private void LoadSettings()
        {
            var path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Settings.xml";

            if (File.Exists(path))
            {
#pragma warning disable CC0016 // Source code encoding must be UTF-8
                var sr = new StreamReader(path);
                var xmlStr = sr.ReadToEnd();
#pragma warning restore CC0016 // Source code encoding must be UTF-8
                sr.Close();

                try
                {
                    settingsDataSet.Settings.Clear();

                    //A plugin paramétereit (XML-t) paraméterként kapja 
                    Cobra.Util.PluginParam.ReadXml(settingsDataSet, xmlStr);

                    //XML-ból betölthetõ az elsõ rekord, ez fog kelleni a munkához
                    if (settingsDataSet.Settings.Rows.Count > 0)
                    {
                        row = (SettingsDataSet.SettingsRow)settingsDataSet.Settings.Rows[0];
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
    }
}
