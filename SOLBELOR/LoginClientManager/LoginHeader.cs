using System;
using System.Collections.Generic;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.AppConfiguration;
using SOLBELOR.DataLayer;

namespace SOLBELOR.LoginClientManager
{
    /// <summary>
    /// One stored or signed-in login: the user, the application, the selected inbox with its key
    /// and vector, the certificate, and the settings of the settings screen. Public properties,
    /// because the screen binds its combos to Login, IdLogin and Alias.
    /// </summary>
    public class LoginHeader
    {
        public LoginHeader() { }

        #region User and application
        public int IdLogin { get; set; }
        public string Login { get; set; }
        public string UserName { get; set; }
        public string LastName { get; set; }
        public string UserPassword { get; set; }
        public string UserPasswordHashed { get; set; }
        public int IdApplication { get; set; }
        public string Application { get; set; }
        public string Alias { get; set; }
        public int IdConfiguration { get; set; }
        public bool IsLastLogin { get; set; }
        public DateTime LastUpdateConfig { get; set; }
        #endregion

        #region Inbox
        public int IdInbox { get; set; }
        public string Inbox { get; set; }
        public string Key { get; set; }
        public string Vector { get; set; }
        public List<TableInboxVO> InboxList { get; set; }
        public List<FileExtensionVO> ExtensionList { get; set; }
        #endregion

        #region Certificate
        public string CertificateSerialNumber { get; set; }
        public DateTime CertificateExpirationDate { get; set; }
        public bool IsRevoked { get; set; }
        #endregion

        #region Connection
        public int IdWebService { get; set; }
        public string WebServicePath { get; set; }
        /// <summary>
        /// Connection mode 0 is "connected"; any other mode works without the service.
        /// </summary>
        public int IdConnectionMode { get; set; }
        public bool IsConnected { get; set; }
        public int IdOperationSolbelor { get; set; }
        public string Root { get; set; }
        public bool UseProxy { get; set; }
        public TableUserParameterVO Proxy { get; set; }
        #endregion

        #region Speeds
        /// <summary>
        /// Connection type (bandwidth) chosen on the settings screen.
        /// </summary>
        public int IdBandwith { get; set; }
        /// <summary>
        /// Measured bytes per second.
        /// </summary>
        public int UploadSpeed { get; set; }
        public int DownloadSpeed { get; set; }
        public int IdSendSpeedPercent { get; set; }
        public int IdDownLoadSpeedPercent { get; set; }
        #endregion
    }
}
