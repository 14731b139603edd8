namespace SOLBELOR.CommonLibrary
{
    using System;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using SOLBELOR.CommonLibrary_General;

    /// <summary>
    /// The file operations of one task. SelectFileOperationMode picks the in-memory operations, or
    /// for files over SOLBELOR_CONST.FILE_BIG_SIZE the ones that work in temporary disk files;
    /// every other member hands on to the chosen one.
    /// </summary>
    public class SOLBELOR_FileOperations_Mutable : IDisposable
    {
        private SOLBELOR_FileOperations_Base _current;

        /// <summary>
        /// client chooses the client's S/MIME signing for files kept in memory.
        /// </summary>
        public void SelectFileOperationMode(bool client, FileStream fs, string fileName, string id)
        {
            if (_current != null)
                _current.Dispose();
            if (fs.Length > SOLBELOR_CONST.FILE_BIG_SIZE)
                _current = new SOLBELOR_FileOperations_LargeFiles(fs, fileName, id);
            else if (client)
                _current = new SOLBELOR_FileOperations_Memory_Client(fs, fileName, id);
            else
                _current = new SOLBELOR_FileOperations_Memory(fs, fileName, id);
        }

        public FileStream Filestream
        {
            get { return _current.Filestream; }
            set { _current.Filestream = value; }
        }

        public int Length
        {
            get { return _current.Length; }
        }

        public void SetSighMethod() { _current.SetSighMethod(); }
        public byte[] ReadAll() { return _current.ReadAll(); }
        public SafeStream GetCurrentSafeStream() { return _current.GetCurrentSafeStream(); }
        public void CopyToFileStream(FileStream output) { _current.CopyToFileStream(output); }
        public void EncryptFile(string pKey, string pVector) { _current.EncryptFile(pKey, pVector); }
        public void DecryptFile(string pKey, string pVector) { _current.DecryptFile(pKey, pVector); }
        public void DecryptDefault() { _current.DecryptDefault(); }
        public void SignFile(X509Certificate2 cert) { _current.SignFile(cert); }
        public void UnsignFile() { _current.UnsignFile(); }
        public void CompressFile() { _current.CompressFile(); }
        public void DecompressFile() { _current.DecompressFile(); }
        public string GetHash() { return _current.GetHash(); }

        public void Dispose()
        {
            if (_current != null)
                _current.Dispose();
            _current = null;
        }
    }
}
