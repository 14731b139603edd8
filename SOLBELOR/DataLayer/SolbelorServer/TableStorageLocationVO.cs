/*
 * Describes a storage location: its id and name, a storage type id, a configuration string, a
 * database name, an active flag and a registration date, all held as plain fields behind
 * properties.
 */
using System;

namespace SOLBELOR.DataLayer.SolbelorServer
{
    public class TableStorageLocationVO
    {
        #region Propiedades
        private DateTime _registeredDate;
        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        }

        /// <summary>
        /// Starts false, so a new instance reads as inactive until set.
        /// </summary>
        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// Refers to a storage type by number only. No TableStorageTypeVO is held, so the type's
        /// details are not reachable from this object.
        /// </summary>
        private int _idStorageType;
        public int IdStorageType
        {
            get { return _idStorageType; }
            set { _idStorageType = value; }
        }

        /// <summary>
        /// Stored as one string; nothing here parses it.
        /// </summary>
        private string _configuration;
        public string Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        private string _dataBaseName;
        public string DataBaseName
        {
            get { return _dataBaseName; }
            set { _dataBaseName = value; }
        }

        private int _idStorageLocation;
        public int IdStorageLocation
        {
            get { return _idStorageLocation; }
            set { _idStorageLocation = value; }
        }

        private string _storageLocation;
        public string StorageLocation
        {
            get { return _storageLocation; }
            set { _storageLocation = value; }
        }
        #endregion
    }
}
