using System;
using System.Net.NetworkInformation;
using System.Threading;
using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary.ThreadManager.ThreadSimpleQueue
{
	/// <summary>
	/// Starts with one thread and adds at most one per Loop while the queue exceeds the threshold,
	/// up to maxThreads. Idle threads wait in _waitingThreads until AddWork resumes them.
	/// </summary>
	public class ThreadAdmin_SimpleQueue: ThreadAdminBase
	{
		#region Variables

		int _maxThreads;
		int _queueThreshold;
		Dictionary<Guid, ThreadWork> _allThreads = new Dictionary<Guid, ThreadWork>();
		Dictionary<Guid, ThreadWork> _waitingThreads = new Dictionary<Guid, ThreadWork>();
		WorkQueue _sharedWorkQueue = new WorkQueue();
		#endregion Variables

		public ThreadAdmin_SimpleQueue(string name, int maxThreads, int queueThreshold):base(name)
		{
			_maxThreads = maxThreads;
			_queueThreshold = queueThreshold;
		}

		public override void AddWork(IWorkItem witem)
		{
			_sharedWorkQueue.Add(witem);
			ResumeThreads();
		}

		public WorkQueue SharedWorkQueue 
		{ get { return _sharedWorkQueue; } }

		public override void Init()
		{
			WaitQueueReaderMS = 250;

			ThreadWork th = CreateThread();
			// Only this first thread gets MaintainExecuting. Threads added later by Optimize do
			// not.
			th.MaintainExecuting = true;
		}



		private bool ShouldInstanceNewThreads()
		{
			int execCount = _allThreads.Count;
			// With threshold 5 and max 4: 6 queued items and 3 threads create a fourth thread, but
			// with 4 threads none is created.
			if (_sharedWorkQueue.Count > _queueThreshold)
			{
				if (_allThreads.Count < _maxThreads)
				{
					return true;
				}
			}
			return false;
		}

		private ThreadWork CreateThread()
		{
			ThreadWork th = new ThreadWork(this, Guid.NewGuid());
			lock (_allThreads)
			{
				_allThreads.Add(th.ThreadId, th);
			}
			th.Finished += new ThreadWork.FinishedDelegate(th_Finished);
			th.ThreadIsWaiting += new ThreadWork.ThreadIsWaitingDelegate(th_ThreadIsWaiting);
			return th;
		}

		/// <summary>
		/// Locks are taken _waitingThreads first, then _allThreads. Other methods take them one at
		/// a time, never nested.
		/// </summary>
		private void th_ThreadIsWaiting(Guid threadId)
		{
			ThreadWork th;
			lock (_waitingThreads)
			{
				if (!_waitingThreads.ContainsKey(threadId))
				{
					//Obtenemos el thread
					lock (_allThreads)
					{
						if (_allThreads.ContainsKey(threadId))
						{
							th = _allThreads[threadId];
							//Lo agretamos a la lista de threads esperando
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
				// With 5 threads of which 2 are waiting, 3 are running, so 4 queued items wake
				// both waiting threads.
				int executingThreads = _allThreads.Count - _waitingThreads.Count;
				if (_sharedWorkQueue.Count > executingThreads)
				{
					lock (_waitingThreads)
					{
						foreach (ThreadWork th in _waitingThreads.Values)
							th.Resume();
						_waitingThreads.Clear();
					}
				}
			}

		}

		/// <summary>
		/// Affects only future growth. Threads already running are not stopped.
		/// </summary>
		public void OverrideMaxThreads(int maxThreads)
		{
			_maxThreads = maxThreads;
		}

		private void th_Finished(System.Guid threadId)
		{
			lock (_allThreads)
			{
				if (_allThreads.ContainsKey(threadId))
					_allThreads.Remove(threadId);
			}
		}

		private void Optimize()
		{
			if (ShouldInstanceNewThreads())
			{
				CreateThread();
			}
		}

		public override void Loop()
		{
			Optimize();
		}

		/// <summary>
		/// Queued items are dropped. Those implementing IUpdateWorkItem get Update(true) first.
		/// </summary>
		public override void OnStop()
		{
			//Vaciamos la cola, para solo cerrar los hilos que estan corriendo
			List<IWorkItem> clonedContents = _sharedWorkQueue.ToList(); 
			_sharedWorkQueue.Clear();
			foreach (IWorkItem element in clonedContents)
			{
				if(typeof(IUpdateWorkItem).IsAssignableFrom(element.GetType()))
					((IUpdateWorkItem)element).Update(true);
			}
			
			//Creamos una lista con los eventos que usaremos como semaforos en 
			//este objeto.
			List<ManualResetEvent> events = new List<ManualResetEvent>();
			lock (_allThreads)
			{
				foreach (ThreadWork th in _allThreads.Values)
				{
					//le pedimos que se cierre  
					th.Stop();
					//Agregamos el semáforo de la clase th a la lista de semaforos.
					events.Add(th.WaitForEnd);
				}
			}

			//Pasamos los que estaban durmiendo a estado de ejecución para 
			//que se cierren	
			lock (_waitingThreads)
			{
				foreach (ThreadWork item in _waitingThreads.Values)
				{
					item.Resume();
				}
				_waitingThreads.Clear();
			}


			//Se espera a que los hilos se cierren.
			foreach (ManualResetEvent ev in events)
				ev.WaitOne();
			events.Clear();
		}
		
		//Añadido ya que la clase base espera que este método sea implementado
		//por la clase que la herede ya que la define como abstracto.
		#region Metodos no implementador Heredados de ThreadAdminBase
		public override void InternalStart()
		{
			try
			{
				RunningLoop();
			}
			catch (Exception ex)
			{
				// Loop errors are logged and not rethrown, so InternalStart returns normally.
				EventLogControl.WriteEventLog(new Exception("ERROR en InternalStart\n{0}", ex));
			}
		}

		public override void WaitComplete(int timeOutMS)
		{
			// Always throws for this admin.
			throw new Exception(@"WaitComplete no esta implementando en ThreadAdmin_ThreadOnDemand");
		}
		#endregion
	}

}
