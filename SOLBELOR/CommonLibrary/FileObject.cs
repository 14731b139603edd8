using System;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// A file found in a monitored folder, with the action and module it is to be processed for.
    /// </summary>
    public class FileObject
    {
        public FileObject()
        {
            Registered = DateTime.Now;
        }

        public CheckActionEnum Action { get; set; }

        public string AppName { get; set; }

        public string ModuleName { get; set; }

        public string FilePath { get; set; }

        public SolbelorConfigModule Vcm { get; set; }

        /// <summary>
        /// Cuando se encontró el archivo
        /// </summary>
        public DateTime Registered { get; set; }

        /// <summary>
        /// The key of the file in the queues: its path, upper-cased as the sequential scan keeps
        /// it, so the watcher and the scan name one file alike.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}", FilePath).ToUpper();
        }
    }
}
