using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace SOLBELOR.ClientManager
{
	/// <summary>
	/// Finds the user's certificates in the personal store of the current user by serial number and
	/// keeps them, so the token is read once; a certificate that failed to sign is dropped from the
	/// cache and read again the next time.
	/// </summary>
	public class X509CertificateHelper
	{
		private Dictionary<string, X509Certificate2> _certificates = new Dictionary<string, X509Certificate2>();

		/// <summary>
		/// Returns null when no certificate of the personal store has that serial number.
		/// </summary>
		public X509Certificate2 GetX509CertificateBySerialNumber(string pSerialNumber)
		{
			string vSerial = Normalize(pSerialNumber);
			lock (_certificates)
			{
				X509Certificate2 vCert;
				if (_certificates.TryGetValue(vSerial, out vCert))
					return vCert;

				X509Store vStore = new X509Store(StoreName.My, StoreLocation.CurrentUser);
				vStore.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
				try
				{
					foreach (X509Certificate2 vItem in vStore.Certificates)
					{
						if (Normalize(vItem.GetSerialNumberString()) == vSerial)
						{
							_certificates.Add(vSerial, vItem);
							return vItem;
						}
					}
				}
				finally
				{
					vStore.Close();
				}
				return null;
			}
		}

		public void RemoveX509CertificateBySerialNumber(string pSerialNumber)
		{
			lock (_certificates)
				_certificates.Remove(Normalize(pSerialNumber));
		}

		private static string Normalize(string pSerialNumber)
		{
			return (pSerialNumber ?? String.Empty).Replace(" ", String.Empty).ToUpperInvariant();
		}
	}
}
