/*
 * Response contract returning one Guid, IdFileHeader, the same key type that the block and
 * download request contracts use.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class RegisterFileResponse : Response
    {
        private Guid idFileHeader;

        [DataMember]
        public Guid IdFileHeader
        {
            get { return idFileHeader; }
            set { idFileHeader = value; }
        }
    }
}
