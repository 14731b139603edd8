using System;
using System.Data.OleDb;

namespace SOLBELOR.DataAccessLayer
{
    /// <summary>
    /// Wrapper class for OLE DataBase Connection
    /// </summary>
    public class OleDBWrapper: IDisposable
    {
        /// <summary>
        /// Dispose never closes or disposes this connection, so whoever created it must close it.
        /// </summary>
        private OleDbConnection _con;

        /// <summary>
        /// Initialize the class with the connection object.
        /// </summary>
        /// <param name="con"></param>
        public OleDBWrapper(OleDbConnection con)
        {
             _con=con;
        }

        public OleDbConnection Connection
        {
            get { return _con; }
        }

        /// <summary>
        /// Leaves the wrapped connection open, so a using block around this wrapper does not
        /// release it.
        /// </summary>
        public void Dispose()
        {
            //nothing to dispose at this time.
        }
    }
}
