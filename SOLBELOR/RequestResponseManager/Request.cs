/*
 * Base class for every request contract shown, adding ServReq and extension data to each.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class Request : IExtensibleDataObject
    {
        /// <summary>
        /// DataContractSerializer stores unrecognised incoming elements here and writes them back
        /// out when the object is serialized again.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }

        private ServiceCommonRequest servReq;

        [DataMember]
        public ServiceCommonRequest ServReq
        {
            get { return servReq; }
            set { servReq = value; }
        }
    }
}
