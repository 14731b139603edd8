/*
 * Links a configuration, a module and a file extension by their ids, with a registration date. The
 * three ids are independent ints with no checks.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableConfigurationModuleVO
    {
        #region Propiedades
        private int _idConfiguration;
        public int IdConfiguration
        {
            get { return _idConfiguration; }
            set { _idConfiguration = value; }
        }

        private int _idModule;
        public int IdModule
        {
            get { return _idModule; }
            set { _idModule = value; }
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

        private int _idFileExtension;
        public int IdFileExtension
        {
            get { return _idFileExtension; }
            set { _idFileExtension = value; }
        } 
        #endregion
    }
}
