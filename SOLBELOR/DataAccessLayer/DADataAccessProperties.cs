using System.Configuration;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.DataAccessLayer
{
    /// <summary>
    /// Define todas las propiedades que pueden ser usadas en los metodos de acceso a datos.
    /// </summary>
    public static class DADataAccessProperties
    {
        #region Constantes
        /// <summary>
        /// Nombre del procedimiento almacenado para insertar un archivo asignado
        /// </summary>
        public const string usp_FileAssigned_Insert = "usp_FileAssigned_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualizar cuando ya se a contestado la peticion de 
        /// un usuario
        /// </summary>
        public const string usp_Login_AnswerReceived = "usp_Login_AnswerReceived";
        /// <summary>
        /// Nombre del procedimiento almacenado para Actualizar el id de la configuración para un usuario
        /// </summary>
        public const string usp_Login_UpdateIdConfiguration = "usp_Login_UpdateIdConfiguration";
        /// <summary>
        /// Nombre del procedimiento almacenado para Actualizar el id del buzón para un usuario
        /// </summary>
        public const string usp_Login_UpdateInterface = "usp_Login_UpdateInterface";
        /// <summary>
        /// Nombre del procedimiento almacenado que elimina los DownloadRequest q exceden un timeFrame
        /// </summary>
        public const string usp_AppServer_CleanDownloadRequestTimeOut = "usp_AppServer_CleanDownloadRequestTimeOut";
        /// <summary>
        /// Nombre del procedimiento almacenado para determinar cuál es el servidor maestro
        /// </summary>
        public const string usp_AppServer_GetMaster = "usp_AppServer_GetMaster";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualizar la configuración de la aplicación
        /// </summary>
        public const string usp_ApplicationConfig_Update = "usp_ApplicationConfig_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado para la insercion de un nuevo registro en Login
        /// </summary>
        public const string usp_Login_Insert = "usp_Login_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para resetear el número de veces que un usuario a
        /// tratado de ingresar a un buzón antes de que aparesca el mensaje que lo inhabilita para
        /// todos los demas buzones.
        /// </summary>
        public const string usp_Login_ResetLastLogin = "usp_Login_ResetLastLogin";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener un registro de Login por medio del idLogin
        /// </summary>
        public const string usp_Login_Select = "usp_Login_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que muestra todos los registros de Login
        /// </summary>
        public const string usp_Login_SelectAll = "usp_Login_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que muestra todos los registros que sean mayores al último 
        /// login realizado por un usuario específico.
        /// </summary>
        public const string usp_Login_SelectLastLogin = "usp_Login_SelectLastLogin";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualizar los datos de un usuario 
        /// </summary>
        public const string usp_Login_Update = "usp_Login_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado para Actualizar el número de veces que un usuario a
        /// tratado de ingresar a un buzón antes de que aparesca el mensaje que lo inhabilita para
        /// todos los demas buzones.
        /// </summary>
        public const string usp_Login_UpdateLastLogin = "usp_Login_UpdateLastLogin";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona logins dado un id
        /// </summary>
        public const string usp_LoginById_Select = "usp_LoginById_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona una configuracion de login dado id
        /// </summary>
        public const string usp_LoginConfig_Select = "usp_LoginConfig_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado para la insercion de un nuevo registro en LoginConfiguration
        /// </summary>
        public const string usp_LoginConfiguration_Insert = "usp_LoginConfiguration_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener un registro de LoginConfiguration por medio del GUID login y del GUID configuración
        /// </summary>
        public const string usp_LoginConfiguration_SelectByIds = "usp_LoginConfiguration_SelectByIds";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualizar los datos de un usuario en la configuración y el indicador de si es el buzón principal
        /// </summary>
        public const string usp_LoginConfiguration_Update = "usp_LoginConfiguration_Update";
        /// <summary>
        /// SP's para verificar si el usuario esta o no revocado.
        /// </summary>
        public const string usp_Login_SelectIsRevoke = "usp_Login_SelectIsRevoke";
        /// <summary>
        /// Nombre del procedimiento almacenado para listar la configuración de un usuario por medio del login
        /// </summary>
        public const string usp_LoginConfiguration_SelectByLogin = "usp_LoginConfiguration_SelectByLogin";
        /// <summary>
        /// Nombre del procedimiento almacenado para insertar una nueva aplicación
        /// </summary>
        public const string usp_Application_Insert = "usp_Application_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado al cual se puede acceder para obtener 
        /// una aplicacion por medio de su id
        /// </summary>
        public const string usp_Application_Select = "usp_Application_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener todas las aplicaciones
        /// </summary>
        public const string usp_Application_SelectAll = "usp_Application_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener la aplicacion relacionada a un servidor
        /// </summary>
        public const string usp_Application_SelectServer = "usp_Application_SelectServer";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualizar la aplicacion
        /// </summary>
        public const string usp_Application_Update = "usp_Application_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener una aplicacionconfig teniendo el application y el config
        /// </summary>
        public const string usp_ApplicationConfig_SelectByIds = "usp_ApplicationConfig_SelectByIds";
        /// <summary>
        /// Nombre del procedimiento almacenado para la insercion de un nuevo registro en ApplicationConfiguration
        /// </summary>
        public const string usp_ApplicationConfiguration_Insert = "usp_ApplicationConfiguration_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualizar la aplicacionconfiguration
        /// </summary>
        public const string usp_ApplicationConfiguration_Update = "usp_ApplicationConfiguration_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en FileExtension
        /// </summary>
        public const string usp_FileExtension_Insert = "usp_FileExtension_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene los registros del objeto de negocio FileExtension por su id
        /// </summary>
        public const string usp_FileExtension_Select = "usp_FileExtension_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene todos los registros de el objeto de negocio FileExtension
        /// </summary>
        public const string usp_FileExtension_SelectAll = "usp_FileExtension_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro en FileExtension
        /// </summary>
        public const string usp_FileExtension_Update = "usp_FileExtension_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de FileExtensionConfig por sus id y el id del FileExtension
        /// </summary>
        public const string usp_FileExtensionConfig_SelectByIds = "usp_FileExtensionConfig_SelectByIds";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en FileExtensionConfiguration
        /// </summary>
        public const string usp_FileExtensionConfiguration_Insert = "usp_FileExtensionConfiguration_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro en FileExtensionConfiguration
        /// </summary>
        public const string usp_FileExtensionConfiguration_Update = "usp_FileExtensionConfiguration_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene el tamaño y la extension de un FileExtensionValidator
        /// </summary>
        public const string usp_FileExtensionValidator_GetInfo = "usp_FileExtensionValidator_GetInfo";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un registro en FileExtensionValidator
        /// </summary>
        public const string usp_FileExtensionValidator_Insert = "usp_FileExtensionValidator_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que elimina registros en FileExtensionValidator
        /// </summary>
        public const string usp_FileExtensionValidator_Delete = "usp_FileExtensionValidator_Delete";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un registro en inbox.
        /// </summary>
        public const string usp_Inbox_Insert = "usp_Inbox_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de inbox por medio de su id
        /// </summary>
        public const string usp_Inbox_Select = "usp_Inbox_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene todos los registros en Inbox
        /// </summary>
        public const string usp_Inbox_SelectAll = "usp_Inbox_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza el inbox
        /// </summary>
        public const string usp_Inbox_Update = "usp_Inbox_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene la configuracion de un inbox por medio del id inbox y del id configuration
        /// </summary>
        public const string usp_InboxConfig_SelectByIds = "usp_InboxConfig_SelectByIds";
        /// <summary>
        /// Nombre del procedimiento almacenado que actuliza el campo no! para un InboxConfig dado el id del InboxConfig
        /// </summary>
        public const string usp_InboxConfig_Update_SetNo = "usp_InboxConfig_Update_SetNo";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza la InboxConfig
        /// </summary>
        public const string usp_InboxConfig_UpdateLastConfig = "usp_InboxConfig_UpdateLastConfig";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene el id InboxConfiguration dado el id Login, id Inbox, bano
        /// </summary>
        public const string usp_InboxConfiguration_GetIdConfig = "usp_InboxConfiguration_GetIdConfig";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta en InboxConfiguration
        /// </summary>
        public const string usp_InboxConfiguration_Insert = "usp_InboxConfiguration_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene el registro de InboxConfiguration dado un id de login y un id de InboxConfiguration
        /// </summary>
        public const string usp_InboxConfiguration_SelectByLoginConfig = "usp_InboxConfiguration_SelectByLoginConfig";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene la lista de modulos por aplicación
        /// </summary>
        public const string usp_Module_GetByApplication = "usp_Module_GetByApplication";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un registro en Module
        /// </summary>
        public const string usp_Module_Insert = "usp_Module_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de el objeto de negocio Module por su id
        /// </summary>
        public const string usp_Module_Select = "usp_Module_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene todos los registros del objeto de negocio Module
        /// </summary>
        public const string usp_Module_SelectAll = "usp_Module_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro de Module
        /// </summary>
        public const string usp_Module_Update = "usp_Module_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de ModuleConfig dado sus id's
        /// </summary>
        public const string usp_ModuleConfig_SelectByIds = "usp_ModuleConfig_SelectByIds";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en ModuleConfiguration
        /// </summary>
        public const string usp_ModuleConfiguration_Insert = "usp_ModuleConfiguration_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro en un objeto ModuleConfiguration
        /// </summary>
        public const string usp_ModuleConfiguration_Update = "usp_ModuleConfiguration_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene los módulos dada una Aplicación
        /// </summary>
        public const string usp_ModuleFileExtension_GetByApplication = "usp_ModuleFileExtension_GetByApplication";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un ModuleFileExtensionValidator por su id, el id del 
        /// FileExtensionValidator y el id de la Configuracion del FileExtensionValidator
        /// </summary>
        public const string usp_ModuleFileExtensionValidator_SelectByIds = "usp_ModuleFileExtensionValidator_SelectByIds";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en ModuleFileExtensionValidator
        /// </summary>
        public const string usp_ModuleFileExtensionValidator_Insert = "usp_ModuleFileExtensionValidator_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en Validator
        /// </summary>
        public const string usp_Validator_Insert = "usp_Validator_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de Validator
        /// </summary>
        public const string usp_Validator_Select = "usp_Validator_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene todos los registros de Validator
        /// </summary>
        public const string usp_Validator_SelectAll = "usp_Validator_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro de Validator
        /// </summary>
        public const string usp_Validator_Update = "usp_Validator_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en ModuleValidator
        /// </summary>
        public const string usp_ModuleValidator_Insert = "usp_ModuleValidator_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en Parameter
        /// </summary>
        public const string usp_Parameter_Insert = "usp_Parameter_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de el objeto de negocio Parameter por su id
        /// </summary>
        public const string usp_Parameter_Select = "usp_Parameter_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene todos los registros del objeto de negocio Parameter
        /// </summary>
        public const string usp_Parameter_SelectAll = "usp_Parameter_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro de Parameter
        /// </summary>
        public const string usp_Parameter_Update = "usp_Parameter_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en UserParameter
        /// </summary>
        public const string usp_UserParameter_Insert = "usp_UserParameter_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de el objeto de UserParameter por loginId
        /// y ParameterId
        /// </summary>
        public const string usp_UserParameter_Select = "usp_UserParameter_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro de UserParameter
        /// </summary>
        public const string usp_UserParameter_Update = "usp_UserParameter_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en un objeto ModuleParameter
        /// </summary>
        public const string usp_ModuleParameter_Insert = "usp_ModuleParameter_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro en un objeto ModuleParameter
        /// </summary>
        public const string usp_ModuleParameter_Update = "usp_ModuleParameter_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de un objeto ModuleParameter por
        /// sus ids
        /// </summary>
        public const string usp_ModuleParameter_SelectByIds = "usp_ModuleParameter_SelectByIds";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene la carpeta de resultado de la configuración de 
        /// los web Services relacionada con la aplicación y la configuración del login dadas
        /// </summary>
        public const string usp_ModuleParameter_GetFolder = "usp_ModuleParameter_GetFolder";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de la configuración de 
        /// los web Services con la información de las carpetas de envio y recepción de cada web Service.
        /// </summary>
        public const string usp_Select_WebServiceConfig_ByIdLoginConfAndIdWebService = "usp_Select_WebServiceConfig_ByIdLoginConfAndIdWebService";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en un objeto WebService
        /// </summary>
        public const string usp_WebService_Insert = "usp_WebService_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene un registro de el objeto de negocio WebService por su id
        /// </summary>
        public const string usp_WebService_Select = "usp_WebService_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene todos los registros del objeto de negocio WebService
        /// </summary>
        public const string usp_WebService_SelectAll = "usp_WebService_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene todos los registros activos de WebService
        /// </summary>
        public const string usp_WebService_SelectActive = "usp_WebService_SelectActive";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene los registros del objeto de negocio WebService de un login y una configuracion
        /// </summary>
        public const string usp_WebService_SelectByIdLoginConfig = "usp_WebService_SelectByIdLoginConfig";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro en WebService
        /// </summary>
        public const string usp_WebService_Update = "usp_WebService_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un nuevo registro en WebServiceConfig
        /// </summary>
        public const string usp_WebServiceConfig_Insert = "usp_WebServiceConfig_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro en WebServiceConfig
        /// </summary>
        public const string usp_WebServiceConfig_Update = "usp_WebServiceConfig_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona todos los PercentageSpeed
        /// </summary>
        public const string usp_PercentageSpeed_SelectAll = "usp_PercentageSpeed_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona todos los ConnectionType
        /// </summary>
        public const string usp_ConnectionType_SelectAll = "usp_ConnectionType_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona todos los ConnectionMode
        /// </summary>
        public const string usp_ConnectionMode_SelectAll = "usp_ConnectionMode_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona un registro de Connection
        /// </summary>
        public const string usp_Connection_Select = "usp_Connection_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona todos los registros de Connection
        /// </summary>
        public const string usp_Connection_SelectAll = "usp_Connection_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona un registro de Connection
        /// </summary>
        public const string usp_Connection_SelectByLoginConfig = "usp_Connection_SelectByLoginConfig";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un registro de ConnectionConfig
        /// </summary>
        public const string usp_ConnectionConfig_Update = "usp_ConnectionConfig_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado para insertar un nuevo saludo en el BILL
        /// </summary>
        public const string usp_Autentication_Insert = "usp_Autentication_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener el registro con la mayor fecha del BILL
        /// </summary>
        public const string usp_Autentication_SelectAll = "usp_Autentication_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualiza el estado de VALIDO a INVALIDO los saludos que no sean iguales al recibido
        /// </summary>
        public const string usp_Autentication_Update = "usp_Autentication_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado para insertar un nuevo registro en Skin
        /// </summary>
        public const string usp_Skin_Insert = "usp_Skin_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para colocar el skin por defecto como false
        /// </summary>
        public const string usp_Skin_ResetDefault = "usp_Skin_ResetDefault";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener un registro de Skin con el número del skin
        /// </summary>
        public const string usp_Skin_SelectBySkin = "usp_Skin_SelectBySkin";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene el skin por defecto
        /// </summary>
        public const string usp_Skin_SelectDefault = "usp_Skin_SelectDefault";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener un registro de Skin con la mayor fecha de todos los skin 
        /// </summary>
        public const string usp_Skin_SelectMaxDate = "usp_Skin_SelectMaxDate";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualizar la defaultDate en Skin
        /// </summary>
        public const string usp_Skin_Update = "usp_Skin_Update";
        /// <summary>
        /// Nombre del procedimeinto almacenado para eliminar todos los mensajes
        /// </summary>
        public const string usp_Message_DeleteAll = "usp_Message_DeleteAll";
        /// <summary>
        /// Nombre del procedimeinto almacenado para eliminar los mensajes de un usurio 
        /// </summary>
        public const string usp_Message_DeleteByUser = "usp_Message_DeleteByUser";
        /// <summary>
        /// Nombre del procedimeinto almacenado para eliminar mensajes con fecha menor a la actual del usurio
        /// </summary>
        public const string usp_Message_DeletePastDateByUser = "usp_Message_DeletePastDateByUser";
        /// <summary>
        /// Nombre del procedimiento almacenado para agregar un mensaje
        /// </summary>
        public const string usp_Message_Insert = "usp_Message_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener un mensaje por medio de su idMessage
        /// </summary>
        public const string usp_Message_Select = "usp_Message_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener los mensaje de un usuario
        /// </summary>
        public const string usp_Message_SelectByUser = "usp_Message_SelectByUser";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener todos los mensajes
        /// </summary>
        public const string usp_Message_SelectAll = "usp_Message_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener la fecha max
        /// </summary>
        public const string usp_CofigControl_SelectMaxDate = "usp_CofigControl_SelectMaxDate";
        /// <summary>
        /// Nombre del procedimiento almacenado para insertar un registro en ConfigControl
        /// </summary>
        public const string usp_ConfigControl_Insert = "usp_ConfigControl_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener un registro en ConfigControl por id
        /// </summary>
        public const string usp_ConfigControl_Select = "usp_ConfigControl_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado para listar los registros de ConfigControl
        /// </summary>
        public const string Usp_ConfigControl_SelectAll = "Usp_ConfigControl_SelectAll";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualizar un registro en ConfigControl
        /// </summary>
        public const string usp_ConfigControl_Update = "usp_ConfigControl_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado para Obtener la Solbelor correspondiente de acuerdo
        /// a la peticion.
        /// </summary>
        public const string usp_OperationSolbelor_SelectAll = "usp_OperationSolbelor_SelectAll";

        /// <summary>
        /// Nombre del procedimiento almacenado para insertar registros en OperationSolbelorConfig.
        /// </summary>
        public const string usp_OperationSolbelorConfig_Insert = "usp_OperationSolbelorConfig_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona registros en OperationSolbelorConfiguration.
        /// </summary>
        public const string usp_OperationSolbelorConfiguration_Select = "usp_OperationSolbelorConfiguration_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza registros en OperationSolbelorConfiguration.
        /// </summary>
        public const string usp_OperationSolbelorConfiguration_Update = "usp_OperationSolbelorConfiguration_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona modulos por extension y aplicacion
        ///</summary>
        public const string usp_Select_ModuleByExtensionAndApp = "usp_Select_ModuleByExtensionAndApp";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona logins inbox
        ///</summary>
        public const string usp_LoginInbox_Select = "usp_LoginInbox_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza logininbox
        ///</summary>
        public const string usp_LoginInbox_Update = "usp_LoginInbox_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta logininbox
        ///</summary>
        public const string usp_LoginInbox_Insert = "usp_LoginInbox_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que selecciona logininbox por medio del login
        ///</summary>
        public const string usp_LoginInbox_SelectByIdLogin = "usp_LoginInbox_SelectByIdLogin";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene el id de un logininbox por medio del id del login y del inbox
        ///</summary>
        public const string usp_LoginInbox_GetIdInbox = "usp_LoginInbox_GetIdInbox";
        /// <summary>
        /// Nombre del procedimiento almacenado que Actualiza la último logininbox del usuario
        /// </summary>
        public const string usp_LoginInbox_UpdateLastInbox = "usp_LoginInbox_UpdateLastInbox";
        /// <summary>
        /// Nombre del procedimiento almacenado que limpia el flag last del login
        /// </summary>
        public const string usp_LoginInbox_UpdateCleanLastInbox = "usp_LoginInbox_UpdateCleanLastInbox";
        /// <summary>
        /// Nombre del procedimiento almacenado que obtiene el último buzón en el que se registró un usuario
        /// </summary>
        public const string usp_LoginInbox_GetLastInbox = "usp_LoginInbox_GetLastInbox";
        /// <summary>
        /// Nombre del procedimiento almacenado que elimina un LoginInbox dado el IdLogin y el IdConfiguration
        /// </summary>
        public const string usp_LoginInbox_Delete = "usp_LoginInbox_Delete";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener la relación de los LoginFileExtension por medio del LoginInbox
        /// </summary>
        public const string usp_loginFileExtension_Select = "usp_loginFileExtension_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que actualiza un LoginFileExtension
        /// </summary>
        public const string usp_LoginFileExtension_Update = "usp_LoginFileExtension_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado para insertar la relación de los LoginFileExtension 
        /// </summary>
        public const string usp_LoginFileExtension_Insert = "usp_LoginFileExtension_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta un LoginSendSpeedPercent
        /// </summary>
        public const string usp_LoginSendSpeedPercent_Insert = "usp_LoginSendSpeedPercent_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener la lista que contiene los registros de  LoginSendSpeedPercent dado
        /// un Id de Login y un Id de Configuración
        /// </summary>
        public const string usp_LoginSendPercent_Select = "usp_LoginSendPercent_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado que actuliza la tabla LoginSendSpeedPercent
        /// </summary>
        public const string usp_LoginSendSpeedPercent_Update = "usp_LoginSendSpeedPercent_Update";
        /// <summary>
        /// Nombre del procedimiento almacenado que inserta en la tabla LoginDowloandSpeedPercent referente a la birlocidad de descarga
        /// </summary>
        public const string usp_LoginDownLoadSpeedPercent_Insert = "usp_LoginDownLoadSpeedPercent_Insert";
        /// <summary>
        /// Nombre del procedimiento almacenado para obtener la lista que contiene los registros de LoginDownLoadSpeedPercent dado
        /// un Id de login y un Id de Configuración
        /// </summary>
        public const string usp_LoginDownloadSpeedPercent_Select = "usp_LoginDownloadSpeedPercent_Select";
        /// <summary>
        /// Nombre del procedimiento almacenado para actualizar la tabla LoginDowloadsSpeedPercent
        /// </summary>
        public const string usp_LoginDownLoadSpeedPercent_Update = "usp_LoginDownLoadSpeedPercent_Update";
        #endregion

        #region Properties

        /// <summary>
        /// Cadena de conexión a la base de datos.
        /// </summary>
        public static string Connection = SOLBELOR.CommonLibrary.SingletonGeneric<SOLBELOR.CommonLibrary.ReadConfig>.Singleton.DataBaseConnection;

        /// <summary>
        /// Cadena de conexión a la base de datos Access
        /// </summary>
        public static string ConnectionAccess = ConfigurationManager.AppSettings["BaseDatosAccess"];

        #region usp_AppServer_GetID


        /// <summary>
        /// usp_AppServer_GetID
        /// </summary>
        public static string usp_AppServer_GetID =
            ConfigurationManager.AppSettings["usp_AppServer_GetID"];

        /// <summary>
        /// Nombre del procedimiento almacenado para saber si hay servidores
        /// </summary>
        public static string usp_AppServer_CheckSlaves =
            "usp_AppServer_CheckSlaves";


        #endregion

        #region usp_Application_Get


        /// <summary>
        /// usp_Application_Get
        /// </summary>
        public static string usp_Application_Get =
            ConfigurationManager.AppSettings["usp_Application_Get"];

        #endregion


        #region Test Connection
        /// <summary>
        /// DeleteFile
        /// </summary>
        public static string usp_TestConnection_DeleteFile =
            ConfigurationManager.AppSettings["usp_TestConnection_DeleteFile"];

        /// <summary>
        /// GetFile
        /// </summary>
        public static string usp_TestConnection_GetFile =
            ConfigurationManager.AppSettings["usp_TestConnection_GetFile"];

        /// <summary>
        /// InsertFile
        /// </summary>
        public static string usp_TestConnection_InsertFile =
            ConfigurationManager.AppSettings["usp_TestConnection_InsertFile"];
        /// <summary>
        /// Nombre del procedimiento almacenado que compara la conexion a la base de datos
        /// </summary>
        public static string usp_TestDBConnection =
            ConfigurationManager.AppSettings["usp_TestDBConnection"];

        #endregion

        #region usp_AppServer_GetServers
        /// <summary>
        /// usp_AppServer_GetServers
        /// </summary>
        public static string usp_AppServer_GetServers =
            "usp_AppServer_GetServers";
        #endregion

        #region usp_AppServer_GetDate
        /// <summary>
        /// usp_AppServer_GetDate
        /// </summary>
        public static string usp_AppServer_GetDate =
            "usp_AppServer_GetDate";
        #endregion

        #region FileAssigned
        /// <summary>
        /// usp_FileAssigned_Update
        /// </summary>
        public static string usp_FileAssigned_Update =
            "usp_FileAssigned_Update";

        /// <summary>
        /// usp_FileAssigned_AssignedServer
        /// </summary>
        public static string usp_FileAssigned_AssignedServer =
            "usp_FileAssigned_AssignedServer";
        /// <summary>
        /// usp_FileAssigned_PendingToAssigned
        /// </summary>
        public static string usp_FileAssigned_PendingToAssigned =
            "usp_FileAssigned_PendingToAssigned";

        /// <summary>
        /// usp_FileAssigned_TotalFilesAssigned
        /// </summary>
        public static string usp_FileAssigned_TotalFilesAssigned =
            "usp_FileAssigned_TotalFilesAssigned";

        /// <summary>
        /// Nombre del procedimiento que desasigna los archivos
        /// </summary>
        public static string usp_FileAssigned_UnAssigned = "usp_FileAssigned_UnAssigned";

        /// <summary>
        /// Nombre del procedimiento que elimina un archivo assignado a un servidor
        /// </summary>
        public static string usp_FileAssigned_Delete = "usp_FileAssigned_Delete";

        #endregion

        #region Login
        /// <summary>
        /// LOGIN_DELETE
        /// </summary>
        public static string LOGIN_DELETE =
            ConfigurationManager.AppSettings["LOGIN_DELETE"];
        /// <summary>
        /// LOGIN_GETALL
        /// </summary>
        public static string LOGIN_GETALL =
            ConfigurationManager.AppSettings["LOGIN_GETALL"];
        /// <summary>
        /// LOGIN_GETCERTIFICATEINFO
        /// </summary>
        public static string LOGIN_GETCERTIFICATEINFO =
            ConfigurationManager.AppSettings["LOGIN_GETCERTIFICATEINFO"];
        /// <summary>
        /// LOGIN_GETENCRYPTKEY
        /// </summary>
        public static string LOGIN_GETENCRYPTKEY =
            ConfigurationManager.AppSettings["LOGIN_GETENCRYPTKEY"];
        /// <summary>
        /// usp_Login_GetLoginByIdInbox
        /// </summary>
        public static string Login_GetLoginByIdInbox =
            ConfigurationManager.AppSettings["usp_Login_GetLoginByIdInbox"];
        /// <summary>
        /// LOGIN_GETONE
        /// </summary>
        public static string LOGIN_GETONE =
            ConfigurationManager.AppSettings["LOGIN_GETONE"];
        /// <summary>
        /// LOGIN_INSERT
        /// </summary>
        public static string LOGIN_INSERT =
            ConfigurationManager.AppSettings["LOGIN_INSERT"];
        /// <summary>
        /// LOGIN_UPDATE
        /// </summary>
        public static string LOGIN_UPDATE =
            ConfigurationManager.AppSettings["LOGIN_UPDATE"];
        /// <summary>
        /// LOGIN_VALIDATELOGIN
        /// </summary>
        public static string LOGIN_VALIDATELOGIN =
            ConfigurationManager.AppSettings["LOGIN_VALIDATELOGIN"];

        /// <summary>
        /// LOGININBOX_GETBYIDLOGIN
        /// </summary>
        public static string LOGININBOX_GETBYIDLOGIN =
            ConfigurationManager.AppSettings["LOGININBOX_GETBYIDLOGIN"];

        #endregion

        #region Inbox
        /// <summary>
        /// InboxHaveUsers
        /// </summary>
        public static string InboxHaveUsers =
            "usp_Inbox_HaveUsers";

        /// <summary>
        /// InboxExistsOnApplication
        /// </summary>
        public static string InboxExistsOnApplication =
            "usp_Inbox_ExistsOnApplication";

        /// <summary>
        /// Inbox_Get_ByInboxAndApplication
        /// </summary>
        public static string Inbox_Get_ByInboxAndApplication =
            ConfigurationManager.AppSettings["Inbox_Get_ByInboxAndApplication"];

        /// <summary>
        /// INBOX_GET_BYINBOXNAME
        /// </summary>
        public static string INBOX_GET_BYINBOXNAME =
            ConfigurationManager.AppSettings["INBOX_GET_BYINBOXNAME"];
        /// <summary>
        /// INBOX_GETBYIDLOGIN
        /// </summary>
        public static string INBOX_GETBYIDLOGIN =
            ConfigurationManager.AppSettings["INBOX_GETBYIDLOGIN"];

        /// <summary>
        /// Inbox_GetCertificateIssuer
        /// </summary>
        public static string Inbox_GetCertificateIssuer =
            ConfigurationManager.AppSettings["Inbox_GetCertificateIssuer"];
        #endregion

        #region Ticket
        /// <summary>
        /// TICKET_DECREMENTTICKET
        /// </summary>
        public static string TICKET_DECREMENTTICKET =
            ConfigurationManager.AppSettings["TICKET_DECREMENTTICKET"];
        /// <summary>
        /// TICKET_DELETE
        /// </summary>
        public static string TICKET_DELETE =
            ConfigurationManager.AppSettings["TICKET_DELETE"];
        /// <summary>
        /// TICKET_DELETE_ALL
        /// </summary>
        public static string TICKET_DELETE_ALL =
            ConfigurationManager.AppSettings["TICKET_DELETE_ALL"];
        /// <summary>
        /// TICKET_GETALL
        /// </summary>
        public static string TICKET_GETALL =
            ConfigurationManager.AppSettings["TICKET_GETALL"];
        /// <summary>
        /// TICKET_GETONE
        /// </summary>
        public static string TICKET_GETONE =
            ConfigurationManager.AppSettings["TICKET_GETONE"];
        /// <summary>
        /// TICKET_INSERT
        /// </summary>
        public static string TICKET_INSERT =
            ConfigurationManager.AppSettings["TICKET_INSERT"];
        /// <summary>
        /// TICKET_INSERTGROUP
        /// </summary>
        public static string TICKET_INSERTGROUP =
            ConfigurationManager.AppSettings["TICKET_INSERTGROUP"];
        /// <summary>
        /// TICKET_UPDATE
        /// </summary>
        public static string TICKET_UPDATE =
            ConfigurationManager.AppSettings["TICKET_UPDATE"];
        /// <summary>
        /// TICKET_VALIDATETICKET
        /// </summary>
        public static string TICKET_VALIDATETICKET =
            ConfigurationManager.AppSettings["TICKET_VALIDATETICKET"];
        #endregion

        #region File
        /// <summary>
        /// FILE_DELETE
        /// </summary>
        public static string FILE_DELETE =
            ConfigurationManager.AppSettings["FILE_DELETE"];
        /// <summary>
        /// FILE_GET_CONTENT
        /// </summary>
        public static string FILE_GET_CONTENT =
            ConfigurationManager.AppSettings["FILE_GET_CONTENT"];
        /// <summary>
        /// FILE_GET_INFO
        /// </summary>
        public static string FILE_GET_INFO =
            ConfigurationManager.AppSettings["FILE_GET_INFO"];
        /// <summary>
        /// FILE_GETALL
        /// </summary>
        public static string FILE_GETALL =
            ConfigurationManager.AppSettings["FILE_GETALL"];
        /// <summary>
        /// FILE_GETONE
        /// </summary>
        public static string FILE_GETONE =
            ConfigurationManager.AppSettings["FILE_GETONE"];
        /// <summary>
        /// FILE_INSERT
        /// </summary>
        public static string FILE_INSERT =
            ConfigurationManager.AppSettings["FILE_INSERT"];
        /// <summary>
        /// FILE_INSERT_BLOCK
        /// </summary>
        public static string FILE_INSERT_BLOCK =
            ConfigurationManager.AppSettings["FILE_INSERT_BLOCK"];
        /// <summary>
        /// FILE_UPDATE
        /// </summary>
        public static string FILE_UPDATE =
            ConfigurationManager.AppSettings["FILE_UPDATE"];
        /// <summary>
        /// FILE_UPDATE_DATA
        /// </summary>
        public static string FILE_UPDATE_DATA =
            ConfigurationManager.AppSettings["FILE_UPDATE_DATA"];
        /// <summary>
        /// FILEDATA_DELETE
        /// </summary>
        public static string FILEDATA_DELETE =
            ConfigurationManager.AppSettings["FILEDATA_DELETE"];
        /// <summary>
        /// FileData_GetBlock
        /// </summary>
        public static string FileData_GetBlock =
            ConfigurationManager.AppSettings["FileData_GetBlock"];
        /// <summary>
        /// FILEHEADER_DELETE
        /// </summary>
        public static string FILEHEADER_DELETE =
            ConfigurationManager.AppSettings["FILEHEADER_DELETE"];
        /// <summary>
        /// FILEHEADER_INSERT
        /// </summary>
        public static string FILEHEADER_INSERT =
            ConfigurationManager.AppSettings["FILEHEADER_INSERT"];
        /// <summary>
        /// FileHeader_SelectByFileStatus
        /// </summary>
        public static string FileHeader_SelectByFileStatus =
            ConfigurationManager.AppSettings["FileHeader_SelectByFileStatus"];
        /// <summary>
        /// FILEHEADER_UPDATE_STATUS
        /// </summary>
        public static string FILEHEADER_UPDATE_STATUS =
            ConfigurationManager.AppSettings["FILEHEADER_UPDATE_STATUS"];
        /// <summary>
        /// TRANSACTION_GET
        /// </summary>
        public static string TRANSACTION_GET =
            ConfigurationManager.AppSettings["TRANSACTION_GET"];
        /// <summary>
        /// TRANSACTION_INSERT
        /// </summary>
        public static string TRANSACTION_INSERT =
            ConfigurationManager.AppSettings["TRANSACTION_INSERT"];
        #endregion

        #region DownloadRequest

        /// <summary>
        /// usp_DownloadRequest_AssignedServer
        /// </summary>
        public static string usp_DownloadRequest_AssignedServer =
            "usp_DownloadRequest_AssignedServer";
        /// <summary>
        /// usp_DownloadRequest_TotalFilesAssigned
        /// </summary>
        public static string usp_DownloadRequest_TotalFilesAssigned =
            "usp_DownloadRequest_TotalFilesAssigned";
        /// <summary>
        /// usp_DownloadRequest_UnAssigned
        /// </summary>
        public static string usp_DownloadRequest_UnAssigned =
            "usp_DownloadRequest_UnAssigned";
        /// <summary>
        /// usp_DownloadRequest_CleanTimeOutFiles
        /// </summary>
        public static string usp_DownloadRequest_CleanTimeOutFiles =
            "usp_DownloadRequest_CleanTimeOutFiles";
        /// <summary>
        /// DownloadRequest_Delete
        /// </summary>
        public static string DownloadRequest_Delete =
            ConfigurationManager.AppSettings["usp_DownloadRequest_Delete"];
        /// <summary>
        /// DownloadRequest_DeleteByIdFileHeader
        /// </summary>
        public static string DownloadRequest_DeleteByIdFileHeader =
            ConfigurationManager.AppSettings["DownloadRequest_DeleteByIdFileHeader"];
        /// <summary>
        /// DownloadRequest_DownloadComplete
        /// </summary>
        public static string DownloadRequest_DownloadComplete =
            ConfigurationManager.AppSettings["DownloadRequest_DownloadComplete"];
        /// <summary>
        /// DownloadRequest_Insert
        /// </summary>
        public static string DownloadRequest_Insert =
            ConfigurationManager.AppSettings["DownloadRequest_Insert"];
        /// <summary>
        /// DownloadRequest_SelectForDownloaded
        /// </summary>
        public static string DownloadRequest_SelectForDownloaded =
            ConfigurationManager.AppSettings["DownloadRequest_SelectForDownloaded"];
        /// <summary>
        /// DownloadRequest_StartDownload
        /// </summary>
        public static string DownloadRequest_StartDownload =
            ConfigurationManager.AppSettings["DownloadRequest_StartDownload"];
        /// <summary>
        /// DownloadRequest_UpdateFileStatus
        /// </summary>
        public static string DownloadRequest_UpdateFileStatus =
            ConfigurationManager.AppSettings["DownloadRequest_UpdateFileStatus"];
        /// <summary>
        /// DownloadRequest_UpdateTimeOut
        /// </summary>
        public static string DownloadRequest_UpdateTimeOut =
            ConfigurationManager.AppSettings["DownloadRequest_UpdateTimeOut"];



        #endregion

        #region StorageLocation
        /// <summary>
        /// StorageLocation_Get
        /// </summary>
        public static string StorageLocation_Get =
            ConfigurationManager.AppSettings["StorageLocation_Get"];
        /// <summary>
        /// StorageLocation_GetDefault
        /// </summary>
        public static string StorageLocation_GetDefault =
            ConfigurationManager.AppSettings["StorageLocation_GetDefault"];
        #endregion

        #region Certificados
        /// <summary>
        /// usp_Certificate_ChangeRevokeTo2
        /// </summary>
        public static string usp_Certificate_ChangeRevokeTo2 =
            ConfigurationManager.AppSettings["usp_Certificate_ChangeRevokeTo2"];
        /// <summary>
        /// usp_Certificate_EliminateStatus2
        /// </summary>
        public static string usp_Certificate_EliminateStatus2 =
            ConfigurationManager.AppSettings["usp_Certificate_EliminateStatus2"];
        /// <summary>
        /// usp_Certificate_SetRevoked
        /// </summary>
        public static string usp_Certificate_SetRevoked =
            ConfigurationManager.AppSettings["usp_Certificate_SetRevoked"];
        /// <summary>
        /// usp_CertificateIssuer_SelectUrl
        /// </summary>
        public static string usp_CertificateIssuer_SelectUrl =
            ConfigurationManager.AppSettings["usp_CertificateIssuer_SelectUrl"];
        #endregion

        #region CertificateIssuer


        /// <summary>
        /// usp_CertificateIssuer_Select
        /// </summary>
        public static string usp_CertificateIssuer_Select =
            "usp_CertificateIssuer_Select";

        /// <summary>
        /// usp_CertificateIssuer_GetByCertificateIssuer
        /// </summary>
        public static string usp_CertificateIssuer_GetByCertificateIssuer =
            "usp_CertificateIssuer_GetByCertificateIssuer";
        #endregion

        #region Installer

        /// <summary>
        /// usp_Installer_Delete
        /// </summary>
        public static string usp_Installer_Delete =
            "usp_Installer_Delete";

        /// <summary>
        /// usp_Installer_Insert
        /// </summary>
        public static string usp_Installer_Insert =
            "usp_Installer_Insert";

        /// <summary>
        /// usp_Installer_SelectAll
        /// </summary>
        public static string usp_Installer_SelectAll =
            "usp_Installer_SelectAll";

        /// <summary>
        /// usp_Installer_SelectAllActive
        /// </summary>
        public static string usp_Installer_SelectAllActive =
            "usp_Installer_SelectAllActive";

        /// <summary>
        /// usp_Installer_SelectByIdInstaller
        /// </summary>
        public static string usp_Installer_SelectByIdInstaller =
            "usp_Installer_SelectByIdInstaller";

        /// <summary>
        /// usp_Installer_Update
        /// </summary>
        public static string usp_Installer_Update =
            "usp_Installer_Update";
        /// <summary>
        /// GetConfigByInboxAndLogin
        /// </summary>
        public static string GetConfigByInboxAndLogin =
            ConfigurationManager.AppSettings["GetConfigByInboxAndLogin"];
        #endregion

        #endregion
    }
}
