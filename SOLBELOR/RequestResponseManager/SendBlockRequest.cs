/*
 * Request contract that uploads one block of a file. It carries the target Guid, the block's
 * number, size and hash string, and the block bytes.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class SendBlockRequest : Request
    {
        private Guid idFileHeader;
        private Int32 blockSize;
        private String blockHash;
        private Int32 blockNumber;
        private Byte[] blockData;

        [DataMember]
        public Guid IdFileHeader
        {
            get { return this.idFileHeader; }
            set { this.idFileHeader = value; }
        }

        /// <summary>
        /// BlockSize is a separate value; this class does not compute it from BlockData.Length, so
        /// the sender must set both.
        /// </summary>
        [DataMember]
        public Int32 BlockSize
        {
            get { return this.blockSize; }
            set { this.blockSize = value; }
        }

        [DataMember]
        public String BlockHash
        {
            get { return this.blockHash; }
            set { this.blockHash = value; }
        }

        [DataMember]
        public Int32 BlockNumber
        {
            get { return this.blockNumber; }
            set { this.blockNumber = value; }
        }

        [DataMember]
        public Byte[] BlockData
        {
            get { return this.blockData; }
            set { this.blockData = value; }
        }
    }
}
