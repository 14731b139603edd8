/*
 * Derives from Response, not Request, and returns a single DateTime, DateOnServer, along with
 * whatever Response carries.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetDateOnServer : Response
    {
        private DateTime dateOnServer;

        [DataMember]
        public DateTime DateOnServer
        {
            get { return dateOnServer; }
            set { dateOnServer = value; }
        }
    }
}
