using System;
using System.Linq;
using System.Threading;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.AppConfiguration;
using SOLBELOR.CryptoManager;
using SOLBELOR.DataAccessLayer;
using SOLBELOR.DataLayer;
using SOLBELOR.RequestResponseManager;

namespace SOLBELOR.LoginClientManager
{
    /// <summary>
    /// Checks the settings screen's values on a worker thread behind a progress dialog and stores
    /// the login. In a connected mode the values are checked against the service: the connection
    /// (which also measures the speeds) unless the login is signed in, the user and password, the
    /// inboxes and the certificate.
    /// A valid login is stored with its application and inboxes and handed back through
    /// ReturnLoginEvent; a refused one hands back null and stores nothing. Validate waits for
    /// SetReadyToContinue and ends with NotifyWhenFinishEvent(IsValidGUI).
    /// </summary>
    public class ValidateGUI : ProgressWorker
    {
        public event GenericCallMethodDelegate<LoginHeader> ReturnLoginEvent;

        /// <summary>
        /// The stored login the values belong to; null for a new user.
        /// </summary>
        private readonly LoginHeader _storedLogin;
        private App _application;

        public ValidateGUI(LoginHeader pStoredLogin)
        {
            _storedLogin = pStoredLogin;
        }

        #region Values of the screen
        public string Login { get; set; }
        public string UserPassword { get; set; }
        public string Alias { get; set; }
        public string WebServicePath { get; set; }
        public string Root { get; set; }
        public int IdConnectionMode { get; set; }
        public int IdWebService { get; set; }
        public int IdBandwidth { get; set; }
        public int IdOperationSolbelor { get; set; }
        public int IdDownloadPercentage { get; set; }
        public int IdUploadPecentage { get; set; }
        public bool IsConnected { get; set; }
        public bool UseProxy { get; set; }
        public DateTime LastUpdateConfig { get; set; }
        public TableUserParameterVO Proxy { get; set; }
        #endregion

        /// <summary>
        /// The result, final once NotifyWhenFinishEvent has been raised.
        /// </summary>
        public bool IsValidGUI { get; private set; }

        public void Validate()
        {
            _readyToContinue.WaitOne();
            IsValidGUI = false;
            LoginHeader vLogin = null;
            try
            {
                OnProgress(5, "Validando los datos de la interfaz");
                string vError = CheckValues();
                if (vError == null)
                {
                    vLogin = BuildLogin();
                    vError = IsConnected ? CheckAgainstService(vLogin) : CheckWithoutService();
                }

                if (vError == null)
                {
                    OnProgress(85, "Guardando la información del usuario");
                    Store(vLogin);
                    IsValidGUI = true;
                }
                else
                    OnShowMessages(MessageType.Error, vError);
            }
            catch (Exception ex)
            {
                EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, ex);
                OnShowMessages(MessageType.Error, "Fallo al validar la información: " + ex.Message);
            }

            OnProgress(100, IsValidGUI ? "Validación completa" : "La validación no fue exitosa");
            OnReturnLogin(IsValidGUI ? vLogin : null);
            OnNotifyWhenFinish(IsValidGUI);
        }

        /// <returns>The reason the values are refused, or null.</returns>
        private string CheckValues()
        {
            if (String.IsNullOrEmpty(Login) || String.IsNullOrEmpty(UserPassword))
                return "Debe digitar el usuario y la clave.";
            _application = CommonAccess.Singleton.GetApplications().FirstOrDefault(a => a.Alias == Alias);
            if (_application == null)
                return "Debe seleccionar una aplicación registrada.";
            if (!Uri.IsWellFormedUriString(WebServicePath, UriKind.Absolute))
                return "Debe seleccionar un web service válido.";
            return null;
        }

        /// <summary>
        /// A new header: what the screen does not show comes from the stored login, the rest from
        /// the screen, so a refused validation leaves the stored login as it was.
        /// </summary>
        private LoginHeader BuildLogin()
        {
            LoginHeader vLogin = new LoginHeader() { UserName = String.Empty, LastName = String.Empty };
            if (_storedLogin != null)
            {
                vLogin.IdLogin = _storedLogin.IdLogin;
                vLogin.UserName = _storedLogin.UserName;
                vLogin.LastName = _storedLogin.LastName;
                vLogin.IdConfiguration = _storedLogin.IdConfiguration;
                vLogin.IdInbox = _storedLogin.IdInbox;
                vLogin.Inbox = _storedLogin.Inbox;
                vLogin.Key = _storedLogin.Key;
                vLogin.Vector = _storedLogin.Vector;
                vLogin.InboxList = _storedLogin.InboxList;
                vLogin.ExtensionList = _storedLogin.ExtensionList;
                vLogin.CertificateSerialNumber = _storedLogin.CertificateSerialNumber;
                vLogin.CertificateExpirationDate = _storedLogin.CertificateExpirationDate;
                vLogin.IsRevoked = _storedLogin.IsRevoked;
                vLogin.UploadSpeed = _storedLogin.UploadSpeed;
                vLogin.DownloadSpeed = _storedLogin.DownloadSpeed;
                vLogin.IsLastLogin = _storedLogin.IsLastLogin;
            }

            vLogin.IdApplication = _application.IdApplication;
            vLogin.Application = _application.Application;
            vLogin.Alias = Alias;
            vLogin.Login = Login;
            vLogin.UserPassword = UserPassword;
            vLogin.UserPasswordHashed = CryptoHelper.GetHashBuffer(UserPassword);
            vLogin.IdWebService = IdWebService;
            vLogin.WebServicePath = WebServicePath;
            vLogin.IdConnectionMode = IdConnectionMode;
            vLogin.IsConnected = IsConnected;
            vLogin.IdBandwith = IdBandwidth;
            vLogin.IdOperationSolbelor = IdOperationSolbelor;
            vLogin.IdDownLoadSpeedPercent = IdDownloadPercentage;
            vLogin.IdSendSpeedPercent = IdUploadPecentage;
            vLogin.Root = Root;
            vLogin.LastUpdateConfig = LastUpdateConfig;
            vLogin.UseProxy = UseProxy;
            vLogin.Proxy = Proxy;
            return vLogin;
        }

        private string CheckAgainstService(LoginHeader pLogin)
        {
            // TestConnection is for a login not signed in: it drops the connection state, so the
            // signed-in login keeps its session and its measured speeds.
            if (!LoginClientManager.Singleton.CurrentConnectionState)
            {
                OnProgress(20, "Probando la conexión con el web service y midiendo las velocidades");
                if (LoginClientManager.Singleton.TestConnection(pLogin) != ConnectionStatus.Successful)
                    return "No hay conexión con el web service.";
                OnShowMessages(MessageType.Information, String.Format("Velocidad de envío: {0} KB/s, de descarga: {1} KB/s.",
                    pLogin.UploadSpeed / TaskProperties.KiloBytes, pLogin.DownloadSpeed / TaskProperties.KiloBytes));
            }

            OnProgress(45, "Validando el usuario y la clave");
            if (!LoginClientManager.Singleton.Login(pLogin))
                return ConnectClass.LoginFailureText(LoginClientManager.Singleton.CurrentResponse);

            OnProgress(60, "Validando los buzones");
            if (pLogin.InboxList == null || !pLogin.InboxList.Any(i => i.Active))
                return "El usuario no tiene buzones activos.";
            ConnectClass.SelectInbox(pLogin);

            OnProgress(70, "Validando el certificado");
            LoginResponse vResponse = LoginClientManager.Singleton.CurrentResponse;
            pLogin.CertificateSerialNumber = vResponse.CertificateSerialNumber;
            pLogin.CertificateExpirationDate = vResponse.CertificateValidUntil;
            if (String.IsNullOrEmpty(pLogin.CertificateSerialNumber))
                return "El usuario no tiene un certificado asignado.";
            if (pLogin.CertificateExpirationDate <= DateTime.Now)
                return String.Format("El certificado {0} venció el {1}.", pLogin.CertificateSerialNumber, pLogin.CertificateExpirationDate);
            return null;
        }

        /// <summary>
        /// Without the service only a login already validated can change its settings.
        /// </summary>
        private string CheckWithoutService()
        {
            if (_storedLogin == null)
                return "Un usuario nuevo se debe validar en un modo de conexión con el servidor.";
            if (_storedLogin.UserPassword != UserPassword)
                return "La clave no coincide con la del usuario registrado.";
            return null;
        }

        /// <summary>
        /// Stores the login, links it to its application and stores its inboxes
        /// (ConnectClass.StoreInboxes).
        /// </summary>
        private void Store(LoginHeader pLogin)
        {
            DAAccessConfig.UpdateOrInsertTableClient(pLogin.Alias, pLogin.IdLogin, pLogin.Login, pLogin.UserName, pLogin.LastName,
                pLogin.UserPassword, pLogin.UserPasswordHashed, pLogin.CertificateSerialNumber, pLogin.CertificateExpirationDate, Status.Yes,
                pLogin.UploadSpeed, pLogin.DownloadSpeed, pLogin.Root, pLogin.IdBandwith, pLogin.IdConnectionMode, pLogin.IdWebService,
                pLogin.IdOperationSolbelor, pLogin.IsRevoked, pLogin.WebServicePath, pLogin.LastUpdateConfig,
                pLogin.IdSendSpeedPercent, pLogin.IdDownLoadSpeedPercent);

            // The login's configuration ties it to its application (and its inboxes to it); a new
            // login gets the next free configuration id.
            if (pLogin.IdConfiguration == 0)
            {
                object vMaxId = DAAccessConfig.SelectMaxLoginConfig().Tables["LoginConfig"].Rows[0]["IdLoginConfig"];
                pLogin.IdConfiguration = vMaxId == DBNull.Value ? 1 : Convert.ToInt32(vMaxId) + 1;
            }
            DAAccessConfig.LoginConfiguration_Insert(pLogin.IdConfiguration, pLogin.IdLogin, Status.Active);
            DAAccessConfig.Login_UpdateIdConfiguration(pLogin.IdLogin, pLogin.IdConfiguration);
            DAAccessConfig.ApplicationConfiguration_Insert(pLogin.IdConfiguration, pLogin.IdApplication, Status.Active);
            ConnectClass.StoreInboxes(pLogin);
        }

        private void OnReturnLogin(LoginHeader pLogin)
        {
            if (ReturnLoginEvent != null)
                ReturnLoginEvent(pLogin);
        }
    }
}
