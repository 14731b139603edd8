using System;
using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary.MejorasSolbelor
{
	/// <summary>
	/// Summary description for QueuedList.
	/// </summary>
	public class QueuedList
	{
		bool _delayed;
		private int _delayedMS=2500;
		Dictionary<string,FileObject> _dict = new Dictionary<string, FileObject>();

		public QueuedList(bool delayed)
		{	
			_delayed=delayed;
		}

		public void Add(FileObject fo)
		{
			// Files are keyed by ToString(). Adding the same key again while it is still queued is
			// ignored.
			string key=fo.ToString();
			lock(_dict)
            {
				if(!_dict.ContainsKey(key))
					_dict.Add(key, fo);
			}
		}
		private bool FileObjectInTime(FileObject fo)
		{
			//Si es una cola con espera, verificar que ya pasó el delay
			if(_delayed)
			{
				// Abs also lets a Registered time 3 s in the future pass the 2500 ms check.
				double ms=Math.Abs((DateTime.Now - fo.Registered).TotalMilliseconds);
				return ms >= _delayedMS;
			}
			//Si es cola sin espera, retornar true directo
			else
				return true;
		}

		/// <summary>
		/// Due files are returned and removed under one lock. Files not yet due stay for a later
		/// call.
		/// </summary>
		public List<FileObject> GetFiles()
		{
			List<FileObject> list=new List<FileObject>();
			
			lock(_dict)
			{
				foreach(FileObject fo in _dict.Values)
				{
					if(FileObjectInTime(fo))
					{
						list.Add(fo);
					}
				}

				//Se remueven de la lista los archivos ya trasladados.	
				foreach(FileObject item in list)
				{
					_dict.Remove(item.ToString());
				}
				return list;
			}
		}
	}
}
