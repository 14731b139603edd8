using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class to store a list of folders.
    /// </summary>
    public class FolderList : List <AppConfiguration.Folders>
    {
        
    }
}
