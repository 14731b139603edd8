using System;
using System.Linq;
using System.Threading;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataAccessLayer;
using SOLBELOR.DataLayer;
using SOLBELOR.RequestResponseManager;

namespace SOLBELOR.LoginClientManager
{
    /// <summary>
    /// Signs the settings screen's login in, on a worker thread. LoadLogin reads the stored logins
    /// and hands back the last one used; ReLogin signs CurrentLogin in against the service, stores
    /// the inboxes it lists and hands back the signed-in login, or null when it fails. ReLogin runs
    /// behind a progress dialog: it waits for SetReadyToContinue and ends with NotifyWhenFinishEvent.
    /// </summary>
    public class ConnectClass : ProgressWorker
    {
        public event GenericCallMethodDelegate<LoginHeader> ReturnLoginEvent;

        /// <summary>
        /// The stored logins as last read; null when they could not be read.
        /// </summary>
        public LoginHeaderList LoginHeaderList { get; private set; }

        public LoginHeader CurrentLogin { get; set; }

        /// <summary>
        /// Runs without a dialog: the caller joins the thread.
        /// </summary>
        public void LoadLogin()
        {
            try
            {
                LoginHeaderList = CommonAccess.Singleton.GetLoginHeaderList();
                LoginHeader vLastLogin = LoginHeaderList.Values.FirstOrDefault(l => l.IsLastLogin);
                if (vLastLogin != null)
                    OnReturnLogin(vLastLogin);
            }
            catch (Exception ex)
            {
                LoginHeaderList = null;
                EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, ex);
            }
        }

        /// <summary>
        /// A login in a connected mode signs in against the service, which also brings its inboxes
        /// and selects the inbox to work with; a login in the other modes works without the
        /// service and is handed back as it is.
        /// </summary>
        public void ReLogin()
        {
            _readyToContinue.WaitOne();
            LoginHeader vLogin = CurrentLogin;
            bool vSignedIn = false;
            try
            {
                OnProgress(10, String.Format("Iniciando sesión de {0} ({1})", vLogin.Login, vLogin.Alias));
                if (vLogin.IsConnected)
                {
                    vSignedIn = LoginClientManager.Singleton.Login(vLogin);
                    if (vSignedIn)
                    {
                        SelectInbox(vLogin);
                        StoreInboxes(vLogin);
                    }
                    else
                        OnShowMessages(MessageType.Error, LoginFailureText(LoginClientManager.Singleton.CurrentResponse));
                }
                else
                {
                    OnShowMessages(MessageType.Warning, "Modo de conexión sin servicio: la sesión se inicia sin validar contra el servidor.");
                    vSignedIn = true;
                }

                OnProgress(80, "Cargando usuarios registrados");
                LoginHeaderList = CommonAccess.Singleton.GetLoginHeaderList();
                // The signed-in login replaces its stored copy, so the list and the screen hold
                // the same object.
                if (vSignedIn && LoginHeaderList.ContainsKey(vLogin.IdLogin))
                    LoginHeaderList[vLogin.IdLogin] = vLogin;
            }
            catch (Exception ex)
            {
                vSignedIn = false;
                EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, ex);
                OnShowMessages(MessageType.Error, "Fallo al iniciar sesión: " + ex.Message);
            }

            OnProgress(100, vSignedIn ? "Sesión iniciada" : "No se ha iniciado la sesión");
            OnReturnLogin(vSignedIn ? vLogin : null);
            OnNotifyWhenFinish(vSignedIn);
        }

        /// <summary>
        /// Copies the name, key and vector of the inbox the service selected onto the login.
        /// </summary>
        internal static void SelectInbox(LoginHeader pLogin)
        {
            InboxData vInbox = LoginClientManager.Singleton.SelectedInboxData;
            pLogin.IdInbox = vInbox.InboxId;
            pLogin.Inbox = vInbox.InboxName;
            pLogin.Key = vInbox.InboxKey;
            pLogin.Vector = vInbox.InboxVector;
        }

        /// <summary>
        /// Stores the inboxes the service lists for the login, marking the selected one as the last
        /// used, so the inbox chosen on the screen has its rows.
        /// </summary>
        internal static void StoreInboxes(LoginHeader pLogin)
        {
            if (pLogin.InboxList != null)
                foreach (TableInboxVO vInbox in pLogin.InboxList)
                {
                    Status vStatus = vInbox.Active ? Status.Active : Status.Inactive;
                    DAAccessConfig.UpdateOrInsertTableInbox(vInbox.IdInbox, vInbox.Inbox, vStatus, vInbox.Vector, vInbox.Key);
                    DAAccessConfig.InboxConfiguration_Insert(pLogin.IdConfiguration, vInbox.IdInbox, vStatus);
                    DAAccessConfig.LoginInbox_InsertUpdate(pLogin.IdLogin, vInbox.IdInbox, vStatus, vInbox.IdInbox == pLogin.IdInbox ? 1 : 0);
                }
        }

        internal static string LoginFailureText(LoginResponse pResponse)
        {
            string vText = String.Format("No ha sido posible iniciar sesión ({0}).", pResponse.LoginResult);
            if (pResponse.ErrorException != null)
                vText += " " + pResponse.ErrorException.Message;
            return vText;
        }

        private void OnReturnLogin(LoginHeader pLogin)
        {
            if (ReturnLoginEvent != null)
                ReturnLoginEvent(pLogin);
        }
    }
}
