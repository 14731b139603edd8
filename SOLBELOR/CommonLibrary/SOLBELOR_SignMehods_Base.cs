/*
 * Declares the signing contract: subclasses sign or unsign a file stream, either writing into a
 * MemoryStream passed by ref or returning a MemoryStream.
 */
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;


namespace SOLBELOR.CommonLibrary
{
	/// <summary>
	/// Summary description for SOLBELOR_SignMethods.
	/// </summary>
	public abstract class SOLBELOR_SignMehods_Base
	{
		public abstract void SignFile(X509Certificate2 cert,FileStream fs,ref MemoryStream ms,string fileName);

		public abstract void UnsignFile(FileStream fs,ref MemoryStream ms,string filename);

		public abstract MemoryStream UnsignFile(FileStream fs,string data,string filename);
	}
}
