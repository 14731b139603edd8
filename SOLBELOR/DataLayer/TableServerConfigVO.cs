/*
 * Holds a server configuration: its id, its text, an active flag and a registration date.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableServerConfigVO
    {
        #region Propiedades
        /// <summary>
        /// A single string; its format is not checked here.
        /// </summary>
        private string _serverConfiguration;
        public string ServerConfiguration
        {
            get { return _serverConfiguration; }
            set { _serverConfiguration = value; }
        }

        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// TableServerConfigModuleVO and TableServerConfigParameterVO name an int field
        /// ServerIdConfiguration, while TableServerConfigurationHostVO uses this same name,
        /// IdServerConfiguration.
        /// </summary>
        private int _idServerConfiguration;
        public int IdServerConfiguration
        {
            get { return _idServerConfiguration; }
            set { _idServerConfiguration = value; }
        }

        private DateTime _registeredDate;
        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        } 
        #endregion
    }
}
