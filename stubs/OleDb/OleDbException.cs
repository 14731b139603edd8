// Stand-in for System.Data.OleDb.OleDbException (Mono has no OLE DB): the error a saved query or the
// database engine under this stand-in reports.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        public OleDbException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
