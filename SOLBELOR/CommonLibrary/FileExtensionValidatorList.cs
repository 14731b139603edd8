using SOLBELOR.CommonLibrary;
using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class to store a list of FileExtensionValidator objects.
    /// </summary>
    public class FileExtensionValidatorList  : List<FileExtensionValidator>
    {
        
    }
}
