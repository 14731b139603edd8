/*
 * Processes a file through disk-backed steps (signing, base64 encryption, gzip) without holding it
 * in memory. Reads come from the original stream _fs until a write or transform calls UseTempFile;
 * after that the current content lives in _temp1File. _temp2File is scratch output: it is emptied
 * after encryption and decryption, and after compression or decompression it becomes _temp1File.
 * _useSmime chooses S/MIME or the SOLBELOR_SignMehods_CNG path for SignFile and UnsignFile. It
 * starts as S/MIME until a SetSighMethod overload changes it.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;

using EVVOVIO.SignLibrary;
using Security.Cryptography.X509Certificates;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CryptoManager;

namespace SOLBELOR.CommonLibrary_General
{
	/// <summary>
	/// Esta clase utiliza el contenido del archivo de disco y no depende de memoria
	/// </summary>
	public class SOLBELOR_FileOperations_LargeFiles : SOLBELOR_FileOperations_Base
	{
		/// <summary>
		/// Current content once _useTempFile is set; after compression or decompression it is
		/// replaced by the former _temp2File.
		/// </summary>
		TempMemoryManager _temp1File;
		TempMemoryManager _temp2File;
		/// <summary>
		/// Decides whether GetCurrent, ReadAll and CopyToFileStream use _fs or _temp1File.
		/// </summary>
		bool _useTempFile = false;
		bool _useSmime = true;
		
		public SOLBELOR_FileOperations_LargeFiles(FileStream fs, string fileName, string id) : base(fs, fileName, id)
		{
			_temp1File = new TempMemoryManager(id);
			_temp2File = new TempMemoryManager(id);

			// Default to XML Sign
			_vsm = null;
		}

		public override bool isXML()
		{
			Stream s = GetCurrent();
			// Content shorter than 10 bytes counts as not XML.
			if(s.Length >= 10)
			{
				// The position is restored after the peek so the caller's read position is
				// unchanged.
				long oldPos = s.Position;
				s.Seek(0, SeekOrigin.Begin);
				byte[] data = new byte[10];
				s.Read(data, 0, 10);
				s.Seek(oldPos, SeekOrigin.Begin);

				string res = XMLSignLibrary.SignerBase.DefaultEncoding.GetString(data);
				// Matches case-insensitively anywhere in the first 10 bytes, e.g. an "<?xml"
				// header.
				return res.ToLower().Contains("xml");
			}
			else return false;
		}

		public override void SetSighMethod()
		{
			// XML content takes the CNG signing path; anything else uses S/MIME.
			_useSmime = !isXML();
		}

		public override void SetSighMethod(X509Certificate2 cert)
		{
			_useSmime = !cert.HasCngKey();
		}

		public override byte[] ReadAll()
		{
			if(_useTempFile) return ReadFile(_temp1File.FS);
			else return ReadFile(_fs);
		}

		public override Stream GetCurrent()
		{
			if(_useTempFile) return _temp1File.FS;
			else return _fs;
		}

		public override void WriteFromStream(Stream st)
		{
			UseTempFile();
			_temp1File.FS.Seek(0, SeekOrigin.Begin);
			CopyStream(st, _temp1File.FS);
			_temp1File.FS.Flush();
			// Truncates leftovers from longer earlier content, e.g. 1000 old bytes and a 400-byte
			// source leave 400 bytes.
			_temp1File.FS.SetLength(st.Length);
		}

		private void UseTempFile()
		{
			_useTempFile = true;
			// The cached hash is cleared whenever the content moves to or changes in the temp
			// file.
			_lastHash = null;
		}

		/// <summary>
		/// Reemplaza al contenido del archivo por el contenido de Data
		/// </summary>
		/// <param name="data"></param>
		public override void WriteByteArray(byte[] data)
		{
			UseTempFile();
			_temp1File.FS.Seek(0, SeekOrigin.Begin);
			_temp1File.FS.Write(data, 0, data.Length);
			// Truncation works as in WriteFromStream, so a shorter array leaves no stale tail.
			_temp1File.FS.SetLength(data.Length);
			_temp1File.FS.Flush();
		}

		public override void CopyToFileStream(FileStream output)
		{
			// Copia el archivo temporal en lugar del archivo original
			if(_useTempFile) CopyStream(_temp1File.FS, output);
			else CopyStream(_fs, output);
		}

		/// Encripta el archivo utilizando RijndaelManaged
		public override void EncryptFile(string pKey, string pVector)
		{
			// Input is taken from _temp1File whatever _useTempFile says, so the content to encrypt
			// must already be there.
			_temp1File.FS.Seek(0, SeekOrigin.Begin);
			_temp2File.FS.SetLength(0);

			// Encripta el archivo y lo guarda en _temp2File
			EncryptDecryptStream(_temp1File.FS, _temp2File.FS, pKey, pVector, CryptoHelper.CryptoAction.Encrypt);
			_temp2File.FS.Flush();

			// Elimina el contenido del archivo 1
			_temp1File.FS.SetLength(0);
			_temp2File.FS.Seek(0, SeekOrigin.Begin);

			// Codifica en base 64 el flujo de datos y lo coloca en _temp1File
			B64Large.Encode(_temp2File.FS, _temp1File.FS);
			// The base64 ciphertext ends up in _temp1File, rewound; _temp2File is left empty.
			_temp1File.FS.Seek(0, SeekOrigin.Begin);
			_temp2File.FS.SetLength(0);
			UseTempFile();
		}

		public override void DecryptFile(string pKey, string pVector)
		{
			_fs.Seek(0, SeekOrigin.Begin);
			_temp2File.FS.SetLength(0);
			// Decoding reverses EncryptFile: all _fs.Length bytes of base64 from the original
			// stream go to _temp2File, then decryption writes _temp1File.
			B64Large.DecodeStream(_fs, _temp2File.FS, _fs.Length);
			_temp2File.FS.Flush();
			_temp2File.FS.Seek(0, SeekOrigin.Begin);
			_temp1File.FS.SetLength(0);
			EncryptDecryptStream(_temp2File.FS, _temp1File.FS, pKey, pVector, CryptoHelper.CryptoAction.Decrypt);
			_temp1File.FS.Flush();
			_temp1File.FS.Seek(0, SeekOrigin.Begin);
			_temp2File.FS.SetLength(0);
			UseTempFile();
		}

		/// <summary>
		/// Firma el archivo utilizando una clase propia o la clase S/Mime
		/// </summary>
		/// <param name="cert"></param>
		public override void SignFile(X509Certificate2 cert)
		{
			if(_useSmime) SignFileSmime(cert);
			else
			{
				UseTempFile();

				// The CNG path signs the original stream _fs, not the temp content.
				_fs.Seek(0, SeekOrigin.Begin);
				string fileNameOnly = Path.GetFileName(_fileName); 
				SOLBELOR_SignMehods_CNG s = new SOLBELOR_SignMehods_CNG();
				MemoryStream signResultStream = null;
				s.SignFile(cert, _fs, ref signResultStream, fileNameOnly);

				// Coloca la firma en el archivo temporal
				_temp1File.FS.SetLength(0);
				// The call assigns signResultStream by ref; its bytes replace the temp content.
				signResultStream.WriteTo(_temp1File.FS);
				signResultStream.Dispose();
			}
		}

		public override void UnsignFile()
		{
			// Firma anterior utilizando SOLBELOR_SignMehods_CNG y XMLDS
			if(_useSmime) UnsignFileSmime();
			else
			{
				UseTempFile();

				_temp1File.FS.Seek(0, SeekOrigin.Begin);
				SOLBELOR_SignMehods_CNG s = new SOLBELOR_SignMehods_CNG();
				StreamReader xd = new StreamReader(_temp1File.FS, XMLSignLibrary.SignerBase.DefaultEncoding);
				// The whole signed text is read with DefaultEncoding, and the extracted data
				// replaces the temp content.
				MemoryStream data = s.UnsignFile(_temp1File.FS, xd.ReadToEnd(), _fileName);
				_temp1File.FS.SetLength(0);
				data.WriteTo(_temp1File.FS);
				_temp1File.FS.Seek(0, SeekOrigin.Begin);
				data.Dispose();
			}
		}

		private void UnsignFileSmime()
		{
			try
			{
				using(SMIME_Stream smimeAdmin = new SMIME_Stream())
				{
					_temp1File.FS.Seek(0, SeekOrigin.Begin);
					smimeAdmin.Load(_temp1File.FS);

					// The extracted attachment becomes the current content.
					_temp1File.ReplaceStream(true, smimeAdmin.Attachment.GetStream);
					UseTempFile();
				}
			}
			catch(Exception ex)
			{
				// The original exception is kept as the inner exception.
				throw new Exception(String.Format("No ha sido posible verificarle la firma digital al archivo {0}\r\n",
				   _fileName), ex);
			}
		}

		private void SignFileSmime(X509Certificate2 cert)
		{
			SMIME_Stream smimeAdmin = new SMIME_Stream();
			smimeAdmin.SetFromAddress("sender@mail.example", "SOLBELOR");

			try
			{
				// Guarda el contenido del archivo con firma
				string fileNameOnly = Path.GetFileName(_fileName); 

				// Oculta el contenido del archivo en un correo SMIME temporal
				_fs.Seek(0, SeekOrigin.Begin);
				// The content goes in as one attachment named by the file name without its
				// directory.
				smimeAdmin.AddAttachment(new FileAttachment_Stream(fileNameOnly, _fs));

				// Firma el email con ese contenido de archivo
				smimeAdmin.AddSigner(cert);

				// Guarda el archivo temporal del flujo SMime en disco
				UseTempFile();
				_temp1File.FS.SetLength(0);
				smimeAdmin.Save(_temp1File.FS);
			}
			catch (Exception ex)
			{
				string error = String.Format("No ha sido posible aplicar la firma digital al archivo {0}\nError: {1}", _fileName, ex);
				// The error is logged before the rethrow.
				EventLogControl.WriteInfo(error);

				throw new Exception(error, ex);
			}
		}


		public override void CompressFile()
		{
			UseTempFile();

			_temp1File.FS.Seek(0, SeekOrigin.Begin);
			_temp2File.FS.SetLength(0);

			// leaveOpen is true: disposing the gzip writer flushes the final block but keeps
			// _temp2File open for the swap.
			using(GZipStream gz = new GZipStream(_temp2File.FS, CompressionMode.Compress, true))
			{
				CopyStream(_temp1File.FS, gz);
			}

			// The old input is disposed, the output becomes current, and a fresh scratch file is
			// made with the same id.
			_temp1File.Dispose();
			_temp1File = _temp2File;
			_temp2File = new TempMemoryManager(_id);
		}

		public override void DecompressFile()
		{
			UseTempFile();
			_temp1File.FS.Seek(0, SeekOrigin.Begin);
			_temp2File.FS.SetLength(0);

			// leaveOpen keeps _temp1File open until its explicit disposal below.
			using (GZipStream gz = new GZipStream(_temp1File.FS, CompressionMode.Decompress, true))
			{
				CopyStream(gz, _temp2File.FS);
			}

			_temp1File.Dispose();
			_temp1File = _temp2File;
			_temp2File = new TempMemoryManager(_id);
		}

		#region IDisposable Members

		/// <summary>
		/// Null checks make a repeated call harmless; resetting _useTempFile points reads back to
		/// _fs.
		/// </summary>
		public override void Dispose()
		{
			if(_temp1File != null) _temp1File.Dispose();
			if(_temp2File != null) _temp2File.Dispose();

			_temp1File = null;
			_temp2File = null;
			_useTempFile = false;
		}

		~ SOLBELOR_FileOperations_LargeFiles()
		{
			Dispose();
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
