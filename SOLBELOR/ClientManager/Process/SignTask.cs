/*
 * Signs, compresses, encrypts and writes out a file chosen for sending, using the user's
 * certificate. Start first rejects a revoked configuration, fetches the certificate by
 * Vcm.SerialNumber and checks it, reads the file into CurrentFileBuffer and runs IsValidFile.
 * SignFile, CompressFile, EncryptFile and WriteFile then work in that order on the same buffer,
 * each reporting its own progress step. Success closes the task, copies the file to the log and
 * marks it Done; every other path leaves the state Error, and an exception also moves the file to
 * errors.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.Validator;
using SOLBELOR.CommonLibrary.AppConfiguration;
using SOLBELOR.CommonLibrary.SmartCard;

namespace SOLBELOR.ClientManager.Process
{
	public class SignTask : Task
	{
		#region --> CONSTRUCTORS

		/// <summary>
		/// Certificate found in Start and used by SignFile, so it must be set before SignFile is
		/// called.
		/// </summary>
		private X509Certificate2 _currentCert;
      
        public SignTask(EventManagerList pEventManagerList, SolbelorConfigModule pSolbelorConfigModule, string pFilePath)
            : base(pEventManagerList.GetValue(EventType.SmarthCardEvent), TaskTypeEnum.FileSendTask)
        {
            Vcm = pSolbelorConfigModule;
            FilePath = pFilePath;
            FileName = Path.GetFileName(pFilePath);
            // Substring(1) drops the leading dot; a path with no extension makes GetExtension
            // return an empty string, and the extension is then marked "ERROR".
            string vExtension = Path.GetExtension(pFilePath);
            FileExtension = vExtension.Length > 0 ? vExtension.Substring(1).ToUpper() : "ERROR";
            TaskType = EventType.SmarthCardEvent;
            _currentEventManagerList = pEventManagerList;
            CurrentDisplayObject.Title = FileName;
            CurrentDisplayObject.ShortText = "Archivo en Espera";
            CurrentDisplayObject.AddToList(
            	String.Format("{0} | {1}",
			              StartExecutionTime,
			              CurrentDisplayObject.ShortText));
        }
        			/// <summary>
        			/// Variant with an explicit task id; a name with no dot at all, such as report,
        			/// is flagged with extension ERROR and the text Archivo sin extensión instead
        			/// of being rejected.
        			/// </summary>
        			public SignTask(string pTaskId, EventManagerList pEventManagerList, SolbelorConfigModule vcm, string pFilePath)
                    : base(pTaskId, pEventManagerList.GetValue(EventType.SmarthCardEvent), TaskTypeEnum.FileSendTask)
        {
				try
				{                 
	  			Vcm = vcm;
	  			FilePath = pFilePath;
	  			FileName = Path.GetFileName(pFilePath);
				string[] vArray = FileName.Split('.');
				if (vArray.Length==1)
				{
					FileExtension = "ERROR";
					TaskType = EventType.SmarthCardEvent;
					_currentEventManagerList = pEventManagerList;
					CurrentDisplayObject.Title = FileName;
					CurrentDisplayObject.ShortText = "Archivo sin extensión";
					CurrentDisplayObject.AddToList(
					    	String.Format("{0} | {1}",
					              StartExecutionTime,
					              CurrentDisplayObject.ShortText));
				}
				else
				{
				// With a dot present, Acta.final.pdf splits into three parts, and GetExtension
				// still yields PDF from the last one.
				FileExtension = Path.GetExtension(pFilePath).Substring(1).ToUpper();
				TaskType = EventType.SmarthCardEvent;
				_currentEventManagerList = pEventManagerList;
				CurrentDisplayObject.Title = FileName;
				CurrentDisplayObject.ShortText = "Archivo en Espera";
				CurrentDisplayObject.AddToList(
				            String.Format("{0} | {1}",
				                      StartExecutionTime,
				                      CurrentDisplayObject.ShortText));
				}
				}
				catch (Exception vException)
				{
					throw vException;
				}
        }
	 	#endregion
	 	
		#region PUBLIC METHODS
		
		public X509Certificate2 GetCertificate(string certSerialNumber)
        {
            return SingletonGeneric<X509CertificateHelper>.Singleton.GetX509CertificateBySerialNumber
            (certSerialNumber);
        }
        
		/// <summary>
		/// Either returns true or throws. An extension unknown to the module, or one not marked as
		/// an outgoing extension, throws. A failed validation throws after all validators have run.
		/// </summary>
		public Boolean IsValidFile()
		{
			//Checkeo la extensión
			FileExtensionVO vFileExtension =
				Vcm.ExtensionByModuleList[FileExtension] as FileExtensionVO;
			
			if (vFileExtension!=null)
			{
				//Chequeamos la extensión
				if (vFileExtension.InExtension)
				{
							
					//Checkeo si estan activadas las validaciones.
					bool vIsValid = true;
					// Validators come from the module configuration for this extension; an empty
					// list lets the file pass with an informational message.
					System.Collections.Generic.List<ValidatorBase> vValList =
						SingletonGeneric
						<ValidatorBase>.Singleton.
						   GetValidatorsFromConfigModule(Vcm, vFileExtension);
						
					if (vValList.Count>0)
					{
						ChangeStateText(MessageType.Normal, TaskState, new Exception("Aplicando validaciones"));
						foreach (ValidatorBase itValidatorBase in vValList)
						{
							
							// A SafeStream is taken from the buffer anew for each validator,
							// together with the path and the raw file stream.
							SafeStream vSafeStreamFile = CurrentFileBuffer.GetCurrentSafeStream();
							
							ChangeStateText(MessageType.Normal, TaskState, new Exception(itValidatorBase.ToString()));
							itValidatorBase.FileBuffer = vSafeStreamFile;
							itValidatorBase.FilePath = FilePath; 
							itValidatorBase.File = CurrentFileBuffer.Filestream;
						
							bool vIsValidTmp = itValidatorBase.IsValid();
							
							if (vIsValidTmp)
								ChangeStateText(MessageType.Normal, TaskState,
							                  new Exception(itValidatorBase.MessageOK));
							else
								ChangeStateText(MessageType.Error, TaskState,
							                  new Exception(itValidatorBase.MessageError));
							// Combined without stopping, so every validator runs and reports its
							// own OK or error message; with three validators where only the second
							// fails, all three messages appear and the result is false.
							vIsValid &= vIsValidTmp;
						}
						if (vIsValid)
							ChangeStateText(MessageType.Normal, TaskState,
						                  new Exception("El archivo cumple satisfactoriamente con las validaciones"));
						else
							throw 
								new Exception(
						        "El archivo no cumple con las validaciones");
               }
				
					      
					else
						ChangeStateText(MessageType.Normal, TaskState,
					                  new Exception("No hay validaciones para este tipo de archivos"));
					vValList.Clear();
					// Always true here, since a false result threw above.
					return vIsValid;
				}
				
				throw new Exception(
						string.Format(
						   "La extensión {0} no es una extensión de envío para el módulo {1}",
						   FileExtension, Vcm.ModuleAlias));
		   }
			throw new Exception(
						 	string.Format(
						     "La extensión {0} no es válida para el módulo {1}",
						     FileExtension, Vcm.ModuleAlias));
      }
      
		private void CompressFile()
		{
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Comprimiendo Archivo"));
			CurrentFileBuffer.CompressFile();
			UpdateTaskProgress(1);
		}
		
		/// <summary>
		/// Returns true or throws. On any status other than Signed, the certificate is removed from
		/// X509CertificateHelper by serial number before throwing. The exception carries the file
		/// name, the status text from GetStatusText and the signer's error text, with the sign
		/// object's own error as the inner exception.
		/// </summary>
		public bool SignFile()
	    {
	    	ChangeStateText(MessageType.Normal, TaskState, new Exception("Aplicando firma digital"));
				      
	        ClientSignObject vCliSignObj = new ClientSignObject(CurrentFileBuffer);
	        vCliSignObj.CurrentCertificate = _currentCert;
	        string vLastErrorText;
	        SignStatusEnum status = SerializedSigner.Singleton.SignMessage(vCliSignObj,out vLastErrorText);
	        if (status == SignStatusEnum.Signed)
	        {
				UpdateTaskProgress(3);
	            return true;
	        }			        
	        else
	        {
	        	SingletonGeneric<X509CertificateHelper>.Singleton.RemoveX509CertificateBySerialNumber(_currentCert.GetSerialNumberString());
	            throw new Exception(String.Format("No se pudo firmar: {0}\r\n Razón: {1}\n{2}",
	                                              FileName,
	                                              SerializedSigner.GetStatusText(status),
			                                   vLastErrorText), new Exception(vCliSignObj.LastErrorText));
	        }
	    }
		
		private void EncryptFile()
		{
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Cifrando Archivo"));
			// Encrypts with the module's Key and Vector; this runs after compression, so the
			// output is compressed data under encryption.
			CurrentFileBuffer.EncryptFile(Vcm.Key, Vcm.Vector);
			UpdateTaskProgress(2);
		}
		
		public void WriteFile()
		{
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Escribiendo el archivo"));

			//Obtengo el nombre del archivo normalizado como corresponde y el path.
			FileNameParser vFileNameParser = new FileNameParser();
			vFileNameParser.IsServer = false;
			string vOutPutString = string.Empty;
			// The output name is built from the module's application and parsed into the SOLBELOR form
			// before the path is chosen.
			vFileNameParser.RenameFileName(ref vOutPutString,FileName,Vcm.Application);
			vFileNameParser.SolbelorParse(vOutPutString);
			// After parsing, the name is marked as a signed file in short mode, and PathManager
			// with Rename set gives the outgoing signature path that WriteCurrentFile writes to.
			vFileNameParser.FileType = FileType.SignedFile;
			vFileNameParser.UseLongMode = false;
			vFileNameParser.IsSigned = true;
			PathManager vPathManager = new PathManager(vFileNameParser.ToString(), Vcm);
			vPathManager.Rename = true;
			WriteCurrentFile(vPathManager.ForOutSignature());
			UpdateTaskProgress(4);
			ChangeStateText(MessageType.Normal, TaskState, new Exception("Archivo firmado y cifrado"));

		}
		
		#endregion

		#region --> INITIALIZE

		public override void Start()
		{
			
			RegisterDisplayObject();
			try
			{
				UpdateTaskProgress(0,4);
				// One retry is used per call, though this task moves a failed file to errors on
				// its first exception without checking RetryCounter.
				RetryCounter--;
				if (!Vcm.IsRevoked)
				{
					_currentCert = GetCertificate(Vcm.SerialNumber);
					// Any false check in this chain skips the success block and ends with state
					// Error below, without moving the file to errors.
					if (IsValidCertificate(_currentCert))
					{
						ReadOriginalFile();
						if (IsValidFile())
						{
							// Signing runs on the content as read, before compression and
							// encryption.
							if (SignFile())
							{
								CompressFile();
								EncryptFile();
								WriteFile();
								Close();
								// Si todo salió bien copiamos el archivo al log
								CopyToLog(TaskType, Vcm);
								TaskState = TaskState.Done;
								return;
							}
						}
					}
				}
				else
					throw new Exception("El certificado se encuentra revocado.");
			}
			catch(TaskCanceledException)
			{
				// Cancellation is reported, then falls through to the Error state set at the end.
				ReportTaskCanceled();
			}

            catch (Exception vException)
            {
            	TaskState = TaskState.Error;
            	ChangeStateText(MessageType.Normal, TaskState, new Exception("Error en proceso de firma y cifrado del archivo"));
            	ChangeStateText(MessageType.Error, TaskState, vException);
				
			   // Unlike the download tasks, any exception moves the file to errors at once.
			   MoveToErrors(TaskType, Vcm);
			}

	      TaskState = TaskState.Error;
	      
	    }	
	    
	    #endregion
	    	    
		#region --> DISPOSE 
	    /// <summary>
	    /// Override of the base duplicity check, decided by CurrentFileHash against the list kept
	    /// by UpdateDesktopAppProcess.
	    /// </summary>
	    protected override void CheckSendFileDuplicity()
		{
			//Si esta en la lista de archivos recien firmados
			if (UpdateDesktopAppProcess.Singleton.HashExistInList(CurrentFileHash))
				ThrowErrorSendFileDuplicity();
		}
		/// <summary>
		/// Only clears the certificate reference.
		/// </summary>
		~SignTask()
	    {
	        _currentCert = null;
	    }
	    
	    #endregion //DISPOSE
	}
}
