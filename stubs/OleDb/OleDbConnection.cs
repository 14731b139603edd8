// Stand-in for System.Data.OleDb.OleDbConnection (Mono has no OLE DB). It opens the SQLite file named
// by the connection string's Data Source through Mono.Data.Sqlite and, when the file is missing,
// creates it from the project's database script (Database/SolbelorClient.sql beside the program).
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private const string Script = "Database/SolbelorClient.sql";
        private static readonly object _createLock = new object();
        private string _connectionString;
        private SqliteConnection _inner;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(CDateFunction));
        }

        public OleDbConnection(string connectionString)
        {
            _connectionString = connectionString;
        }

        internal SqliteConnection Inner
        {
            get { return _inner; }
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        public override string DataSource
        {
            get
            {
                // Unlike the real DataSource, which returns the Data Source value as written, this
                // one resolves it against the program's folder and throws OleDbException when the
                // value is absent or empty.
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = _connectionString };
                object value;
                if (!builder.TryGetValue("Data Source", out value) || string.IsNullOrEmpty((string)value))
                    throw new OleDbException("The connection string names no Data Source.", null);
                string path = ((string)value).Replace('\\', Path.DirectorySeparatorChar);
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            }
        }

        public override ConnectionState State
        {
            get { return _inner == null ? ConnectionState.Closed : _inner.State; }
        }

        public override void Open()
        {
            string file = DataSource;
            lock (_createLock)
            {
                // A missing file is built from the script here, whereas the real OleDbConnection
                // over an Access provider fails to open a database file that does not exist.
                if (!File.Exists(file))
                    Create(file);
            }
            if (_inner != null)
                _inner.Dispose();
            _inner = new SqliteConnection("Data Source=" + file + ";Version=3");
            _inner.Open();
        }

        public override void Close()
        {
            if (_inner != null)
                _inner.Close();
        }

        /// <summary>
        /// Builds the database in a temporary file first, so a failed script leaves no half-made file.
        /// </summary>
        private static void Create(string file)
        {
            string directory = Path.GetDirectoryName(file);
            if (directory != string.Empty)
                Directory.CreateDirectory(directory);
            string temp = file + ".new";
            File.Delete(temp);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + temp + ";Version=3"))
            {
                connection.Open();
                using (SqliteTransaction transaction = connection.BeginTransaction())
                using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Script)), connection, transaction))
                {
                    command.ExecuteNonQuery();
                    transaction.Commit();
                }
            }
            File.Move(temp, file);
        }

        public override string Database
        {
            get { return string.Empty; }
        }

        public override string ServerVersion
        {
            get { return _inner.ServerVersion; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Transactions are refused with NotSupportedException in this stub, whereas the real
        /// OleDbConnection starts one through its provider.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand(string.Empty, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _inner != null)
                _inner.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Access's CDate: turns a date written as text in the current culture (DateTime.ToString())
        /// into a stored date, as Access does when such text goes into a Date/Time field.
        /// </summary>
        [SqliteFunction(Name = "CDate", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class CDateFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull)
                    return DBNull.Value;
                return Convert.ToDateTime(args[0]).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}
