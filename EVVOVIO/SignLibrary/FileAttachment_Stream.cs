/*
 * Pairs a name with a caller-supplied stream so a file can be passed as an attachment, handing
 * back the same stream unchanged.
 */
using System;
namespace EVVOVIO.SignLibrary
{
    /// <summary>
    ///  用Stream传文件
    /// </summary>
    public class FileAttachment_Stream : IDisposable
    {
        private System.IO.Stream _st = null;
        private string _name = null;
        public string Name { get { return _name; } }
        private string _filePath = null;

        public FileAttachment_Stream(string name, System.IO.Stream st)
        {
            _name = name;
            // Stored as given, null included. GetStream returns this same instance.
            _st = st;
        }
        public System.IO.Stream GetStream
        {
            get { return _st; }
        }
       
        #region IDisposable Members

        /// <summary>
        /// Leaves the stream open, so closing it stays with whoever created it.
        /// </summary>
        public void Dispose()
        {
           
        }

        #endregion
    }
}
