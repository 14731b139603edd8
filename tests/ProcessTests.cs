/*
 * Runs the send and download processes of StartProcess end to end against a server launched from
 * SOLBELOR.StandInServer.exe on a free loopback port. ProcessFixture is built once for the class.
 * It recreates the local database, stores one login with module ENVIO, its extensions, validator
 * and folders, and puts a user certificate in the CurrentUser My store. It then fills the server's
 * outbox with one file of each download type and starts the server. Tests call EnsureStarted for
 * connected or alternate mode, then poll folders, the server's received inbox or the message list
 * until the expected result appears.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using SOLBELOR.ClientManager.Process;
using SOLBELOR.ClientManager.Skin;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CryptoManager;
using SOLBELOR.DataAccessLayer;
using SOLBELOR.LoginClientManager;
using Xunit;

namespace SOLBELOR.Tests
{
    /// <summary>
    /// The processes StartProcess runs for a signed-in login, against the stand-in server hosted
    /// here: a module ENVIO in a temporary root, the user's certificate made with openssl and put
    /// in the user's store with Mono's certmgr.
    /// </summary>
    public class ProcessFixture : IDisposable
    {
        /// <summary>
        /// The same ids are written both to the local database and to the server's applications.xml
        /// and users.xml, so the two sides agree on application, login and inbox.
        /// </summary>
        public const int IdLogin = 801, IdInbox = 811, IdConfig = 821, IdApp = 831, IdModule = 841;
        /// <summary>
        /// Certificate files, server data, client folders, temporary packs and the copied server
        /// program all live under this root, so Dispose removes them with one recursive delete.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "process-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string ServerRoot;
        /// <summary>
        /// Filled by the NewMessagesEvent handler, which locks the list while it adds to it.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Unique to this run. It is written into the message and skin packages, so a test can tell
        /// this run's result from an older stored one.
        /// </summary>
        public readonly string RunId = Guid.NewGuid().ToString("N");
        public LoginHeader Login;
        public X509Certificate2 Certificate;
        private Process _server;

        public ProcessFixture()
        {
            ServerRoot = Path.Combine(Root, "server");
            // Must run before StoreLogin, which stores the certificate's serial number.
            MakeCertificate();
            // Port 0 lets the system pick a free port, which is read and then released so that the
            // server can bind to it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            StoreLogin("http://127.0.0.1:" + port + "/SolbelorExternalInterface.svc");
            // Subscribed before the processes start, so a message raised on the first poll still
            // reaches Messages.
            StartProcess.Singleton.EventList.GetValue(EventType.NewMessagesEvent).NewMessages += m => { lock (Messages) Messages.AddRange(m); };
            // Waiting downloads, so the first poll of the server takes them all.
            PutOutbox("Solbelor", "recibido.xml", Pack(Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><a>recibido</a>"), true));
            // The message is ISO-8859-1 text that is compressed but not signed, unlike the
            // Solbelor file above, which Pack signs and compresses.
            PutOutbox("Message", "aviso.txt", Encoding.GetEncoding("ISO-8859-1").GetBytes("Aviso " + RunId).Compress());
            PutOutbox("Broadcast", "noticias.zip", Zip("noticia.txt", "contenido"));
            // The archive entry holds RunId, which SkinPackageIsStoredAndLoadedBack later expects
            // to find on disk.
            PutOutbox("Skin", "tema-20240101_1200.zip", Zip("fondo.Background", RunId));
            StartServer(port);
        }

        public string Folder(string name)
        {
            // Folder("") gives the client root itself, which StoreLogin stores as the login's
            // root.
            return Path.Combine(Root, "client", name);
        }

        private void MakeCertificate()
        {
            string dir = Path.Combine(Root, "cert");
            Directory.CreateDirectory(dir);
            // Mono's store hands on no private key with a value that begins with a zero byte (about
            // one key in thirty), so such a key is made again.
            while (true)
            {
                // Each try makes a new key and self-signed certificate, a DER copy for certmgr
                // -add, and a PFX with SHA1 and 3DES protection for certmgr -importKey.
                Run("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout k.pem -out c.pem -days 30 -subj /CN=SolbelorTest", dir);
                Run("openssl", "x509 -in c.pem -outform DER -out c.cer", dir);
                Run("openssl", "pkcs12 -export -in c.pem -inkey k.pem -out c.pfx -passout pass:x -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1", dir);
                Run("certmgr", "-add -c My c.cer", dir);
                Run("certmgr", "-importKey -c -p x My c.pfx", dir);
                Certificate = new X509Certificate2(Path.Combine(dir, "c.cer"));
                using (X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
                {
                    store.Open(OpenFlags.ReadWrite);
                    // The stored copy is found by thumbprint. If it has no private key, the
                    // certificate is removed and the loop makes a new one.
                    if (store.Certificates.Find(X509FindType.FindByThumbprint, Certificate.Thumbprint, false)[0].HasPrivateKey)
                        return;
                    store.Remove(Certificate);
                }
            }
        }

        private static void Run(string file, string args, string dir)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // The assertion message names the command and arguments that failed.
                Assert.True(p.ExitCode == 0, file + " " + args);
            }
        }

        private void StartServer(int port)
        {
            Directory.CreateDirectory(ServerRoot);
            // Version, one application and one user with one inbox, using the ids, login and
            // password stored locally by StoreLogin.
            File.WriteAllText(Path.Combine(ServerRoot, "version.txt"), "1.0.0.0");
            File.WriteAllText(Path.Combine(ServerRoot, "applications.xml"), "<applications><application id='" + IdApp + "' name='PRUEBA' alias='PRUEBA' /></applications>");
            File.WriteAllText(Path.Combine(ServerRoot, "users.xml"), "<users><user id='" + IdLogin + "' login='proceso' password='clave' application='" + IdApp + "'>" +
                "<inbox id='" + IdInbox + "' name='BUZONP' key='clave-buzon' vector='vector-buzon' /></user></users>");
            string exe = Path.Combine(Root, "SOLBELOR.StandInServer.exe");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SOLBELOR.StandInServer.exe"), exe);
            // The server gets TaskProperties.KeyDefault and VectorDefault, so it shares the
            // client's default key and vector.
            File.WriteAllText(exe + ".config", "<configuration><appSettings><add key='Address' value='http://127.0.0.1:" + port + "/' />" +
                "<add key='DataFolder' value='" + ServerRoot + "' /><add key='KeyDefault' value='" + TaskProperties.KeyDefault + "' />" +
                "<add key='VectorDefault' value='" + TaskProperties.VectorDefault + "' /></appSettings></configuration>");
            _server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // The first line of output is awaited, so the constructor returns only after the
            // server has written it.
            _server.StandardOutput.ReadLine();
            // Its log is read away, so that it never waits on a full pipe.
            new Thread(() => _server.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
        }

        /// <summary>
        /// What the sign-in stores for the login: inbox, module ENVIO with its folders, XML to send
        /// and receive, TXT (to send, so ENVIO also sends) and BIG refused by its size validator.
        /// </summary>
        private void StoreLogin(string url)
        {
            // A database of its own, made afresh from the script (other tests store skins dated later).
            DAAccessConfig.Close();
            // The same deletion as the static constructor of DatabaseTests: the file named by the
            // Data Source of the data layer's connection string, deleted after Close.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)new DbConnectionStringBuilder { ConnectionString = DADataAccessProperties.ConnectionAccess }["Data Source"]));
            DAAccessConfig.UpdateOrInsertTableApplication(IdApp, "PRUEBA", Status.Active, "PRUEBA");
            DAAccessConfig.ApplicationConfiguration_Insert(IdConfig, IdApp, Status.Active);
            // The password hash and certificate serial number are the same values set on the
            // LoginHeader below, which LoginClientManager.Login is given.
            DAAccessConfig.UpdateOrInsertTableClient("PRUEBA", IdLogin, "proceso", "P", "R", "clave", CryptoHelper.GetHashBuffer("clave"),
                Certificate.GetSerialNumberString(), DateTime.Now.AddDays(30), Status.Yes, 1024, 1024, Folder(""), 1, 0, 1, 0, false, url, DateTime.Now, 6, 6);
            DAAccessConfig.LoginConfiguration_Insert(IdConfig, IdLogin, Status.Active);
            DAAccessConfig.Login_UpdateIdConfiguration(IdLogin, IdConfig);
            DAAccessConfig.UpdateOrInsertTableInbox(IdInbox, "BUZONP", Status.Active, "vector-buzon", "clave-buzon");
            DAAccessConfig.InboxConfiguration_Insert(IdConfig, IdInbox, Status.Active);
            DAAccessConfig.UpdateOrInsertTableModule(IdModule, "ENVIO", "Envío", "Envío", Status.Active);
            DAAccessConfig.ModuleConfiguration_Insert(IdConfig, IdModule, Status.Active);
            // Extension ids run 851 for XML, 852 for TXT and 853 for BIG. ext[2] goes where
            // DatabaseTests stores 2048 and reads it back as MaxFileSize, so BIG gets 10. After
            // the loop, id is 854.
            int id = 851;
            foreach (string[] ext in new[] { new[] { "XML", "1", "-1" }, new[] { "TXT", "0", "-1" }, new[] { "BIG", "1", "10" } })
            {
                DAAccessConfig.UpdateOrInsertTableFileExtension(id, IdApp, ext[0], ext[0], "", Status.Active, "", int.Parse(ext[2]), int.Parse(ext[1]), 0);
                DAAccessConfig.FileExtensionConfiguration(IdModule, id, Status.Active);
                DAAccessConfig.LoginFileExtension_InsertUpdate(IdLogin, id, Status.Active);
                id++;
            }
            DAAccessConfig.UpdateOrInsertTableValidator(861, "Validator_MaxSize", 1);
            // Links validator 861 to module ENVIO for extension 853 (BIG) only. The 100-byte file
            // in FileTheValidatorsRefuseGoesToTheErrorFolder is above that extension's 10.
            DAAccessConfig.ModuleFileExtensionValidator_Insert(IdModule, 853, 861);
            foreach (string folder in new[] { "In", "InSignature", "InErrors", "Out", "OutSignature", "OutErrors", "LogIn", "LogOut", "Message", "Broadcast", "Skin" })
            {
                // ++id gives the eleven folders the parameter ids 855 to 865. Each name is the
                // parameter, its module link and the directory made under the client root.
                DAAccessConfig.UpdateOrInsertTableParameter(++id, folder, "", folder, 0, Status.Active);
                DAAccessConfig.ModuleParameter_Insert(id, IdModule, folder, Status.Active);
                Directory.CreateDirectory(Folder(folder));
            }

            // This header, not a row read back, is what Login and StartProcess are given. Its
            // DownloadSpeed of 65536 differs from the 1024 that was stored.
            Login = new LoginHeader
            {
                IdLogin = IdLogin, Login = "proceso", UserPasswordHashed = CryptoHelper.GetHashBuffer("clave"), Alias = "PRUEBA", Application = "PRUEBA",
                IdApplication = IdApp, IdConfiguration = IdConfig, IdInbox = IdInbox, Inbox = "BUZONP", Key = "clave-buzon", Vector = "vector-buzon",
                CertificateSerialNumber = Certificate.GetSerialNumberString(), Root = Folder(""), WebServicePath = url,
                UploadSpeed = 1024, DownloadSpeed = 65536, IdSendSpeedPercent = 6, IdDownLoadSpeedPercent = 6, IsConnected = true
            };
        }

        public void PutOutbox(string type, string name, byte[] content)
        {
            // The server layout is inboxes/BUZONP/outbox/<type>/ENVIO. The tests expect Solbelor
            // files in In, Message files as messages, Broadcast unpacked and Skin stored.
            string dir = Path.Combine(ServerRoot, "inboxes", "BUZONP", "outbox", type, "ENVIO");
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, name), content);
        }

        /// <summary>
        /// A file as the client has it after decrypting: signed (S/MIME) when asked, compressed.
        /// </summary>
        public byte[] Pack(byte[] content, bool sign)
        {
            // A temporary file under Root, left there until Dispose deletes the root.
            string path = Path.Combine(Root, Guid.NewGuid().ToString("N") + ".tmp");
            File.WriteAllBytes(path, content);
            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                var buffer = new SOLBELOR_FileOperations_Mutable();
                buffer.SelectFileOperationMode(true, fs, path, "tmp");
                if (sign)
                    buffer.SignFile(new SOLBELOR.ClientManager.X509CertificateHelper().GetX509CertificateBySerialNumber(Certificate.GetSerialNumberString()));
                buffer.CompressFile();
                // ReadAll runs inside the using, while the FileStream is still open.
                return buffer.ReadAll();
            }
        }

        /// <summary>
        /// Reverses what SignTask does to a file, as UnsignTask does on the receiving side.
        /// </summary>
        public byte[] Unpack(string path, string key, string vector)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open))
            {
                var buffer = new SOLBELOR_FileOperations_Mutable();
                buffer.SelectFileOperationMode(true, fs, path, "tmp");
                buffer.DecryptFile(key, vector);
                buffer.DecompressFile();
                buffer.SetSighMethod();
                buffer.UnsignFile();
                return buffer.ReadAll();
            }
        }

        public static byte[] Zip(string name, string content)
        {
            // The MemoryStream is read only after ZipOutputStream is disposed, which writes the
            // archive's end records. ToArray still works on a closed MemoryStream.
            MemoryStream ms = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(ms))
            {
                zip.PutNextEntry(new ZipEntry(name));
                byte[] data = Encoding.UTF8.GetBytes(content);
                zip.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// Signs in and starts the processes, as frmClientSOLBELOR does, unless they run.
        /// </summary>
        public void EnsureStarted(bool connected)
        {
            // Started is null when nothing runs, and otherwise holds the mode the processes were
            // started in. The same mode returns at once, and the other mode stops first.
            if (Started == connected)
                return;
            if (Started.HasValue)
                Stop();
            // The login must succeed before it becomes CurrentLogin. Turning on both
            // ActiveSendProcess and ActiveDownloadProcess starts both directions.
            Assert.True(SingletonGeneric<LoginClientManager.LoginClientManager>.Singleton.Login(Login));
            StartProcess.Singleton.CurrentLogin = Login;
            StartProcess.Singleton.Connected = connected;
            StartProcess.Singleton.ActiveSendProcess = StartProcess.Singleton.ActiveDownloadProcess = true;
            StartProcess.Singleton.Start();
            Started = connected;
        }

        public bool? Started;

        public void Stop()
        {
            // SetReadyToContinue comes before RunStopThreads. Stop is also called with nothing
            // started, as RunStopThreadsWithNothingStartedStillNotifiesTheEnd does.
            StartProcess.Singleton.SetReadyToContinue();
            StartProcess.Singleton.RunStopThreads();
            Started = null;
        }

        public static string WaitForFile(string dir, string pattern, int seconds = 60)
        {
            // Polls every 250 ms, seconds × 4 times, so the default of 60 seconds is 240 tries. It
            // returns the first matching path or null, and a missing directory counts as no match.
            for (int i = 0; i < seconds * 4; i++, Thread.Sleep(250))
            {
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, pattern).FirstOrDefault() : null;
                if (file != null)
                    return file;
            }
            return null;
        }

        public void Dispose()
        {
            // The processes stop before the database closes and the server is killed, so they
            // finish with both still there.
            Stop();
            // The shared connection is let go, so the database tests may start afresh.
            DAAccessConfig.Close();
            _server.Kill();
            using (X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                // Removes the certificate that MakeCertificate added to the user's My store.
                store.Remove(Certificate);
            }
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// Joins the Database collection, since both this fixture and DatabaseTests delete and refill
    /// the same database file.
    /// </summary>
    [Collection("Database")]
    public class ProcessTests : IClassFixture<ProcessFixture>
    {
        private readonly ProcessFixture _f;

        public ProcessTests(ProcessFixture fixture)
        {
            _f = fixture;
        }

        private string Received(string pattern)
        {
            // The server's received folder for BUZONP. Names there are matched with patterns such
            // as *@envio.txt, so something comes before the '@'.
            return ProcessFixture.WaitForFile(Path.Combine(_f.ServerRoot, "inboxes", "BUZONP", "received"), pattern);
        }

        [Fact]
        public void SendFolderFileReachesTheServerWholeAndMovesToTheLog()
        {
            _f.EnsureStarted(true);
            // 5000 bytes counting 0 to 255 over and over. A file put in OutSignature must reach
            // the server with exactly these bytes.
            byte[] content = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(_f.Folder("OutSignature"), "envio.txt"), content);

            string received = Received("*@envio.txt");
            Assert.NotNull(received);
            Assert.Equal(content, File.ReadAllBytes(received));
            Assert.NotNull(ProcessFixture.WaitForFile(_f.Folder("LogOut"), "envio.txt"));
        }

        [Fact]
        public void SignFolderFileIsSignedThenSent()
        {
            _f.EnsureStarted(true);
            byte[] content = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><factura>1</factura>");
            File.WriteAllBytes(Path.Combine(_f.Folder("Out"), "factura.xml"), content);

            // On the server the name carries the PRUEBA_ prefix. The content is still encrypted
            // with the inbox key and vector, so it is unpacked before comparing.
            string received = Received("*@PRUEBA_factura.xml");
            Assert.NotNull(received);
            Thread.Sleep(500); // the server may still be writing it
            Assert.Equal(content, _f.Unpack(received, "clave-buzon", "vector-buzon"));
            Assert.NotNull(ProcessFixture.WaitForFile(_f.Folder("LogOut"), "factura.xml"));
        }

        [Fact]
        public void FileTheValidatorsRefuseGoesToTheErrorFolder()
        {
            _f.EnsureStarted(true);
            // A BIG file of 100 bytes, above the 10 stored for that extension.
            File.WriteAllBytes(Path.Combine(_f.Folder("Out"), "grande.big"), new byte[100]);

            Assert.NotNull(ProcessFixture.WaitForFile(_f.Folder("OutErrors"), "grande.big"));
            // No file named like it reaches OutSignature, so the refused file does not go on to be
            // sent.
            Assert.Empty(Directory.GetFiles(_f.Folder("OutSignature"), "*grande*"));
        }

        [Fact]
        public void CancelThroughTheEventManagerStopsASend()
        {
            _f.EnsureStarted(true);
            EventManager send = StartProcess.Singleton.EventList.GetValue(EventType.Send);
            // 400 KB, so the upload lasts long enough to be caught while the row shows "Cargando
            // Archivo.".
            File.WriteAllBytes(Path.Combine(_f.Folder("OutSignature"), "largo.txt"), new byte[400 * 1024]);

            DisplayObject row = null;
            // Up to 240 polls of 250 ms (60 s) for this file's display row in its loading state.
            for (int i = 0; i < 240 && row == null; i++, Thread.Sleep(250))
                row = send.GetDisplayObjects().FirstOrDefault(d => d.Title == "largo.txt" && d.ShortText == "Cargando Archivo.");
            Assert.NotNull(row);
            // The cancel goes through the EventManager by the row's ObjectId. The same row object
            // is then polled for its new text.
            send.UserChangeTaskExecution(row.ObjectId, ProcessAction.CANCEL_PROCESS);

            // The task stops sending and takes its upload off the server; the file stays to send.
            for (int i = 0; i < 120 && row.ShortText != "El envío ha sido cancelado"; i++)
                Thread.Sleep(250);
            Assert.Equal("El envío ha sido cancelado", row.ShortText);
            Assert.DoesNotContain(Directory.GetFiles(Path.Combine(_f.ServerRoot, "inboxes", "BUZONP", "received")), f => f.EndsWith("largo.txt"));
            // Each upload still in progress on the server has a folder under work/uploads with a
            // header.xml, and none of them may name largo.txt.
            Assert.DoesNotContain(Directory.GetDirectories(Path.Combine(_f.ServerRoot, "work", "uploads")), d => File.ReadAllText(Path.Combine(d, "header.xml")).Contains("largo.txt"));
            Assert.True(File.Exists(Path.Combine(_f.Folder("OutSignature"), "largo.txt")));
        }

        [Fact]
        public void RunStopThreadsWithNothingStartedStillNotifiesTheEnd()
        {
            // Stops first so that nothing runs, then subscribes and stops again. That second Stop
            // must still raise NotifyWhenFinishEvent with true.
            _f.Stop();
            bool? finished = null;
            GenericCallMethodDelegate<bool> handler = ok => finished = ok;
            StartProcess.Singleton.NotifyWhenFinishEvent += handler;
            _f.Stop();
            StartProcess.Singleton.NotifyWhenFinishEvent -= handler;
            // Assert.True on a bool? also fails when the handler never ran and finished is still
            // null.
            Assert.True(finished);
        }

        [Fact]
        public void OutboxFileIsDownloadedUnsignedAndPutInTheInFolder()
        {
            _f.EnsureStarted(true);
            // The Solbelor file that the fixture packed and signed must arrive in In as the plain
            // XML text.
            string file = ProcessFixture.WaitForFile(_f.Folder("In"), "recibido.xml");
            Assert.NotNull(file);
            Assert.Equal("<?xml version=\"1.0\"?><a>recibido</a>", File.ReadAllText(file));
        }

        [Fact]
        public void MessageFileIsStoredAndRaisedAsANewMessage()
        {
            _f.EnsureStarted(true);
            // Up to 60 seconds for this run's message to be raised through NewMessagesEvent.
            for (int i = 0; i < 240 && !_f.Messages.Contains("Aviso " + _f.RunId); i++)
                Thread.Sleep(250);
            Assert.Contains("Aviso " + _f.RunId, _f.Messages);
            // The message must also be stored, found by login and inbox ids.
            Assert.Contains(DAAccessConfig.SelectInTableMessage(ProcessFixture.IdLogin, ProcessFixture.IdInbox).Tables[0].Rows.Cast<System.Data.DataRow>(),
                r => r["Message"].ToString() == "Aviso " + _f.RunId);
        }

        [Fact]
        public void BroadcastPackageIsUnpackedIntoTheBroadcastFolder()
        {
            _f.EnsureStarted(true);
            // The archive is unpacked into a folder named after it without .zip.
            string file = ProcessFixture.WaitForFile(Path.Combine(_f.Folder("Broadcast"), "noticias"), "noticia.txt");
            Assert.NotNull(file);
            Assert.Equal("contenido", File.ReadAllText(file));
        }

        [Fact]
        public void SkinPackageIsStoredAndLoadedBack()
        {
            _f.EnsureStarted(true);
            string file = Path.Combine(_f.Root, "skin", "fondo.Background");
            // LoadPackageFromDB writes the stored skin into the folder. The loop ends only when it
            // returns true and the file holds this run's RunId, not an older skin.
            for (int i = 0; i < 240 && !(SkinManager.LoadPackageFromDB(ProcessFixture.IdInbox, Path.GetDirectoryName(file)) && File.ReadAllText(file) == _f.RunId); i++)
                Thread.Sleep(250);
            Assert.Equal(_f.RunId, File.ReadAllText(file));
        }

        [Fact]
        public void AlternaModeProcessesALocallyReceivedMessageFile()
        {
            // false starts the processes disconnected, the mode in which a message file dropped in
            // the local Message folder is read.
            _f.EnsureStarted(false);
            // The same encoding and compression as the server's message file, then EncryptDefault,
            // with the result written as base64 text.
            byte[] message = Encoding.GetEncoding("ISO-8859-1").GetBytes("Mensaje local").Compress().EncryptDefault();
            string path = Path.Combine(_f.Folder("Message"), "local.msg");
            File.WriteAllText(path, Convert.ToBase64String(message));

            for (int i = 0; i < 120 && !_f.Messages.Contains("Mensaje local"); i++)
                Thread.Sleep(250);
            Assert.Contains("Mensaje local", _f.Messages);
            // The file is removed once its message has been handled.
            Assert.False(File.Exists(path));
        }
    }
}
