/*
 * Response contract returning one block's bytes, a hash string for them and an EndBlock flag.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetFileBlockResponse : Response
    {
        private Byte[] blockData;
        private String blockHash;
        private Boolean endBlock;

        [DataMember]
        public Byte[] BlockData
        {
            get { return blockData; }
            set { blockData = value; }
        }

        [DataMember]
        public String BlockHash
        {
            get { return blockHash; }
            set { blockHash = value; }
        }

        /// <summary>
        /// EndBlock is a plain Boolean set by the sender. This class does not derive it from
        /// BlockData or from any block count.
        /// </summary>
        [DataMember]
        public Boolean EndBlock
        {
            get { return endBlock; }
            set { endBlock = value; }
        }
    }
}
