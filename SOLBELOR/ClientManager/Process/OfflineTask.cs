/*
 * Processes a file already on local disk, without downloading it, according to its FileType. Start
 * registers the display object and dispatches Skin, MessageFile and BroadcastFile to their
 * handlers. InMessage, InFile and SignedFile get no processing before the task is marked Done.
 * Messages are read, decrypted, decompressed and stored as inbox messages; broadcasts are read,
 * decrypted and unpacked into a broadcast folder; skins are handed to SkinManager by path. The
 * source file is deleted afterwards whether processing succeeded or failed.
 */
using System;
using System.IO;
using System.Text;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.AppConfiguration;
using SOLBELOR.CryptoManager;
using SOLBELOR.ClientManager.Skin;
using SOLBELOR.CommonLibrary.AppConfiguration.ReplacementMap;
using SOLBELOR.DataAccessLayer;

namespace SOLBELOR.ClientManager.Process
{
	
	public class OfflineTask : Task
	{
		/// <summary>
		/// Chooses the branch taken in Start; set once by the constructor.
		/// </summary>
		private FileType FileType;

		#region --> INITIALIZE
		public OfflineTask(string pTaskId, 
		                   EventManagerList pEventManagerList, 
		                   SolbelorConfigModule pVcm, 
		                   FileType pFileType, 
		                   string pFilePath)
		                  : base(pTaskId, 
		                  		 pEventManagerList.GetValue(EventType.ProcessingDownloadsEvent), 
		                  		 TaskTypeEnum.TaskFileReceiveAPP)
		{
			Vcm = pVcm;
			FileType = pFileType;
			FilePath = pFilePath;
			FileName = Path.GetFileName(pFilePath);
			_currentEventManagerList = pEventManagerList;
			// Extension without its dot, upper-cased: C:\in\news.msg gives MSG.
			FileExtension = Path.GetExtension(pFilePath).Substring(1).ToUpper();
			CurrentDisplayObject.Title = FileName;
			CurrentDisplayObject.ShortText = "Archivo en Espera";
			CurrentDisplayObject.AddToList(
            	String.Format("{0} | {1}",
			              StartExecutionTime,
			              CurrentDisplayObject.ShortText));
		}

		#endregion

		#region --> PRIVATE METHODS

		/// <summary>
		/// Four progress steps as in the download path, but the file is read straight from FilePath
		/// and decompressed in place in CurrentFileBuffer before decoding as ISO-8859-1.
		/// </summary>
		private void ProcessMessage()
		{
			UpdateTaskProgress(0,4);
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Leyendo archivo"));
			UpdateTaskProgress(1);
			//Lee EL archivo si el mensaje es OFFLINE
			ReadOriginalFile(this.FilePath);
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Descifrando Archivo"));
			UpdateTaskProgress(2);
			//Descifrar mensaje
			CurrentFileBuffer.DecryptDefault();
			//Guardar mensaje en la base de datos
			DateTime vValidFrom = System.DateTime.Now;
			
			DateTime vValidTo = vValidFrom.AddDays(TaskProperties.DaysValidMessage);
			Encoding vDefaultEncoding = Encoding.GetEncoding("ISO-8859-1");
			
			CurrentFileBuffer.DecompressFile();
			string vMessage = vDefaultEncoding.GetString(CurrentFileBuffer.ReadAll());

			if (StoreMessageToDB(Vcm.IdLogin, Vcm.IdInbox, vMessage, vValidFrom, vValidTo))
			{
				// No download request exists for a local file, so a fresh GUID serves as the id of
				// the short-lived notification display object.
				NotifyNewMessages(Guid.NewGuid().ToString(), vMessage, vValidFrom.ToString());
				ChangeStateText(MessageType.Normal, TaskState, new Exception("Mensaje registrado correctamente"));
			}

			UpdateTaskProgress(4);
		}
		
		/// <summary>
		/// Returns Message_Insert's result; false skips the notification but still lets
		/// ProcessMessage finish, while an exception is wrapped and aborts the task.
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
				                                     pIdLogin, pMessage, 
				                                     pValidFrom, 
				                                     pValidUntil);
			}
			catch (Exception vException)
			{
				throw new Exception(
							"Error al insertar el mensaje en la Base de Datos",
							vException);
			}				
		}
		
		/// <summary>
		/// The display object lives only long enough to raise OnNewMessages with a one-item list,
		/// then is removed from the event manager.
		/// </summary>
		private void NotifyNewMessages(string vObjectId, string pMessage, string pFecha)
		{
			System.Collections.Generic.List<string> vMessagesList = 
				new System.Collections.Generic.List<string>();
		   	
			vMessagesList.Add(pMessage);
		   
		   DisplayObject vDisObj = new DisplayObject(vObjectId, _currentEventManagerList.GetValue(EventType.NewMessagesEvent));
		   vDisObj.Title = pMessage;
		   vDisObj.ShortText = pFecha;
		   vDisObj.CurrentEventManager.RegisterDisplayObject(vDisObj);
		   vDisObj.CurrentEventManager.OnNewMessages(vMessagesList);
		   vDisObj.CurrentEventManager.RemoveDisplayObject(vDisObj.ObjectId);
	   }

		/// <summary>
		/// The skin package is passed by path to SkinManager.InsertPackage for this inbox without
		/// being read, decrypted or decompressed here, so progress has only two steps.
		/// </summary>
		private void ProcessSkin()
		{
			UpdateTaskProgress(0,2);
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Leyendo archivo"));
			UpdateTaskProgress(1);
			SkinManager.InsertPackage(Vcm.IdInbox, this.FilePath);
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Skin registrado satisfactoriamente"));
			UpdateTaskProgress(2);
		}
		                                     
		/// <summary>
		/// Unpacks the whole buffer as a multi-file archive into pOutputPath, creating the folder
		/// first if needed; any failure is rethrown with a decompression message.
		/// </summary>
		public void DecompressFile(string pOutputPath)
		{
			try
			{
				ChangeStateText(MessageType.Normal, TaskState, new Exception("Descomprimiendo Archivo"));
				UpdateTaskProgress(3);
				if (!Directory.Exists(pOutputPath))
					Directory.CreateDirectory(pOutputPath);
				CompressionHelper.DecompressMultipleFiles(pOutputPath, 
				                                          CurrentFileBuffer.ReadAll());
				UpdateTaskProgress(4);
			}
			catch (Exception vException)
			{
				throw new Exception("Error al descomprimir el Archivo", vException);
			}
		}

		/// <summary>
		/// Broadcasts are not decompressed in the buffer; after decryption the buffer is extracted
		/// as several files into the folder from PathManager.ForBroadcast, which is also stored on
		/// the display object.
		/// </summary>
		private void ProcessBroadcast()
		{
			UpdateTaskProgress(0,4);
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Leyendo archivo"));
			UpdateTaskProgress(1);
			ReadOriginalFile(this.FilePath);
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Descifrando Archivo"));
			UpdateTaskProgress(2);

			CurrentFileBuffer.DecryptDefault();
			PathManager vPathManager = new PathManager(FileName, Vcm);
			vPathManager.CreateDir = true;
			vPathManager.Rename = true;
			string vOutputPath = vPathManager.ForBroadcast();
			CurrentDisplayObject.FilePath = vOutputPath;
			
			DecompressFile(vOutputPath);
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Archivo extraído satisfactoriamente"));
		}

		#endregion PRIVATE METHODS
       
       #region --> INITIALIZE

		public override void Start()
		{
			RegisterDisplayObject();
			try 
			{
				TaskState = TaskState.InProcess;
				// The switch has no default, so a FileType with no case here also ends Done with
				// nothing processed.
				switch (FileType)
				{
					case (FileType.InMessage):
						break;
					case (FileType.InFile):
						break;
					case (FileType.SignedFile):
						break;
					case (FileType.Skin):
						ProcessSkin();
						break;
					case (FileType.MessageFile):
						ProcessMessage();
						break;
					case (FileType.BroadcastFile):
						ProcessBroadcast();
						break;
					
				}
				
				TaskState = TaskState.Done;
			}
			catch (Exception vException)
			{
				// The original exception is kept as the inner exception of a generic read-error
				// message.
				ChangeStateText(MessageType.Error, TaskState, new Exception("Error en proceso de lectura del archivo.", vException));
			}
			finally 
			{
				File.Delete(FilePath);
			}
		}
   	#endregion
	}
}
