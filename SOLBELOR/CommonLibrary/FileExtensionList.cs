using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Store a list of extensions.
    /// </summary>
    public class FileExtensionList : List<AppConfiguration.FileExtensionVO>
    {
    }
}
