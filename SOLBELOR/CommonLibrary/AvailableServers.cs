using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class to manage an AvailableServers.
    /// </summary>
    public class AvailableServers : Dictionary<int, NodeServer>
    {

    }
}
