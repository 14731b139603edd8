/*
 * Downloads one pending message file, turns it back into text and stores it as an inbox message.
 * Start downloads to TmpFileName through the DownloadTask base and confirms the end of file. It
 * then runs ReadOriginalFile, DecryptFile and DecompressFile in that order on the shared
 * CurrentFileBuffer and decodes the result as ISO-8859-1. StoreMessageToDB inserts the text with a
 * validity window, and NotifyNewMessages raises the new-message event only when the insert reports
 * success. Progress runs in four steps: read 1, decrypt 2, decompress 3, done 4.
 */
using System;
using System.Text;
using System.Collections.Generic;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataAccessLayer;


namespace SOLBELOR.ClientManager.Process
{
    internal class MessageTask : DownloadTask
    {
        #region INITIALIZE
        public MessageTask
  		(string pTaskId, EventManagerList pEventManagerList, SOLBELOR.RequestResponseManager.PendingFile pFileHeader, SolbelorConfigModule pVcm)
            : base(pTaskId, pEventManagerList, pFileHeader, pVcm)
        {
        }
       #endregion

        #region StoreMessageToDB

        /// <summary>
        /// Returns what Message_Insert reports; any exception from the insert is rethrown wrapped
        /// in a database error, so Start's catch handles it.
        /// </summary>
        private bool StoreMessageToDB(int pIdLogin,
                                      int pIdInbox,
                                      string pMessage,
                                      DateTime pValidFrom,
                                      DateTime pValidUntil)
        {
            try
            {
                ChangeStateText(MessageType.Normal, TaskState, new Exception("Guardando mensaje en la base de datos"));
                return DAAccessConfig.Message_Insert(pIdInbox,
                                                            pIdLogin,
                                                            pMessage,
                                                            pValidFrom,
                                                            pValidUntil);
            }
            catch (Exception vException)
            {
                throw new Exception("Error al insertar el mensaje en la Base de Datos", vException);
            }
        }

        /// <summary>
        /// Builds a short-lived DisplayObject, keyed by vObjectId, on the new-messages event
        /// manager only to carry the event: it is registered, OnNewMessages fires with a one-item
        /// list, and it is removed straight after.
        /// </summary>
        private void NotifyNewMessages(string vObjectId, 
                                       string pMessage, 
                                       string pFecha)
        {
            List<string> vMessagesList = new List<string>();
            vMessagesList.Add(pMessage);

            DisplayObject vDisObj =
                new DisplayObject(vObjectId, 
                       _currentEventManagerList.GetValue(EventType.NewMessagesEvent));
            vDisObj.Title = pMessage;
            vDisObj.ShortText = pFecha;
            vDisObj.CurrentEventManager.RegisterDisplayObject(vDisObj);
            vDisObj.CurrentEventManager.OnNewMessages(vMessagesList);
            vDisObj.CurrentEventManager.RemoveDisplayObject(vDisObj.ObjectId);
        }
        #endregion
        
		#region --> INITIALIZE

		public override void Start()
		{
			// Decremented before any work, so each call to Start uses one retry whatever the
			// outcome; with a counter of 1 on entry, an exception here brings it to 0 and moves
			// the file to errors.
			RetryCounter--;
			try
			{
				DateTime vValidFrom = System.DateTime.Now;
				
				// The validity window starts now; with DaysValidMessage at 7, a message received
				// at noon stays valid until noon a week later.
				DateTime vValidTo = vValidFrom.AddDays(TaskProperties.DaysValidMessage);
				
   	            FileNameParser vFileNameParser = new FileNameParser();
   	            vFileNameParser.FileType = _pendingFile.FileType;
   	            vFileNameParser.Inbox = Vcm.Inbox;
   	            vFileNameParser.Filename = FileName; 
   	            vFileNameParser.OtherParse();
   	            
   	            PathManager vPathMgr = new PathManager(vFileNameParser.ToString(), Vcm);
   	            vPathMgr.CreateDir = true;
			
		      // A failed download sets LostConnection and leaves through the return below without
		      // counting as an error; only exceptions reach the retry handling after finally.
		      if (this.DownloadFile(TmpFileName))
		      {
		      	if (this.RegisterEndOfFile())	
				{
			        ChangeStateText(MessageType.Normal,TaskState, new Exception("Archivo descargado satisfactoriamente"));
			        UpdateTaskProgress(0,4);
					ChangeStateText(MessageType.Normal, TaskState, new Exception("Leyendo archivo del mensaje"));
					UpdateTaskProgress(1);
					// The buffer is decrypted before it is decompressed, the reverse of the
					// compress-then-encrypt order SignTask uses for outgoing files.
					ReadOriginalFile(TmpFileName);
					DecryptFile();
					DecompressFile();
					
					Encoding vDefaultEncoding = Encoding.GetEncoding("ISO-8859-1");
					string vMessage = vDefaultEncoding.GetString(CurrentFileBuffer.ReadAll());
					
					if (StoreMessageToDB(Vcm.IdLogin, Vcm.IdInbox,
					                 vMessage, vValidFrom, vValidTo))
					{
						NotifyNewMessages(_pendingFile.IdDownloadRequest.ToString(), 
						                  vMessage, 
						                  vValidFrom.ToString());
						ChangeStateText(MessageType.Normal, 
						                TaskState, 
						                new Exception("Mensaje Recibido Insertado Correctamente"));
					}
			      	// Progress reaches 4 and the task is Done even when the insert returned false
			      	// and no notification was sent.
			      	UpdateTaskProgress(4);
				    TaskState = TaskState.Done;
		      	}
		      }
		      else
		      	TaskState = TaskState.LostConnection;
				return; 
			}
			catch (Exception vException)
			{
				ChangeStateText(MessageType.Normal, 
				                TaskState, 
				                new Exception("Error en proceso de descarga del mensaje"));
				ChangeStateText(MessageType.Error, TaskState, vException);
			}
			finally
			{
				// Runs on every path, including the early return, so the temporary download never
				// stays on disk.
				System.IO.File.Delete(TmpFileName);
			}

			// Only reached after an exception; the file goes to errors once retries are used up,
			// and the state is Error either way.
			if (RetryCounter==0)
				MoveToErrors(TaskType, Vcm);
			TaskState = TaskState.Error;
		}
		#endregion

		#region DecryptFile

		public void DecryptFile()
		{
			try
			{
				ChangeStateText(MessageType.Normal, TaskState, new Exception("Descifrando Archivo"));
				CurrentFileBuffer.DecryptDefault();
				UpdateTaskProgress(2);
			}
			catch (Exception vException)
			{
				throw new Exception("Ocurrió un error al descifrar el contenido del mensaje.", vException);
			}
	    }
		#endregion
		
		#region DecompressFile

		public void DecompressFile()
		{
			try
			{
				ChangeStateText(MessageType.Normal, TaskState, new Exception("Descomprimiendo Archivo"));
				CurrentFileBuffer.DecompressFile();
				UpdateTaskProgress(3);
			}
			catch (Exception vException)
			{
				throw new Exception("Ocurrió un error al descomprimir el mensaje.", vException);
			}
		}

		#endregion
		
		#region MessageProcess

		/// <summary>
		/// Writes the current buffer to msnPath and returns that file's contents read back with
		/// File.ReadAllText.
		/// </summary>
		public string messageProcess(string msnPath)
		{
			this.WriteCurrentFile(msnPath);
			return System.IO.File.ReadAllText(msnPath);
		}
		#endregion
	}
}
