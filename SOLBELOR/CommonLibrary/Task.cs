/*
 * Abstract base for a unit of work that processes one file: it holds the file's path, open stream,
 * buffer and hash, reports status through a DisplayObject, and moves the file to log or error
 * folders. Subclasses implement Start and run it on a worker thread that first calls SetThreadId.
 * Every status and progress helper calls CheckTaskState, so the worker blocks while paused and
 * throws TaskCanceledException once canceled. The user-action callback registered in the
 * constructor runs on whatever thread the event manager uses. It changes TaskState under
 * lock(this) and signals _taskWaitHandle to wake a paused worker. Disk moves and writes go through
 * RetryIOOperation, and failures are logged to the event log configured in Vcm.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using SOLBELOR.CommonLibrary.Validator;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Dispose only drops references. Releasing the open file stream is done by Close, and
    /// releasing the wait handle by StopTask.
    /// </summary>
    public abstract class Task :  IDisposable 
    {
        # region Objects Properties

        /// <summary>
        /// Tamaño del buffer para lectura. 65000 fue lo mejor de hacer pruebas comparando tiempo vs FileStream.Read() vs File.Copy
        /// </summary>
        public const int READ_BUFFER_SIZE = 65000;

        /// <summary>
        /// Determina si la aplicación se ejecuta en modo debug
        /// </summary>
        private bool _debugMode;

        /// <summary>
        /// Identificador de la tarea
        /// </summary>
        private string _taskId;

        /// <summary>
        /// Identificador del Thread en que se ejecuta
        /// </summary>
        private int _myThreadId;

        /// <summary>
        /// Path del Archivo en proceso
        /// </summary>
        private string _filePath;

        /// <summary>
        /// Tiempo en que inicia la ejecución
        /// </summary>
        private DateTime _startExecutionTime;

        /// <summary>
        /// Objeto de Configuración
        /// </summary>
        private SolbelorConfigModule _vcm;

        /// <summary>
        /// EventWait handle que controla el ciclo de espera en que se puede encontrar el Task
        /// </summary>
        protected AutoResetEvent _taskWaitHandle;

        /// <summary>
        /// Objeto que notifica a la interfaz de los cambios pertinentes en cada task
        /// </summary>
        public DisplayObject _currentDisplayObject;

        public EventManagerList _currentEventManagerList;
        /// <summary>
        /// Opened by OpenWithExclusiveAccess or ReadOriginalFile(path) and released by Close, which
        /// also nulls it. MoveToErrors calls Close first, so the copy and delete in FileMove are
        /// not blocked by this task's own handle.
        /// </summary>
        private System.IO.FileStream _currentFileFS;

        /// <summary>
        /// Set only by the constructors and exposed read-only through CurrentTaskType.
        /// </summary>
        private TaskTypeEnum _currentTaskType;
        /// <summary>
        /// ReportTaskCanceled clears this so a canceled file is not processed again.
        /// </summary>
        private bool _mustRetry;

        /// <summary>
        /// Subclass work goes here. CheckTaskState only pauses or cancels when called on the thread
        /// recorded by SetThreadId, so this should call SetThreadId before it reports any status.
        /// </summary>
        public abstract void Start();

        public bool MustRetry
        {
            get { return _mustRetry; }
            set { _mustRetry = value; }
        }

        /// <summary>
        /// Exposed read-only through TaskDescriptionList. After Dispose that property returns null.
        /// </summary>
        List<String> _taskDescriptionList = new List<String>();

        public TaskTypeEnum CurrentTaskType
        {
            get
            {
                return _currentTaskType;
            }
        }

        /// <summary>
        /// Filled by ReadOriginalFile through SelectFileOperationMode and written back to disk by
        /// WriteCurrentFile.
        /// </summary>
        public SOLBELOR_FileOperations_Mutable CurrentFileBuffer { get; set; }
        /// <summary>
        /// Stays null until ReadOriginalFile reads a non-empty file. It is protected so an override
        /// of CheckSendFileDuplicity can use it.
        /// </summary>
        protected String _currentFileHash = null;

        /// <summary>
        /// Creates a task with a fresh GUID as its id and registers OnUserChangeExecution under
        /// that id, so user actions for this id reach this instance. DebugMode stays false here
        /// unless set afterwards.
        /// </summary>
        public Task(EventManager currentEventManager, TaskTypeEnum taskType)
        {
            CurrentFileBuffer = new SOLBELOR_FileOperations_Mutable();
            _currentTaskType = taskType;
            Active = true;
            MustRetry = false;
            _taskId = System.Guid.NewGuid().ToString();
            StartExecutionTime = DateTime.Now;
            ProgressInterval = 200;
            DefaultWaitInterval = SOLBELOR_CONST.DEFAULT_INTERVALMS;
            RetryInterval = TaskProperties.RetryInterval;
            MaxRetry = TaskProperties.MaxRetries;

            // RetryCounter starts full. RESTART_PROCESS refills it, and ReportTaskCanceled sets it
            // to 0.
            RetryCounter = MaxRetry;
            this.TaskState = TaskState.IN_PROGRESS;
            // Starts unsignaled, so the first WaitOne blocks until some Set call.
            _taskWaitHandle = new AutoResetEvent(false);
            _currentDisplayObject = new DisplayObject(TaskId, currentEventManager);
            _currentDisplayObject.CurrentEventManager.RegisterTaskExecutionEndPoint(TaskId, new UserChangeTaskExecutionDelegate(OnUserChangeExecution));
        }

        /// <summary>
        /// Same as the other constructor, except the id comes from the caller and DebugMode is read
        /// from TaskProperties.
        /// </summary>
        public Task(string pTaskId, EventManager currentEventManager, TaskTypeEnum taskType)
        {
            CurrentFileBuffer = new SOLBELOR_FileOperations_Mutable();
            _currentTaskType = taskType;
            Active = true;
            _debugMode = TaskProperties.DebugMode;
            _taskId = pTaskId;
            StartExecutionTime = DateTime.Now;
            ProgressInterval = 200;
            DefaultWaitInterval = SOLBELOR_CONST.DEFAULT_INTERVALMS;
            RetryInterval = TaskProperties.RetryInterval;
            MaxRetry = TaskProperties.MaxRetries;

            RetryCounter = MaxRetry;
            this.TaskState = TaskState.IN_PROGRESS;
            // Starts signaled, so the first WaitOne returns at once and the AutoResetEvent resets
            // itself; a later WaitOne blocks.
            _taskWaitHandle = new AutoResetEvent(true);
            _currentDisplayObject = new DisplayObject(TaskId, currentEventManager);
            _currentDisplayObject.CurrentEventManager.RegisterTaskExecutionEndPoint(TaskId, new UserChangeTaskExecutionDelegate(OnUserChangeExecution));
        }

        /// <summary>
        /// Task is being processed
        /// </summary>
        private bool _active;

        /// <summary>
        /// Cleared by CancelThisTask. While it is false, OnUserChangeExecution ignores every user
        /// action and CheckTaskState neither blocks nor throws.
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        #region New Perks

        public string CurrentFileHash
        {
            get
            {
                return _currentFileHash;
            }
        }

        public bool DebugMode
        {
            get
            {
                return _debugMode;
            }
            set
            {
                _debugMode = value;
            }
        }

        /// <summary>
        /// Must run on the worker thread before processing. Until then _myThreadId keeps its
        /// default 0, and CheckTaskState acts on no managed thread.
        /// </summary>
        public void SetThreadId()
        {
            _myThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Tiempo por default para terminar todo el ciclo de lectura del archivo 
        /// </summary>
        private int _defaultWaitInterval;

        /// <summary>
        /// Intervalo para actualizar la barra de progreso 
        /// </summary>
        private int _progressInterval;

        /// <summary>
        /// Tiempo de espera entre cada reintento para garantizar la lectura del archivo
        /// </summary>
        private int _retryInterval;

        /// <summary>
        /// Contador de reintentos para garantizar la lectura del archivo
        /// </summary>
        private int _retryCounter;

        /// <summary>
        /// Numero de reintentos para garantizar la lectura del archivo 
        /// </summary>
        private int _maxRetry;

        /// <summary>
        /// Determina si debe reiniciar el task si se excede los tiempos de espera establecidos
        /// </summary>
        private bool _resetTaskOnRetry;

        private TaskState _taskState;
        private EventType _taskType;
        private Hashtable _taskInput;
        private Hashtable _taskOuput;

        private string _fileExtension;
        private string _fileName;

        public int DefaultWaitInterval
        {
            get { return _defaultWaitInterval; }
            set { _defaultWaitInterval = value; }
        }

        public int ProgressInterval
        {
            get { return _progressInterval; }
            set { _progressInterval = value; }
        }

        public int RetryInterval
        {
            get { return _retryInterval; }
            set { _retryInterval = value; }
        }

        /// <summary>
        /// Counts down from MaxRetry. This class only resets it: to MaxRetry on restart and to 0 on
        /// cancel.
        /// </summary>
        public int RetryCounter
        {
            get { return _retryCounter; }
            set { _retryCounter = value; }
        }

        public int MaxRetry
        {
            get { return _maxRetry; }
            set { _maxRetry = value; }
        }

        public bool ResetTaskOnRetry
        {
            get { return _resetTaskOnRetry; }
            set { _resetTaskOnRetry = value; }
        }

        /// <summary>
        /// Written by both the worker and the user-action callback. The callback writes under
        /// lock(this), but the setter itself takes no lock.
        /// </summary>
        public TaskState TaskState
        {
            get { return _taskState; }
            set { _taskState = value; }
        }

        public String TaskId
        {
            get { return _taskId; }
        }

        public EventType TaskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }


        public DateTime StartExecutionTime
        {
            get { return _startExecutionTime; }
            set { _startExecutionTime = value; }
        }

        public Hashtable TaskInput
        {
            get { return _taskInput; }
            set { _taskInput = value; }
        }

        public Hashtable TaskOuput
        {
            get { return _taskOuput; }
            set { _taskOuput = value; }
        }

        public DisplayObject CurrentDisplayObject
        {
            get { return _currentDisplayObject; }
        }

        public String FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        }

        public String FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Nombre y Path del archivo Actual | Path del archivo al que apunta esta tarea
        /// </summary>
        public String FilePath
        {
            get { return _filePath; }
            set
            {
                // Setting this opens nothing. CopyToLog and MoveToErrors move the file at
                // FilePath, while PathManager builds the destination from FileName, so both must
                // name the same file.
                _filePath = value;
            }
        }

        /// <summary>
        /// Must be set before ReadOriginalFile, ChangeStateText(MessageType, ...) and MoveToErrors,
        /// which all dereference it.
        /// </summary>
        public SolbelorConfigModule Vcm
        {
            get { return _vcm; }
            set { _vcm = value; }
        }

        public List<string> TaskDescriptionList
        {
            get { return _taskDescriptionList; }
        }

        #endregion

        #endregion 

        #region Common Task Methods

        /// <summary>
        /// A second call finds the stream null and does nothing.
        /// </summary>
        public void Close()
        {
            if (_currentFileFS != null)
            {
                _currentFileFS.Close();
                _currentFileFS = null;
            }
        }

        /// <summary>
        /// Opens read/write with FileShare.None, so no other handle can open the file while this
        /// one is open. On any exception (missing, locked or denied) it returns false, leaves the
        /// stream null and does not change _filePath.
        /// </summary>
        public bool OpenWithExclusiveAccess(string path)
        {
            try
            {
                _currentFileFS = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                _filePath = path;
                return true;
            }
            catch
            {
                _currentFileFS = null;
                return false;
            }
        }

        /// <summary>
        /// Devuelve el nombre de la tarea
        /// </summary>
        public virtual String GetTaskName()
        {
            // Yields the concrete type name, then " - ", then TaskId. For example, a subclass
            // named ExportTask with id abc gives "ExportTask - abc".
            return String.Format("{0} - {1}", GetType().Name, _taskId);
        }

        /// <summary>
        /// Registra el objeto de interfaz encargado de desplegar el estatus de la tarea.
        /// </summary>
        public void RegisterDisplayObject()
        {
            // Registers this task's display object with the event manager it was built with, so
            // the interface starts showing the task.
            EventManager currentEventManager = _currentDisplayObject.CurrentEventManager;
            _currentDisplayObject.CurrentEventManager = currentEventManager;
            _currentDisplayObject.CurrentEventManager.RegisterDisplayObject(_currentDisplayObject);
        }

        /// <summary>
        /// Verifica el estado de la tarea y si esta se ha finalizado.
        /// </summary>
        public void TaskInLoop()
        {
            // Unlike CheckTaskState, this checks neither the thread id nor Active. A canceled
            // state therefore throws on whichever thread calls it.
            switch (this.TaskState)
            {
                #region El proceso ha sido cancelado por el Usuario

                case TaskState.TASK_CANCELED:
                    CancelThisTask();
                    break;

                #endregion

                #region El proceso fue puesto en pausa

                case TaskState.PAUSED:
                    // Blocks until a resume, restart or cancel action calls Set. It returns
                    // without rechecking the state, so the caller has to loop or call again.
                    _taskWaitHandle.WaitOne();
                    break;

                #endregion

                #region El proceso sigue en progreso pero se debe verificar la ejecución. Eliminar item del DisplayObject

                default:
                    // While still in progress, the event manager is asked whether the current
                    // execution is REMOVE_FROM_DISPLAY; if so the task cancels itself by throwing.
                    if (CurrentDisplayObject.CurrentEventManager.CurrentTaskExecution() == ProcessAction.REMOVE_FROM_DISPLAY)
                        CancelThisTask();
                    break;

                #endregion
            }
        }

        /// <summary>
        /// Each branch takes lock(this) so the state change and display update happen together. The
        /// ChangeStateText calls inside pass through CheckTaskState without blocking unless this
        /// runs on the worker thread.
        /// </summary>
        public void OnUserChangeExecution(ProcessAction pUserAction)
        {
            if (Active)
            {
                switch (pUserAction)
                {
                    #region El usuario reinició todos los archivos

                    case ProcessAction.RESTART_PROCESS:
                        lock (this)
                        {
                            // Restart refills the retry budget and returns the state to
                            // IN_PROGRESS, whatever the previous state was.
                            RetryCounter = MaxRetry;
                            TaskState = TaskState.IN_PROGRESS;

                            // Restores the text that SaveShortText kept when pausing or canceling,
                            // then republishes it.
                            _currentDisplayObject.RestoreShortText();
                            ChangeStateText(_currentDisplayObject.ShortText, String.Empty);

                            // Releases a worker blocked in WaitOne. An AutoResetEvent lets one
                            // waiter through and then resets.
                            _taskWaitHandle.Set();
                        }
                        break;

                    #endregion

                    #region El usuario reanudó la ejecución de algún proceso

                    case ProcessAction.RESUME_PROCESS:
                        lock (this)
                        {
                            TaskState = TaskState.RESUMED;
                            _currentDisplayObject.RestoreShortText();
                            ChangeStateText(_currentDisplayObject.ShortText, String.Empty);
                            _taskWaitHandle.Set();
                        }
                        break;

                    #endregion

                    #region El usuario Pausó algún proceso que se estaba ejecutando

                    case ProcessAction.PAUSE_PROCESS:
                        {
                            lock (this)
                            {
                                // Pause only sets the state. The worker blocks at its next
                                // CheckTaskState or TaskInLoop call, not immediately.
                                TaskState = TaskState.PAUSED;

                                // Keeps the current short text so resume or restart can restore
                                // it.
                                _currentDisplayObject.SaveShortText();
                                ChangeStateText("En pausa", String.Empty);
                            }
                        }
                        break;

                    #endregion

                    #region El usuario canceló algún proceso

                    case ProcessAction.CANCEL_ALL_PROCESS:
                    case ProcessAction.CANCEL_PROCESS:
                        lock (this)
                        {
                            // Wakes a worker blocked while paused. The worker throws at its next
                            // check, when it finds TASK_CANCELED.
                            _taskWaitHandle.Set();
                            TaskState = TaskState.TASK_CANCELED;

                            _currentDisplayObject.SaveShortText();
                            ChangeStateText("Proceso Cancelado", String.Empty);
                        }
                        break;

                        #endregion
                }
            }
        }

        /// <summary>
        /// Blocks the calling thread until the handle is signaled, regardless of TaskState.
        /// </summary>
        public void SuspendThisThread()
        {
            _taskWaitHandle.WaitOne();
        }

        /// <summary>
        /// Releases the wait handle. Later WaitOne or Set calls on it throw
        /// ObjectDisposedException.
        /// </summary>
        public void StopTask()
        {
            _taskWaitHandle.Close();
        }

        /// <summary>
        /// Signals before changing the state and takes no lock, unlike the resume branch of
        /// OnUserChangeExecution.
        /// </summary>
        public void Continue()
        {
            _taskWaitHandle.Set();
            TaskState = TaskState.RESUMED;
        }

        public void CheckTaskState()
        {
            // Only the worker recorded by SetThreadId blocks or throws here, and only until a
            // cancel has thrown once (the task is then inactive), so the clean-up after a cancel
            // can report its state. Calls from user-action handlers pass straight through, so they
            // never pause while holding the lock.
            if (Thread.CurrentThread.ManagedThreadId == _myThreadId && Active)
            {
                // IN_PROGRESS, RESUMED and TASK_ERROR fall through without action.
                switch (this.TaskState)
                {
                    case TaskState.PAUSED:
                        _taskWaitHandle.WaitOne();
                        break;
                    case TaskState.TASK_CANCELED:
                        CancelThisTask();
                        break;
                }
            }
        }

        /// <summary>
        /// Signals the handle, clears Active and throws. Because Active is now false, the
        /// ReportTaskCanceled path can call ChangeStateText without throwing a second time.
        /// </summary>
        private void CancelThisTask()
        {
            _taskWaitHandle.Set();
            Active = false;
            throw new TaskCanceledException();
        }

        /// <summary>
        /// Formats the text, wraps it in an Exception and records it as an Error with TASK_ERROR. A
        /// placeholder index beyond textParams makes String.Format throw FormatException.
        /// </summary>
        public void ChangeStateError(string textFormat, params string[] textParams)
        {
            ChangeStateText(MessageType.Error, TaskState.TASK_ERROR, new Exception(String.Format(textFormat, textParams)));
        }

        /// <summary>
        /// A null textFormat skips the display update but still runs CheckTaskState, so this call
        /// can serve just as a pause/cancel checkpoint.
        /// </summary>
        public void ChangeStateText(string textFormat, params object[] textPars)
        {
            CheckTaskState();

            lock (this)
            {
                if (textFormat != null)
                {
                    _currentDisplayObject.ShortText = String.Format(textFormat, textPars);
                    _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_SHORTTEXT_DESCRIPTION);
                }
            }
        }

        /// <summary>
        /// Sets the new state, makes the exception message the short text and appends a timestamped
        /// copy to Description, all under the lock.
        /// </summary>
        public void ChangeStateText(MessageType pMessageType, TaskState currentTaskState, Exception pException)
        {
            CheckTaskState();

            lock (this)
            {
                this.TaskState = currentTaskState;
                _currentDisplayObject.ShortText = pException.Message;
                _currentDisplayObject.Description.Add
                    (
                        String.Format("{0} | {1}", DateTime.Now, _currentDisplayObject.ShortText)
                    );
            }

            // GetFrame(1) is the method that called this one, such as ChangeStateError or
            // MoveToErrors. The original exception becomes the inner exception. Vcm is read here
            // for every message type, not only for the types that get logged.
            Exception loggingException = new Exception
                (
                    String.Format
                    (
                        "Proceso: {0}\r\nMódulo: {1}\r\nArchivo: {2}.\r\n",
                        new StackTrace().GetFrame(1).GetMethod().Name + " - " + GetTaskName(),
                        Vcm.ModuleAlias,
                        FilePath
                    ),
                    pException
                );

            // Error logs and refreshes the whole display. Info logs and refreshes the list.
            // Warning logs only in DebugMode. Any other type only refreshes the short text.
            switch (pMessageType)
            {
                case MessageType.Error:
                    EventLogControl.WriteEventLog(Vcm.EventLog, GetType().Name, MessageType.Error, loggingException);
                    _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_ALL);
                    break;
                case MessageType.Info:
                    EventLogControl.WriteEventLog(Vcm.EventLog, GetType().Name, MessageType.Info, loggingException);
                    _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_LIST_VIEW);
                    break;
                case MessageType.Warning:
                    if (DebugMode)
                    {
                        EventLogControl.WriteEventLog(Vcm.EventLog, GetType().Name, MessageType.Warning, loggingException);
                    }
                    _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_SHORTTEXT_DESCRIPTION);
                    break;
                default:
                    _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_SHORTTEXT_DESCRIPTION);
                    break;
            }
        }

        /// <summary>
        /// For example, module X, code E1 and description bad produce "Error en X.
        /// Code=E1.\nDescription=bad".
        /// </summary>
        public void InfoError(string module, string errorCode, string errorDesc)
        {
            Info(MessageType.Error, "Error en {0}. Code={1}.\nDescription={2}", module, errorCode, errorDesc);
        }

        /// <summary>
        /// Adds a timestamped line to the display list without touching TaskState or the event log.
        /// The format leaves a trailing ": " after the message.
        /// </summary>
        public void Info(MessageType pMessageType, string descriptionFormat, params  object[] descParams)
        {
            CheckTaskState();

            string currentInfo;

            lock (this)
            {
                currentInfo = String.Format(descriptionFormat, descParams);
                currentInfo = String.Format("{0} - {1}: ", DateTime.Now, currentInfo);
                _currentDisplayObject.AddToList(currentInfo);
                _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_LIST_VIEW);

                // The list view is always refreshed above. Error additionally refreshes
                // everything, and Warning or any other type also refreshes the short text.
                switch (pMessageType)
                {
                    case MessageType.Error:
                        _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_ALL);
                        break;
                    case MessageType.Info:
                        break;
                    case MessageType.Warning:
                        _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_SHORTTEXT_DESCRIPTION);
                        break;
                    default:
                        _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_SHORTTEXT_DESCRIPTION);
                        break;
                }
            }
        }

        /// <summary>
        /// Checks pause/cancel first, so a progress report can block or throw. The display update
        /// itself takes no lock.
        /// </summary>
        public void UpdateTaskProgress(int pCurrentStage)
        {
            CheckTaskState();
            _currentDisplayObject.UpdateProgress(pCurrentStage);
            _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_CURRENT_PROGRESS);
        }

        public void UpdateTaskProgress(int pCurrentStage, int pTotalStages)
        {
            CheckTaskState();
            _currentDisplayObject.UpdateProgress(pCurrentStage, pTotalStages);
            _currentDisplayObject.UpdateDisplay(UpdateDisplay.UPDATE_CURRENT_PROGRESS);
        }

        #endregion

        /// <summary>
        /// FileMode.Open throws if the file is missing. This FileStream constructor opens
        /// read/write and lets others only read. The new stream replaces _currentFileFS before the
        /// read.
        /// </summary>
        public void ReadOriginalFile(String pFilePath)
        {
            _currentFileFS = new FileStream(pFilePath, FileMode.Open);
            _filePath = pFilePath;
            ReadOriginalFile();
        }

        public delegate void IOMethodDelegate();

        /// <summary>
        /// Runs the action up to four times: retryCount goes 3, 2, 1, 0 and stops at -1. After each
        /// failure it waits a random 250 to 1799 ms, including after the last one. DynamicInvoke
        /// wraps thrown exceptions in TargetInvocationException, so lastException is that wrapper.
        /// </summary>
        public bool RetryIOOperation(IOMethodDelegate method, out Exception lastException)
        {
            int retryCount = 3;
            lastException = null;
            do
            {
                try
                {
                    method.DynamicInvoke();
                    return true;
                }
                catch (Exception ex)
                {
                    lastException = ex;
                    Random aRandom = new Random();
                    int randomWaitTime = aRandom.Next(250, 1800);
                    // Joining the current thread with a timeout just blocks it for that many
                    // milliseconds.
                    Thread.CurrentThread.Join(randomWaitTime);
                    retryCount--;
                }
            }
            while (retryCount >= 0);
            return false;
        }

    
        /// <summary>
        /// Requires _currentFileFS to be open and _filePath set. A zero-length file raises
        /// FileDuplicityException so callers route it to errors.
        /// </summary>
        public void ReadOriginalFile()
        {
            //EL ARCHIVO NO SE ENCUENTRA VACIO
            if(_currentFileFS.Length > 0)
            {
                string fileNameNoExt = System.IO.Path.GetFileNameWithoutExtension(_filePath);
                // Hands the stream, the path and the file name without extension to the buffer,
                // which later supplies the hash.
                CurrentFileBuffer.SelectFileOperationMode(true, _currentFileFS, _filePath, fileNameNoExt);

                if (_currentFileFS.Length > 0)
                {
                    _currentFileHash = CurrentFileBuffer.GetHash();
                }
                // The duplicity check runs unless the module is excluded for this path. Vcm must
                // be set.
                if(!ExcludedModulesConfigData.IsModuleExcludedFromDuplicityCheck(Vcm.ModuleName, _filePath))
                    CheckSendFileDuplicity();
            }
            else
            {
                throw new FileDuplicityException("El archivo mide 0 bytes, moviendo a errores.");
            }
        }

        /// <summary>
        /// Meant for the handler after a TaskCanceledException. Active is already false by then, so
        /// the warning below does not throw again. The file is moved to errors and retry is
        /// disabled.
        /// </summary>
        protected void ReportTaskCanceled()
        {
            this.TaskState = TaskState.TASK_CANCELED;
            ChangeStateText(MessageType.Warning, TaskState, new Exception("La tarea fue cancelada por el usuario"));
            MoveToErrors(TaskType, Vcm);
            MustRetry = false;
            RetryCounter = 0;                    
        }

        /// <summary>
        /// The base performs no check. An override can compare _currentFileHash and call
        /// ThrowErrorSendFileDuplicity.
        /// </summary>
        protected virtual void CheckSendFileDuplicity()
        {

        }
		
        /// <summary>
        /// Marks the task as errored before throwing, so TaskState reflects the failure even if the
        /// caller only catches.
        /// </summary>
        protected void ThrowErrorSendFileDuplicity()
        {
            this.TaskState = TaskState.TASK_ERROR;
            throw new FileDuplicityException("El contenido del archivo fue enviado recientemente.");
        }

        /// <summary>
        /// File.Create overwrites any existing file. If all retries fail, the last exception
        /// (wrapped by DynamicInvoke) is thrown.
        /// </summary>
        public void WriteCurrentFile(string outputPath)
        {
            Exception lastException;
            if (RetryIOOperation(
                () =>
                {
                    using (FileStream outputFS = System.IO.File.Create(outputPath))
                        CurrentFileBuffer.CopyToFileStream(outputFS);
                }, out lastException) == false)
            {
                throw lastException;
            }
        }

        /// <summary>
        /// Moves rather than copies: FileMove deletes the source after copying. Event types without
        /// a case leave destFile empty, so File.Copy fails on every attempt and FileMove throws.
        /// </summary>
        public void CopyToLog(EventType pOperationType, SolbelorConfigModule pVCM)
        {

            String destFile = String.Empty;
            // The destination comes from FileName and the module configuration, with the CreateDir
            // and Rename options set.
            PathManager pm = new PathManager(FileName, pVCM) { CreateDir = true, Rename = true };;

            switch (pOperationType)
            {
                case EventType.OutputMessage:
                    destFile = pm.ForLogOut();
                    break;
                case EventType.SignResponse:
                    destFile = pm.ForLogOutSignature();
                    break;
                case EventType.SignRequest:
                    destFile = pm.ForLogInSignature();
                    break;
                case EventType.InputMessage:
                    destFile = pm.ForLogIn();
                    break;
            }

            FileMove(FilePath, destFile);
            // The display then points at the file's new location.
            CurrentDisplayObject.FilePath = destFile;
        }

        /// <summary>
        /// Copies with overwrite and then deletes. If the delete fails, a retry can copy again
        /// because overwrite is allowed. After the last failure the details are logged and a new
        /// Exception carrying them is thrown.
        /// </summary>
        private void FileMove(string src, string dest)
        {
            Exception lastException;
            if (RetryIOOperation
                (
                    () =>
                    {
                        File.Copy(src, dest, true);
                        File.Delete(src);
                    },
                    out lastException
                ) == false)
            {
                string msg = string.Format
                    (
                        "Se dio un error al intentar mover el archivo. \nSrc={0}\nDest={1}\nError={2}",
                        src, dest, lastException
                    );
                EventLogControl.WriteInfo(msg);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Close runs first so this task's own open stream does not stop the copy and delete.
        /// </summary>
        public void MoveToErrors(EventType EventType, SolbelorConfigModule pVCM)
        {
            Close();

            string destFile = string.Empty;
            PathManager pm = new PathManager(FileName, pVCM) { CreateDir = true, Rename = true };

            switch (EventType)
            {
                case EventType.OutputMessage:
                    destFile = pm.ForOutError();
                    break;
                case EventType.SignResponse:
                    destFile = pm.ForOutSignatureError();
                    break;
                case EventType.SignRequest:
                    destFile = pm.ForInSignatureError();
                    break;
                case EventType.InputMessage:
                    destFile = pm.ForInSignatureError();
                    break;
            }
            FileMove(FilePath,destFile);
            // Reported as a Warning, so it reaches the event log only in DebugMode.
            ChangeStateText
                (
                    MessageType.Warning,
                    TaskState, 
                    new Exception(String.Format("El archivo {0} fue movido a la siguiente ruta {1}", FileName, destFile))
                );
        }

        /// <summary>
        /// Never returns false: it returns true or throws. A null certificate and a failed
        /// ValidateCertficate check throw with different messages.
        /// </summary>
        public bool IsValidCertificate (X509Certificate cert) 
        {
            //Si el certificado es null tronar una excepción
            if (cert != null){
                //Si el certificado es correcto seguir el flujo normal
                if(cert.ValidateCertficate()) return true;
                //Si el certificado no es válido tronar una excepción
                else throw new Exception("El certificado se encuentra expirado");
            }else
            {
                //certificado es null
                throw new Exception("Certificado no encontrado. Verifique que el token se encuentra conectado.");
            }            
        }
        public void RemoveDisplayObject()
        {
            _currentDisplayObject.RemoveDisplayObject();
        }

        /// <summary>
        /// Members that dereference the display object or the buffer throw NullReferenceException
        /// after this. Because _currentFileFS is nulled, Close can no longer reach that stream, so
        /// call Close first.
        /// </summary>
        public void Dispose()
        {
            _taskId = null;
            _filePath = null;
            _vcm = null;
            _currentDisplayObject = null;
            _currentEventManagerList = null;
            _taskDescriptionList = null;
            _currentFileFS = null;
            _currentFileHash = null;
            CurrentFileBuffer = null;
            
        }
    }
}
