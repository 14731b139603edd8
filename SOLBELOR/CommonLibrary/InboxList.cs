using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Clase que maneja una lista de inbox.
    /// 
    /// </summary>
    public class InboxList: Dictionary<int,Inbox>
    {
         /// <summary>
         /// Hides the inherited public Add from callers of InboxList, but the base Dictionary Add
         /// still stays reachable.
         /// </summary>
         private void Add(int pKey, Inbox pValue)
        {
            base.Add (pKey, pValue);
        }
    }
}
