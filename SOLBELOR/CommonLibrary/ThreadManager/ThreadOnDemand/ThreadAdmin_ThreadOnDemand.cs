/*
 * Runs a growable pool of ThreadWork workers around one shared WorkQueue. Init loads limits from
 * app settings and starts the minimum pool; AddWork enqueues and wakes parked workers; each Loop
 * call samples machine CPU and the process thread count and adds a batch of workers while the
 * queue outnumbers them. Workers report back through two events: ThreadIsWaiting parks them in
 * _waitingThreads and Finished drops them from _allThreads. OnStop empties the queue, stops every
 * worker, wakes parked ones and blocks until each signals its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Configuration;

namespace SOLBELOR.CommonLibrary.ThreadManager.ThreadOnDemand
{
    public class ThreadAdmin_ThreadOnDemand : ThreadAdminBase
    {

        private const string CONFIG_KEY_FORMAT = "ThreadOnDemand_{0}"; 
        private PerformanceCounter _counter;
        /// <summary>
        /// Every live worker keyed by its Guid; parked workers stay here too, so its count includes
        /// them.
        /// </summary>
        private Dictionary<Guid, ThreadWork> _allThreads = new Dictionary<Guid, ThreadWork>();
        private Dictionary<Guid, ThreadWork> _waitingThreads = new Dictionary<Guid, ThreadWork>();
        private int _minThreads = 5;
        private int _maxThreads = 100;
        private int _maxCpuUsagePorc = 80;
        private int _newThreadsByCycle = 2;
        private int _maxProcessThreads = 1000;
        private int _currentCpuUsage = 0;
        private int _totalThreads = 0;

        private WorkQueue _sharedWorkQueue = new WorkQueue();

        public ThreadAdmin_ThreadOnDemand(string name)
            : base(name)
        {
        }

        public override void AddWork(IWorkItem witem)
        {
            _sharedWorkQueue.Add(witem);
            ResumeThreads();
        }

        public WorkQueue SharedWorkQueue
        {
            get
            {
                return _sharedWorkQueue;
            }
        }

        private int TryGetFromConfig(string name, int defaultValue)
        {
            string key = string.Format(CONFIG_KEY_FORMAT, name);
            string s = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(s))
            {
                return defaultValue;
            }
            return int.Parse(s);
        }

        private void LoadConfig()
        {
            try
            {
                // Settings are read in this order and int.Parse throws on non-numeric text; the
                // catch only logs, so keys after a bad one keep their defaults while earlier ones
                // stay loaded.
                _maxCpuUsagePorc = TryGetFromConfig("maxCpuUsagePorc", this._maxCpuUsagePorc);
                _maxProcessThreads = TryGetFromConfig("maxProcessThreads", this._maxProcessThreads);
                _maxThreads = TryGetFromConfig("maxThreads", this._maxThreads);
                _minThreads = TryGetFromConfig("minThreads", this._minThreads);
                _newThreadsByCycle = TryGetFromConfig("newThreadsByCycle", this._newThreadsByCycle);
            }
            catch (Exception ex)
            {
                EventLogControl.WriteEventLog(ex);
            }

        }

        public override void Init()
        {
            this.WaitQueueReaderMS = 250;
            LoadConfig();
            // Only these initial workers get MaintainExecuting set; workers added by Optimize keep
            // its default.
            for (int i = 0; i < _minThreads; i++)
            {
                var th = CreateThread();
                th.MaintainExecuting = true;
            }
        }

        private bool ShouldInstanceNewThreads()
        {
            int currentThreads = _allThreads.Count;
            // Example: 12 queued items, 10 workers with parked ones included, 300 process threads
            // and 45% CPU against the defaults of 100, 1000 and 80 gives true; reaching any one
            // limit gives false.
            if (_sharedWorkQueue.Count > currentThreads)
            {
                if (_allThreads.Count < _maxThreads && _totalThreads < _maxProcessThreads)
                {
                    if (_currentCpuUsage < _maxCpuUsagePorc)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void DetermineCPUUsageAndTotalThreads()
        {

            if (_counter == null)
                _counter = new PerformanceCounter("Processor", "% Processor Time", "_Total");

            float procTime = _counter.NextValue();

            _currentCpuUsage = Convert.ToInt32(procTime);

            // Counts every thread of the process, not only this pool, so other work in the process
            // also presses against maxProcessThreads.
            _totalThreads = Process.GetCurrentProcess().Threads.Count;

        }

        private ThreadWork CreateThread()
        {
            var th = new ThreadWork(this, Guid.NewGuid());

            lock (_allThreads)
            {
                _allThreads.Add(th.ThreadId, th);
            }

            // Handlers are attached after the worker is in _allThreads, so when a handler runs the
            // worker is already registered.
            th.Finished += new ThreadWork.FinishedDelegate(th_Finished);
            th.ThreadIsWaiting += new ThreadWork.ThreadIsWaitingDelegate(th_ThreadIsWaiting);

            return th;
        }

        void th_ThreadIsWaiting(Guid threadId)
        {
            ThreadWork th;
            lock (_waitingThreads)
            {
                // Lock order here is _waitingThreads then _allThreads; a duplicate report, or one
                // from a worker already removed by th_Finished, is ignored.
                if (!_waitingThreads.ContainsKey(threadId))
                {
                    lock (_allThreads)
                    {
                        if (_allThreads.ContainsKey(threadId))
                        {
                            th = _allThreads[threadId];
                            _waitingThreads.Add(threadId, th);
                        }
                    }
                }
            }
        }

        private void ResumeThreads()
        {
            if (_waitingThreads.Count > 0)
            {
                // Busy workers are those not parked. Example: 5 workers with 3 parked leaves 2
                // busy; 3 queued items exceed 2, so all 3 parked workers are resumed and the
                // parked set emptied.
                int currentThreads = _allThreads.Count - _waitingThreads.Count;
                if (_sharedWorkQueue.Count > currentThreads)
                {
                    lock (_waitingThreads)
                    {
                        foreach (var th in _waitingThreads.Values)
                            th.Resume();
                        _waitingThreads.Clear();
                    }
                }
            }
        }

        public void OverrideMaxThreads(int maxThreads)
        {
            // Not validated; it only limits later growth and never removes existing workers.
            _maxThreads = maxThreads;
        }

        void th_Finished(Guid threadId)
        {
            lock (_allThreads)
            {
                if (_allThreads.ContainsKey(threadId))
                    _allThreads.Remove(threadId);
            }
        }
        private void Optimize()
        {
            DetermineCPUUsageAndTotalThreads();
            if (ShouldInstanceNewThreads())
            {
                Console.WriteLine("Cpu: {0}%     Threads = {1}", _currentCpuUsage, _totalThreads);
                Console.WriteLine("Agregando {0} hilos adicionales para procesar {1} trabajos en la cola", _newThreadsByCycle, _sharedWorkQueue.Count);
                for (int i = 0; i < _newThreadsByCycle; i++)
                {
                    CreateThread();
                }
            }
        }

        public override void Loop()
        {

            Optimize();
        }

        public override void OnStop()
        {
            //Detener la inserción de nuevos eventos
            List<IWorkItem> list = _sharedWorkQueue.ToList();
            _sharedWorkQueue.Clear();

            // Drained items that implement IUpdateWorkItem get Update(true), since they leave the
            // queue unprocessed by this pool.
            foreach (IWorkItem item in list)
            {
                if (typeof(IUpdateWorkItem).IsAssignableFrom(item.GetType()))
                    ((IUpdateWorkItem)item).Update(true);
            }

            List<ManualResetEvent> evEnd = new List<ManualResetEvent>();
            lock (_allThreads)
            {
                foreach (ThreadWork th in _allThreads.Values)
                {
                    th.Stop();
                    // End events are gathered under the lock but awaited after it, so workers
                    // raising Finished, which takes this lock, are not blocked by it.
                    evEnd.Add(th.WaitForEnd);
                }
            }

            lock (_waitingThreads)
            {
                foreach (ThreadWork item in _waitingThreads.Values)
                {
                    // Parked workers are woken only after Stop has been requested on each of them.
                    item.Resume();
                }
                _waitingThreads.Clear();
            }

            foreach (ManualResetEvent ev in evEnd)
                ev.WaitOne();
            evEnd.Clear();
        }

        public override void InternalStart()
        {
            try
            {
                this.RunningLoop();
            }

            catch (Exception e)
            {
                // Failures from RunningLoop are logged and swallowed, so this call returns
                // normally.
                EventLogControl.WriteEventLog(new Exception("ERROR en InternalStart\n{0}",e));

            }
        }

        public override void WaitComplete(int timeOutMS)
        {
            // Always throws; waiting for completion is not offered by this admin.
            throw new Exception("WaitComplete no esta implementando en ThreadAdmin_ThreadOnDemand");
        }
    }
}
