namespace SOLBELOR.WsClientLibrary.SolbelorExternalInterfaceClient {
    using SOLBELOR.RequestResponseManager;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SolbelorExternalInterfaceClient.ISolbelorExternalInterface")]
    public interface ISolbelorExternalInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/TestBandWidth", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/TestBandWidthResponse")]
        TestBandWidthResponse TestBandWidth(TestBandWidthRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/TestConnection", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/TestConnectionResponse")]
        Response TestConnection(Request req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/Login", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/LoginResponse")]
        LoginResponse Login(LoginRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/GetInbox", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/GetInboxResponse")]
        LoginResponse GetInbox(LoginRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/Logout", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/LogoutResponse")]
        LogoutResponse Logout(LogoutRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/RegisterFile", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/RegisterFileResponse")]
        RegisterFileResponse RegisterFile(RegisterFileRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/SendBlock", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/SendBlockResponse")]
        SendBlockResponse SendBlock(SendBlockRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/DeleteFileHeader", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/DeleteFileHeaderResponse")]
        GetFileHeaderResponse DeleteFileHeader(GetFileHeaderRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/TransferComplete", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/TransferCompleteResponse")]
        TransferCompleteResponse TransferComplete(TransferCompleteRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/GetBlockFileDataTransfer", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/GetBlockFileDataTransferResponse")]
        GetFileBlockResponse GetBlockFileDataTransfer(GetFileBlockRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/PendingFiles", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/PendingFilesResponse")]
        PendingFilesResponse PendingFiles(PendingFilesRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/GetConfigByInboxAndLogin", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/GetConfigByInboxAndLoginResponse")]
        GetConfigResponse GetConfigByInboxAndLogin(GetConfigRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/PrepareDownload", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/PrepareDownloadResponse")]
        PrepareDownloadResponse PrepareDownload(PrepareDownloadRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/DownloadComplete", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/DownloadCompleteResponse")]
        DownloadCompleteResponse DownloadComplete(DownloadCompleteRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/GetDateOnServer", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/GetDateOnServerResponse")]
        GetDateOnServer GetDateOnServer(GetDateOnServerRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/GetApplications", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/GetApplicationsResponse")]
        GetApplicationsResponse GetApplications(GetApplicationsRequest req);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbelorExternalInterface/CheckVersion", ReplyAction="http://tempuri.org/ISolbelorExternalInterface/CheckVersionResponse")]
        CheckVersionResponse CheckVersion(CheckVersionRequest req);
    }
}
