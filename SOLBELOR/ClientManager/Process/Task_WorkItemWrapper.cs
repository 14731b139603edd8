using System;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.ThreadManager;

namespace SOLBELOR.ClientManager.Process
{
	/// <summary>
	/// Runs a task as a work item of a thread administrator. A task that asks to be retried waits a
	/// cycle and runs again; when it ends, the update process records it and its display row stays
	/// until a stop removes it.
	/// </summary>
	public class Task_WorkItemWrapper<T> : WorkItemBase, IUpdateWorkItem, ITask_WorkItemWrapper where T : Task
	{
		private T _currentTask;

		public Task_WorkItemWrapper(T pTask)
		{
			_currentTask = pTask;
			Registered = DateTime.Now;
		}

		public T CurrentTask
		{
			get { return _currentTask; }
		}

		Task ITask_WorkItemWrapper.CurrentTask
		{
			get { return _currentTask; }
		}

		public override void Execute()
		{
			_currentTask.SetThreadId();
			_currentTask.Start();
			AfterExecute();
		}

		protected void AfterExecute()
		{
			FileHash = _currentTask.CurrentFileHash;
			if (_currentTask.MustRetry)
				ObjState.State = WorkItemStatusEnum.WaitACycle;
		}

		#region IUpdateWorkItem

		public DateTime Registered { get; set; }

		public bool IncludeInHashDictionary { get; set; }

		public string FileHash { get; set; }

		public bool Removed { get; set; }

		public TaskTypeEnum CurrentTaskType
		{
			get { return _currentTask.CurrentTaskType; }
		}

		/// <summary>
		/// Marks the work as done with; with removeDisplay its row also leaves the screen and the
		/// task lets go of its data.
		/// </summary>
		public void Update(bool removeDisplay)
		{
			if (removeDisplay)
			{
				RemoveDisplayObject();
				ClearMemory();
			}
			Removed = true;
		}

		public void ClearMemory()
		{
			_currentTask.Close();
			_currentTask.Dispose();
		}

		#endregion

		public void RemoveDisplayObject()
		{
			if (_currentTask.CurrentDisplayObject != null)
				_currentTask.RemoveDisplayObject();
		}
	}
}
