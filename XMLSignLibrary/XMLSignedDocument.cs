using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using SOLBELOR.CommonLibrary;

namespace XMLSignLibrary
{
    /// <summary>
    /// Signed document
    /// </summary>
    /// <remarks>
    /// This class (and following) are used to sign and validate document
    /// passing between client and a server applications
    /// </remarks>
    public class XMLSignedDocument : IDisposable
    {
        private SignerBase _signer; 

        /// <summary>
        /// The X509 certificate2 used for validation and signin
        /// </summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 Cert { get; set; }

        /// <summary>
        /// Hash algorithm for computing document signature
        /// </summary>
        public HashAlgorithm DigestHashAlg { get; set; }

        /// <summary>
        /// Raw data of the document
        /// </summary>
        public byte[] ObjectData { get; set; }

        /// <summary>
        /// Object data wrapped in Object tag with the attributes
        /// </summary>
        public string ObjectDataWithTags { get; set; }
        string DigestMethod { get; set; }

        /// <summary>
        /// Signature value calculated before packing into XML
        /// </summary>
        public string SignatureInfoValue { get; set; }

        /// <summary>
        /// Key info value calculated before packing into XML
        /// </summary>
        public string KeyInfo { get; set; }

        /// <summary>
        /// Signature value wrapped into tags from the XML body
        /// </summary>
        public string SignatureValue { get; set; }

        /// <summary>
        /// Digest value wrapped into tags from the XML body
        /// </summary>
        public string DigestValue { get; set; }

        /// <summary>
        /// Name of the packed document
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Timestamps when object signed
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Error during signing or load from the XML body
        /// </summary>
        public string LastError { get; set; }

        /// <summary>
        /// Content anchor of the packed object
        /// </summary>
        string ObjectId { get; set; }

        private string FindTags(string text, string tagName)
        {
            return FindTags(text, tagName, false, "<{0}>", "</{0}>");
        }

        /// <summary>
        /// Find XML body between tags
        /// </summary>
        /// <param name="text"></param>
        /// <param name="tagName"></param>
        /// <param name="excludeTags"></param>
        /// <returns></returns>
        private string FindTags(string text, string tagName, bool excludeTags)
        {
            return FindTags(text, tagName, excludeTags, "<{0}>", "</{0}>");
        }

        /// <summary>
        /// Find XML body between tags
        /// </summary>
        /// <param name="text"></param>
        /// <param name="tagName"></param>
        /// <param name="excludeTags"></param>
        /// <param name="format1"></param>
        /// <param name="format2"></param>
        /// <returns></returns>
        private string FindTags(string text, string tagName, bool excludeTags, string format1, string format2)
        {
            string tag1 = string.Format(format1, tagName);
            string tag2 = string.Format(format2, tagName);

            var idx1 = text.IndexOf(tag1, StringComparison.InvariantCultureIgnoreCase);

            if (idx1 > -1)
            {
                // The search for the closing tag starts at the opening tag, so it finds the first
                // closing tag after it. A nested element with the same name would end the match
                // early.
                var idx2 = text.IndexOf(tag2, idx1, StringComparison.InvariantCultureIgnoreCase);

                if (idx2 > -1)
                {
                    string result;
                    if (excludeTags)
                        result = text.Substring(idx1 + tag1.Length, idx2 - idx1 - tag2.Length + 1);
                    else
                        result = text.Substring(idx1, idx2 - idx1 + tag2.Length);
                    return result;
                }
            }

            return null;
        }


        /// <summary>
        /// Create XML document
        /// </summary>
        /// <param name="data">Content of the message</param>
        /// <param name="cert">Certificate</param>
        public void Create(byte[] data, System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
        {
            Cert = cert;

            // A signer from an earlier Create or Load is reused, even if it came from a different
            // certificate.
            if(_signer == null)
                _signer = SignerBase.GetSigner(cert);

            TimeStamp = DateTime.Now;
            ObjectData = data;

        }

        public void Create(string data, System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
        {
            // The signer is always replaced here. The byte overload keeps any signer already set.
            _signer = SignerBase.GetSigner(cert);
            Create(SignerBase.DefaultEncoding.GetBytes(data), cert);
        }

        /// <summary>
        /// Unpack object data when loaded
        /// </summary>
        private void UnpackObjectData()
        {
            string ts = FindTags(ObjectDataWithTags, "TimeStamp", true);
            string st = FindTags(ObjectDataWithTags, "SignerType", true);
            string d = FindTags(ObjectDataWithTags, "Data", true);

            if (!string.IsNullOrEmpty(ts))
            {
                // The timestamp is stored as Ticks, so the value comes back exactly. Its Kind
                // becomes Unspecified, even though it was written from DateTime.Now. A non-numeric
                // value throws FormatException.
                TimeStamp = new DateTime(long.Parse(ts));
            }
            else
                throw new Exception("Invalid TimeStamp");


            if (!string.IsNullOrEmpty(st))
            {
                _signer = SignerBase.GetSigner(st);
            }
            else
                throw new Exception("Invalid SignerType");

            if (!string.IsNullOrEmpty(d))
            {
                ObjectData = B64Large.FromBase64LargeArray(d);
            }
            else
                throw new Exception("Invalid Data");
            
        }


        public bool Load(byte[] data)
        {
            // This must use the same encoding as SignAndGetXmlByte.
            var s = SignerBase.DefaultEncoding.GetString(data);
            return Load(s);
        }
        /// <summary>
        /// Load from the XML body
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Load(string data)
        {
            // The open format "<{0}" lets the match include the Id attribute. The whole element is
            // kept because the digest was computed over exactly this text.
            ObjectDataWithTags = FindTags(data, "Object", false, "<{0}", "</{0}>");
            SignatureValue = FindTags(data, "SignatureValue", true);
            // Tags are kept because Digest returns the wrapped form. The first match is the one
            // inside SignedInfo, since SignedInfo is written before Object.
            DigestValue = FindTags(data, "DigestValue");
            KeyInfo = FindTags(data, "KeyInfo", true);
            // Tags are kept because the signed text was the full SignedInfo element.
            SignatureInfoValue = FindTags(data, "SignedInfo");
            FileName = FindTags(data, "FileName", true);
            KeyInfoX509Data val = new KeyInfoX509Data();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(KeyInfo);
            val.LoadXml(doc.DocumentElement);
            // Only the first certificate is used as the validation certificate.
            Cert = (System.Security.Cryptography.X509Certificates.X509Certificate2)val.Certificates[0];

            if (!string.IsNullOrEmpty(ObjectDataWithTags) && !string.IsNullOrEmpty(SignatureValue) &&
                !string.IsNullOrEmpty(DigestValue) && !string.IsNullOrEmpty(KeyInfo) && !string.IsNullOrEmpty(SignatureInfoValue) && Cert != null)
            {
                // This throws instead of returning false when TimeStamp, SignerType or Data is
                // missing.
                UnpackObjectData();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Here is the magic of the tech. The whole mechanism of signing algorithm is based at this point
        /// </summary>
        /// <returns></returns>
        public bool ValidateSignature()
        {
            LastError = string.Empty;

            var v = Digest(ObjectDataWithTags);

            // This is an exact string compare. Any change to whitespace or line breaks inside the
            // Object element makes it fail.
            if (v == DigestValue)
            {
                // The signature covers SignedInfo, which holds the digest string. This ties the
                // object text to the certificate's key.
                if (_signer.CheckSignature(this.Cert, SignatureInfoValue, SignatureValue))
                {
                    return true;
                }
                else
                    LastError = "Invalid signature";
            }
            else
                LastError = "Invalid hash";

            return false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public XMLSignedDocument()
        {
            // The same value serves as the Object Id attribute and the Reference URI.
            ObjectId = "#obj1";
            DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";
            DigestHashAlg = SHA256.Create();


        }

        /// <summary>
        /// Compute data hash
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected virtual string Digest(string obj)
        {
            var d = SignerBase.DefaultEncoding.GetBytes(obj);
            var digest = DigestHashAlg.ComputeHash(d);

            // The value is wrapped in tags so it can go straight into SignedInfo and be compared
            // with the value Load reads.
            return string.Format("<DigestValue>{0}</DigestValue>", Convert.ToBase64String(digest));

        }

        /// <summary>
        /// Gets key info from the certificate
        /// </summary>
        /// <param name="cert"></param>
        /// <returns></returns>
        private string GetKeyInfo(System.Security.Cryptography.X509Certificates.X509Certificate2 cert)
        {
            // The whole chain is written here. Load takes only the first certificate from this
            // list.
            KeyInfoX509Data keyInfoData = new KeyInfoX509Data((System.Security.Cryptography.X509Certificates.X509Certificate)cert, System.Security.Cryptography.X509Certificates.X509IncludeOption.WholeChain);

            XmlElement x = keyInfoData.GetXml();
            return x.OuterXml;
        }

        /// <summary>
        /// Pack data with the timestamp and preffierd for digest calculation
        /// </summary>
        /// <returns></returns>
        private string PackData()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine();
            // A null FileName is written as an empty element. Load reads it back as an empty
            // string.
            sb.AppendFormat("<FileName>{0}</FileName>", FileName);
            sb.AppendLine();
            sb.AppendFormat("<TimeStamp>{0}</TimeStamp>", TimeStamp.Ticks);
            sb.AppendLine();
            // _signer must be set by Create or Load first, otherwise this throws.
            sb.AppendFormat("<SignerType>{0}</SignerType>", _signer.SignerType);
            sb.AppendLine();
            sb.AppendFormat("<Data>{0}</Data>", B64Large.ToBase64LargeArray2(ObjectData));
            sb.AppendLine();

            return sb.ToString();
        }


        public byte[] SignAndGetXmlByte()
        {
            var s = SignAndGetXml();

            return SignerBase.DefaultEncoding.GetBytes(s);
        }

        /// <summary>
        /// Main algorithm of the X509 digitaly signed document
        /// </summary>
        /// <returns></returns>
        public string SignAndGetXml()
        {
            StringBuilder sb = new StringBuilder();

            // The Object text is built first because both the digest and the Reference depend on
            // it.
            sb.AppendFormat("<Object Id=\"{0}\">{1}</Object>", ObjectId, PackData());
            ObjectDataWithTags = sb.ToString();

            // This must come before SignedInfo is built, because SignedInfo embeds this value.
            DigestValue = Digest(ObjectDataWithTags);

            KeyInfo = GetKeyInfo(Cert);

            StringBuilder content = new StringBuilder();

            content.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            content.AppendLine();

            content.Append("<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig\">");
            content.AppendLine();

            StringBuilder data = new StringBuilder();
            data.Append("<SignedInfo>");
            data.AppendLine();
            data.Append("<CanonicalizationMethod Algorithm=\"http://www.w3.org/TR/2001/REC-xml-c14n-20010315\" />");
            data.AppendLine();
            data.Append("<SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#rsa-sha1\" />");
            data.AppendLine();
            data.AppendFormat("<Reference URI=\"{0}\">", ObjectId);
            data.AppendLine();
            // Only this URI is written here. Digest always uses DigestHashAlg, so the two must be
            // changed together.
            data.AppendFormat("<DigestMethod Algorithm=\"{0}\" />", DigestMethod); data.AppendLine();
            data.AppendFormat("{0}", DigestValue); data.AppendLine();
            data.Append("</Reference>");
            data.AppendLine();
            data.Append("</SignedInfo>");


            SignatureInfoValue = data.ToString();

            // The signed text and the stored text are the same string. Load and ValidateSignature
            // rely on this.
            SignatureValue = _signer.Sign(Cert, SignatureInfoValue);

            content.Append(SignatureInfoValue); data.AppendLine();
            content.AppendFormat("<SignatureValue>{0}</SignatureValue>", SignatureValue); content.AppendLine();
            content.Append("<KeyInfo>"); content.AppendLine();
            content.AppendFormat("{0}", KeyInfo); content.AppendLine();
            content.Append("</KeyInfo>"); content.AppendLine();
            content.AppendFormat("{0}", ObjectDataWithTags); content.AppendLine();
            content.Append("</Signature>");

            return content.ToString();
        }


        public void Dispose()
        {

            // This only drops references. Signing or validating afterwards fails.
            _signer = null;
            ObjectData = null;
            ObjectDataWithTags = null;
            DigestHashAlg = null;
            DigestMethod = null;
            DigestValue = null;
            FileName = null;
            SignatureInfoValue = null;
            SignatureValue = null;

        }
    }
}
