/*
 * Contract for a work item that runs, exposes its task and removes its display object.
 */
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientManager.Process
{
	public interface ITask_WorkItemWrapper
	{
		void RemoveDisplayObject();
		void Execute();
		Task CurrentTask { get; }
	}
}
