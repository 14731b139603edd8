using System;
using System.IO;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.ClientManager.Process
{
	/// <summary>
	/// Opens a file received for the module: decrypts it with the inbox key, decompresses it and
	/// checks its signature, then writes the content to the module's in folder and moves the
	/// received file to the log. The steps undo, in reverse order, those of SignTask.
	/// </summary>
	public class UnsignTask : Task
	{
		#region --> INITIALIZE

		public UnsignTask(string pTaskId, EventManagerList pEventManagerList, SolbelorConfigModule pVcm, string pFilePath)
			: base(pTaskId, pEventManagerList.GetValue(EventType.SmarthCardEvent), TaskTypeEnum.Sign)
		{
			Vcm = pVcm;
			FilePath = pFilePath;
			FileName = Path.GetFileName(pFilePath);
			FileExtension = Path.GetExtension(pFilePath).TrimStart('.').ToUpper();
			TaskType = EventType.SignRequest;
			_currentEventManagerList = pEventManagerList;
			CurrentDisplayObject.Title = FileName;
			CurrentDisplayObject.ShortText = "Archivo en Espera";
			CurrentDisplayObject.AddToList(String.Format("{0} | {1}", StartExecutionTime, CurrentDisplayObject.ShortText));
		}

		#endregion

		#region PRIVATE METHODS

		private void DecryptFile()
		{
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Descifrando Archivo"));
			CurrentFileBuffer.DecryptFile(Vcm.Key, Vcm.Vector);
			UpdateTaskProgress(1);
		}

		private void DecompressFile()
		{
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Descomprimiendo Archivo"));
			CurrentFileBuffer.DecompressFile();
			UpdateTaskProgress(2);
		}

		private void UnsignFile()
		{
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Verificando firma digital"));
			CurrentFileBuffer.SetSighMethod();
			CurrentFileBuffer.UnsignFile();
			UpdateTaskProgress(3);
		}

		/// <summary>
		/// The content keeps the name the sender gave it, without the sending inbox and transaction.
		/// </summary>
		private void WriteFile()
		{
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Escribiendo el archivo"));
			FileNameParser vFileNameParser = new FileNameParser();
			vFileNameParser.SolbelorParse(FileName);
			PathManager vPathManager = new PathManager(vFileNameParser.Filename, Vcm);
			vPathManager.CreateDir = true;
			vPathManager.Rename = true;
			string vOutputPath = vPathManager.ForIn();
			WriteCurrentFile(vOutputPath);
			CurrentDisplayObject.FilePath = vOutputPath;
			UpdateTaskProgress(4);
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Archivo recibido y verificado"));
		}

		#endregion

		public override void Start()
		{
			RegisterDisplayObject();
			try
			{
				UpdateTaskProgress(0, 4);
				RetryCounter--;
				ChangeStateText(MessageType.Normal, TaskState, new Exception("Leyendo archivo"));
				ReadOriginalFile();
				DecryptFile();
				DecompressFile();
				UnsignFile();
				WriteFile();
				Close();
				CopyToLog(TaskType, Vcm);
				TaskState = TaskState.Done;
				return;
			}
			catch (TaskCanceledException)
			{
				ReportTaskCanceled();
			}
			catch (Exception vException)
			{
				TaskState = TaskState.Error;
				ChangeStateText(MessageType.Normal, TaskState, new Exception("Error en proceso de descifrado y verificación del archivo"));
				ChangeStateText(MessageType.Error, TaskState, vException);
				MoveToErrors(TaskType, Vcm);
			}
			TaskState = TaskState.Error;
		}
	}
}
