/*
 * Carries a login name and hashed password as a data contract; unlike the login request it has no
 * IdLogin or Application member.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContract()]
    public class LogoutRequest : Request
    {
        private string mLoginName;
        [DataMember()]
        public string LoginName 
        {
            get { return this.mLoginName; }
            set { this.mLoginName = value; }
        }
        /// <summary>
        /// Holds the password in already hashed form; this class does no hashing itself.
        /// </summary>
        private string mHashedPassword;
        [DataMember()]
        public string HashedPassword 
        {
            get { return this.mHashedPassword; }
            set { this.mHashedPassword = value; }
        }
    }
}
