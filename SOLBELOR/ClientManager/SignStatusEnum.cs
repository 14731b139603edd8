/*
 * Signing outcomes; the shown code treats only Signed as success.
 */
namespace SOLBELOR.ClientManager
{
	public enum SignStatusEnum
	{
		Waiting = 0,
		Signed = 1,
		Canceled = 2,
		CertificateInvalid = 3,
		NotAccessToCertificate = 4,
		Timeout = 5,
		Other = 6
	}
}
