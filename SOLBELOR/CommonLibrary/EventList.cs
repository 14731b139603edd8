using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class that store a list of events (parameter).
    /// </summary>
    public class EventList : Dictionary<EventType, EventManager>
    {
       
    }
}
