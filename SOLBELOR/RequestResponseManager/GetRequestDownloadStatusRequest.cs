/*
 * Request contract that asks about one download by its Int64 RequestDownloadId, sent along with
 * the inherited ServReq.
 */
using System;
using System.Runtime.Serialization;


namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetRequestDownloadStatusRequest : Request
    {
        private Int64 requestDownloadId;

        [DataMember]
        public Int64 RequestDownloadId
        {
            get { return requestDownloadId; }
            set { requestDownloadId = value; }
        }

    }
}
