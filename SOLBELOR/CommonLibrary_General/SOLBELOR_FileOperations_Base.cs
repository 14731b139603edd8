/*
 * Declares the operations for loading a file stream and transforming its contents by encryption,
 * signing and gzip compression, while a subclass holds the working copy. The constructor rewinds
 * the input stream, and SetSighMethod stores a strategy in _vsm for the sign calls. Shared helpers
 * read a whole stream, copy between streams in 64 KiB blocks, run Rijndael through CryptoHelper,
 * and cache a hash of the current content.
 */
namespace SOLBELOR.CommonLibrary_General
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Security.Cryptography;
    using SOLBELOR.CommonLibrary;
    using SOLBELOR.CryptoManager;
    using XMLSignLibrary;
    using System.Security.Cryptography.X509Certificates;
    using Security.Cryptography.X509Certificates;

    public abstract class SOLBELOR_FileOperations_Base : IDisposable
    {
        public const int READ_BUFFER_SIZE = 65536;
        protected string _lastHash = null;
        protected FileStream _fs;
        protected string _fileName;
        protected SOLBELOR_SignMehods_Base _vsm = null;
        protected string _id;
  
        public SOLBELOR_FileOperations_Base(FileStream fs, string fileName, string id)
        {
            _fs = fs;
            _fileName = fileName;
            _id = id;
            _fs.Seek(0, SeekOrigin.Begin);
        }
        public abstract void SetSighMethod();
        public abstract void SetSighMethod(X509Certificate2 cert);
        public abstract bool isXML();

        /// <summary>
        /// Reads from the start into an array sized to the stream length, in blocks of at most
        /// READ_BUFFER_SIZE. Example: 150000 bytes are read as 65536, 65536 and 18928. Read may
        /// return fewer bytes than requested, so progress advances by the count it actually
        /// returns.
        /// </summary>
        protected virtual byte[] ReadFile(FileStream fs)
        {
            fs.Seek(0, SeekOrigin.Begin);
            byte[] data = new byte[fs.Length];
            int readedBytes = 0;
            int Counter = 1;

            while (readedBytes < fs.Length)
            {
                int readingBytes = ((readedBytes + READ_BUFFER_SIZE) > fs.Length) ? Convert.ToInt32(fs.Length - readedBytes) : READ_BUFFER_SIZE;

                Counter = fs.Read(data, readedBytes, readingBytes);
                readedBytes = readedBytes + Counter;
            }

            return data;
        }

        /// <summary>
        /// False until a SetSighMethod overload has run; the memory subclass's sign calls
        /// dereference _vsm.
        /// </summary>
        public bool HasSignMethod
        {
            get { return (_vsm != null); }
        }

        #region Properties
        public FileStream Filestream
        {
            get { return _fs; }
            set { _fs = value; }
        }
        #endregion
        #region Abstract Methods
        public abstract byte[] ReadAll();

        public abstract Stream GetCurrent();
        public virtual SafeStream GetCurrentSafeStream()
        {
            SafeStream sf = new SafeStream(GetCurrent());
            sf.DontCloseStream = true;
            sf.Seek(0, SeekOrigin.Begin);
            return sf;
        }
        public abstract void WriteFromStream(Stream st);
        public abstract void WriteByteArray(byte[] data);
        public abstract void CopyToFileStream(FileStream output);
        /// <summary>
        /// Only seekable inputs are rewound, so a non-seekable source such as a GZipStream is
        /// copied from its current position. The output is left at its end, and callers rewind it
        /// themselves.
        /// </summary>
        public virtual void CopyStream(Stream input, Stream output)
        {
            if (input.CanSeek)
                input.Seek(0, SeekOrigin.Begin);
            input.Flush();
            byte[] buffer = new byte[READ_BUFFER_SIZE];
            int readedBytes;
            while ((readedBytes = input.Read(buffer, 0, buffer.Length)) > 0)
            {               
                output.Write(buffer, 0, readedBytes);
            }
            output.Flush();
            buffer = null;
        }
        /// <summary>
        /// Reports the length of the original file stream, not of the transformed copy, cast to
        /// int.
        /// </summary>
        public int Length
        {
            get { return (int)_fs.Length; }
        }
        public abstract void EncryptFile(string pKey, string pVector);
        public abstract void DecryptFile(string pKey, string pVector);
        public void DecryptDefault()
        {
            this.DecryptFile(TaskProperties.KeyDefault, TaskProperties.VectorDefault);
        }
        protected void EncryptDecryptStream(Stream inputSt, Stream ouputSt, string key, string vector, CryptoHelper.CryptoAction vCryptoAction)
        {
            CryptoHelper crypto = new CryptoHelper(CryptoHelper.CryptoProvider.Rijndael);
            crypto.IV = vector;
            crypto.Key = key;

            crypto.CifrarDescifrarArchivo(inputSt, ouputSt, vCryptoAction);
        }
        /// <summary>
        /// Because CopyStream rewinds a seekable input, the whole stream is dumped; the saved
        /// position is then restored so the caller can continue.
        /// </summary>
        public void DebugStrem(string filename, Stream st)
        {
            long ini = st.Position;
            using (FileStream fs = File.Create(filename))
            {
                CopyStream(st, fs);
            }
            st.Seek(ini, SeekOrigin.Begin);
        }

        public abstract void SignFile(X509Certificate2 cert);
        public abstract void UnsignFile();

        public abstract void CompressFile();
        public abstract void DecompressFile();

        /// <summary>
        /// Computed once from the rewound current stream and then cached. Neither this class nor
        /// the memory subclass clears _lastHash, so later transforms do not change the result.
        /// </summary>
        public virtual string GetHash()
        {
            if (_lastHash == null)
            {
                Stream current = GetCurrent();
                current.Seek(0, SeekOrigin.Begin);
                _lastHash = CryptoHelper.GetHashBuffer(current);
            }
            return _lastHash;
        }


        public abstract void Dispose();
        #endregion

        ~SOLBELOR_FileOperations_Base()
        {
            _fileName = null;
            _id = null;
            _lastHash = null;
            GC.SuppressFinalize(this);
        }

    }
}
