using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace SOLBELOR.CommonLibrary
{
	public class ExcludedModulesConfigData
	{
		#region fields
		private static Dictionary<string, ExcludedModulesConfigData> _excluded;
		#endregion

		#region class constructor
		/// <summary>
		/// Runs once per AppDomain. If it throws, every later use of the class throws
		/// TypeInitializationException.
		/// </summary>
		static ExcludedModulesConfigData()
		{
			_excluded = new Dictionary<string, ExcludedModulesConfigData>();

			//Setting default values
			string data = System.Configuration.ConfigurationManager.AppSettings["MODULES_EXCLUDED_DUP_CHECK"];
			if (string.IsNullOrEmpty(data))
				data = "ID:.TIF,.IDA";

			// Upper-cased here and in the lookup, so module and extension matches ignore case.
			data = data.ToUpper();

			//Parsing based on app.config single value example "ID:.TIF,.IDA;FIPS:.TIF;DIAN:.TIF,.xml"
			string[] modules = data.Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
			// Each entry needs a colon: one without a colon, or a module listed twice, makes this
			// constructor throw. "ID:.TIF,.IDA" yields module ID with .TIF and .IDA.
			foreach(string module in modules)
			{
				string[] parts = module.Split(new char[]{':'});
				// Extensions must keep the leading dot and have no spaces to match
				// Path.GetExtension.
				string[] extensions = parts[1].Split(new char[]{','});
				ExcludedModulesConfigData ex = new ExcludedModulesConfigData(parts[0], extensions);
				_excluded.Add(ex.ModuleName, ex);
			}
		}
		#endregion

		#region public static methods
		/// <summary>
		/// Return true if the file extension must be excluded from duplicity check for the module
		/// in the current app.config file
		/// </summary>
		/// <param name="moduleName">Module name</param>
		/// <param name="fileName">FileName</param>
		/// <returns></returns>
		public static bool IsModuleExcludedFromDuplicityCheck(string moduleName, string fileName)
		{
			string module = moduleName.ToUpper();
			// "a.tif" gives ".TIF". A name without an extension gives an empty string, which
			// matches only if configured.
			string ext = Path.GetExtension(fileName).ToUpper();

			if (_excluded.ContainsKey(module))
				return _excluded[module].Extensions.Contains(ext);
			return false;
		}
		#endregion

		#region fields and properties
		private string _moduleName;
		private HashSet<string> _extensions = new HashSet<string>();

		private ExcludedModulesConfigData(string moduleName, string[] extensions)
		{
			_moduleName = moduleName;
			foreach(string ext in extensions)
				_extensions.Add(ext);
		}

		/// <summary>
		/// Installation module name (example: "ID", "DIAN", etc)
		/// </summary>
		public string ModuleName
		{
			get { return _moduleName; }
		}

		/// <summary>
		/// List of extensions for installation
		/// </summary>
		public HashSet<string> Extensions
		{
			get { return _extensions; }
		}
		#endregion
	}
}
