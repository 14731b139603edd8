/*
 * Configuration element holding a domain, user and password, stored through the base
 * ConfigurationElement indexer. UserSectionHandler builds it from the Domain, User and Password
 * attributes of each user node, and ImpersonationUtil reads the credentials from it.
 */
using System.Configuration;
using System.Xml;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>Clase contenedora de un elemento de ImpersonateUser</summary>
    public class UserElement : ConfigurationElement
    {
        /// <summary>Constructor.</summary>
        /// <param name="pXmlNode">El elemento de configuración</param>
        public UserElement(XmlNode pXmlNode)
        {
            // A missing attribute makes the indexer return null, so .Value throws a
            // NullReferenceException.
            this.Domain = pXmlNode.Attributes["Domain"].Value;
            this.User = pXmlNode.Attributes["User"].Value;
            this.Password = pXmlNode.Attributes["Password"].Value;
        }


        /// <summary>Dominio</summary>
        [ConfigurationProperty("Domain", IsRequired = true)]
        public string Domain
        {
            get
            {

                // Each value is kept in the ConfigurationElement property bag under the same key
                // as its ConfigurationProperty attribute.
                return (string)base["Domain"];
            }
            set
            {
                base["Domain"] = value;
            }
        }

        /// <summary>Usuario</summary>
        [ConfigurationProperty("User", IsRequired = true)]
        public string User
        {
            get
            {
                return (string)base["User"];
            }
            set
            {
                base["User"] = value;
            }
        }

        /// <summary>Password</summary>
        [ConfigurationProperty("Password", IsRequired = true)]
        public string Password
        {
            get
            {
                return (string)base["Password"];
            }
            set
            {
                base["Password"] = value;
            }
        }

    }
}
