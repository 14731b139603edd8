using System;
using System.Threading;

namespace SOLBELOR.CommonLibrary.ThreadManager
{
    /// <summary>
    /// A background process: Start prepares it and calls InternalStart, which runs ProcessLoop on
    /// its own thread every WaitMS milliseconds until Stop. Stop wakes the loop, which then calls
    /// OnStop, and returns once the loop's thread has ended; with no loop running (a start that
    /// failed before it), Stop calls OnStop itself.
    /// </summary>
    public abstract class Process_Base
    {
        protected volatile bool _continue = false;
        private Thread _ownThread = null;
        private AutoResetEvent _waitHandle = new AutoResetEvent(false);
        private int _waitMS = 1000;

        public int WaitMS
        {
            get { return _waitMS; }
            set { _waitMS = value; }
        }

        public abstract void Start();

        /// <summary>
        /// Starts the loop's thread; does nothing while it is running.
        /// </summary>
        protected void InternalStart()
        {
            lock (this)
            {
                if (_ownThread != null)
                    return;
                _continue = true;
                _waitHandle.Reset();
                _ownThread = new Thread(RunningLoop);
                _ownThread.Name = GetType().Name;
                _ownThread.Start();
            }
        }

        protected virtual void ProcessLoop()
        {
        }

        public virtual void OnStop()
        {
        }

        public void Stop()
        {
            Thread ownThread;
            lock (this)
            {
                ownThread = _ownThread;
                _ownThread = null;
                _continue = false;
                _waitHandle.Set();
            }
            if (ownThread == null)
                OnStop();
            else if (ownThread != Thread.CurrentThread)
                ownThread.Join();
        }

        private void RunningLoop()
        {
            try
            {
                do
                {
                    ProcessLoop();
                } while (_continue && !_waitHandle.WaitOne(WaitMS, false));
                OnStop();
            }
            catch (Exception ex)
            {
                EventLogControl.WriteEventLog(new Exception(string.Format("Error en {0}.RunningLoop", GetType().Name), ex));
            }
        }
    }
}
