/*
 * Each process loop gathers files from one checker per configured module and from the shared
 * monitored-folder singleton, wraps each file in an unsign, sign or send task, and queues it on an
 * on-demand thread pool kept per action. `_newFiles` is keyed by the file object's string form, so
 * a file is queued only once until its work completes or fails. Finished work goes to
 * `UpdateDesktopAppProcess` while `_continue` is set, and is updated inline otherwise. `Start`
 * builds the checkers and starts the folder singleton before `InternalStart`. `OnStop` aborts
 * running tasks, stops the checkers and disposes the config modules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.ThreadManager;
using SOLBELOR.CommonLibrary.ThreadManager.ThreadOnDemand;
using SOLBELOR.CommonLibrary.MejorasSolbelor;
using SOLBELOR.LoginClientManager;

namespace SOLBELOR.ClientManager.Process
{
    public class CheckModuleFoldersProcess : Process_Base
    {
        /// <summary>
        /// One thread admin per action, so each kind of file work runs in its own pool; `ToSend`
        /// gets a parallel limit from the upload speed.
        /// </summary>
        private Dictionary<CheckActionEnum, ThreadAdminBase> _processFilesThreadAdmin;
        private Dictionary<long, IWorkItem> _works;
        private EventManagerList _eventList;
        private Dictionary<string, SolbelorConfigModule> _configModules;
        private List<CheckModule> _check = new List<CheckModule>();
        /// <summary>
        /// Key and value are both the file's `ToString()`; every access is under `lock (_newFiles)`
        /// because the completion callback and the process loop both touch it.
        /// </summary>
        private Dictionary<string, string> _newFiles = new Dictionary<string, string>();
        private bool _send;
        private bool _download;
        private bool _connected;

        public CheckModuleFoldersProcess(EventManagerList pEventList, Dictionary<string, SolbelorConfigModule> configModules,
                            bool pSend, bool pDownload, bool pConnected)
        {
            _send = pSend;
            _download = pDownload;
            _connected = pConnected;
            _configModules = configModules;
            _eventList = pEventList;
            _works = new Dictionary<long, IWorkItem>();

            _processFilesThreadAdmin = new Dictionary<CheckActionEnum, ThreadAdminBase>();
            // `Unsigned` and `Signed` keep the pool's default thread count; only `ToSend` passes
            // connection data to cap its parallelism.
            AddThreadAdmin(CheckActionEnum.Unsigned, null);
            AddThreadAdmin(CheckActionEnum.Signed, null);
            AddThreadAdmin(CheckActionEnum.ToSend, ConnectionInfoData.GetDataByConnection(SOLBELOR.CommonLibrary.SingletonGeneric<SOLBELOR.LoginClientManager.LoginClientManager>.Singleton.MaxUploadSpeed));
        }

        private void AddThreadAdmin(CheckActionEnum action, ConnectionInfoData cid)
        {
            ThreadAdminBase threadAdmin = new ThreadAdmin_ThreadOnDemand(string.Format("CheckModuleFolderProcess -- {0}", action));
            _processFilesThreadAdmin.Add(action, threadAdmin);
            // Handlers are attached before `Start` so no completion or stop event is raised
            // unobserved.
            threadAdmin.ThreadAdminAction += tadmin_ThreadAdminAction;
            threadAdmin.ThreadAdminOnStop += tadmin_ThreadAdminOnStop;
            threadAdmin.Start();
            // The thread limit is overridden after the pool starts and only when connection data
            // was given.
            if (cid != null)
                ((ThreadAdmin_ThreadOnDemand)threadAdmin).OverrideMaxThreads(cid.MaxParallel);
        }

        /// <summary>
        /// Called when a pool stops; running items that wrap a task are told to abort, and any
        /// other work items are left alone.
        /// </summary>
        private void tadmin_ThreadAdminOnStop(System.Collections.Generic.List<IWorkItem> runningWorks)
        {
            foreach (IWorkItem wrk in runningWorks)
            {
                if (typeof(ITask_WorkItemWrapper).IsAssignableFrom(wrk.GetType()))
                {
                    ITask_WorkItemWrapper wrapper = (ITask_WorkItemWrapper)wrk;
                    wrapper.CurrentTask.OnUserChangeExecution(ProcessAction.Abort);
                }
            }
        }

        private void tadmin_ThreadAdminAction(ThreadAdminActionEnum action, ThreadAdminBase thbase, IWorkItem wrk)
        {
            // Only completion and failure are handled; other pool actions are ignored.
            if (action == ThreadAdminActionEnum.WorkCompleted ||
                action == ThreadAdminActionEnum.WorkFailed)
            {
                lock (_newFiles)
                {
                    // Removing the key lets the same file be queued again on a later loop if it is
                    // still reported.
                    if (_newFiles.ContainsKey(wrk.Id))
                    {
                        _newFiles.Remove(wrk.Id);
                    }
                }

                // The cast requires every queued item to implement `IUpdateWorkItem`; otherwise it
                // throws.
                IUpdateWorkItem updateWork = (IUpdateWorkItem)wrk;
                if (_continue)
                {
                    UpdateDesktopAppProcess.Singleton.Add(updateWork);
                }
                else
                {
                    updateWork.Update(true);
                }
            }
        }

        private void AddNewWork(FileObject fo)
        {
            lock (_newFiles)
            {
                // Duplicate detection rests on `FileObject.ToString()`, so two objects with the
                // same string are treated as one file.
                string id = fo.ToString();
                if (!_newFiles.ContainsKey(id))
                {
                    WorkItemBase wrk = null;
                    _newFiles.Add(id, id);
                    // A fresh GUID in "N" format (32 hex digits, no hyphens) identifies the task,
                    // apart from the work item's id.
                    string taskId = Guid.NewGuid().ToString("N");
                    switch (fo.Action)
                    {
                        case CheckActionEnum.Unsigned:
                            UnsignTask unsignTask = new UnsignTask(taskId, _eventList, fo.Vcm, fo.FilePath);
                            wrk = new Task_File_WorkItemWrapper<UnsignTask>(unsignTask, fo);
                            break;
                        case CheckActionEnum.Signed:
                            SignTask signTask = new SignTask(taskId, _eventList, fo.Vcm, fo.FilePath);
                            wrk = new Task_File_WorkItemWrapper<SignTask>(signTask, fo);
                            break;
                        case CheckActionEnum.ToSend:
                            SendTask resendTask = new SendTask(taskId, _eventList, fo.Vcm, fo.FilePath);
                            wrk = new Task_File_WorkItemWrapper<SendTask>(resendTask, fo);
                            break;
                    }
                    // An action outside the three cases builds no work item, so nothing is queued.
                    if (wrk != null)
                    {
                        // The work id equals the `_newFiles` key, which is what lets the
                        // completion handler remove it.
                        wrk.Id = fo.ToString();
                        // Routed to the pool for the file's own action.
                        _processFilesThreadAdmin[fo.Action].AddWork(wrk);
                    }
                }
            }
        }

        private void CheckForNewFiles()
        {
            // Per-module checkers are scanned first, then the files reported by the shared
            // monitored-folder singleton.
            foreach (CheckModule mfd in _check)
            {
                foreach (FileObject fo in mfd.GetFilesList())
                {
                    AddNewWork(fo);
                }
            }

            List<FileObject> foList = CheckAllMonitoredFolders.Singleton.GetNewFiles();
            if (foList.Count > 0)
            {
                foreach (FileObject fo in foList)
                {
                    AddNewWork(fo);
                }
            }
        }

        protected override void ProcessLoop()
        {
            CheckForNewFiles();
            base.ProcessLoop();
        }

        public override void Start()
        {
            // Modules named `ModuleAny` get no checker of their own.
            List<SolbelorConfigModule> modules = new List<SolbelorConfigModule>(_configModules.Values.Where(a => (a.ModuleName != TaskProperties.ModuleAny)));
            foreach (SolbelorConfigModule vcm in modules)
            {
                _check.Add(new CheckModule(vcm, _send, _download, _connected, true));
            }

            // Checkers and the folder singleton must exist before `InternalStart` begins the loop
            // that calls `CheckForNewFiles`.
            CheckAllMonitoredFolders.Singleton.Start();
            InternalStart();
        }

        public override void OnStop()
        {
            // Pools are stopped first, so their stop handlers abort running tasks before the
            // checkers go away.
            foreach (ThreadAdmin_ThreadOnDemand threadAdmin in _processFilesThreadAdmin.Values)
            {
                threadAdmin.Stop();
            }

            foreach (CheckModule mfd in _check)
            {
                mfd.Stop();
            }
            _check.Clear();

            CheckAllMonitoredFolders.Singleton.Stop();
            _processFilesThreadAdmin.Clear();


            // The values are copied before `Clear`, so they can still be disposed. All modules are
            // disposed, including `ModuleAny`. The dictionary is the caller's own instance, so the
            // caller also sees it empty.
            List<SolbelorConfigModule> modules = new List<SolbelorConfigModule>(_configModules.Values);
            _configModules.Clear();
            foreach (SolbelorConfigModule vcm in modules)
                vcm.Dispose();
            _newFiles.Clear();
            _works.Clear();
        }
    }
}
