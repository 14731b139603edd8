/*
 * Groups inbox id, login id and client seed into a data contract that, unlike the other requests,
 * does not derive from Request.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract()]
    public class ServiceCommonRequest
    {
        public ServiceCommonRequest()
        {
            // Sets IdLogin to -1 only for instances built in code; DataContractSerializer skips
            // constructors, so a deserialized message lacking IdLogin holds 0.
            IdLogin = -1;
        }

        private int mIdInbox;
        [DataMember()]
        public int IdInbox 
        {
            get { return this.mIdInbox; }
            set { this.mIdInbox = value; }
        }
        private int mIdLogin;
        [DataMember()]
        public int IdLogin 
        {
            get { return this.mIdLogin; }
            set { this.mIdLogin = value; }
        }
        private string mClientSeed;
        [DataMember()]
        public string ClientSeed 
        {
            get { return this.mClientSeed; }
            set { this.mClientSeed = value; }
        }
    }
}
