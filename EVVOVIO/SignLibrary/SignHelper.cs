/*
 * Signs a byte buffer as a CMS/PKCS#7 message with one or more certificates, and reads back and
 * checks messages already signed. To sign, call SetData, then AddSigner for each certificate, then
 * SignData; to read, call Load, then CheckSignData. Both paths share _currentSignedCMS and the
 * _signers list. The _isNew flag on each signer makes sure a certificate signs only once. After
 * Load, AddSigner plus SignData adds a signer to the loaded message and encodes it again.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace EVVOVIO.SignLibrary
{
    public class SignHelper:IDisposable
    {

        private SignedCms _currentSignedCMS;
        private Byte[] _data;

        private String _fileName;

        private List<SignerData> _signers = new List<SignerData>();

        public Boolean ValidateSignatureOnly { get; set; }

        public Boolean Detached { get; set; }
        /// <summary>
        /// Gets the signers.
        /// </summary>
        /// <value>The signers.</value>
        public List<SignerData> Signers
        {
            get { return _signers; }
        }
        
        public String LoadedFileName
        {
            get { return _fileName; }
        }

        public Byte[] LoadedData
        {
            get { return _data; }
        }

        private void AddSignerAttributes(CmsSigner signer)
        {

            // The document name attribute is added only when SetData got a file name. The signing
            // time is local time.
            if (_fileName != null)
            {
                Pkcs9DocumentName dName = new Pkcs9DocumentName(_fileName);
                signer.SignedAttributes.Add(dName);
            }

            Pkcs9SigningTime sTime = new Pkcs9SigningTime(DateTime.Now);
            signer.SignedAttributes.Add(sTime);

        }

        private void InitCMS()
        {
            // The message is built once, from whatever _data holds at the first SignData. A later
            // SetData does not change its content.
            if (_currentSignedCMS == null)
            {
                // Detached must be set before the first SignData. When it is true, Encode leaves
                // the content out of the output.
                _currentSignedCMS = new SignedCms(new ContentInfo(_data), this.Detached);
            }

        }

        public void SetData(Byte[] buffer,String fileName)
        {
            this._data = buffer;
            _fileName = fileName;
        }

        private void AddSigners()
        {
            foreach (SignerData sData in _signers)
            {
                // Signers read by Load, or already used by an earlier SignData, are skipped.
                // Example: AddSigner(a), SignData, AddSigner(b), SignData gives two SignerInfos,
                // not three.
                if (sData._isNew == true)
                {
                    CmsSigner cmsSigner = new CmsSigner();

                    AddSignerAttributes(cmsSigner);

                    cmsSigner.Certificate = sData.Cert;
                    // Passing false for silent lets the platform prompt, for example for a key
                    // PIN.
                    _currentSignedCMS.ComputeSignature(cmsSigner, false);
                    sData._isNew = false;
                }
            }
        }

        public Byte[] SignData()
        {
            try
            {
                InitCMS();
                AddSigners();
                return _currentSignedCMS.Encode();
            }
            catch (Exception ex)
            {
                // Any failure is wrapped with the original exception kept as the inner one.
                throw new SignException(ex, "Sucedió un error firmando: {0}", ex.Message);
            }
        }

        public void AddSigner(X509Certificate2 cert)
        {
            _signers.Add(
                new SignerData()
                {
                    Cert = cert,
                    _isNew = true
                }
                );
        }


        public Boolean CheckSignData()
        {   
            try
            {
                // When ValidateSignatureOnly is true, the certificate chain is not validated. Any
                // exception gives false, including a null message when neither Load nor SignData
                // ran first.
                _currentSignedCMS.CheckSignature(this.ValidateSignatureOnly);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Load(Byte[] p7sData)
        {
            _currentSignedCMS = new SignedCms();
            _currentSignedCMS.Decode(p7sData);

            Boolean namefound = false;

            foreach (SignerInfo sInfo in _currentSignedCMS.SignerInfos)
            {
                SignerData sData = new SignerData();

                sData._signInfo = sInfo;
                sData._isNew = false;

                sData.Cert = sInfo.Certificate;

                _signers.Add(sData);
                Boolean timeFound = false;

                // The document name is taken from the first signer that carries one; every signer
                // is scanned for its own signing time.
                foreach (var attrib in sInfo.SignedAttributes)
                {
                    foreach (var val in attrib.Values)
                    {
                        // Only the first document name found across all signers is kept. Break
                        // leaves only the loop over values, so the loop over attributes goes on
                        // looking for the signing time.
                        if (namefound == false && typeof(Pkcs9DocumentName).IsAssignableFrom(val.GetType()))
                        {
                            Pkcs9DocumentName fName = (Pkcs9DocumentName)val;
                            namefound = true;
                            _fileName = fName.DocumentName;
                            break;
                        }

                        if (typeof(Pkcs9SigningTime).IsAssignableFrom(val.GetType()))
                        {
                            Pkcs9SigningTime sTime = (Pkcs9SigningTime)val;
                            timeFound = true;
                            sData.SignTime = sTime.SigningTime;
                            break;
                        }
                    }
                    // The scan stops early once both are known. A signer without a signing time
                    // keeps DateTime.MinValue.
                    if (namefound == true && timeFound == true)
                        break;
                }


                // Runs once per signer but always gives the same result. For attached messages,
                // the content becomes LoadedData.
                if (_currentSignedCMS.Detached == false)
                {
                    _data = _currentSignedCMS.ContentInfo.Content;
                    this.Detached = false;

                }
                else
                    this.Detached = true;

            }


        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            // Only references are dropped. After this, Signers returns null and AddSigner would
            // throw.
            _currentSignedCMS = null;
            _data = null;
            _fileName = null;
            if (_signers != null)
            {
                _signers.Clear();
                _signers = null;
            }
        }
    }
}
