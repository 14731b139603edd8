/*
 * Describes a storage type by id, name and net type text, with its registration date, as plain
 * properties.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableStorageTypeVO
    {
        #region Propiedades
        private int _idStorageType;
        public int IdStorageType
        {
            get { return _idStorageType; }
            set { _idStorageType = value; }
        }

        private string _storageType;
        public string StorageType
        {
            get { return _storageType; }
            set { _storageType = value; }
        }

        /// <summary>
        /// Stored as given; nothing checks or converts it.
        /// </summary>
        private string _netType;
        public string NetType
        {
            get { return _netType; }
            set { _netType = value; }
        }

        /// <summary>
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime _registeredDate;
        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        } 
        #endregion
    }
}
