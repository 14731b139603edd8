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
}
