using System.Configuration;
using System.Data.SqlClient;

namespace ServiceTray
{
    public class ConnectionConfig
    {
        private string _ServerName;
        private string _CatalogName;

        public string ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; }
        }

        public string CatalogName
        {
            get { return _CatalogName; }
            set { _CatalogName = value; }
        }

        /// <summary>
        /// Returns an unopened connection; the caller opens and closes it.
        /// </summary>
        public SqlConnection GetConnection()
        {
            var sqlConnString = new SqlConnectionStringBuilder();
            var sqlConn = new SqlConnection();
            sqlConnString.Clear();
            sqlConnString.DataSource = ServerName;
            sqlConnString.InitialCatalog = CatalogName;
            // 300 seconds applies to establishing the connection, not to command execution.
            sqlConnString.ConnectTimeout = 300;
#pragma warning disable CC0016 // Source code encoding must be UTF-8
            // Credentials come from the program's configuration file, so every connection uses
            // SQL Server authentication rather than the Windows login.
            sqlConnString.UserID = ConfigurationManager.AppSettings["UserID"];
            sqlConnString.Password = ConfigurationManager.AppSettings["Password"];
#pragma warning restore CC0016 // Source code encoding must be UTF-8
#pragma warning disable CC0016 // Source code encoding must be UTF-8
            sqlConn.ConnectionString = sqlConnString.ConnectionString;
#pragma warning restore CC0016 // Source code encoding must be UTF-8
            return sqlConn;
        }
    }
}
