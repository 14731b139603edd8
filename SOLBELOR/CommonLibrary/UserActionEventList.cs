using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class that store a list of events (UserActions).
    /// </summary>
    public class UserActionEventList : Dictionary<string, UserChangeTaskExecutionDelegate> 
    {
       
    }
}
