using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class that store a list of parameters.
    /// </summary>
    public class ParameterList : List<AppConfiguration.Parameter>
    {
        
    }
}
