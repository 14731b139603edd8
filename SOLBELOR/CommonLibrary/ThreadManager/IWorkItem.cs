namespace SOLBELOR.CommonLibrary.ThreadManager
{
	#region IWorkItem Interface
	/// <summary> 
	/// Work item interface.
	/// </summary>
	public interface IWorkItem
	{
		/// <summary> 
		/// Identifier of the IWorkItem.
		/// </summary>
		string Id { get; set; }
        /// <summary> 
        /// Indicates if work item finished.
        /// </summary>
        bool Finished { get; set; }
		/// <summary> 
		/// Performs long lasting task 
		/// </summary>
		void Execute();
		/// <summary>
		/// State object attached to the work item, read and set by whoever runs it.
		/// </summary>
		ObjectState ObjState { get; set;}
	}
	#endregion
}
