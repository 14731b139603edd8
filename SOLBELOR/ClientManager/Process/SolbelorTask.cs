/*
 * Downloads a signed file into the inbox and keeps a copy in the log. Start parses the name in
 * SOLBELOR form and downloads it to the log-in signature path. Once the end of file is registered,
 * it copies the file to the in-signature path and points the display object at the log-in path,
 * named as a pre-download file. Exceptions use up retries, and when RetryCounter reaches zero the
 * file moves to errors.
 */
using System;
using System.IO;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientManager.Process
{
	internal class SolbelorTask : DownloadTask
	{
		#region --> INITIALIZE
		
		public SolbelorTask(string pTaskId, EventManagerList pEventManagerList, SOLBELOR.RequestResponseManager.PendingFile pPendingFile, SolbelorConfigModule pVcm)
		                  : base(pTaskId, pEventManagerList, pPendingFile, pVcm)
		{
		}
		

		public override void Start()
		{
  			RegisterDisplayObject();
  			
			// Decremented on each call; a failure on the call that brings it to 0 moves the file
			// to errors.
			RetryCounter--;
			
   	        try
   	        {
 	          	ChangeStateText(MessageType.Normal, TaskState, new Exception("Iniciando Proceso de Descarga"));
   	            FileNameParser vFileNameParser = new FileNameParser();
   	            vFileNameParser.FileType = _pendingFile.FileType;
   	            vFileNameParser.Inbox = Vcm.Inbox;
   	            vFileNameParser.SolbelorParse(FileName);
   	            PathManager vPathMgr = new PathManager(vFileNameParser.ToString(), Vcm);
   	            vPathMgr.CreateDir = true;
   	            FilePath = vPathMgr.ForLogInSignature();

   	            if (DownloadFile(FilePath)==true)
				{

				
		        	ChangeStateText(MessageType.Normal, TaskState, new Exception("Proceso de Descarga Finalizado"));
		        	if (RegisterEndOfFile())
					{
						CurrentDisplayObject.FilePath = FilePath;
		        	
						// File.Copy without the overwrite flag throws if the destination already
						// exists, which sends control to the retry handling in the catch.
						File.Copy(FilePath, vPathMgr.ForInSignature());
						vFileNameParser.FileType = FileType.PreDownloadFile;
						
						string outFile = vFileNameParser.ToString();
						//Obtiene la ruta "temporal del archivo para el envio"
						PathManager vNewPathMgr = new PathManager(vFileNameParser.ToString(), Vcm);
				        vNewPathMgr.Rename = true;
						FilePath = vNewPathMgr.ForLogInPath();
						CurrentDisplayObject.FilePath = FilePath;
					}
					
				}
				else
					File.Delete(FilePath);
				
				TaskState = TaskState.Done;
				return;
			}
			catch (Exception vException)
	        { 
				if (RetryCounter==0)
				{
					TaskState = TaskState.Error; 
					ChangeStateText(MessageType.Error, TaskState, 
					              new Exception("Error en la descarga del Archivo\r\n", vException));
					CurrentDisplayObject.CurrentEventManager = _currentEventManagerList.GetValue(EventType.ExtractDownloadsEvent);
				}
				UpdateTaskProgress(0,4);
			}
			finally
			{
				// Runs on success too, restoring the task id and the processing-downloads manager
				// on the display object.
				CurrentDisplayObject.ObjectId = TaskId;
				CurrentDisplayObject.CurrentEventManager = _currentEventManagerList.GetValue(EventType.ProcessingDownloadsEvent);
			}
			
   	        if (RetryCounter==0)
				MoveToErrors(TaskType, Vcm);
			TaskState = TaskState.Error;
		}
		
		#endregion
	}
}
