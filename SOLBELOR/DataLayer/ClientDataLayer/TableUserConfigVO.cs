/*
 * Carries a client's user settings as plain get and set properties over private fields, with no
 * logic, checks or events. Fields keep their type defaults (0, null, false) until assigned, so a
 * caller cannot tell an unset id from an id of zero.
 */
using System;

namespace SOLBELOR.DataLayer.ClientDataLayer
{
    /// <summary>
    /// Client-side user settings. A class of the same name in SOLBELOR.CommonLibrary uses InboxId
    /// instead of IdInbox and adds web service text, connection, operation and speed fields.
    /// Copying between the two must map those by hand.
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

        private string _password;
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Only the numeric web service id is kept here; this class has no matching name property.
        /// </summary>
        private int _webServiceId;
        public int WebServiceId
        {
            get { return _webServiceId; }
            set { _webServiceId = value; }
        }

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

        private string _application;
        public string Application
        {
            get { return _application; }
            set { _application = value; }
        }

        /// <summary>
        /// Pairs with Inbox below. The two are set independently, and nothing keeps the name and
        /// the id consistent.
        /// </summary>
        private int _idInbox;
        public int IdInbox
        {
            get { return _idInbox; }
            set { _idInbox = value; }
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

        /// <summary>
        /// Root, General and ApplicationInbox are three separate strings. None is built from
        /// another, so each must be set on its own and stays null otherwise.
        /// </summary>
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
        #endregion
    }
}
