using System;
namespace SOLBELOR.CommonLibrary
{
	/// <summary>
	/// Descripción breve de SOLBELOR_DefaultValues.
	/// </summary>
	public class SOLBELOR_DefaultValues
	{
		/// <summary>
		/// All members are static and instances hold no state. A real value equal to one of these
		/// markers reads as "not entered yet".
		/// </summary>
		public SOLBELOR_DefaultValues()
		{
		}

		/// <summary>
		/// Valor por defecto para fechas con valor por ingresar
		/// </summary>
		public static DateTime DATE_NULL = new DateTime(1900,1,1);
	
		/// <summary>
		/// Valor por defecto para decimales con valor por ingresar
		/// </summary>
		public static decimal DECIMAL_NULL = -1;

		/// <summary>
		/// Valor por defecto para números enteros con valor por ingresar
		/// </summary>
		public static int INT_NULL = -1;

		/// <summary>
		/// Valor por defecto para números enteros largos con valor por ingresar
		/// </summary>
		public static long LONG_NULL = -1;
	}
}
