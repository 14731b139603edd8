/*
 * Carries one login's proxy settings as plain properties over backing fields. No setter checks or
 * converts anything, so each value reads back exactly as it was stored.
 */
using System;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// The proxy settings of a login (table UserParameter).
    /// </summary>
    public class TableUserParameterVO
    {
        #region Propiedades
        private string _httpProxy;
        public string HTTPProxy
        {
            get { return _httpProxy; }
            set { _httpProxy = value; }
        }

        private int _port;
        /// <summary>
        /// An int, so a port that was never set reads as 0.
        /// </summary>
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        private string _autentication;
        public string Autentication
        {
            get { return _autentication; }
            set { _autentication = value; }
        }

        private string _domain;
        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        private string _user;
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        private string _password;
        /// <summary>
        /// The password is kept and returned as given.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        #endregion
    }
}
