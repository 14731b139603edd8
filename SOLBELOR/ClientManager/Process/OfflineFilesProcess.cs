using System;
using System.Collections.Generic;
using System.IO;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.ThreadManager;

namespace SOLBELOR.ClientManager.Process
{
	/// <summary>
	/// The Alterna (offline) mode: the messages, broadcasts and skins received by other means are
	/// dropped in the module's Message, Broadcast and Skin folders, and each file found there is
	/// processed by an OfflineTask, which deletes it when done.
	/// </summary>
	public class OfflineFilesProcess : Process_Base
	{
		private EventManagerList _eventList;
		private List<KeyValuePair<string, KeyValuePair<FileType, SolbelorConfigModule>>> _folders =
			new List<KeyValuePair<string, KeyValuePair<FileType, SolbelorConfigModule>>>();

		public OfflineFilesProcess(EventManagerList pEventList, IEnumerable<SolbelorConfigModule> pConfigModules)
		{
			_eventList = pEventList;
			HashSet<string> vSeen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (SolbelorConfigModule vVcm in pConfigModules)
			{
				AddFolder(vSeen, vVcm.Message, FileType.MessageFile, vVcm);
				AddFolder(vSeen, vVcm.Broadcast, FileType.BroadcastFile, vVcm);
				AddFolder(vSeen, vVcm.Skin, FileType.Skin, vVcm);
			}
		}

		private void AddFolder(HashSet<string> pSeen, string pPath, FileType pFileType, SolbelorConfigModule pVcm)
		{
			if (!String.IsNullOrEmpty(pPath) && pSeen.Add(pPath))
				_folders.Add(new KeyValuePair<string, KeyValuePair<FileType, SolbelorConfigModule>>(pPath,
					new KeyValuePair<FileType, SolbelorConfigModule>(pFileType, pVcm)));
		}

		protected override void ProcessLoop()
		{
			foreach (KeyValuePair<string, KeyValuePair<FileType, SolbelorConfigModule>> vFolder in _folders)
			{
				if (!_continue || !Directory.Exists(vFolder.Key))
					continue;
				foreach (string vFile in Directory.GetFiles(vFolder.Key))
				{
					if (!_continue || !Path.HasExtension(vFile))
						continue;
					OfflineTask vTask = new OfflineTask(Guid.NewGuid().ToString("N"), _eventList, vFolder.Value.Value, vFolder.Value.Key, vFile);
					vTask.SetThreadId();
					vTask.Start();
				}
			}
			base.ProcessLoop();
		}

		public override void Start()
		{
			WaitMS = 1000;
			InternalStart();
		}
	}
}
