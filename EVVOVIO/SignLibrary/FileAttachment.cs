/*
 * Holds one named file's bytes, either read from a path on the first GetBuffer call and then
 * cached, or taken from a given array. Save writes the bytes out, and Dispose only drops the
 * array.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mail;

namespace EVVOVIO.SignLibrary
{
    public class FileAttachment : IDisposable
    {
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
        }
        private byte[] _fileBuffer = null;
        private string _filePath = null;

        public FileAttachment( string filePath )
        {
            _filePath = filePath;
            _name = Path.GetFileName( filePath );
        }

        public FileAttachment( string name, byte[] buffer )
        {
            _name = name;
            _fileBuffer = buffer;
        }

        public byte[] GetBuffer()
        {
            // After Dispose, a path-based instance rereads its file here; a buffer-based one has a
            // null path, so File.ReadAllBytes throws.
            if( _fileBuffer == null )
                _fileBuffer = File.ReadAllBytes( _filePath );
            return _fileBuffer;
        }

        public void Save( string path )
        {
            File.WriteAllBytes( path, GetBuffer() );
        }

        #region IDisposable Members

        public void Dispose()
        {
            _fileBuffer = null;
        }

        #endregion
    }
}
