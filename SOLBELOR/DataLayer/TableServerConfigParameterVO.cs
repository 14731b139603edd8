/*
 * Names a parameter within a server configuration. It holds the parameter name, the configuration
 * id and its own id as plain properties.
 */
namespace SOLBELOR.DataLayer
{
    public class TableServerConfigParameterVO
    {
        #region Propiedades
        private string _parameterName;
        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        /// <summary>
        /// Same name and type as the field in TableServerConfigModuleVO.
        /// </summary>
        private int _serverIdConfiguration;
        public int ServerIdConfiguration
        {
            get { return _serverIdConfiguration; }
            set { _serverIdConfiguration = value; }
        }

        private int _serverConfigParameterId;
        public int ServerConfigParameterId
        {
            get { return _serverConfigParameterId; }
            set { _serverConfigParameterId = value; }
        } 
        #endregion
    }
}
