using System;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientManager.Process
{
	/// <summary>
	/// Builds and reads the names of the files exchanged with the server. The long form carries the
	/// sending inbox and the transaction: "From@TransactionId@Filename"; the short form is the file
	/// name alone. The extension is always kept, so the folder filters of the module still match.
	/// </summary>
	public class FileNameParser
	{
		private const char SEPARATOR = '@';

		public FileType FileType { get; set; }
		public string Inbox { get; set; }
		public string Filename { get; set; }
		public string From { get; set; }
		public string TransactionId { get; set; }
		public bool UseLongMode { get; set; }
		public bool IsSigned { get; set; }
		public bool IsServer { get; set; }

		/// <summary>
		/// Reads a name in either form. The type of the file is left as the caller set it.
		/// </summary>
		public void SolbelorParse(string pFileName)
		{
			string[] vParts = pFileName.Split(new char[] { SEPARATOR }, 3);
			if (vParts.Length == 3 && vParts[0].Length > 0 && vParts[1].Length > 0 && vParts[2].Length > 0)
			{
				From = vParts[0];
				TransactionId = vParts[1];
				Filename = vParts[2];
				UseLongMode = true;
			}
			else
			{
				Filename = pFileName;
				UseLongMode = false;
			}
		}

		/// <summary>
		/// Reads the name already set in Filename (configuration, message, broadcast and skin files).
		/// </summary>
		public void OtherParse()
		{
			SolbelorParse(Filename);
		}

		/// <summary>
		/// Names an outgoing file after the application that sends it. The server keeps the names it
		/// receives; a name that already carries the application is kept.
		/// </summary>
		public void RenameFileName(ref string pOutput, string pFileName, string pApplication)
		{
			if (IsServer || string.IsNullOrEmpty(pApplication) || pFileName.StartsWith(pApplication + "_", StringComparison.OrdinalIgnoreCase))
				pOutput = pFileName;
			else
				pOutput = String.Format("{0}_{1}", pApplication, pFileName);
		}

		public override string ToString()
		{
			if (UseLongMode)
				return String.Format("{0}{3}{1}{3}{2}", From, TransactionId, Filename, SEPARATOR);
			return Filename;
		}
	}
}
