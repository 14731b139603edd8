/*
 * Request contract carrying one Guid. Its wire name is the property name idFileHeader, not the
 * field name fileHeaderId.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetFileHeaderRequest : Request
    {
        private Guid fileHeaderId;

        [DataMember]
        public Guid idFileHeader
        {
            get { return this.fileHeaderId; }
            set { this.fileHeaderId = value; }
        }
    }
}
