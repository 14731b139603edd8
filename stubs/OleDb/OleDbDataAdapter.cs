// Stand-in for System.Data.OleDb.OleDbDataAdapter (Mono has no OLE DB): fills DataSets and DataTables
// from an OleDbCommand of this stand-in.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
