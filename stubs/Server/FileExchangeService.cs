// Stand-in for the file-exchange server that can't be had (see README): the operations of
// ISolbelorExternalInterface that the client calls, each doing its work on the data folder.
// Uploads are kept as blocks in work/uploads/<file header>/ until TransferComplete assembles them
// into the inbox's received/ folder; files in an inbox's outbox/ become pending downloads, listed
// in work/downloads.xml and prepared (encrypted as the client decrypts them) in work/downloads/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CryptoManager;
using SOLBELOR.DataLayer;
using SOLBELOR.RequestResponseManager;

namespace SOLBELOR.StandInServer
{
    public class FileExchangeService
    {
        private readonly ServerData _data;
        private readonly string _keyDefault;
        private readonly string _vectorDefault;
        private readonly object _sync = new object();
        private readonly HashSet<int> _signedIn = new HashSet<int>();
        private readonly Random _random = new Random();

        public FileExchangeService(ServerData data, string keyDefault, string vectorDefault)
        {
            _data = data;
            _keyDefault = keyDefault;
            _vectorDefault = vectorDefault;
        }

        #region Connection, sign-in and lists

        public Response TestConnection(Request req)
        {
            _data.LoadUsers();
            return Log("TestConnection", new Response());
        }

        public TestBandWidthResponse TestBandWidth(TestBandWidthRequest req)
        {
            TestBandWidthResponse response = new TestBandWidthResponse();
            if (req.TestUpload)
            {
                if (req.UploadData == null)
                    return Fail(response, "BANDWIDTH", "No se recibieron datos de prueba.");
            }
            else
            {
                if (req.DownloadFileSize < 0)
                    return Fail(response, "BANDWIDTH", "Tamaño de descarga inválido.");
                response.DownloadData = new byte[req.DownloadFileSize];
                lock (_random) _random.NextBytes(response.DownloadData);
            }
            return Log("TestBandWidth " + (req.TestUpload ? "up " + req.UploadData.Length : "down " + req.DownloadFileSize), response);
        }

        public LoginResponse Login(LoginRequest req)
        {
            LoginResponse response = new LoginResponse();
            ApplicationInfo application = _data.LoadApplications()
                .FirstOrDefault(a => a.Active && (Same(a.Alias, req.Application) || Same(a.Name, req.Application)));
            UserInfo user = _data.LoadUsers().FirstOrDefault(u => Same(u.Login, req.LoginName));

            if (user == null)
                response.LoginResult = LoginResult.UserNotFound;
            else if (!user.Active)
                response.LoginResult = LoginResult.UserInactive;
            else if (!string.Equals(CryptoHelper.GetHashBuffer(user.Password), req.HashedPassword, StringComparison.OrdinalIgnoreCase))
                response.LoginResult = LoginResult.InvalidPassword;
            else if (application == null)
                response.LoginResult = LoginResult.idApplication;
            else if (application.Id != user.ApplicationId)
                response.LoginResult = LoginResult.WithoutInbox;
            else
            {
                response.LoginResult = LoginResult.Ok;
                FillLogin(response, user);
                lock (_sync) _signedIn.Add(user.Id);
            }
            return Log("Login " + req.LoginName + ": " + response.LoginResult, response);
        }

        public LoginResponse GetInbox(LoginRequest req)
        {
            LoginResponse response = new LoginResponse();
            UserInfo user = _data.FindUser(req.IdLogin);
            if (user == null || !IsSignedIn(user.Id))
                return Fail(response, "SESSION", "Sesión no iniciada.");
            FillLogin(response, user);
            return Log("GetInbox " + user.Login + ": " + response.InboxInfo.Count, response);
        }

        public LogoutResponse Logout(LogoutRequest req)
        {
            int idLogin = req.ServReq == null ? -1 : req.ServReq.IdLogin;
            bool removed;
            lock (_sync) removed = _signedIn.Remove(idLogin);
            return Log("Logout " + idLogin + (removed ? "" : " (not signed in)"), new LogoutResponse());
        }

        public GetApplicationsResponse GetApplications(GetApplicationsRequest req)
        {
            GetApplicationsResponse response = new GetApplicationsResponse();
            response.ApplicationList = _data.LoadApplications().Select(a => new TableApplicationVO
            {
                IdApplication = a.Id,
                Application = a.Name,
                Alias = a.Alias,
                Active = a.Active
            }).ToList();
            return Log("GetApplications: " + response.ApplicationList.Count, response);
        }

        public CheckVersionResponse CheckVersion(CheckVersionRequest req)
        {
            CheckVersionResponse response = new CheckVersionResponse();
            response.Version = _data.LoadVersion();
            return Log("CheckVersion " + req.InstallerFileName + ": " + response.Version, response);
        }

        public GetDateOnServer GetDateOnServer(GetDateOnServerRequest req)
        {
            return Log("GetDateOnServer", new GetDateOnServer { DateOnServer = DateTime.Now });
        }

        public GetConfigResponse GetConfigByInboxAndLogin(GetConfigRequest req)
        {
            GetConfigResponse response = new GetConfigResponse();
            InboxInfo inbox;
            string error = CheckInbox(req.pIdLogin, req.pIdInbox, out inbox);
            if (error != null)
                return Fail(response, "SESSION", error);
            // The inbox's config.xml, when it changed after the date the client already has.
            string file = Path.Combine(_data.InboxFolder(inbox, ""), "config.xml");
            if (File.Exists(file) && File.GetLastWriteTime(file) > req.pFirstDate)
                response.XmlConfig = File.ReadAllBytes(file);
            return Log("GetConfigByInboxAndLogin " + inbox.Name + ": " + (response.XmlConfig == null ? "nothing newer" : "config.xml"), response);
        }

        private void FillLogin(LoginResponse response, UserInfo user)
        {
            ApplicationInfo application = _data.LoadApplications().FirstOrDefault(a => a.Id == user.ApplicationId);
            response.IdLogin = user.Id;
            response.CertificateSerialNumber = user.CertificateSerialNumber;
            response.CertificateValidFrom = user.CertificateValidFrom;
            response.CertificateValidUntil = user.CertificateValidUntil;
            response.InboxInfo = user.Inboxes.Select(i => new InboxData
            {
                InboxId = i.Id,
                InboxName = i.Name,
                InboxKey = i.Key,
                InboxVector = i.Vector,
                active = i.Active,
                applicationId = user.ApplicationId,
                applicationName = application == null ? null : application.Name
            }).ToList();
        }

        #endregion

        #region Uploads

        public RegisterFileResponse RegisterFile(RegisterFileRequest req)
        {
            RegisterFileResponse response = new RegisterFileResponse();
            InboxInfo inbox;
            string error = CheckInbox(req.ServReq, out inbox);
            if (error != null)
                return Fail(response, "SESSION", error);
            if (string.IsNullOrEmpty(req.FileName) || req.FileName != Path.GetFileName(req.FileName))
                return Fail(response, "FILE", "Nombre de archivo inválido.");

            response.IdFileHeader = Guid.NewGuid();
            lock (_sync)
            {
                string folder = UploadFolder(response.IdFileHeader);
                Directory.CreateDirectory(folder);
                new XElement("upload",
                    new XAttribute("inbox", inbox.Id),
                    new XAttribute("login", inbox.Owner.Id),
                    new XAttribute("application", req.IdApplication),
                    new XAttribute("fileExtension", req.IdFileExtension),
                    new XAttribute("fileName", req.FileName),
                    new XAttribute("fileSize", req.FileSize),
                    new XAttribute("blockCount", req.BlockCount),
                    new XAttribute("fileHash", req.FileHash ?? string.Empty),
                    new XAttribute("fileType", req.FileType),
                    new XAttribute("completed", false)).Save(Path.Combine(folder, "header.xml"));
            }
            return Log("RegisterFile " + inbox.Name + " " + req.FileName + " (" + req.FileSize + " bytes): " + response.IdFileHeader, response);
        }

        public SendBlockResponse SendBlock(SendBlockRequest req)
        {
            SendBlockResponse response = new SendBlockResponse();
            lock (_sync)
            {
                XElement header;
                string error = LoadUpload(req.ServReq, req.IdFileHeader, out header);
                if (error != null)
                    return Fail(response, "FILE", error);
                if ((bool)header.Attribute("completed"))
                    return Fail(response, "FILE", "El archivo ya fue recibido.");
                if (req.BlockNumber < 1 || req.BlockData == null || req.BlockData.Length != req.BlockSize)
                    return Fail(response, "BLOCK", "Bloque inválido.");
                if (!string.Equals(CryptoHelper.GetHashBuffer(req.BlockData), req.BlockHash, StringComparison.OrdinalIgnoreCase))
                    return Fail(response, "HASH", "El hash del bloque no coincide.");
                // Block numbers are 1-based; a block sent again replaces the one stored.
                File.WriteAllBytes(BlockFile(req.IdFileHeader, req.BlockNumber), req.BlockData);
            }
            return Log("SendBlock " + req.IdFileHeader + " #" + req.BlockNumber + " (" + req.BlockSize + " bytes)", response);
        }

        public TransferCompleteResponse TransferComplete(TransferCompleteRequest req)
        {
            TransferCompleteResponse response = new TransferCompleteResponse();
            lock (_sync)
            {
                XElement header;
                string error = LoadUpload(req.ServReq, req.IdFileHeader, out header);
                if (error != null)
                    return Fail(response, "FILE", error);
                if ((bool)header.Attribute("completed"))
                {
                    response.ReceivedSucessfully = true;
                    return Log("TransferComplete " + req.IdFileHeader + ": already received", response);
                }

                // The blocks 1, 2, ... in order: the hash of their concatenated hashes must be the
                // client's, and their sizes must add up to the registered size.
                List<string> blocks = new List<string>();
                for (int n = 1; File.Exists(BlockFile(req.IdFileHeader, n)); n++)
                    blocks.Add(BlockFile(req.IdFileHeader, n));
                StringBuilder hashes = new StringBuilder();
                long size = 0;
                foreach (string block in blocks)
                {
                    byte[] data = File.ReadAllBytes(block);
                    hashes.Append(CryptoHelper.GetHashBuffer(data));
                    size += data.Length;
                }
                bool hashOk = string.Equals(CryptoHelper.GetHashBuffer(hashes.ToString()), req.AllBlocksHash, StringComparison.OrdinalIgnoreCase);
                if (!hashOk || size != (long)header.Attribute("fileSize"))
                {
                    // The client sends every block again; start from none.
                    foreach (string block in blocks)
                        File.Delete(block);
                    response.ReceivedSucessfully = false;
                    return Log("TransferComplete " + req.IdFileHeader + ": " + (hashOk ? "size" : "hash") + " mismatch", response);
                }

                InboxInfo inbox = _data.FindInbox((int)header.Attribute("inbox"));
                string target = Path.Combine(_data.InboxFolder(inbox, "received"), (string)header.Attribute("fileName"));
                using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                {
                    foreach (string block in blocks)
                    {
                        byte[] data = File.ReadAllBytes(block);
                        output.Write(data, 0, data.Length);
                    }
                }
                foreach (string block in blocks)
                    File.Delete(block);
                header.SetAttributeValue("completed", true);
                header.Save(Path.Combine(UploadFolder(req.IdFileHeader), "header.xml"));
                response.ReceivedSucessfully = true;
                return Log("TransferComplete " + req.IdFileHeader + ": received " + target, response);
            }
        }

        public GetFileHeaderResponse DeleteFileHeader(GetFileHeaderRequest req)
        {
            GetFileHeaderResponse response = new GetFileHeaderResponse();
            lock (_sync)
            {
                XElement header;
                string error = LoadUpload(req.ServReq, req.idFileHeader, out header);
                if (error != null)
                    return Fail(response, "FILE", error);
                Directory.Delete(UploadFolder(req.idFileHeader), true);
            }
            return Log("DeleteFileHeader " + req.idFileHeader, response);
        }

        private string UploadFolder(Guid idFileHeader)
        {
            return Path.Combine(_data.WorkFolder, "uploads", idFileHeader.ToString());
        }

        private string BlockFile(Guid idFileHeader, int blockNumber)
        {
            return Path.Combine(UploadFolder(idFileHeader), blockNumber + ".block");
        }

        private string LoadUpload(ServiceCommonRequest servReq, Guid idFileHeader, out XElement header)
        {
            header = null;
            InboxInfo inbox;
            string error = CheckInbox(servReq, out inbox);
            if (error != null)
                return error;
            string file = Path.Combine(UploadFolder(idFileHeader), "header.xml");
            if (!File.Exists(file))
                return "Archivo no registrado: " + idFileHeader;
            header = XElement.Load(file);
            if ((int)header.Attribute("inbox") != inbox.Id)
                return "El archivo no pertenece al buzón.";
            return null;
        }

        #endregion

        #region Downloads

        public PendingFilesResponse PendingFiles(PendingFilesRequest req)
        {
            PendingFilesResponse response = new PendingFilesResponse();
            InboxInfo inbox;
            string error = CheckInbox(req.ServReq, out inbox);
            if (error == null && !string.IsNullOrEmpty(req.Inbox) && !Same(req.Inbox, inbox.Name))
                inbox = inbox.Owner.Inboxes.FirstOrDefault(i => Same(i.Name, req.Inbox));
            if (error == null && inbox == null)
                error = "El buzón no pertenece al usuario.";
            if (error != null)
                return Fail(response, "SESSION", error);

            response.PendingFilesList = new Dictionary<Guid, PendingFile>();
            lock (_sync)
            {
                XElement downloads = LoadDownloads();
                string outbox = _data.InboxFolder(inbox, "outbox");
                List<XElement> entries = downloads.Elements("download").Where(d => (int)d.Attribute("inbox") == inbox.Id).ToList();

                // A file that was taken out of the outbox by hand is no longer pending.
                foreach (XElement entry in entries.Where(d => !File.Exists(Path.Combine(outbox, (string)d.Attribute("source")))).ToList())
                {
                    entries.Remove(entry);
                    entry.Remove();
                    File.Delete(PreparedFile((long)entry.Attribute("id")));
                }

                // outbox/<file type>/<module>/<file>: each new file becomes a download request.
                foreach (string typeFolder in Directory.GetDirectories(outbox))
                {
                    FileType fileType;
                    if (!Enum.TryParse(Path.GetFileName(typeFolder), true, out fileType))
                    {
                        Console.WriteLine("{0:HH:mm:ss} skipped folder {1}: not a file type", DateTime.Now, typeFolder);
                        continue;
                    }
                    foreach (string moduleFolder in Directory.GetDirectories(typeFolder))
                    {
                        foreach (string file in Directory.GetFiles(moduleFolder))
                        {
                            string source = file.Substring(outbox.Length).TrimStart(Path.DirectorySeparatorChar);
                            if (entries.Any(d => (string)d.Attribute("source") == source))
                                continue;
                            // No id is given twice, as a server's table would not: the last one stays on the root.
                            long id = (long?)downloads.Attribute("lastId") + 1 ?? 1;
                            downloads.SetAttributeValue("lastId", id);
                            XElement entry = new XElement("download",
                                new XAttribute("id", id),
                                new XAttribute("fileHeader", Guid.NewGuid()),
                                new XAttribute("inbox", inbox.Id),
                                new XAttribute("source", source),
                                new XAttribute("fileType", fileType),
                                new XAttribute("module", Path.GetFileName(moduleFolder)),
                                new XAttribute("blockSize", 0));
                            Prepare(entry, inbox);
                            downloads.Add(entry);
                            entries.Add(entry);
                        }
                    }
                }
                SaveDownloads(downloads);

                foreach (XElement entry in entries)
                {
                    PendingFile pending = new PendingFile
                    {
                        IdDownloadRequest = (long)entry.Attribute("id"),
                        IdFileHeader = (Guid)entry.Attribute("fileHeader"),
                        FileName = Path.GetFileName((string)entry.Attribute("source")),
                        FileSize = (long)entry.Attribute("size"),
                        FileHash = (string)entry.Attribute("hash"),
                        FileType = (FileType)Enum.Parse(typeof(FileType), (string)entry.Attribute("fileType")),
                        ModuleName = (string)entry.Attribute("module")
                    };
                    response.PendingFilesList.Add(pending.IdFileHeader, pending);
                }
            }
            return Log("PendingFiles " + inbox.Name + ": " + response.PendingFilesList.Count, response);
        }

        public PrepareDownloadResponse PrepareDownload(PrepareDownloadRequest req)
        {
            PrepareDownloadResponse response = new PrepareDownloadResponse();
            lock (_sync)
            {
                XElement downloads = LoadDownloads();
                XElement entry;
                InboxInfo inbox;
                string error = FindDownload(downloads, req.ServReq, req.IdDownloadRequest, req.IdFileHeader, out entry, out inbox);
                if (error == null && req.BlockSize <= 0)
                    error = "Tamaño de bloque inválido.";
                if (error != null)
                {
                    response.Status = PrepareDownloadStatusEnum.Error;
                    return Fail(response, "FILE", error);
                }
                if (!File.Exists(PreparedFile(req.IdDownloadRequest)))
                    Prepare(entry, inbox);
                entry.SetAttributeValue("blockSize", req.BlockSize);
                SaveDownloads(downloads);
                response.Status = PrepareDownloadStatusEnum.Ready;
            }
            return Log("PrepareDownload " + req.IdDownloadRequest + " blocks of " + req.BlockSize, response);
        }

        public GetFileBlockResponse GetBlockFileDataTransfer(GetFileBlockRequest req)
        {
            GetFileBlockResponse response = new GetFileBlockResponse();
            lock (_sync)
            {
                XElement entry;
                InboxInfo inbox;
                string error = FindDownload(LoadDownloads(), req.ServReq, req.IdDownloadRequest, req.IdFileHeader, out entry, out inbox);
                int blockSize = error == null ? (int)entry.Attribute("blockSize") : 0;
                if (error == null && blockSize <= 0)
                    error = "La descarga no fue preparada.";
                if (error == null && req.BlockNumber < 0)
                    error = "Bloque inválido.";
                if (error != null)
                    return Fail(response, "FILE", error);

                // Blocks are 0-based; the request after the last data block gets EndBlock.
                using (FileStream prepared = File.OpenRead(PreparedFile(req.IdDownloadRequest)))
                {
                    long offset = (long)req.BlockNumber * blockSize;
                    if (offset >= prepared.Length)
                        response.EndBlock = true;
                    else
                    {
                        byte[] data = new byte[Math.Min(blockSize, prepared.Length - offset)];
                        prepared.Seek(offset, SeekOrigin.Begin);
                        int read = 0;
                        while (read < data.Length)
                            read += prepared.Read(data, read, data.Length - read);
                        response.BlockData = data;
                        response.BlockHash = CryptoHelper.GetHashBuffer(data);
                    }
                }
            }
            return Log("GetBlockFileDataTransfer " + req.IdDownloadRequest + " #" + req.BlockNumber + (response.EndBlock ? " end" : ""), response);
        }

        public DownloadCompleteResponse DownloadComplete(DownloadCompleteRequest req)
        {
            DownloadCompleteResponse response = new DownloadCompleteResponse();
            string source;
            lock (_sync)
            {
                XElement downloads = LoadDownloads();
                XElement entry;
                InboxInfo inbox;
                string error = FindDownload(downloads, req.ServReq, req.IdRequestDownload, req.IdFileHeader, out entry, out inbox);
                if (error != null)
                    return Fail(response, "FILE", error);

                // The outbox file moves to delivered/, so it is no longer pending.
                source = (string)entry.Attribute("source");
                string target = Path.Combine(_data.InboxFolder(inbox, "delivered"), source);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                if (File.Exists(target))
                    File.Delete(target);
                File.Move(Path.Combine(_data.InboxFolder(inbox, "outbox"), source), target);
                File.Delete(PreparedFile(req.IdRequestDownload));
                entry.Remove();
                SaveDownloads(downloads);
            }
            return Log("DownloadComplete " + req.IdRequestDownload + " " + source + ": " + req.FileStatus, response);
        }

        /// <summary>
        /// Writes the bytes the client downloads for an outbox file, encrypted as the client
        /// decrypts them: Solbelor files with the inbox's key and vector, messages and broadcasts
        /// with the default key and vector (both then in Base64, as the client's file buffers
        /// read them), skins with the default key and vector without Base64 (the skin manager
        /// decrypts the stored bytes directly); other types as they are.
        /// </summary>
        private void Prepare(XElement entry, InboxInfo inbox)
        {
            FileType fileType = (FileType)Enum.Parse(typeof(FileType), (string)entry.Attribute("fileType"));
            byte[] data = File.ReadAllBytes(Path.Combine(_data.InboxFolder(inbox, "outbox"), (string)entry.Attribute("source")));
            switch (fileType)
            {
                case FileType.Solbelor:
                    data = Encoding.ASCII.GetBytes(Convert.ToBase64String(Encrypt(data, inbox.Key, inbox.Vector)));
                    break;
                case FileType.Message:
                case FileType.Broadcast:
                    data = Encoding.ASCII.GetBytes(Convert.ToBase64String(Encrypt(data, _keyDefault, _vectorDefault)));
                    break;
                case FileType.Skin:
                    data = Encrypt(data, _keyDefault, _vectorDefault);
                    break;
            }
            string prepared = PreparedFile((long)entry.Attribute("id"));
            Directory.CreateDirectory(Path.GetDirectoryName(prepared));
            File.WriteAllBytes(prepared, data);
            entry.SetAttributeValue("size", data.Length);
            entry.SetAttributeValue("hash", CryptoHelper.GetHashBuffer(data));
        }

        private static byte[] Encrypt(byte[] data, string key, string vector)
        {
            CryptoHelper crypto = new CryptoHelper(CryptoHelper.CryptoProvider.Rijndael) { Key = key, IV = vector };
            return crypto.CifrarDescifrarArchivo(data, CryptoHelper.CryptoAction.Encrypt);
        }

        private string FindDownload(XElement downloads, ServiceCommonRequest servReq, long idDownloadRequest, Guid idFileHeader, out XElement entry, out InboxInfo inbox)
        {
            entry = null;
            string error = CheckInbox(servReq, out inbox);
            if (error != null)
                return error;
            int idInbox = inbox.Id;
            entry = downloads.Elements("download").FirstOrDefault(d => (long)d.Attribute("id") == idDownloadRequest
                && (Guid)d.Attribute("fileHeader") == idFileHeader && (int)d.Attribute("inbox") == idInbox);
            return entry == null ? "Solicitud de descarga no encontrada: " + idDownloadRequest : null;
        }

        private string DownloadsFile
        {
            get { return Path.Combine(_data.WorkFolder, "downloads.xml"); }
        }

        private string PreparedFile(long idDownloadRequest)
        {
            return Path.Combine(_data.WorkFolder, "downloads", idDownloadRequest + ".bin");
        }

        private XElement LoadDownloads()
        {
            return File.Exists(DownloadsFile) ? XElement.Load(DownloadsFile) : new XElement("downloads");
        }

        private void SaveDownloads(XElement downloads)
        {
            Directory.CreateDirectory(_data.WorkFolder);
            downloads.Save(DownloadsFile);
        }

        #endregion

        #region Common

        private bool IsSignedIn(int idLogin)
        {
            lock (_sync) return _signedIn.Contains(idLogin);
        }

        private string CheckInbox(ServiceCommonRequest servReq, out InboxInfo inbox)
        {
            inbox = null;
            if (servReq == null)
                return "Sesión no iniciada.";
            return CheckInbox(servReq.IdLogin, servReq.IdInbox, out inbox);
        }

        /// <summary>
        /// The login must be signed in and own the inbox.
        /// </summary>
        private string CheckInbox(int idLogin, int idInbox, out InboxInfo inbox)
        {
            inbox = _data.FindInbox(idInbox);
            if (!IsSignedIn(idLogin))
                return "Sesión no iniciada.";
            if (inbox == null || inbox.Owner.Id != idLogin)
                return "El buzón no pertenece al usuario.";
            return null;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static T Fail<T>(T response, string code, string description) where T : Response
        {
            response.IsError = true;
            response.ErrorCode = code;
            response.ErrorDescription = description;
            response.ErrorException = new Exception(description);
            Console.WriteLine("{0:HH:mm:ss} {1}: {2}", DateTime.Now, typeof(T).Name, description);
            return response;
        }

        private static T Log<T>(string text, T response)
        {
            Console.WriteLine("{0:HH:mm:ss} {1}", DateTime.Now, text);
            return response;
        }

        #endregion
    }
}
