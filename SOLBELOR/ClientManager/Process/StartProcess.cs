using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.AppConfiguration;
using SOLBELOR.LoginClientManager;

namespace SOLBELOR.ClientManager.Process
{
	/// <summary>
	/// Starts and stops the background work of the signed-in login: the update process, the module
	/// folder checks (sign, send, unsign), the pending downloads when connected, the local received
	/// files in the Alterna mode and the token keep-alive. The event managers the screens and the
	/// tasks share live here for the whole run of the program.
	/// </summary>
	public class StartProcess
	{
		// The most one block may carry: the service takes messages of up to 10,487,560 bytes.
		private const int MAX_BLOCK_SIZE = 1048576;

		private static readonly StartProcess _singleton = new StartProcess();

		private readonly object _processLock = new object();
		private readonly ManualResetEvent _readyToContinue = new ManualResetEvent(false);
		private EventManagerList _eventList;
		private Dictionary<string, SolbelorConfigModule> _configModules;
		private CheckModuleFoldersProcess _checkModuleFolders;
		private PendingFilesProcess _pendingFiles;
		private OfflineFilesProcess _offlineFiles;
		private Timer _keepTokenAlive;

		public event GenericCallMethodDelegate<bool> NotifyWhenFinishEvent;
		public event ProgressDelegate ProgressEvent;
		public event ProgressMessageDelegate ProgressMessageEvent;
		public event GenericCallMethodDelegate<bool> ConnectionStatus;
		public event MethodInvoker InitStartProcessEvent;
		public event MethodInvoker InvokeStopThreadsEvent;

		public static StartProcess Singleton
		{
			get { return _singleton; }
		}

		/// <summary>
		/// One event manager for each kind of event, made before any window asks for one.
		/// </summary>
		private StartProcess()
		{
			_eventList = new EventManagerList();
			foreach (EventType vType in Enum.GetValues(typeof(EventType)).Cast<EventType>().Distinct())
				_eventList.Add(vType, new EventManager(vType));
			CurrenState = ProcessAction.Ready;
		}

		#region Properties

		public ProcessAction CurrenState { get; set; }

		public LoginHeader CurrentLogin { get; set; }

		public EventManagerList EventList
		{
			get { return _eventList; }
		}

		public bool ActiveSendProcess { get; set; }

		public bool ActiveDownloadProcess { get; set; }

		public bool Connected { get; set; }

		#endregion

		#region Start

		public void InitStartProcess()
		{
			if (InitStartProcessEvent != null)
				InitStartProcessEvent();
		}

		/// <summary>
		/// Runs on its own thread after a sign-in. A failure is logged and leaves the processes that
		/// did start running, so a stop still ends them.
		/// </summary>
		public void Start()
		{
			lock (_processLock)
			{
				try
				{
					_configModules = LoadConfigModules(CurrentLogin);

					UpdateDesktopAppProcess.Singleton.Start();

					_checkModuleFolders = new CheckModuleFoldersProcess(_eventList, _configModules, ActiveSendProcess, ActiveDownloadProcess, Connected);
					_checkModuleFolders.Start();

					if (Connected && ActiveDownloadProcess)
					{
						_pendingFiles = new PendingFilesProcess(_eventList, _configModules, CurrentLogin);
						_pendingFiles.Start();
					}

					if (!Connected)
					{
						_offlineFiles = new OfflineFilesProcess(_eventList, _configModules.Values);
						_offlineFiles.Start();
					}

					StartKeepTokenAlive();
					OnConnectionStatus(Connected);
				}
				catch (Exception vException)
				{
					EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, new Exception("No fue posible iniciar los procesos", vException));
				}
			}
		}

		/// <summary>
		/// Signing needs the token only when this login sends.
		/// </summary>
		private void StartKeepTokenAlive()
		{
			if (!ActiveSendProcess || CurrentLogin.IsRevoked || String.IsNullOrEmpty(CurrentLogin.CertificateSerialNumber))
				return;

			string vSerialNumber = CurrentLogin.CertificateSerialNumber;
			int vPeriod = TaskProperties.KeepTokenAliveMinutes * 60000;
			_keepTokenAlive = new Timer(delegate
			{
				try
				{
					new KeepTokenAlive().SignProcess(vSerialNumber);
				}
				catch (Exception vException)
				{
					EventLogControl.WriteEventLog(TaskProperties.NameLog, typeof(KeepTokenAlive).Name, MessageType.Warning, vException);
				}
			}, null, vPeriod, vPeriod);
		}

		private void OnConnectionStatus(bool pConnected)
		{
			if (ConnectionStatus != null)
				ConnectionStatus(pConnected);
		}

		#endregion

		#region Modules

		/// <summary>
		/// One module per row of the login's module table, with the folders, extensions and
		/// validators of its configuration and the inbox, certificate and speeds of the login.
		/// </summary>
		private Dictionary<string, SolbelorConfigModule> LoadConfigModules(LoginHeader pLogin)
		{
			LoginBody vBody = new LoginBody();
			vBody.CurrentLogin = pLogin;
			vBody.IdLogin = pLogin.IdLogin;
			vBody.IdConfiguration = pLogin.IdConfiguration;

			DataTable vModules = vBody.GetModuleDataSet();
			DataSet vParameters = null;
			vBody.GetParameterDetails(ref vParameters, vModules);
			DataTable vFileExtensions = ToDataTable(vBody.GetFileExtensionByIdLogin());

			Dictionary<string, SolbelorConfigModule> vResult = new Dictionary<string, SolbelorConfigModule>();
			foreach (KeyValuePair<string, string> vModule in vBody.GetModuleList(vModules))
				vResult.Add(vModule.Key + "|Out", LoadConfigModule(vBody, pLogin, vModule.Key, vModule.Value, false, vParameters, vFileExtensions));
			foreach (KeyValuePair<string, string> vModule in SingletonGeneric<CommonAccess>.Singleton.GetModuleList(vModules, true))
				vResult.Add(vModule.Key + "|In", LoadConfigModule(vBody, pLogin, vModule.Key, vModule.Value, true, vParameters, vFileExtensions));
			return vResult;
		}

		private SolbelorConfigModule LoadConfigModule(LoginBody pBody, LoginHeader pLogin, string pModule, string pAlias, bool pInExtension, DataSet pParameters, DataTable pFileExtensions)
		{
			SolbelorConfigModule vVcm = new SolbelorConfigModule();
			vVcm.IdLogin = pLogin.IdLogin;
			vVcm.Root = pLogin.Root;
			vVcm.RequestType = RequestType.Cliente;
			vVcm.IdApplication = pLogin.IdApplication;
			vVcm.Application = pLogin.Application;
			vVcm.Alias = pLogin.Alias;
			vVcm.IdInbox = pLogin.IdInbox;
			vVcm.Inbox = pLogin.Inbox;
			vVcm.Key = pLogin.Key;
			vVcm.Vector = pLogin.Vector;
			vVcm.SerialNumber = pLogin.CertificateSerialNumber;
			vVcm.CertificateValidUntil = pLogin.CertificateExpirationDate;
			vVcm.IsRevoked = pLogin.IsRevoked;
			vVcm.SendBlockSize = GetBlockSize(pLogin.UploadSpeed, pLogin.IdSendSpeedPercent);
			vVcm.DownloadBlockSize = GetBlockSize(pLogin.DownloadSpeed, pLogin.IdDownLoadSpeedPercent);
			vVcm.Connected = Connected;
			vVcm.ActiveSendProcess = ActiveSendProcess;
			vVcm.ActiveDownloadProcess = ActiveDownloadProcess;
			vVcm.ModuleName = pModule;
			vVcm.ModuleAlias = pAlias;
			vVcm.InExtension = pInExtension;
			vVcm.EventLog = TaskProperties.NameLog;
			vVcm.EventSource = pModule;

			DataTable vFolders = pParameters.Tables["Folders"];
			Func<string, string> vFolder = delegate(string pName)
			{
				string vPath = pBody.GetFoldersDictionary(pModule, pName, vFolders);
				if (vPath.Length > 0 && !Path.IsPathRooted(vPath) && !String.IsNullOrEmpty(pLogin.Root))
					vPath = Path.Combine(pLogin.Root, vPath);
				return vPath;
			};
			vVcm.In = vFolder("In");
			vVcm.InSignature = vFolder("InSignature");
			vVcm.InErrors = vFolder("InErrors");
			vVcm.Out = vFolder("Out");
			vVcm.OutSignature = vFolder("OutSignature");
			vVcm.OutErrors = vFolder("OutErrors");
			vVcm.LogIn = vFolder("LogIn");
			vVcm.LogOut = vFolder("LogOut");
			vVcm.Skin = vFolder("Skin");
			vVcm.Message = vFolder("Message");
			vVcm.Broadcast = vFolder("Broadcast");
			vVcm.FolderTempForOldFiles = vFolder("FolderTempForOldFiles");

			Hashtable vExtensions = new Hashtable();
			foreach (FileExtensionVO vExtension in pBody.GetFileExtensionList(pModule, pFileExtensions))
				vExtensions[vExtension.FileExtension] = vExtension;
			vVcm.ExtensionByModuleList = vExtensions;
			vVcm.ExtensionValidatorList = pBody.GetFileExtensionValidatorList(pModule, pParameters.Tables["FileExtensionValidator"]);
			vVcm.ImgExtensionList = pBody.GetImageExtensionDictionary(pModule, pParameters.Tables["ImageValidators"]);
			return vVcm;
		}

		/// <summary>
		/// A block is the share of the measured speed (bytes a second) the login allows, so one block
		/// goes about every second; it stays within what one message of the service carries.
		/// </summary>
		private static int GetBlockSize(int pSpeed, int pIdPercentageSpeed)
		{
			int vPercent = 100;
			DataSet vSpeeds = SingletonGeneric<CommonAccess>.Singleton.GetPercentageSpeed();
			foreach (DataRow vRow in vSpeeds.Tables["PercentageSpeed"].Rows)
				if (Convert.ToInt32(vRow["IdPercentageSpeed"]) == pIdPercentageSpeed)
					vPercent = Convert.ToInt32(vRow["PercentageSpeed"]);
			int vBlockSize = BlockSizeManager.GetSpeed(pSpeed, vPercent);
			return Math.Min(Math.Max(vBlockSize, TaskProperties.KiloBytes), MAX_BLOCK_SIZE);
		}

		private static DataTable ToDataTable(List<FileExtensionVO> pExtensions)
		{
			DataTable vTable = new DataTable("FileExtension");
			vTable.Columns.Add("IdFileExtension", typeof(int));
			vTable.Columns.Add("Module");
			vTable.Columns.Add("FileExtension");
			vTable.Columns.Add("PathXsd");
			vTable.Columns.Add("SpecialCharacter");
			vTable.Columns.Add("MaxFileSize", typeof(int));
			vTable.Columns.Add("IsLongName", typeof(bool));
			vTable.Columns.Add("InExtension", typeof(bool));
			foreach (FileExtensionVO vExtension in pExtensions)
				vTable.Rows.Add(vExtension.IdFileExtension, vExtension.Module, vExtension.FileExtension, vExtension.PathXsd,
				                vExtension.SpecialCharacter, vExtension.MaxFileSize, vExtension.IsLongName, vExtension.InExtension);
			return vTable;
		}

		#endregion

		#region Stop

		/// <summary>
		/// Arms the wait for the window that shows the stop; SetReadyToContinue releases it.
		/// </summary>
		public void Reset()
		{
			_readyToContinue.Reset();
		}

		public void SetReadyToContinue()
		{
			_readyToContinue.Set();
		}

		/// <summary>
		/// Stops everything Start started and signs out, once the window that shows the stop is up
		/// (SetReadyToContinue). It always ends telling that the window may close.
		/// </summary>
		public void RunStopThreads()
		{
			_readyToContinue.WaitOne();
			try
			{
				lock (_processLock)
				{
					Progress(0, "Deteniendo procesos");
					if (_keepTokenAlive != null)
						_keepTokenAlive.Dispose();
					_keepTokenAlive = null;
					if (_offlineFiles != null)
						_offlineFiles.Stop();
					_offlineFiles = null;
					Progress(20, "Deteniendo descargas");
					if (_pendingFiles != null)
						_pendingFiles.Stop();
					_pendingFiles = null;
					Progress(40, "Deteniendo envíos y firmas");
					if (_checkModuleFolders != null)
						_checkModuleFolders.Stop();
					_checkModuleFolders = null;
					UpdateDesktopAppProcess.Singleton.Stop();
					_configModules = null;

					Progress(80, "Cerrando sesión");
					if (CurrentLogin != null)
						SingletonGeneric<LoginClientManager.LoginClientManager>.Singleton.Logout();
					Progress(100, "Procesos detenidos");
				}
			}
			catch (Exception vException)
			{
				EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, new Exception("Error al detener los procesos", vException));
			}
			finally
			{
				if (NotifyWhenFinishEvent != null)
					NotifyWhenFinishEvent(true);
			}
		}

		private void Progress(int pPercent, string pText)
		{
			if (ProgressEvent != null)
				ProgressEvent(pPercent);
			if (ProgressMessageEvent != null)
				ProgressMessageEvent(pPercent, pText);
		}

		/// <summary>
		/// Asks the window to stop the processes, e.g. when the server ended the session. The handler
		/// shows a window and stops the processes, so it runs later on the thread of its window
		/// (or on a thread of its own), never on the caller's, which the stop waits for.
		/// </summary>
		public void InitStopProcess(string pMessage)
		{
			EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Warning, new Exception(pMessage));
			MethodInvoker vHandler = InvokeStopThreadsEvent;
			if (vHandler == null)
				return;
			foreach (MethodInvoker vItem in vHandler.GetInvocationList())
			{
				ISynchronizeInvoke vTarget = vItem.Target as ISynchronizeInvoke;
				if (vTarget != null)
					vTarget.BeginInvoke(vItem, null);
				else
					new Thread(new ThreadStart(vItem)) { Name = "StopProcess", IsBackground = true }.Start();
			}
		}

		#endregion
	}
}
