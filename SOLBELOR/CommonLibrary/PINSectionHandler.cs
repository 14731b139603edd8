using System.Configuration;
using System.Xml;

namespace SOLBELOR.CommonLibrary
{
    public class PINSectionHandler : IConfigurationSectionHandler
    {
        public PINSectionHandler()
        {
        }

        public object Create(object parent, object configContext,
            XmlNode section)
        {
            PINElement _PINConfigN = null;

            // The leading "//" searches the whole document, so PIN nodes outside this section also
            // match.
            XmlNodeList _web_param = section.SelectNodes("//PIN");

            // If several PIN nodes match, each replaces the one before, so the last one in
            // document order wins.
            foreach (XmlNode _param in _web_param)
            {
                _PINConfigN = new PINElement(_param);
            }

            // Returns null when no PIN node is found, so callers must handle a missing setting.
            return _PINConfigN;
        }
    }

    public class PINElement : ConfigurationElement
    {
        /// <summary>
        /// PIN TOMADO DE LA CONFIGURACION
        /// </summary>
        /// <param name="pXmlNode">XML NODE PIN DE LA CONFIGURACION</param>
        public PINElement(XmlNode pXmlNode)
        {
            //Tomamos los valores de las respectivas etiquetas del XML y las cargamos 
            // en las nuevas variables  
            this.PIN = pXmlNode.Attributes["value"].Value;                    
        }

        [ConfigurationProperty("PIN", IsRequired = true)]
        public string PIN
        {
            get
            {
                return (string)this["PIN"];
            }
            set
            {
                this["PIN"] = value;
            }
        }
    }
}
