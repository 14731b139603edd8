using System.Threading;

namespace SOLBELOR.CommonLibrary
{
	/// <summary>
	/// Reports how far a worker has got, in percent (0 to 100).
	/// </summary>
	public delegate void ProgressDelegate(int pPercent);

	/// <summary>
	/// Reports how far a worker has got, in percent, with the step it is working on.
	/// </summary>
	public delegate void ProgressMessageDelegate(int pPercent, string pMessage);

	/// <summary>
	/// Passes one categorized line for the user to read (an error, a warning or a plain message).
	/// </summary>
	public delegate void ShowMessagesDelegate(MessageType pMessageType, string pMessage);

	/// <summary>
	/// A worker that runs behind the progress dialog (frmLogActions): it waits for
	/// SetReadyToContinue, reports through the progress events and ends with NotifyWhenFinishEvent.
	/// </summary>
	public abstract class ProgressWorker
	{
		/// <summary>
		/// A plain delegate field, not an event: the settings screen also assigns it with '='.
		/// </summary>
		public ProgressDelegate ProgressEvent;
		public event ShowMessagesDelegate ShowMessagesEvent;
		public event ProgressMessageDelegate ProgressMessageEvent;
		public event GenericCallMethodDelegate<bool> NotifyWhenFinishEvent;

		protected readonly ManualResetEvent _readyToContinue = new ManualResetEvent(false);

		public void SetReadyToContinue()
		{
			_readyToContinue.Set();
		}

		protected void OnProgress(int pPercent, string pMessage)
		{
			if (ProgressEvent != null)
				ProgressEvent(pPercent);
			if (ProgressMessageEvent != null)
				ProgressMessageEvent(pPercent, pMessage);
		}

		protected void OnShowMessages(MessageType pMessageType, string pMessage)
		{
			if (ShowMessagesEvent != null)
				ShowMessagesEvent(pMessageType, pMessage);
		}

		protected void OnNotifyWhenFinish(bool pOk)
		{
			if (NotifyWhenFinishEvent != null)
				NotifyWhenFinishEvent(pOk);
		}
	}
}
