using System;
using System.Security.Cryptography;
using System.Threading;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientManager
{
	/// <summary>
	/// Signs one message at a time: a token takes one signature at a time, so every signature of the
	/// program goes through this lock. A signature that cannot get the token in time is reported as
	/// Timeout.
	/// </summary>
	public class SerializedSigner
	{
		private const int WAIT_FOR_TOKEN_MS = 120000;

		private static readonly SerializedSigner _singleton = new SerializedSigner();
		private readonly object _tokenLock = new object();

		public static SerializedSigner Singleton
		{
			get { return _singleton; }
		}

		private SerializedSigner()
		{
		}

		public SignStatusEnum SignMessage(ISignObject pSignObject, out string pLastErrorText)
		{
			return Sign(pSignObject, out pLastErrorText);
		}

		/// <summary>
		/// A signature whose result is thrown away, to check that the token answers.
		/// </summary>
		public SignStatusEnum DummySign(ISignObject pSignObject, out string pLastErrorText)
		{
			return Sign(pSignObject, out pLastErrorText);
		}

		private SignStatusEnum Sign(ISignObject pSignObject, out string pLastErrorText)
		{
			pLastErrorText = String.Empty;
			if (pSignObject.CurrentCertificate == null)
				return SignStatusEnum.CertificateInvalid;
			if (!pSignObject.CurrentCertificate.HasPrivateKey)
				return SignStatusEnum.NotAccessToCertificate;

			if (!Monitor.TryEnter(_tokenLock, WAIT_FOR_TOKEN_MS))
				return SignStatusEnum.Timeout;
			try
			{
				pSignObject.Sign();
				return SignStatusEnum.Signed;
			}
			catch (CryptographicException vException)
			{
				pLastErrorText = vException.Message;
				return SignStatusEnum.NotAccessToCertificate;
			}
			catch (OperationCanceledException vException)
			{
				pLastErrorText = vException.Message;
				return SignStatusEnum.Canceled;
			}
			catch (Exception vException)
			{
				pLastErrorText = vException.Message;
				return SignStatusEnum.Other;
			}
			finally
			{
				Monitor.Exit(_tokenLock);
			}
		}

		public static string GetStatusText(SignStatusEnum pStatus)
		{
			switch (pStatus)
			{
				case SignStatusEnum.Waiting: return "En espera de la firma";
				case SignStatusEnum.Signed: return "Firmado";
				case SignStatusEnum.Canceled: return "La firma fue cancelada";
				case SignStatusEnum.CertificateInvalid: return "El certificado no es válido";
				case SignStatusEnum.NotAccessToCertificate: return "No hay acceso a la clave privada del certificado";
				case SignStatusEnum.Timeout: return "Se agotó el tiempo de espera del token";
				default: return "Error al firmar";
			}
		}
	}
}
