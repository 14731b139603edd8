using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class to manage a list of modules.
    /// </summary>
    public class ModuleList : Dictionary<string, string>
    {
    }
}
