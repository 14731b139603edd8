/*
 * Response contract returning a single PrepareDownloadStatusEnum value from the common library as
 * the result of preparing a download.
 */
using System.Runtime.Serialization;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class PrepareDownloadResponse : Response
    {
        private PrepareDownloadStatusEnum status;

        [DataMember]
        public PrepareDownloadStatusEnum Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
