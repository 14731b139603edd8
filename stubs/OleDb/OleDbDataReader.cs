// Stand-in for System.Data.OleDb.OleDbDataReader (Mono has no OLE DB), over a Mono.Data.Sqlite reader.
// Access keeps whole numbers as Long Integer (Int32); SQLite hands back Int64 for computed columns,
// so those come back here as Int32, the type the callers' value objects hold.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteDataReader _inner;
        private readonly SqliteCommand _command;

        internal OleDbDataReader(SqliteDataReader inner, SqliteCommand command)
        {
            _inner = inner;
            _command = command;
        }

        public override object GetValue(int ordinal)
        {
            object value = _inner.GetValue(ordinal);
            return value is long ? (object)Convert.ToInt32(value) : value;
        }

        public override Type GetFieldType(int ordinal)
        {
            Type type = _inner.GetFieldType(ordinal);
            return type == typeof(long) ? typeof(int) : type;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override bool Read()
        {
            return _inner.Read();
        }

        public override bool NextResult()
        {
            return _inner.NextResult();
        }

        public override void Close()
        {
            _inner.Close();
            // Closing the reader also disposes the command that produced it, which the real
            // OleDbDataReader does not do.
            _command.Dispose();
        }

        public override int FieldCount
        {
            get { return _inner.FieldCount; }
        }

        public override string GetName(int ordinal)
        {
            return _inner.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return _inner.GetOrdinal(name);
        }

        public override bool IsDBNull(int ordinal)
        {
            return _inner.IsDBNull(ordinal);
        }

        public override bool IsClosed
        {
            get { return _inner.IsClosed; }
        }

        public override bool HasRows
        {
            get { return _inner.HasRows; }
        }

        public override int RecordsAffected
        {
            get { return _inner.RecordsAffected; }
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override string GetDataTypeName(int ordinal)
        {
            // Gives the CLR type name, such as Int32 for a long column, where the real
            // OleDbDataReader gives the OLE DB type name, such as DBTYPE_I4.
            return GetFieldType(ordinal).Name;
        }

        public override DataTable GetSchemaTable()
        {
            return _inner.GetSchemaTable();
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return _inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
    }
}
