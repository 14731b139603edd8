/*
 * Wraps a Chilkat Mime object holding an S/MIME message, together with the certificate of its
 * signer. Text or bytes are parsed into a temporary Mime, which replaces the held object and
 * certificate only after Verify returns true; otherwise an exception carries the library's error
 * text. Callers then read the body of the part at index 1, or the signer's public key as XML.
 * Dispose releases the held Mime once, and the finalizer goes through the same path.
 */
using System;
using System.Text;
using Chilkat;
using SOLBELOR.CommonLibrary;
using System.Security.Cryptography;

namespace SOLBELOR.CryptoManager
{
	public class SMIMEChilkat :IDisposable
	{
		#region Private Member Variables
		private Cert _currentCertificate;
		private Mime _currentMIMEObject;
		private bool _bolDisposed = false;
		#endregion

		#region Constructors
		public SMIMEChilkat()
		{
            _currentMIMEObject = new Mime();
            // The component is unlocked right after creation, before any message is loaded into
            // this object.
            _currentMIMEObject.UnlockComponent(CryptoProperties.UNLOCK_CODE_SMIME);
		}
        
		public SMIMEChilkat(byte[] mimeData)
		{
            _currentMIMEObject = new Mime();
            _currentMIMEObject.UnlockComponent(CryptoProperties.UNLOCK_CODE_SMIME);
            _currentMIMEObject.LoadMimeBinary(mimeData);
		}
        #endregion

		#region Properties
		public Cert CurrentCertificate
		{
			get { return _currentCertificate; }
			set { _currentCertificate = value; }
		}

		public Mime CurrentMIMEObject
		{
			get { return _currentMIMEObject; }
			set { _currentMIMEObject = value; }
		}

		#endregion

		#region Public Methods

		public Encoding GetDefaultEncoding()
		{
			return Encoding.UTF8;
		}

		public string GetPublicKeyFromCurrentCertificate()
		{
			if (CurrentCertificate != null)
			{
				PublicKey pubKey = CurrentCertificate.ExportPublicKey();
				if (pubKey != null)
				{
					return pubKey.GetXml();
				}
			}
			return null;
		}

        public byte[] GetFile()
        {
            // Reads the part at index 1 of whatever message is currently held, so a message should
            // have been loaded first.
            Mime currentPart = _currentMIMEObject.GetPart(1);
            return currentPart.GetBodyBinary();
        }

        public bool LoadFromData(string smimeText)
        {
            Mime tempObj = new Mime();
            tempObj.LoadMime(smimeText);
            if (tempObj.Verify())
            {
                _currentMIMEObject = tempObj;
                // Only the first signer, at index 0, is kept as the current certificate.
                _currentCertificate = tempObj.GetSignerCert(0);
                return true;
            }
            else
            {
                throw new Exception(tempObj.LastErrorText);
            }
        }

		public Cert ExtractCertificate(byte[] pFile)
		{            
			using (Mime tempMime = new Mime()) 
			{
                tempMime.LoadMimeBinary(pFile);
                if (tempMime.Verify())
				    return tempMime.GetSignerCert(0);
                else
                    throw new Exception(tempMime.LastErrorText);
			}
		}
		
		public bool LoadFromData(byte[] data)
		{
			// The bytes are decoded as UTF-8, and the text overload then does the verification.
			string smimeString = GetDefaultEncoding().GetString(data);
			return LoadFromData(smimeString);
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// The flag makes repeated calls, including the one from the finalizer, skip the
			// release.
			if (!_bolDisposed)
			{
				_currentMIMEObject.Dispose();
				_currentMIMEObject = null;
				_currentCertificate = null;
			}
			_bolDisposed = true;
		}
		#endregion

		~SMIMEChilkat()
		{
			Dispose();
		}    
	}
}
