/*
 * Describes a storage by id and name, with a StorageType value from SOLBELOR.CommonLibrary, a
 * configuration string and a database server string.
 */
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.DataLayer
{
    public class TableStorageVO
    {
        #region Propiedades
        private int _IdStorage;
        public int IdStorage
        {
            get { return _IdStorage; }
            set { _IdStorage = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// TableStorageLocationVO keeps an int IdStorageType, but this class holds a StorageType
        /// value.
        /// </summary>
        private StorageType _storageType;
        public StorageType StorageType
        {
            get { return _storageType; }
            set { _storageType = value; }
        }

        private string _configuration;
        public string Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        /// <summary>
        /// DataBaseServer and Configuration are plain strings, null until set.
        /// </summary>
        private string _dataBaseServer;
        public string DataBaseServer
        {
            get { return _dataBaseServer; }
            set { _dataBaseServer = value; }
        }
        #endregion
    }
}
