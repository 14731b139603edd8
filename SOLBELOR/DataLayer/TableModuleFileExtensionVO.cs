/*
 * Ties a file extension to a module, a configuration and a file header by id, with a registration
 * date. It has the same four members as TableConfigurationModuleVO, plus IdFileHeader.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableModuleFileExtensionVO
    {
        #region Propiedades
        private int _idFileExtension;
        public int IdFileExtension
        {
            get { return _idFileExtension; }
            set { _idFileExtension = value; }
        }

        private DateTime _registeredDate;
        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        }

        private int _idModule;
        public int IdModule
        {
            get { return _idModule; }
            set { _idModule = value; }
        }

        private int _idConfiguration;
        public int IdConfiguration
        {
            get { return _idConfiguration; }
            set { _idConfiguration = value; }
        }

        /// <summary>
        /// 0 until set, like the other ids.
        /// </summary>
        private int _idFileHeader;
        public int IdFileHeader
        {
            get { return _idFileHeader; }
            set { _idFileHeader = value; }
        }
        #endregion
    }
}
