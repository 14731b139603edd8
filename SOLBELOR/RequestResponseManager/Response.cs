/*
 * Base data contract for the replies in this namespace. Each member is a plain get/set pair with
 * no checks, so IsError and the three error details are independent and must be set together by
 * whoever builds a reply.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContractAttribute]
    public class Response
    {
        private bool _IsError;
        private string _ErrorCode;
        private string _ErrorDescription;
        private System.Exception _ErrorException;

        [DataMemberAttribute]
        public bool IsError { get { return this._IsError; } set { this._IsError = value; } }

        [DataMemberAttribute]
        public string ErrorCode { get { return this._ErrorCode; } set { this._ErrorCode = value; } }

        [DataMemberAttribute]
        public string ErrorDescription { get { return this._ErrorDescription; } set { this._ErrorDescription = value; } }

        [DataMemberAttribute]
        public System.Exception ErrorException { get { return this._ErrorException; } set { this._ErrorException = value; } }
    }
}
