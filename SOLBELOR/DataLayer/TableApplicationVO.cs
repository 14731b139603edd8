using System;
using System.Runtime.Serialization;

namespace SOLBELOR.DataLayer
{
    /// <summary>
    /// Marked as a DataContract, so only the properties carrying DataMember are serialized. The
    /// private fields below are reached only through those properties.
    /// </summary>
    [DataContract]
    public class TableApplicationVO
    {
        #region Propiedades
        /// <summary>
        /// The serializer reads and writes these fields through the properties. Each DataMember
        /// property therefore needs both a getter and a setter to round-trip.
        /// </summary>
        private bool _active;
        private int _idApplication;
        private DateTime _registeredDate;
        private string _application;
        private string _alias;
        private string _root;
        private int _idInbox;
        private int _idLogin;

        /// <summary>
        /// Codigo de la aplicación
        /// </summary>
        [DataMember]
        public int IdApplication
        {
            get { return _idApplication; }
            set { _idApplication = value; }
        }

        /// <summary>
        /// Nombre de la aplicacion
        /// </summary>
        [DataMember]
        public string Application
        {
            get { return _application; }
            set { _application = value; }
        }

        /// <summary>
        /// Alias de la aplicacion
        /// </summary>
        [DataMember]
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        /// <summary>
        /// Dirrecion de la carpeta de la aplicacion
        /// </summary>
        [DataMember]
        public string Root
        {
            get { return _root; }
            set { _root = value; }
        }

        /// <summary>
        /// Codigo de Inbox de la aplicación
        /// </summary>
        [DataMember]
        public int IdInbox
        {
            get { return _idInbox; }
            set { _idInbox = value; }
        }

        /// <summary>
        /// Codigo de acceso de la aplicacion
        /// </summary>
        [DataMember]
        public int IdLogin
        {
            get { return _idLogin; }
            set { _idLogin = value; }
        }

        /// <summary>
        /// Estado de la aplicación
        /// </summary>
        [DataMember]
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// Fecha en que la aplicación fue creada
        /// </summary>
        [DataMember]
        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        }
        #endregion

        #region ToString
        /// <summary>
        /// Displays the Alias, so lists of these objects show aliases. A null Alias yields an empty
        /// string through string.Format.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}", Alias);
        } 
        #endregion
    }
}
