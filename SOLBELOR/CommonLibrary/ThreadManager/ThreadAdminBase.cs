/*
 * Runs work items under a dedicated control thread, with subclasses deciding how work is queued
 * and dispatched through AddWork, InternalStart, Init and WaitComplete. Start fills in defaults
 * for unset settings and launches a thread on InternalStart, and Stop signals _waitHandle to end
 * RunningLoop. RunningLoop re-queues items parked in _waitingObjects, then calls Loop, then waits
 * up to WaitQueueReaderMS before repeating. ExecuteWorkItem runs one item with retries, tracks it
 * in _runningWorkItems while it executes, and reports progress through the ThreadAdminAction
 * event.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SOLBELOR.CommonLibrary.ThreadManager
{
    public abstract class ThreadAdminBase
    {
        public delegate void ThreadAdminActionDelegate(ThreadAdminActionEnum action, ThreadAdminBase thbase, IWorkItem wrk);
        public delegate void ThreadAdminOnStopDelegate(List<IWorkItem> runningWorks);

        private ThreadAdminOnStopDelegate ThreadAdminOnStopHandler;
        private ThreadAdminActionDelegate ThreadAdminActionHandler;

        public event ThreadAdminOnStopDelegate ThreadAdminOnStop
        {
            // Synchronized accessors lock on the instance, which is the same lock Stop takes, so
            // subscribing blocks while Stop is running.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ThreadAdminOnStopHandler += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ThreadAdminOnStopHandler -= value;
            }
        }

        public event ThreadAdminActionDelegate ThreadAdminAction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ThreadAdminActionHandler += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ThreadAdminActionHandler -= value;
            }
        }
        #region Fields
		/// <summary>
		/// Null means not started: Start only acts when this is null, and Stop resets it so a later
		/// Start creates a new thread.
		/// </summary>
		protected internal Thread _ownThread = null;
		/// <summary>
		/// RunningLoop sets this to true and Stop sets it to false; while it is false,
		/// ExecuteWorkItem skips Execute and marks the item Ended.
		/// </summary>
		protected internal bool _continue = false;
		protected AutoResetEvent _waitHandle = new AutoResetEvent(false);
		/// <summary>
		/// Holds items that asked to wait a cycle; every access locks the list itself.
		/// </summary>
		protected List<IWorkItem> _waitingObjects = new List<IWorkItem>();
		/// <summary>
		/// Keyed by work item Id, so items with a null Id are never tracked and never appear in the
		/// stop snapshot.
		/// </summary>
		protected Dictionary<string, IWorkItem> _runningWorkItems = new Dictionary<string, IWorkItem>();
		private string _name;
		#endregion Fields

		#region Config

		private bool _retryOnError;
		public bool RetryOnError
		{
			get { return _retryOnError; }
			set { _retryOnError = value; }
		}

		private int _maxRetries;
		public int MaxRetries
		{
			get { return _maxRetries; }
			set { _maxRetries = value; }
		}

		private int _retryIntervalMS;
		public int RetryIntervalMS
		{
			get { return _retryIntervalMS; }
			set { _retryIntervalMS = value; }
		}

		private int _waitQueueReaderMS;
		public int WaitQueueReaderMS
		{
			get { return _waitQueueReaderMS; }
			set { _waitQueueReaderMS = value; }
		}

		private int _maxThreads;
		public int MaxThreads
		{
			get { return _maxThreads; }
			set { _maxThreads = value; }
		}

		private int _maxReload = 0;
		public int MaxReload 
		{
			get { return _maxReload;  }
			set { _maxReload=value;  }
		}

		public string Name
		{
			get
			{
				return this._name;
			}
		}
		#endregion Config

		#region Methodos

		public abstract void AddWork(IWorkItem witem);

		public abstract void InternalStart();

		public abstract void WaitComplete(int timeOutMS);

		public abstract void Init();

		public void WaitComplete()
		{
			this.WaitComplete(-1);
		}
        #endregion Methodos
        public ThreadAdminBase(string name)
        {
			this._name = string.Format("ThreadAdmin: {0}", name);
			MaxReload = 10;
		}

		public virtual void Start()
		{
			if (this._ownThread == null)
			{
				this.Init();

				// Defaults are applied after Init, so any positive value set by Init or by the
				// caller is kept; zero or negative values are replaced.
				if (!(this.WaitQueueReaderMS > 0))
					this.WaitQueueReaderMS = 1000;

				if (!(this.MaxThreads > 0))
					this.MaxThreads = 5;

				if (!(this.RetryIntervalMS > 0))
					this.RetryIntervalMS = 100;

				if (!(this.MaxRetries > 0))
					this.MaxRetries = 3;

				this._ownThread = new Thread(this.InternalStart);
				_ownThread.Start();
                Console.WriteLine("Iniciando el proceso con {0} threads",MaxThreads);
			}
		}
		public virtual void Stop()
		{
            // Locks are always taken in this order, the instance and then the running dictionary.
            lock (this)
            {
                lock (this._runningWorkItems)
                {
                    if (this.ThreadAdminOnStopHandler != null)
                    {
                        try
                        {
                            // The handler receives a copy, so the Clear below does not empty the
                            // list it was given; an exception it throws is logged and the shutdown
                            // continues.
                            ThreadAdminOnStopHandler(new List<IWorkItem>(this._runningWorkItems.Values));
                        }
                        catch (Exception exc)
                        {
                            EventLogControl.WriteEventLog(exc);
                        }
                    }
                    this._continue = false;
                    // Wakes RunningLoop at once instead of letting it wait out the rest of
                    // WaitQueueReaderMS.
                    this._waitHandle.Set();
                    this._ownThread = null;
                    this._runningWorkItems.Clear();
                }
            }
		}

		/// <summary>
		/// With MaxReload 10, the tenth reload is requeued with MaxReloadReached set; on the
		/// eleventh the item is ended and WorkFinished is raised.
		/// </summary>
		private void ReloadWaitingObjects()
		{
			lock (_waitingObjects)
			{
				foreach	(IWorkItem wrk in this._waitingObjects)
				{
					wrk.ObjState.State = WorkItemStatusEnum.Queued;
					wrk.ObjState.ReloadCount++;
					if ( wrk.ObjState.ReloadCount <= MaxReload)
					{
						wrk.ObjState.MaxReloadReached = (wrk.ObjState.ReloadCount == MaxReload);
						this.AddWork(wrk);
					}
					else
					{
						wrk.ObjState.State = WorkItemStatusEnum.Ended;
						this.RaiseEvents(ThreadAdminActionEnum.WorkFinished, wrk);
						EventLogControl.WriteInfo("Se alcanzo el numero maximo de ReloadCount={0}. Work Id={1}, Type={2}", wrk.ObjState.ReloadCount, wrk.Id,	wrk.GetType());
					}
				
				}
				this._waitingObjects.Clear();
			}
		}

		public virtual void Loop()
		{
		}

		public virtual void RunningLoop()
		{
			try
			{
				if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
				    Thread.CurrentThread.Name = this._name;

				this._continue = true;

				do
				{
					this.ReloadWaitingObjects();
					this.Loop();

				} while (!this._waitHandle.WaitOne(WaitQueueReaderMS, false));
				this.OnStop();
			}
			catch (Exception ex)
			{
                // Any exception ends the loop for good, and OnStop is not called.
                EventLogControl.WriteEventLog(new Exception("Error en AsyncService.RunningLoop", ex));
			}
		}

		public virtual void OnStop()
		{
		}

		public void RaiseEvents(ThreadAdminActionEnum action, IWorkItem wrk)
		{
			try
			{
				if (ThreadAdminActionHandler != null)
					this.ThreadAdminActionHandler(action, this, wrk);
			}
			catch (Exception ex)
			{
                EventLogControl.WriteEventLog(new Exception("Error en AsyncService.RaiseEvents", ex));
			}
		}

		protected void AddToRunningWorks(IWorkItem wrk)
		{
			lock (_runningWorkItems)
			{
				// Adding an Id that is already present is ignored, not treated as an error.
				if (wrk.Id != null && !_runningWorkItems.ContainsKey(wrk.Id))
					_runningWorkItems.Add(wrk.Id, wrk);
			}
		}

		protected void RemoveFromRunningWorks(IWorkItem wrk)
		{
			lock (_runningWorkItems)
			{
				if (wrk.Id != null && _runningWorkItems.ContainsKey(wrk.Id))
					_runningWorkItems.Remove(wrk.Id);
			}
		}

		/// <summary>
		/// RetryCount is incremented before each attempt. With MaxRetries 3 and a fresh item, three
		/// failed attempts leave it in the Error state and raise WorkOnError.
		/// </summary>
		public virtual void ExecuteWorkItem(IWorkItem wrk)
		{
			wrk.ObjState.State = WorkItemStatusEnum.Started;
			this.RaiseEvents(ThreadAdminActionEnum.WorkStarted, wrk);

			do
			{
				try
				{
					string th = wrk.GetType().FullName;
					if (string.IsNullOrEmpty(Thread.CurrentThread.Name))
					    Thread.CurrentThread.Name = th;

					wrk.ObjState.RetryCount++;
                    System.Console.WriteLine("TH = {0}.\nEjecutando workItem {1}.\nReintentos {2} de {3} \n", th, wrk.Id, wrk.ObjState.RetryCount, MaxRetries);

					// After Stop, the item is not executed but still falls through to Ended and
					// WorkFinished.
					if (this._continue)
					{
						this.AddToRunningWorks(wrk);
						wrk.Execute();
						this.RemoveFromRunningWorks(wrk);

						if (wrk.ObjState.State == WorkItemStatusEnum.WaitACycle)
						{
							// The count is reset so the item gets its full retry budget when it is
							// reloaded on the next cycle.
							wrk.ObjState.RetryCount = 0;
							lock (this._waitingObjects)
							{
								this._waitingObjects.Add(wrk);
							}
							return;
						}
					}
					wrk.ObjState.State = WorkItemStatusEnum.Ended;
					wrk.ObjState.IsError = false;
					this.RaiseEvents(ThreadAdminActionEnum.WorkFinished, wrk);
                    System.Console.WriteLine("WorkItem finalizado {0}", wrk.Id);
                    return;
				}
				catch (Exception exc)
				{
                    System.Console.WriteLine("El workItem {0} genero un error.\n{1}", wrk.Id, exc);
					wrk.ObjState.IsError = true;
					wrk.ObjState.LastException = exc;
					wrk.ObjState.State = WorkItemStatusEnum.Retrying;
					// This keeps a failed item out of the snapshot that Stop hands to
					// ThreadAdminOnStop.
					this.RemoveFromRunningWorks(wrk);
					this.RaiseEvents(ThreadAdminActionEnum.WorkErrorRetrying, wrk);
				}
			} while (wrk.ObjState.RetryCount < MaxRetries);

			wrk.ObjState.State = WorkItemStatusEnum.Error;
			this.RaiseEvents(ThreadAdminActionEnum.WorkOnError, wrk);
		}
	}
}
