/*
 * Wraps calls to SQL Server stored procedures for service and server records and their links,
 * inbox and file lookups, RGEMPFU records, and installer headers and details. Every method opens
 * its own connection from the shared _connectionString, runs one procedure, and closes the
 * connection at the end of its using block, so no connection or transaction carries over between
 * calls. Results come back as disconnected DataSets, as ArrayLists of value objects built row by
 * row from a data reader, as an int output parameter, or not at all. Overloads that take a value
 * object unpack its fields, delegate to the parameter-level method, and write any generated id
 * back into that same object. Since nothing is held between calls beyond the connection string,
 * the methods can be called in any order, and the singleton base gives callers a single shared
 * Database instance.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.DataLayer
{
	public partial class Database : SingletonGeneric<Database>
	{
		/// <summary>
		/// Fills a new DataSet from the procedure, filtered by service name. The adapter is given a
		/// connection that is already open, so Fill leaves it open and the using block closes it
		/// afterwards. The returned DataSet is disconnected and holds one table per result set,
		/// named Table, Table1 and so on, or no tables if the procedure returns no result set.
		/// </summary>
		public System.Data.DataSet usp_ServiceServer_SelectByService(string pService)
		{
			DataSet dsResult = new DataSet();

			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_ServiceServer_SelectByService", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pService", pService);
				
				SqlDataAdapter apt = new SqlDataAdapter();
				apt.SelectCommand = objSqlCommand;
				apt.Fill(dsResult);
			}

			return dsResult;
		}
		/// <summary>
		/// Runs the lookup procedure with both name filters and returns its result sets in a
		/// disconnected DataSet, the same way the select above does.
		/// </summary>
		public System.Data.DataSet usp_ServiceServer_SelectByName(string pServer, string pNameServer)
		{
			DataSet dsResult = new DataSet();

			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_Server_SelectByServer", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pServer", pServer);
				objSqlCommand.Parameters.AddWithValue("@pNameServer", pNameServer);
				
				SqlDataAdapter apt = new SqlDataAdapter();
				apt.SelectCommand = objSqlCommand;
				apt.Fill(dsResult);
			}

			return dsResult;
		}
		/// <summary>
		/// Deletes through ExecuteNonQuery and discards the affected-row count, so an id that
		/// matches nothing returns normally unless the procedure itself raises an error.
		/// </summary>
		public void usp_Server_Delete(int pIdServer)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_Servers_Delete", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pIdServer", pIdServer);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Sends the active flag, the two names and the id as one procedure call and discards the
		/// affected-row count.
		/// </summary>
		public void usp_Servers_Update(bool pActive, string pService, string pNameServer, int pIdService)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_Servers_Update", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pActive", pActive);
				objSqlCommand.Parameters.AddWithValue("@pServer", pService);
				objSqlCommand.Parameters.AddWithValue("@pNameServer", pNameServer);
				objSqlCommand.Parameters.AddWithValue("@pIdServer", pIdService);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Inserts a server row. No output parameter is declared, so the new row's id is not
		/// returned to the caller.
		/// </summary>
		public void usp_Server_Insert(bool pActive, string pServer, string pNameServer)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_Server_Insert", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pActive", pActive);
				objSqlCommand.Parameters.AddWithValue("@pServer", pServer);
				objSqlCommand.Parameters.AddWithValue("@pNameServer", pNameServer);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Takes no parameters and returns every row the procedure selects, in a disconnected
		/// DataSet.
		/// </summary>
		public System.Data.DataSet usp_Services_SelectAll()
		{
			DataSet dsResult = new DataSet();

			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_Services_SelectAll", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				SqlDataAdapter apt = new SqlDataAdapter();
				apt.SelectCommand = objSqlCommand;
				apt.Fill(dsResult);
			}

			return dsResult;
		}
		/// <summary>
		/// Same pattern as the select-all above, narrowed by the service id.
		/// </summary>
		public System.Data.DataSet usp_Services_SelectById(int pIdService)
		{
			DataSet dsResult = new DataSet();

			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_Services_SelectById", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pIdService", pIdService);
				
				SqlDataAdapter apt = new SqlDataAdapter();
				apt.SelectCommand = objSqlCommand;
				apt.Fill(dsResult);
			}

			return dsResult;
		}
		/// <summary>
		/// The parameters are added in a different order than the signature lists them. This does
		/// no harm, because with CommandType.StoredProcedure SqlClient binds parameters by name,
		/// not by position.
		/// </summary>
		public void usp_Services_Update(bool pActive, string pService, int pIdService)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_Services_Update", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pActive", pActive);
				objSqlCommand.Parameters.AddWithValue("@pIdService", pIdService);
				objSqlCommand.Parameters.AddWithValue("@pService", pService);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Inserts a service and returns its generated id through the out parameter, which is
		/// assigned only after ExecuteNonQuery succeeds.
		/// </summary>
		public void usp_Services_Insert(bool pActive, string pService, out int pIdService)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_Services_Insert", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pActive", pActive);
				objSqlCommand.Parameters.AddWithValue("@pService", pService);
				objSqlCommand.Parameters.AddWithValue("@pIdService", typeof(int));
				objSqlCommand.Parameters["@pIdService"].SqlDbType = SqlDbType.Int;
				objSqlCommand.Parameters["@pIdService"].Direction = ParameterDirection.Output;
				objSqlCommand.ExecuteNonQuery();
				// Output parameter values are filled in only after execution completes. The direct
				// cast to int throws if the procedure leaves the value as DBNull.
				pIdService = (int)objSqlCommand.Parameters["@pIdService"].Value;
			}
		}
		/// <summary>
		/// Deletes a service by id. Any effect on service-server links depends on the procedure and
		/// the database constraints.
		/// </summary>
		public void usp_Service_Delete(int pIdService)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_Service_Delete", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pIdService", pIdService);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Adds one link between a service and a server, given both ids. A duplicate pair is
		/// accepted or rejected by the database, not here.
		/// </summary>
		public void usp_ServiceServer_Insert(int pIdService, int pIdServer)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_ServiceServer_Insert", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pIdService", pIdService);
				objSqlCommand.Parameters.AddWithValue("@pIdServer", pIdServer);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Removes the link identified by the service and server id pair.
		/// </summary>
		public void usp_ServiceServer_Delete(int pIdService, int pIdServer)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_ServiceServer_Delete", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@pIdService", pIdService);
				objSqlCommand.Parameters.AddWithValue("@pIdServer", pIdServer);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Reads the inbox rows for an identification value into a list of TableRGCASILLASVO. If
		/// there are no rows the list is empty, never null.
		/// </summary>
		public ArrayList GetInboxById(string identificacion)
		{
			ArrayList objResult = new ArrayList();

			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("PT_ObtenerCasilleroPorIdentificacion", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@Identificacion", identificacion);
  
				SqlDataReader rdr = objSqlCommand.ExecuteReader();

				// Column ordinals are looked up once, before the loop, because they stay fixed for
				// the whole reader. GetOrdinal throws IndexOutOfRangeException if the procedure
				// does not return a column with this name.
				int CODI_SOLBELOR	 = rdr.GetOrdinal("CODI_SOLBELOR");
				int RGSolbelorCasilla	 = rdr.GetOrdinal("RGSolbelorCasilla");
				int RGSolbelorCaDef	 = rdr.GetOrdinal("RGSolbelorCaDef");
				int CDOCUMEN	 = rdr.GetOrdinal("CDOCUMEN");
				int CTIPODOC	 = rdr.GetOrdinal("CTIPODOC");

				while(rdr.Read())
				{
					// Each row becomes a new value object. GetString throws if the column holds
					// NULL or a non-string type, so every one of these five columns must be a
					// non-null string.
					TableRGCASILLASVO objTableRGCASILLASVO = new TableRGCASILLASVO();
					objTableRGCASILLASVO.CDOCUMEN	 = rdr.GetString(CDOCUMEN);
					objTableRGCASILLASVO.CODI_SOLBELOR	 = rdr.GetString(CODI_SOLBELOR);
					objTableRGCASILLASVO.CTIPODOC	 = rdr.GetString(CTIPODOC);
					objTableRGCASILLASVO.RGSolbelorCaDef	 = rdr.GetString(RGSolbelorCaDef);
					objTableRGCASILLASVO.RGSolbelorCasilla	 = rdr.GetString(RGSolbelorCasilla);
					objResult.Add(objTableRGCASILLASVO);
				}
			}

			return objResult;
		}
		/// <summary>
		/// Same reader pattern as GetInboxById, using a different procedure and mapping three
		/// string columns into TableRGFilesVO objects. If there are no rows it returns an empty
		/// list.
		/// </summary>
		public ArrayList GetFileById(string identificacion)
		{
			ArrayList objResult = new ArrayList();

			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("TP_ObtenerArchivosPorIdentificacion", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@Identificacion", identificacion);
  
				SqlDataReader rdr = objSqlCommand.ExecuteReader();

				int CDOCUMEN	 = rdr.GetOrdinal("CDOCUMEN");
				int RGCatId	 = rdr.GetOrdinal("RGCatId");
				int TipoArch	 = rdr.GetOrdinal("TipoArch");

				// GetString throws on NULL here too, so CDOCUMEN, RGCatId and TipoArch must always
				// be set for every returned row.
				while(rdr.Read())
				{
					TableRGFilesVO objTableRGFilesVO = new TableRGFilesVO();
					objTableRGFilesVO.CDOCUMEN	 = rdr.GetString(CDOCUMEN);
					objTableRGFilesVO.RGCatId	 = rdr.GetString(RGCatId);
					objTableRGFilesVO.TipoArch	 = rdr.GetString(TipoArch);
					objResult.Add(objTableRGFilesVO);
				}
			}

			return objResult;
		}
		/// <summary>
		/// Passes eighteen values to the insert procedure by name. The DateTime arguments are sent
		/// as SQL datetime values. A null string is not turned into DBNull by AddWithValue: the
		/// parameter is left without a value and the procedure reports it as missing, so callers
		/// must pass non-null strings.
		/// </summary>
		public void pr_RGEMPFU_Insert(
			string cDOCUMEN,
			string cTIPODOC,
			string rgCatId,
			string rgEFunCDig,
			string rgEFunDir,
			string rgEFunEmail,
			System.DateTime rgEFunFechaT,
			string rgEFunModeT,
			string rgEFunObs,
			string rgEFunPais,
			string rgEFunTel,
			string rgEFunTrans,
			string rgEFunUserT,
			System.DateTime rgFchFnl,
			System.DateTime rgFchIni,
			string rgFunId,
			string rgFunPst,
			string rgNroCrn)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("pr_RGEMPFU_Insert", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@CDOCUMEN", cDOCUMEN);
				objSqlCommand.Parameters.AddWithValue("@CTIPODOC", cTIPODOC);
				objSqlCommand.Parameters.AddWithValue("@RgCatId", rgCatId);
				objSqlCommand.Parameters.AddWithValue("@RgEFunCDig", rgEFunCDig);
				objSqlCommand.Parameters.AddWithValue("@RgEFunDir", rgEFunDir);
				objSqlCommand.Parameters.AddWithValue("@RgEFunEmail", rgEFunEmail);
				objSqlCommand.Parameters.AddWithValue("@RgEFunFechaT", rgEFunFechaT);
				objSqlCommand.Parameters.AddWithValue("@RgEFunModeT", rgEFunModeT);
				objSqlCommand.Parameters.AddWithValue("@RgEFunObs", rgEFunObs);
				objSqlCommand.Parameters.AddWithValue("@RgEFunPais", rgEFunPais);
				objSqlCommand.Parameters.AddWithValue("@RgEFunTel", rgEFunTel);
				objSqlCommand.Parameters.AddWithValue("@RgEFunTrans", rgEFunTrans);
				objSqlCommand.Parameters.AddWithValue("@RgEFunUserT", rgEFunUserT);
				objSqlCommand.Parameters.AddWithValue("@RgFchFnl", rgFchFnl);
				objSqlCommand.Parameters.AddWithValue("@RgFchIni", rgFchIni);
				objSqlCommand.Parameters.AddWithValue("@RgFunId", rgFunId);
				objSqlCommand.Parameters.AddWithValue("@RgFunPst", rgFunPst);
				objSqlCommand.Parameters.AddWithValue("@RgNroCrn", rgNroCrn);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Sends no parameters, so which rows get deleted is decided entirely inside the procedure.
		/// </summary>
		public void pr_RGEMPFU_Delete()
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("pr_RGEMPFU_Delete", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Takes exactly the same eighteen values as the insert. The procedure decides from these
		/// values which row to change, and the affected-row count is discarded.
		/// </summary>
		public void pr_RGEMPFU_Update(
			string cDOCUMEN,
			string cTIPODOC,
			string rgCatId,
			string rgEFunCDig,
			string rgEFunDir,
			string rgEFunEmail,
			System.DateTime rgEFunFechaT,
			string rgEFunModeT,
			string rgEFunObs,
			string rgEFunPais,
			string rgEFunTel,
			string rgEFunTrans,
			string rgEFunUserT,
			System.DateTime rgFchFnl,
			System.DateTime rgFchIni,
			string rgFunId,
			string rgFunPst,
			string rgNroCrn)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("pr_RGEMPFU_Update", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@CDOCUMEN", cDOCUMEN);
				objSqlCommand.Parameters.AddWithValue("@CTIPODOC", cTIPODOC);
				objSqlCommand.Parameters.AddWithValue("@RgCatId", rgCatId);
				objSqlCommand.Parameters.AddWithValue("@RgEFunCDig", rgEFunCDig);
				objSqlCommand.Parameters.AddWithValue("@RgEFunDir", rgEFunDir);
				objSqlCommand.Parameters.AddWithValue("@RgEFunEmail", rgEFunEmail);
				objSqlCommand.Parameters.AddWithValue("@RgEFunFechaT", rgEFunFechaT);
				objSqlCommand.Parameters.AddWithValue("@RgEFunModeT", rgEFunModeT);
				objSqlCommand.Parameters.AddWithValue("@RgEFunObs", rgEFunObs);
				objSqlCommand.Parameters.AddWithValue("@RgEFunPais", rgEFunPais);
				objSqlCommand.Parameters.AddWithValue("@RgEFunTel", rgEFunTel);
				objSqlCommand.Parameters.AddWithValue("@RgEFunTrans", rgEFunTrans);
				objSqlCommand.Parameters.AddWithValue("@RgEFunUserT", rgEFunUserT);
				objSqlCommand.Parameters.AddWithValue("@RgFchFnl", rgFchFnl);
				objSqlCommand.Parameters.AddWithValue("@RgFchIni", rgFchIni);
				objSqlCommand.Parameters.AddWithValue("@RgFunId", rgFunId);
				objSqlCommand.Parameters.AddWithValue("@RgFunPst", rgFunPst);
				objSqlCommand.Parameters.AddWithValue("@RgNroCrn", rgNroCrn);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Runs the same select procedure as pr_RGEMPFU_Select below, but returns the raw rows as a
		/// DataSet instead of typed objects.
		/// </summary>
		public System.Data.DataSet pr_RGEMPFU_SelectDS()
		{
			DataSet dsResult = new DataSet();

			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("pr_RGEMPFU_Select", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				SqlDataAdapter apt = new SqlDataAdapter();
				apt.SelectCommand = objSqlCommand;
				apt.Fill(dsResult);
			}

			return dsResult;
		}
		/// <summary>
		/// Builds one TableRGEMPFUVO for each row the procedure returns, and returns an empty list
		/// if there are none.
		/// </summary>
		public System.Collections.ArrayList pr_RGEMPFU_Select()
		{
			ArrayList objResult = new ArrayList();

			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("pr_RGEMPFU_Select", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
  
				SqlDataReader rdr = objSqlCommand.ExecuteReader();

				// The ordinals are resolved before any Read call. This works because the reader's
				// schema is already available once ExecuteReader returns.
				int CDOCUMEN	 = rdr.GetOrdinal("CDOCUMEN");
				int CTIPODOC	 = rdr.GetOrdinal("CTIPODOC");
				int RgCatId	 = rdr.GetOrdinal("RgCatId");
				int RgEFunCDig	 = rdr.GetOrdinal("RgEFunCDig");
				int RgEFunDir	 = rdr.GetOrdinal("RgEFunDir");
				int RgEFunEmail	 = rdr.GetOrdinal("RgEFunEmail");
				int RgEFunFechaT	 = rdr.GetOrdinal("RgEFunFechaT");
				int RgEFunModeT	 = rdr.GetOrdinal("RgEFunModeT");
				int RgEFunObs	 = rdr.GetOrdinal("RgEFunObs");
				int RgEFunPais	 = rdr.GetOrdinal("RgEFunPais");
				int RgEFunTel	 = rdr.GetOrdinal("RgEFunTel");
				int RgEFunTrans	 = rdr.GetOrdinal("RgEFunTrans");
				int RgEFunUserT	 = rdr.GetOrdinal("RgEFunUserT");
				int RgFchFnl	 = rdr.GetOrdinal("RgFchFnl");
				int RgFchIni	 = rdr.GetOrdinal("RgFchIni");
				int RgFunId	 = rdr.GetOrdinal("RgFunId");
				int RgFunPst	 = rdr.GetOrdinal("RgFunPst");
				int RgNroCrn	 = rdr.GetOrdinal("RgNroCrn");

				while(rdr.Read())
				{
					TableRGEMPFUVO objTableRGEMPFUVO = new TableRGEMPFUVO();
					objTableRGEMPFUVO.CDOCUMEN	 = rdr.GetString(CDOCUMEN);
					objTableRGEMPFUVO.CTIPODOC	 = rdr.GetString(CTIPODOC);
					objTableRGEMPFUVO.RgCatId	 = rdr.GetString(RgCatId);
					objTableRGEMPFUVO.RgEFunCDig	 = rdr.GetString(RgEFunCDig);
					objTableRGEMPFUVO.RgEFunDir	 = rdr.GetString(RgEFunDir);
					objTableRGEMPFUVO.RgEFunEmail	 = rdr.GetString(RgEFunEmail);
					// The three date columns are read with GetDateTime and the other fifteen with
					// GetString. Each column must be non-null and match that type, or the read
					// throws.
					objTableRGEMPFUVO.RgEFunFechaT	 = rdr.GetDateTime(RgEFunFechaT);
					objTableRGEMPFUVO.RgEFunModeT	 = rdr.GetString(RgEFunModeT);
					objTableRGEMPFUVO.RgEFunObs	 = rdr.GetString(RgEFunObs);
					objTableRGEMPFUVO.RgEFunPais	 = rdr.GetString(RgEFunPais);
					objTableRGEMPFUVO.RgEFunTel	 = rdr.GetString(RgEFunTel);
					objTableRGEMPFUVO.RgEFunTrans	 = rdr.GetString(RgEFunTrans);
					objTableRGEMPFUVO.RgEFunUserT	 = rdr.GetString(RgEFunUserT);
					objTableRGEMPFUVO.RgFchFnl	 = rdr.GetDateTime(RgFchFnl);
					objTableRGEMPFUVO.RgFchIni	 = rdr.GetDateTime(RgFchIni);
					objTableRGEMPFUVO.RgFunId	 = rdr.GetString(RgFunId);
					objTableRGEMPFUVO.RgFunPst	 = rdr.GetString(RgFunPst);
					objTableRGEMPFUVO.RgNroCrn	 = rdr.GetString(RgNroCrn);
					objResult.Add(objTableRGEMPFUVO);
				}
			}

			return objResult;
		}
		/// <summary>
		/// Returns only the first row the procedure yields, or null if it yields none.
		/// </summary>
		public TableRGEMPFUVO pr_RGEMPFU_Get()
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("pr_RGEMPFU_Get", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
  
				SqlDataReader rdr = objSqlCommand.ExecuteReader();

				// Any rows after the first are never read. In this method the ordinals are
				// resolved inside the branch, so they are looked up only when a row exists.
				if(rdr.Read())
				{
				int CDOCUMEN	 = rdr.GetOrdinal("CDOCUMEN");
				int CTIPODOC	 = rdr.GetOrdinal("CTIPODOC");
				int RgCatId	 = rdr.GetOrdinal("RgCatId");
				int RgEFunCDig	 = rdr.GetOrdinal("RgEFunCDig");
				int RgEFunDir	 = rdr.GetOrdinal("RgEFunDir");
				int RgEFunEmail	 = rdr.GetOrdinal("RgEFunEmail");
				int RgEFunFechaT	 = rdr.GetOrdinal("RgEFunFechaT");
				int RgEFunModeT	 = rdr.GetOrdinal("RgEFunModeT");
				int RgEFunObs	 = rdr.GetOrdinal("RgEFunObs");
				int RgEFunPais	 = rdr.GetOrdinal("RgEFunPais");
				int RgEFunTel	 = rdr.GetOrdinal("RgEFunTel");
				int RgEFunTrans	 = rdr.GetOrdinal("RgEFunTrans");
				int RgEFunUserT	 = rdr.GetOrdinal("RgEFunUserT");
				int RgFchFnl	 = rdr.GetOrdinal("RgFchFnl");
				int RgFchIni	 = rdr.GetOrdinal("RgFchIni");
				int RgFunId	 = rdr.GetOrdinal("RgFunId");
				int RgFunPst	 = rdr.GetOrdinal("RgFunPst");
				int RgNroCrn	 = rdr.GetOrdinal("RgNroCrn");

					TableRGEMPFUVO objTableRGEMPFUVO = new TableRGEMPFUVO();
					objTableRGEMPFUVO.CDOCUMEN	 = rdr.GetString(CDOCUMEN);
					objTableRGEMPFUVO.CTIPODOC	 = rdr.GetString(CTIPODOC);
					objTableRGEMPFUVO.RgCatId	 = rdr.GetString(RgCatId);
					objTableRGEMPFUVO.RgEFunCDig	 = rdr.GetString(RgEFunCDig);
					objTableRGEMPFUVO.RgEFunDir	 = rdr.GetString(RgEFunDir);
					objTableRGEMPFUVO.RgEFunEmail	 = rdr.GetString(RgEFunEmail);
					objTableRGEMPFUVO.RgEFunFechaT	 = rdr.GetDateTime(RgEFunFechaT);
					objTableRGEMPFUVO.RgEFunModeT	 = rdr.GetString(RgEFunModeT);
					objTableRGEMPFUVO.RgEFunObs	 = rdr.GetString(RgEFunObs);
					objTableRGEMPFUVO.RgEFunPais	 = rdr.GetString(RgEFunPais);
					objTableRGEMPFUVO.RgEFunTel	 = rdr.GetString(RgEFunTel);
					objTableRGEMPFUVO.RgEFunTrans	 = rdr.GetString(RgEFunTrans);
					objTableRGEMPFUVO.RgEFunUserT	 = rdr.GetString(RgEFunUserT);
					objTableRGEMPFUVO.RgFchFnl	 = rdr.GetDateTime(RgFchFnl);
					objTableRGEMPFUVO.RgFchIni	 = rdr.GetDateTime(RgFchIni);
					objTableRGEMPFUVO.RgFunId	 = rdr.GetString(RgFunId);
					objTableRGEMPFUVO.RgFunPst	 = rdr.GetString(RgFunPst);
					objTableRGEMPFUVO.RgNroCrn	 = rdr.GetString(RgNroCrn);
					return objTableRGEMPFUVO;
				}

				// This is reached only when the reader has no rows, so callers must handle a null
				// result.
				return null;
			}

		}

		/// <summary>
		/// Forwards the object's fields to the parameter-level insert and returns the same
		/// instance. No generated key is captured, so the object comes back unchanged.
		/// </summary>
		public TableRGEMPFUVO pr_RGEMPFU_Insert(TableRGEMPFUVO data)
		{
			pr_RGEMPFU_Insert(
			data.CDOCUMEN	,
			data.CTIPODOC	,
			data.RgCatId	,
			data.RgEFunCDig	,
			data.RgEFunDir	,
			data.RgEFunEmail	,
			data.RgEFunFechaT	,
			data.RgEFunModeT	,
			data.RgEFunObs	,
			data.RgEFunPais	,
			data.RgEFunTel	,
			data.RgEFunTrans	,
			data.RgEFunUserT	,
			data.RgFchFnl	,
			data.RgFchIni	,
			data.RgFunId	,
			data.RgFunPst	,
			data.RgNroCrn);
			return data;
		}

		public void pr_RGEMPFU_Delete(TableRGEMPFUVO data)
		{
			pr_RGEMPFU_Delete();
		}

		/// <summary>
		/// Unpacks every field of the value object, in the same order as the parameter-level
		/// update, and delegates to it.
		/// </summary>
		public void pr_RGEMPFU_Update(TableRGEMPFUVO data)
		{
			pr_RGEMPFU_Update(
			data.CDOCUMEN	,
			data.CTIPODOC	,
			data.RgCatId	,
			data.RgEFunCDig	,
			data.RgEFunDir	,
			data.RgEFunEmail	,
			data.RgEFunFechaT	,
			data.RgEFunModeT	,
			data.RgEFunObs	,
			data.RgEFunPais	,
			data.RgEFunTel	,
			data.RgEFunTrans	,
			data.RgEFunUserT	,
			data.RgFchFnl	,
			data.RgFchIni	,
			data.RgFunId	,
			data.RgFunPst	,
			data.RgNroCrn);
		}

		public TableRGEMPFUVO pr_RGEMPFU_Get(TableRGEMPFUVO data)
		{
			return pr_RGEMPFU_Get();
		}

		/// <summary>
		/// Inserts an installer header and returns the new id. Here the output parameter is
		/// declared with Add and an explicit SqlDbType.Int, with no initial value, and then marked
		/// as Output.
		/// </summary>
		public void usp_InstallerHeader_Insert(bool active, string packageName, out int idInstallerHeader)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_InstallerHeader_Insert", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@Active", active);
				objSqlCommand.Parameters.AddWithValue("@PackageName", packageName);
				objSqlCommand.Parameters.Add("@IdInstallerHeader", SqlDbType.Int);
				objSqlCommand.Parameters["@IdInstallerHeader"].Direction = ParameterDirection.Output;
				objSqlCommand.ExecuteNonQuery();
				// Read after execution. Convert.ToInt32 accepts the boxed int SqlClient returns,
				// but throws if the procedure leaves the value as DBNull.
				idInstallerHeader =   Convert.ToInt32(objSqlCommand.Parameters["@IdInstallerHeader"].Value);
			}
		}
		/// <summary>
		/// Deletes one header by id. Whether related detail rows block or follow this delete is
		/// decided by the database, not by this method.
		/// </summary>
		public void usp_InstallerHeader_Delete(int idInstallerHeader)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_InstallerHeader_Delete", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@IdInstallerHeader", idInstallerHeader);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Loads the installer headers into a table named InstallerHeader and adds a display
		/// column. The table is named in the Fill call so the lines that follow can find it by that
		/// name.
		/// </summary>
		public System.Data.DataSet usp_InstallerHeader_SelectDS()
		{
			DataSet dsResult = new DataSet();

			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_InstallerHeader_Select", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				SqlDataAdapter apt = new SqlDataAdapter();
				apt.SelectCommand = objSqlCommand;
				apt.Fill(dsResult, "InstallerHeader");
				// Estado is a client-side column only. It exists in the returned DataSet and is
				// never written back to the database.
				DataColumn colEstado = new DataColumn("Estado", typeof(String));
				dsResult.Tables["InstallerHeader"].Columns.Add(colEstado);

				foreach(DataRow drow in dsResult.Tables["InstallerHeader"].Rows)
				{
					// Maps the Active bit to a label, so a row with Active true gets Activo and a
					// row with Active false gets Inactivo. The bool cast throws if Active is
					// DBNull or if the procedure returns no Active column.
					drow["Estado"] = (bool)drow["Active"] ? "Activo" : "Inactivo";
				}

			}

			return dsResult;
		}
		/// <summary>
		/// Changes only the active flag of the header with the given id. The affected-row count is
		/// discarded.
		/// </summary>
		public void usp_InstallerHeader_UpdateState(int idInstallerHeader, bool active)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_InstallerHeader_UpdateState", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@IdInstallerHeader", idInstallerHeader);
				objSqlCommand.Parameters.AddWithValue("@Active", active);
				objSqlCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Unpacks the id and the active flag from the value object and delegates to the
		/// parameter-level update.
		/// </summary>
		public void usp_InstallerHeader_UpdateState(TableInstallerHeaderVO data)
		{
			usp_InstallerHeader_UpdateState(
			data.IdInstallerHeader,
			data.Active);
		}

		/// <summary>
		/// Inserts the header, copies the generated id into data.IdInstallerHeader, and returns the
		/// same object so the caller can use the new key directly.
		/// </summary>
		public TableInstallerHeaderVO usp_InstallerHeader_Insert(TableInstallerHeaderVO data)
		{
			int pidInstallerHeader;
			usp_InstallerHeader_Insert(
			data.Active, 
			data.PackageName,
			out pidInstallerHeader);
			data.IdInstallerHeader = pidInstallerHeader;
			return data;
		}

		#region Detail of Installer
		/// <summary>
		/// Stores one installer file under a header and returns its generated id. The entire file
		/// travels as a single in-memory byte array parameter, so memory use during the call grows
		/// with the file size.
		/// </summary>
		public void usp_InstallerDetail_Insert(out int idInstallerDetail, int idInstallerHeader, byte[] fileData, byte idInstallerFileType, bool isPublic, string installerFileName, DateTime RegisteredDate, long filesize, string version)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_InstallerDetail_Insert", objSqlConnection);
				// Hands the command to RegisterForLargeOperation before it runs. This is the only
				// command in this class that gets this step.
				RegisterForLargeOperation(objSqlCommand);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@IdInstallerHeader", idInstallerHeader);
				// AddWithValue infers the SQL types from the CLR types: byte[] becomes varbinary,
				// the byte file type becomes tinyint, and the long size becomes bigint. A value of
				// the wrong CLR type would change the type sent to the procedure.
				objSqlCommand.Parameters.AddWithValue("@FileData", fileData);
				objSqlCommand.Parameters.AddWithValue("@IdInstallerFileType", idInstallerFileType);
				objSqlCommand.Parameters.AddWithValue("@IsPublic", isPublic);
				objSqlCommand.Parameters.AddWithValue("@InstallerFileName", installerFileName);
				objSqlCommand.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);
				objSqlCommand.Parameters.AddWithValue("@FileSize", filesize);
				objSqlCommand.Parameters.AddWithValue("@Version", version);
				objSqlCommand.Parameters.Add("@IdInstallerDetail", SqlDbType.Int);
				objSqlCommand.Parameters["@IdInstallerDetail"].Direction = ParameterDirection.Output;
				objSqlCommand.ExecuteNonQuery();
				// The generated detail id is read only after ExecuteNonQuery returns. It throws if
				// the procedure leaves it as DBNull.
				idInstallerDetail =   Convert.ToInt32(objSqlCommand.Parameters["@IdInstallerDetail"].Value);
			}
		}

		/// <summary>
		/// Calls the parameter-level insert with the object's fields, stores the returned id in
		/// data.IdInstallerDetail, and returns the same instance.
		/// </summary>
		public TableInstallerDetailVO usp_InstallerDetail_Insert(TableInstallerDetailVO data)
		{
			int pidInstallerDetail;
			usp_InstallerDetail_Insert(
				out pidInstallerDetail,
				data.IdInstallerHeader,
				data.FileData,
				data.IdInstallerFileType,
				data.IsPublic,
				data.InstallerFileName,
				data.RegisteredDate,
				data.FileSize,
				data.Version );
			data.IdInstallerDetail = pidInstallerDetail;
			return data;
		}

		/// <summary>
		/// Deletes a single installer detail row by its own id.
		/// </summary>
		public void usp_InstallerDetail_Delete(int idInstallerDetail)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_InstallerDetail_Delete", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@IdInstallerDetail", idInstallerDetail);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Deletes detail rows by their header id instead of by detail id. How many rows that
		/// removes is decided by the procedure.
		/// </summary>
		public void usp_InstallerDetail_DeleteByHeader(int idInstallerHeader)
		{
			using(SqlConnection objSqlConnection = new SqlConnection(_connectionString))
			{
				objSqlConnection.Open();
				SqlCommand objSqlCommand = new SqlCommand("usp_InstallerDetail_DeleteByHeader", objSqlConnection);
				objSqlCommand.CommandType = CommandType.StoredProcedure;
				objSqlCommand.Parameters.AddWithValue("@IdInstallerHeader", idInstallerHeader);
				objSqlCommand.ExecuteNonQuery();
			}
		}
		#endregion		
	}
}
