namespace SOLBELOR.LoginClientManager
{
	#region Directivas

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.ServiceModel;
	using System.Reflection;
	using System.Net;
	using System.Runtime.InteropServices;
	using System.ServiceModel.Channels;
	using SOLBELOR.CommonLibrary;
	using SOLBELOR.DataLayer;
	using SOLBELOR.WCFErrorHandling;
	using SOLBELOR.LoginCommon;
	using SOLBELOR.WsClientLibrary.SolbelorExternalInterfaceClient;
	using SOLBELOR.RequestResponseManager;
	using LoginResult = SOLBELOR.CommonLibrary.LoginResult;

	#endregion

	/// <summary>
	/// <para>ModuleName: LoginClientManager</para>
	/// <para>Purpose: Nos permite monitor el estado de registro (login) con el web service</para>
	/// </summary>
	public class LoginClientManager
		: SingletonGeneric<LoginClientManager>
	{
		#region Variables Locales

		public const string NO_CONNECTION = "NC";

		/// <summary>Estado actual de la aplicación</summary>
		private ProcessAction _currentAppState;

		/// <summary>Login actual</summary>
		private LoginHeader _currentLogin;

		/// <summary>Estado actual de la conexión</summary>
		private bool _currentConnectionState;

		/// <summary>Respuesta del actual login</summary>
		private LoginResponse _currentResponse;

		/// <summary>Ùltimo estado de conexión</summary>
		private bool _lastConnectionState;

		/// <summary>Delegado para el evento _ConnectedStatus</summary>
		private GenericCallMethodDelegate<bool> _connectedStatus;

		/// <summary>
		/// velocidad de bajada
		/// </summary>
		private int _maxDownloadSpeed;

		/// <summary>
		/// velocidad de subida
		/// </summary>
		private int _maxUploadSpeed;

		/// <summary>
		/// Datos del buzon selccionado en la seleccion de buzon de la interfaz
		/// </summary>
		private InboxData _selectedInboxData;

		/// <summary>
		/// Lock al metodo login
		/// </summary>
		private object _loginLock;

		private string _currentURL;

		#endregion

		#region Propiedades Públicas

		/// <summary>
		/// Tamaño del archivo de prueba para la descarga/subida.
		/// </summary>
		private const int FILE_TEST_SIZE = 262144;

		/// <summary>
		/// ESTADO ACTUAL DE LA APLICACIÓN
		/// </summary>
		public ProcessAction CurrentAppState
		{
			get { return _currentAppState; }
			set { _currentAppState = value; }
		}

		/// <summary>
		/// ESTADO ACTUAL DE LA CONEXIÓN
		/// Con esta propiedad también elevamos el evento _ConnectedStatus
		/// </summary>
		public bool CurrentConnectionState
		{
			get
			{
				return _currentConnectionState;
			}
			set
			{
				bool vOldStatus = _currentConnectionState;
				_currentConnectionState = value;

				if (ConnectedStatus != null && vOldStatus != value)
					ConnectedStatus(value);
			}
		}

		/// <summary>
		/// RESPUESTA DEL ACTUAL LOGIN
		/// </summary>
		/// <remarks>
		/// SI NO EXISTE RESPUESTA, NI LOGIN ACTUAL NO HAY NECESIDAD DE PROBAR LA CONECTIVIDAD.
		/// BASTA CON MOSTRAR UNA INTERFAZ CON UN MENSAJE DE ADVERTENCIA INDICANDO QUE SE ESTA
		/// TRATANDO DE RECUPERAR LA CONECTIVIDAD CON EL SERVIDOR
		/// </remarks>
		public LoginResponse CurrentResponse
		{
			get { return _currentResponse; }
			set { _currentResponse = value; }
		}

		/// <summary>
		/// ÚLTIMO ESTADO DE CONEXIÓN
		/// </summary>
		public bool LastConnectionState
		{
			get { return _lastConnectionState; }
			set { _lastConnectionState = value; }
		}

		/// <summary>
		/// EVENTO QUE SE ACTIVA CUANDO HAY UN CAMBIO EN EL ESTADO DE CONEXIÓN.
		/// TODA INTERFAZ DEBE MANTENERSE SUSCRITO A ESTE EVENTO.
		/// </summary>
		/// <remarks>
		/// El primer evento que debe llegar a escucharse cuando la aplicación
		/// acaba de iniciar es un CONECTADO = VERDADERO
		/// </remarks>
		public GenericCallMethodDelegate<bool> ConnectedStatus
		{
			get { return _connectedStatus; }
			set { _connectedStatus = value; }
		}

		/// <summary>
		/// VELOCIDAD DE BAJADA
		/// </summary>
		public int MaxDownloadSpeed
		{
			get { return _maxDownloadSpeed; }
			set { _maxDownloadSpeed = value; }
		}

		/// <summary>
		/// VELOCIDAD DE SUBIDA
		/// </summary>
		public int MaxUploadSpeed
		{
			get { return _maxUploadSpeed; }
			set { _maxUploadSpeed = value; }
		}

		/// <summary>
		/// Datos del buzón seleccionado en la ventana de selección de buzón.
		/// </summary>
		public InboxData SelectedInboxData
		{
			get { return _selectedInboxData; }
			set { _selectedInboxData = value; }
		}

		/// <summary>
		/// URL ACTUAL
		/// </summary>
		public string CurrentURL
		{
			get { return _currentURL; }
			set { _currentURL = value; }
		}

		#endregion

		#region Constructors

		public LoginClientManager() { _loginLock = new Object(); }

		#endregion 


		#region Métodos Públicos

		/// <summary>
		/// Devuelve las aplicaciones del WebService
		/// </summary>
		/// <returns></returns>
		public TableApplicationVO[] GetApplications( Uri pUri, WebProxy pWebProxy )
		{
			GetApplicationsResponse vResponse = GetWcfInterface( pUri, pWebProxy, TransferMode.Buffered ).GetApplications(new GetApplicationsRequest());
			if (vResponse.IsError)
				throw new Exception(vResponse.ErrorDescription);
			
			return vResponse.ApplicationList.ToArray();
		}

		/// <summary>
		/// Gets the maximum bytes/sec that the attached service can generate to the client.
		/// </summary>
		/// <param name="clnt">proxy cliente</param>
		/// <returns>
		/// Returns the maximum download size
		/// </returns>
		private int GetDownloadSpeed( SolbelorExternalInterfaceClient clnt )
		{
			try
			{
				TestBandWidthRequest vrequest = new TestBandWidthRequest();
				vrequest.TestUpload = false;
				vrequest.DownloadFileSize = FILE_TEST_SIZE;

				System.Diagnostics.Stopwatch vstopwatch = System.Diagnostics.Stopwatch.StartNew();
				TestBandWidthResponse vresponse = clnt.TestBandWidth( vrequest );
				vstopwatch.Stop();

				int vsize = vresponse.DownloadData.Length;

				// Integer division runs first, so the rate is truncated to whole bytes per
				// millisecond before scaling. Example: 262144 bytes in 400 ms gives 655, then
				// 655000 bytes per second. A call finishing within the same millisecond makes the
				// divisor zero and ends up as the wrapped exception below.
				return (int)( vsize / vstopwatch.ElapsedMilliseconds ) * 1000;
			}
			catch ( System.Exception ex )
			{
				throw new System.Exception( "Ocurrió un error al calcular la velocidad de descarga.", ex );
			}
		}

		/// <summary>
		/// Gets the maximum bytes/sec that the attached service can accept from the client.
		/// </summary>
		/// <param name="clnt">proxy cliente</param>
		/// <returns>
		/// Returns the maximum upload size
		/// </returns>
		private int GetUploadSpeed( SolbelorExternalInterfaceClient clnt )
		{
			try
			{
				TestBandWidthRequest vrequest = new TestBandWidthRequest();
				vrequest.TestUpload = true;
				vrequest.UploadData = new byte[FILE_TEST_SIZE];

				// Llenamos de data aleatoria el arreglo
				Random vrandomNumber = new Random();
				vrandomNumber.NextBytes( vrequest.UploadData );

				System.Diagnostics.Stopwatch vstopwatch = System.Diagnostics.Stopwatch.StartNew();
				TestBandWidthResponse vresponse = clnt.TestBandWidth( vrequest );
				vstopwatch.Stop();

				int vsize = FILE_TEST_SIZE;

				// The rate uses the fixed size that was sent, not anything in the response. As
				// with the download, bytes per millisecond are truncated before multiplying by
				// 1000, and a zero elapsed time lands in the catch.
				return (int)( vsize / vstopwatch.ElapsedMilliseconds ) * 1000;
			}
			catch ( System.Exception ex )
			{
				throw new System.Exception( "Ocurrió un error al calcular la velocidad de envío.", ex );
			}
		}

		/// <summary>
		/// Creamos y devolvemos un cliente para el WebService
		/// </summary>
		/// <param name="pUri">URL del WebService</param>
		/// <param name="pProxy">Proxy de intermediación</param>
		/// <param name="pTransferMode">Modo de transferencia</param>
		/// <returns>Cliente para el WebService</returns>
		private SolbelorExternalInterfaceClient GetWcfInterface(
			Uri pUri,
			WebProxy pProxy,
			TransferMode pTransferMode )
		{
			TimeSpan timeout = new TimeSpan( 0, 1, 0 );
			TimeSpan longtimeout = new TimeSpan( 0, 10, 0 );
			bool useHTTPS = pUri.Scheme.Equals("https");

			// This sets the process-wide default proxy, so every later WebRequest in the
			// application uses it, not just this client. The transport below picks it up through
			// UseDefaultWebProxy.
			WebRequest.DefaultWebProxy = pProxy;

			// MTOM
			MtomMessageEncodingBindingElement vMtomMessageEncodingBindingElement = new MtomMessageEncodingBindingElement();

			// The encoder buffer, the array quota and the transport receive limits all use the
			// same value, so a 10487560-byte message fits every limit. Raising only one of them
			// still rejects larger messages at the other limits.
			vMtomMessageEncodingBindingElement.MaxBufferSize = 10487560;
			vMtomMessageEncodingBindingElement.MaxReadPoolSize = 10487560;

			vMtomMessageEncodingBindingElement.ReaderQuotas.MaxDepth = 32;
			vMtomMessageEncodingBindingElement.ReaderQuotas.MaxArrayLength = 10487560;
			vMtomMessageEncodingBindingElement.ReaderQuotas.MaxBytesPerRead = 8192;
			vMtomMessageEncodingBindingElement.ReaderQuotas.MaxNameTableCharCount = 16384;
			vMtomMessageEncodingBindingElement.ReaderQuotas.MaxStringContentLength = 8192;

			// HTTP / HTTPS
			HttpTransportBindingElement vHttpTransportBindingElement = useHTTPS
				? new HttpsTransportBindingElement()
				: new HttpTransportBindingElement();

			vHttpTransportBindingElement.UseDefaultWebProxy = true;
			vHttpTransportBindingElement.BypassProxyOnLocal = true;

			// Maneja bien la descarga de archivos
			vHttpTransportBindingElement.TransferMode = pTransferMode;
			vHttpTransportBindingElement.MaxReceivedMessageSize = 10487560;
			vHttpTransportBindingElement.MaxBufferSize = 10487560;
			vHttpTransportBindingElement.MaxBufferPoolSize = 524288;

			// Creamos el custom binding
			CustomBinding vCustomBinding = new CustomBinding( vMtomMessageEncodingBindingElement, vHttpTransportBindingElement );
			vCustomBinding.Name = "CustomBinding";
			vCustomBinding.CloseTimeout = timeout;
			vCustomBinding.OpenTimeout = timeout;
			// Open and close get one minute, while send and receive get ten minutes, leaving room
			// for large transfers.
			vCustomBinding.ReceiveTimeout = longtimeout;
			vCustomBinding.SendTimeout = longtimeout;

			return new SolbelorExternalInterfaceClient( vCustomBinding, new EndpointAddress( pUri ) );
		}

		/// <summary>
		/// Realiza la prueba de conexión con el web service seleccionado
		/// </summary>
		/// <returns>
		/// Si existe algún problema detalla el mensaje exacto del problema presentado (seguridad, no existe el host, servidor
		/// no disponible, etc)
		/// </returns>
		private SolbelorExternalInterfaceClient TestClientConnection( ref int pDownloadSpeed, ref int pUploadSpeed )
		{
			SolbelorExternalInterfaceClient vClient = null;
			Response vResponse = new Response();

			if ( _currentLogin != null )
			{
				try
				{
					// Creamos el cliente
					Uri vUri = new Uri( _currentLogin.WebServicePath );

					WebProxy vWebProxy;
					if (_currentLogin.UseProxy)
					{
						vWebProxy = new WebProxy(_currentLogin.Proxy.HTTPProxy, _currentLogin.Proxy.Port);
						vWebProxy.BypassProxyOnLocal = true;
						vWebProxy.UseDefaultCredentials = false;
						vWebProxy.Credentials = new NetworkCredential(_currentLogin.Proxy.User, _currentLogin.Proxy.Password, _currentLogin.Proxy.Domain);
					}
					else
					{
						vWebProxy = new WebProxy();
						vWebProxy.BypassProxyOnLocal = true;
					}

					// This client is streamed, unlike the buffered clients built elsewhere, and it
					// is used for the bandwidth test payloads.
					vClient = GetWcfInterface(vUri, vWebProxy, TransferMode.Streamed);
					// Realizamos la llamada
					vResponse = vClient.TestConnection( new Request() );
					// A service-side error in the connection test returns null without measuring
					// speed, and TestConnection reports that as Pending, not Failed.
					if ( vResponse.IsError )
						return null;

					vResponse = new Response();

					// Upload is measured before download on the same client. Both write into the
					// caller's ref variables, which TestConnection passes as the speed fields.
					pUploadSpeed = GetUploadSpeed( vClient );
					pDownloadSpeed = GetDownloadSpeed( vClient );

					return vClient;
				}
				catch ( EndpointNotFoundException ex )
				{
					vResponse.IsError = true;
					if ( ex.InnerException != null )
						if ( ex.InnerException.GetType() == typeof( WebException ) )
						{
							// When a WebException is the inner cause, the message is only filled
							// in for this one HRESULT. Any other code rethrows with an empty
							// message but keeps the inner exception.
							int vHR = Marshal.GetHRForException( ex.InnerException );
							String vMessage = String.Empty;
							switch ( vHR )
							{
								case -2146233079:
									vMessage = "No ha sido posible establecer comunicación con el webservice seleccionado.";
									break;
							}
							throw new Exception( vMessage, ex.InnerException );
						}

					throw new Exception( "No ha sido posible establecer comunicación con el webservice seleccionado.", ex );
				}
				catch ( TimeoutException ex )
				{
					vResponse.IsError = true;
					throw new Exception( "La prueba de conexión ha excedido el tiempo de espera.", ex );
				}
				catch ( CommunicationException ex )
				{
					vResponse.IsError = true;
					throw new Exception( "Ha ocurrido un error en la comunicación con el servidor.", ex );
				}
				catch ( Exception ex )
				{
					vResponse.IsError = true;
					throw new Exception( "Ocurrió un error al realizar la prueba de ancho de banda.", ex );
				}
			}
			else
				return vClient;
		}

		/// <summary>
		/// Realiza la comprobación del estado de la conexion con el webservice,
		/// es llamado solamente cuando se intenta conectarse con el webservice
		/// sin antes haberse registrado (CLASE SettingsForm)
		/// </summary>
		/// <param name="pLoginHeader">datos de conexión seleccionados en la interfaz</param>
		/// <returns>estado de la conexion</returns>
		public ConnectionStatus TestConnection( LoginHeader pLoginHeader )
		{
			_currentLogin = pLoginHeader;
			// Setting the state to false here raises ConnectedStatus if the previous state was
			// true, before any network call is made.
			CurrentConnectionState = false;
			ConnectionStatus vCurrentConStatus = ConnectionStatus.Failed;
			// Any exception from TestClientConnection propagates to the caller. Only a null
			// client, meaning no current login or a service-side error, maps to Pending.
			SolbelorExternalInterfaceClient vClient = TestClientConnection( ref _maxDownloadSpeed, ref _maxUploadSpeed );

			if ( vClient == null )
				vCurrentConStatus = ConnectionStatus.Pending;
			else
			{
				vCurrentConStatus = ConnectionStatus.Successful;

				// The measured speeds are copied onto the header only on success. On failure the
				// header keeps its previous values.
				pLoginHeader.UploadSpeed = _maxUploadSpeed;
				pLoginHeader.DownloadSpeed = _maxDownloadSpeed;
				
				vClient.Close();
				vClient = null;
			}

			return vCurrentConStatus;
		}

		/// <summary>
		/// Método encargado de fijar el ultimo estado de la conexion con el webservice
		/// </summary>
		/// <param name="pLastConnectionState">último estado de conexión</param>
		public void SetLastConnectionState( bool pLastConnectionState )
		{
			LastConnectionState = pLastConnectionState;
		}

		/// <summary>
		/// Método encargado de actualizar la propiedad que indica si esta o no conectado al webservice
		/// </summary>
		/// <param name="pConnected">conectado o no</param>
		public void SetConnectedStatus( bool pConnected )
		{
			CurrentConnectionState = pConnected;
		}
		
		public void SelectCurrentInboxData( LoginHeader pCurrentLogin )
		{
			if(CurrentResponse != null)
			{
				// This overwrites IdLogin and InboxList on the caller's header, so the header
				// reflects the latest login response.
				pCurrentLogin.IdLogin = CurrentResponse.IdLogin;

				List<TableInboxVO> vInboxs = new List<TableInboxVO>();
				foreach (InboxData i in CurrentResponse.InboxInfo)
				{
					vInboxs.Add(
						new TableInboxVO()
						{
							IdInbox = i.InboxId,
							IdApplication = i.applicationId,
							Inbox = i.InboxName,
							Vector = i.InboxVector,
							Key = i.InboxKey,
							Active = i.active
						}
					);
				}
				pCurrentLogin.InboxList = vInboxs;
				//Seleccionar el buzon actual para comuniccarnos con los servicios

				SelectedInboxData = CurrentResponse.InboxInfo.FirstOrDefault(i => i.InboxId == pCurrentLogin.IdInbox && i.active == true) 
								 	 ?? CurrentResponse.InboxInfo.FirstOrDefault(i => i.active == true);

				pCurrentLogin.IdInbox = SelectedInboxData.InboxId;
			}
		}

		/// <summary>
		/// bool to shut off the login thread after a successfull login or if the login form is closed
		/// </summary>
		private bool vDoLogin = true;

		/// <summary>
		/// Metodo que se subscribe al thread para seguir tratando de logear
		/// </summary>
		public bool Login(LoginHeader pLoginHeader)
		{
			// This locks on the singleton instance itself, so other code that locks on the same
			// instance is serialized with the login.
			lock( this )
			{
				vDoLogin = true;
				_currentLogin = pLoginHeader;
				return DoLogin();
			}
		}

        /// <summary>
        /// Método que realiza la autenticación contra el webservice
        /// </summary>
        public bool DoLogin() 
		{
            LoginRequest vRequest = new LoginRequest();
			vRequest.LoginName = _currentLogin.Login;
            vRequest.HashedPassword = _currentLogin.UserPasswordHashed;
			vRequest.Application = _currentLogin.Alias;
			
			LoginResponse vResponse = null;
			ISolbelorExternalInterface vClient = null;
			try
			{
				vClient = GetClient();
				if (vClient != null)
				{
                    vResponse = vClient.Login(vRequest);					
					// Only a successful result returns true. Any other result from the service
					// falls through the finally block, is stored as CurrentResponse, and returns
					// false.
					if (vResponse.LoginResult == LoginResult.Successful)
					{
						// The inbox request carries the header's IdLogin and IdInbox from before
						// this login. The new IdLogin is passed separately on the LoginRequest.
						ServiceCommonRequest vServReq = new ServiceCommonRequest()
						{
							IdLogin = _currentLogin.IdLogin,
							IdInbox = _currentLogin.IdInbox,
							ClientSeed = ClientSeedHelper.Singleton.ClientId
						};
						LoginResponse vInboxResponse = vClient.GetInbox(new LoginRequest() { IdLogin = vResponse.IdLogin, ServReq = vServReq });
                        // GetInbox is called a second time here, and only this call's InboxInfo is
                        // kept. The result of the line above is not used.
                        vResponse.InboxInfo = vClient.GetInbox(new LoginRequest() { IdLogin = vResponse.IdLogin, ServReq = vServReq }).InboxInfo;
						CurrentResponse = vResponse;
                        
                        //Selecciona el buzón actual en base al buzon predefinido en vCurrentLogin.IdInbox
						SelectCurrentInboxData(_currentLogin);
						return true;
					}
				}
				else
				{
					vResponse = new LoginResponse();
					vResponse.LoginResult = LoginResult.ConnectionFailed;
					vResponse.ErrorException = new Exception("No ha sido posible establecer conexión con el servidor.");
				}
			}
			catch (LoginException ex)
			{
				vResponse = new LoginResponse();
				vResponse.LoginResult = LoginResult.IncorrectLoginCredentials;				
				vResponse.IsError = true;
				vResponse.ErrorException = ex;
			}
			catch (TimeoutException ex)
			{
				vResponse = new LoginResponse();				
				vResponse.IsError = true;
				vResponse.LoginResult = LoginResult.OperationTimeout;				
				vResponse.ErrorException = ex;
			}
			catch (CommunicationException ex)
			{
                if (ex.InnerException != null && ex.InnerException.GetType() == typeof(System.ServiceModel.QuotaExceededException))
                {
                    vResponse = new LoginResponse();
                    vResponse.IsError = true;
                    vResponse.LoginResult = LoginResult.QuotaExceeded;
                    vResponse.ErrorException = ex;
                }
                else
                {
                    vResponse = new LoginResponse();
                    vResponse.IsError = true;
                    vResponse.LoginResult = LoginResult.Failed;
                    vResponse.ErrorException = ex;
                }
			}
			catch (Exception ex)
			{
				vResponse = new LoginResponse();
				vResponse.IsError = true;
				vResponse.LoginResult = LoginResult.Failed;				
				vResponse.ErrorException = ex;				
			}
			finally
			{
                vRequest.ExtensionData = null;
                vRequest = null;
				if (vClient != null)
				{
					if (((ICommunicationObject)vClient).State == CommunicationState.Faulted)
						((ICommunicationObject)vClient).Abort();
					else
						((ICommunicationObject)vClient).Close();
					vClient = null;
				}
			}			
			// Every failure path, including a null client, sets vResponse before this point, so
			// ErrorCode can be filled from the LoginResult name.
			CurrentResponse = vResponse;
			CurrentResponse.ErrorCode = vResponse.LoginResult.ToString();
			return false;
		}


		/// <summary>
		/// Metodo unico para llamar a los metodos del ws del solbelor
		/// </summary>
		/// <param name="methodName">nombre del metodo a llamar</param>
		/// <param name="req">request a enviar</param>
		/// <returns>response</returns>
		public Response CallWSVAN(string methodName, Request req )
		{
			Response vResponse = null;
			//si no estoy conectado
			ISolbelorExternalInterface vClient = GetClient();
			if (vClient == null)
			{
				// The channel is created only so reflection can find the method's return type and
				// build an error response of the type the caller expects. It requires this
				// endpoint name in the configuration file.
				ChannelFactory<ISolbelorExternalInterface> vCanalClnt = new ChannelFactory<ISolbelorExternalInterface>("WSHttpBinding_ISolbelorExternalInterface");
				vClient = vCanalClnt.CreateChannel();
				vResponse = (Response)Activator.CreateInstance(vClient.GetType().GetMethod(methodName).ReturnType);
				vResponse.IsError = true;
				vResponse.ErrorCode = NO_CONNECTION;
				vResponse.ErrorDescription = "Sin conexión con el web service.";
				vResponse.ErrorException = new Exception(vResponse.ErrorDescription);
				((ICommunicationObject)vClient).Close();
				return vResponse;
			}

			try
			{
				MethodInfo vMethodInfos = vClient.GetType().GetMethod(methodName);

				// Once the application state is Close, no call reaches the service, and each call
				// gets a typed NO_CONNECTION response.
				if (CurrentAppState == ProcessAction.Close)
				{
					vResponse = (Response)Activator.CreateInstance(vMethodInfos.ReturnType);
					vResponse.IsError = true;
					vResponse.ErrorCode = NO_CONNECTION;
					vResponse.ErrorDescription = "La aplicación no se encuentra en ejecución";
					vResponse.ErrorException = new Exception(vResponse.ErrorDescription);
					return vResponse;
				}

				// A ServReq supplied by the caller keeps its own login and inbox ids. ClientSeed
				// is always overwritten with this client's id.
				if (req.ServReq == null)
				{
					req.ServReq = new ServiceCommonRequest();
					req.ServReq.IdInbox = _currentLogin.IdInbox;
					req.ServReq.IdLogin = _currentLogin.IdLogin;
				}
				req.ServReq.ClientSeed = ClientSeedHelper.Singleton.ClientId;

				// Reflection wraps service exceptions in TargetInvocationException, which is why
				// the catch looks at InnerException.
				vResponse = (Response)vMethodInfos.Invoke(vClient, new object[] { req });
			}
			catch (Exception ex)
			{
				// Session errors are rethrown unwrapped so callers can react to an expired
				// session. Every other failure becomes a NO_CONNECTION response.
				if (ex.InnerException != null)
					if (typeof(SessionException).IsAssignableFrom(ex.InnerException.GetType()))
						throw (SessionException)ex.InnerException;
			
				vResponse = (Response)Activator.CreateInstance(vClient.GetType().GetMethod(methodName).ReturnType);
				vResponse.IsError = true;
				vResponse.ErrorCode = NO_CONNECTION;
				vResponse.ErrorDescription = "Sin conexión";
				vResponse.ErrorException = new LoginException("Ha ocurrido un error al conectarse con el web service.", ex);
			}
			finally
			{
				if (((ICommunicationObject)vClient).State == CommunicationState.Faulted)
					((ICommunicationObject)vClient).Abort();
				else
					((ICommunicationObject)vClient).Close();
			}

			return vResponse;
		}

		/// <summary>
		/// Metodo que me crea la conexion con el webservice para despues acceder a el
		/// </summary>
		/// <returns>cliente del webservice, o null si no hay login actual</returns>
		public ISolbelorExternalInterface GetClient()
		{
			SolbelorExternalInterfaceClient vClient = null;

			if (_currentLogin != null)
			{
				// Creamos el cliente
				Uri vUri = new Uri(_currentLogin.WebServicePath);

				WebProxy vWebProxy;
				if (_currentLogin.UseProxy)
				{
					vWebProxy = new WebProxy(_currentLogin.Proxy.HTTPProxy, _currentLogin.Proxy.Port);
					vWebProxy.BypassProxyOnLocal = true;
					vWebProxy.UseDefaultCredentials = false;
					vWebProxy.Credentials = new NetworkCredential(_currentLogin.Proxy.User, _currentLogin.Proxy.Password, _currentLogin.Proxy.Domain);
				}
				else
				{
					vWebProxy = new WebProxy();
					vWebProxy.BypassProxyOnLocal = true;
				}

                //Creamos el cliente
				vClient = GetWcfInterface(vUri, vWebProxy, TransferMode.Buffered);

				//Generamos una excepcion interceptando
				vClient.Endpoint.Behaviors.Add( new ExceptionMarshallingBehavior() );
			}
			return vClient;
		}

		/// <summary>
		/// Método que se encarga de deshabilitar la agenda en el webservice
		/// </summary>
		public void Logout()
		{
			// Logout is sent only while connected. The local state is reset in every case, and the
			// state change raises ConnectedStatus if the state was true.
			if (_currentLogin != null && _currentConnectionState)
				CallWSVAN("Logout", new LogoutRequest());
			
			LastConnectionState = false;
			CurrentConnectionState = false;
			CurrentAppState = ProcessAction.Login;
		}

		/// <summary>
		/// Obtiene la versión del web service seleccionado
		/// </summary>
		public string CheckVersion( Uri pUri, WebProxy pWebProxy, string installerFileName )
		{
			CheckVersionRequest vRequest = new CheckVersionRequest();
			vRequest.InstallerFileName = installerFileName;
			CheckVersionResponse vResponse = GetWcfInterface( pUri,pWebProxy, TransferMode.Buffered ).CheckVersion( vRequest );
			if (vResponse.IsError)
				throw new Exception(vResponse.ErrorDescription);

			return vResponse.Version;
		}

		/// <summary>
		/// Simplemente verifica que exista comunicacion con el web service
		/// </summary>
		/// <param name="pUri">uri web service</param>
		/// <param name="pWebProxy">credenciales del proxy</param>
		/// <param name="installerFileName">instalador</param>
		/// <returns></returns>
		public Response CheckWebService(Uri pUri, WebProxy pWebProxy, string installerFileName)
		{
			// This client is never closed here, and the raw service response is returned without
			// checking IsError.
			return GetWcfInterface(pUri, pWebProxy, TransferMode.Buffered).TestConnection(new Request());
		}
		#endregion

		#region Métodos Privados
        #endregion
    }
}
