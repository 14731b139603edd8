/*
 * Keeps the whole file in a MemoryStream that each operation reads and then replaces, so
 * encryption, compression and signing chain on the in-memory copy. The FileStream given to the
 * constructor is read again by DecryptFile and handed to the sign calls. SetSighMethod must run
 * before SignFile or UnsignFile. Compression and decompression swap in a new, rewound buffer.
 */
namespace SOLBELOR.CommonLibrary_General
{
    using System;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.IO.Compression;
    using System.Security.Cryptography;
    using SOLBELOR.CommonLibrary;
    using SOLBELOR.CryptoManager;
    using XMLSignLibrary;
    using System.Security.Cryptography.X509Certificates;
    using Security.Cryptography.X509Certificates;

    public class SOLBELOR_FileOperations_Memory : SOLBELOR_FileOperations_Base
    {
        protected MemoryStream _ms;

        public SOLBELOR_FileOperations_Memory(FileStream fs, string fileName, string id) : base(fs, fileName, id)
        {
            byte[] data = ReadFile(fs);
            _ms = new MemoryStream(data);
            data = null;
        }

        /// <summary>
        /// Decodes the first 10 bytes with SignerBase.DefaultEncoding and looks for "xml" in any
        /// case; for example, content starting with &lt;?xml matches. Shorter content returns
        /// false, and the stream position is restored.
        /// </summary>
        public override bool isXML()
        {
            if (_ms.Length < 10)
                return false;
            long _OIni = _ms.Position;

            _ms.Seek(0, SeekOrigin.Begin);

            byte[] fileHeader = new byte[10];
            _ms.Read(fileHeader, 0, 10);
            _ms.Seek(_OIni, SeekOrigin.Begin);

            string h = SignerBase.DefaultEncoding.GetString(fileHeader);
            return h.ToLower().Contains("xml");
        }
        /// <summary>
        /// XML content gets the CNG method and anything else CSP; the certificate overload decides
        /// instead by whether the certificate has a CNG key.
        /// </summary>
        public override void SetSighMethod()
        {
            if (isXML())
                _vsm = new SOLBELOR_SignMehods_CNG();
            else
                _vsm = new SOLBELOR_SignMehods_CSP();
        }
        public override void SetSighMethod(X509Certificate2 cert)
        {
            if (cert.HasCngKey())
                _vsm = new SOLBELOR_SignMehods_CNG();
            else
                _vsm = new SOLBELOR_SignMehods_CSP();
        }
        public override byte[] ReadAll()
        {
            return _ms.ToArray();
        }
        /// <summary>
        /// Returns the live buffer, not a copy, so callers share its position and see a later
        /// replacement only by calling again.
        /// </summary>
        public override Stream GetCurrent()
        {
            return _ms;
        }
        public override void WriteFromStream(Stream st)
        {
        }
        /// <summary>
        /// Replaces the buffer with one over the given array at position 0; a MemoryStream built
        /// over an array cannot grow.
        /// </summary>
        public override void WriteByteArray(byte[] data)
        {
            _ms = new MemoryStream(data);
        }
        public override void CopyToFileStream(FileStream output)
        {
            CopyStream(_ms, output);
        }
        /// <summary>
        /// Encrypts a copy of the buffer into sClean, then B64Large encodes that result into a
        /// fresh _ms. Failures are written through EventLogControl and rethrown with their stack
        /// intact.
        /// </summary>
        public override void EncryptFile(string pKey, string pVector)
        {
            try
            {
                using (MemoryStream sClean = new MemoryStream())
                {
                    using (MemoryStream s = new MemoryStream(_ms.ToArray()))
                    {
                        s.Seek(0, SeekOrigin.Begin);
                       
                        EncryptDecryptStream(s, sClean, pKey, pVector, CryptoHelper.CryptoAction.kEncrypt); //Encriptado
                        _ms = new MemoryStream();
                        sClean.Seek(0, SeekOrigin.Begin);
                        B64Large.Encode(sClean, _ms);

                       
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogControl.WriteEventLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Reads from _fs, not _ms: the original file is decoded with B64Large and decrypted into a
        /// new buffer. Any earlier change to _ms is therefore discarded, so this call must come
        /// first in a chain.
        /// </summary>
        public override void DecryptFile(string pKey, string pVector)
        {
            using (MemoryStream sEncripted64 = new MemoryStream())
            {
                _ms = new MemoryStream();
                _fs.Seek(0, SeekOrigin.Begin);
                B64Large.DecodeStream(_fs, sEncripted64, _fs.Length);

                sEncripted64.Seek(0, SeekOrigin.Begin);
                EncryptDecryptStream(sEncripted64, _ms, pKey, pVector, CryptoHelper.CryptoAction.kDecrypt); //Desencriptado
            }
        }
        /// <summary>
        /// _ms is passed by ref so the sign method may replace the buffer; _vsm stays null until
        /// SetSighMethod runs.
        /// </summary>
        public override void SignFile(X509Certificate2 cert)
        {
            _vsm.SignFile(cert, _fs, ref _ms, _fileName);
        }
        public override void UnsignFile()
        {
            _vsm.UnsignFile(_fs, ref _ms, _fileName);
        }
        /// <summary>
        /// leaveOpen keeps s0 alive after the GZipStream is disposed, and that disposal writes the
        /// last compressed bytes, so s0 is used only after the using block.
        /// </summary>
        public override void CompressFile()
        {
            MemoryStream s0 = new MemoryStream();
            using (GZipStream sCompressed = new GZipStream(s0, System.IO.Compression.CompressionMode.Compress, true))
            {
                _ms.Seek(0, SeekOrigin.Begin);
                CopyStream(_ms, sCompressed);
            }
            _ms.Dispose();
            _ms = s0;
            _ms.Seek(0, SeekOrigin.Begin);
        }
        public override void DecompressFile()
        {
            MemoryStream s0 = new MemoryStream();
            _ms.Seek(0, SeekOrigin.Begin);
            using (GZipStream sDecompressed = new GZipStream(_ms, System.IO.Compression.CompressionMode.Decompress, true))
            {
                CopyStream(sDecompressed, s0);
            }
            _ms.Dispose();
            _ms = s0;
            _ms.Seek(0, SeekOrigin.Begin);
        }
        /// <summary>
        /// Frees only the buffer; the FileStream passed to the constructor is not disposed here, so
        /// its owner must close it.
        /// </summary>
        public override void Dispose()
        {
            if (_ms != null)
                _ms.Dispose();
            _ms = null;
            GC.SuppressFinalize(this);
        }

    }

}
