/*
 * Response contract returning a DownloadData byte array. This class does not tie its length to any
 * request field.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class TestBandWidthResponse : Response
    {
        private Byte[] downloadData;

        [DataMember]
        public Byte[] DownloadData
        {
            get { return downloadData; }
            set { downloadData = value; }
        }
    }
}
