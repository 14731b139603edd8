/*
 * Wraps SQL Server stored procedures for four tables (module parameters, module file extensions,
 * download requests and download statuses) as methods of the singleton Database partial class.
 * Most methods open their own SqlConnection from _connectionString and build a StoredProcedure
 * command whose parameters are bound by @ name. They then run it with ExecuteNonQuery,
 * ExecuteScalar, a SqlDataReader or a SqlDataAdapter, and dispose the connection when they return
 * or throw. Reader-based methods copy columns by ordinal into VO objects, and adapter-based
 * methods return disconnected DataSet or DataTable copies. The "Table Interface" overloads take a
 * VO, pass its fields to the parameter-based method, and copy generated ids back where one is
 * produced. usp_DownloadRequest_Get instead runs on the shared _commonCN, so callers must open
 * that connection before calling it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataLayer.DataTypes;

namespace SOLBELOR.DataLayer
{
	public partial class Database : SingletonGeneric<Database>
	{
		//Table [ModuleParameter] ********************************************************************************************************
		#region [TableModuleParameter]
		//Start Nuevo Function usp_TableModuleParameter En MODE DataBase 5
		public void usp_ModuleParameter_Insert(int idModule, int idParameter, String value, String valueServer, DateTime registeredDate)
		{
			// The connection is created outside the try so the finally can dispose it on every
			// path. If Open or the procedure throws, the connection is released and the exception
			// reaches the caller unchanged, with nothing retried.
			SqlConnection cn = new SqlConnection(_connectionString);
			try
			{
				SqlCommand cmd;
				cn.Open();
				// The command text is just the procedure name. Because CommandType.StoredProcedure
				// is set next, ADO.NET calls the procedure by name and matches each parameter
				// added below by its @ name rather than by position, so every name must match a
				// parameter the procedure declares.
				cmd = new SqlCommand ("usp_ModuleParameter_Insert", cn);
				cmd.CommandType = CommandType.StoredProcedure  ;
				// AddWithValue infers the SQL type from the .NET type of the value. Here an int
				// becomes an int parameter, a String becomes an nvarchar parameter and a DateTime
				// becomes a datetime parameter.
				cmd.Parameters.AddWithValue( "@IdModule",idModule );
				cmd.Parameters.AddWithValue( "@IdParameter",idParameter );
				cmd.Parameters.AddWithValue("@Value",value);
				cmd.Parameters.AddWithValue("@ValueServer",valueServer);
				cmd.Parameters.AddWithValue( "@RegisteredDate", registeredDate );
				
				// ExecuteNonQuery discards any rows the procedure selects and the method returns
				// nothing, so the caller gets no key or row count back from this insert.
				cmd.ExecuteNonQuery ();
			}
			finally
			{
				cn.Dispose();	
			}
		}
		//Start Nuevo Function usp_TableModuleParameter En MODE DataBase 5
		public void usp_ModuleParameter_Delete(int idModule)
		{
			// Only the module id is sent, so this delete is keyed by module alone and not by the
			// module and parameter pair. Which rows go is decided by the procedure.
			SqlConnection cn = new SqlConnection(_connectionString);
			try
			{
				SqlCommand cmd;
				cn.Open();
				cmd = new SqlCommand ("usp_ModuleParameter_Delete", cn);
				cmd.CommandType = CommandType.StoredProcedure  ;
				cmd.Parameters.AddWithValue( "@IdModule",idModule );
				cmd.ExecuteNonQuery ();
			}
			finally
			{
				cn.Dispose();	
			}
		}

		//Start Nuevo Function usp_TableModuleParameter En MODE DataBase 5
		public void usp_ModuleParameter_Update(int idModule, int idParameter, String Value, String  ValueServer ,  DateTime registeredDate)
		{
			// The module and parameter ids and the new values are all sent in one call. How the
			// procedure uses the ids to find the row is not visible here.
			SqlConnection cn = new SqlConnection(_connectionString);
			try
			{
				SqlCommand cmd;
				cn.Open();
				cmd = new SqlCommand ("usp_ModuleParameter_Update", cn);
				cmd.CommandType = CommandType.StoredProcedure  ;
				cmd.Parameters.AddWithValue( "@IdModule",idModule );
				cmd.Parameters.AddWithValue( "@IdParameter",idParameter );
				cmd.Parameters.AddWithValue( "@Value",Value );
				cmd.Parameters.AddWithValue( "@ValueServer",ValueServer );
				cmd.Parameters.AddWithValue( "@RegisteredDate", registeredDate );
				cmd.ExecuteNonQuery ();
			}
			finally
			{
				cn.Dispose();	
			}
		}
		//End Nuevo Function usp_TableModuleParameter En MODE DataBase 5
		//Start Nuevo Function usp_TableModuleParameter En MODE DataBase 10 
		/// <summary>
		/// This method use when Dataset is required.
		/// </summary>
		public DataSet usp_ModuleParameter_SelectDS()
		{
			// The DataSet is created before the try so it can still be returned after the
			// connection is disposed. Fill copies every result set the procedure returns into
			// tables named Table, Table1 and so on, and the copied data stays usable after the
			// connection is gone.
			DataSet result = new DataSet();
			SqlConnection myConnection = new SqlConnection(_connectionString);
			try
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_ModuleParameter_Select",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				SqlDataAdapter myDataAdapter = new SqlDataAdapter();
				myDataAdapter.SelectCommand = myCommand;
				// The connection is already open, so Fill leaves it open after loading. The
				// finally block is what closes it.
				myDataAdapter.Fill(result);
			}
			finally
			{
				myConnection.Dispose();
			}
			
			return result; 
		}
		/// <summary>
		/// Returns the same rows as usp_ModuleParameter_SelectDS, streamed through a reader into
		/// TableModuleParameterVO objects. Only IdModule, IdParameter and RegisteredDate are
		/// copied, so this method leaves Value and ValueServer unset on each object. If the
		/// procedure returns no rows, the result is an empty list.
		/// </summary>
		public ArrayList usp_ModuleParameter_Select()
		{
			ArrayList list = new ArrayList();
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_ModuleParameter_Select",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				SqlDataReader result=myCommand.ExecuteReader();
				// Ordinals are looked up once before the loop so each row is then read by index.
				// GetOrdinal throws IndexOutOfRangeException if the result set has no column of
				// that name, even when there are no rows.
				int colIdModule = result.GetOrdinal("IdModule");
				int colIdParameter = result.GetOrdinal("IdParameter");
				int colRegisteredDate = result.GetOrdinal("RegisteredDate");
				
				while(result.Read())
				{
					TableModuleParameterVO tableModuleParameterVO= new TableModuleParameterVO();
					// The typed getters throw on a DBNull column value, so these three columns
					// must be non-null in every returned row.
					tableModuleParameterVO.IdModule=result.GetInt32(colIdModule);
					tableModuleParameterVO.IdParameter=result.GetInt32(colIdParameter);
					tableModuleParameterVO.RegisteredDate=result.GetDateTime(colRegisteredDate);
					list.Add(tableModuleParameterVO);
				}
			}
			// The ArrayList is untyped, so callers must cast each element back to
			// TableModuleParameterVO.
			return list; 
	   }
		//End Nuevo Function usp_TableModuleParameter En MODE DataBase 10
		//Start Nuevo Function usp_TableModuleParameter En MODE DataBase 11
		public DataSet usp_Parameter_SelectDSByModule(int idModule)
		{
			// Works the same way as usp_ModuleParameter_SelectDS but calls
			// usp_Parameter_SelectByModule with the module id as its single filter. Each call gets
			// its own connection.
			DataSet result = new DataSet();
			SqlConnection myConnection = new SqlConnection(_connectionString);
			try
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_Parameter_SelectByModule",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				myCommand.Parameters.AddWithValue("@IdModule",idModule);
				SqlDataAdapter myDataAdapter = new SqlDataAdapter();
				myDataAdapter.SelectCommand = myCommand;
				myDataAdapter.Fill(result);
			}
			finally
			{
				myConnection.Dispose();
			}
				
			return result; 
		}
		//End Nuevo Function usp_TableModuleParameter En MODE DataBase 11
		//Start Nuevo Function usp_TableModuleParameter En MODE DataBase 13 
		public TableModuleParameterVO usp_ModuleParameter_Get(int idModule, int idParameter)
		{
			// Only the first row the procedure returns is used. The method returns null when there
			// is no row, so callers must check for null before using the result.
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_ModuleParameter_Get",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				myCommand.Parameters.AddWithValue("@IdModule",idModule);
				myCommand.Parameters.AddWithValue("@IdParameter",idParameter);
				SqlDataReader result=myCommand.ExecuteReader();
				if (result.Read())
				{
					// Here the ordinals are looked up after Read succeeds, so an empty result
					// returns null without checking the column names. As in the list version,
					// Value and ValueServer are not read.
					int colIdModule = result.GetOrdinal("IdModule");
					int colIdParameter = result.GetOrdinal("IdParameter");
					int colRegisteredDate = result.GetOrdinal("RegisteredDate");
					TableModuleParameterVO tableModuleParameterVO= new TableModuleParameterVO();
					tableModuleParameterVO.IdModule=result.GetInt32(colIdModule);
					tableModuleParameterVO.IdParameter=result.GetInt32(colIdParameter);
					tableModuleParameterVO.RegisteredDate=result.GetDateTime(colRegisteredDate);
					return tableModuleParameterVO;
				}
				else
					return null;
			}
		}
		#endregion
		#region Table Interface 
		
		public TableModuleParameterVO usp_ModuleParameter_Insert(TableModuleParameterVO data)
		{
			// The insert produces no generated key, so the same VO instance is returned unchanged.
			usp_ModuleParameter_Insert(data.IdModule, data.IdParameter, data.Value, data.ValueServer, data.RegisteredDate);
			return data;
		}
		
		public void usp_ModuleParameter_Delete(TableModuleParameterVO data)
		{
			// Only IdModule is taken from the VO. This forwards to the module-only delete.
			usp_ModuleParameter_Delete(data.IdModule);
		}
		
		public void usp_ModuleParameter_Update(TableModuleParameterVO data)
		{
			usp_ModuleParameter_Update(data.IdModule, data.IdParameter, data.Value, data.ValueServer, data.RegisteredDate);
		}
		
		public TableModuleParameterVO usp_ModuleParameter_Get(TableModuleParameterVO data)
		{
			// Returns a new VO built from the database row, not the argument, or null when no row
			// matches.
			return usp_ModuleParameter_Get(data.IdModule, data.IdParameter);
		}

		#endregion Table Interface     
		
		//Table [ModuleFileExtension] ********************************************************************************************************
		#region [TableModuleFileExtension]
		//Start Nuevo Function usp_TableModuleFileExtension En MODE DataBase 5
		public int usp_ModuleFileExtension_Insert(int idModule, int idFileExtension, bool Active)
		{
			// Returns the first column of the first row the procedure selects. Convert.ToInt32
			// turns a null result (no row at all) into 0 and throws InvalidCastException on a
			// DBNull value.
			SqlConnection cn = new SqlConnection(_connectionString);
			try
			{
				SqlCommand cmd;
				cn.Open();
				cmd = new SqlCommand ("usp_ModuleFileExtension_Insert", cn);
				cmd.CommandType = CommandType.StoredProcedure  ;
				cmd.Parameters.AddWithValue( "@IdModule",idModule );
				cmd.Parameters.AddWithValue( "@IdFileExtension",idFileExtension );
				cmd.Parameters.AddWithValue( "@Active",Active );
				// Returning from inside the try still runs the finally block, so the connection is
				// disposed after the scalar is converted.
				return Convert.ToInt32(cmd.ExecuteScalar ());
			}
			finally
			{
				cn.Dispose();	
			}
		}
		//End Nuevo Function usp_TableModuleFileExtension En MODE DataBase 5
		
		//Start Nuevo Function usp_TableModuleFileExtension En MODE DataBase 5
		public void usp_ModuleFileExtension_Delete(int idModule,int idFileExtension)
		{
			// The link is identified by both the module id and the file extension id.
			SqlConnection cn = new SqlConnection(_connectionString);
			try
			{
				SqlCommand cmd;
				cn.Open();
				cmd = new SqlCommand ("usp_ModuleFileExtension_Delete", cn);
				cmd.CommandType = CommandType.StoredProcedure  ;
				cmd.Parameters.AddWithValue( "@IdModule",idModule );
				cmd.Parameters.AddWithValue( "@IdFileExtension",idFileExtension );
				cmd.ExecuteNonQuery ();
			}
			finally
			{
				cn.Dispose();	
			}
		}

		//Start Nuevo Function usp_TableModuleFileExtension En MODE DataBase 5
		public int usp_ModuleFileExtension_Update(int idModule, int idFileExtension, int idNewModule, int idNewFileExtension, bool Active)
		{
			// Both the current key pair (@IdModule, @IdFileExtension) and the replacement pair
			// (@IdNewModule, @IdNewFileExtension) are sent together with the Active flag. The int
			// result is produced the same way as in the insert: 0 when no row is selected and an
			// exception on DBNull.
			SqlConnection cn = new SqlConnection(_connectionString);
			try
			{
				SqlCommand cmd;
				cn.Open();
				cmd = new SqlCommand ("usp_ModuleFileExtension_Update", cn);
				cmd.CommandType = CommandType.StoredProcedure  ;
				cmd.Parameters.AddWithValue( "@IdModule",idModule );
				cmd.Parameters.AddWithValue( "@IdFileExtension",idFileExtension );
				cmd.Parameters.AddWithValue( "@IdNewModule",idNewModule );
				cmd.Parameters.AddWithValue( "@IdNewFileExtension",idNewFileExtension );
				cmd.Parameters.AddWithValue( "@Active",Active );
				return Convert.ToInt32(cmd.ExecuteScalar());
			}
			finally
			{
				cn.Dispose();	
			}
		}
		
		//Start Nuevo Function usp_TableModuleFileExtension En MODE DataBase 10 
		/// <summary>
		/// This method use when Dataset is required.
		/// </summary>
		public DataSet usp_ModuleFileExtension_SelectDS()
		{
			// Same disconnected DataSet pattern as the other SelectDS methods, over the unfiltered
			// link list.
			DataSet result = new DataSet();
			SqlConnection myConnection = new SqlConnection(_connectionString);
			try
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_ModuleFileExtension_Select",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				SqlDataAdapter myDataAdapter = new SqlDataAdapter();
				myDataAdapter.SelectCommand = myCommand;
				myDataAdapter.Fill(result);
			}
			finally
			{
				myConnection.Dispose();
			}
			
			return result; 
		}

		/// <summary>
		/// Filters the module and file extension rows by configuration id. The DataSet is returned
		/// after the finally block has disposed the connection.
		/// </summary>
		public DataSet usp_ModuleFileExtension_SelectByConfig(int IdConfiguration)
		{
			DataSet result = new DataSet();
			SqlConnection myConnection = new SqlConnection(_connectionString);
			try
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_ModuleFileExtension_SelectByConfig",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				myCommand.Parameters.AddWithValue("@IdConfiguration",IdConfiguration);
				SqlDataAdapter myDataAdapter = new SqlDataAdapter();
				myDataAdapter.SelectCommand = myCommand;
				myDataAdapter.Fill(result);
			}
			finally
			{
				myConnection.Dispose();
			}
			
			return result; 
		}
		
		
		/// <summary>
		/// Copies IdModule, IdFileExtension and RegisteredDate into each VO. The Active flag passed
		/// to insert and update is not read back here.
		/// </summary>
		public ArrayList usp_ModuleFileExtension_Select()
		{
			ArrayList list = new ArrayList();
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_ModuleFileExtension_Select",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				SqlDataReader result=myCommand.ExecuteReader();
				int colIdModule = result.GetOrdinal("IdModule");
				int colIdFileExtension = result.GetOrdinal("IdFileExtension");
				int colRegisteredDate = result.GetOrdinal("RegisteredDate");
				
				while(result.Read())
				{
					TableModuleFileExtensionVO tableModuleFileExtensionVO= new TableModuleFileExtensionVO();
					tableModuleFileExtensionVO.IdModule=result.GetInt32(colIdModule);
					tableModuleFileExtensionVO.IdFileExtension=result.GetInt32(colIdFileExtension);
					tableModuleFileExtensionVO.RegisteredDate=result.GetDateTime(colRegisteredDate);
					list.Add(tableModuleFileExtensionVO);
				}
			}
			return list; 
	   }
		//End Nuevo Function usp_TableModuleFileExtension En MODE DataBase 10
		//Start Nuevo Function usp_TableModuleFileExtension En MODE DataBase 13 
		public TableModuleFileExtensionVO usp_ModuleFileExtension_Get(int idFileExtension, int IdApplication)
		{
			// The filter pair here is a file extension id and an application id, not a module id.
			// Only IdFileExtension and IdModule are read from the first row, and null is returned
			// when there is no row.
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_ModuleFileExtension_Get",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				myCommand.Parameters.AddWithValue("@IdFileExtension",idFileExtension);
				myCommand.Parameters.AddWithValue("@IdApplication",IdApplication);
				SqlDataReader result=myCommand.ExecuteReader();
				if (result.Read())
				{
					int colIdFileExtension = result.GetOrdinal("IdFileExtension");
					int colIdModule = result.GetOrdinal("IdModule");
					TableModuleFileExtensionVO tableModuleFileExtensionVO= new TableModuleFileExtensionVO();
					tableModuleFileExtensionVO.IdFileExtension=result.GetInt32(colIdFileExtension);
					tableModuleFileExtensionVO.IdModule=result.GetInt32(colIdModule);
					return tableModuleFileExtensionVO;
				}
				else
					return null;
			}
		}
		//Start Nuevo Function usp_TableModuleFileExtension En MODE DataBase 13 
		public string usp_ModuleFileExtension_GetByModuleFileExtension(int IdModule, int IdFileExtension)
		{
			// Returns the procedure's first scalar value as a string. Convert.ToString gives the
			// same result for a missing row (null) and a DBNull value, so callers cannot tell
			// those two cases apart.
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_ModuleFileExtension_GetByModuleFileExtension",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				// The parameters are added in a different order from the method's arguments. This
				// has no effect, because stored-procedure parameters are matched by name.
				myCommand.Parameters.AddWithValue("@IdFileExtension",IdFileExtension);
				myCommand.Parameters.AddWithValue("@IdModule",IdModule);
				return Convert.ToString(myCommand.ExecuteScalar());
			}
		}
		#endregion
		#region Table Interface 
		
		public void usp_ModuleFileExtension_Delete(TableModuleFileExtensionVO data)
		{
			// Deletes by the VO's IdModule and IdFileExtension pair.
			usp_ModuleFileExtension_Delete(data.IdModule, data.IdFileExtension);
		}
		
		public TableModuleFileExtensionVO usp_ModuleFileExtension_Get(TableModuleFileExtensionVO data)
		{
			// The VO's IdConfiguration is the value that reaches the procedure as @IdApplication,
			// through the positional Get overload.
			return usp_ModuleFileExtension_Get(data.IdFileExtension, data.IdConfiguration);
		}

		#endregion Table Interface     
		//Table [DownloadRequest] ********************************************************************************************************
		#region [TableDownloadRequest]
		//Start Nuevo Function usp_TableDownloadRequest En MODE DataBase 5
		public int usp_DownloadRequest_Insert(out int IdDownloadRequest,Guid IdFileHeader, int IdLogin, string module, string application, int IdDownloadStatus, int IdAppServer, char RequestType, int pIdInboxTo)
		{
			#region Cuerpo del Metodo
			// val is assigned from the scalar before every normal return. If execution throws, the
			// method exits with the exception instead of returning -1.
			int val ;
			val = -1;
			
			using(SqlConnection cn = new SqlConnection(_connectionString))
			{
				cn.Open();
				SqlCommand cmd;
				cmd = new SqlCommand ("usp_DownloadRequest_Insert", cn);
				cmd.CommandType = CommandType.StoredProcedure;
				// The output parameter is first added with a placeholder value, then given
				// SqlDbType.Int and Output direction. After that, only the value the server writes
				// back matters.
				cmd.Parameters.AddWithValue("@IdDownloadRequest",typeof(int));
				cmd.Parameters["@IdDownloadRequest"].SqlDbType = SqlDbType.Int ;
				cmd.Parameters["@IdDownloadRequest"].Direction = ParameterDirection.Output;
				cmd.Parameters.AddWithValue( "@IdFileHeader",IdFileHeader );
				cmd.Parameters.AddWithValue( "@Module",module );
				cmd.Parameters.AddWithValue( "@Application",application );
				cmd.Parameters.AddWithValue( "@IdLogin",IdLogin );
				// The status argument is bound to the procedure's @IdFileStatus parameter.
				cmd.Parameters.AddWithValue( "@IdFileStatus",IdDownloadStatus );
				cmd.Parameters.AddWithValue( "@RequestType",RequestType );
				cmd.Parameters.AddWithValue( "@IdInboxTo",pIdInboxTo );
				// The unboxing cast requires the procedure to select a row whose first column is
				// an int. A null result (no row) or a DBNull value makes the cast throw before the
				// output id is read.
				val = (int)cmd.ExecuteScalar ();
				
				// ExecuteScalar has already consumed the results, so the output value is available
				// here. The cast throws if the procedure leaves it NULL. The out argument is
				// assigned only on this success path.
				IdDownloadRequest = (int)cmd.Parameters["@IdDownloadRequest"].Value;
			}
			// The returned int is the procedure's selected scalar. The new request id is returned
			// separately through the out argument.
			return val;
			#endregion
		}
		//End Nuevo Function usp_TableDownloadRequest En MODE DataBase 5
		//Start Nuevo Function usp_TableDownloadRequest En MODE DataBase 5
		public void usp_DownloadRequest_Delete(Guid IdFileHeader, int IdLogin)
		{
			// The using block disposes the connection whether or not the procedure throws. Rows
			// are identified by the file header Guid and the login id.
			using(SqlConnection cn = new SqlConnection(_connectionString))
			{
				cn.Open();
				SqlCommand cmd;
				cmd = new SqlCommand ("usp_DownloadRequest_Delete", cn);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@IdFileHeader", IdFileHeader);
				cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
				cmd.ExecuteNonQuery();
		   }
		}
		//End Nuevo Function usp_TableDownloadRequest En MODE DataBase 5
		//Start Nuevo Function usp_TableDownloadRequest En MODE DataBase 5
		public void usp_DownloadRequest_Update(Guid IdFileHeader, int IdLogin, int IdDownloadStatus, int IdSolbelorServer, int Retry, char RequestType, string BlockSize, DateTime StartTime, DateTime RegisteredDate)
		{
			// Every column of the request is sent in one call, with the file header and login
			// identifying it. Update therefore needs a fully populated set of values, not just the
			// fields that changed.
			using(SqlConnection cn = new SqlConnection(_connectionString))
			{
				cn.Open();
				SqlCommand cmd;
				cmd = new SqlCommand ("usp_DownloadRequest_Update", cn);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@IdFileHeader", IdFileHeader);
				cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
				cmd.Parameters.AddWithValue("@IdDownloadStatus", IdDownloadStatus);
				cmd.Parameters.AddWithValue("@IdSolbelorServer", IdSolbelorServer);
				cmd.Parameters.AddWithValue("@Retry", Retry);
				cmd.Parameters.AddWithValue("@RequestType", RequestType);
				cmd.Parameters.AddWithValue("@BlockSize", BlockSize);
				cmd.Parameters.AddWithValue("@StartTime", StartTime);
				cmd.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);
				cmd.ExecuteNonQuery();

		   }
		}
		//End Nuevo Function usp_TableDownloadRequest En MODE DataBase 5
		//Start Nuevo Function usp_TableDownloadRequest En MODE DataBase 10 
		/// <summary>
		/// This method use when Dataset is required.
		/// </summary>
		public DataSet usp_DownloadRequest_SelectDS()
		{
			// The DataSet is returned from inside the using block. The connection is disposed
			// after the return value is taken, and the filled data stays valid.
			DataSet result = new DataSet();
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_DownloadRequest_Select",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				SqlDataAdapter myDataAdapter = new SqlDataAdapter();
				myDataAdapter.SelectCommand = myCommand;
				myDataAdapter.Fill(result);
				return result; 
			}
		}
		/// <summary>
		/// Get the file headers ready for Download
		/// </summary>
		public DataTable usp_DownloadRequest_SelectForDownloaded(int idLogin, FileStatus idFileStatus, RequestType requestType, int pidInbox, int pFilesToDownload)
		{
			// The DataTable is given the name DownloadRequest and filled directly, so callers
			// receive a single table rather than a DataSet.
			DataTable DownloadRequestTable = new DataTable("DownloadRequest") ;
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_DownloadRequest_SelectForDownloaded", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				myCommand.Parameters.AddWithValue("@pIdLogin", idLogin);
				// Passing DBNull.Value sends these parameters explicitly as SQL NULL, so
				// Application and Module are left unfiltered by this caller.
				myCommand.Parameters.AddWithValue("@Application", System.DBNull.Value);
				myCommand.Parameters.AddWithValue("@Module", System.DBNull.Value);
				// AddWithValue binds an enum as its underlying integer type, so the procedure
				// receives the numeric file status.
				myCommand.Parameters.AddWithValue("@pIdFileStatus", idFileStatus);
				// Casting the enum to char sends the character whose code equals the enum's value.
				// For example, a member with value 65 is sent as 'A'.
				myCommand.Parameters.AddWithValue("@pRequestType", (char)requestType);
				myCommand.Parameters.AddWithValue("@pIdInbox", pidInbox);
				// The requested file count is passed through as is. Any row limit is applied
				// inside the procedure.
				myCommand.Parameters.AddWithValue("@pFilesToDownload", pFilesToDownload);

				SqlDataAdapter myDataAdapter = new SqlDataAdapter();
				myDataAdapter.SelectCommand = myCommand;
				myDataAdapter.Fill(DownloadRequestTable);
			}
			return DownloadRequestTable; 
		}
		//End Nuevo Function usp_TableDownloadRequest En MODE DataBase 10
		//Start Nuevo Function usp_TableDownloadRequest En MODE DataBase 10 
		public ArrayList usp_DownloadRequest_Select()
		{
			// Streams every download request row into a TableDownloadRequestVO. The
			// IdSolbelorServer column is stored in the IdAppServer property, so the column and
			// property names differ.
			ArrayList list = new ArrayList();
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_DownloadRequest_Select",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				SqlDataReader result=myCommand.ExecuteReader();
				// All nine ordinals are resolved once before the loop. A missing column throws
				// even when the result is empty.
				int colIdFileHeader = result.GetOrdinal("IdFileHeader");
				int colIdLogin = result.GetOrdinal("IdLogin");
				int colIdDownloadStatus = result.GetOrdinal("IdDownloadStatus");
				int colIdSolbelorServer = result.GetOrdinal("IdSolbelorServer");
				int colRetry = result.GetOrdinal("Retry");
				int colRequestType = result.GetOrdinal("RequestType");
				int colBlockSize = result.GetOrdinal("BlockSize");
				int colStartTime = result.GetOrdinal("StartTime");
				int colRegisteredDate = result.GetOrdinal("RegisteredDate");
				
				while(result.Read())
				{
					TableDownloadRequestVO tableDownloadRequestVO= new TableDownloadRequestVO();
					tableDownloadRequestVO.IdFileHeader=result.GetGuid(colIdFileHeader);
					tableDownloadRequestVO.IdLogin=result.GetInt32(colIdLogin);
					tableDownloadRequestVO.IdDownloadStatus=result.GetInt32(colIdDownloadStatus);
					tableDownloadRequestVO.IdAppServer=result.GetInt32(colIdSolbelorServer);
					tableDownloadRequestVO.Retry=result.GetInt32(colRetry);
					tableDownloadRequestVO.RequestType=result.GetChar(colRequestType);
					tableDownloadRequestVO.BlockSize=result.GetString(colBlockSize);
					tableDownloadRequestVO.StartTime=result.GetDateTime(colStartTime);
					tableDownloadRequestVO.RegisteredDate=result.GetDateTime(colRegisteredDate);
					list.Add(tableDownloadRequestVO);
				}
				// The list is returned inside the using block, so the connection is disposed as
				// the method returns.
				return list; 
			}
	   }
		//End Nuevo Function usp_TableDownloadRequest En MODE DataBase 10
		//Start Nuevo Function usp_TableDownloadRequest En MODE DataBase 13 
		public TableDownloadRequestVO usp_DownloadRequest_Get(Guid IdFileHeader, int IdLogin)
		{
			// This method runs on the shared _commonCN instead of opening its own connection, so
			// that connection must already be open when this is called. The reader is closed
			// before returning, so the connection is free for later commands.
			SqlCommand command = new SqlCommand("usp_DownloadRequest_Get",_commonCN);
			command.CommandType = CommandType.StoredProcedure ;
			command.Parameters.AddWithValue("@IdFileHeader",IdFileHeader);
			command.Parameters.AddWithValue("@IdLogin",IdLogin);
			// This using has no braces, so it governs the whole if/else that follows. The reader
			// is disposed on both the found and the null return paths.
			using (SqlDataReader result=command.ExecuteReader())

			if (result.Read())
			{
				// The ordinals are resolved per call, only after a row has been read. If no row
				// matches, the method returns null without touching the column names.
				int colIdFileHeader = result.GetOrdinal("IdFileHeader");
				int colIdLogin = result.GetOrdinal("IdLogin");
				int colIdDownloadStatus = result.GetOrdinal("IdDownloadStatus");
				int colIdSolbelorServer = result.GetOrdinal("IdSolbelorServer");
				int colRetry = result.GetOrdinal("Retry");
				int colRequestType = result.GetOrdinal("RequestType");
				int colBlockSize = result.GetOrdinal("BlockSize");
				int colStartTime = result.GetOrdinal("StartTime");
				int colRegisteredDate = result.GetOrdinal("RegisteredDate");
				TableDownloadRequestVO tableDownloadRequestVO= new TableDownloadRequestVO();
				// Each typed getter requires a non-null value in its column. For example, a NULL
				// BlockSize makes GetString throw instead of producing a null string.
				tableDownloadRequestVO.IdFileHeader=result.GetGuid(colIdFileHeader);
				tableDownloadRequestVO.IdLogin=result.GetInt32(colIdLogin);
				tableDownloadRequestVO.IdDownloadStatus=result.GetInt32(colIdDownloadStatus);
				tableDownloadRequestVO.IdAppServer=result.GetInt32(colIdSolbelorServer);
				tableDownloadRequestVO.Retry=result.GetInt32(colRetry);
				tableDownloadRequestVO.RequestType=result.GetChar(colRequestType);
				tableDownloadRequestVO.BlockSize=result.GetString(colBlockSize);
				tableDownloadRequestVO.StartTime=result.GetDateTime(colStartTime);
				tableDownloadRequestVO.RegisteredDate=result.GetDateTime(colRegisteredDate);
				return tableDownloadRequestVO;
			}
			else
				return null;
		}

		/// <summary>
		/// Verifies if the user can access a certain file
		/// </summary>
		public int usp_DownloadRequest_VerifyFile(Guid IdFileHeader, int IdLogin)
		{
			// Returns the procedure's scalar as an int, with 0 when no row is selected because
			// Convert.ToInt32(null) is 0. The meaning of each value comes from the procedure.
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open(); 
				SqlCommand myCommand = new SqlCommand("usp_DownloadRequest_VerifyFile",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				// This procedure's parameters carry a p prefix, unlike the delete and get
				// procedures for the same table.
				myCommand.Parameters.AddWithValue("@pIdFileHeader",IdFileHeader);
				myCommand.Parameters.AddWithValue("@pIdLogin",IdLogin);
				return Convert.ToInt32(myCommand.ExecuteScalar());
			}
		}

        #endregion
		#region Table Interface 
		
		public int usp_DownloadRequest_Insert(TableDownloadRequestVO data)
		{
			// Forwards the VO's fields, including IdAppServer, IdInboxTo, Module and Application,
			// to the positional insert. It then writes the generated id back into
			// data.IdDownloadRequest, so the caller's object carries the new key after the call.
			int val = -1;
			int idDownloadRequest;
			val = usp_DownloadRequest_Insert(out idDownloadRequest,data.IdFileHeader, data.IdLogin,data.Module, data.Application, data.IdDownloadStatus, data.IdAppServer, data.RequestType, data.IdInboxTo);
			data.IdDownloadRequest =   idDownloadRequest;
			// The returned value is the procedure's scalar, not the new id.
			return val;
			
		}
		
		public void usp_DownloadRequest_Delete(TableDownloadRequestVO data)
		{
			// Deletes by the VO's file header and login pair.
			usp_DownloadRequest_Delete(data.IdFileHeader, data.IdLogin);
		}
		
		public void usp_DownloadRequest_Update(TableDownloadRequestVO data)
		{
			// Sends every field of the VO, so any unset property is written as its default value.
			usp_DownloadRequest_Update(data.IdFileHeader, data.IdLogin, data.IdDownloadStatus, data.IdAppServer, data.Retry, data.RequestType, data.BlockSize, data.StartTime, data.RegisteredDate);
		}
		
		public TableDownloadRequestVO usp_DownloadRequest_Get(TableDownloadRequestVO data)
		{
			// Goes through the shared-connection Get, so the same open-connection requirement
			// applies. The result is a new VO, or null when no row matches.
			return usp_DownloadRequest_Get(data.IdFileHeader, data.IdLogin);
		}

        #endregion Table Interface     
		//Table [DataDownloadStatus] ********************************************************************************************************
		#region [TableDataDownloadStatus]
		//Start Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 5
		public void usp_DataDownloadStatus_Insert(out int IdDownloadStatus, string DownloadStatus, bool Active, DateTime RegisteredDate)
		{
			// The procedure name here, usp_DownloadStatus_Insert, uses a different prefix from the
			// other status procedures. The generated id comes back only through the output
			// parameter.
			using(SqlConnection cn = new SqlConnection(_connectionString))
			{
				cn.Open();
				SqlCommand cmd;
				cmd = new SqlCommand ("usp_DownloadStatus_Insert", cn);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@IdDownloadStatus",typeof(int));
				cmd.Parameters["@IdDownloadStatus"].SqlDbType = SqlDbType.Int ;
				// Output direction with an Int type is what lets the server return the new
				// identity value through this parameter after execution.
				cmd.Parameters["@IdDownloadStatus"].Direction = ParameterDirection.Output;
				cmd.Parameters.AddWithValue( "@DownloadStatus",DownloadStatus );
				cmd.Parameters.AddWithValue( "@Active",Active );
				cmd.Parameters.AddWithValue( "@RegisteredDate", RegisteredDate );
				cmd.ExecuteNonQuery();
				// The output value is read after ExecuteNonQuery has finished. The cast throws if
				// the procedure leaves the parameter NULL.
				IdDownloadStatus = (int)cmd.Parameters["@IdDownloadStatus"].Value;
			}
		}
		//End Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 5
		//Start Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 5
		public void usp_DataDownloadStatus_Delete(int IdDownloadStatus)
		{
			// Removes the status row with this id. The using block disposes the connection even on
			// failure.
			using(SqlConnection cn = new SqlConnection(_connectionString))
			{
				cn.Open();
				SqlCommand cmd;
				cmd = new SqlCommand ("usp_DataDownloadStatus_Delete", cn);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@IdDownloadStatus", IdDownloadStatus);
				cmd.ExecuteNonQuery();
			}
		}
		//End Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 5
		//Start Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 5
		public void usp_DataDownloadStatus_Update(int IdDownloadStatus, string DownloadStatus, bool Active, DateTime RegisteredDate)
		{
			// All three value fields are sent together, so callers must supply the current values
			// of any fields they do not mean to change.
			using(SqlConnection cn = new SqlConnection(_connectionString))
			{
				cn.Open();
				SqlCommand cmd;
				cmd = new SqlCommand ("usp_DataDownloadStatus_Update", cn);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@IdDownloadStatus", IdDownloadStatus);
				cmd.Parameters.AddWithValue( "@DownloadStatus",DownloadStatus );
				cmd.Parameters.AddWithValue( "@Active",Active );
				cmd.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);
				cmd.ExecuteNonQuery();
		   }
		}
		//End Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 5
		//Start Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 10 
		/// <summary>
		/// This method use when Dataset is required.
		/// </summary>
		public DataSet usp_DataDownloadStatus_SelectDS(int Idlogin)
		{
			// This DataSet variant filters by login through @IdLogin, while the list variant below
			// calls the same procedure with no parameters.
			DataSet result = new DataSet();
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_DataDownloadStatus_Select",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
                myCommand.Parameters.AddWithValue("@IdLogin",Idlogin);
				SqlDataAdapter myDataAdapter = new SqlDataAdapter();
				myDataAdapter.SelectCommand = myCommand;
				myDataAdapter.Fill(result);
			}
			return result; 
		}
		//End Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 10
		//Start Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 10 
		public ArrayList usp_DataDownloadStatus_Select()
		{
			// Unlike the other list readers, this one copies every column it names into
			// TableDownloadStatusVO: id, text, Active flag and date.
			ArrayList list = new ArrayList();
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_DataDownloadStatus_Select",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				SqlDataReader result=myCommand.ExecuteReader();
				int colIdDownloadStatus = result.GetOrdinal("IdDownloadStatus");
				int colDownloadStatus = result.GetOrdinal("DownloadStatus");
				int colActive = result.GetOrdinal("Active");
				int colRegisteredDate = result.GetOrdinal("RegisteredDate");
				
				while(result.Read())
				{
					TableDownloadStatusVO tableDownloadStatusVO= new TableDownloadStatusVO();
					tableDownloadStatusVO.IdDownloadStatus=result.GetInt32(colIdDownloadStatus);
					tableDownloadStatusVO.DownloadStatus=result.GetString(colDownloadStatus);
					tableDownloadStatusVO.Active=result.GetBoolean(colActive);
					tableDownloadStatusVO.RegisteredDate=result.GetDateTime(colRegisteredDate);
					list.Add(tableDownloadStatusVO);
				}
			}
			return list; 
	   }
		//End Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 10
		//Start Nuevo Function usp_TableDataDownloadStatus En MODE DataBase 13 
		public TableDownloadStatusVO usp_DataDownloadStatus_Get(int IdDownloadStatus)
		{
			// Returns the first row for the id, or null when there is none. GetBoolean and the
			// other getters throw on NULL columns.
			using(SqlConnection myConnection = new SqlConnection(_connectionString))
			{
				myConnection.Open();
				SqlCommand myCommand = new SqlCommand("usp_DataDownloadStatus_Get",myConnection);
				myCommand.CommandType = CommandType.StoredProcedure ;
				myCommand.Parameters.AddWithValue("@IdDownloadStatus",IdDownloadStatus);
				SqlDataReader result=myCommand.ExecuteReader();
				if (result.Read())
				{
					int colIdDownloadStatus = result.GetOrdinal("IdDownloadStatus");
					int colDownloadStatus = result.GetOrdinal("DownloadStatus");
					int colActive = result.GetOrdinal("Active");
					int colRegisteredDate = result.GetOrdinal("RegisteredDate");
					TableDownloadStatusVO tableDownloadStatusVO= new TableDownloadStatusVO();
					tableDownloadStatusVO.IdDownloadStatus=result.GetInt32(colIdDownloadStatus);
					tableDownloadStatusVO.DownloadStatus=result.GetString(colDownloadStatus);
					tableDownloadStatusVO.Active=result.GetBoolean(colActive);
					tableDownloadStatusVO.RegisteredDate=result.GetDateTime(colRegisteredDate);
					return tableDownloadStatusVO;
				}
				else
					return null;
			}
		}
		#endregion
		#region Table Interface 
		
		/// <summary>
		/// Writes the generated id back into the same VO and returns that instance. Callers keeping
		/// the original reference therefore see the new IdDownloadStatus.
		/// </summary>
		public TableDownloadStatusVO usp_DataDownloadStatus_Insert(TableDownloadStatusVO data)
		{
			int IdDownloadStatus;
			usp_DataDownloadStatus_Insert(out IdDownloadStatus,data.DownloadStatus, data.Active, data.RegisteredDate);
			data.IdDownloadStatus =   IdDownloadStatus;
			return data;
		}
		
		public void usp_DataDownloadStatus_Delete(TableDownloadStatusVO data)
		{
			// Deletes using only the VO's IdDownloadStatus.
			usp_DataDownloadStatus_Delete(data.IdDownloadStatus);
		}

		#endregion Table Interface     
	}
}
