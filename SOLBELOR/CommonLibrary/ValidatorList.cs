using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Store a list of validators.
    /// </summary>
    public class ValidatorList : List<string>
    {
       
    }
}
