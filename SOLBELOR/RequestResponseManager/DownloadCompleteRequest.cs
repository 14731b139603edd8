/*
 * Request contract that identifies a finished download by two keys, the Guid IdFileHeader and the
 * Int64 IdRequestDownload, and reports a FileStatus and a RequestType with them.
 */
using System;
using System.Runtime.Serialization;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class DownloadCompleteRequest : Request
    {
        private Guid idFileHeader;
        private Int64 idRequestDownload;
        private FileStatus fileStatus;
        private RequestType requestType;

        [DataMember]
        public Guid IdFileHeader
        {
            get { return idFileHeader; }
            set { idFileHeader = value; }
        }

        /// <summary>
        /// Spelled IdRequestDownload here, while GetFileBlockRequest and PrepareDownloadRequest use
        /// IdDownloadRequest; the DataMember name follows the property name, so the wire element
        /// name differs too.
        /// </summary>
        [DataMember]
        public Int64 IdRequestDownload
        {
            get { return idRequestDownload; }
            set { idRequestDownload = value; }
        }

        [DataMember]
        public FileStatus FileStatus
        {
            get { return fileStatus; }
            set { fileStatus = value; }
        }

        [DataMember]
        public RequestType RequestType
        {
            get { return this.requestType; }
            set { this.requestType = value; }
        }
    }
}
