using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class to store a list of display objects.
    /// </summary>
    public class DisplayObjectList : Dictionary<string, DisplayObject>
    {
        
    }
}
