/*
 * Drives sign-in and settings the way the settings screen does: download applications,
 * ValidateGUI, CommonAccess.UpdateLogin and ConnectClass.ReLogin. They run against a server
 * started once for the class on a free loopback port, with four users of application 1 and a
 * version one major above the client assembly's. Most tests use their own user, so their stored
 * rows stay apart, and Dispose resets the connection state and closes the database after each
 * test. Other tests cover the stored last login, saved settings, an inbox the server adds later,
 * and the application list, connection check and version check.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataAccessLayer;
using SOLBELOR.DataLayer;
using SOLBELOR.LoginClientManager;
using Xunit;

namespace SOLBELOR.Tests
{
    /// <summary>
    /// The stand-in server (stubs/Server), started once for the sign-in tests on a free port with
    /// its own data folder: three users of one application, and a version above the client's.
    /// </summary>
    public class StandInServerFixture : IDisposable
    {
        /// <summary>
        /// The service URL the client calls, made of the server's base address with
        /// SOLBELOR/SolbelorExternalInterface.svc appended.
        /// </summary>
        public readonly string Url;
        /// <summary>
        /// Kept so that a test can rewrite users.xml while the server runs.
        /// </summary>
        public readonly string Data;
        private readonly Process _server;

        public StandInServerFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string folder = Path.Combine(Path.GetTempPath(), "signin-tests-" + Guid.NewGuid().ToString("N"));
            string data = Data = Path.Combine(folder, "data");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "applications.xml"),
                "<applications><application id='1' name='SOLBELOR' alias='SOLBELOR' active='true' /></applications>");
            // Each user has a certificate serial and validity. ana has two inboxes, and raul gets
            // a second one during ChosenInboxIsStoredAndSavingKeepsTheSessionConnected.
            File.WriteAllText(Path.Combine(data, "users.xml"), "<users>" +
                "<user id='71' login='ana' password='clave-ana' application='1' certificateSerialNumber='0A71' certificateValidUntil='2040-01-01'>" +
                "<inbox id='710' name='ANA01' key='k' vector='v' /><inbox id='711' name='ANA02' key='k2' vector='v2' /></user>" +
                "<user id='72' login='luis' password='clave-luis' application='1' certificateSerialNumber='0A72' certificateValidUntil='2040-01-01'>" +
                "<inbox id='720' name='LUIS01' key='k' vector='v' /></user>" +
                "<user id='73' login='eva' password='clave-eva' application='1' certificateSerialNumber='0A73' certificateValidUntil='2040-01-01'>" +
                "<inbox id='730' name='EVA01' key='k3' vector='v3' /></user>" +
                "<user id='74' login='raul' password='clave-raul' application='1' certificateSerialNumber='0A74' certificateValidUntil='2040-01-01'>" +
                "<inbox id='740' name='RAUL01' key='k' vector='v' /></user></users>");
            Version client = typeof(LoginClientManager.LoginClientManager).Assembly.GetName().Version;
            File.WriteAllText(Path.Combine(data, "version.txt"), new Version(client.Major + 1, 0, 0, 0).ToString());

            string exe = Path.Combine(folder, "SOLBELOR.StandInServer.exe");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SOLBELOR.StandInServer.exe"), exe);
            File.WriteAllText(exe + ".config", "<configuration><appSettings>" +
                "<add key='Address' value='http://127.0.0.1:" + port + "/' /><add key='DataFolder' value='" + data + "' />" +
                "</appSettings></configuration>");
            _server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"")
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            _server.StandardOutput.ReadLine(); // "listening on ..."
            // Set only after the server has written its first line, so a test never calls it
            // before the server is up.
            Url = "http://127.0.0.1:" + port + "/SOLBELOR/SolbelorExternalInterface.svc";
        }

        public void Dispose()
        {
            _server.Kill();
            _server.Dispose();
        }
    }

    /// <summary>
    /// Sign-in and settings as the settings screen joins ValidateGUI, CommonAccess, ConnectClass and
    /// LoginClientManager (the progress dialog's part, SetReadyToContinue, is called directly).
    /// </summary>
    [Collection("Database")]
    public class SignInTests : IClassFixture<StandInServerFixture>, IDisposable
    {
        /// <summary>
        /// The installer name passed to CheckWebService and CheckVersion.
        /// </summary>
        private const string Installer = "SOLBELOR.ClientApp";
        private readonly StandInServerFixture _server;

        public SignInTests(StandInServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// The shared connection is let go after each test, so the database tests may start afresh.
        /// </summary>
        public void Dispose()
        {
            // Reset after every test, because ChosenInboxIsStoredAndSavingKeepsTheSessionConnected
            // turns it on.
            LoginClientManager.LoginClientManager.Singleton.CurrentConnectionState = false;
            DAAccessConfig.Close();
        }

        private static WebProxy NoProxy()
        {
            // A proxy with no address that bypasses local addresses, so requests go straight to
            // the loopback server.
            return new WebProxy() { BypassProxyOnLocal = true };
        }

        /// <summary>"Actualizar": the server's applications into the local database.</summary>
        private void DownloadApplications()
        {
            // Each application the server lists is written locally, with Active mapped to
            // Status.Active or Status.Inactive.
            foreach (TableApplicationVO application in LoginClientManager.LoginClientManager.Singleton.GetApplications(new Uri(_server.Url), NoProxy()))
                DAAccessConfig.UpdateOrInsertTableApplication(application.IdApplication, application.Application,
                    application.Active ? Status.Active : Status.Inactive, application.Alias);
        }

        /// <summary>
        /// The Login button: the stored login of that user if any, ValidateGUI, UpdateLogin, then
        /// ConnectClass.ReLogin. Returns the signed-in login, or null.
        /// </summary>
        private LoginHeader SignIn(string login, string password, int idOperation = 0, string root = "/tmp/solbelor")
        {
            DownloadApplications();
            // Looks up the stored login for this user under alias SOLBELOR, or null for a new
            // user. When validation hands back null, as for a refused password, ReLogin is skipped
            // and null is returned.
            LoginHeader current = Save(CommonAccess.Singleton.GetLoginHeaderList().Values.FirstOrDefault(l => l.Login == login && l.Alias == "SOLBELOR"),
                login, password, idOperation, root);
            return current == null ? null : ReLogin(current);
        }

        /// <summary>ValidateGUI with the screen's values for the login shown, then UpdateLogin.</summary>
        private LoginHeader Save(LoginHeader current, string login, string password, int idOperation = 0, string root = "/tmp/solbelor")
        {
            // Fixed screen values apart from login, password, operation and root. The proxy fields
            // are empty, with port -1.
            ValidateGUI validate = new ValidateGUI(current)
            {
                Login = login, UserPassword = password, Alias = "SOLBELOR", IdWebService = 1, WebServicePath = _server.Url,
                IdConnectionMode = 0, IsConnected = true, IdBandwidth = 3, IdOperationSolbelor = idOperation,
                IdDownloadPercentage = 5, IdUploadPecentage = 5, Root = root, LastUpdateConfig = new DateTime(2000, 1, 1),
                Proxy = new TableUserParameterVO() { HTTPProxy = "", Port = -1, Autentication = "", Domain = "", User = "", Password = "" }
            };
            // current is replaced with whatever validation hands back, so it may become null.
            validate.ReturnLoginEvent += l => current = l;
            validate.SetReadyToContinue();
            validate.Validate();
            // Called with the result of validation, even when that is null.
            CommonAccess.Singleton.UpdateLogin(current);
            return current;
        }

        /// <summary>DoLogin's ConnectClass.ReLogin. Returns the signed-in login, or null.</summary>
        private static LoginHeader ReLogin(LoginHeader current)
        {
            ConnectClass connect = new ConnectClass() { CurrentLogin = current };
            // current is replaced by the login that ReLogin hands back through the event.
            connect.ReturnLoginEvent += l => current = l;
            connect.SetReadyToContinue();
            connect.ReLogin();
            return current;
        }

        [Fact]
        public void NewUserSignsInAndIsStored()
        {
            LoginHeader signedIn = SignIn("ana", "clave-ana");

            Assert.NotNull(signedIn);
            // Both of ana's server inboxes must be in InboxList. The ids are sorted before
            // comparing, so the server's order does not matter.
            Assert.Equal(new[] { 710, 711 }, signedIn.InboxList.Select(i => i.IdInbox).OrderBy(i => i));
            LoginHeader stored = CommonAccess.Singleton.GetLoginHeaderList()[71];
            Assert.True(stored.IsLastLogin);
            // Serial number and certificate year come from the attributes in users.xml, not from
            // anything the screen entered.
            Assert.Equal(new object[] { "ana", "SOLBELOR", "0A71", 2040 }, new object[] { stored.Login, stored.Alias, stored.CertificateSerialNumber, stored.CertificateExpirationDate.Year });
            Assert.Equal(signedIn.IdInbox, stored.IdInbox);
            Assert.True(stored.UploadSpeed > 0 && stored.DownloadSpeed > 0);
        }

        [Fact]
        public void WrongPasswordIsRefusedAndNothingIsStored()
        {
            // A wrong password gives null from SignIn, and no row for luis may be stored.
            Assert.Null(SignIn("luis", "otra"));
            Assert.DoesNotContain(CommonAccess.Singleton.GetLoginHeaderList().Values, l => l.Login == "luis");
        }

        [Fact]
        public void StoredLastLoginSignsInAgain()
        {
            SignIn("eva", "clave-eva");

            // At start: LoadLogin hands back the last login, then DoLogin signs it in.
            ConnectClass load = new ConnectClass();
            LoginHeader last = null;
            load.ReturnLoginEvent += l => last = l;
            // LoadLogin hands back, through ReturnLoginEvent, the stored login marked last, which
            // is eva's just signed in.
            load.LoadLogin();
            Assert.Equal("eva", last.Login);

            ConnectClass connect = new ConnectClass() { CurrentLogin = last };
            LoginHeader signedIn = null;
            connect.ReturnLoginEvent += l => signedIn = l;
            connect.SetReadyToContinue();
            connect.ReLogin();
            // ReLogin hands back the same object, and the connect's LoginHeaderList holds that
            // object under id 73. The key k3 comes from the server's data for eva.
            Assert.Same(last, signedIn);
            Assert.Same(signedIn, connect.LoginHeaderList[73]);
            Assert.Equal("k3", signedIn.Key);
        }

        [Fact]
        public void SavedSettingsAreReadBack()
        {
            SignIn("eva", "clave-eva");
            // Guardar with other settings validates again and stores them.
            SignIn("eva", "clave-eva", 2, "/tmp/otra");

            // Operation 2 and the new root come from the second sign-in, which validated and
            // stored again over the first.
            LoginHeader stored = CommonAccess.Singleton.GetLoginHeaderList()[73];
            Assert.Equal(2, stored.IdOperationSolbelor);
            Assert.Equal("/tmp/otra", stored.Root);
        }

        /// <summary>
        /// An inbox the server lists after the login was stored is chosen in "Casillero"
        /// (UpdateLogin, then the sign-in again), then "Guardar" on the signed-in login: the session
        /// uses that inbox and stays connected, and the inbox is stored as the last one, with the
        /// configuration the skin looks up.
        /// </summary>
        [Fact]
        public void ChosenInboxIsStoredAndSavingKeepsTheSessionConnected()
        {
            SignIn("raul", "clave-raul");
            string users = Path.Combine(_server.Data, "users.xml");
            // Adds inbox 741 after RAUL01 by replacing plain text, so the search string must match
            // the fixture's text exactly. The running server is expected to read the changed file.
            File.WriteAllText(users, File.ReadAllText(users).Replace("name='RAUL01' key='k' vector='v' />", "name='RAUL01' key='k' vector='v' /><inbox id='741' name='RAUL02' key='k5' vector='v5' />"));
            // ReLogin after the change lets the login see the server's new inbox list.
            LoginHeader login = ReLogin(CommonAccess.Singleton.GetLoginHeaderList()[74]);
            // Marked connected, so that the Save below can be checked to leave the state on.
            LoginClientManager.LoginClientManager.Singleton.CurrentConnectionState = true;

            // The chosen inbox is stored before the sign-in again, which must then hand back the
            // key k5 of RAUL02.
            login.IdInbox = 741;
            CommonAccess.Singleton.UpdateLogin(login);
            login = ReLogin(login);
            Assert.Equal("k5", login.Key);
            Assert.Equal(741, CommonAccess.Singleton.GetLoginHeaderList()[74].IdInbox);
            // A configuration id above zero for inbox 741, the one the skin looks up.
            Assert.True(CommonAccess.Singleton.GetIdLoginConfig(741) > 0);

            Assert.Equal(741, Save(login, "raul", "clave-raul").IdInbox);
            Assert.True(LoginClientManager.LoginClientManager.Singleton.CurrentConnectionState);
            Assert.Equal(741, CommonAccess.Singleton.GetLoginHeaderList()[74].IdInbox);
        }

        [Fact]
        public void ApplicationListIsDownloadedAndStored()
        {
            DownloadApplications();
            Assert.Contains(CommonAccess.Singleton.GetApplications(), a => a.Alias == "SOLBELOR" && a.Active && a.IdApplication == 1);
        }

        [Fact]
        public void ConnectionTestSucceedsAndFailsWhereNothingListens()
        {
            // A reachable server gives a result with IsError false.
            Assert.False(LoginClientManager.LoginClientManager.Singleton.CheckWebService(new Uri(_server.Url), NoProxy(), Installer).IsError);

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The port was found free and released, so nothing listens on it. The check is
            // expected to throw rather than return an error result.
            Assert.ThrowsAny<Exception>(() => LoginClientManager.LoginClientManager.Singleton.CheckWebService(
                new Uri("http://127.0.0.1:" + port + "/SOLBELOR/SolbelorExternalInterface.svc"), NoProxy(), Installer));
        }

        [Fact]
        public void HigherServerVersionIsReportedAsNew()
        {
            string server = LoginClientManager.LoginClientManager.Singleton.CheckVersion(new Uri(_server.Url), NoProxy(), Installer);
            Assert.True(new Version(server) > typeof(LoginClientManager.LoginClientManager).Assembly.GetName().Version);
        }
    }
}
