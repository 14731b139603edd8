// Stand-in for CLR Security (Security.Cryptography.dll), which no package registry serves: only
// the members that CommonLibrary and XMLSignLibrary call, written with the in-box RSA and
// X509Certificate2 APIs.
// RSACng signs with SHA-256 and PKCS#1 v1.5 padding, CLR Security's defaults.
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Security.Cryptography
{
    public sealed class RSACng
    {
        private readonly RSA _key;

        public RSACng() : this(RSA.Create()) { }

        public RSACng(RSA key)
        {
            _key = key;
        }

        public void ImportParameters(RSAParameters parameters)
        {
            _key.ImportParameters(parameters);
        }

        public byte[] SignData(byte[] data)
        {
            return _key.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }

        public bool VerifyData(byte[] data, byte[] signature)
        {
            return _key.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }
    }
}

namespace Security.Cryptography.X509Certificates
{
    public static class X509Certificate2ExtensionMethods
    {
        /// <summary>
        /// True when the private key is held by CNG, i.e. the framework hands it out as an RSACng
        /// (never under Mono, whose keys are CSP ones).
        /// </summary>
        public static bool HasCngKey(this X509Certificate2 cert)
        {
            if (!cert.HasPrivateKey)
                return false;
            return cert.GetRSAPrivateKey() is System.Security.Cryptography.RSACng;
        }

        public static RSA GetCngPrivateKey(this X509Certificate2 cert)
        {
            return cert.GetRSAPrivateKey();
        }
    }
}
