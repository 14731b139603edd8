namespace SOLBELOR.WsClientLibrary.SolbelorExternalInterfaceClient {
    using System.Runtime.Serialization;
    using SOLBELOR.RequestResponseManager;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SolbelorExternalInterfaceClient : System.ServiceModel.ClientBase<ISolbelorExternalInterface>, ISolbelorExternalInterface {
        
        public SolbelorExternalInterfaceClient() {
        }
        
        public SolbelorExternalInterfaceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SolbelorExternalInterfaceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SolbelorExternalInterfaceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SolbelorExternalInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TestBandWidthResponse TestBandWidth(TestBandWidthRequest req) {
            return base.Channel.TestBandWidth(req);
        }
        
        public Response TestConnection(Request req) {
            return base.Channel.TestConnection(req);
        }
        
        public LoginResponse Login(LoginRequest req) {
            return base.Channel.Login(req);
        }
        
        public LoginResponse GetInbox(LoginRequest req) {
            return base.Channel.GetInbox(req);
        }
        
        public LogoutResponse Logout(LogoutRequest req) {
            return base.Channel.Logout(req);
        }
        
        public RegisterFileResponse RegisterFile(RegisterFileRequest req) {
            return base.Channel.RegisterFile(req);
        }
        
        public SendBlockResponse SendBlock(SendBlockRequest req) {
            return base.Channel.SendBlock(req);
        }
        
        public GetFileHeaderResponse DeleteFileHeader(GetFileHeaderRequest req) {
            return base.Channel.DeleteFileHeader(req);
        }
        
        public TransferCompleteResponse TransferComplete(TransferCompleteRequest req) {
            return base.Channel.TransferComplete(req);
        }
        
        public GetFileBlockResponse GetBlockFileDataTransfer(GetFileBlockRequest req) {
            return base.Channel.GetBlockFileDataTransfer(req);
        }
        
        public PendingFilesResponse PendingFiles(PendingFilesRequest req) {
            return base.Channel.PendingFiles(req);
        }
        
        public GetConfigResponse GetConfigByInboxAndLogin(GetConfigRequest req) {
            return base.Channel.GetConfigByInboxAndLogin(req);
        }
        
        public PrepareDownloadResponse PrepareDownload(PrepareDownloadRequest req) {
            return base.Channel.PrepareDownload(req);
        }
        
        public DownloadCompleteResponse DownloadComplete(DownloadCompleteRequest req) {
            return base.Channel.DownloadComplete(req);
        }
        
        public GetDateOnServer GetDateOnServer(GetDateOnServerRequest req) {
            return base.Channel.GetDateOnServer(req);
        }
        
        public GetApplicationsResponse GetApplications(GetApplicationsRequest req) {
            return base.Channel.GetApplications(req);
        }
        
        public CheckVersionResponse CheckVersion(CheckVersionRequest req) {
            return base.Channel.CheckVersion(req);
        }
    }

    /// <summary>
    /// Enumerable that indicates if a request of download are prepared to the
    /// client download beginning.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="PrepareDownloadStatusEnum", Namespace="http://schemas.datacontract.org/2004/07/SOLBELOR.CommonLibrary")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum PrepareDownloadStatusEnum : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Preparing = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ready = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
    }

    /// <summary>
    /// Enumerable that specify the type of a file, the types are: config, solbelor,
    /// skin and message.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="FileType", Namespace="http://schemas.datacontract.org/2004/07/SOLBELOR.CommonLibrary")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum FileType : int {
        
        /// <summary>
        /// For any type of file.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Any = 0,
        
        /// <summary>
        /// For configuration type files.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Config = 1,
        
        /// <summary>
        /// For application type files.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Solbelor = 2,
        
        /// <summary>
        /// For skin type files.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Skin = 3,
        
        /// <summary>
        /// For message type files.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Message = 4,
        
        /// <summary>
        /// For broadcast message type files.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Broadcast = 5,
    }

    /// <summary>
    /// Enumerable that specify the status of a file.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="FileStatus", Namespace="http://schemas.datacontract.org/2004/07/SOLBELOR.CommonLibrary")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum FileStatus : int {
        
        /// <summary>
        /// Indicates that file are pending.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 1,
        
        /// <summary>
        /// Indicates that an file was transferred.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TransferComplete = 2,
        
        /// <summary>
        /// Indicates that an file are processing.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Processing = 3,
        
        /// <summary>
        /// Indicates that an file processing are completed.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Complete = 4,
        
        /// <summary>
        /// Indicates that an file processing with error.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 5,
        
        /// <summary>
        /// Indicates that an file of skin requires download of solbelor.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadSOLBELOR = 6,
        
        /// <summary>
        /// Indicates that an file are downloading.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Downloading = 7,
        
        /// <summary>
        /// Indicates that an file download are completed.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DownloadComplete = 8,
        
        /// <summary>
        /// Indicates that an file are ready.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ready = 9,
        
        /// <summary>
        /// Indicates that an file requires prepare to download.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrepareForDownload = 10,
        
        /// <summary>
        /// Indicates that an file must be purged.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MustBePurged = 100,
    }

    /// <summary>
    /// Enumerable that define the status of the login operation.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="LoginResult", Namespace="http://schemas.datacontract.org/2004/07/SOLBELOR.CommonLibrary")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum LoginResult : int {
        
        /// <summary>
        /// Indicates that the login operation was not authenticated.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotVerified = -1,
        
        /// <summary>
        /// Indicates that user was not found.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserNotFound = 0,
        
        /// <summary>
        /// Indicates that user typed an incorrect password.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidPassword = 1,
        
        /// <summary>
        /// Indicates that user is inactive.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserInactive = 2,
        
        /// <summary>
        /// Indicates that user typed a correct password.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 3,
        
        /// <summary>
        /// Indicates that system failed during WebService processing.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnknownError = 4,
        
        /// <summary>
        /// Indicates that the external client did not reach the desired
        /// bandwidth in test.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BandwidthFailure = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Approved = 6,
        
        /// <summary>
        /// Indicates that the SOLBELOR of the user has been disapproved.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Disapproved = 7,
        
        /// <summary>
        /// Indicates that the SOLBELOR of the user is waiting to be approved.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitingForApproving = 8,
        
        /// <summary>
        /// Indicates that the client does not have Internet connection.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WithoutConnection = 9,
        
        /// <summary>
        /// Indicates that a maximum connection times was reached.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeoutOccurred = 10,
        
        /// <summary>
        /// Indicates that the inbox is wrong or does not exist.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WithoutInbox = 11,
        
        /// <summary>
        /// Indicates that the application used to connect´s not activated
        /// by this inbox.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        idApplication = 12,
    }

    /// <summary>
    /// Enumerable that specify if a request was created by client, server or
    /// is a response.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestType", Namespace="http://schemas.datacontract.org/2004/07/SOLBELOR.CommonLibrary")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum RequestType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 32,
        
        /// <summary>
        /// Indicates that the response was created by external‐client
        /// application.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cliente = 67,
        
        /// <summary>
        /// Indicates that the request or response was created by external server.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Server = 83,
    }
}
