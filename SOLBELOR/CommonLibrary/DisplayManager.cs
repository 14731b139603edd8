/*
 * Delegate signatures for display-object events: creation, removal, update with UpdateDisplay
 * data, a user prompt answered from a TaskAnswer list, and refresh.
 */
namespace SOLBELOR.CommonLibrary
{
	public delegate void NewDisplayObjectDelegate(DisplayObject obj);

	public delegate void RemoveDisplayObjectDelegate(DisplayObject obj);

	public delegate void UpdateDisplayDelegate(DisplayObject obj, UpdateDisplay updDisplay);

	public delegate TaskAnswer RequiresUserInteractionDelegate(DisplayObject obj, string text, System.Collections.Generic.List<TaskAnswer> taskAnswerList);

	public delegate void DisplayManagerDoRefreshDelegate(EventManager dm);
}
