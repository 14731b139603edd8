using System;
using System.Collections.Generic;
using System.IO;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Watches one folder for new files of one action through a FolderWatcher. GetNewFiles hands
    /// out each new file once, when no other process holds it open.
    /// </summary>
    public class FolderWatchContainer
    {
        private FolderWatcher _watcher;

        public FolderWatchContainer(string path, string filter, CheckActionEnum action, bool includeSubDirectories, bool loadExistingFiles)
        {
            Action = action;
            _watcher = new FolderWatcher(path, Guid.NewGuid(), filter, includeSubDirectories, WatcherChangeTypes.Created, null);
            if (loadExistingFiles)
                _watcher.LoadExistingFiles(path);
        }

        public CheckActionEnum Action { get; private set; }

        public string[] GetNewFiles()
        {
            lock (this)
            {
                if (_watcher == null)
                    return new string[0];
                _watcher.FilterFiles(int.MaxValue);
                if (!_watcher.HasValidFiles())
                    return new string[0];
                // Handed-out files leave the watcher's queue, so each is reported once and the
                // watcher's limit of outstanding files never blocks the next ones.
                List<string> files = _watcher.GetValidFiles();
                _watcher.RemoveProcessedFiles(files);
                return files.ToArray();
            }
        }

        public void Stop()
        {
            lock (this)
            {
                if (_watcher != null)
                    _watcher.Dispose();
                _watcher = null;
            }
        }
    }
}
