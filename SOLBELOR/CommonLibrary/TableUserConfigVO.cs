/*
 * Carries one user's connection settings between layers: login credentials, web service,
 * certificate, application, inbox, folder strings, connection and operation ids, and transfer
 * speeds. Every property reads and writes its own private field, with no validation, conversion or
 * side effect, so an instance returns exactly what a caller stored. Unset members keep their type
 * defaults: 0 for the ints, null for the strings and false for UseHTTP. A stored id of zero
 * therefore looks the same as one that was never set.
 */
using System;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Declared in SOLBELOR.CommonLibrary although the file sits with the data entities. A class of the
    /// same name exists in SOLBELOR.DataLayer.ClientDataLayer, so code importing both namespaces must
    /// qualify the type.
    /// </summary>
    public class TableUserConfigVO
    {
        #region Propiedades
        private int _userId;
        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        private string _user;
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Kept as an ordinary string and returned exactly as set; nothing here hashes, masks or
        /// clears it.
        /// </summary>
        private string _password;
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Name counterpart of WebServiceId. The two are separate fields, so changing one leaves
        /// the other unchanged.
        /// </summary>
        private string _webService;
        public string WebService
        {
            get { return _webService; }
            set { _webService = value; }
        }

        private int _webServiceId;
        public int WebServiceId
        {
            get { return _webServiceId; }
            set { _webServiceId = value; }
        }

        /// <summary>
        /// Held as a string; this class does not parse, load or check the certificate.
        /// </summary>
        private string _digitalCertificate;
        public string DigitalCertificate
        {
            get { return _digitalCertificate; }
            set { _digitalCertificate = value; }
        }

        private int _applicationId;
        public int ApplicationId
        {
            get { return _applicationId; }
            set { _applicationId = value; }
        }

        /// <summary>
        /// Like Inbox and InboxId, Application and ApplicationId are set independently, and nothing
        /// keeps a name consistent with its id.
        /// </summary>
        private string _application;
        public string Application
        {
            get { return _application; }
            set { _application = value; }
        }

        private int _inboxId;
        public int InboxId
        {
            get { return _inboxId; }
            set { _inboxId = value; }
        }

        private string _inbox;
        public string Inbox
        {
            get { return _inbox; }
            set { _inbox = value; }
        }

        /// <summary>
        /// False until assigned.
        /// </summary>
        private bool _useHTTP;
        public bool UseHTTP
        {
            get { return _useHTTP; }
            set { _useHTTP = value; }
        }

        private string _root;
        public string Root
        {
            get { return _root; }
            set { _root = value; }
        }

        private string _general;
        public string General
        {
            get { return _general; }
            set { _general = value; }
        }

        private string _applicationInbox;
        public string ApplicationInbox
        {
            get { return _applicationInbox; }
            set { _applicationInbox = value; }
        }

        private int _idConnectionType;
        public int IdConnectionType
        {
            get { return _idConnectionType; }
            set { _idConnectionType = value; }
        }


        /// <summary>
        /// The property name differs from its field: OperationSolbelor reads and writes _idOperationSolbelor.
        /// Search for both names when renaming.
        /// </summary>
        private int _idOperationSolbelor;
        public int OperationSolbelor
        {
            get { return _idOperationSolbelor; }
            set { _idOperationSolbelor = value; }
        }

        /// <summary>
        /// Plain ints with no range check, so zero and negative values are stored as given.
        /// </summary>
        private int _sendSpeed;
        public int SendSpeed
        {
            get { return _sendSpeed; }
            set { _sendSpeed = value; }
        }

        private int _downLoadSpeed;
        public int DownLoadSpeed
        {
            get { return _downLoadSpeed; }
            set { _downLoadSpeed = value; }
        }

        /// <summary>
        /// The percent ids are stored apart from SendSpeed and DownLoadSpeed; no code here derives
        /// one value from another.
        /// </summary>
        private int _idSendSpeedPercent;
        public int IdSendSpeedPercent
        {
            get { return _idSendSpeedPercent; }
            set { _idSendSpeedPercent = value; }
        }

        private int _idDownLoadSpeedPercent;
        public int IdDownLoadSpeedPercent
        {
            get { return _idDownLoadSpeedPercent; }
            set { _idDownLoadSpeedPercent = value; }

        } 
        #endregion
    }
}
