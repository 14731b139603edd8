/*
 * Holds one module record as a mutable data object: an integer id plus four strings for its name,
 * description and client and server values, set either through the constructor or property by
 * property, and shown by name through ToString.
 */
namespace SOLBELOR.CommonLibrary.AppConfiguration
{
    public class Mod
    {
        #region Variable declaration
        private int _IdModule;
        private string _Module;
        private string _Description;
        private string _ModuleClient;
        private string _ModuleServer;
        #endregion

        #region Property definition
        public int IdModule
        {
            get
            {
                return _IdModule;
            }
            set
            {
                _IdModule = value;
            }
        }
        public string Module
        {
            get
            {
                return _Module;
            }
            set
            {
                _Module = value;
            }
        }

        public string ModuleClient
        {
            get
            {
                return _ModuleClient;
            }
            set
            {
                _ModuleClient = value;
            }
        }

        public string ModuleServer
        {
            get
            {
                return _ModuleServer;
            }
            set
            {
                _ModuleServer = value;
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the id at 0 and all four strings null until the properties are assigned.
        /// </summary>
        public Mod()
        {
        }

        /// <summary>
        /// Copies each argument straight into its backing field with no checks, so null or empty
        /// strings are kept as given.
        /// </summary>
        public Mod(int idModule, string module, string description, string moduleClient, string moduleServer)
        {
            _IdModule = idModule;
            _Module = module;
            _Description = description;
            _ModuleClient = moduleClient;
            _ModuleServer = moduleServer;
        }
        #endregion

        public override string ToString()
        {
            // Formats only the Module name, so a module whose name is null renders as an empty
            // string rather than throwing.
            return string.Format("{0}", Module);
        }
    }
}
