/*
 * Holds one host entry of a server configuration: the host text, its URL, the entry's own id and
 * the server configuration id.
 */
namespace SOLBELOR.DataLayer
{
    public class TableServerConfigurationHostVO
    {
        #region Propiedades
        private string _serverConfigurationHost;
        public string ServerConfigurationHost
        {
            get { return _serverConfigurationHost; }
            set { _serverConfigurationHost = value; }
        }

        /// <summary>
        /// A plain string, not parsed into a Uri, so malformed text is stored without error.
        /// </summary>
        private string _url;
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        private int _idServerConfigurationHost;
        public int IdServerConfigurationHost
        {
            get { return _idServerConfigurationHost; }
            set { _idServerConfigurationHost = value; }
        }

        /// <summary>
        /// 0 until set; nothing checks that the configuration exists.
        /// </summary>
        private int _idServerConfiguration;
        public int IdServerConfiguration
        {
            get { return _idServerConfiguration; }
            set { _idServerConfiguration = value; }
        } 
        #endregion
    }
}
