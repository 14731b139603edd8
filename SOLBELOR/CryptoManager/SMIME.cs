using System;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.CryptoManager
{
    /// <summary>
    /// An S/MIME signed message (application/pkcs7-mime, signed-data, attached) around one file,
    /// built and checked with SignedCms.
    /// </summary>
    public class SMIME : ISignObject, IDisposable
    {
        #region Private Member Variables
        private X509Certificate2 _currentCertificate;
        private byte[] _file;
        private byte[] _signature;
        private bool _bolDisposed = false;
        #endregion

        #region Properties
        public X509Certificate2 CurrentCertificate
        {
            get { return _currentCertificate; }
            set { _currentCertificate = value; }
        }

        public string LastErrorText { get; set; }
        #endregion

        #region Public Methods
        public Encoding GetDefaultEncoding()
        {
            return Encoding.UTF8;
        }

        public void AddFile(byte[] file)
        {
            _file = file;
        }

        public byte[] GetFile()
        {
            return _file;
        }

        /// <summary>
        /// Signs the file with CurrentCertificate; on failure LastErrorText holds the reason.
        /// </summary>
        public void Sign()
        {
            try
            {
                SignedCms cms = new SignedCms(new ContentInfo(_file), false);
                cms.ComputeSignature(new CmsSigner(_currentCertificate), false);
                string body = Convert.ToBase64String(cms.Encode(), Base64FormattingOptions.InsertLineBreaks);
                _signature = GetDefaultEncoding().GetBytes(
                    "MIME-Version: 1.0\r\n" +
                    "Content-Type: application/pkcs7-mime; smime-type=signed-data; name=smime.p7m\r\n" +
                    "Content-Transfer-Encoding: base64\r\n" +
                    "Content-Disposition: attachment; filename=smime.p7m\r\n\r\n" + body + "\r\n");
                LastErrorText = null;
            }
            catch (Exception ex)
            {
                LastErrorText = ex.Message;
                throw;
            }
        }

        public byte[] GetSignature()
        {
            return _signature;
        }

        /// <summary>
        /// Loads a signed message. The file and certificate are replaced only after the signature
        /// verifies, so this returns true or throws.
        /// </summary>
        public bool LoadFromData(byte[] data)
        {
            string smimeText = GetDefaultEncoding().GetString(data);
            // The base64 body starts after the blank line that ends the headers.
            int body = Regex.Match(smimeText, "\r?\n\r?\n").Index;
            SignedCms cms = new SignedCms();
            cms.Decode(Convert.FromBase64String(smimeText.Substring(body)));
            cms.CheckSignature(true);
            _file = cms.ContentInfo.Content;
            // The first signer's certificate becomes the current certificate.
            _currentCertificate = cms.SignerInfos[0].Certificate;
            _signature = data;
            return true;
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            if (!_bolDisposed)
            {
                _file = null;
                _signature = null;
                _currentCertificate = null;
            }
            _bolDisposed = true;
        }
        #endregion
    }
}
