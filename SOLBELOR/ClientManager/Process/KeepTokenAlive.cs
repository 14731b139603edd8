/*
 * Checks that the user's certificate and token can still sign by making a throwaway signature.
 * SignProcess fetches the certificate by serial number through the shared X509CertificateHelper
 * singleton, checks it with ValidateCertficate, then SignBuffer signs a blank buffer with
 * SerializedSigner.DummySign. Every failure surfaces as an exception: a missing certificate, an
 * invalid one, or a signature that did not come back Signed.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CryptoManager;

namespace SOLBELOR.ClientManager.Process
{
	public class KeepTokenAlive
	{
		#region INITIALIZE
		public KeepTokenAlive()
		{
		}
		#endregion
		
		#region GetCertificate
        protected X509Certificate2 GetCertificate(string certSerialNumber)
        {
            try
            {
                X509Certificate2 currentCertificate =
                        SingletonGeneric<X509CertificateHelper>.Singleton.GetX509CertificateBySerialNumber(certSerialNumber);
                if (currentCertificate == null)
                    throw new Exception("No ha sido posible obtener el certificado digital del usuario.");
                return currentCertificate;
            }
            catch (Exception vException)
            {
                throw vException;
            }
        }
        #endregion
		
		#region
		protected void SignBuffer(X509Certificate2 pCurrentCert)
		{
			using (SMIME vFile = new SMIME())
			{
				// A 1024-byte buffer of zeros is enough, since only the signing status is checked
				// and the signed content is never used.
				vFile.AddFile(new byte[1024]);
			    vFile.CurrentCertificate = pCurrentCert;
			    string vLastErrorText;
			    SignStatusEnum vRes = SerializedSigner.Singleton.DummySign(vFile, out vLastErrorText);
			    if (vRes != SignStatusEnum.Signed)
			    {
			    	//Si no pudo firmar porque la clave del token se bloqueo por demasiados intentos elimino el cert por si se cambió
			    	SingletonGeneric<X509CertificateHelper>.Singleton.RemoveX509CertificateBySerialNumber(pCurrentCert.GetSerialNumberString());
			        throw new Exception
			            (String.Format("No ha sido posible realizar el proceso de firma digital. Es posible que el token no esté conectado.\n{0}", vLastErrorText));
			    }
			} 
		}
		#endregion
		
		#region --> PUBLIC INTERFACE
		public void SignProcess(string pCertificateSerialNumber)
        {
            X509Certificate2 vX509Certificate = GetCertificate(pCertificateSerialNumber);
            // GetCertificate throws rather than returning null, so the validity check always runs
            // on a real certificate.
            if (vX509Certificate.ValidateCertficate())
                SignBuffer(vX509Certificate);
			else
				throw new Exception("El certificado digital no es válido ha expirado.");
        }

		#endregion
		
	}
}
