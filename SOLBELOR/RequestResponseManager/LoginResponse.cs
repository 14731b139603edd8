/*
 * Response contract returned after a login. It carries a numeric login id, a LoginResult, the
 * serial number and validity window of a certificate, and a list of InboxData entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using SOLBELOR.CommonLibrary;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract()]
    public class LoginResponse : Response
    {
        private Int32 idLogin;
        private LoginResult loginResult;
        private String certificateSerialNumber;
        /// <summary>
        /// CertificateValidFrom and CertificateValidUntil are two separate DateTime values. Nothing
        /// here checks that From comes before Until, or that either is near the current time.
        /// </summary>
        private DateTime certificateValidFrom;
        private DateTime certificateValidUntil;
        /// <summary>
        /// InboxInfo is not initialised, so a response that never sets it serializes a null list
        /// rather than an empty one.
        /// </summary>
        private List<InboxData> inboxInfo;

        [DataMember]
        public Int32 IdLogin
        {
            get { return idLogin; }
            set { idLogin = value; }
        }

        [DataMember]
        public LoginResult LoginResult
        {
            get { return loginResult; }
            set { loginResult = value; }
        }

        [DataMember]
        public String CertificateSerialNumber
        {
            get { return certificateSerialNumber; }
            set { certificateSerialNumber = value; }
        }

        [DataMember]
        public DateTime CertificateValidFrom
        {
            get { return certificateValidFrom; }
            set { certificateValidFrom = value; }
        }

        [DataMember]
        public DateTime CertificateValidUntil
        {
            get { return certificateValidUntil; }
            set { certificateValidUntil = value; }
        }

        [DataMember]
        public List<InboxData> InboxInfo
        {
            get { return this.inboxInfo; }
            set { this.inboxInfo = value; }
        }
    }
}
