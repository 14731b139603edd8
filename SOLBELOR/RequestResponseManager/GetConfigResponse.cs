/*
 * Response contract returning XmlConfig as a raw byte array; this class does no parsing or text
 * decoding.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class GetConfigResponse : Response
    {
        private Byte[] xmlConfig;

        [DataMember]
        public Byte[] XmlConfig
        {
            get { return xmlConfig; }
            set { xmlConfig = value; }
        }
    }
}
