/*
 * Response contract returning one bool. Its wire name keeps the property spelling
 * ReceivedSucessfully, so renaming the property changes the element name.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class TransferCompleteResponse : Response
    {
        private bool receivedSucessfully;
        [DataMember]
        public bool ReceivedSucessfully
        {
            get { return receivedSucessfully; }
            set { receivedSucessfully = value; }
        }
    }
}
