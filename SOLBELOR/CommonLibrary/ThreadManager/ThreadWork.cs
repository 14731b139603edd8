using System;
using System.Threading;
using SOLBELOR.CommonLibrary.ThreadManager.ThreadOnDemand;
using SOLBELOR.CommonLibrary.ThreadManager.ThreadSimpleQueue;

namespace SOLBELOR.CommonLibrary.ThreadManager
{
    /// <summary>
    /// One worker thread of a queue-based administrator: it runs the items of the shared queue
    /// through the administrator's ExecuteWorkItem. When the queue is empty a thread that must
    /// keep executing reports itself waiting and sleeps until resumed (or the next queue check);
    /// any other thread ends after one idle wait.
    /// </summary>
    public class ThreadWork
    {
        public delegate void FinishedDelegate(Guid threadId);
        public delegate void ThreadIsWaitingDelegate(Guid threadId);

        public event FinishedDelegate Finished;
        public event ThreadIsWaitingDelegate ThreadIsWaiting;

        private ThreadAdminBase _admin;
        private WorkQueue _queue;
        private AutoResetEvent _resume = new AutoResetEvent(false);
        private ManualResetEvent _waitForEnd = new ManualResetEvent(false);
        private volatile bool _continue = true;

        public ThreadWork(ThreadAdmin_ThreadOnDemand admin, Guid threadId)
            : this(admin, admin.SharedWorkQueue, threadId)
        {
        }

        public ThreadWork(ThreadAdmin_SimpleQueue admin, Guid threadId)
            : this(admin, admin.SharedWorkQueue, threadId)
        {
        }

        private ThreadWork(ThreadAdminBase admin, WorkQueue queue, Guid threadId)
        {
            _admin = admin;
            _queue = queue;
            ThreadId = threadId;
            Thread thread = new Thread(Run);
            thread.Name = admin.Name;
            thread.IsBackground = true;
            thread.Start();
        }

        public Guid ThreadId { get; private set; }

        public bool MaintainExecuting { get; set; }

        /// <summary>
        /// Set once the thread has ended.
        /// </summary>
        public ManualResetEvent WaitForEnd
        {
            get { return _waitForEnd; }
        }

        public void Resume()
        {
            _resume.Set();
        }

        /// <summary>
        /// The thread ends after the item it is running, if any.
        /// </summary>
        public void Stop()
        {
            _continue = false;
            _resume.Set();
        }

        private void Run()
        {
            bool idle = false;
            try
            {
                while (_continue)
                {
                    IWorkItem witem = _queue.Take();
                    if (witem != null)
                    {
                        idle = false;
                        _admin.ExecuteWorkItem(witem);
                        continue;
                    }
                    if (idle && !MaintainExecuting)
                        break;
                    idle = true;
                    ThreadIsWaitingDelegate waiting = ThreadIsWaiting;
                    if (waiting != null)
                        waiting(ThreadId);
                    _resume.WaitOne(_admin.WaitQueueReaderMS > 0 ? _admin.WaitQueueReaderMS : 1000);
                }
            }
            catch (Exception ex)
            {
                EventLogControl.WriteEventLog(new Exception("Error en ThreadWork.Run", ex));
            }
            finally
            {
                FinishedDelegate finished = Finished;
                if (finished != null)
                    finished(ThreadId);
                _waitForEnd.Set();
            }
        }
    }
}
