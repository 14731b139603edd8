using System.Collections.Generic;


namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class that stored a list of Parameters by module.
    /// </summary>
    public class ParameterByModuleList : Dictionary <string, ParameterList>
    {

    }
}
