using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class used to monitor paths
    /// </summary>
    public class FolderWatcher : IDisposable
    {
        private string _path;
        private FileSystemWatcher _fsw;

        private volatile Dictionary<string, bool> _files;
        private Dictionary<string, string> _validFiles;
        private WatcherChangeTypes _changeType;
        private Guid _monitorGuid;
        /// <summary>
        /// 4 × 16384 = 65536 bytes, the largest internal buffer FileSystemWatcher accepts; a larger
        /// buffer lowers the chance that a burst of new files overflows it and their events are
        /// lost.
        /// </summary>
        private int _internalBufferSize = (4 * 16384);
        /// <summary>
        /// Only the first constructor sets this; with the watcher constructor it stays 0.
        /// </summary>
        private int _maxFilesToAttend = 0;
        private AmIMasterDelegate _amIMasterEvent;  //protocol to see if this monitor should be working 

        #region " Constructors "
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pFolderPath">The path to monitor</param>
        /// <param name="pMonitorGuid">The monitor path identificator</param>
        /// <param name="pAmIMasterEvent">The protocol implementation to determine is this instance is monitoring the paths</param>
        /// <param name="pMaxFilesToAttend">The maximum amount of files being attended at the same time</param>
        public FolderWatcher(string pFolderPath, Guid pMonitorGuid, AmIMasterDelegate pAmIMasterEvent, int pMaxFilesToAttend)
        {
            // No FileSystemWatcher is created here, so FSW returns null and the queue is filled
            // only through LoadExistingFiles.
            _path = pFolderPath;
            _files = new Dictionary<string, bool>();
            _validFiles = new Dictionary<string, string>();
            _monitorGuid = pMonitorGuid;
            AmIMasterEvent = pAmIMasterEvent;
            _maxFilesToAttend = pMaxFilesToAttend;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pFolderPath">The path to monitor</param> 
        /// <param name="monitorGuid">The monitor path identificator</param>
        /// <param name="filter">The filter used to monitor</param>
        /// <param name="includeSubs">If the process also monitor subdirectories</param>
        /// <param name="changeType">The type of file change that the process is looking for</param>
        /// <param name="pAmIMasterEvent">The protocol implementation to determine is this instance is monitoring the paths</param>
        public FolderWatcher(string pFolderPath, Guid monitorGuid, string filter, bool includeSubs, WatcherChangeTypes changeType, AmIMasterDelegate pAmIMasterEvent)
        {
            _path = pFolderPath;
            _fsw = new FileSystemWatcher();
            _fsw.Filter = filter;
            // Only file name changes are reported, which is enough for Created; writes to a file's
            // content raise nothing.
            _fsw.NotifyFilter = NotifyFilters.FileName;
            _fsw.IncludeSubdirectories = includeSubs;
            _fsw.InternalBufferSize = _internalBufferSize;
            // FileSystemWatcher rejects a folder that does not exist when Path is set, so this
            // constructor throws for a missing folder.
            _fsw.Path = pFolderPath;
            _changeType = changeType;
            _files = new Dictionary<string, bool>();
            _validFiles = new Dictionary<string, string>();
            // The handler is attached before raising is enabled, so no creation is reported before
            // it is listened for.
            _fsw.Created += new FileSystemEventHandler(_fsw_Created);
            _fsw.EnableRaisingEvents = true;
            _monitorGuid = monitorGuid;
            AmIMasterEvent = pAmIMasterEvent;
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Returns the file system watcher of the monitor
        /// </summary>
        public FileSystemWatcher FSW
        {
            get
            {
                return _fsw;
            }
        }

        /// <summary>
        /// Returns the monitor guid that identifies a monitor
        /// in a list
        /// </summary>
        public Guid MonitorGuid
        {
            get
            {
                return _monitorGuid;
            }
        }

        /// <summary>
        /// Contains the lock implementation that controls to evaluate
        /// is this instance has protocol to modify system files
        /// </summary>
        public AmIMasterDelegate AmIMasterEvent
        {
            get
            {
                return _amIMasterEvent;
            }
            set
            {
                _amIMasterEvent = value;
            }
        }

        /// <summary>
        /// Returns the path that the FSW is monitoring
        /// </summary>
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }
        #endregion

        #region " Event in memory evaluation "
        /// <summary>
        /// Event for changed files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _fsw_Changed(object sender, FileSystemEventArgs e)
        {
            AddToAllFiles(e.FullPath);
        }

        /// <summary>
        /// Event for new created files
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _fsw_Created(object sender, FileSystemEventArgs e)
        {
            AddToAllFiles(e.FullPath);
        }

        /// <summary>
        /// Adds a file to the process dictionary of found files
        /// </summary>
        /// <param name="filePath">The path of the new file or modified file that the monitor has found</param>
        private void AddToAllFiles(string filePath)
        {
            // Created events arrive on thread pool threads, hence the lock. Events received while
            // this instance is not the master are dropped, not deferred; those files are only
            // picked up by a later LoadExistingFiles call.
            if (AmIMaster())
            {
                lock (_files)
                {
                    // A path already queued keeps its current flag, so a repeated event does not
                    // turn a handed-out file back into a pending one.
                    if (!_files.ContainsKey(filePath)) _files.Add(filePath, false);
                }
            }
        }

        private bool AmIMaster()
        {
            // With no delegate, the instance always behaves as master.
            if (AmIMasterEvent != null) return AmIMasterEvent.Invoke();
            else return true;
        }

        /// <summary>
        /// Load existing files when the monitor is instanciated by the first time
        /// </summary>
        /// <param name="pFolderPath">The path where the monitor is located</param>
        public void LoadExistingFiles(string pFolderPath)
        {
            if (Directory.Exists(pFolderPath))
            {
                try
                {
                    // GetFiles without a pattern lists every file in the top folder only, so the
                    // watcher's filter and subfolder setting do not apply here.
                    string[] fileList = Directory.GetFiles(pFolderPath);
                    foreach (string vItem in fileList) AddToAllFiles(vItem);
                }
                catch (Exception ex)
                {
                    // Failures are logged, not thrown, so the caller gets no exception and the
                    // queue may stay unchanged.
                    EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, new Exception(string.Format("No ha sido posible obtener los archivos del directorio {0} debido a que no está disponible", pFolderPath), ex));
                }
            }
            else EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, new Exception(string.Format("El directorio {0} no está disponible para obtener los archivos", pFolderPath)));
        }
        #endregion

        #region " File manipulation "
        /// <summary>
        /// Filters in memory queued files that were not already attended, and check if the file path is already available to open the file (Locking is disabled in the files)
        /// </summary>
        public void FilterFiles(int pFilesToReturn)
        {
            //The amount of files to check
            int vUnattendedFilesCount = 0;
            List<KeyValuePair<string, bool>> vUnattendedFilesList;
            lock (_files)
            {
                // Despite the name, this counts entries marked true: files already handed out and
                // not yet dropped by RemoveProcessedFiles.
                vUnattendedFilesCount = _files.Count(vEntry => vEntry.Value);
                // The check is "more than", so with a limit of 5 and 5 files outstanding another
                // batch still runs; with pFilesToReturn 3, up to 8 can then be outstanding. With
                // the watcher constructor the limit stays 0, so a single outstanding file stops
                // every batch.
                if (vUnattendedFilesCount > _maxFilesToAttend) return;
                // Returns when no pending entry remains, which also keeps the do-while below from
                // reading index 0 of an empty list.
                if (_files.Count - vUnattendedFilesCount == 0) return;
                // The snapshot is taken under the lock and the slow file checks run outside it, so
                // Created events are not held up; files queued after this point wait for the next
                // call.
                vUnattendedFilesList = _files.Where(vEntry => !vEntry.Value).ToList();
            }
            // For example, 10 pending files and pFilesToReturn 4 give 4, while 2 pending files
            // give 2.
            int vCounter = ((vUnattendedFilesList.Count) >= pFilesToReturn ? pFilesToReturn : vUnattendedFilesList.Count); //Amount of files to return
            int _returned = 0;
            int vFileListCounter = 0;
            List<string> vInUseFiles = new List<string>();

            //Iterate over the files
            bool hasFiles;
            do
            {
                string vFilePath = vUnattendedFilesList[vFileListCounter].Key;
                if (HasExclusiveAccess(vFilePath))
                {
                    vInUseFiles.Add(vFilePath);
                    AddToValidFiles(vFilePath);
                    _returned++;
                }
                vFileListCounter++;
                // Stops after vCounter successes or when the snapshot runs out; files still held
                // by another process stay pending and are tried again on the next call.
                hasFiles = _returned < vCounter && vFileListCounter < vUnattendedFilesList.Count;
            } while (hasFiles);
            vUnattendedFilesList.Clear();

            lock (_files)
            {
                // Files are marked only after the loop, under a second lock; from then on they are
                // not offered again until RemoveProcessedFiles drops them.
                foreach (string vFilePath in vInUseFiles) _files[vFilePath] = true;
                vInUseFiles.Clear();
                vInUseFiles = null;
            }
        }

        private void AddToValidFiles(string filePath)
        {
            // _validFiles has no lock and Add throws on a duplicate path, so FilterFiles,
            // HasValidFiles and GetValidFiles are expected to run on one thread.
            _validFiles.Add(filePath, string.Empty);
        }

        /// <summary>
        /// Checks if the file path is already available to open the file for read/write
        /// </summary>
        /// <param name="filePath">The file path of the file</param>
        public bool HasExclusiveAccess(string filePath)
        {
            FileStream stream = null;
            try
            {
                // FileShare.None with read-write access fails while any other handle is open, such
                // as a writer still copying; a missing, read-only or denied file also gives false.
                stream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    // The handle is closed before returning, so the check holds nothing and
                    // another process can open the file right after.
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
            }
        }

        /// <summary>
        /// Returns true if there are valid files no modified by other thread
        /// </summary>
        /// <returns>Returns true if there are valid files</returns>
        public bool HasValidFiles()
        {
            return _validFiles.Count > 0;
        }

        /// <summary>
        /// Returns the valid files that are no longer being modified by other threads
        /// </summary>
        /// <returns>Returns a List of files</returns>
        public List<string> GetValidFiles()
        {
            // Each valid file is returned once because the set is emptied; the files stay in the
            // queue, marked as handed out.
            List<string> vValidFilesList = _validFiles.Keys.ToList();
            _validFiles.Clear();
            return vValidFilesList;
        }

        /// <summary>
        /// Gets the amount of queued files
        /// </summary>
        /// <returns></returns>
        public int GetQueuedFiles()
        {
            int _queued;
            lock (_files)
            {
                // This includes files already handed out, not only pending ones.
                _queued = _files.Count;
            }
            return _queued;
        }

        /// <summary>
        /// Removes the files already processed
        /// </summary>
        /// <param name="pProcessedFiles">A list of processed files</param>
        public void RemoveProcessedFiles(List<string> pProcessedFiles)
        {
            lock (_files)
            {
                foreach (string vFilePath in pProcessedFiles)
                {
                    // Paths that are not queued are ignored. Once a path is removed, a new Created
                    // event for it queues it again.
                    if (_files.ContainsKey(vFilePath)) _files.Remove(vFilePath);
                }
            }
        }
        #endregion

        #region " Memory disposal "
        /// <summary>
        /// Implements the IDisposable interface
        /// </summary>
        public void Dispose()
        {
            if (_fsw != null)
            {
                // Raising is turned off first so no new Created callback reaches _files while it
                // is cleared. Afterwards the dictionaries are null and no other method may be
                // called.
                _fsw.EnableRaisingEvents = false;
                _fsw.Dispose();
                _fsw = null;
            }
            _validFiles.Clear();
            _validFiles = null;
            _files.Clear();
            _files = null;
        }
        #endregion
    }
}
