/*
 * Holds one typed table, Settings, with eleven columns, whose rows are SettingsRow objects because
 * the table overrides how DataTable builds its rows. Callers get a row from NewSettingsRow, fill
 * it through the typed properties and add it with AddSettingsRow. Each getter casts the stored
 * object to its column type, so reading a field that holds DBNull throws InvalidCastException. The
 * Is...Null methods let a caller test seven of the columns first.
 */
namespace ServiceTray
{
    using System;
    using System.Data;

    /// <summary>
    /// Typed data set of the tray's settings (Settings.xml), in the style of a generated one.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class SettingsDataSet : DataSet
    {
        /// <summary>
        /// The data set owns this single instance and adds it to Tables in the constructor, so
        /// Settings and Tables["Settings"] are the same object.
        /// </summary>
        private readonly SettingsDataTable tableSettings = new SettingsDataTable();

        public SettingsDataSet()
        {
            DataSetName = "SettingsDataSet";
            Tables.Add(tableSettings);
        }

        public SettingsDataTable Settings
        {
            get { return tableSettings; }
        }

        public class SettingsDataTable : DataTable
        {
            public SettingsDataTable()
                : base("Settings")
            {
                // These names must match the strings SettingsRow indexes by, since indexing a row
                // by a name not in Columns throws ArgumentException.
                Columns.Add("ServerName", typeof(string));
                Columns.Add("CatalogName", typeof(string));
                Columns.Add("ProgramPath", typeof(string));
                Columns.Add("AdminProgramPath", typeof(string));
                Columns.Add("DbCreatorProgramPath", typeof(string));
                Columns.Add("MessageCenterProgramPath", typeof(string));
                Columns.Add("ProcessStatusName", typeof(string));
                Columns.Add("UserId", typeof(int));
                Columns.Add("ProcessStatusId", typeof(int));
                Columns.Add("IsAllUser", typeof(bool));
                Columns.Add("IsMutexMode", typeof(bool));
            }

            /// <summary>
            /// The cast holds because NewRow builds rows through NewRowFromBuilder below. The row
            /// stays detached until AddSettingsRow adds it.
            /// </summary>
            public SettingsRow NewSettingsRow()
            {
                return (SettingsRow)NewRow();
            }

            public void AddSettingsRow(SettingsRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// Tells DataTable which row class it holds, so the row arrays it builds are
            /// SettingsRow arrays.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(SettingsRow);
            }

            /// <summary>
            /// Every row this table makes, including rows created while data is loaded into it,
            /// comes from here, which is why the cast in NewSettingsRow holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SettingsRow(builder);
            }

            protected override DataTable CreateInstance()
            {
                return new SettingsDataTable();
            }
        }

        public class SettingsRow : DataRow
        {
            internal SettingsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string ServerName
            {
                // An unset field holds DBNull and the cast then throws, so call IsServerNameNull
                // first when the value may be missing.
                get { return (string)this["ServerName"]; }
                set { this["ServerName"] = value; }
            }

            public string CatalogName
            {
                get { return (string)this["CatalogName"]; }
                set { this["CatalogName"] = value; }
            }

            public string ProgramPath
            {
                get { return (string)this["ProgramPath"]; }
                set { this["ProgramPath"] = value; }
            }

            public string AdminProgramPath
            {
                get { return (string)this["AdminProgramPath"]; }
                set { this["AdminProgramPath"] = value; }
            }

            public string DbCreatorProgramPath
            {
                get { return (string)this["DbCreatorProgramPath"]; }
                set { this["DbCreatorProgramPath"] = value; }
            }

            public string MessageCenterProgramPath
            {
                get { return (string)this["MessageCenterProgramPath"]; }
                set { this["MessageCenterProgramPath"] = value; }
            }

            public string ProcessStatusName
            {
                get { return (string)this["ProcessStatusName"]; }
                set { this["ProcessStatusName"] = value; }
            }

            /// <summary>
            /// Unboxes the stored value, so DBNull throws InvalidCastException, and there is no
            /// IsUserIdNull to check with.
            /// </summary>
            public int UserId
            {
                get { return (int)this["UserId"]; }
                set { this["UserId"] = value; }
            }

            public int ProcessStatusId
            {
                get { return (int)this["ProcessStatusId"]; }
                set { this["ProcessStatusId"] = value; }
            }

            public bool IsAllUser
            {
                get { return (bool)this["IsAllUser"]; }
                set { this["IsAllUser"] = value; }
            }

            /// <summary>
            /// Program.Main reads this first: false makes a second start exit while a running
            /// instance holds the lock file, and true skips that lock.
            /// </summary>
            public bool IsMutexMode
            {
                get { return (bool)this["IsMutexMode"]; }
                set { this["IsMutexMode"] = value; }
            }

            /// <summary>
            /// True for DBNull, which a column holds when the row never got a value for it.
            /// </summary>
            public bool IsServerNameNull()
            {
                return IsNull("ServerName");
            }

            public bool IsCatalogNameNull()
            {
                return IsNull("CatalogName");
            }

            public bool IsProgramPathNull()
            {
                return IsNull("ProgramPath");
            }

            public bool IsAdminProgramPathNull()
            {
                return IsNull("AdminProgramPath");
            }

            public bool IsDbCreatorProgramPathNull()
            {
                return IsNull("DbCreatorProgramPath");
            }

            public bool IsMessageCenterProgramPathNull()
            {
                return IsNull("MessageCenterProgramPath");
            }

            /// <summary>
            /// The only null check for an int column; UserId, IsAllUser, IsMutexMode and
            /// ProcessStatusName have none.
            /// </summary>
            public bool IsProcessStatusIdNull()
            {
                return IsNull("ProcessStatusId");
            }
        }
    }
}
