// Stand-in for System.Data.OleDb.OleDbCommand (Mono has no OLE DB). CommandType.StoredProcedure runs
// the saved query of that name: its SQL text and its parameter names, in binding order, are rows of
// the SavedQuery table that the database script creates. As in OLE DB, the parameters given to the
// command bind by position; their own names are ignored.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();
        private OleDbConnection _connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            _connection = connection;
        }

        public override string CommandText { get; set; }

        /// <summary>
        /// Starts at 0 and is never passed to SQLite in this stub, unlike OleDbCommand, whose
        /// timeout defaults to 30 seconds.
        /// </summary>
        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public new OleDbParameterCollection Parameters
        {
            get { return _parameters; }
        }

        public new OleDbDataReader ExecuteReader()
        {
            return (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
                return Run(command.ExecuteNonQuery);
        }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader())
                return reader.Read() ? reader.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand command = Build();
            return new OleDbDataReader(Run(() => command.ExecuteReader(behavior)), command);
        }

        /// <summary>
        /// Builds the SQLite command: the saved query's text, with the i-th parameter given here bound
        /// to the i-th parameter name the saved query declares.
        /// </summary>
        private SqliteCommand Build()
        {
            string sql = CommandText;
            string[] names = new string[0];
            if (CommandType == CommandType.StoredProcedure)
            {
                using (SqliteCommand lookup = new SqliteCommand("SELECT Parameters, Sql FROM SavedQuery WHERE Name = @name", _connection.Inner))
                {
                    lookup.Parameters.Add(new SqliteParameter("@name", CommandText));
                    using (SqliteDataReader reader = lookup.ExecuteReader())
                    {
                        if (!reader.Read())
                            throw new OleDbException(string.Format("The database engine cannot find the input table or query '{0}'.", CommandText), null);
                        if (reader.GetString(0) != string.Empty)
                            names = reader.GetString(0).Split(',');
                        sql = reader.GetString(1);
                    }
                }
                if (_parameters.Count < names.Length)
                    throw new OleDbException(string.Format("No value given for one or more required parameters of '{0}'.", CommandText), null);
            }
            SqliteCommand command = new SqliteCommand(sql, _connection.Inner);
            for (int i = 0; i < _parameters.Count; i++)
            {
                object value = _parameters[i].Value;
                if (value != null && value.GetType().IsEnum)
                    value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
                command.Parameters.Add(i < names.Length ? new SqliteParameter("@" + names[i].Trim(), value) : new SqliteParameter { Value = value });
            }
            return command;
        }

        private static T Run<T>(Func<T> action)
        {
            try
            {
                return action();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex.Message, ex);
            }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (OleDbConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            // Throws in this stub, unlike OleDbCommand, which hands back its parameter collection
            // here, so code reaching the parameters through DbCommand.Parameters gets an
            // exception.
            get { throw new NotSupportedException(); }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        /// <summary>
        /// Does nothing in this stub, unlike OleDbCommand, which tries to cancel a running command.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            // Throws in this stub, unlike OleDbCommand, where CreateParameter gives a new
            // OleDbParameter.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The parameters of an OleDbCommand, in the order they were added.
    /// </summary>
    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(parameterName, value);
            Add(parameter);
            return parameter;
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }
}
