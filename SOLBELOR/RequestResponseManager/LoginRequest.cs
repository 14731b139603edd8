/*
 * Carries login details as a data contract whose serialized members are the four public
 * properties, each backed by a private field.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract()]
    public class LoginRequest : Request
    {
        private int mIdLogin;
        /// <summary>
        /// DataMember without a Name uses the property name on the wire, so renaming IdLogin or the
        /// other properties changes the serialized contract.
        /// </summary>
        [DataMember()]
        public int IdLogin 
        {
            get { return this.mIdLogin; }
            set { this.mIdLogin = value; }
        }
        private string mLoginName;
        [DataMember()]
        public string LoginName 
        {
            get { return this.mLoginName; }
            set { this.mLoginName = value; }
        }
        private string mHashedPassword;
        [DataMember()]
        public string HashedPassword 
        {
            get { return this.mHashedPassword; }
            set { this.mHashedPassword = value; }
        }
        private string mApplication;
        [DataMember()]
        public string Application 
        {
            get { return this.mApplication; }
            set { this.mApplication = value; }
        }
    }
}
