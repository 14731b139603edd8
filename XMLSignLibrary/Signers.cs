/*
 * Signs strings with a certificate's RSA key and checks such signatures, turning text into bytes
 * with one shared encoding and carrying signatures as Base64. SignerBase chooses the
 * implementation, either from whether the certificate holds a CNG key or from a type name. The CNG
 * signer hashes with RSACng's default algorithm, while the CSP signer takes its hash from the
 * certificate's own signature algorithm, drawn from a static cache shared by every instance. A
 * signature only verifies if both sides use the same encoding and the same hash.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Security.Cryptography;
using Security.Cryptography.X509Certificates;
using RSACng = Security.Cryptography.RSACng;

namespace XMLSignLibrary
{
    public abstract class SignerBase
    {
        /// <summary>
        /// Static, so changing it affects every signer at once; it must match between whoever signs
        /// and whoever verifies, or the bytes differ and verification fails.
        /// </summary>
        public static Encoding DefaultEncoding { get; set; }

        static SignerBase()
        {
            DefaultEncoding = Encoding.UTF8;
        }

        public static SignerBase GetSigner(X509Certificate2 cert)
        {

            // Certificates whose private key is held by CNG go to CNG_Signer, and every other
            // certificate goes to CSP_Signer.
            if (cert.HasCngKey())
            {
                Console.WriteLine("CNG");
                return new CNG_Signer();
            }
            else
            {
                Console.WriteLine("CSP");
                return new CSP_Signer();
            }
        }

        public static SignerBase GetSigner(string signerType)
        {

            // The comparison is exact and case-sensitive, so "cng", null or any other value yields
            // CSP_Signer.
            if (signerType == "CNG")
            {
                Console.WriteLine("CNG");
                return new CNG_Signer();
            }
            else
            {
                Console.WriteLine("CSP");
                return new CSP_Signer();
            }
        }


        public abstract bool CheckSignature(X509Certificate2 cert, string signatureInfo, string signature);
        public abstract string Sign(X509Certificate2 cert, string data);
        public abstract string SignerType { get; }
    }

    public class CNG_Signer : SignerBase
    {
        
        public override string SignerType => "CNG";

        public override bool CheckSignature(X509Certificate2 cert, string signatureInfo, string signature)
        {
            var signDataArr = Convert.FromBase64String(signature);
            var dataArr = DefaultEncoding.GetBytes(signatureInfo);

            // The cast requires an RSA public key. Only the public parameters are exported
            // (false), and they are loaded into RSACng so that verification uses the same default
            // hash as Sign below.
            RSACryptoServiceProvider provider = (RSACryptoServiceProvider)cert.PublicKey.Key;
            RSACng rsaCng = new RSACng();
            rsaCng.ImportParameters(provider.ExportParameters(false));
            return rsaCng.VerifyData(dataArr, signDataArr);
        }

        public override string Sign(X509Certificate2 cert, string data)
        {
            var dataArr = DefaultEncoding.GetBytes(data);

            var cngKey = cert.GetCngPrivateKey();

            RSACng rsaCng = new RSACng(cngKey);

            // No hash is passed, so RSACng's default algorithm is used, and
            // CNG_Signer.CheckSignature relies on that same default.
            var signatureArr = rsaCng.SignData(dataArr);

            return Convert.ToBase64String(signatureArr);
        }
    }

    public class CSP_Signer : SignerBase
    {
        /// <summary>
        /// The cached HashAlgorithm instances are shared by every CSP_Signer and every call, so
        /// each use locks the instance it takes.
        /// </summary>
        private static Dictionary<string, HashAlgorithm> _hashAlgDict;
        public override string SignerType => "CSP";

        static CSP_Signer()
        {
            _hashAlgDict = new Dictionary<string, HashAlgorithm>();

            _hashAlgDict.Add("sha1RSA", new SHA1Managed());
            _hashAlgDict.Add("sha256RSA", new SHA256Managed());
            _hashAlgDict.Add("sha384RSA", new SHA384Managed());
            _hashAlgDict.Add("sha512RSA", new SHA512Managed());
        }



        /// <summary>
        /// A certificate whose signature algorithm is named "sha256RSA" yields the cached
        /// SHA256Managed instance. The method is virtual, so a subclass can choose the hash
        /// differently.
        /// </summary>
        public virtual HashAlgorithm GetHashAlgFromCertificate(X509Certificate2 cert)
        {
            var alg = cert.SignatureAlgorithm.FriendlyName;

            // A missing setting reads as null and forces nothing; only the exact text "TRUE"
            // forces SHA-1.
            if (ConfigurationManager.AppSettings["FORCE_SHA1_IN_CSP"] == "TRUE")
            {
                alg = "sha1RSA";
                Console.WriteLine("FORCE_SHA1_IN_CSP == TRUE");
            }
            
            
            if (_hashAlgDict.ContainsKey(alg))
            {
                Console.WriteLine("Alg = {0}", alg);
                return _hashAlgDict[alg];
            }

            // Names outside the four cached keys, such as ECDSA algorithms, end here with an
            // exception.
            throw new Exception(string.Format("No se encuentra la implementación para el certificado con firma: {0}", alg));
        }

        public override bool CheckSignature(X509Certificate2 cert, string signatureInfo, string signature)
        {
            var signDataArr = Convert.FromBase64String(signature);

            RSACryptoServiceProvider provider = (RSACryptoServiceProvider)cert.PublicKey.Key;
            var dataArr = DefaultEncoding.GetBytes(signatureInfo);

            HashAlgorithm hashAlgorithm = GetHashAlgFromCertificate(cert);

            // The cached HashAlgorithm is shared across threads and keeps internal state while
            // hashing, so concurrent calls must not use it at the same time.
            lock (hashAlgorithm)
            {
                return provider.VerifyData(dataArr, hashAlgorithm, signDataArr);
            }
        }

        public override string Sign(X509Certificate2 cert, string data)
        {
            var dataArr = DefaultEncoding.GetBytes(data);

            // Requires the certificate to carry an accessible RSA private key that can be cast to
            // RSACryptoServiceProvider.
            var rsaProvider = (RSACryptoServiceProvider)cert.PrivateKey;

            HashAlgorithm hashAlgorithm = GetHashAlgFromCertificate(cert);

            byte[] signatureArr;
            lock (hashAlgorithm)
            {
                signatureArr = rsaProvider.SignData(dataArr, hashAlgorithm);
            }

            return Convert.ToBase64String(signatureArr);
        }
    }
}
