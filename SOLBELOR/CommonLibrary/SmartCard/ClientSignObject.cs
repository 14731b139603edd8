using System.Security.Cryptography.X509Certificates;

namespace SOLBELOR.CommonLibrary.SmartCard
{
	/// <summary>
	/// The file a task has read, signed in place with the user's certificate: after Sign the task's
	/// buffer holds the signed file.
	/// </summary>
	public class ClientSignObject : ISignObject
	{
		private SOLBELOR_FileOperations_Mutable _fileBuffer;

		public ClientSignObject(SOLBELOR_FileOperations_Mutable pFileBuffer)
		{
			_fileBuffer = pFileBuffer;
		}

		public X509Certificate2 CurrentCertificate { get; set; }

		public string LastErrorText { get; set; }

		public void Sign()
		{
			try
			{
				_fileBuffer.SetSighMethod();
				_fileBuffer.SignFile(CurrentCertificate);
				LastErrorText = null;
			}
			catch (System.Exception vException)
			{
				LastErrorText = vException.Message;
				throw;
			}
		}

		public byte[] GetSignature()
		{
			return _fileBuffer.ReadAll();
		}
	}
}
