/*
 * Response contract reporting a download's state as a plain Int32 status, an Int64 file header
 * control id and a list of FileBlockControlVO entries, one for each described block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetRequestDownloadStatusResponse : Response
    {
        /// <summary>
        /// Kept as an Int32 rather than an enum, so this type places no limit on which status
        /// values can appear.
        /// </summary>
        private Int32 requestDownloadStatus;
        private Int64 fileHeaderControlId;
        private List<FileBlockControlVO> blockIdList;

        [DataMember]
        public Int32 RequestDownloadStatus
        {
            get { return requestDownloadStatus; }
            set { requestDownloadStatus = value; }
        }

        [DataMember]
        public Int64 FileHeaderControlId
        {
            get { return fileHeaderControlId; }
            set { fileHeaderControlId = value; }
        }

        [DataMember]
        public List<FileBlockControlVO> BlockIdList
        {
            get { return blockIdList; }
            set { blockIdList = value; }
        }
    }
}
