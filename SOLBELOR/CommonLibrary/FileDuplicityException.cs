using System;

namespace SOLBELOR.CommonLibrary
{
	/// <summary>
	/// Summary description for FileDuplicityException.
	/// </summary>
	public class FileDuplicityException: Exception
	{
		/// <summary>
		/// Only a message is kept and no inner exception is carried.
		/// </summary>
		public FileDuplicityException(string message) : base(message)
		{
		}
	}
}
