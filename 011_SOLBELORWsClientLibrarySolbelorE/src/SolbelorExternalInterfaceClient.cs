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
}
