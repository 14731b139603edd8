using System;

namespace SOLBELOR.CommonLibrary
{
	/// <summary>
	/// A work item whose status is shown on a display and tracked by file hash.
	/// </summary>
	public interface IUpdateWorkItem
	{
		void Update(bool removeDisplay);
		DateTime Registered { get; set; }

		// Remueve la referencia al DisplayObject del objeto actual
		void ClearMemory();

		/// <summary>
		/// True when FileHash should be registered in the hash dictionary.
		/// </summary>
		bool IncludeInHashDictionary { get; set; }

		string FileHash { get; set; }

		// Indica si el objeto se ha eliminado de la pila de envío y por lo tanto
		// no debe analizarse como si lo fuera
		bool Removed { get; set; }

		// Indica que tipo de tarea se está ejecutando
		TaskTypeEnum CurrentTaskType { get; }
	}
}
