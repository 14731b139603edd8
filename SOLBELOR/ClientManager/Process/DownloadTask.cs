/*
 * Downloads one pending file from the web service in two phases. First it polls `PrepareDownload`
 * until the server reports the file ready, a timeout passes, or an error occurs. Then it fetches
 * numbered blocks and writes each one to disk until the server marks the end block. `DownloadFile`
 * runs both phases, and a caller then uses `RegisterEndOfFile` to report the download complete,
 * which sets the final task state. Progress and errors are reported through `ChangeStateText` and
 * `UpdateTaskProgress`.
 */
using System;
using SOLBELOR.CommonLibrary;
using System.Threading;
using SOLBELOR.ClientManager.Forms;
using System.IO;
using SOLBELOR.RequestResponseManager;
using SOLBELOR.LoginClientManager;

namespace SOLBELOR.ClientManager.Process
{
    public abstract class DownloadTask : Task
    {
        /// <summary>
        /// Each polling pass waits this long, so the pass counters in `PrepareDownload` count
        /// roughly one per second, plus the time of any web call.
        /// </summary>
        private const int INTERVAL_MS = 1000;    // 1 seg

        /// <summary>
        /// Holds the last `PrepareDownload` reply; a `Fail` status or error reply ends preparation
        /// with an exception.
        /// </summary>
        protected PrepareDownloadResponse FileResponse;
        protected PendingFile _pendingFile;

        // seconds to retry
        private int _maxSecondsToRetry = TaskProperties.MaxSecondsToRetry;

        // seconds to display message
        private int _secondsToDisplayMessage = TaskProperties.SecondsToDisplayMessage;

        // seconds to ask Web Service
        private int _secondsToAskWebService = TaskProperties.SecondsToAskWebService;

        // the first time it asks you to prepareDownload, for small files it doesn't have to wait this time   
        // big files use this attribute  
        private int _secondsFirstAttempToAskWebService = TaskProperties.SecondsFirstAttempToAskWebService;

        /// <summary>
        /// The event manager registered for `Descarga` is given to the base task, and the whole
        /// list is kept so `RegisterEndOfFile` can look it up again.
        /// </summary>
        public DownloadTask(string pTaskId, EventManagerList pEventManagerList, PendingFile pFileHeader, SolbelorConfigModule pVcm)
            : base(pTaskId, pEventManagerList.GetValue(SOLBELOR.CommonLibrary.EventType.Descarga), TaskTypeEnum.Download)
        {
            DownloadFinished = false;
            Vcm = pVcm;
            _pendingFile = pFileHeader;

            FileName = pFileHeader.FileName;
            // `GetTempPath` ends with a directory separator, so plain concatenation gives a valid
            // path. `FilePath` and `TmpFileName` start out equal.
            FilePath = TmpFileName = System.IO.Path.GetTempPath() + pFileHeader.FileName;
            TaskType = SOLBELOR.CommonLibrary.EventType.Descarga;
            _currentEventManagerList = pEventManagerList;

            CurrentDisplayObject.Title = pFileHeader.FileName;
            CurrentDisplayObject.ShortText = "Archivo en Espera";
            CurrentDisplayObject.AddToList(String.Format("{0} | {1}", StartExecutionTime, CurrentDisplayObject.ShortText));
        }

        /// <summary>   
        /// Prepara el archivo para su posterior descarga   
        /// </summary>   
        private bool PrepareDownload()
        {
            int secondsCount = 0;

            int secondsWaited;
            // If file is larger than 1.5Mb, it's going to ask web service after user's setting 
            if (_pendingFile.FileSize > SOLBELOR_CONST.FILE_BIG_SIZE)
            {
                secondsWaited = _secondsFirstAttempToAskWebService;
            }
            else
            {
                secondsWaited = 0;
            }

            ChangeStateText(MessageType.Info, TaskState, new Exception("Preparando archivo para descarga"));

            try
            {
                // Attempt to ask web service for progress   
                bool isRightToBreak = false;

                // The loop ends on `Success` or once `secondsCount` reaches `_maxSecondsToRetry`;
                // on timeout it returns false with no error message.
                while (secondsCount < _maxSecondsToRetry && !isRightToBreak)
                {
                    // Choose if the task is paused (automatic or user's action)
                    TaskInLoop();

                    // Asks when the waiting time has run out   
                    // (right away for small files, after "secondsWaited" seg. for big ones)   
                    if (secondsWaited <= 0)
                    {
                        // Preparando la descarga, en el servidor con web services   
                        PrepareDownloadRequest pdr = new PrepareDownloadRequest();
                        pdr.IdFileHeader = _pendingFile.IdFileHeader;
                        pdr.IdDownloadRequest = _pendingFile.IdDownloadRequest;
                        pdr.BlockSize = Vcm.DownloadBlockSize;
                        FileResponse = (PrepareDownloadResponse)SOLBELOR.CommonLibrary.SingletonGeneric<SOLBELOR.LoginClientManager.LoginClientManager>.Singleton.CallWSVAN("PrepareDownload", pdr);

                        // An error reply or a `Fail` status is thrown to the general catch below.
                        // That catch reports it as an error and returns false.
                        if (FileResponse.IsError || FileResponse.Status == PrepareDownloadStatusEnum.Fail)
                            throw FileResponse.ErrorException;

                        isRightToBreak = (FileResponse.Status == PrepareDownloadStatusEnum.Success);

                        // The next ask is after _secondsToAskWebService seconds   
                        secondsWaited = _secondsToAskWebService;
                    }

                    if (!isRightToBreak)
                    {
                        // It displays a message once the seconds to display message have passed   
                        if (secondsCount > _secondsToDisplayMessage)
                        {
                            string strExcep = string.Format("Esperando preparación del archivo. {0} de {1} s.", secondsCount, _maxSecondsToRetry);
                            ChangeStateText(MessageType.Info, TaskState, new Exception(strExcep));
                        }

                        // One sec. the loop works.   
                        System.Threading.Thread.CurrentThread.Join(INTERVAL_MS); // 1 seg   

                        secondsCount += 1;
                        secondsWaited -= 1;
                    }
                }

                // True only when the server reported `Success` before the retry limit.
                return isRightToBreak;
            }
            catch (TaskCanceledException err2)
            {
                ChangeStateText(MessageType.Info, TaskState, new Exception("La descarga fue cancelada", err2));
                return false;
            }
            catch (Exception err)
            {
                ChangeStateText(MessageType.Error, TaskState, new Exception("Fallo en el PrepareDownload, en el proceso de descarga.", err));
                return false;
            }
        }

        public bool DownloadFinished { get; set; }

        public string TmpFileName { get; set; }

        /// <summary>   
        /// Realiza la descarga del archivo en el hd.   
        /// </summary>   
        public bool DownloadFile(string pPathFile)
        {
            GetFileBlockResponse fileData;
            // The file stream is created only after preparation succeeds, so a failed preparation
            // leaves no file. `FileMode.Create` truncates any existing file at `pPathFile`.
            if (PrepareDownload())
            {
                // To write directly on file, so not to maintain the whole file in memory   
                FileStream fs = new FileStream(pPathFile, FileMode.Create, FileAccess.Write, FileShare.None);
                try
                {
                    long accByteCount = 0;
                    long fileSize = 0;
                    fileSize = _pendingFile.FileSize;
                    int byteCount = 0;

                    int blockCount = 0;

                    ChangeStateText(MessageType.Info, TaskState, new Exception("Descargando Archivo"));      // Message to display on the progress bar    
                    // Sets the progress range to the file size. `Convert.ToInt32` throws for sizes
                    // above `int.MaxValue`.
                    UpdateTaskProgress(0, Convert.ToInt32(_pendingFile.FileSize));

                    bool isRigthToEndDownload = false;
                    while (!isRigthToEndDownload)
                    {
                        // Choose if the task is paused (automatic or user's action)
                        TaskInLoop();
                        // Obtener los bloques del archivo para descargar   
                        GetFileBlockRequest req = new GetFileBlockRequest();
                        req.IdDownloadRequest = _pendingFile.IdDownloadRequest;
                        req.IdFileHeader = _pendingFile.IdFileHeader;
                        // Blocks are requested by number starting at 0, one per pass, until the
                        // server answers with `EndBlock`.
                        req.BlockNumber = blockCount;

                        fileData = (GetFileBlockResponse)SOLBELOR.CommonLibrary.SingletonGeneric<SOLBELOR.LoginClientManager.LoginClientManager>.Singleton.CallWSVAN("GetBlockFileDataTransfer", req);

                        if (fileData.IsError)
                            throw new Exception(string.Format("Fallo al obtener el bloque {0}, del archivo {1}\r\n", blockCount, _pendingFile.FileName), fileData.ErrorException);

                        // If not end of file   
                        if (!fileData.EndBlock)
                        {
                            fs.Write(fileData.BlockData, 0, fileData.BlockData.Length);
                            byteCount = fileData.BlockData.Length;
                            accByteCount += byteCount;
                            UpdateTaskProgress(Convert.ToInt32(accByteCount));
                        }

                        isRigthToEndDownload = fileData.EndBlock;
                        blockCount += 1;
                    }
                    // The `finally` below still runs after this return, closing the stream and
                    // setting `DownloadFinished`.
                    return true;
                }
                catch (TaskCanceledException err2)
                {
                    RevertDownloadRequest();
                    ChangeStateText(MessageType.Info, TaskState, new Exception("La descarga fue cancelada", err2));
                }
                catch (Exception err)
                {
                    RevertDownloadRequest();
                    // The error text is shown only while `RetryCounter` is zero, so later failures
                    // are not reported here.
                    if (RetryCounter == 0)
                        ChangeStateText(MessageType.Error, TaskState, new Exception(@"Ocurrió un fallo al descargar el archivo" + "\r\n", err));
                }
                finally
                {
                    // Runs on success and failure alike. On failure the partly written file stays
                    // on disk.
                    DownloadFinished = true;
                    fs.Flush();
                    fs.Close();
                    fs = null;
                }
            }

            return false;
        }

        /// <summary>   
        /// Registrar la descarga del archivo   
        /// </summary>   
        public bool RegisterEndOfFile()
        {
            // Tells the server the file is `Downloaded` for this login and inbox. The reply sets
            // `TaskState` to finished with or without errors.
            ChangeStateText(MessageType.Info, TaskState, new Exception(@"Registrando fin de la descarga"));
            try
            {
                DownloadCompleteRequest req = new DownloadCompleteRequest();
                req.IdFileHeader = _pendingFile.IdFileHeader;
                req.IdRequestDownload = _pendingFile.IdDownloadRequest;
                req.FileStatus = FileStatus.Downloaded;
                req.RequestType = RequestType.DownloadComplete;
                req.ServReq = new ServiceCommonRequest();
                req.ServReq.IdLogin = Vcm.IdLogin;
                req.ServReq.IdInbox = Vcm.IdInbox;

                DownloadCompleteResponse dresp = (DownloadCompleteResponse)SOLBELOR.CommonLibrary.SingletonGeneric<SOLBELOR.LoginClientManager.LoginClientManager>.Singleton.CallWSVAN("DownloadComplete", req);

                if (dresp.IsError)
                    throw dresp.ErrorException;

                TaskState = TaskState.Paused_FinishedWithoutErrors;
                ChangeStateText(MessageType.Info, TaskState, new Exception(@"Descarga completada satisfactoriamente"));
                return true;
            }
            catch (Exception err)
            {
                TaskState = TaskState.Paused_FinishedWithErrors;
                ChangeStateText(MessageType.Error, TaskState, new Exception(@"Ocurrió un error al registrar el fin de la descarga", err));
                return false;
            }
            finally
            {
                // Set in `finally` so the display object carries the task id and the download
                // event manager whether or not registration succeeded.
                CurrentDisplayObject.ObjectId = TaskId;
                CurrentDisplayObject.CurrentEventManager = _currentEventManagerList.GetValue(SOLBELOR.CommonLibrary.EventType.Descarga);
            }
        }

        /// <summary>
        /// Proceso de reversa de la solicitud de descarga
        /// </summary>
        public bool RevertDownloadRequest()
        {
            return true;
        }
    }
}
