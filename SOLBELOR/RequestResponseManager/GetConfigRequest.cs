/*
 * Request contract carrying a login id, an inbox id and a date alongside the inherited ServReq.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetConfigRequest : Request
    {
        private Int32 idLogin;
        private Int32 idInbox;
        private DateTime firstDate; 

        /// <summary>
        /// The DataMember names come from these p-prefixed property names, so the wire elements are
        /// pIdLogin, pIdInbox and pFirstDate, not the field names.
        /// </summary>
        [DataMember]
        public Int32 pIdLogin
        {
            get { return idLogin; }
            set { idLogin = value; }
        }

        [DataMember]
        public Int32 pIdInbox
        {
            get { return idInbox; }
            set { idInbox = value; }
        }

        [DataMember]
        public DateTime pFirstDate
        {
            get { return firstDate; }
            set { firstDate = value; }
        }
    }
}
