/*
 * Runs one download of a broadcast package. It fetches the pending file into a temporary file,
 * reads that into the inherited buffer, decrypts the buffer in place and unpacks it into a folder
 * named after the pending file. Progress and state text are reported through the base class at
 * each stage. Each Start call uses up one retry, and Close and deletion of the temporary file
 * happen whatever the outcome. Once retries reach zero without completion, the file is moved to
 * the errors area. DecryptFile must run before DecompressFile, because both work on the same
 * buffer.
 */
using System;
using System.IO;

using SOLBELOR.CommonLibrary;
using SOLBELOR.RequestResponseManager;
using SOLBELOR.CryptoManager;

namespace SOLBELOR.ClientManager.Process
{
    /// <summary>
    /// 
    /// Define el flujo de trabajo para la tarea de descargar un broadcast
    /// <see cref="DownloadTask"/>
    /// 
    /// </summary>
    internal class BroadcastTask : DownloadTask
    {

        public BroadcastTask(string pTaskId, EventManagerList pEventManagerList, PendingFile pFileHeader, SolbelorConfigModule pVcm)
            : base(pTaskId, pEventManagerList, pFileHeader, pVcm)
        {         
        }

        public override void Start()
        {            
            // Decremented before any work, so a call that throws still counts; starting at 3, the
            // third failed call leaves 0 and triggers MoveToErrors below.
            RetryCounter -= 1;
            try
            {

                #region Crear path para el POOL

                // The parser composes the pool path from file type, inbox and name; CreateDir is
                // set on the PathManager before ForBroadcast is asked for the path.
                FileNameParser parser = new FileNameParser();
                parser.FileType = _pendingFile.FileType;
                parser.Inbox    = Vcm.Inbox;
                parser.Filename = FileName;
                parser.OtherParse();

                PathManager managerOut = new PathManager(parser.ToString(), Vcm);
                managerOut.CreateDir = true;
                #endregion

                if (DownloadFile(TmpFileName))
                {
                    // If RegisterEndOfFile returns false, TaskState is not changed here, but the
                    // finally block and the retry check still run.
                    if (RegisterEndOfFile())
                    {
                        UpdateTaskProgress((int)ComponentTaskState.AsumingSeventyPercent);


                        base.ReadOriginalFile(TmpFileName);

                        UpdateTaskProgress((int)ComponentTaskState.AsuminTenPercent);

                        //Proceso de descifrado
                        DecryptFile();

                        // Keeps the directory of the broadcast path and appends the pending name
                        // without extension: for C:\pool\bc\x.dat and pack.zip the folder is
                        // C:\pool\bc\pack.
                        string pOutputPath = Path.GetDirectoryName(managerOut.ForBroadcast()) +
                                             "\\" + Path.GetFileNameWithoutExtension(_pendingFile.FileName);

                        //Proceso de descompresión en el pOutputPath.
                        DecompressFile(pOutputPath);
                        base.CurrentDisplayObject.FilePath = pOutputPath;

                        UpdateTaskProgress((int)ComponentTaskState.TaskCompleted);
                        TaskState = TaskState.TaskCompleted;
                        ChangeStateText(MessageType.SolbelorDebug, TaskState, new Exception("Archivo Descargado Satisfactoriamente"));
                    }
                }
                else
                {
                    TaskState = TaskState.TaskError;
                }
            }
            catch (Exception generalEx)
            {
                ChangeStateText(MessageType.SolbelorDebug, TaskState,  new Exception("Error en proceso de descarga del archivo Broadcast"));
                ChangeStateText(MessageType.SolbelorException, TaskState, generalEx);
                // The catch reports text and progress but leaves TaskState as it was at the
                // failure, which is what the retry check below sees.
                UpdateTaskProgress((int)ComponentTaskState.AsuminZeroPercent, (int)ComponentTaskState.TaskCompleted);
            }
            finally
            {
                //Siempre hacemos este cierre sin importar si tuvo exito o no

                Close();
                // Runs even when DownloadFile returned false.
                File.Delete(TmpFileName);
            }

            if (RetryCounter == 0 && TaskState != TaskState.TaskCompleted)
            {
                MoveToErrors(TaskType, Vcm);
            }
            // Reset after the retry check, so the completed or error state is visible only while
            // Start is running.
            TaskState = TaskState.TaskNone;
        }

        public void DecryptFile()
        {

            try
            {
                //DESCIFRADO DEL ARCHIVO 
               
                ChangeStateText(MessageType.SolbelorDebug, TaskState, new Exception("Descifrando Archivo"));
                base.CurrentFileBuffer.DecryptDefault();
                UpdateTaskProgress((int)ComponentTaskState.DecryptionProgress);
            }

            catch (Exception ex)
            {
                // The message is fixed; the real cause stays as InnerException and reaches Start's
                // catch.
                throw new Exception(string.Format("Error al descifrar la información del Archivo Broadcast"), ex);
            }
        }
        /// <summary>
        /// Descomprime el archivo recien bajado del servidor al folder 
        /// indicado por pOutputPath.
        /// </summary>
        /// <param name="pOutputPath"></param>
        public void DecompressFile(string pOutputPath)
        {
            try
            {
                ChangeStateText(MessageType.SolbelorDebug, TaskState, new Exception("Descomprimiendo Archivo"));

                // The target folder is created first so the extraction has somewhere to write.
                if (!Directory.Exists(pOutputPath))
                    Directory.CreateDirectory(pOutputPath);

                
                CompressionHelper.DecompressMultipleFiles(pOutputPath, base.CurrentFileBuffer.ReadAll());

                UpdateTaskProgress((int)ComponentTaskState.UnCompressionProgress);

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error al descomprimir el Archivo Broadcast"), ex);
            }

        }
    }
}
