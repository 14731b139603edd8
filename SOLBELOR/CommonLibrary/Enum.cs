namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Invalid is -1, so a zero-initialized field reads as Fail and not as Invalid.
    /// </summary>
    public enum ConnectionStatus
    {
        Invalid = -1,
        Fail = 0,
        Success = 1, 
        NotTested = 2,
        Failed = Fail,
        Successful = Success,
        Pending = 3
    }

    public enum ConnectionType
    {
        SolbelorAlterna = 0,
        Connected = 1
    }

    /// <summary>
    /// None is -1, so default(DataBaseOldSolbelorEnum) is Admin and not None.
    /// </summary>
    public enum DataBaseOldSolbelorEnum
    {
        None = -1,
        Admin = 0,
        SolbelorDB = 1,
        SolbelorDB2 = 2,
        SolbelorDB3 = 3,
        SolbelorDB4 = 4,
        SolbelorDB5 = 5
    }

    /// <summary>
    /// There is no member with value 0, so a default or unset field matches none of the named
    /// states.
    /// </summary>
    public enum DownloadFileTaskStateCode
    {
        /// <summary>
        /// Error sits below every working state, so an ordering check such as greater than zero
        /// excludes it.
        /// </summary>
        Error = -1,
        PrepareDownload = 1,
        CheckDownload = 2,
        WaitCheckDownload = 3,
        GetBlockList = 4,
        GetBlock = 5,
        DownloadComplete = 6,
        Assemble = 7
    }

    public enum EventType
    {
        Sign = 1,
        Unsign = 2,
        Upload = 3,
        Download = 4,
        Operation = 5,
        Other = 6,
        Error = 7,
        Send = Upload,
        OnSend = Upload,
        Descarga = Download,
        SmarthCardEvent = Sign,
        SessionUser = 8,
        StartProcess = 9,
        PurgeProcess = 10,
        UpdateStatus = 11,
        NewBroadcastSOLBELOR = 12,
        NewMessagesEvent = NewBroadcastSOLBELOR,
        ProcessingDownloadsEvent = 14,
        ExtractDownloadsEvent = 15,
        OutputMessage = Upload,
        InputMessage = Download,
        SignRequest = 18,
        SignResponse = Sign
    }

    /// <summary>
    /// Estatus 
    /// </summary>
    public enum FileStatus
    {
        /// <summary>
        /// Pendiente
        /// </summary>
        Pending = 1,
        /// <summary>
        /// Completo (transferencia)
        /// </summary>
        TransferComplete = 2,
        /// <summary>
        /// Procesando
        /// </summary>
        Processing = 3,
        /// <summary>
        /// Completo
        /// </summary>
        Complete = 4,
        /// <summary>
        /// Error
        /// </summary>
        Error = 5,

        /// <summary>
        /// These values continue after Error (5) so that no two members share a number.
        /// </summary>
        DownloadSOLBELOR = 6,
        Downloading = 7,
        DownloadComplete = 8,
        Ready = 9,
        PrepareForDownload = 10,
        
        /// <summary>
        /// This value is set apart from the sequence, so members added later as 11, 12 and so on
        /// leave it unchanged.
        /// </summary>
        MustBePurged = 100,
        Downloaded = DownloadComplete
    }

    public enum FileStatusOld_In
    {
        Registrado = 0,
        Incompleto = 1,
        Enviando = 2,
        Verificando = 3,
        Completo = 4
    }

    public enum FileStatusOld_Out
    {
        Completo = 0,
        PendienteDescarga = 1
    }

    /// <summary>
    /// Archivos soportados
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Any is 0, so an unset FileType field reads as Any.
        /// </summary>
        Any = 0,
        /// <summary>
        /// Comunicacion
        /// </summary>
        Config = 1,
        Solbelor = 2,
        Skin = 3,
        Message = 4,
        Broadcast=5,
        FileNameDonwload=6,
        Configuration = Config,
        MessageFile = Message,
        BroadcastFile = Broadcast,
        Output = 7,
        SignedFile = 8,
        InFile = 9,
        InMessage = 10,
        PreDownloadFile = 11
    }

    /// <summary>
    /// Members have no explicit values and are numbered 0 to 17 by position, so inserting or
    /// reordering members changes the number of every member after them.
    /// </summary>
    public enum DBModule
    {
        ApplicationAdmin,
        GroupAdmin,
        InboxAdmin,
        GroupInboxAdmin,
        FileExtensionAdmin,
        CertificateIssuerAdmin,
        ApplicationCertificateIssuerAdmin,
        ConfigurationAdmin,
        ModuleAdmin,
        LoginUser,
        WebServiceAdmin,
        UserAdmin,
        InsertServicesAdmin,
        ServiceMonitorAdmin,
        ServerAdmin,
        Dashboard,
        FaqAdmin,
        FaqCliente
    }

    /// <summary>
    /// The numbering is by position, as in DBModule, so a new member belongs at the end.
    /// </summary>
    public enum DBOperation
    {
        Insert,
        Select,
        Update,
        Delete,
        Get,
        Generic
    }

    /// <summary>
    /// Tipo de ubicaciones de servidores
    /// </summary>
    public enum LocationType
    {
        /// <summary>
        /// These are explicit values that are neither contiguous nor ordered, so an arithmetic or
        /// range check on them does not work.
        /// </summary>
        None = 32,
        SOLBELOR = 86,
        PKI = 80
    }

    /// <summary>
    /// Resultado del inicio de sesión
    /// </summary>
    public enum LoginResult
    {
        /// <summary>
        /// No verificado
        /// </summary>
        NotVerified = -1,
        /// <summary>
        /// Inbox no encontrado
        /// </summary>
        UserNotFound = 0,
        /// <summary>
        /// Password inválido
        /// </summary>
        InvalidPassword = 1,
        /// <summary>
        /// Inbox inactivo
        /// </summary>
        UserInactive = 2,
        /// <summary>
        /// OK
        /// </summary>
        Ok = 3,
        /// <summary>
        /// Error inesperado
        /// </summary>
        UnknownError = 4,
        /// <summary>
        /// Capacidad del disco se agotó
        /// </summary>
        BandwidthFailure = 5,
        /// <summary>
        /// Aprobado
        /// </summary>
        Approved = 6,
        /// <summary>
        /// Desaprobado
        /// </summary>
        Disapproved = 7,
        /// <summary>
        /// Pendiente
        /// </summary>
        WaitingForApproving = 8,
        /// <summary>
        /// Sin conexión a Internet
        /// </summary>
        WithoutConnection = 9,
        /// <summary>
        /// Time out
        /// </summary>
        TimeoutOccurred = 10,
        /// <summary>
        /// Inbox no pertenece a la aplicación actual
        /// </summary>
        WithoutInbox = 11,
        /// <summary>
        /// idApplication no encontrado
        /// </summary>
        idApplication = 12,
        Successful = Ok,
        IncorrectLoginCredentials = InvalidPassword,
        ConnectionFailed = WithoutConnection,
        OperationTimeout = TimeoutOccurred,
        Failed = UnknownError,
        QuotaExceeded = 13
    }

    /// <summary>
    /// Error is -1, so default(MessageType) is Warning.
    /// </summary>
    public enum MessageType
    {
        Error = -1,
        Warning = 0,
        Information = 1,
        Info = Information,
        Normal = Information,
        Exception = Error,
        SolbelorException = Error,
        Message = 2,
        SolbelorDebug = 3
    }
    
    /// <summary>
    /// Operation types
    /// </summary>
    public enum OperationType
    {
        Upload = 0,
        Download = 1,
        UploadSign = 2,
        DownloadSign = 3        
    }

    /// <summary>
    /// The numbering is implicit, so Preparing is 0 and is also the default value.
    /// </summary>
    public enum PrepareDownloadStatusEnum
    {
        Preparing,
        Ready,
        Error,
        Success = Ready,
        Fail = Error
    }

    public enum ProcessAction
    {
        Start = 0,
        Pause = 1,
        Continue = 2,
        Finish = 3,
        Abort = 4,
        Cancel = 5,
        Stopped = 6,
        RESTART_PROCESS = Start,
        PAUSE_PROCESS = Pause,
        RESUME_PROCESS = Continue,
        CANCEL_ALL_PROCESS = Abort,
        CANCEL_PROCESS = Cancel,
        Stop = Abort,
        REMOVE_FROM_DISPLAY = 7,
        Init = 8,
        Ready = 9,
        Close = 10,
        Login = 11
    }

    /// <summary>
    /// Tipo de sesiones de usuarios
    /// </summary>
    public enum RequestType
    {
        /// <summary>
        /// These values are explicit and not sequential, so casting any other integer gives an
        /// unnamed value that Enum.IsDefined rejects.
        /// </summary>
        None = 32,
        Cliente = 67,
        Server = 83,
        DownloadComplete = 68,
        Signature = 70
    }

    /// <summary>
    /// The numbering is implicit, so Success is 0 and is also the default. An unset result
    /// therefore reads as success.
    /// </summary>
    public enum ServerCertificateValidationResultEnum
    {
        /// <summary>
        /// Certificado fue válidado correctamente
        /// </summary>
        Success,
        /// <summary>
        /// Entidad emisora no es del host correcto
        /// </summary>
        InvalidIssuer,
        /// <summary>
        /// Certificado vencido, rebocado o no existe en el servidor
        /// </summary>
        CertificateExpiredOrRevocated,
        /// <summary>
        /// Error desconocido
        /// </summary>
        UnknownError,
        Ok = Success,
        InvalidCertificate = CertificateExpiredOrRevocated
    }

    /// <summary>
    /// No member is 0, so a default value matches none of the processes.
    /// </summary>
    public enum ServerProcess
    {
        Out = 1,
        OutSign = 2,
        InSign = 3
    }

    /// <summary>
    /// Tipos de servidor
    /// </summary>
    public enum ServerType
    {
        /// <summary>
        /// Solbelor Principal
        /// </summary>
        MasterSolbelor = 1,
        /// <summary>
        /// Solbelor replica
        /// </summary>
        SlaveSolbelor = 2,
        /// <summary>
        /// PKI Principal
        /// </summary>
        MasterPKI = 3,
        /// <summary>
        /// PKI replica
        /// </summary>
        SlavePKI = 4   
    }

    public enum SkinType
    { 
        Background = 1,
        Logo = 2,
        Icon = 3        
    }

    /// <summary>
    /// Inactivo is 0, so an unset Status reads as inactive.
    /// </summary>
    public enum Status
    {
        Inactivo = 0,
        Activo = 1,
        Active = Activo,
        Inactive = Inactivo,
        Yes = Activo,
        Abierto = Activo,
        Cerrado = Inactivo
    }

    /// <summary>
    /// Tipo de stage de un archivo
    /// </summary>
    public enum StorageType
    {
        /// <summary>
        /// Nada
        /// </summary>
        None = 0,
        /// <summary>
        /// Pendiente en el header
        /// </summary>
        Header = 1,
        /// <summary>
        /// Pendiente en el temporal
        /// </summary>
        Temporal = 2,
        /// <summary>
        /// Store en Solbelor
        /// </summary>
        Storage = 3,
        /// <summary>
        /// Almacenaje off-line
        /// </summary>
        Archive = 4, 
        /// <summary>
        /// These values continue after Archive without a gap. A new stage takes 7.
        /// </summary>
        Offline = 5,
        Legacy = 6

    }

    /// <summary>
    /// Estado de una tarea
    /// </summary>
    public enum TaskState
    {
        /// <summary>
        /// Error is -1, so default(TaskState) is WithOutStart.
        /// </summary>
        Error = -1,
        /// <summary>
        /// Sin iniciar
        /// </summary>
        WithOutStart = 0,
        /// <summary>
        /// Procesando
        /// </summary>
        Processing = 1,
        /// <summary>
        /// Pausada
        /// </summary>
        Paused = 2,
        /// <summary>
        /// Completada
        /// </summary>
        Completed = 3,
        /// <summary>
        /// Terminada
        /// </summary>
        Ended = 4,
        /// <summary>
        /// Cancelado
        /// </summary>
        Canceled = 5,
        IN_PROGRESS = Processing,
        Running = Processing,
        InProcess = Processing,
        RESUMED = Processing,
        PAUSED = Paused,
        TASK_CANCELED = Canceled,
        TASK_ERROR = Error,
        TaskError = Error,
        Failure = Error,
        ErrorRuntime = Error,
        Done = Completed,
        TaskCompleted = Completed,
        TaskNone = WithOutStart,
        Accepted = 6,
        LostConnection = 7,
        ErrorStoped = 8,
        Paused_FinishedWithoutErrors = 9,
        Paused_FinishedWithErrors = 10
    }

    public enum UpdateDisplay
    {
        UpdateProgress = 0,
        UpdateTextPanel = 1,
        UpdateDescription = 2,
        UpdateError = 3,
        UPDATE_CURRENT_PROGRESS = UpdateProgress,
        UPDATE_SHORTTEXT_DESCRIPTION = UpdateTextPanel,
        UPDATE_LIST_VIEW = UpdateDescription,
        UPDATE_ALL = 4,
        Unknown = 5
    }
}
