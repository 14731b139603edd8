using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Clase que contiene una lista de caracteres especiales no permitidos.
    /// 
    /// </summary>
    public class SpecialCharacteresList : List <char>
    {
       
    }
}
