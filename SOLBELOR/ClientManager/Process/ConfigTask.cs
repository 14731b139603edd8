/*
 * Downloads a configuration file for a pending file entry into the Config folder under the module
 * root, registers the end of the file, and reports the outcome through the task state. Each call
 * of Start uses up one retry. The temporary file is deleted on every exit. An exception marks the
 * task Error and moves it to errors once the retries run out.
 */
using System;
using SOLBELOR.CommonLibrary;
using System.IO;
using SOLBELOR.RequestResponseManager;
using SOLBELOR.LoginClientManager;

namespace SOLBELOR.ClientManager.Process
{
    /// <summary>
    /// Tarea que maneja la descarga del Archivo de Configuración
    /// </summary>
    class ConfigTask : DownloadTask
    {
        public ConfigTask(string pTaskId, EventManagerList pEventManagerList, PendingFile pFileHeader, SolbelorConfigModule pVcm)
            : base(pTaskId, pEventManagerList, pFileHeader, pVcm)
        {

        }

        public override void Start()
        {
            // Decrementing before the attempt makes the attempt that brings RetryCounter to zero
            // the last one; the check after the catch relies on this.
            RetryCounter--;

            try
            {
                try
                {
                    UpdateTaskProgress(0);

                    FileNameParser fileNamePattern = new FileNameParser();
                    fileNamePattern.FileType = _pendingFile.FileType;
                    fileNamePattern.Inbox = Vcm.Inbox;
                    fileNamePattern.Filename = _pendingFile.FileName;
                    fileNamePattern.OtherParse();
                    PathManager path = new PathManager(fileNamePattern.ToString(), Vcm);

                    // Success needs both the download and RegisterEndOfFile; if registration
                    // returns false, the task state is left as it was.
                    if (DownloadFile(Vcm.Root + "\\" + "Config"))
                    {
                        if (RegisterEndOfFile())
                        {
                            ChangeStateText(MessageType.Information, TaskState.Running, new Exception("Archivo Descargado Satisfactoriamente"));
                            TaskState = TaskState.Accepted;
                        }
                    }
                    else
                        TaskState = TaskState.ErrorRuntime;  //Descargar Archivo

                    // Returning here still runs the finally block but skips the retry check below,
                    // so only an exception leads to MoveToErrors and the Error state.
                    return;
                }
                catch (Exception exp)
                {
                    ChangeStateText(MessageType.Information, TaskState, new Exception("Error en proceso de descarga del archivo de configuración"));
                    ChangeStateText(MessageType.Error, TaskState, exp);
                    UpdateTaskProgress(0);
                }
            }
            finally
            {
                //Borrar el archivo temporal
                System.IO.File.Delete(TmpFileName);
            }

            if (RetryCounter == 0)
                MoveToErrors(TaskType, Vcm);

            TaskState = TaskState.Error;
        }
    }
}
