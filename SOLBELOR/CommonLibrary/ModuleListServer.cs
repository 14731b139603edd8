using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class to manage modules as become from config file.
    /// </summary>
    public class ModuleListServer : Dictionary<string, AppConfiguration.Mod>
    {
        
    }
}
