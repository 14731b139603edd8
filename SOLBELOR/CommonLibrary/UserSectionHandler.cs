using System.Configuration;
using System.Xml;


namespace SOLBELOR.CommonLibrary
{
    /// <summary>Implementación de un IConfigurationHandler para la sección "ImpersonateUser"</summary>
    public class UserSectionHandler : IConfigurationSectionHandler
    {
        /// <summary>Constructor</summary>
        public UserSectionHandler() { }


        /// <summary>Implementación de IConfigurationSectionHandler.Create</summary>
        /// <param name="parent">Reservado para uso futuro</param>
        /// <param name="configContext">reservado para uso futuro</param>
        /// <param name="section">El elemento de la sección, o sea ImpersonateUser</param>        
        /// <returns>Retorna un objeto UserElement</returns>
        public object Create(object parent, object configContext, System.Xml.XmlNode section)
        {            
            // Returns null when no user element is found.
            UserElement oUserElement = null;
            // "//user" is an XPath search from the document root, not from the section. It matches
            // every "user" element in the document, and the last one wins.
            foreach (XmlNode oNode in section.SelectNodes("//user"))
            {
                oUserElement = new UserElement(oNode); 
            }
            return oUserElement;
        }

    }
}
