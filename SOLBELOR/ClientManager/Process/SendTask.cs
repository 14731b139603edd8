using System;
using System.IO;
using SOLBELOR.CommonLibrary.AppConfiguration;
using SOLBELOR.CryptoManager;
using SOLBELOR.LoginClientManager;
using SOLBELOR.RequestResponseManager;
using SOLBELOR.CommonLibrary;
using System.Text;
using SOLBELOR.DataAccessLayer;

namespace SOLBELOR.ClientManager.Process
{
    /// <summary>
    /// Clase que define una tarea de comunicacion.
    /// Esta clase hereda de SOLBELOR.CommonLibrary.Task
    /// </summary>
    public class SendTask : Task
    {
        private RegisterFileRequest _fileRequest;

        public RegisterFileRequest FileRequest {
            get { return _fileRequest; }
            set { _fileRequest = value; }
        }

        private RegisterFileResponse _fileResponse;

        public RegisterFileResponse FileResponse {
            get { return _fileResponse; }
            set { _fileResponse = value; }
        }

        private bool _ignoreMoveToErrors = false;

        /// <summary>
        /// Constructor de una tarea de envio.
        /// </summary>
        /// <param name="pTaskId">Identificador de la tarea</param>
        /// <param name="pEventManagerList">Lista de EventManager por medio de la cual se recibiran notificaciones de los cambios</param>
        /// <param name="pVCM">objeto que contiene la configuracion del cliente</param>
        /// <param name="pFilePath">Path del archivo que sera enviado.</param>
        public SendTask(string pTaskId, EventManagerList pEventManagerList, SolbelorConfigModule pVCM, string pFilePath): base(pTaskId, pEventManagerList.GetValue(EventType.OnSend), TaskTypeEnum.Uploader)
        {
            Vcm = pVCM;
            FilePath = pFilePath;
            FileName = Path.GetFileName(pFilePath);
            // A path with no extension makes Substring(1) throw, so the file must have an
            // extension.
            FileExtension = Path.GetExtension(pFilePath).Substring(1).ToUpper();
            _currentEventManagerList = pEventManagerList;

            TaskType = EventType.OnSend;

            //Ciclo de Vida
            CurrentDisplayObject.Title = FileName;
            CurrentDisplayObject.ShortText = "Archivo en Espera";

            CurrentDisplayObject.AddToList(string.Format("{0} | {1}", StartExecutionTime, CurrentDisplayObject.ShortText));
        }
        /// <summary>
        /// Revisa si la respuesta indica falta de conexion (codigo "NC"); en ese caso indica
        /// que IgnoreMoveToErrors = true y lanza SOLBELOR.CommonLibrary.NoConnectionException
        /// </summary>
        private void CheckConnection(bool isError, string errorCode)
        {
            // Only the "NC" code counts as a lost connection. The flag keeps the file out of the
            // error folder.
            if (isError && errorCode == "NC")
            {
                _ignoreMoveToErrors = true;
                throw new SOLBELOR.CommonLibrary.NoConnectionException();
            }
        }

        /// <summary>
        /// Llamada a la  funcion que se encarga de registrar el archivo en la bitacora.
        /// 
        /// 
        /// Genera un nuevo nombre de archivo , asigna diversos datos al objeto FileRequest y lo envia por medio de la seccion WS
        /// </summary>
        private bool RegisterHeader()
        {
            ChangeStateText(MessageType.Information, TaskState, new Exception("Registrando archivo para carga."));
            try
            {
                FileNameParser fileNameParser = new FileNameParser();
                fileNameParser.SolbelorParse(Path.GetFileName(FilePath));
                fileNameParser.From = Vcm.Inbox;
                fileNameParser.TransactionId = "0";
                fileNameParser.FileType = FileType.Output;
                fileNameParser.UseLongMode = true;
                fileNameParser.IsSigned = true;
                FileExtensionVO currentFileExtension = Vcm.ExtensionByModuleList[FileExtension] as FileExtensionVO;
                FileRequest = new RegisterFileRequest();
                FileRequest.IdApplication = Vcm.IdApplication;
                // An extension missing from ExtensionByModuleList is registered with id 0.
                FileRequest.IdFileExtension = currentFileExtension == null ? 0 : currentFileExtension.IdFileExtension;
                FileRequest.FileName = fileNameParser.ToString();
                FileRequest.FileSize = CurrentFileBuffer.Length;
                // SendBlockSize must be greater than zero; zero throws DivideByZeroException,
                // which the catch below turns into a false return. For example, 10,000 bytes with
                // blocks of 4,096 gives 10,000 / 4,096 + 1 = 3 blocks.
                FileRequest.BlockCount = (FileRequest.FileSize / Vcm.SendBlockSize) + 1;
                FileRequest.FileHash = _currentFileHash;
                FileRequest.FileType = fileNameParser.FileType;

                FileResponse = LoginClientManager.LoginClientManager.Singleton.CallWSVAN("RegisterFile", FileRequest) as RegisterFileResponse;
                // This runs before the IsError check so that "NC" surfaces as
                // NoConnectionException rather than as a false return.
                CheckConnection(FileResponse.IsError, FileResponse.ErrorCode);
                return !FileResponse.IsError;
            }
            catch (Exception ex)
            {
                // Only a lost connection reaches the caller. Any other failure returns false
                // before any block is sent, so there is no header to delete.
                if (ex is SOLBELOR.CommonLibrary.NoConnectionException)
                    throw ex;
                return false;
            }
        }

        /// <summary>
        /// Llamda a la  funcion que se encarga de registrar el fin del archivo en la bitacora.
        /// 
        /// 
        /// Genera un nuevo objeto de tipo TransferCompleteRequest y asigna los valores necesarios para la notificacion del fin
        /// del envio del archivo
        /// 
        /// </summary>
        /// <param name="allBlocksHash">Hash de los hashes de todos los bloques enviados</param>
        public bool RegisterEndOfFile(string allBlocksHash)
        {
            try
            {
                ChangeStateText(MessageType.Information, TaskState, new Exception("Registrando fin de archivo."));
                TransferCompleteRequest tranferRequest = new TransferCompleteRequest();
                tranferRequest.IdFileHeader = FileResponse.IdFileHeader;
                tranferRequest.AllBlocksHash = allBlocksHash;
                TransferCompleteResponse response = LoginClientManager.LoginClientManager.Singleton.CallWSVAN("TransferComplete", tranferRequest) as TransferCompleteResponse;
                CheckConnection(response.IsError, response.ErrorCode);
                // An error response other than "NC" becomes an exception, which the catch below
                // wraps. A false ReceivedSucessfully with no error is returned as is.
                if (response.IsError) throw response.ErrorException;
                return response.ReceivedSucessfully;
            }
            catch (Exception ex)
            {
                if (ex is SOLBELOR.CommonLibrary.NoConnectionException)
                    throw ex;
                throw new Exception("Ha ocurrido un error al registrar el fin del archivo.", ex);
            }
        }

        /// <summary>
        /// Llamada a  una funcion que registra en la bitacora las cabeceras del archivo.
        /// 
        /// Si la funcion RegisterHeader regresa un valor booleano verdadero, registra los datos de envio del archivo.
        /// 
        /// ciclo de envio de archivos
        /// 
        /// Mientras no se llegue al fin del archivo
        /// 
        /// crea un nuevo objeto de tipo SendBlockRequest y asigna los valores necesarios para el envio de archivos.
        /// 
        /// Optiene el tamaño del bloque en que se dividira el archivo y realiza la division correspondiente.
        /// 
        /// Se notifica del fin del envio del archivo a la funcion RegisterEndoFile y se termina el ciclo
        /// en caso de resultar Verdadero la funcion RegisterEndOfFile, si no se vuelve a asignar la cadena de texto y se
        /// incrementa el reintento.
        /// </summary>
        private bool SendFile()
        {
            if (RegisterHeader())
            {
                string stateText = "Cargando Archivo.";
                Stream s = CurrentFileBuffer.GetCurrentSafeStream();
                int maxRetries = 3;
                int retry = 1;
                try
                {
                    do
                    {
                        // This is rebuilt on every pass so the transfer hash covers only the
                        // blocks of the latest pass.
                        StringBuilder allBlocksString = new StringBuilder();
                        // Each resend of the whole file starts again from the first byte.
                        s.Seek(0, SeekOrigin.Begin);
                        ChangeStateText(MessageType.Information, TaskState, new Exception(stateText));
                        UpdateTaskProgress(0, FileRequest.BlockCount);
                        int fileSize = CurrentFileBuffer.Length;
                        // This is reset on every pass because the last block of the previous pass
                        // shrank it.
                        int fileBlockSize = Vcm.SendBlockSize;
                        byte[] fileChunk;
                        int bytesReadTotal = 0;
                        int bytesRead = 0;
                        int count = 0;
                        SendBlockRequest blockRequest;
                        while (bytesReadTotal < fileSize)
                        {
                            TaskInLoop();
                            blockRequest = new SendBlockRequest();
                            blockRequest.IdFileHeader = FileResponse.IdFileHeader;
                            blockRequest.BlockNumber = ++count;


                            // The last block is cut to the bytes left. For example, 10,000 bytes
                            // with blocks of 4,096 gives 4,096, 4,096 and 1,808.
                            if (fileSize - bytesReadTotal < fileBlockSize)
                            {
                                fileBlockSize = fileSize - bytesReadTotal;
                                fileChunk = new byte[fileBlockSize];
                            }
                            else
                            {
                                fileChunk = new byte[fileBlockSize];
                            }

                            bytesRead = s.Read(fileChunk, 0, fileBlockSize);
                            if (bytesRead > 0)
                            {
                                blockRequest.BlockData = fileChunk;
                                blockRequest.BlockHash = CryptoHelper.GetHashBuffer(fileChunk);
                                blockRequest.BlockSize = fileBlockSize;
                                bytesReadTotal += bytesRead;
                                allBlocksString.Append(blockRequest.BlockHash);

                                SendBlockResponse blockResponse = null;
                                // The counter is decremented before each call, so a value of N
                                // gives N attempts. An error before the last attempt is only
                                // retried, and a "NC" code is turned into NoConnectionException
                                // only on the last attempt.
                                int retryBlock = TaskProperties.reintentoEnvioBloque;
                                do
                                {
                                    retryBlock--;
                                    TaskInLoop();
                                    blockResponse = LoginClientManager.LoginClientManager.Singleton.CallWSVAN("SendBlock", blockRequest) as SendBlockResponse;

                                    if (blockResponse != null)
                                    {
                                        if (blockResponse.IsError)
                                        {
                                            if (retryBlock <= 0)
                                            {
                                                CheckConnection(blockResponse.IsError, blockResponse.ErrorCode);
                                                throw new Exception(String.Format("Ha ocurrido un error al enviar el Archivo {0}\r\n", FileName), blockResponse.ErrorException);
                                            }
                                        }
                                        else
                                        { break; }
                                    }

                                    //Tiempo de espera entre reintentos de envio del bloque.
                                    if (_taskWaitHandle.WaitOne(new TimeSpan(0, 0, TaskProperties.tiempoReintentoEnvioBloque)))
                                    {
                                        break;
                                    }
                                }
                                while (retryBlock > 0);

                                UpdateTaskProgress(blockRequest.BlockNumber);
                            }
                            else
                            {
                                break;
                            }
                        }

                        // This hashes the block hashes, concatenated in block order, and sends the
                        // result to TransferComplete.
                        string tranferHash = CryptoHelper.GetHashBuffer(allBlocksString.ToString());

                        // A false result with no error response starts a full resend, up to
                        // maxRetries passes in all.
                        if (RegisterEndOfFile(tranferHash))
                        {
                            return true;
                        }


                        ChangeStateText(MessageType.Error, TaskState, new Exception(string.Format("Error de transmision. Reintentando {0} de {1}.",retry,maxRetries) ) );

                        retry++;
                        stateText = "Reenviando archivo.";
                    }
                    while (retry <= maxRetries);

                    throw new Exception("Límite de reintentos excedido, el archivo no se envió correctamente.");
                }
                catch (SOLBELOR.CommonLibrary.NoConnectionException ex)
                {
                    throw ex;
                }
                catch (SOLBELOR.CommonLibrary.TaskCanceledException ex)
                {
                    // A cancelled or failed upload removes the header registered for it, and
                    // SendFile then returns false.
                    DeleteFileHeader();
                    ChangeStateText(MessageType.Information, TaskState, new Exception("El envío ha sido cancelado", ex));
                }
                catch (Exception ex)
                {
                    DeleteFileHeader();
                    ChangeStateText(MessageType.Information, TaskState, new Exception("No ha sido posible enviar el archivo", ex));
                    ChangeStateText(MessageType.Error, TaskState, ex);
                }
                finally
                {
                    // The stream is released on every path, including the rethrow of a lost
                    // connection.
                    s.Dispose(); s = null;
                }
            }
            return false;
        }

        /// <summary>
        /// Funcion sobrecargada de la clase base Task.Start para realizar sobre carga y especializacion de la misma.
        /// </summary>
        public override void Start()
        {
            RegisterDisplayObject();
            try
            {
                // Each run uses up one retry. When RetryCounter reaches 0, the file goes to the
                // error folder unless _ignoreMoveToErrors is set.
                RetryCounter--;
                ChangeStateText(MessageType.Information, TaskState, new Exception("Leyendo Archivo Original"));
                ReadOriginalFile();
                if (SendFile())
                {
                    Close();
                    ChangeStateText(MessageType.Information, TaskState, new Exception("Archivo enviado"));
                    CopyToLog(TaskType, Vcm);
                }
                else if (TaskState != TaskState.TASK_CANCELED)
                    throw new Exception("No ha sido posible enviar el archivo");
                TaskState = TaskState.Completed;

                Close();
                return;
            }
            catch (SOLBELOR.CommonLibrary.NoConnectionException ex)
            {
                TaskState = TaskState.Failure;

                ChangeStateText(MessageType.Information, TaskState, new Exception("No hay conexión con el servidor", ex));
                // Rethrowing skips the MustRetry and error folder handling below.
                throw ex;
            }
            catch (SOLBELOR.CommonLibrary.FileDuplicityException ex)
            {
                // A duplicate is never retried. Setting the counter to 0 sends it to the error
                // folder below.
                RetryCounter = 0;
                ChangeStateText(MessageType.Error, TaskState, ex);
            }
            catch (SOLBELOR.CommonLibrary.TaskCanceledException)
            {
                ReportTaskCanceled();
                // A cancelled file is never moved to the error folder.
                _ignoreMoveToErrors = true;
            }
            catch (Exception ex)
            {
               if (RetryCounter == 0)
                {
                    TaskState = TaskState.Failure;
                    
                    ChangeStateText(MessageType.Information, TaskState, new Exception("Error en el proceso de envío"));
                    ChangeStateText(MessageType.Error, TaskState, ex);
                }
                else
                {
                    ChangeStateText(MessageType.Information, TaskState, new Exception("Error enviando el archivo, reintentando."));
                }
            }

            Close();
            // The task has run out of retries here, so this is final: no further attempt is made.
            if (RetryCounter == 0)
            {
                if (!_ignoreMoveToErrors) MoveToErrors(TaskType, Vcm);
                TaskState = TaskState.Failure;
                MustRetry = false;
            }
            else
                MustRetry = true;
        }
        /// <summary>
        /// Llamada a la funcion que eliminara el header del archivo en la bitacora.
        /// Cracion de un objeto de tipo GetFileHeaderRequest para eliminar elencabezado del archivo
        /// </summary>
        private bool DeleteFileHeader()
        {
            try
            {
                GetFileHeaderRequest fileRequest = new GetFileHeaderRequest();
                // FileResponse comes from RegisterHeader. This is only reached after a
                // registration that returned no error.
                fileRequest.idFileHeader = FileResponse.IdFileHeader;
                GetFileHeaderResponse response = LoginClientManager.LoginClientManager.Singleton.CallWSVAN("DeleteFileHeader", fileRequest) as GetFileHeaderResponse;
                if (response.IsError)
                {
                    CheckConnection(response.IsError, response.ErrorCode);
                    throw response.ErrorException;
                }
                return true;
            }
            catch (Exception ex)
            {
                if (ex is SOLBELOR.CommonLibrary.NoConnectionException)
                    throw ex;
                ChangeStateText(MessageType.Error, TaskState, new Exception("Ocurrió un fallo al ejecutar DeleteFileHeader().", ex));
            }
            return false;
        }

        /// <summary>
        /// Especializacion de la funcion de la clase base Task.CheckSendFileDuplicity 
        /// </summary>
        protected override void CheckSendFileDuplicity()
        {
            // A file whose hash is already in the list is rejected as a duplicate before it is
            // sent.
            if (UpdateDesktopAppProcess.Singleton.HashExistInList(CurrentFileHash))
                ThrowErrorSendFileDuplicity();
        }

        ~SendTask()
        {
        }
    }
}
