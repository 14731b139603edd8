/*
 * Data-contract reply that adds one version string to the error flag and error details it inherits
 * from Response.
 */
using System;
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContractAttribute]
    public class CheckVersionResponse : Response
    {
        private string _Version;

        [DataMemberAttribute]
        public string Version
        {
            set { this._Version = value; }
            get { return this._Version; }
        }
    }
}
