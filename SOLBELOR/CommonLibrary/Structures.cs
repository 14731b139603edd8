namespace SOLBELOR.CommonLibrary
{
	/// <summary>
	/// Indica la acción
	/// </summary>
	public enum CheckActionEnum
	{
		/// <summary>
		/// Utilizado para la operación de entrada de archivos
		/// </summary>
		IN,
		/// <summary>
		/// Utilizado para la operación de salida de archivos
		/// </summary>
		OUT,
		/// <summary>
		/// Utilizado para la operación de entrada de firmas
		/// </summary>
		INSIGNATURE,
		/// <summary>
		/// Utilizado para la operación de salida de firmas
		/// </summary>
		OUTSIGNATURE,

		/// <summary>
		/// Covers actions that are not file or signature input or output.
		/// </summary>
		OTHER,
		Signed = OUT,
		Unsigned = INSIGNATURE,
		ToSend = OUTSIGNATURE
	}

	/// <summary>
	/// Returns true when this instance acts as the master.
	/// </summary>
	public delegate bool AmIMasterDelegate();
	/// <summary>
	/// Returns the action currently chosen for task execution.
	/// </summary>
	public delegate ProcessAction CurrentTaskExecutionDelegate();
	public delegate void UserChangeTaskExecutionDelegate(ProcessAction userAction);
}
