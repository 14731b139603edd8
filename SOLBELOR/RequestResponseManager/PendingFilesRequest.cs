/*
 * Request contract naming an inbox by a string, not by the Int32 id that GetConfigRequest uses.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class PendingFilesRequest : Request
    {
        private String inbox;

        [DataMember ]
        public String Inbox
        {
            get { return inbox; }
            set { inbox = value; }
        }


    }
}
