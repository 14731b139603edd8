using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class to manage applications as become from config file.
    /// </summary>
    public class ApplicationList : Dictionary<string, AppConfiguration.App>
    {
        
    }
}
