using System;
using System.Runtime.Serialization;

namespace SOLBELOR.LoginCommon
{
    /// <summary>
    /// Signing in or reaching the service with the current login failed.
    /// </summary>
    [Serializable]
    public class LoginException : Exception
    {
        public LoginException(string pMessage, Exception pInner) : base(pMessage, pInner) { }

        protected LoginException(SerializationInfo pInfo, StreamingContext pContext) : base(pInfo, pContext) { }
    }
}
