using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace EVVOVIO.SignLibrary.LargeCMS
{
    /// <summary>
    /// Signs and decodes CMS signed-data over streams with SignedCms, which holds the content in
    /// memory while it works.
    /// </summary>
    public class SignedLargeCMS
    {
        /// <summary>
        /// When false, the output stream is closed once it is written.
        /// </summary>
        public bool DontCloseStream { get; set; }

        public void EncodeAndSign(X509Certificate2 cert, bool detached, Stream dataFile, Stream encodedFile)
        {
            SignedCms cms = new SignedCms(new ContentInfo(ReadAll(dataFile)), detached);
            CmsSigner signer = new CmsSigner(cert);
            signer.SignedAttributes.Add(new Pkcs9SigningTime(DateTime.Now));
            cms.ComputeSignature(signer, false);
            Write(cms.Encode(), encodedFile);
        }

        /// <summary>
        /// Checks the signature (not the certificate chain) and writes the signed content to
        /// decodedFile. detachedData carries the content of a detached signature; null when attached.
        /// </summary>
        public void Decode(Stream detachedData, Stream encodedFile, Stream decodedFile)
        {
            SignedCms cms = detachedData == null ? new SignedCms() : new SignedCms(new ContentInfo(ReadAll(detachedData)), true);
            cms.Decode(ReadAll(encodedFile));
            cms.CheckSignature(true);
            Write(cms.ContentInfo.Content, decodedFile);
        }

        private static byte[] ReadAll(Stream st)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                st.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private void Write(byte[] data, Stream output)
        {
            output.Write(data, 0, data.Length);
            output.Flush();
            if (!DontCloseStream)
                output.Close();
        }
    }
}
