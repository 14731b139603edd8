using System;
using System.Runtime.Serialization;

namespace SOLBELOR.LoginCommon
{
    /// <summary>
    /// The server no longer holds a valid session for this client (the login ended or expired).
    /// It travels back from the service as a fault (see ExceptionMarshallingBehavior), so callers
    /// can stop the processes and sign in again.
    /// </summary>
    [Serializable]
    public class SessionException : Exception
    {
        protected SessionException(SerializationInfo pInfo, StreamingContext pContext) : base(pInfo, pContext) { }
    }
}
