using System.Data;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class to manage a generic extension (File type).
    /// </summary>
    public class Extension
    {
        /// <summary>
        /// Plain holder for an extension name and its schema DataSet; nothing ties UsedXSD to
        /// whether XSD is null.
        /// </summary>
        private string _ExtensionName;
        private bool _UsedXSD;
        private DataSet _XSD;


        /// <summary>
        /// Gets the ExtensionName.
        /// </summary>
        public string ExtensionName
        {
            get
            {
                return _ExtensionName;
            }
            set
            {
                _ExtensionName = value;
            }
        }

        /// <summary>
        /// Gets the XSD.
        /// </summary>
        public DataSet XSD
        {
            get
            {
                return _XSD;
            }
            set
            {
                _XSD = value;
            }
        }

        /// <summary>
        /// Gets the UsedXSD
        /// </summary>
        public bool UsedXSD
        {
            get
            {
                return _UsedXSD;
            }
            set
            {
                _UsedXSD = value;
            }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="pExtensionName">extension name</param>
        /// <param name="pXSD">DataSet</param>
        /// <param name="pUseXSD">Whether the XSD is used</param>
        public Extension(string pExtensionName, DataSet pXSD, bool pUseXSD)
        {
            ExtensionName = pExtensionName;
            // The DataSet reference is kept as given, so changes made by the caller show through
            // here.
            XSD = pXSD;
            this.UsedXSD = pUseXSD;
        }

    }
}
