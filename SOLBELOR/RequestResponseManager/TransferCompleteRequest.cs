/*
 * Pairs a file header Guid with a single hash string covering all blocks, as a data contract
 * derived from Request.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract()]
    public class TransferCompleteRequest : Request
    {
        /// <summary>
        /// If never set, IdFileHeader is Guid.Empty, and it is serialized like any other Guid
        /// value.
        /// </summary>
        private Guid mIdFileHeader;
        [DataMember()]
        public Guid IdFileHeader 
        {
            get { return this.mIdFileHeader; }
            set { this.mIdFileHeader = value; }
        }
        private string mAllBlocksHash;
        [DataMember()]
        public string AllBlocksHash 
        {
            get { return this.mAllBlocksHash; }
            set { this.mAllBlocksHash = value; }
        }
    }
}
