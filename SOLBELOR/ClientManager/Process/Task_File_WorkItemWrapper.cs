using System.IO;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.ThreadManager;

namespace SOLBELOR.ClientManager.Process
{
	/// <summary>
	/// Runs a task over a file found in a module folder. The file is opened for the task alone
	/// first: a file still being written waits a cycle, a file already gone ends the work.
	/// </summary>
	public class Task_File_WorkItemWrapper<T> : Task_WorkItemWrapper<T> where T : Task
	{
		private FileObject _fileObject;

		public Task_File_WorkItemWrapper(T pTask, FileObject pFileObject)
			: base(pTask)
		{
			_fileObject = pFileObject;
		}

		public override void Execute()
		{
			CurrentTask.SetThreadId();
			if (!CurrentTask.OpenWithExclusiveAccess(_fileObject.FilePath))
			{
				if (File.Exists(_fileObject.FilePath))
					ObjState.State = WorkItemStatusEnum.WaitACycle;
				return;
			}
			CurrentTask.Start();
			AfterExecute();
			// Only content that left its folder for the log counts as processed for the duplicate
			// check.
			IncludeInHashDictionary = FileHash != null && CurrentTask.TaskState == TaskState.Completed
				&& !File.Exists(_fileObject.FilePath);
		}
	}
}
