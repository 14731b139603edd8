using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class that store a list of extensions by module.
    /// </summary>
    public class FileExtensionByModuleList : Dictionary <string, List <AppConfiguration.FileExtensionVO>>
    {

    }
}
