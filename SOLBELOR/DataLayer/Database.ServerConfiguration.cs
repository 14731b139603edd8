#pragma warning disable 1591
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataLayer.NewSolbelor;

namespace SOLBELOR.DataLayer
{
    public partial class Database : SingletonGeneric<Database>
    {
        #region usp_Transaction_Get
        /// <summary>
        /// Looks up one transaction by id and maps its six columns into a TableTransactionVO. Only
        /// the first row is read if the procedure returns several, and null is returned when it
        /// returns none.
        /// </summary>
        public TableTransactionVO usp_Transaction_Get(int IdTransaction)
        {
            // A new connection is opened for every call, and the using block closes it on both the
            // mapped-row return and the null return.
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_Transaction_Get", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@IdTransaction", IdTransaction);

                SqlDataReader myReader = myCommand.ExecuteReader();
                // Read returns false for an empty result, which skips the mapping and reaches the
                // null return.
                if (myReader.Read())
                {
                    // Ordinals are looked up by column name, so the procedure's column order does
                    // not matter. Every name must exist in the result, or GetOrdinal throws
                    // IndexOutOfRangeException.
                    int idTransaction = myReader.GetOrdinal("IdTransaction");
                    int idLogin = myReader.GetOrdinal("IdLogin");
                    int idInbox = myReader.GetOrdinal("IdInbox");
                    int idInboxFrom = myReader.GetOrdinal("IdInboxFrom");
                    int idInboxTo = myReader.GetOrdinal("IdInboxTo");
                    int registeredDate = myReader.GetOrdinal("RegisteredDate");

                    TableTransactionVO vo = new TableTransactionVO();
                    // GetInt32 and GetDateTime throw when the column holds NULL, so all six
                    // columns must be non-null for the row to map.
                    vo.IdTransaction = myReader.GetInt32(idTransaction);
                    vo.IdLogin = myReader.GetInt32(idLogin);
                    vo.IdInbox = myReader.GetInt32(idInbox);
                    vo.IdInboxFrom = myReader.GetInt32(idInboxFrom);
                    vo.IdInboxTo = myReader.GetInt32(idInboxTo);
                    vo.RegisteredDate = myReader.GetDateTime(registeredDate);
                    return vo;
                }
                return null;
            }
        }
        #endregion

      

        #region usp_Transaction_Generic
        /// <summary>
        /// Passes the object's fields to the overload that takes them one by one, then writes the
        /// id returned through the out argument into data.IdTransaction. The overload's return
        /// value is passed through unchanged. For example, if the overload sets idTransaction to
        /// 42, data.IdTransaction is 42 after the call.
        /// </summary>
        public int usp_Transaction_Insert(TableTransactionVO data)
        {
            // The -1 starting values never reach the caller: the callee must assign the out
            // argument, and returnValue is replaced by the call's result.
            int returnValue = -1;
            int idTransaction = -1;
            returnValue = usp_Transaction_Insert(out idTransaction, data.IdLogin, data.IdInbox, data.IdInboxFrom, data.IdInboxTo, data.RegisteredDate);
            data.IdTransaction = idTransaction;
            return returnValue;
        }

        /// <summary>
        /// Only the id is taken from data, and data itself is left unchanged.
        /// </summary>
        public void usp_Transaction_Delete(TableTransactionVO data)
        {
            usp_Transaction_Delete(data.IdTransaction);
        }

        /// <summary>
        /// Sends every field of data, including IdTransaction, which selects the row to change.
        /// </summary>
        public void usp_Transaction_Update(TableTransactionVO data)
        {
            usp_Transaction_Update(data.IdTransaction, data.IdLogin, data.IdInbox, data.IdInboxFrom, data.IdInboxTo, data.RegisteredDate);
        }

        /// <summary>
        /// Uses only data.IdTransaction and returns a new object or null; data is not filled in.
        /// </summary>
        public TableTransactionVO usp_Transaction_Get(TableTransactionVO data)
        {
            return usp_Transaction_Get(data.IdTransaction);
        }
        #endregion

        #region Validator
        /// <summary>
        /// Returns whatever rows usp_Validator_Select yields, untyped. No table name is given, so
        /// the adapter names the first table "Table".
        /// </summary>
        public DataSet usp_Validator_SelectDS()
        {
            DataSet myDataSet = new DataSet();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_Validator_Select", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter myDA = new SqlDataAdapter();
                myDA.SelectCommand = myCommand;
                // Fill leaves an already-open connection open, so the using block is what closes
                // it.
                myDA.Fill(myDataSet);
            }
            return myDataSet;
        }

        #region Virus Scanner
        /// <summary>
        /// Same shape as usp_Validator_SelectDS, but it passes the file extension id so the
        /// procedure can narrow the rows to that extension.
        /// </summary>
        public DataSet usp_Validator_SelectDSByFileExtension(int IdFileExtension)
        {
            DataSet myDataSet = new DataSet();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_Validator_SelectDSByFileExtension", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@IdFileExtension", IdFileExtension);

                SqlDataAdapter myDA = new SqlDataAdapter();
                myDA.SelectCommand = myCommand;
                myDA.Fill(myDataSet);
            }
            return myDataSet;
        }

        /// <returns>List of IdValidator</returns>
        public List<String> usp_FileExtensionValidator_Assigned(int idFileExtension)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();
                // This procedure's parameter is named @pIdFileExtension, not @IdFileExtension as
                // in the neighbouring procedures. With CommandType.StoredProcedure the name must
                // match the procedure's declaration.
                var sqlCommand = new SqlCommand("usp_FileExtensionValidator_Assigned", myConnection);

                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.Parameters.AddWithValue("@pIdFileExtension", idFileExtension);

                var sqlDataAdapter = new SqlDataAdapter(sqlCommand);
                var validators = new DataSet();
                sqlDataAdapter.Fill(validators);

                // An empty result gives an empty list, not null.
                List<String> idValidators = new List<String>();
                // Only the first result table is read, and rows keep the order the procedure
                // returns them in.
                foreach (DataRow validatorRow in validators.Tables[0].Rows)
                {
                    // ToString turns each IdValidator value into text, and a NULL value becomes an
                    // empty string.
                    idValidators.Add(validatorRow["IdValidator"].ToString());
                }
                return idValidators;
            }
        }

        /// <summary>
        /// Links a validator to a file extension for one module. The registration time is not taken
        /// from the caller; it is DateTime.Now, the local clock of this process at the moment of
        /// the call.
        /// </summary>
        public void usp_ModuleFileExtensionValidator_Insert(int IdValidator, int IdFileExtension, int IdModule)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand("usp_ModuleFileExtensionValidator_Insert", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@IdValidator", IdValidator);
                myCommand.Parameters.AddWithValue("@IdFileExtension", IdFileExtension);
                myCommand.Parameters.AddWithValue("@IdModule", IdModule);
                myCommand.Parameters.AddWithValue("@RegisteredDate", DateTime.Now);

                // The affected-row count from ExecuteNonQuery is discarded, so the caller cannot
                // tell whether a row was written.
                myCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the link between one validator and one file extension. The module id is not
        /// sent, so the procedure receives only this pair.
        /// </summary>
        public void usp_ModuleFileExtensionValidator_Delete(int IdValidator, int IdFileExtension)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand("usp_ModuleFileExtensionValidator_Delete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // Parameters are matched by name for stored procedures, so adding @IdFileExtension
                // before @IdValidator has no effect on the call.
                myCommand.Parameters.AddWithValue("@IdFileExtension", IdFileExtension);
                myCommand.Parameters.AddWithValue("@IdValidator", IdValidator);
                myCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends only the extension id, so which links are removed for that extension is decided
        /// entirely by the procedure.
        /// </summary>
        public void sp_ModuleFileExtensionValidator_DeleteFileExtension(int IdFileExtension)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand("usp_ModuleFileExtensionValidator_DeleteFileExtension", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@IdFileExtension", IdFileExtension);
                myCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Get the Module assigned to the fileextension
        /// </summary>
        /// <returns>Return a TableModuleFileExtensionVO. If return null = No Module found And ApplicationFileExtension must be empty</returns>
        public TableModuleFileExtensionVO usp_ModuleFileExtensionValidator_Get(int idFileExtension, int IdApplication)
        {
            // Looks up the module for a file extension within one application. Only IdModule is
            // read from the first row, so any other TableModuleFileExtensionVO members keep their
            // default values, and callers should rely on IdModule alone.
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand("usp_ModuleFileExtensionValidator_Get", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@IdFileExtension", idFileExtension);
                myCommand.Parameters.AddWithValue("@IdApplication", IdApplication);

                SqlDataReader myReader = myCommand.ExecuteReader();
                if (myReader.Read())
                {
                    // IdModule must be a non-null int column, or GetInt32 throws.
                    int idModule = myReader.GetOrdinal("IdModule");

                    TableModuleFileExtensionVO vo = new TableModuleFileExtensionVO();
                    vo.IdModule = myReader.GetInt32(idModule);

                    return vo;
                }
                return null;
            }
        }
        #endregion
        #endregion
        


        #region usp_ServerConfiguration
        /// <summary>
        /// Creates a server configuration and returns the new id through IdServerConfiguration,
        /// which the procedure fills in as an output parameter. RegisteredDate is sent exactly as
        /// the caller gives it.
        /// </summary>
        public void usp_ServerConfiguration_Insert(Boolean active, String ServerConfiguration, out int IdServerConfiguration, DateTime RegisteredDate)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfiguration_Insert", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@Active", active);
                myCommand.Parameters.AddWithValue("@ServerConfiguration", ServerConfiguration);

                // Setting SqlDbType to Int and Direction to Output after the add turns this entry
                // into an int output parameter whose value the procedure sets.
                myCommand.Parameters.AddWithValue("@IdServerConfiguration", typeof(int));
                myCommand.Parameters["@IdServerConfiguration"].SqlDbType = SqlDbType.Int;
                myCommand.Parameters["@IdServerConfiguration"].Direction = ParameterDirection.Output;
                myCommand.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);

                myCommand.ExecuteNonQuery();

                // Output values are available only after ExecuteNonQuery returns. If the procedure
                // leaves the parameter NULL, Value is DBNull and the int cast throws
                // InvalidCastException.
                IdServerConfiguration = (int)myCommand.Parameters["@IdServerConfiguration"].Value;

            }
        }

        /// <summary>
        /// Deletes one server configuration by id. The affected-row count is ignored, so an id with
        /// no matching row passes without notice unless the procedure raises an error.
        /// </summary>
        public void usp_ServerConfiguration_Delete(int IdServerConfiguration)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfiguration_Delete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@IdServerConfiguration", IdServerConfiguration);

                myCommand.ExecuteNonQuery();

            }
        }
        
        /// <summary>
        /// Sends all four values, with the id selecting the row. RegisteredDate is sent as given,
        /// not kept from the stored row.
        /// </summary>
        public void usp_ServerConfiguration_Update(Boolean active, String ServerConfiguration, int IdServerConfiguration, DateTime RegisteredDate)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfiguration_Update", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@Active", active);
                myCommand.Parameters.AddWithValue("@ServerConfiguration", ServerConfiguration);
                
                myCommand.Parameters.AddWithValue("@IdServerConfiguration", IdServerConfiguration);
                myCommand.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);

                myCommand.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Returns the raw rows of usp_ServerConfiguration_Select. The method of the same name
        /// below calls the same procedure but maps the rows into objects.
        /// </summary>
        public DataSet usp_ServerConfiguration_SelectDS()
        {
            DataSet myDataSet = new DataSet();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfiguration_Select", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter myDA = new SqlDataAdapter();
                myDA.SelectCommand = myCommand;
                myDA.Fill(myDataSet);
            }
            return myDataSet;
        }

        /// <summary>
        /// Builds an untyped ArrayList whose items are TableServerConfigVO instances, one per row,
        /// in the order the procedure returns them.
        /// </summary>
        public ArrayList usp_ServerConfiguration_Select()
        {
            ArrayList myArrayList = new ArrayList();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfiguration_Select", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlDataReader myReader = myCommand.ExecuteReader();
                // Ordinals are resolved once, before the loop. GetOrdinal works from the result's
                // schema, so this succeeds even when there are no rows, and the list then comes
                // back empty.
                int active = myReader.GetOrdinal("Active");
                int serverConfiguration = myReader.GetOrdinal("ServerConfiguration");
                int idServerConfiguration = myReader.GetOrdinal("IdServerConfiguration");
                int registeredDate = myReader.GetOrdinal("RegisteredDate");

                // Each row must have non-null values in all four columns. Otherwise the typed
                // getter for that column throws, and rows already added are lost with the
                // exception.
                while(myReader.Read())
                {
                    TableServerConfigVO vo = new TableServerConfigVO();
                    vo.RegisteredDate = myReader.GetDateTime(registeredDate);
                    vo.Active = myReader.GetBoolean(active);
                    vo.ServerConfiguration = myReader.GetString(serverConfiguration);
                    vo.IdServerConfiguration = myReader.GetInt32(idServerConfiguration);
                    myArrayList.Add(vo);
                }
                
            }
            return myArrayList;
        }

        /// <summary>
        /// Uses the same four-column mapping as the list version, but only for the first row
        /// returned for the id; it returns null when nothing is returned.
        /// </summary>
        public TableServerConfigVO usp_ServerConfiguration_Get(int serverConfigurationId)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfiguration_Get", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@IdServerConfiguration", serverConfigurationId);

                SqlDataReader myReader = myCommand.ExecuteReader();
                // Here ordinals are looked up after Read succeeds, so an empty result returns null
                // without touching the column names.
                if (myReader.Read())
                {
                    int active = myReader.GetOrdinal("Active");
                    int serverConfiguration = myReader.GetOrdinal("ServerConfiguration");
                    int idServerConfiguration = myReader.GetOrdinal("IdServerConfiguration");
                    int registeredDate = myReader.GetOrdinal("RegisteredDate");

                    TableServerConfigVO vo = new TableServerConfigVO();
                    vo.RegisteredDate = myReader.GetDateTime(registeredDate);
                    vo.Active = myReader.GetBoolean(active);
                    vo.ServerConfiguration = myReader.GetString(serverConfiguration);
                    vo.IdServerConfiguration = myReader.GetInt32(idServerConfiguration);
                    return vo;
                }
                return null;
            }
        }

        #region usp_ServerConfiguration_Generic

        /// <summary>
        /// Inserts from the object's fields, stores the new id on the same instance and returns
        /// that instance, so the caller's reference already holds the id. For example, if the
        /// procedure assigns 7, data.IdServerConfiguration becomes 7 and the returned object is
        /// data itself.
        /// </summary>
        public TableServerConfigVO usp_ServerConfiguration_Insert(TableServerConfigVO data)
        {
            int IdServerConfiguration;

            usp_ServerConfiguration_Insert(data.Active, data.ServerConfiguration, out IdServerConfiguration, data.RegisteredDate);
            data.IdServerConfiguration = IdServerConfiguration;
            return data;
        }

        /// <summary>
        /// Only the id is read from data.
        /// </summary>
        public void usp_ServerConfiguration_Delete(TableServerConfigVO data)
        {
            usp_ServerConfiguration_Delete(data.IdServerConfiguration);
        }

        /// <summary>
        /// Sends every field of data, with IdServerConfiguration selecting the row.
        /// </summary>
        public void usp_ServerConfiguration_Update(TableServerConfigVO data)
        {
            usp_ServerConfiguration_Update(data.Active, data.ServerConfiguration, data.IdServerConfiguration, data.RegisteredDate);
        }

        /// <summary>
        /// Returns a freshly read object or null; data is not updated.
        /// </summary>
        public TableServerConfigVO usp_ServerConfiguration_Get(TableServerConfigVO data)
        {
            return usp_ServerConfiguration_Get(data.IdServerConfiguration);
        }
        #endregion
        #endregion

        #region usp_ServerConfigurationHost

        /// <summary>
        /// Adds a host under a server configuration and returns the new host id through the output
        /// parameter, which is declared before the input values.
        /// </summary>
        public void usp_ServerConfigurationHost_Insert(out int IdServerConfigurationHost, int IdServerConfiguration, String ServerConfigurationHost, String url)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfigurationHost_Insert", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                // As in the configuration insert, the explicit SqlDbType and Direction make this
                // an int output parameter set by the procedure.
                myCommand.Parameters.AddWithValue("@IdServerConfigurationHost", typeof(int));
                myCommand.Parameters["@IdServerConfigurationHost"].SqlDbType = SqlDbType.Int;
                myCommand.Parameters["@IdServerConfigurationHost"].Direction = ParameterDirection.Output;
                myCommand.Parameters.AddWithValue("@IdServerConfiguration", IdServerConfiguration);
                myCommand.Parameters.AddWithValue("@ServerConfigurationHost", ServerConfigurationHost);
                myCommand.Parameters.AddWithValue("@Url", url);

                myCommand.ExecuteNonQuery();

                // Read only after execution; a NULL output value makes the int cast throw
                // InvalidCastException.
                IdServerConfigurationHost = (int)myCommand.Parameters["@IdServerConfigurationHost"].Value;

            }
        }

        /// <summary>
        /// Deletes one host by id; the affected-row count is not returned.
        /// </summary>
        public void usp_ServerConfigurationHost_Delete(int IdServerConfigurationHost)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfigurationHost_Delete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@IdServerConfigurationHost", IdServerConfigurationHost);

                myCommand.ExecuteNonQuery();

            }
        }

        /// <summary>
        /// Sends all four host fields; IdServerConfigurationHost selects the row, and
        /// IdServerConfiguration is sent as well, so a host's parent configuration can change with
        /// this call.
        /// </summary>
        public void usp_ServerConfigurationHost_Update(int IdServerConfigurationHost, int IdServerConfiguration, String ServerConfigurationHost, String url)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfigurationHost_Update", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@IdServerConfigurationHost", IdServerConfigurationHost);
                myCommand.Parameters.AddWithValue("@IdServerConfiguration", IdServerConfiguration);
                myCommand.Parameters.AddWithValue("@ServerConfigurationHost", ServerConfigurationHost);
                myCommand.Parameters.AddWithValue("@Url", url);

                myCommand.ExecuteNonQuery();

            }
            
        }

        public DataSet usp_ServerConfigurationHost_SelectDS(int IdServerConfiguration)
        {
            DataSet myDataSet = new DataSet();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfigurationHost_Select", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@IdServerConfiguration", IdServerConfiguration);

                SqlDataAdapter myDA = new SqlDataAdapter();
                myDA.SelectCommand = myCommand;
                myDA.Fill(myDataSet);
            }
            return myDataSet;
        }

        /// <summary>
        /// Calls the same procedure as usp_ServerConfigurationHost_SelectDS but sends no parameter,
        /// then maps each row into a TableServerConfigurationHostVO in an ArrayList.
        /// </summary>
        public ArrayList usp_ServerConfigurationHost_Select()
        {
            ArrayList myArrayList = new ArrayList();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfigurationHost_Select", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlDataReader myReader = myCommand.ExecuteReader();
                // Ordinals are taken once from the schema before any row is read, so an empty
                // result gives an empty list.
                int idServerConfigurationHost = myReader.GetOrdinal("IdServerConfigurationHost");
                int idServerConfiguration = myReader.GetOrdinal("IdServerConfiguration");
                int serverConfigurationHost = myReader.GetOrdinal("ServerConfigurationHost");
                int url = myReader.GetOrdinal("Url");

                while (myReader.Read())
                {
                    TableServerConfigurationHostVO vo = new TableServerConfigurationHostVO();
                    vo.IdServerConfigurationHost = myReader.GetInt32(idServerConfigurationHost);
                    vo.IdServerConfiguration = myReader.GetInt32(idServerConfiguration);
                    // GetString throws on NULL, so ServerConfigurationHost and Url must be filled
                    // in for every row.
                    vo.ServerConfigurationHost = myReader.GetString(serverConfigurationHost);
                    vo.Url = myReader.GetString(url);
                    myArrayList.Add(vo);
                }
            }
            return myArrayList;
        }

        /// <summary>
        /// Reads one host by its id and maps the four host columns; returns null when there is no
        /// row.
        /// </summary>
        public TableServerConfigurationHostVO usp_ServerConfigurationHost_Get(int IdServerConfigurationHost)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfigurationHost_Get", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@IdServerConfigurationHost", IdServerConfigurationHost);

                SqlDataReader myReader = myCommand.ExecuteReader();
                if (myReader.Read())
                {
                    int idServerConfigurationHost = myReader.GetOrdinal("IdServerConfigurationHost");
                    int idServerConfiguration = myReader.GetOrdinal("IdServerConfiguration");
                    int serverConfigurationHost = myReader.GetOrdinal("ServerConfigurationHost");
                    int url = myReader.GetOrdinal("Url");

                    TableServerConfigurationHostVO vo = new TableServerConfigurationHostVO();
                    vo.IdServerConfigurationHost = myReader.GetInt32(idServerConfigurationHost);
                    vo.IdServerConfiguration = myReader.GetInt32(idServerConfiguration);
                    vo.ServerConfigurationHost = myReader.GetString(serverConfigurationHost);
                    vo.Url = myReader.GetString(url);
                    return vo;
                }
                return null;
            }
        }
        /// <returns> Return Null if not Exists</returns>
        public TableServerConfigurationHostVO usp_ServerConfigurationHost_GetByName(String ServerConfigurationHost)
        {
            // Looks up a host by its name instead of its id. Only the first row is mapped, so if
            // several hosts share a name, the row the procedure lists first is returned, and null
            // when none match.
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServerConfigurationHost_GetByName", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@ServerConfigurationHost", ServerConfigurationHost);

                SqlDataReader myReader = myCommand.ExecuteReader();
                if (myReader.Read())
                {
                    int idServerConfigurationHost = myReader.GetOrdinal("IdServerConfigurationHost");
                    int idServerConfiguration = myReader.GetOrdinal("IdServerConfiguration");
                    int serverConfigurationHost = myReader.GetOrdinal("ServerConfigurationHost");
                    int url = myReader.GetOrdinal("Url");

                    TableServerConfigurationHostVO vo = new TableServerConfigurationHostVO();
                    vo.IdServerConfigurationHost = myReader.GetInt32(idServerConfigurationHost);
                    vo.IdServerConfiguration = myReader.GetInt32(idServerConfiguration);
                    vo.ServerConfigurationHost = myReader.GetString(serverConfigurationHost);
                    vo.Url = myReader.GetString(url);
                    return vo;
                }
                return null;
            }
        }
        #region usp_ServerConfigurationHost_Generic

        /// <summary>
        /// Inserts from the object's fields, then writes the new host id into the same instance and
        /// returns it. For example, an assigned id of 12 leaves data.IdServerConfigurationHost at
        /// 12.
        /// </summary>
        public TableServerConfigurationHostVO usp_ServerConfigurationHost_Insert(TableServerConfigurationHostVO data)
        {
            int IdServerConfigurationHost;

            usp_ServerConfigurationHost_Insert(out IdServerConfigurationHost, data.IdServerConfiguration, data.ServerConfigurationHost, data.Url);
            data.IdServerConfigurationHost = IdServerConfigurationHost;
            return data;
        }

        /// <summary>
        /// Only the host id is read from data.
        /// </summary>
        public void usp_ServerConfigurationHost_Delete(TableServerConfigurationHostVO data)
        {
            usp_ServerConfigurationHost_Delete(data.IdServerConfigurationHost);
        }

        /// <summary>
        /// Sends every host field, with IdServerConfigurationHost selecting the row.
        /// </summary>
        public void usp_ServerConfigurationHost_Update(TableServerConfigurationHostVO data)
        {
            usp_ServerConfigurationHost_Update(data.IdServerConfigurationHost, data.IdServerConfiguration, data.ServerConfigurationHost, data.Url);
        }

        /// <summary>
        /// Returns a new object read by id, or null; data is not filled in.
        /// </summary>
        public TableServerConfigurationHostVO usp_ServerConfigurationHost_Get(TableServerConfigurationHostVO data)
        {
            return usp_ServerConfigurationHost_Get(data.IdServerConfigurationHost);
        }
        #endregion
        #endregion

        #region usp_Login
        /// <summary>
        /// The value passed in through pIdLogin is never read. After the call it holds the first
        /// column of the first row returned by usp_Login_InsertLoginServer.
        /// </summary>
        public void usp_Login_InsertLoginServer(ref int pIdLogin, int pIdApplication, int pIdInbox)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();
SqlCommand myCommand = new SqlCommand("usp_Login_InsertLoginServer", myConnection);
myCommand.CommandType = CommandType.StoredProcedure;
myCommand.Parameters.AddWithValue("@pIdApplication", pIdApplication);
myCommand.Parameters.AddWithValue("@pIdInbox", pIdInbox);
// ExecuteScalar returns null when there is no row, and Convert.ToInt32 turns that into 0; a DBNull
// value instead throws InvalidCastException. For example, a first row whose first column is 17
// sets pIdLogin to 17.
pIdLogin= Convert.ToInt32(myCommand.ExecuteScalar());
            }
        }
        #endregion

        /// <summary>
        /// Returns every row of usp_WebService_Select in a DataSet whose first table has the
        /// default name "Table".
        /// </summary>
        public DataSet usp_WebService_SelectDS()
        {
            DataSet myDataSet = new DataSet();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_WebService_Select", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter myDA = new SqlDataAdapter();
                myDA.SelectCommand = myCommand;
                myDA.Fill(myDataSet);
            }
            return myDataSet;
        }

        /// <summary>
        /// Creates a web service record and returns the new id through idWebService, which the
        /// procedure sets as an output parameter.
        /// </summary>
        public void usp_WebService_Insert(Boolean active, String webService, out int idWebService, DateTime registeredDate)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_WebService_Insert", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@Active", active);
                myCommand.Parameters.AddWithValue("@WebService", webService);
                myCommand.Parameters.AddWithValue("@IdWebService", typeof(int));
                myCommand.Parameters["@IdWebService"].SqlDbType = SqlDbType.Int;
                myCommand.Parameters["@IdWebService"].Direction = ParameterDirection.Output;
                myCommand.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                myCommand.ExecuteNonQuery();
                // Read after ExecuteNonQuery; the int cast throws if the procedure left the output
                // NULL.
                idWebService = (int)myCommand.Parameters["@IdWebService"].Value;
            }
        }

        /// <summary>
        /// Sends all four values, with idWebService selecting the row and registeredDate sent as
        /// the caller gives it.
        /// </summary>
        public void usp_WebService_Update(Boolean active, String webService, int idWebService, DateTime registeredDate)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_WebService_Update", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@Active", active);
                myCommand.Parameters.AddWithValue("@WebService", webService);
                myCommand.Parameters.AddWithValue("@IdWebService", idWebService);
                myCommand.Parameters.AddWithValue("@RegisteredDate", registeredDate);

                myCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Finds a web service by its WebService text and maps the first matching row. It returns
        /// null when there is none.
        /// </summary>
        public TableWebServiceVO usp_WebService_GetByWebService(String webService)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_WebService_GetByWebService", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@WebService", webService);

                SqlDataReader myReader = myCommand.ExecuteReader();
                if (myReader.Read())
                {
                    int active = myReader.GetOrdinal("Active");
                    int iswebService = myReader.GetOrdinal("WebService");
                    int registeredDate = myReader.GetOrdinal("RegisteredDate");
                    int idWebService = myReader.GetOrdinal("IdWebService");


                    TableWebServiceVO vo = new TableWebServiceVO();
                    // Active, WebService, IdWebService and RegisteredDate must all be non-null, or
                    // the typed getter for that column throws.
                    vo.Active = myReader.GetBoolean(active);
                    vo.WebService = myReader.GetString(iswebService);
                    vo.IdWebService = myReader.GetInt32(idWebService);
                    vo.RegisteredDate = myReader.GetDateTime(registeredDate);

                    return vo;
                }
                return null;
            }
        }

        /// <summary>
        /// Deletes one web service by id; the affected-row count is ignored.
        /// </summary>
        public void usp_WebService_Delete(int idwebService)
        {
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_WebService_Delete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@IdWebService", idwebService);

                myCommand.ExecuteNonQuery();
            }
        }

        #region Server Service.
        /// <summary>
        /// Lists all servers. The first result table is named "Servers", so callers can look it up
        /// by that name; any further result sets would be named Servers1, Servers2 and so on by the
        /// adapter.
        /// </summary>
        public DataSet usp_Server_SelectAll()
        {
            DataSet myDataSet = new DataSet();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_Server_SelectAll", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter myDA = new SqlDataAdapter();
                myDA.SelectCommand = myCommand;
                myDA.Fill(myDataSet, "Servers");

            }
            return myDataSet;

        }

        public DataSet usp_ServiceServer_SelectByServer(int pIdServer)
        {
            DataSet myDataSet = new DataSet();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServiceServer_SelectByServer", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                myCommand.Parameters.AddWithValue("@pIdServer", pIdServer);

                SqlDataAdapter myDA = new SqlDataAdapter();
                myDA.SelectCommand = myCommand;
                myDA.Fill(myDataSet);

            }
            return myDataSet;
        }

        /// <summary>
        /// Returns every service-server row the procedure yields, in a DataSet whose first table is
        /// named "Table".
        /// </summary>
        public DataSet usp_ServiceServer_SelectAll()
        {
            DataSet myDataSet = new DataSet();
            using (SqlConnection myConnection = new SqlConnection(_connectionString))
            {
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand("usp_ServiceServer_SelectAll", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter myDA = new SqlDataAdapter();
                myDA.SelectCommand = myCommand;
                myDA.Fill(myDataSet);

            }
            return myDataSet;
        }
        #endregion
    }

}
