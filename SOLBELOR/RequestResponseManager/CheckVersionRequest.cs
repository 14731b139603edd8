/*
 * Request contract that adds one serialized string, InstallerFileName, to the ServReq member
 * inherited from Request.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract]
    public class CheckVersionRequest : Request
    {
        private String installerFileName;

        [DataMember]
        public String InstallerFileName
        {
            get { return installerFileName; }
            set { installerFileName = value; }
        }
    }
}
