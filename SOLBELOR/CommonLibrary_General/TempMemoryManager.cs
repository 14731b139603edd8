using System;
using System.IO;

namespace SOLBELOR.CommonLibrary_General
{
    /// <summary>
    /// A buffer kept in a temporary disk file, so large contents don't stay in memory. FS opens
    /// the file again if its stream was closed; Dispose deletes the file.
    /// </summary>
    public class TempMemoryManager : IDisposable
    {
        private readonly string _path;
        private FileStream _fs;

        /// <summary>
        /// When true, Dispose leaves FS open for whoever was handed it.
        /// </summary>
        public bool DontCloseStream { get; set; }

        public TempMemoryManager(string id)
        {
            _path = Path.Combine(Path.GetTempPath(), string.Format("{0}_{1:N}.tmp", id, Guid.NewGuid()));
        }

        public FileStream FS
        {
            get
            {
                if (_fs == null || !_fs.CanSeek)
                    _fs = new FileStream(_path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
                return _fs;
            }
        }

        /// <summary>
        /// Replaces the content with that of st, from its start; closeSource closes st afterwards.
        /// </summary>
        public void ReplaceStream(bool closeSource, Stream st)
        {
            FS.SetLength(0);
            st.Seek(0, SeekOrigin.Begin);
            st.CopyTo(FS);
            FS.Flush();
            FS.Seek(0, SeekOrigin.Begin);
            if (closeSource)
                st.Close();
        }

        public void Dispose()
        {
            if (_fs != null && !DontCloseStream)
                _fs.Dispose();
            // Kept open by DontCloseStream, the file goes when its last handle closes.
            File.Delete(_path);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes the file of an instance nobody disposed; a stream still open keeps reading it.
        /// </summary>
        ~TempMemoryManager()
        {
            File.Delete(_path);
        }
    }
}
