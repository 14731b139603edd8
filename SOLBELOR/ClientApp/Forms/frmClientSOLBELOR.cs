/*
 * Configuration and login form for the client. On load it fills its lists from the local store
 * through CommonAccess, reads saved logins on a worker thread, and either logs in again with the
 * last login or waits for the user to pick one. Every login or setting change takes the same path:
 * stop the background workers through StartProcess.Singleton, write the login back with
 * UpdateLogin, then call DoLogin. DoLogin logs in again on a worker thread behind a modal
 * frmLogActions dialog and restarts processing. CurrentLogin and _loginHeaderList are the shared
 * state the handlers read and replace, and worker objects hand a login back through
 * SetCurrentLogin. A version check compares the service's version with this assembly's and repeats
 * on a timer.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SOLBELOR.ClientManager.Process;
using SOLBELOR.CommonLibrary;
using SOLBELOR.ClientManager;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Net;
using SOLBELOR.WsClientLibrary.SolbelorExternalInterfaceClient;
using SOLBELOR.LoginClientManager;
using System.Threading;
using System.Linq;
using System.Reflection;
using SOLBELOR.DataAccessLayer;
using SOLBELOR.CommonLibrary.AppConfiguration;
using SOLBELOR.DataLayer;
using SOLBELOR.RequestResponseManager;

namespace SOLBELOR.ClientApp.Forms
{
    public partial class frmClientSOLBELOR : SolbelorForm
    {
        /// <summary>
        /// Raised by ShowUserMessages with the login id and the inbox id, in that order, for
        /// whichever listener shows that user's messages.
        /// </summary>
        public event GenericCallMethodDelegate<int[]> ShowUserMessagesEvent;
        /// <summary>
        /// Raised by ClearUserMessages while StopRunningThreads waits for the workers to stop.
        /// </summary>
        public event SOLBELOR.CommonLibrary.MethodInvoker ClearUserMessagesEvent;
        /// <summary>
        /// Raised by LoadInboxSkin with the inbox id of the login being shown.
        /// </summary>
        public event GenericCallMethodDelegate<int> LoadInboxSkinEvent;
        private IContainer components = null;
        /// <summary>
        /// The login the form is working with. Null means nobody is logged in, and most handlers
        /// then do nothing. It is replaced by SetCurrentLogin, GetLoginIfExist, the cmbUser
        /// selection and clearControls.
        /// </summary>
        public SOLBELOR.LoginClientManager.LoginHeader CurrentLogin;
        /// <summary>
        /// Saved logins keyed by IdLogin, refreshed by getLastLogin and after each DoLogin.
        /// FillComboBoxUsers, GetLoginIfExist and the cmbUser handler read it.
        /// </summary>
        private LoginHeaderList _loginHeaderList;

        #region Properties
        /// <summary>
        /// Reads and writes the state held by StartProcess.Singleton, so a value set here is seen
        /// by every worker that polls it through Interaction.
        /// </summary>
        public SOLBELOR.CommonLibrary.ProcessAction CurrenState
        {
            get { return StartProcess.Singleton.CurrenState; }
            set { StartProcess.Singleton.CurrenState = value; }
        }
        #endregion

        /// <summary>
        /// Callback for ReturnLoginEvent of ConnectClass and ValidateGUI. Whatever they return,
        /// including null, becomes the current login.
        /// </summary>
        public void SetCurrentLogin(SOLBELOR.LoginClientManager.LoginHeader pLogin)
        {
            CurrentLogin = pLogin;
        }

         #region Builders

        public frmClientSOLBELOR()
        {
            InitializeComponent();
        }
        #endregion

        #region Events control

        /// <summary>
        /// Any failure while filling the form, including getLastLogin finding no user list, ends in
        /// a single error box and does not escape the Load event.
        /// </summary>
        public void frmClientSOLBELOR_Load(object sender, EventArgs e)
        {
            try
            {
                // The designer also raises Load, and the data calls below are not meant to run
                // there.
                if (DesignMode)
                    return;
                loadFormFields();
            }
            catch (Exception ex)
            {
                MessageUser(MessageType.Error, "Cargando valores por defecto", new Exception("Ocurrió un error al cargar los valores por defecto.", ex));
            }
        }


        /// <summary>
        /// Order matters here. The lists are bound before getLastLogin and DoLogin so that
        /// ShowCurrentLogin can select values in them. The applications are loaded before
        /// FillComboBoxUsers because it filters users by the application text shown.
        /// </summary>
        private void loadFormFields()
        {

            getAllApplications();
            getAllWebServices();
            getAllConnectionMode();
            getAllOperationSOLBELOR();
            getAllConnectionType();
            getAllSendSpeed();
            getAllDownloadSpeed();
            txtroot.Text = TaskProperties.rootFolder;

            // May set CurrentLogin through SetCurrentLogin, which decides just below whether to
            // log in again.
            getLastLogin();

            FillComboBoxUsers();
            // DoLogin runs checkVersion itself, so only the path without a login calls it here.
            if (this.CurrentLogin != null)
                this.DoLogin();
            else
                checkVersion();

            // Checked again because DoLogin can clear CurrentLogin when the relogin fails. DoLogin
            // has then already unlocked the controls, and this call repeats it.
            if (CurrentLogin == null)
                EnableNewUserControls();
        }

        /// <summary>
        /// Starts ConnectClass.LoadLogin on a named thread and joins it at once, so the caller
        /// blocks until the saved logins are read. The handler is removed afterwards so this
        /// ConnectClass no longer holds the form.
        /// </summary>
        public void getLastLogin()
        {
            ConnectClass connect = new ConnectClass();
            connect.ReturnLoginEvent += this.SetCurrentLogin;
            Thread t = new System.Threading.Thread(connect.LoadLogin);
            t.Name = "DoLoggerThread";
            t.Start();
            t.Join();
            connect.ReturnLoginEvent -= this.SetCurrentLogin;

            // A null list is an error; an empty list is accepted.
            if (connect.LoginHeaderList == null)
                throw new Exception("No ha sido posible obtener la lista de usuarios registrados.");

            _loginHeaderList = connect.LoginHeaderList;
        }

        /// <summary>
        /// Only active applications are listed. Unlike the other loaders, a failure here is only
        /// logged, so the form still opens with an empty application list.
        /// </summary>
        private void getAllApplications()
        {
            try
            {
                cmbApplication.DataSource =
                    CommonAccess.Singleton.GetApplications().Where(a => a.Active).ToList();

                // Alias is the displayed text, and FillComboBoxUsers and GetLoginIfExist match
                // logins against that text.
                cmbApplication.DisplayMember = "Alias";
                cmbApplication.ValueMember = "Application";
            }
            catch (Exception ex)
            {
                EventLogControl.WriteEventLog(TaskProperties.NameLog, this.GetType().Name, MessageType.Error, ex);
            }
        }

        /// <summary>
        /// Users come from _loginHeaderList, filtered to the application shown in cmbApplication.
        /// With no saved logins the combo stays unbound and empty.
        /// </summary>
        private void FillComboBoxUsers()
        {
            cmbUser.DataSource = null;
            if (_loginHeaderList == null || _loginHeaderList.Count == 0)
                return;
            cmbUser.DataSource = _loginHeaderList.Values.Where(login => login.Alias == cmbApplication.Text).ToList();
            cmbUser.DisplayMember = "Login";
            cmbUser.ValueMember = "IdLogin";

            // With nobody logged in, no user is preselected, so one has to be picked or typed.
            if (CurrentLogin == null)
                cmbUser.SelectedIndex = -1;
        }

        /// <summary>
        /// Each loader from here to getAllDownloadSpeed binds one table from the local store. On
        /// failure it rethrows through returnException, so the message names the loader. A null
        /// DataSet leaves the combo as it was.
        /// </summary>
        private void getAllWebServices()
        {
            try
            {
                DataSet dsWenServices = CommonAccess.Singleton.GetActiveWebService();
                if (dsWenServices != null)
                {
                    cmbWebService.DataSource = dsWenServices.Tables["WebService"];
                    cmbWebService.DisplayMember = "WebService";
                    cmbWebService.ValueMember = "IdWebService";
                }
            }
            catch (Exception ex)
            {
                throw returnException(ex);
            }
        }
        private void getAllConnectionMode()
        {
            try
            {
                DataSet dsConnectionMode = CommonAccess.Singleton.GetConnectionMode();
                if (dsConnectionMode != null)
                {
                    cmbConnectionMode.DataSource = dsConnectionMode.Tables["ConnectionMode"];
                    cmbConnectionMode.DisplayMember = "ConnectionMode";
                    cmbConnectionMode.ValueMember = "IdConnectionMode";
                }
            }
            catch (Exception ex)
            {
                throw returnException(ex);
            }
        }
        private void getAllOperationSOLBELOR()
        {
            try
            {
                DataSet dsOperationSolbelor = CommonAccess.Singleton.GetOperationSOLBELOR();
                if (dsOperationSolbelor != null)
                {
                    // Bound to the DefaultView, so SelectedValue is IdOperationSolbelor, the value
                    // the operation handler stores on the login.
                    cmbOperationSolbelor.DataSource = dsOperationSolbelor.Tables["OperationSolbelor"].DefaultView;
                    cmbOperationSolbelor.DisplayMember = "Operation";
                    cmbOperationSolbelor.ValueMember = "IdOperationSolbelor";
                }
            }
            catch (Exception ex)
            {
                throw returnException(ex);
            }
        }
        private void getAllConnectionType()
        {
            try
            {
                DataSet dsConnectionType = CommonAccess.Singleton.GetConnectionType();
                if (dsConnectionType != null)
                {
                    cmbConnectionType.DataSource = dsConnectionType.Tables["ConnectionType"].DefaultView;
                    cmbConnectionType.DisplayMember = "ConnectionType";
                    cmbConnectionType.ValueMember = "IdConnectionType";
                    // Index 3 is the same default clearControls uses; the table needs at least
                    // four rows for it.
                    cmbConnectionType.SelectedIndex = 3;
                }
            }
            catch (Exception ex)
            {
                throw returnException(ex);
            }
        }
        private void getAllSendSpeed()
        {
            try
            {
                DataSet dsSpeed = CommonAccess.Singleton.GetPercentageSpeed();
                if (dsSpeed != null)
                {
                    cmbSendSpeed.DataSource = dsSpeed.Tables["PercentageSpeed"].DefaultView;
                    cmbSendSpeed.DisplayMember = "PercentageSpeed";
                    cmbSendSpeed.ValueMember = "IdPercentageSpeed";
                    // Index 5 is the same default clearControls uses; the table needs at least six
                    // rows for it.
                    cmbSendSpeed.SelectedIndex = 5;
                }
            }
            catch (Exception ex)
            {
                throw returnException(ex);
            }
        }
        private void getAllDownloadSpeed()
        {
            try
            {
                // Reads the PercentageSpeed data a second time, so this combo gets its own DataSet
                // and does not share a binding position with cmbSendSpeed.
                DataSet dsSpeed = CommonAccess.Singleton.GetPercentageSpeed();
                if (dsSpeed != null)
                {
                    cmbDownloadSpeed.DataSource = dsSpeed.Tables["PercentageSpeed"].DefaultView;
                    cmbDownloadSpeed.DisplayMember = "PercentageSpeed";
                    cmbDownloadSpeed.ValueMember = "IdPercentageSpeed";
                    cmbDownloadSpeed.SelectedIndex = 5;
                }
            }
            catch (Exception ex)
            {
                throw returnException(ex);
            }
        }

        /// <summary>
        /// Asks the web service for the version it holds for this assembly's name, compares it with
        /// the running version, and shows or hides the update panel and the parent's notice. The
        /// timer is off while the check runs and turned back on in finally. With its one-day
        /// interval of 86,400,000 ms, checks never overlap and keep repeating after a failure.
        /// </summary>
        private void checkVersion()
        {
            try
            {
                timerCheckVersion.Enabled = false;
                WebProxy wpUri;

                // Proxy settings are read from the proxy fields as they stand, not from
                // CurrentLogin. A port that is not a number makes Convert.ToInt32 throw into the
                // catch.
                if (ckUseProxy.Checked)
                {
                    wpUri = new WebProxy(txtProxy.Text, Convert.ToInt32(txtPort.Text))
                    {
                        BypassProxyOnLocal = true,
                        UseDefaultCredentials = false,
                    };
                    wpUri.Credentials = new NetworkCredential(txtUserProxy.Text, txtPasswordProxy.Text, txtDomain.Text);

                }
                else
                    wpUri = new WebProxy() { BypassProxyOnLocal = true };

                string webVersion = LoginClientManager.LoginClientManager.Singleton.CheckVersion(new Uri(cmbWebService.Text),
                     wpUri, Assembly.GetExecutingAssembly().GetName().Name);
                string appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                if (String.IsNullOrEmpty(webVersion))
                    throw new Exception("Ha ocurrido un error al obtener la versión de la aplicación.");

                if (new Version(webVersion) > new Version(appVersion))
                {
                    ((SolbelorParent)this.MdiParent).NuevaVersionVisible = true;
                    ((SolbelorParent)this.MdiParent).NuevaVersion = "Existe una nueva versión disponible.";
                    lblNuevaVersion.Text = "Existe una nueva versión disponible.";
                    lblNuevaVersionMensaje.Text = "Para evitar inconvenientes o si experimenta un comportamiento inesperado de la aplicación debe actualizar a la última versión en la siguiente dirección:";
                    // The download page is built from the part of the service address before the
                    // first "/SOLBELOR". If the address has no "/SOLBELOR", IndexOf returns -1 and Substring
                    // throws, which ends up in the catch.
                    lnkClienteDesktop.Text = String.Format("{0}/SOLBELORCliente/Forms/frmInstallerPackageClientDownload.aspx", cmbWebService.Text.Substring(0, cmbWebService.Text.IndexOf("/SOLBELOR")));
                    pnlNuevaVersion.Visible = true;
                }
                else
                {
                    ((SolbelorParent)this.MdiParent).NuevaVersionVisible = false;
                    pnlNuevaVersion.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and hides the panel; the user sees no message.
                EventLogControl.WriteEventLog(TaskProperties.NameLog, this.GetType().Name, MessageType.Error, ex);
                pnlNuevaVersion.Visible = false;
            }
            finally
            {
                timerCheckVersion.Enabled = true;
            }
        }

        /// <summary>
        /// Events are raised through these wrappers so that nothing happens when no one has
        /// subscribed.
        /// </summary>
        public void ShowUserMessages(int[] pArgs)
        {
            if (ShowUserMessagesEvent != null)
                ShowUserMessagesEvent(pArgs);
        }

        public void LoadInboxSkin(int pInbox)
        {
            if (LoadInboxSkinEvent != null)
                LoadInboxSkinEvent(pInbox);
        }
        private void ClearUserMessages()
        {
            if (ClearUserMessagesEvent != null)
                ClearUserMessagesEvent();
        }

        /// <summary>
        /// Full logout. It stops the workers, rereads the saved logins, clears CurrentLogin and the
        /// fields, rebinds the users and unlocks the login inputs. getLastLogin runs before
        /// clearControls, so any login it hands back through SetCurrentLogin is cleared again.
        /// </summary>
        public void FinishProcess()
        {
            try
            {
                StopRunningThreads();
                getLastLogin();
                clearControls();
                FillComboBoxUsers();
                EnableNewUserControls();
            }
            catch (Exception ex)
            {
                MessageUser(MessageType.Error, "Finalizando Procesos", new Exception("Problemas para detener la aplicación, intente de nuevo", ex));
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Starting a new user is the same as ending the current session.
            FinishProcess();
        }

        /// <summary>
        /// Each committed-selection handler of this kind changes a setting of a live login. It
        /// stops the workers first so none runs with half-changed settings, saves the change, then
        /// calls DoLogin to restart with it. Without a login the choice stays only in the control,
        /// where ValidateFormInfo reads it later.
        /// </summary>
        private void cmbWebService_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.CurrentLogin != null)
            {
                StopRunningThreads();
                // SelectedValue is the IdWebService column bound in getAllWebServices, and the
                // displayed text is the service address.
                CurrentLogin.IdWebService = (int)cmbWebService.SelectedValue;
                CurrentLogin.WebServicePath = cmbWebService.Text;
                CommonAccess.Singleton.UpdateLogin(CurrentLogin);
                DoLogin();
            }
        }

        /// <summary>
        /// GetLoginIfExist looks for a saved login with the typed user and the shown application.
        /// ValidateFormInfo can then replace CurrentLogin through SetCurrentLogin. Only a form that
        /// passes validation is saved and used to log in.
        /// </summary>
        private void btnConnection_Click(object sender, EventArgs e)
        {
            try
            {
                this.GetLoginIfExist();
                if (!ValidateFormInfo())
                    return;
                CommonAccess.Singleton.UpdateLogin(CurrentLogin);
                DoLogin();
            }
            catch (Exception ex)
            {
                MessageUser(MessageType.Error, "Inicio de Sesión", new Exception("Fallo al cargar los datos, la aplicación está detenida, reintente hacer Login.", ex));
            }
        }

        private void cmbOperationSolbelor_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.CurrentLogin != null)
            {
                StopRunningThreads();
                CurrentLogin.IdOperationSolbelor = (int)cmbOperationSolbelor.SelectedValue;
                CommonAccess.Singleton.UpdateLogin(CurrentLogin);
                DoLogin();
            }
        }


        /// <summary>
        /// Picking a saved user logs in with it directly, looked up in _loginHeaderList by the
        /// IdLogin bound as ValueMember. The fields are filled before saving so the form shows the
        /// stored login.
        /// </summary>
        private void cmbUser_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbUser.SelectedValue == null)
                return;
            this.CurrentLogin = _loginHeaderList[(int)cmbUser.SelectedValue];
            ShowCurrentLogin();
            CommonAccess.Singleton.UpdateLogin(CurrentLogin);
            DoLogin();
        }

        private void cmbInbox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.CurrentLogin != null)
            {
                StopRunningThreads();
                CurrentLogin.IdInbox = (int)cmbInbox.SelectedValue;
                CurrentLogin.Inbox = cmbInbox.Text;
                CommonAccess.Singleton.UpdateLogin(CurrentLogin);
                DoLogin();
            }
        }

        private void cmbConnectionMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.CurrentLogin != null)
            {
                StopRunningThreads();
                CurrentLogin.IdConnectionMode = (int)cmbConnectionMode.SelectedValue;
                // A mode value of 0 counts as connected and any other value as not connected, the
                // mapping ShowCurrentLogin applies in reverse.
                CurrentLogin.IsConnected = !Convert.ToBoolean(cmbConnectionMode.SelectedValue);
                CommonAccess.Singleton.UpdateLogin(CurrentLogin);
                DoLogin();
            }

        }

        /// <summary>
        /// Changes to bandwidth and to the two percentages only update the in-memory login and the
        /// shown speed. They reach the store when btnSave_Click runs UpdateLogin.
        /// </summary>
        private void cmbConnectionType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.CurrentLogin != null)
                CurrentLogin.IdBandwith = (int)cmbConnectionType.SelectedValue;
        }
        private void cmbSendSpeed_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.CurrentLogin != null)
            {
                CurrentLogin.IdSendSpeedPercent = (int)cmbSendSpeed.SelectedValue;
                changeSpeed(EventType.Send);
            }
        }

        private void cmbDownloadSpeed_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if(this.CurrentLogin!=null)
            {
                CurrentLogin.IdDownLoadSpeedPercent = (int)cmbDownloadSpeed.SelectedValue;
                changeSpeed(EventType.Download);
            }
        }

        /// <summary>
        /// Shows or hides the proxy fields and keeps UseProxy on the login in step. clearControls
        /// also fires this when it unchecks the box, at which point CurrentLogin is already null.
        /// </summary>
        private void ckUseProxy_CheckedChanged(object sender, EventArgs e)
        {
            try 
            {
                if (this.CurrentLogin != null)
                    CurrentLogin.UseProxy = ckUseProxy.Checked;
                grbParameter.Visible = ckUseProxy.Checked;
            }
            catch(Exception ex)
            {
                MessageUser(MessageType.Error, "Proxy Credenciales", new Exception("Fallo al seleccionar la opción de Proxy.", ex));
            }
        }
        /// <summary>
        /// Saves only after ValidateFormInfo passes; the wait cursor covers just the write to the
        /// store.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateFormInfo())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    CommonAccess.Singleton.UpdateLogin(CurrentLogin);
                    Cursor.Current = Cursors.Default;
                    MessageUser(MessageType.Message, "Guardar Información del Usuario", new Exception("La información del usuario ha sido guardada satisfactoriamente."));
                }


            }
            catch (Exception ex)
            {
                MessageUser(MessageType.Error, "Guardar Información del Usuario", new Exception("Ocurrió un error al guardar la información del usuario.", ex));
            }
        }

        /// <summary>
        /// The form is hidden, not closed, so its fields and CurrentLogin are kept for when it is
        /// shown again.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs ValidateGUI.Validate on a worker thread while a modal frmLogActions shows its
        /// progress. Afterwards the handlers are removed and the dialog is disposed. The result is
        /// IsValidGUI, and ValidateGUI may also hand back a login through SetCurrentLogin.
        /// </summary>
        private bool ValidateFormInfo()
        {
            frmLogActions frmProcess = new frmLogActions() { Text = "Validación de Interfaz" };
            ValidateGUI proValidate = new ValidateGUI(CurrentLogin);
            proValidate.ProgressEvent += frmProcess.Progress;
            proValidate.ReturnLoginEvent += SetCurrentLogin;
            proValidate.ShowMessagesEvent += frmProcess.ShowMessages;
            proValidate.ProgressMessageEvent += frmProcess.Progress;
            proValidate.NotifyWhenFinishEvent += frmProcess.EnableClose;
            frmProcess.CanContinueEvent += proValidate.SetReadyToContinue;

            proValidate.Login = cmbUser.Text;
            proValidate.UserPassword = txtClave.Text;
            proValidate.Alias = cmbApplication.Text;
            // Connection mode, bandwidth, operation and both percentages are passed as list
            // positions, not as the bound values. Position 0 of the mode list means connected.
            proValidate.IdConnectionMode = cmbConnectionMode.SelectedIndex;
            proValidate.IsConnected = cmbConnectionMode.SelectedIndex == 0;
            proValidate.IdWebService = (int)cmbWebService.SelectedValue;
            proValidate.WebServicePath = cmbWebService.Text;
            proValidate.IdBandwidth = cmbConnectionType.SelectedIndex;
            proValidate.IdOperationSolbelor = cmbOperationSolbelor.SelectedIndex;
            proValidate.IdDownloadPercentage = cmbDownloadSpeed.SelectedIndex;
            proValidate.IdUploadPecentage = cmbSendSpeed.SelectedIndex;
            proValidate.Root = txtroot.Text;
            // With no login a fixed date is used. "01/01/2000" reads as 1 January whether the
            // culture puts the day or the month first.
            proValidate.LastUpdateConfig = this.CurrentLogin == null ? Convert.ToDateTime("01/01/2000") : this.CurrentLogin.LastUpdateConfig;
            proValidate.UseProxy = ckUseProxy.Checked;

            proValidate.Proxy = new TableUserParameterVO();
            proValidate.Proxy.HTTPProxy = txtProxy.Text;
            // An empty port is stored as -1, which ShowCurrentLogin turns back into an empty
            // field.
            proValidate.Proxy.Port = txtPort.Text == "" ? -1 : Convert.ToInt32(txtPort.Text);
            proValidate.Proxy.Autentication = (string)cmbAuntentication.SelectedValue;
            proValidate.Proxy.Domain = txtDomain.Text;
            proValidate.Proxy.User = txtUserProxy.Text;
            proValidate.Proxy.Password = txtPasswordProxy.Text;

            Thread t = new System.Threading.Thread(proValidate.Validate);
            t.Name = "DoValidateThread";
            t.Start();
            // Blocks this thread in the dialog's modal loop until frmProcess is closed, which
            // EnableClose allows once validation reports it is finished.
            frmProcess.ShowDialog(this);
            proValidate.NotifyWhenFinishEvent -= frmProcess.EnableClose;
            proValidate.ProgressMessageEvent -= frmProcess.Progress;
            proValidate.ShowMessagesEvent -= frmProcess.ShowMessages;
            proValidate.ReturnLoginEvent -= SetCurrentLogin;
            proValidate.ProgressEvent -= frmProcess.Progress;
            frmProcess.Dispose();
            frmProcess = null;

            return proValidate.IsValidGUI;
        }

        /// <summary>
        /// Finds the saved login whose Login and Alias equal the typed user and the shown
        /// application. If there is no match or no list, the result is null.
        /// </summary>
        private void GetLoginIfExist()
        {
            if (_loginHeaderList != null)
                CurrentLogin = _loginHeaderList.Values.FirstOrDefault
                   (l => l.Login == cmbUser.Text && l.Alias == cmbApplication.Text);
            else
                CurrentLogin = null;
        }

        /// <summary>
        /// Handed to the workers as a CurrentTaskExecutionDelegate so they can read the current
        /// state, which StopRunningThreads sets to Stop.
        /// </summary>
        public ProcessAction Interaction()
        {
            return CurrenState;
        }


        /// <summary>
        /// Sets the shared state to Init, gives the login to StartProcess, hooks Interaction to the
        /// six event types and starts StartProcess.Start on its own thread. Exceptions thrown here
        /// are caught and no message is shown.
        /// </summary>
        public void InitStartProcess()
        {
            try
            {
                CurrenState = ProcessAction.Init;
                StartProcess.Singleton.CurrentLogin = CurrentLogin;
                LoginClientManager.LoginClientManager.Singleton.CurrentAppState = ProcessAction.Init;
                // Each subscription uses a new delegate instance. StopRunningThreads can still
                // remove them with new instances because delegates with the same target and method
                // compare equal.
                StartProcess.Singleton.EventList.GetValue(EventType.SessionUser).CurrentTaskExecutionEvent += new CurrentTaskExecutionDelegate(this.Interaction);
                StartProcess.Singleton.EventList.GetValue(EventType.Send).CurrentTaskExecutionEvent += new CurrentTaskExecutionDelegate(this.Interaction);
                StartProcess.Singleton.EventList.GetValue(EventType.Download).CurrentTaskExecutionEvent += new CurrentTaskExecutionDelegate(this.Interaction);
                StartProcess.Singleton.EventList.GetValue(EventType.StartProcess).CurrentTaskExecutionEvent += new CurrentTaskExecutionDelegate(this.Interaction);
                StartProcess.Singleton.EventList.GetValue(EventType.PurgeProcess).CurrentTaskExecutionEvent += new CurrentTaskExecutionDelegate(this.Interaction);
                StartProcess.Singleton.EventList.GetValue(EventType.UpdateStatus).CurrentTaskExecutionEvent += new CurrentTaskExecutionDelegate(this.Interaction);
                // IdOperationSolbelor 0 runs send and download, 1 runs only send, and 2 runs only
                // download. Any other value leaves both flags as they were.
                switch (StartProcess.Singleton.CurrentLogin.IdOperationSolbelor)
                {
                    case 0:
                        StartProcess.Singleton.ActiveSendProcess = true;
                        StartProcess.Singleton.ActiveDownloadProcess = true;
                        break;
                    case 1:
                        StartProcess.Singleton.ActiveSendProcess = true;
                        StartProcess.Singleton.ActiveDownloadProcess = false;
                        break;
                    case 2:
                        StartProcess.Singleton.ActiveSendProcess = false;
                        StartProcess.Singleton.ActiveDownloadProcess = true;
                        break;
                    default:
                        break;
                }
                Thread t = new System.Threading.Thread(StartProcess.Singleton.Start);
                t.Name = "Run - StartProcess";
                t.Start();
            }
            catch
            {
            }

        }

        /// <summary>
        /// State goes to Stop before anything else, so workers that poll Interaction see it while
        /// RunStopThreads runs on its own thread. The modal progress dialog blocks here until it
        /// can be closed. Only then are the Interaction handlers removed and the login manager set
        /// back to Ready.
        /// </summary>
        public void StopRunningThreads()
        {
            CurrenState = ProcessAction.Stop;
            StartProcess.Singleton.Reset();
            frmLogActions frmProcess = new frmLogActions() { Text = "Finalizando Procesos" };

            StartProcess.Singleton.NotifyWhenFinishEvent += frmProcess.EnableClose;
            StartProcess.Singleton.ProgressEvent += frmProcess.Progress;
            StartProcess.Singleton.ProgressMessageEvent += frmProcess.Progress;
            frmProcess.CanContinueEvent += StartProcess.Singleton.SetReadyToContinue;

            Thread t = new System.Threading.Thread(StartProcess.Singleton.RunStopThreads);
            t.Name = "StopThread - Run StopProcess";
            t.Start();
            // Messages are cleared while the stop is running, before the dialog blocks this
            // thread.
            ClearUserMessages();
            frmProcess.ShowDialog();

            StartProcess.Singleton.EventList.GetValue(EventType.SessionUser).CurrentTaskExecutionEvent -= new CurrentTaskExecutionDelegate(this.Interaction);
            StartProcess.Singleton.EventList.GetValue(EventType.Send).CurrentTaskExecutionEvent -= new CurrentTaskExecutionDelegate(this.Interaction);
            StartProcess.Singleton.EventList.GetValue(EventType.Download).CurrentTaskExecutionEvent -= new CurrentTaskExecutionDelegate(this.Interaction);
            StartProcess.Singleton.EventList.GetValue(EventType.StartProcess).CurrentTaskExecutionEvent -= new CurrentTaskExecutionDelegate(this.Interaction);
            StartProcess.Singleton.EventList.GetValue(EventType.PurgeProcess).CurrentTaskExecutionEvent -= new CurrentTaskExecutionDelegate(this.Interaction);
            StartProcess.Singleton.EventList.GetValue(EventType.UpdateStatus).CurrentTaskExecutionEvent -= new CurrentTaskExecutionDelegate(this.Interaction);

            LoginClientManager.LoginClientManager.Singleton.CurrentAppState = ProcessAction.Ready;


            StartProcess.Singleton.ProgressEvent -= frmProcess.Progress;
            StartProcess.Singleton.ProgressMessageEvent -= frmProcess.Progress;

            StartProcess.Singleton.NotifyWhenFinishEvent -= frmProcess.EnableClose;
        }

        /// <summary>
        /// Logs in again with CurrentLogin by running ConnectClass.ReLogin on a worker thread
        /// behind a modal progress dialog, then takes _loginHeaderList from it. ReLogin may replace
        /// or clear CurrentLogin through SetCurrentLogin, and the outcome picks the branch below.
        /// Both outcomes end with checkVersion, and with no login at entry the method returns false
        /// right after that check. The form must have a SolbelorParent as its MdiParent.
        /// </summary>
        public bool DoLogin()
        {
            ((SolbelorParent)this.MdiParent).NuevaVersionVisible = false;
            pnlNuevaVersion.Visible = false;

            if (this.CurrentLogin != null)
            {
                frmLogActions frmProcess = new frmLogActions() { Text = "Inicio de Sesión" };

                ConnectClass connect = new ConnectClass();
                connect.CurrentLogin = CurrentLogin;
                connect.ProgressEvent += new ProgressDelegate(frmProcess.Progress);
                connect.ReturnLoginEvent += SetCurrentLogin;
                connect.ShowMessagesEvent += frmProcess.ShowMessages;
                connect.ProgressMessageEvent += frmProcess.Progress;
                connect.NotifyWhenFinishEvent += frmProcess.EnableClose;
                frmProcess.CanContinueEvent += connect.SetReadyToContinue;
                Thread t = new System.Threading.Thread(connect.ReLogin);
                t.Name = "DoLoggerThread";
                t.Start();
                frmProcess.ShowDialog(this);
                // Read only after the dialog has closed.
                _loginHeaderList = connect.LoginHeaderList;
                connect.NotifyWhenFinishEvent -= frmProcess.EnableClose;
                connect.ProgressMessageEvent -= frmProcess.Progress;
                connect.ShowMessagesEvent -= frmProcess.ShowMessages;
                connect.ReturnLoginEvent -= SetCurrentLogin;
                connect.ProgressEvent = frmProcess.Progress;
                connect.CurrentLogin = null;
                connect = null;
                frmProcess.Dispose();
                frmProcess = null;

                // A login that survives the relogin is passed to StartProcess and the login
                // manager, processing starts, and the login inputs stay locked until a new user is
                // chosen.
                if (this.CurrentLogin != null)
                {
                    StartProcess.Singleton.CurrentLogin = CurrentLogin;
                    StartProcess.Singleton.Connected = CurrentLogin.IsConnected;
                    LoginClientManager.LoginClientManager.Singleton.LastConnectionState = CurrentLogin.IsConnected;
                    LoginClientManager.LoginClientManager.Singleton.CurrentConnectionState = CurrentLogin.IsConnected;
                    LoginClientManager.LoginClientManager.Singleton.CurrentAppState = ProcessAction.Init;
                    ShowCurrentLogin();
                    StartProcess.Singleton.InitStartProcess();
                    btnApplication.Enabled = false;
                    cmbApplication.Enabled = false;
                    btnSave.Enabled = true;
                    cmbUser.Enabled = false;
                    txtClave.Enabled = false;
                    btnConnection.Enabled = false;
                    btnSave.Select();
                    checkVersion();
                    return true;
                }
                else
                {
                    // On failure the shared state goes back to not connected and Ready, and the
                    // form returns to empty login fields.
                    StartProcess.Singleton.CurrentLogin = null;
                    StartProcess.Singleton.Connected = false;
                    LoginClientManager.LoginClientManager.Singleton.LastConnectionState = false;
                    LoginClientManager.LoginClientManager.Singleton.CurrentConnectionState = false;
                    LoginClientManager.LoginClientManager.Singleton.CurrentAppState = ProcessAction.Ready;
                    clearControls();
                    FillComboBoxUsers();
                    EnableNewUserControls();
                }
            }
            checkVersion();
            return false;
        }

        /// <summary>
        /// Copies CurrentLogin into every control, then raises ShowUserMessages and LoadInboxSkin
        /// for its inbox. It does nothing when there is no login. Errors are rethrown wrapped, so
        /// the message names this method.
        /// </summary>
        public void ShowCurrentLogin()
        {
            if (CurrentLogin == null)
                return;

            try
            {
                cmbApplication.SelectedValue = CurrentLogin.Application;
                // SelectedValue picks the row by IdLogin; the text is set as well so the login
                // name shows even if that row is not in the filtered list.
                cmbUser.SelectedValue = CurrentLogin.IdLogin;
                cmbUser.Text = CurrentLogin.Login;
                txtClave.Text = CurrentLogin.UserPassword;
                cmbWebService.SelectedValue = CurrentLogin.IdWebService;

                txtCertificate.Text = CurrentLogin.CertificateSerialNumber;
                txtValidUntil.Text = Convert.ToString(CurrentLogin.CertificateExpirationDate);
                // A certificate that expires today or earlier is shown in bold red. Otherwise the
                // normal font and the default color are restored, because an earlier login may
                // have left the field red.
                if (CurrentLogin.CertificateExpirationDate.ToShortDate() <= DateTime.Today)
                {
                    txtValidUntil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
                    txtValidUntil.ForeColor = Color.Red;
                }
                else
                {
                    txtValidUntil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                    txtValidUntil.ForeColor = System.Drawing.Color.Empty;
                }

                FillInboxByIdLogin();

                // The mode is derived from IsConnected, 0 when connected and 1 otherwise,
                // overwriting the stored IdConnectionMode.
                if (CurrentLogin.IsConnected) CurrentLogin.IdConnectionMode = 0;
                else CurrentLogin.IdConnectionMode = 1;

                cmbConnectionMode.SelectedValue = CurrentLogin.IdConnectionMode;
                cmbOperationSolbelor.SelectedValue = CurrentLogin.IdOperationSolbelor;
                cmbConnectionType.SelectedValue = CurrentLogin.IdBandwith;
                cmbDownloadSpeed.SelectedValue = CurrentLogin.IdDownLoadSpeedPercent;
                cmbSendSpeed.SelectedValue = CurrentLogin.IdSendSpeedPercent;
                // Speeds are computed from the percentage text now selected in each combo, which
                // is why those combos are set first. Unlike changeSpeed, a zero result is shown
                // here as 0.
                txtupLoad.Text = setSpeedValue(CurrentLogin.UploadSpeed, Convert.ToDouble(cmbSendSpeed.Text)).ToString();
                txtDownLoad.Text = setSpeedValue(CurrentLogin.DownloadSpeed, Convert.ToDouble(cmbDownloadSpeed.Text)).ToString();
                txtroot.Text = CurrentLogin.Root;
                ckUseProxy.Checked = CurrentLogin.UseProxy;

                if (CurrentLogin.Proxy != null)
                {
                    txtProxy.Text = CurrentLogin.Proxy.HTTPProxy;
                    txtPort.Text = CurrentLogin.Proxy.Port == -1 ? string.Empty : CurrentLogin.Proxy.Port.ToString();
                    cmbAuntentication.SelectedValue = CurrentLogin.Proxy.Autentication;
                    txtDomain.Text = CurrentLogin.Proxy.Domain;
                    txtUserProxy.Text = CurrentLogin.Proxy.User;
                    txtPasswordProxy.Text = CurrentLogin.Proxy.Password;
                }
                // Raised last, once the inbox list and its selection are in place.
                ShowUserMessages(new int[] { CurrentLogin.IdLogin, CurrentLogin.IdInbox });
                LoadInboxSkin(CurrentLogin.IdInbox);

            }
            catch (Exception ex)
            {
                throw returnException(ex);
            }
        }

        /// <summary>
        /// Binds only the login's active inboxes. The selection by IdInbox is attempted even when
        /// the login has no inbox list.
        /// </summary>
        private void FillInboxByIdLogin()
        {
            try
            {
                if (CurrentLogin.InboxList != null)
                {
                    cmbInbox.DataSource = CurrentLogin.InboxList.Where(i => i.Active).ToList();
                    cmbInbox.DisplayMember = "Inbox";
                    cmbInbox.ValueMember = "IdInbox";
                }
                cmbInbox.SelectedValue = CurrentLogin.IdInbox;
            }
            catch (Exception ex)
            {
                throw returnException(ex);
            }
        }
        /// <summary>
        /// Every call writes to the event log first. Error, Warning and Message then show a box
        /// with the matching icon and the exception's message as its text; other types are only
        /// logged.
        /// </summary>
        public void MessageUser(MessageType pMessageType, string pCaption, Exception pException)
        {
            EventLogControl.WriteEventLog(TaskProperties.NameLog, this.GetType().Name, pMessageType, pException);
            switch (pMessageType)
            {
                case MessageType.Error:
                    MessageBox.Show(pException.Message, pCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    break;
                case MessageType.Warning:
                    MessageBox.Show(pException.Message, pCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case MessageType.Message:
                    MessageBox.Show(pException.Message, pCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Frame 1 of a new stack trace is the method that called this one. A catch in
        /// getAllWebServices therefore gives "Fallo al invocar el método getAllWebServices", with
        /// the original exception inside.
        /// </summary>
        static Exception returnException(Exception pException)
        {
            return new Exception(String.Format("Fallo al invocar el método {0}", new StackTrace().GetFrame(1).GetMethod().Name), pException);
        }

        /// <summary>
        /// Recomputes the shown speed for one direction from the login's measured speed and the
        /// percentage text in that direction's combo. A result of 0 is shown as the "Menos de 1"
        /// text, and other event types change nothing.
        /// </summary>
        private void changeSpeed(EventType pEventType)
        {
            int speed = 0;
            string cero = "Menos de 1";
            switch (pEventType)
            {
                case EventType.Send:
                    speed = setSpeedValue(CurrentLogin.UploadSpeed, Convert.ToDouble(cmbSendSpeed.Text));
                    txtupLoad.Text = speed == 0 ? cero : speed.ToString();
                    break;
                case EventType.Download:
                    speed = setSpeedValue(CurrentLogin.DownloadSpeed, Convert.ToDouble(cmbDownloadSpeed.Text));
                    txtDownLoad.Text = speed == 0 ? cero : speed.ToString();
                    break;
            }
        }
        /// <summary>
        /// Divides the speed by TaskProperties.KiloBytes, then applies the percentage, and the int
        /// cast drops any fraction. If the first quotient is 300 and the percentage is 25, the
        /// result is 300 × 0.25 = 75. A quotient of 3 at 25 percent gives 0.75, which becomes 0.
        /// </summary>
        private int setSpeedValue(int pSpeedValue, double pPercentBandwidth)
        {
            return (int)((pSpeedValue / TaskProperties.KiloBytes) * (pPercentBandwidth / 100));
        }

        /// <summary>
        /// Unlocks the inputs needed to log in and disables Save until a login succeeds. Both speed
        /// fields show 0 until a login is shown.
        /// </summary>
        private void EnableNewUserControls()
        {
            cmbApplication.Enabled = true;
            cmbUser.Enabled = true;
            txtClave.Enabled = true;
            btnConnection.Enabled = true;
            btnSave.Enabled = false;
            txtDownLoad.Text = "0";
            txtupLoad.Text = "0";
            cmbUser.Select();

        }

        /// <summary>
        /// Empties the proxy fields and the authentication choice.
        /// </summary>
        private void ClearUserParameter()
        {
            txtProxy.Text = String.Empty;
            txtPort.Text = String.Empty;
            txtDomain.Text = String.Empty;
            txtUserProxy.Text = String.Empty;
            txtPasswordProxy.Text = String.Empty;
            cmbAuntentication.SelectedValue = string.Empty;
        }

        /// <summary>
        /// Drops CurrentLogin and returns each control to the defaults the loaders use: connection
        /// type index 3, both percentages index 5, and the first web service and operation. The
        /// inbox list is unbound. The user combo is reset by value, index and text in turn so that
        /// no login stays shown.
        /// </summary>
        private void clearControls()
        {
            CurrentLogin = null;
            btnApplication.Enabled = true;
            cmbApplication.SelectedIndex = cmbApplication.Items.Count == 0 ? -1 : 0;
            cmbUser.SelectedValue = 0;
            cmbUser.SelectedIndex = -1;
            cmbUser.Text = string.Empty;
            cmbConnectionMode.SelectedIndex = 0;
            cmbConnectionType.SelectedIndex = 3;
            cmbDownloadSpeed.SelectedIndex = 5;
            cmbSendSpeed.SelectedIndex = 5;
            cmbWebService.SelectedIndex = 0;
            cmbOperationSolbelor.SelectedIndex = 0;
            txtClave.Text = String.Empty;
            txtCertificate.Text = String.Empty;
            cmbInbox.DataSource = null;
            ckUseProxy.Checked = false;
            txtroot.Text = TaskProperties.rootFolder;
            txtProxy.Text = String.Empty;
            txtPort.Text = String.Empty;
            txtDomain.Text = String.Empty;
            txtUserProxy.Text = String.Empty;
            txtPasswordProxy.Text = String.Empty;
            grbParameter.Visible = false;
            txtValidUntil.Text = string.Empty;

        }

        /// <summary>
        /// Locks the general setting combos and the root field; enabledGeneralControls unlocks
        /// exactly the same set.
        /// </summary>
        private void disableGeneralControls()
        {
            cmbApplication.Enabled = false;
            cmbInbox.Enabled = false;
            cmbOperationSolbelor.Enabled = false;
            cmbSendSpeed.Enabled = false;
            cmbDownloadSpeed.Enabled = false;
            cmbWebService.Enabled = false;
            cmbConnectionMode.Enabled = false;
            cmbConnectionType.Enabled = false;
            txtroot.Enabled = false;
        }

        private void enabledGeneralControls()
        {
            cmbApplication.Enabled = true;
            cmbInbox.Enabled = true;
            cmbOperationSolbelor.Enabled = true;
            cmbSendSpeed.Enabled = true;
            cmbDownloadSpeed.Enabled = true;
            cmbWebService.Enabled = true;
            cmbConnectionMode.Enabled = true;
            cmbConnectionType.Enabled = true;
            txtroot.Enabled = true;
        }

        /// <summary>
        /// Lets code outside this form enable or disable the login button.
        /// </summary>
        public void changeStatusBtnConnection(bool pEnable)
        {
            btnConnection.Enabled = pEnable;
        }

        #endregion

        #region Buttons _ Click

        /// <summary>
        /// Downloads the application list from the selected web service through the chosen proxy,
        /// then inserts or updates each application locally as active or inactive by its flag. The
        /// list is reloaded after the try, so the combo matches the store whether or not the
        /// download succeeded.
        /// </summary>
        private void btnApplication_Click(object sender, EventArgs e)
        {

            try
            {
                WebProxy wpUri;

                if (ckUseProxy.Checked)
                {
                    wpUri = new WebProxy(txtProxy.Text, Convert.ToInt32(txtPort.Text))
                    {
                        BypassProxyOnLocal = true,
                        UseDefaultCredentials = false,
                    };
                    wpUri.Credentials = new NetworkCredential(txtUserProxy.Text, txtPasswordProxy.Text, txtDomain.Text);

                }
                else
                    wpUri = new WebProxy() { BypassProxyOnLocal = true };

                TableApplicationVO[] applications = LoginClientManager.LoginClientManager.Singleton.GetApplications(new Uri(cmbWebService.Text),
                     wpUri);

                // Applications are written one by one, so an exception part-way leaves the earlier
                // ones stored.
                foreach (TableApplicationVO application in applications)
                    DAAccessConfig.UpdateOrInsertTableApplication(application.IdApplication, application.Application,
                        application.Active ? Status.Active : Status.Inactive, application.Alias);
                MessageUser(MessageType.Message, "Descarga de Aplicaciones", new Exception("Las aplicaciones han sido descargadas correctamente."));
            }
            catch (Exception ex)
            {
                MessageUser(MessageType.Error, "Descarga de Aplicaciones", new Exception("No ha sido posible descargar la lista de aplicaciones", ex));
            }
            getAllApplications();
        }

        /// <summary>
        /// The user list depends on the application, so it is filtered again whenever the
        /// application changes.
        /// </summary>
        private void cmbApplication_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FillComboBoxUsers();
        }

        /// <summary>
        /// Shows the format hint for a network share path while the pointer rests on the root
        /// field; MouseLeave hides it again.
        /// </summary>
        private void txtroot_MouseHover(object sender, EventArgs e)
        {
            ttConfig.SetToolTip(txtroot, "Se debe digitar según el siguiente formato: \r\n \\\\ip del servidor\\Carpeta compartida\\");
        }

        private void txtroot_MouseLeave(object sender, EventArgs e)
        {
            ttConfig.Hide(txtroot);
        }

        /// <summary>
        /// The link text is the download address built in checkVersion, and Process.Start opens it
        /// with the system's default handler.
        /// </summary>
        private void lnkClienteDesktop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(lnkClienteDesktop.Text);
        }

        /// <summary>
        /// Asks the selected web service for a response through the same proxy setup as
        /// checkVersion. Success shows a message. A response with IsError set shows nothing, and
        /// only an exception shows the error box.
        /// </summary>
        private void btnProbarConexion_Click(object sender, EventArgs e)
        {
            try
            {
                WebProxy wpUri;

                if (ckUseProxy.Checked)
                {
                    wpUri = new WebProxy(txtProxy.Text, Convert.ToInt32(txtPort.Text))
                    {
                        BypassProxyOnLocal = true,
                        UseDefaultCredentials = false,
                    };
                    wpUri.Credentials = new NetworkCredential(txtUserProxy.Text, txtPasswordProxy.Text, txtDomain.Text);
                }
                else
                    wpUri = new WebProxy() { BypassProxyOnLocal = true };

                Response result = LoginClientManager.LoginClientManager.Singleton.CheckWebService(new Uri(cmbWebService.Text),
                   wpUri, Assembly.GetExecutingAssembly().GetName().Name);

                if (!result.IsError)
                {
                    MessageUser(MessageType.Message, "Prueba de conexión", new Exception("La prueba de conexión ha sido exitosa."));
                }
            }
            catch (Exception ex)
            {
                MessageUser(MessageType.Error, "Prueba de conexión", new Exception("No hay conexión con el web service", ex));
            }
        }

        /// <summary>
        /// Repeats the version check each time the timer fires; checkVersion pauses the timer while
        /// it runs.
        /// </summary>
        private void timerCheckVersion_Tick(object sender, EventArgs e)
        {
            checkVersion();
        }

        #endregion
    }
}
