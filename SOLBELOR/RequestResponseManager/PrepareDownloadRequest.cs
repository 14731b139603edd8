/*
 * Request contract that prepares a download for one file header and one download request, giving
 * an Int32 BlockSize with them.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class PrepareDownloadRequest : Request
    {
        private Guid idFileHeader;
        private Int64 idDownloadRequest;
        private Int32 blockSize;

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
        /// BlockSize is passed unchanged; nothing here rejects a zero or negative size.
        /// </summary>
        [DataMember]
        public Int32 BlockSize
        {
            get { return blockSize; }
            set { blockSize = value; }
        }
    }
}
