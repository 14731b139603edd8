/*
 * Plain data holder with four get/set properties that store and return their backing fields
 * unchanged, with no validation or database access.
 */
using System; 
using System.Data.SqlClient;

using SOLBELOR.CommonLibrary;


namespace SOLBELOR.DataLayer.NewSolbelor
{
    public class TableFileDataVO
    {
        bool _active;
        Guid _idFileHeader;
        byte[] _fileData;
        DateTime _registeredDate;

        public Boolean Active
        {
            get { return _active; }
            set { _active = value; }
        }

        public Guid IdFileHeader
        {
            get { return _idFileHeader; }
            set { _idFileHeader = value; }
        }

        public byte[] FileData
        {
            get { return _fileData; }
            // The setter keeps the caller's array reference rather than a copy, so later changes
            // to that array show through this property.
            set { _fileData = value; }
        }

        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        }
    }
}
