using System;
using System.Collections.Generic;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.ThreadManager;

namespace SOLBELOR.ClientManager.Process
{
	/// <summary>
	/// Takes the works the send, sign and download processes finish and records them off their
	/// threads: each is marked done with, and the hash of the content that reached its destination
	/// is kept, so the same content is refused as a duplicate while the session lasts.
	/// </summary>
	public class UpdateDesktopAppProcess : Process_Base
	{
		private static readonly UpdateDesktopAppProcess _singleton = new UpdateDesktopAppProcess();

		private readonly List<IUpdateWorkItem> _finishedWorks = new List<IUpdateWorkItem>();
		private readonly Dictionary<string, DateTime> _hashes = new Dictionary<string, DateTime>();

		public static UpdateDesktopAppProcess Singleton
		{
			get { return _singleton; }
		}

		private UpdateDesktopAppProcess()
		{
		}

		public void Add(IUpdateWorkItem pWork)
		{
			lock (_finishedWorks)
				_finishedWorks.Add(pWork);
		}

		public bool HashExistInList(string pHash)
		{
			if (pHash == null)
				return false;
			lock (_hashes)
				return _hashes.ContainsKey(pHash);
		}

		private List<IUpdateWorkItem> TakeFinishedWorks()
		{
			lock (_finishedWorks)
			{
				List<IUpdateWorkItem> vWorks = new List<IUpdateWorkItem>(_finishedWorks);
				_finishedWorks.Clear();
				return vWorks;
			}
		}

		protected override void ProcessLoop()
		{
			foreach (IUpdateWorkItem vWork in TakeFinishedWorks())
			{
				if (vWork.IncludeInHashDictionary && vWork.FileHash != null)
					lock (_hashes)
						_hashes[vWork.FileHash] = vWork.Registered;
				vWork.Update(false);
			}
			base.ProcessLoop();
		}

		public override void Start()
		{
			WaitMS = 1000;
			InternalStart();
		}

		/// <summary>
		/// Works still waiting leave the screen, and the hashes of the session are forgotten.
		/// </summary>
		public override void OnStop()
		{
			foreach (IUpdateWorkItem vWork in TakeFinishedWorks())
				vWork.Update(true);
			lock (_hashes)
				_hashes.Clear();
		}
	}
}
