using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace SOLBELOR.CryptoManager
{
	/// <summary>
	/// Unpacks the packages the server sends (broadcasts, skins): a zip archive of several files.
	/// </summary>
	public static class CompressionHelper
	{
		/// <summary>
		/// Writes every file of the archive under pOutputPath, keeping its folders; existing files are
		/// overwritten.
		/// </summary>
		public static void DecompressMultipleFiles(string pOutputPath, byte[] pBuffer)
		{
			using (ZipInputStream vZip = new ZipInputStream(new MemoryStream(pBuffer)))
			{
				ZipEntry vEntry;
				while ((vEntry = vZip.GetNextEntry()) != null)
				{
					string vTarget = Path.Combine(pOutputPath, vEntry.Name);
					if (vEntry.IsDirectory)
					{
						Directory.CreateDirectory(vTarget);
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(vTarget));
					using (FileStream vOut = File.Create(vTarget))
						vZip.CopyTo(vOut);
				}
			}
		}
	}
}
