using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// List that store string that define the extensions previewable.
    /// </summary>
    public class ImageExtensionList : List<string>
    {
        
    }
}
