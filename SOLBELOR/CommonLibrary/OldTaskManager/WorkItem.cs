/*
 * Abstract base for a unit of work: subclasses supply Process and a TaskId, while the base keeps
 * status flags, an error count and the last exception as plain settable properties that callers
 * read and update around processing.
 */
using System;

namespace SOLBELOR.CommonLibrary.OldTaskManager
{
    public abstract class WorkItem : IDisposable
    {
        bool _processed = false;
        bool _attended = false;
        bool _isError = false;
        int _errorCount = 0;
        string _typeThread;
        Exception _ex;

        public string TypeThread
        {
            get
            {
                return _typeThread;
            }
            set
            {
                _typeThread = value;
            }
        }

        public Exception CurrentException
        {
            get { return _ex; }
            set { _ex = value; }
        }

        public bool IsError
        {
            get { return _isError; }
            set { _isError = value; }
        }

        public bool Processed
        {
            get { return _processed; }
            set { _processed = value; }
        }

        public int ErrorCount
        {
            get { return _errorCount; }
            set { _errorCount = value; }
        }

        public bool Attended
        {
            get { return _attended; }
            set { _attended = value; }
        }

        public abstract void Process();
        public abstract string TaskId { get; }
        /// <summary>
        /// Disposing triggers a full garbage collection and blocks until pending finalizers have
        /// run; an override that does not call the base skips both.
        /// </summary>
        public virtual void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
