/*
 * Serializable record describing one block of a file by an Int64 id, a hash string, a size and a
 * number. It has no base class, so unlike the request and response contracts it carries no
 * ServReq. It is the element type of GetRequestDownloadStatusResponse.BlockIdList.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class FileBlockControlVO
    {
        private Int64 blockId;
        private String blockHash;
        private Int32 blockSize;
        private Int32 blockNumber;

        [DataMember]
        public Int64 BlockId
        {
            get { return blockId; }
            set { blockId = value; }
        }

        [DataMember]
        public String BlockHash
        {
            get { return blockHash; }
            set { blockHash = value; }
        }

        [DataMember]
        public Int32 BlockSize
        {
            get { return blockSize; }
            set { blockSize = value; }
        }

        [DataMember]
        public Int32 BlockNumber
        {
            get { return blockNumber; }
            set { blockNumber = value; }
        }
    }
}
