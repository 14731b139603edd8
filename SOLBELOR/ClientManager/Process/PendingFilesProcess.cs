/*
 * Polls the web service for files waiting to be downloaded and runs one download task per pending
 * request on an on-demand thread pool. Each ProcessLoop pass queries the service when the interval
 * has elapsed and no download is running. It wraps new pending files in tasks keyed by download
 * request id, then drops works flagged Removed. The shared _works dictionary is locked in the
 * polling and cleanup paths, and finished or cancelled works go to the desktop update process
 * while the process continues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLBELOR.CommonLibrary.ThreadManager;
using SOLBELOR.CommonLibrary;
using SOLBELOR.RequestResponseManager;
using SOLBELOR.LoginClientManager;
using SOLBELOR.CommonLibrary.ThreadManager.ThreadOnDemand;
using SOLBELOR.LoginCommon;

namespace SOLBELOR.ClientManager.Process
{
    /// <summary>
    /// Proceso que consulta si existen archivos pendientes por descargar
    /// </summary>
    public class PendingFilesProcess : Process_Base
    {
        private ServiceCommonRequest _servReq;
        /// <summary>
        /// _interval counts connected passes of CheckPendingFiles since the last query;
        /// _checkPendingFilesInterval is the pass count that triggers the next one.
        /// </summary>
        private int _interval;
        private int _checkPendingFilesInterval;
        private ThreadAdminBase _downloadFilesTAdmin;
        /// <summary>
        /// Works are keyed by the IdDownloadRequest text; a key present here blocks a second task
        /// for the same request until the work reports Removed.
        /// </summary>
        private Dictionary<string, IWorkItem> _works;
        private EventManagerList _eventList;
        private Dictionary<string, SolbelorConfigModule> _configModules;
        private LoginHeader _currentLogin;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pEventList"></param>
        /// <param name="configModules"></param>
        public PendingFilesProcess(EventManagerList pEventList, Dictionary<string, SolbelorConfigModule> configModules, LoginHeader currentLogin)
        {
            _currentLogin = currentLogin;
            // Only modules with InExtension set are kept, re-keyed by ModuleName; two such modules
            // with the same name make ToDictionary throw ArgumentException.
            _configModules = configModules.Where(k => k.Value.InExtension).ToDictionary(k => k.Value.ModuleName, v => v.Value);

            _eventList = pEventList;
            _servReq = new ServiceCommonRequest()
            {
                IdLogin = _currentLogin.IdLogin,
                IdInbox = _currentLogin.IdInbox
            };

            _downloadFilesTAdmin = new ThreadAdmin_ThreadOnDemand(GetType().Name);
            _downloadFilesTAdmin.Start();
            ((ThreadAdmin_ThreadOnDemand)_downloadFilesTAdmin).OverrideMaxThreads(ConnectionInfoData.GetDataByConnection(SingletonGeneric<LoginClientManager.LoginClientManager>.Singleton.MaxDownloadSpeed).MaxParallel);
            _downloadFilesTAdmin.ThreadAdminAction += new ThreadAdminBase.ThreadAdminActionDelegate(_downloadFilesTAdmin_ThreadAdminAction);
            _downloadFilesTAdmin.ThreadAdminOnStop += new ThreadAdminBase.ThreadAdminOnStopDelegate(_downloadFilesTAdmin_ThreadAdminOnStop);

            _works = new Dictionary<string, IWorkItem>();
        }

        void _downloadFilesTAdmin_ThreadAdminOnStop(List<IWorkItem> runningWorks)
        {
            foreach (IWorkItem wrkTask in runningWorks)
            {
                // Only works that wrap a task can be told to stop; other work items are left to
                // the pool.
                if (typeof(ITask_WorkItemWrapper).IsAssignableFrom(wrkTask.GetType()))
                {
                    ITask_WorkItemWrapper wrk = (ITask_WorkItemWrapper)wrkTask;
                    wrk.CurrentTask.OnUserChangeExecution(ProcessAction.Stop);
                }
            }
        }

        void _downloadFilesTAdmin_ThreadAdminAction(ThreadAdminActionEnum action, ThreadAdminBase thbase, IWorkItem wrk)
        {
            if (action == ThreadAdminActionEnum.OnFinishWork || action == ThreadAdminActionEnum.OnWorkCancelled)
            {
                // Finished and cancelled works are cast to IUpdateWorkItem, so any work added to
                // this pool must implement it or the cast throws.
                IUpdateWorkItem wrkUpdate = (IUpdateWorkItem)wrk;

                // While the process continues, the update is queued on UpdateDesktopAppProcess;
                // once it is stopping, the work is updated directly on this thread.
                if (_continue)
                {
                    UpdateDesktopAppProcess.Singleton.Add(wrkUpdate);
                }
                else
                {
                    wrkUpdate.Update(true);
                }
            }
        }
        /// <summary>
        /// Elimima los trabajos terminados de la lista interna
        /// </summary>
        private void CheckRemovedWorks()
        {
            lock (_works)
            {
                // Keys are copied first because removing from a Dictionary while enumerating it
                // throws InvalidOperationException.
                List<string> removeKeys = new List<string>(_works.Keys);

                foreach (string key in removeKeys)
                {
                    IUpdateWorkItem ui = (IUpdateWorkItem)_works[key];

                    if (ui.Removed)
                    {
                        _works.Remove(key);
                        Info("Se removio: {0}", key);
                    }
                }
            }
        }

        /// <summary>
        /// Obtiene la Tarea correspondiente al archivos pendiente
        /// </summary>
        /// <param name="pf"></param>
        /// <returns></returns>
        private void GetModuleAndTask(PendingFile pf, out SolbelorConfigModule vcm, out DownloadTask tsk)
        {
            // vcm is null when no kept module matches the file's module name, and the task is
            // still created with it.
            vcm = _configModules.Values.FirstOrDefault(v => v.ModuleName == pf.ModuleName);

            // The task id is the file header id, while CheckPendingFiles keys the work by the
            // download request id.
            var id = pf.IdFileHeader.ToString();

            DownloadTask tmpTask = null;

            // Each file type maps to a task class built by Activator with the argument order (id,
            // event list, pending file, module), which must match those classes' constructors. Any
            // other type leaves tsk null, and the caller skips the file.
            switch (pf.FileType)
            {
                case global::SOLBELOR.CommonLibrary.FileType.Configuration:
                    tmpTask = (DownloadTask)Activator.CreateInstance(typeof(ConfigTask), id, _eventList, pf, vcm);
                    break;
                case global::SOLBELOR.CommonLibrary.FileType.Solbelor:
                    tmpTask = (DownloadTask)Activator.CreateInstance(typeof(SolbelorTask), id, _eventList, pf, vcm);
                    break;
                case global::SOLBELOR.CommonLibrary.FileType.Skin:
                    tmpTask = (DownloadTask)Activator.CreateInstance(typeof(SkinTask), id, _eventList, pf, vcm);
                    break;
                case global::SOLBELOR.CommonLibrary.FileType.Message:
                    tmpTask = (DownloadTask)Activator.CreateInstance(typeof(MessageTask), id, _eventList, pf, vcm);
                    break;
                case global::SOLBELOR.CommonLibrary.FileType.Broadcast:
                    tmpTask = (DownloadTask)Activator.CreateInstance(typeof(BroadcastTask), id, _eventList, pf, vcm);
                    break;
            }
            tsk = tmpTask;
        }

        /// <summary>
        /// Consulta si existen trabajos pendientes
        /// </summary>
        /// <returns></returns>
        private bool DownloadingFiles()
        {
            bool result = false;

            lock (_works)
            {
                // Every entry added by CheckPendingFiles is this wrapper type, which the cast in
                // the foreach relies on.
                foreach (Task_WorkItemWrapper<DownloadTask> wrk in _works.Values)
                {
                    // Only a task that is Running and not yet finished downloading counts, and one
                    // such task is enough to postpone the next query.
                    if (!wrk.CurrentTask.DownloadFinished &&
                         wrk.CurrentTask.TaskState == TaskState.Running)
                        return true;
                }
            }

            return result;
        }

        /// <summary>
        /// Escribe información del proceso
        /// </summary>
        /// <param name="format"></param>
        /// <param name="pars"></param>
        private void Info(string format, params object[] pars)
        {
        }

        /// <summary>
        /// Realiza la consulta al Web Services para saber que archivos hay pendientes x descargar
        /// </summary>
        private void CheckPendingFiles()
        {
            // Returning before the increment at the end means disconnected passes do not advance
            // the interval count.
            if (!StartProcess.Singleton.Connected)
                return;

            // With a threshold of 60, the query runs on the pass where _interval reaches 60 and
            // then waits another 60 passes. While a download is still running, the count keeps
            // growing and the query runs on the first idle pass.
            if ((_interval >= _checkPendingFilesInterval) && //Checkear si es hora de checkear
                 StartProcess.Singleton.ActiveDownloadProcess &&
                 !DownloadingFiles())
            {

                try
                {
                    // The counter is reset before the call, so a failed call or an exception still
                    // waits a full interval before the next query; the increment at the end leaves
                    // it at 1.
                    _interval = 0;
                    SOLBELOR.RequestResponseManager.PendingFilesRequest req = new PendingFilesRequest();
                    req.Inbox = _currentLogin.Inbox;
                    req.ServReq = _servReq;
                    Info("Consultando pendientes");

                    PendingFilesResponse resp = (PendingFilesResponse)SingletonGeneric<LoginClientManager.LoginClientManager>.Singleton.CallWSVAN("PendingFiles", req);

                    if (resp.IsError)
                    {
                        EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, new Exception("Error obteniendo archivos pendientes", resp.ErrorException));
                    }
                    else
                    {
                        Info("Se encontraron {0}", resp.PendingFilesList.Count);

                        string key;
                        SolbelorConfigModule vcm;
                        DownloadTask tmpTask;

                        lock (_works)
                        {
                            foreach (PendingFile pf in resp.PendingFilesList.Values)
                            {
                                key = pf.IdDownloadRequest.ToString();
                                Info("PF: {0}", key);

                                // A pending file already tracked under its request id is skipped,
                                // so repeated responses do not start duplicate downloads.
                                if (!_works.ContainsKey(key))
                                {
                                    Info("Se crea tarea {0}.", key);

                                    GetModuleAndTask(pf, out vcm, out tmpTask);
                                    // Files of an unhandled type produce no task and are not
                                    // recorded, so they are examined again on every query.
                                    if (tmpTask == null)
                                        continue;
                                    var wrk = new Task_WorkItemWrapper<DownloadTask>(tmpTask);
                                    wrk.Id = key;
                                    _works.Add(key, wrk);
                                    // The work is recorded in _works and queued on the pool while
                                    // the lock is held.
                                    _downloadFilesTAdmin.AddWork(wrk);
                                }
                            }
                        }
                    }
                }
                catch (SessionException expSesion)
                {
                    // A SessionException stops the whole client process with its message, rather
                    // than being logged like other errors.
                    StartProcess.Singleton.InitStopProcess(expSesion.Message);
                }
                catch (Exception exp)
                {
                    EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, exp);
                }
            }
            _interval++;
        }

        protected override void ProcessLoop()
        {
            // Each pass queries and creates tasks, runs the base loop step, then drops works
            // already flagged Removed.
            CheckPendingFiles();
            base.ProcessLoop();
            CheckRemovedWorks();
        }

        /// <summary>
        /// Iniciar proceso (inicialización de variable global)
        /// </summary>
        public override void Start()
        {
            base.WaitMS = 1000;
            // Divides DownloadInterval by 1000 with integer division and enforces a minimum of 15
            // passes; for example, 5000 gives 5, raised to 15, and 15999 gives 15.
            _checkPendingFilesInterval = TaskProperties.DownloadInterval / 1000;
            if (_checkPendingFilesInterval < 15) _checkPendingFilesInterval = 15;
            _interval = 0;

            InternalStart();
        }


        /// <summary>
        /// Acciones a tomar cuando el proceso se detenga
        /// </summary>
        public override void OnStop()
        {
            // The pool is stopped first, then every task still tracked is marked ErrorStoped
            // before the work list and module map are emptied.
            _downloadFilesTAdmin.Stop();

            foreach (Task_WorkItemWrapper<DownloadTask> wrk in _works.Values)
                wrk.CurrentTask.TaskState = TaskState.ErrorStoped; //Detiene cualquier tarea de descarga

            _works.Clear();
            _configModules.Clear();
        }
    }
}
