using System;
using System.Collections;
using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Clase que contiene la información de la configuración del modulo
    /// </summary>
    public class SolbelorConfigModule : IDisposable
    {
        /// <summary>
        /// Clave de login en la Base de Datos
        /// </summary>
        private int _idLogin;

        /// <summary>
        /// Directorio raiz del modulo
        /// </summary>
        private string _root;

        /// <summary>
        /// Tipo de objeto
        /// </summary>
        private RequestType _requestType;

        /// <summary>
        /// Clave de la aplicación
        /// </summary>
        private int _idApplication;

        /// <summary>
        /// Identificador de la aplicación
        /// </summary>
        private string _application;

        /// <summary>
        /// Alias de la aplicación
        /// </summary>
        private string _alias;

        /// <summary>
        /// Subdirectorio asociado a la infracción
        /// </summary>
        private string _inbox;

        /// <summary>
        /// Id del buzón a procesar
        /// </summary>
        private int _idInbox;

        /// <summary>
        /// Vector utilizado en la carga para la encriptación
        /// </summary>
        private string _vector;

        /// <summary>
        /// Llave utilizada en la carga para la encriptación
        /// </summary>
        private string _key;

        /// <summary>
        /// Certificado asociado
        /// </summary>
        private string _serialNumber;

        /// <summary>
        /// Validez del certificado
        /// </summary>
        private DateTime _certificateValidUntil;

        /// <summary>
        /// Tamaño máximo de transferencia de block de información
        /// </summary>
        private int _sendBlockSize;

        /// <summary>
        /// Tamaño máximo de descarga de block de información
        /// </summary>
        private int _downloadBlockSize;

        /// <summary>
        /// Bandera que indica si el proceso esta conectado a la base de datos
        /// </summary>
        private bool _connected;

        /// <summary>
        /// Bandera que indica si esta en proceso de descargar un archivo
        /// </summary>
        private bool _activeDownloadProcess;

        /// <summary>
        /// Bandera que indica si esta en proceso de enviar un archivo
        /// </summary>
        private bool _activeSendProcess;

        /* VALORES PARA LOS NUEVOS MODULOS DE SOLBELOR */

        /// <summary>
        /// Nombre del módulo
        /// </summary>
        private string _moduleName;

        /// <summary>
        /// Alias del módulo
        /// </summary>
        private string _moduleAlias;

        /// <summary>
        /// Directorio de salida
        /// </summary>
        private string _out;

        /// <summary>
        /// Directorio de firmas de salida
        /// </summary>
        private string _outSignature;

        /// <summary>
        /// Directorio de entrada
        /// </summary>
        private string _in;

        /// <summary>
        /// Directorio de entrada de firmas
        /// </summary>
        private string _inSignature;

        /// <summary>
        /// Directorio de errores de entrada
        /// </summary>
        private string _inErrors;

        /// <summary>
        /// Directorio de errores de salida
        /// </summary>
        private string _outErrors;

        /// <summary>
        /// Directorio de Log de entrada
        /// </summary>
        private string _logIn;

        /// <summary>
        /// Directorio de Log de salida
        /// </summary>
        private string _logOut;

        /// <summary>
        /// Extensiones válidas para archivos recibidos
        /// </summary>
        private string _inExtensions;

        /// <summary>
        /// Extensiones para archivos enviados
        /// </summary>
        private string _outExtensions;

        /// <summary>
        /// Modelo de Skin a utilizar en el módulo
        /// </summary>
        private string _skin;

        /// <summary>
        /// Mensaje de alerta
        /// </summary>
        private string _message;

        /// <summary>
        /// Mensaje de alerta para interfaz de monitoreo
        /// </summary>
        private string _broadcast;

        /// <summary>
        /// Registro de log de eventos
        /// </summary>
        private string _eventLog;

        /// <summary>
        /// Fuente de datos del registro de log de eventos
        /// </summary>
        private string _eventSource;

        /// <summary>
        /// Carpeta temporal para archivos que se vengan pasando de una fecha a otra
        /// </summary>
        private string _folderTempForOldFiles;

        /// <summary>
        /// Indica si el certificado ha sido revocado
        /// </summary>
        private bool _isRevoked;

        /// <summary>
        /// Indica si el módulo hace los chequeos de las extensiones de los módulos de acuerdo a las extensión de entrada
        /// </summary>
        private bool _inExtension;

        /// <summary>
        /// Arreglo de extensiones de imagen, para que no tome los archivos por reglas dentro de este arreglo
        /// </summary>
        private ImageExtensionList _imgExtensionList;

        /// <summary>
        /// Lista de caracteres especiales a tomar en cuenta, por ejemplo: coma (,)
        /// </summary>
        private SpecialCharacteresList _specialCharList;

        /// <summary>
        /// Lista de parametros del módulo
        /// </summary>
        private ParameterList _paramByModuleList;

        /// <summary>
        /// Lista de validadores del módulo
        /// </summary>
        private ValidatorList _validatorList;

        /// <summary>
        /// Tabla hash de extensiones que soporta el módulo
        /// </summary>
        private Hashtable _extensionByModuleList;

        /// <summary>
        /// Lista de extensiones con su respectivo validador
        /// </summary>
        private FileExtensionValidatorList _extensionValidatorList;

        /// <summary>
        /// Lista de carpetas posibles de una aplicación, contiene el nombre y el path
        /// </summary>
        private FolderList _folderByModuleList;

        private string _validators;

        private Dictionary<string, string> _others;

        /// <summary>
        /// Only the module name, folder and extension strings start empty, and Others starts as an
        /// empty dictionary. Every other string and all the typed lists stay null, and the numbers,
        /// flags and dates keep their defaults until a loader sets them.
        /// </summary>
        public SolbelorConfigModule()
        {
            ModuleName = String.Empty;
            // These start empty rather than null, so string calls on them do not throw before
            // configuration is loaded; an empty value still has to be checked before it is used as
            // a folder.
            In = String.Empty;
            InSignature = String.Empty;
            InExtensions = String.Empty;
            InErrors = String.Empty;
            Out = String.Empty;
            OutExtensions = String.Empty;
            OutErrors = String.Empty;
            OutSignature = String.Empty;
            // Others is the only collection created here; the typed lists exist only once someone
            // assigns them.
            Others = new Dictionary<string, string>();
        }

        /// <summary>
        /// Clave de login en la Base de Datos
        /// </summary>
        public int IdLogin
        {
            get { return this._idLogin; }
            set { this._idLogin = value; }
        }
        /// <summary>
        /// Directorio raiz del modulo
        /// </summary>
        public string Root
        {
            get { return this._root; }
            set { this._root = value; }
        }
        /// <summary>
        /// Tipo de objeto
        /// </summary>
        public RequestType RequestType
        {
            get { return this._requestType; }
            set { this._requestType = value; }
        }
        /// <summary>
        /// Clave de la aplicación
        /// </summary>
        public int IdApplication
        {
            get { return this._idApplication; }
            set { this._idApplication = value; }
        }
        /// <summary>
        /// Identificador de la aplicación
        /// </summary>
        public string Application
        {
            get { return this._application; }
            set { this._application = value; }
        }
        /// <summary>
        /// Alias de la aplicación
        /// </summary>
        public string Alias
        {
            get { return this._alias; }
            set { this._alias = value; }
        }
        /// <summary>
        /// Subdirectorio asociado a la infracción
        /// </summary>
        public string Inbox
        {
            get { return this._inbox; }
            set { this._inbox = value; }
        }
        /// <summary>
        /// Id del buzón a procesar
        /// </summary>
        public int IdInbox
        {
            get { return this._idInbox; }
            set { this._idInbox = value; }
        }
        /// <summary>
        /// Vector utilizado en la carga para la encriptación
        /// </summary>
        public string Vector
        {
            get { return this._vector; }
            set { this._vector = value; }
        }
        /// <summary>
        /// Llave utilizada en la carga para la encriptación
        /// </summary>
        public string Key
        {
            get { return this._key; }
            set { this._key = value; }
        }
        /// <summary>
        /// Certificado asociado
        /// </summary>
        public string SerialNumber
        {
            get { return this._serialNumber; }
            set { this._serialNumber = value; }
        }
        /// <summary>
        /// Validez del certificado
        /// </summary>
        public DateTime CertificateValidUntil
        {
            // Left unset, this holds DateTime.MinValue, which is earlier than any real date.
            get { return this._certificateValidUntil; }
            set { this._certificateValidUntil = value; }
        }
        /// <summary>
        /// Tamaño máximo de transferencia de block de información
        /// </summary>
        public int SendBlockSize
        {
            // This is 0 when not configured, and the setter accepts zero or negative values, so
            // code that splits data into blocks of this size has to check it first.
            get { return this._sendBlockSize; }
            set { this._sendBlockSize = value; }
        }
        /// <summary>
        /// Tamaño máximo de descarga de block de información
        /// </summary>
        public int DownloadBlockSize
        {
            // The same rule applies as for SendBlockSize: it is 0 when unset and not validated.
            get { return this._downloadBlockSize; }
            set { this._downloadBlockSize = value; }
        }
        /// <summary>
        /// Bandera que indica si el proceso esta conectado a la base de datos
        /// </summary>
        public bool Connected
        {
            get { return this._connected; }
            set { this._connected = value; }
        }
        /// <summary>
        /// Bandera que indica si esta en proceso de descargar un archivo
        /// </summary>
        public bool ActiveDownloadProcess
        {
            // This is a plain field with no locking; the class does not coordinate these flags
            // between threads.
            get { return this._activeDownloadProcess; }
            set { this._activeDownloadProcess = value; }
        }
        /// <summary>
        /// Bandera que indica si esta en proceso de enviar un archivo
        /// </summary>
        public bool ActiveSendProcess
        {
            get { return this._activeSendProcess; }
            set { this._activeSendProcess = value; }
        }

        /* VALORES PARA LOS NUEVOS MODULOS DE SOLBELOR */
        /// <summary>
        /// Nombre del módulo
        /// </summary>
        public string ModuleName
        {
            get { return this._moduleName; }
            set { this._moduleName = value; }
        }
        /// <summary>
        /// Alias del módulo
        /// </summary>
        public string ModuleAlias
        {
            get { return this._moduleAlias; }
            set { this._moduleAlias = value; }
        }
        /// <summary>
        /// Directorio de salida
        /// </summary>
        public string Out
        {
            get { return this._out; }
            set { this._out = value; }
        }
        /// <summary>
        /// Directorio de firmas de salida
        /// </summary>
        public string OutSignature
        {
            get { return this._outSignature; }
            set { this._outSignature = value; }
        }
        /// <summary>
        /// Directorio de entrada
        /// </summary>
        public string In
        {
            get { return this._in; }
            set { this._in = value; }
        }
        /// <summary>
        /// Directorio de entrada de firmas
        /// </summary>
        public string InSignature
        {
            get { return this._inSignature; }
            set { this._inSignature = value; }
        }
        /// <summary>
        /// Directorio de errores de entrada
        /// </summary>
        public string InErrors
        {
            get { return this._inErrors; }
            set { this._inErrors = value; }
        }
        /// <summary>
        /// Directorio de errores de salida
        /// </summary>
        public string OutErrors
        {
            get { return this._outErrors; }
            set { this._outErrors = value; }
        }
        /// <summary>
        /// Directorio de Log de entrada
        /// </summary>
        public string LogIn
        {
            get { return this._logIn; }
            set { this._logIn = value; }
        }
        /// <summary>
        /// Directorio de Log de salida
        /// </summary>
        public string LogOut
        {
            get { return this._logOut; }
            set { this._logOut = value; }
        }
        /// <summary>
        /// Extensiones válidas para archivos recibidos
        /// </summary>
        public string InExtensions
        {
            // This is a single string, not a list; nothing here splits or validates it.
            get { return this._inExtensions; }
            set { this._inExtensions = value; }
        }
        /// <summary>
        /// Extensiones para archivos enviados
        /// </summary>
        public string OutExtensions
        {
            get { return this._outExtensions; }
            set { this._outExtensions = value; }
        }
        /// <summary>
        /// Modelo de Skin a utilizar en el módulo
        /// </summary>
        public string Skin
        {
            get { return this._skin; }
            set { this._skin = value; }
        }
        /// <summary>
        /// Mensaje de alerta
        /// </summary>
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        /// <summary>
        /// Mensaje de alerta para interfaz de monitoreo
        /// </summary>
        public string Broadcast
        {
            get { return this._broadcast; }
            set { this._broadcast = value; }
        }
        /// <summary>
        /// Registro de log de eventos
        /// </summary>
        public string EventLog
        {
            get { return this._eventLog; }
            set { this._eventLog = value; }
        }
        /// <summary>
        /// Fuente de datos del registro de log de eventos
        /// </summary>
        public string EventSource
        {
            get { return this._eventSource; }
            set { this._eventSource = value; }
        }
        /// <summary>
        /// Carpeta temporal para archivos que se vengan pasando de una fecha a otra
        /// </summary>
        public string FolderTempForOldFiles
        {
            get { return this._folderTempForOldFiles; }
            set { this._folderTempForOldFiles = value; }
        }
        /// <summary>
        /// Indica si el certificado ha sido revocado
        /// </summary>
        public bool IsRevoked
        {
            get { return this._isRevoked; }
            set { this._isRevoked = value; }
        }
        /// <summary>
        /// Indica si el módulo hace los chequeos de las extensiones de los módulos de acuerdo a las extensión de entrada
        /// </summary>
        public bool InExtension
        {
            // This boolean switch is separate from the InExtensions string despite the similar
            // name.
            get { return this._inExtension; }
            set { this._inExtension = value; }
        }
        /// <summary>
        /// Arreglo de extensiones de imagen, para que no tome los archivos por reglas dentro de este arreglo
        /// </summary>
        public ImageExtensionList ImgExtensionList
        {
            get { return this._imgExtensionList; }
            set { this._imgExtensionList = value; }
        }
        /// <summary>
        /// Lista de caracteres especiales a tomar en cuenta, por ejemplo: coma (,)
        /// </summary>
        public SpecialCharacteresList SpecialCharList
        {
            get { return this._specialCharList; }
            set { this._specialCharList = value; }
        }
        /// <summary>
        /// Lista de parametros del módulo
        /// </summary>
        public ParameterList ParamByModuleList
        {
            get { return this._paramByModuleList; }
            set { this._paramByModuleList = value; }
        }
        /// <summary>
        /// Lista de validadores del módulo
        /// </summary>
        public ValidatorList ValidatorList
        {
            get { return this._validatorList; }
            set { this._validatorList = value; }
        }
        /// <summary>
        /// Tabla hash de extensiones que soporta el módulo
        /// </summary>
        public Hashtable ExtensionByModuleList
        {
            // The Hashtable is not generic, so keys and values come back as object and must be
            // cast, and a missing key reads as null instead of throwing.
            get { return this._extensionByModuleList; }
            set { this._extensionByModuleList = value; }
        }

        /// <summary>
        /// Lista de extensiones con su respectivo validador
        /// </summary>
        public FileExtensionValidatorList ExtensionValidatorList
        {
            get { return _extensionValidatorList; }
            set { _extensionValidatorList = value; }
        }

        /// <summary>
        /// Lista de carpetas posibles de una aplicación, contiene el nombre y el path
        /// </summary>
        public FolderList FolderByModuleList
        {
            get { return this._folderByModuleList; }
            set { this._folderByModuleList = value; }
        }

        public string Validators
        {
            // This plain string is kept apart from ValidatorList, and nothing here keeps the two
            // in step.
            get { return this._validators; }
            set { this._validators = value; }
        }

        public Dictionary<string, string> Others
        {
            // Null is accepted here, and Dispose leaves this null, so callers must check before
            // reading. Keys compare case-sensitively because the constructor uses the default
            // comparer.
            get { return _others; }
            set { _others = value; }
        }

        /// <summary>
        /// Implementación de la interfase IDispose
        /// </summary>
        public void Dispose()
        {
            // Each collection is emptied before its reference is dropped. The setters store the
            // instance they are given, so any other object holding the same list sees it emptied
            // too. Every step checks for null first, so a second call, or an object whose lists
            // were never assigned, finishes without error.
            if (ImgExtensionList != null) ImgExtensionList.Clear();
            ImgExtensionList = null;
            if (SpecialCharList != null) SpecialCharList.Clear();
            SpecialCharList = null;
            if (ParamByModuleList != null) ParamByModuleList.Clear();
            ParamByModuleList = null;
            if (ValidatorList != null) ValidatorList.Clear();
            ValidatorList = null;
            if (ExtensionByModuleList != null) ExtensionByModuleList.Clear();
            ExtensionByModuleList = null;
            if (FolderByModuleList != null) FolderByModuleList.Clear();
            FolderByModuleList = null;
            if (ExtensionValidatorList != null) ExtensionValidatorList.Clear();
            ExtensionValidatorList = null;
            // Others ends up null like the lists, unlike after construction, where it is an empty
            // dictionary.
            if (Others != null) Others.Clear();            
            Others = null;
        }

        public override string ToString()
        {
            // A null ModuleName formats as an empty string, so this never returns null, even after
            // Dispose.
            return String.Format("{0}", ModuleName);
        }
    }
}
