/*
 * Holds two typed tables, ServiceWorksheet and ServiceWorker, which the data set builds and
 * registers once in its constructor and hands out through read-only properties. The adapters below
 * fill them: each one runs a fixed parameterized SELECT through the shared base Fill, where a
 * parameter value of 0 turns that filter off. The result columns have the same names as the table
 * columns, so SqlDataAdapter maps them by name.
 */
namespace ServiceTray
{
    using System;
    using System.Data;

    /// <summary>
    /// Typed data set of the service worksheets and workers, in the style of a generated one.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class MainFormDataSet : DataSet
    {
        /// <summary>
        /// Created with the data set. A DataTable can belong to only one DataSet, so every
        /// MainFormDataSet gets its own pair, and the properties return the same objects that
        /// Tables holds.
        /// </summary>
        private readonly ServiceWorksheetDataTable tableServiceWorksheet = new ServiceWorksheetDataTable();
        private readonly ServiceWorkerDataTable tableServiceWorker = new ServiceWorkerDataTable();

        public MainFormDataSet()
        {
            DataSetName = "MainFormDataSet";
            Tables.Add(tableServiceWorksheet);
            Tables.Add(tableServiceWorker);
        }

        public ServiceWorksheetDataTable ServiceWorksheet
        {
            get { return tableServiceWorksheet; }
        }

        public ServiceWorkerDataTable ServiceWorker
        {
            get { return tableServiceWorker; }
        }

        /// <summary>
        /// The column names match the SELECT list of ServiceWorksheetTableAdapter, which is how the
        /// adapter's rows land in these columns. ServiceWorkerId carries a worker's Id, but no
        /// relation to the ServiceWorker table is defined.
        /// </summary>
        public class ServiceWorksheetDataTable : DataTable
        {
            public ServiceWorksheetDataTable()
                : base("ServiceWorksheet")
            {
                Columns.Add("Id", typeof(int));
                Columns.Add("ProcessStatus", typeof(int));
                Columns.Add("VoucherDate", typeof(DateTime));
                Columns.Add("ServiceWorkerId", typeof(int));
                Columns.Add("PartnerName", typeof(string));
                Columns.Add("ProductType", typeof(string));
                Columns.Add("SerialNumber", typeof(string));
                Columns.Add("DeadLine", typeof(DateTime));
            }

            /// <summary>
            /// Clone and Copy create the new table through CreateInstance, so a copy of this table
            /// is again a ServiceWorksheetDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new ServiceWorksheetDataTable();
            }
        }

        public class ServiceWorkerDataTable : DataTable
        {
            public ServiceWorkerDataTable()
                : base("ServiceWorker")
            {
                Columns.Add("Id", typeof(int));
                Columns.Add("Name", typeof(string));
            }

            public DataColumn NameColumn
            {
                get { return Columns["Name"]; }
            }

            protected override DataTable CreateInstance()
            {
                return new ServiceWorkerDataTable();
            }
        }
    }
}

namespace ServiceTray.MainFormDataSetTableAdapters
{
    using System.ComponentModel;
    using System.Data.SqlClient;

    /// <summary>
    /// Fills a table from one query. A closed connection is opened for the fill and closed again;
    /// an open one stays open.
    /// </summary>
    [DesignerCategory("code")]
    public abstract class SqlTableAdapter : Component
    {
        /// <summary>
        /// Starts with no connection string, so a caller must set one, or replace the connection,
        /// before the first Fill; opening a connection with an empty string throws
        /// InvalidOperationException.
        /// </summary>
        private SqlConnection connection = new SqlConnection();

        public SqlConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        /// <summary>
        /// With true, Fill empties the table first. With false, the tables have no primary key, so
        /// rows are appended and filling twice leaves each row twice.
        /// </summary>
        public bool ClearBeforeFill { get; set; } = true;

        protected int Fill(System.Data.DataTable dataTable, string commandText, params SqlParameter[] parameters)
        {
            using (SqlCommand command = new SqlCommand(commandText, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                command.Parameters.AddRange(parameters);
                if (ClearBeforeFill)
                {
                    dataTable.Clear();
                }

                // Returns the number of rows SqlDataAdapter added to the table. The command and
                // adapter are disposed afterwards, but the connection is not.
                return adapter.Fill(dataTable);
            }
        }
    }

    /// <summary>
    /// Unclosed worksheets, those with one of the statuses 1 to 7; a status id or user id of 0 means
    /// all of them.
    /// </summary>
    public class ServiceWorksheetTableAdapter : SqlTableAdapter
    {
        /// <summary>
        /// Example: processStatusId 3 and userId 0 give the status-3 worksheets of every worker,
        /// and 0 and 5 give all unclosed worksheets of worker 5. A status such as 9 gives none,
        /// since the BETWEEN 1 AND 7 filter still applies. Rows come ordered by DeadLine, then Id.
        /// </summary>
        public virtual int Fill(MainFormDataSet.ServiceWorksheetDataTable dataTable, int processStatusId, int userId)
        {
            return Fill(
                dataTable,
                "SELECT Id, ProcessStatus, VoucherDate, ServiceWorkerId, PartnerName, ProductType, SerialNumber, DeadLine "
                + "FROM [dbo].[ServiceWorksheet] WHERE ProcessStatus BETWEEN 1 AND 7 "
                + "AND (@ProcessStatusId = 0 OR ProcessStatus = @ProcessStatusId) "
                + "AND (@UserId = 0 OR ServiceWorkerId = @UserId) ORDER BY DeadLine, Id",
                new SqlParameter("@ProcessStatusId", processStatusId),
                new SqlParameter("@UserId", userId));
        }
    }

    /// <summary>
    /// Service workers; an id of 0 means every worker.
    /// </summary>
    public class ServiceWorkerTableAdapter : SqlTableAdapter
    {
        /// <summary>
        /// An id of 5 gives only rows whose Id is 5; results are sorted by Name.
        /// </summary>
        public virtual int Fill(MainFormDataSet.ServiceWorkerDataTable dataTable, int id)
        {
            return Fill(
                dataTable,
                "SELECT Id, Name FROM [dbo].[ServiceWorker] WHERE (@Id = 0 OR Id = @Id) ORDER BY Name",
                new SqlParameter("@Id", id));
        }
    }

    /// <summary>
    /// MainForm creates it but reads no firm data.
    /// </summary>
    public class FirmTableAdapter : Component
    {
    }
}
