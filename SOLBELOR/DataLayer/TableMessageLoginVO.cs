/*
 * Plain data holder pairing two integer ids with a flag and a date; each property reads and writes
 * its field directly, with no checks.
 */
using System; 
using System.Data.SqlClient;

using SOLBELOR.CommonLibrary; 

namespace SOLBELOR.DataLayer
{
    public class TableMessageLoginVO
    {
        int _idMessage;
        int _idLogin;
        bool _downloaded;
        DateTime _downloadDate;

        public int IdMessage
        {
            get { return _idMessage; }
            set { _idMessage = value; }
        }

        public int IdLogin
        {
            get { return _idLogin; }
            set { _idLogin = value; }
        }

        public Boolean Downloaded
        {
            get { return _downloaded; }
            set { _downloaded = value; }
        }

        public DateTime DownloadDate
        {
            get { return _downloadDate; }
            // Unless set, the date stays at DateTime.MinValue, whatever the Downloaded flag holds.
            set { _downloadDate = value; }
        }
    }
}
