/*
 * Names a module within a server configuration: the module's own id, its name and the id of the
 * server configuration it belongs to.
 */
namespace SOLBELOR.DataLayer
{
    public class TableServerConfigModuleVO
    {
        #region Propiedades
        private int _serverConfigModuleId;
        public int ServerConfigModuleId
        {
            get { return _serverConfigModuleId; }
            set { _serverConfigModuleId = value; }
        }

        private string _moduleName;
        public string ModuleName
        {
            get { return _moduleName; }
            set { _moduleName = value; }
        }

        /// <summary>
        /// Refers to the server configuration by number only, and no object reference is held.
        /// </summary>
        private int _serverIdConfiguration;
        public int ServerIdConfiguration
        {
            get { return _serverIdConfiguration; }
            set { _serverIdConfiguration = value; }
        } 
        #endregion
    }
}
