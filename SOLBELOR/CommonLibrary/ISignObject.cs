/*
 * Declares a signer contract that exposes signature bytes, an X509 certificate and settable
 * last-error text.
 */
using System.Security.Cryptography.X509Certificates;

namespace SOLBELOR.CommonLibrary
{
    public interface ISignObject
    {
        void Sign();
        byte[] GetSignature();
        X509Certificate2 CurrentCertificate{get;}
        string LastErrorText { get; set; }
    }
}
