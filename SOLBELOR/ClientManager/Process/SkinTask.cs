using System;
using System.IO;
using SOLBELOR.CommonLibrary;
using SOLBELOR.ClientManager.Skin;
using SOLBELOR.RequestResponseManager;

namespace SOLBELOR.ClientManager.Process
{
	/// <summary>
	/// Downloads a skin package and stores it for the inbox, as the offline path does with a local
	/// package; the window applies it the next time it loads the inbox's skin.
	/// </summary>
	internal class SkinTask : DownloadTask
	{
		public SkinTask(string pTaskId, EventManagerList pEventManagerList, PendingFile pFileHeader, SolbelorConfigModule pVcm)
			: base(pTaskId, pEventManagerList, pFileHeader, pVcm)
		{
		}

		public override void Start()
		{
			RegisterDisplayObject();
			RetryCounter--;
			try
			{
				ChangeStateText(MessageType.Normal, TaskState, new Exception("Iniciando Proceso de Descarga"));
				if (DownloadFile(TmpFileName))
				{
					if (RegisterEndOfFile())
					{
						UpdateTaskProgress(1, 2);
						SkinManager.InsertPackage(Vcm.IdInbox, TmpFileName);
						UpdateTaskProgress(2);
						ChangeStateText(MessageType.Normal, TaskState, new Exception("Skin registrado satisfactoriamente"));
						TaskState = TaskState.Done;
						return;
					}
				}
			}
			catch (Exception vException)
			{
				ChangeStateText(MessageType.Normal, TaskState, new Exception("Error en proceso de descarga del skin"));
				ChangeStateText(MessageType.Error, TaskState, vException);
			}
			finally
			{
				File.Delete(TmpFileName);
			}
			TaskState = TaskState.Error;
		}
	}
}
