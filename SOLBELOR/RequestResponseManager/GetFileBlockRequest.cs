/*
 * Request contract that names one block to fetch: the file by the Guid IdFileHeader, the download
 * by the Int64 IdDownloadRequest, and the block by its Int32 BlockNumber.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetFileBlockRequest : Request
    {
        private Guid idFileHeader;
        private Int64 idDownloadRequest;
        private Int32 blockNumber;

        [DataMember]
        public Guid IdFileHeader
        {
            get { return idFileHeader; }
            set { idFileHeader = value; }
        }

        [DataMember]
        public Int64 IdDownloadRequest
        {
            get { return idDownloadRequest; }
            set { idDownloadRequest = value; }
        }

        /// <summary>
        /// Nothing here checks the range of BlockNumber, so a negative or out-of-range number is
        /// sent unchanged.
        /// </summary>
        [DataMember]
        public Int32 BlockNumber
        {
            get { return blockNumber; }
            set { blockNumber = value; }
        }

    }
}
