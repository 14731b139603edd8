/*
 * Provides data-access methods on the shared Database class for login accounts and for the file
 * extensions tied to each login, each method wrapping one SQL Server stored procedure. Each method
 * that talks to the database opens its own connection from _connectionString inside a using block.
 * It builds a stored-procedure command with named parameters, then either executes it, reads rows
 * with a SqlDataReader into value objects or an int list, or fills a DataSet through a
 * SqlDataAdapter. No state is kept between calls beyond the connection string, so the methods can
 * be called in any order. The overloads near the end take a TableLoginUserVO, unpack it and
 * forward to the parameter-list versions; the insert overload also copies the generated id back
 * onto the object.
 */
namespace SOLBELOR.DataLayer
{
    #region Using Section

    using System;
    using System.Data;
    using SOLBELOR.CommonLibrary;
    using System.Data.SqlClient;
    using System.Collections;
    using System.Collections.Generic;
    using SOLBELOR.DataLayer.NewSolbelor;

    #endregion

    public partial class Database : SingletonGeneric<Database>
    {
        #region Methods
        /// <summary>
        /// Inserta uno a uno
        /// </summary>
        public void usp_LoginFileExtension_InsertOneByOne(Int32 pIdLogin,
                                               Int32 pIdFileExtension,
                                               Boolean pActive)
        {
            // The catch rethrows whatever opening or executing raises, so callers get the same
            // exception as they would without the try block; nothing is swallowed, logged or
            // retried.
            try
            {
                // The using block disposes the connection, and so closes it, even when
                // ExecuteNonQuery throws, so no pooled connection stays checked out after a
                // failure.
                using (SqlConnection cn = new SqlConnection(_connectionString))
                {
                    cn.Open();
                    // The three arguments map one-to-one onto the procedure's parameters.
                    // AddWithValue infers the SQL type from the CLR type, so pActive goes as a bit
                    // and both ids go as int.
                    SqlCommand cmd = new SqlCommand("usp_LoginFileExtension_InsertOneByOne", cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@IdLogin", pIdLogin);
                    cmd.Parameters.AddWithValue("@IdFileExtension", pIdFileExtension);
                    cmd.Parameters.AddWithValue("@Active", pActive);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the IdFileExtension values the procedure yields for one login, in the order the
        /// rows arrive. An empty list, not null, means no rows. Each value is unboxed with a direct
        /// (int) cast, so the column must come back as a non-null int; a NULL value would make the
        /// cast throw InvalidCastException.
        /// </summary>
        public List<int> usp_LoginFileExtension_Select(Int32 pIdLogin)
        {
            List<int> list = new List<int>();
            DataSet ds = new DataSet();

            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();

                SqlCommand cmd;
                cmd = new SqlCommand("usp_LoginFileExtension_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", pIdLogin);

                // The reader only works while the connection is open, so every row is copied into
                // the list before the using block ends and closes the connection.
                SqlDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    list.Add((int)dataReader["IdFileExtension"]);
                }
            }
            return list;
        }

        /// <summary>
        /// Unlike the insert, Active is taken here as an int and sent as an int rather than a bit.
        /// The caller therefore chooses the exact value passed to the procedure, for example 1 or
        /// 0.
        /// </summary>
        public void usp_LoginFileExtension_Update(
            int IdLogin,
            int idFileExtension,
            int Active)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginFileExtension_Update", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.Parameters.AddWithValue("@IdFileExtension", idFileExtension);
                cmd.Parameters.AddWithValue("@Active", Active);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Looks up one login/extension pair and returns its extension id and extension text, or
        /// null when the procedure returns no rows. Only the first row is read; any further rows
        /// are ignored.
        /// </summary>
        public TableLoginFileExtensionVO usp_LoginFileExtension_Get(
            int idLogin,
            int idFileExtension)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd;
                cmd = new SqlCommand("usp_LoginFileExtension_Get", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", idLogin);
                cmd.Parameters.AddWithValue("@IdFileExtension", idFileExtension);
                SqlDataReader dataReader = cmd.ExecuteReader();
                if (dataReader.Read())
                {
                    // Ordinals are looked up by column name, so the order of columns in the result
                    // does not matter. GetOrdinal throws IndexOutOfRangeException if either name
                    // is missing from the result set.
                    int idFileExtensionIndex = dataReader.GetOrdinal("IdFileExtension");
                    int FileExtensionIndex = dataReader.GetOrdinal("FileExtension");

                    TableLoginFileExtensionVO row = new TableLoginFileExtensionVO();
                    // GetString and GetInt32 throw on a NULL column, so both FileExtension and
                    // IdFileExtension must be non-null in the matching row for the lookup to
                    // succeed.
                    row.FileExtension = dataReader.GetString(FileExtensionIndex);
                    row.IdFileExtension = dataReader.GetInt32(idFileExtensionIndex);
                    return row;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Creates a login through the procedure usp_Login_Insert and returns the
        /// database-generated id through the ref IdLogin argument. The incoming IdLogin value is
        /// only used to create the parameter, whose direction is switched to output before
        /// execution. The usp_Login_Insert method further down calls the same procedure name with a
        /// different parameter set.
        /// </summary>
        public void usp_LoginUser_Insert(
            bool active,
            int IdApplication,
            ref Int32 IdLogin,
            int IdLoginStatus,
            string LastName,
            string Login,
            string Name,
            string PasswordHashed,
            DateTime PasswordLastChange,
            String PasswordList,
            DateTime RegisteredDate,
            String cedula, int receivedAnswer)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_Insert", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.Parameters.AddWithValue("@IdLoginStatus", IdLoginStatus);
                cmd.Parameters.AddWithValue("@LastName", LastName);
                cmd.Parameters.AddWithValue("@Login", Login);
                cmd.Parameters.AddWithValue("@Name", Name);
                cmd.Parameters.AddWithValue("@PasswordHashed", PasswordHashed);
                cmd.Parameters.AddWithValue("@PasswordLastChange", PasswordLastChange);
                cmd.Parameters.AddWithValue("@PasswordList", PasswordList);
                // Type and direction are set after AddWithValue, so the parameter is explicitly an
                // int output no matter what type was inferred from the incoming value. The value
                // it receives is read after ExecuteNonQuery.
                cmd.Parameters["@IdLogin"].SqlDbType = SqlDbType.Int;
                cmd.Parameters["@IdLogin"].Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);
                cmd.Parameters.AddWithValue("@Cedula", cedula);
                cmd.Parameters.AddWithValue("@ReceivedAnswer", receivedAnswer);
                cmd.ExecuteNonQuery();
                // The cast requires the procedure to assign @IdLogin. If it leaves the parameter
                // NULL, Value is DBNull and the cast throws InvalidCastException. Example: if the
                // procedure sets 57, the caller's IdLogin variable becomes 57.
                IdLogin = (int)cmd.Parameters["@IdLogin"].Value;
            }
        }

        public void usp_LoginUser_Delete(Int32 IdLogin)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_Delete", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Writes every mapped column of one login row, identified by IdLogin. ReceiveAnswer is
        /// sent here as a bool, while the insert sends it as an int. Cedula is not sent, so this
        /// method cannot change it.
        /// </summary>
        public void usp_LoginUser_Update(
            bool active,
            Int32 IdApplication,
            Int32 IdLogin,
            Int32 IdLoginStatus,
            String LastName,
            String Login,
            String Name,
            String PasswordHashed,
            DateTime PasswordLastChange,
            Boolean ReceiveAnswer,
            String PasswordList,
            DateTime RegisteredDate)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginUser_Update", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.Parameters.AddWithValue("@IdLoginStatus", IdLoginStatus);
                cmd.Parameters.AddWithValue("@LastName", LastName);
                cmd.Parameters.AddWithValue("@Login", Login);
                cmd.Parameters.AddWithValue("@Name", Name);
                cmd.Parameters.AddWithValue("@PasswordHashed", PasswordHashed);
                cmd.Parameters.AddWithValue("@PasswordLastChange", PasswordLastChange);
                cmd.Parameters.AddWithValue("@PasswordList", PasswordList);
                cmd.Parameters.AddWithValue("@ReceiveAnswer", ReceiveAnswer);
                cmd.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates the status id together with the last name, login text and name for one login id.
        /// Password fields and dates are left out of the call.
        /// </summary>
        public void usp_LoginUserStatus_Update(int IdLogin, int IdLoginStatus, string LastName, string Login, string Name)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginUserStatus_Update", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.Parameters.AddWithValue("@IdLoginStatus", IdLoginStatus);
                cmd.Parameters.AddWithValue("@LastName", LastName);
                cmd.Parameters.AddWithValue("@Login", Login);
                cmd.Parameters.AddWithValue("@Name", Name);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Changes only the status id of one login, with none of the name fields that
        /// usp_LoginUserStatus_Update also sends.
        /// </summary>
        public void usp_Login_UpdateStatus(int IdLogin, int IdLoginStatus)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_UpdateStatus", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.Parameters.AddWithValue("@IdLoginStatus", IdLoginStatus);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Passes only the login id. What the procedure does with the active flag is decided in the
        /// database, not here.
        /// </summary>
        public void usp_Login_UpdateActive(int IdLogin)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_UpdateActive", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fill without a table name puts the first result set in a table named "Table", and any
        /// further sets in "Table1" and onward. Callers must index the result by those names or by
        /// position.
        /// </summary>
        public DataSet usp_LoginUser_SelectDS()
        {
            DataSet ds = new DataSet();

            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();

                SqlCommand cmd;
                cmd = new SqlCommand("usp_LoginUser_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // Fill runs on the already opened connection and leaves it open; the using block
                // is what closes it afterwards.
                da.Fill(ds);
            }
            return ds;
        }
        /// <summary>
        /// Returns the rows usp_Login_Select_User yields for one inbox id. The first result set is
        /// stored under the table name "Application", which is the name callers must use to read
        /// it.
        /// </summary>
        public DataSet usp_Login_Select_User(int idInbox)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();

                SqlCommand cmd;

                cmd = new SqlCommand("usp_Login_Select_User", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds, "Application");
            }
            return ds;
        }
        /// <summary>
        /// Reads every row from usp_Login_Select into TableLoginUserVO objects held in an untyped
        /// ArrayList, so callers must cast each element. Cedula, Revoked and ReceiveAnswer are not
        /// read and keep the defaults of a new TableLoginUserVO.
        /// </summary>
        public ArrayList usp_LoginUser_Select()
        {
            ArrayList resultado = new ArrayList();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();

                SqlCommand cmd;

                cmd = new SqlCommand("usp_Login_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataReader reader = cmd.ExecuteReader();

                /*Obtenemos los indices de las columnas obtenidas por el result set */
                int orIndexOfActive = reader.GetOrdinal("Active");
                int orIndexOfApplication = reader.GetOrdinal("IdApplication");
                int orIndexOflogin = reader.GetOrdinal("IdLogin");
                int orIndexloginStatus = reader.GetOrdinal("IdLoginStatus");
                int orIndexOflastName = reader.GetOrdinal("LastName");
                int orIndexOflogin1 = reader.GetOrdinal("Login");
                int orIndexOfName = reader.GetOrdinal("Name");
                int orIndexOfPasswordHash = reader.GetOrdinal("PasswordHashed");
                int orIndexOfPasswordLast = reader.GetOrdinal("PasswordLastChange");
                int orIndexOfPasswordList = reader.GetOrdinal("PasswordList");
                int orIndexOfRegistered = reader.GetOrdinal("RegisteredDate");

                // The ordinals are resolved once before the loop and reused for every row. A NULL
                // in any mapped column makes its typed getter throw SqlNullValueException, which
                // aborts the whole list rather than skipping that row.
                while (reader.Read())
                {
                    TableLoginUserVO itemTemp = new TableLoginUserVO();
                    itemTemp.Active = reader.GetBoolean(orIndexOfActive);
                    itemTemp.ApplicationId = reader.GetInt32(orIndexOfApplication);
                    itemTemp.LoginId = reader.GetInt32(orIndexOflogin);
                    itemTemp.AccountStatus = reader.GetInt32(orIndexloginStatus);
                    itemTemp.LastName = reader.GetString(orIndexOflastName);
                    itemTemp.LoginName = reader.GetString(orIndexOflogin1);
                    itemTemp.Name = reader.GetString(orIndexOfName);
                    itemTemp.HashedPassword = reader.GetString(orIndexOfPasswordHash);
                    itemTemp.LastChangedPassword = reader.GetDateTime(orIndexOfPasswordLast);
                    itemTemp.PasswordList = reader.GetString(orIndexOfPasswordList);
                    itemTemp.RegisteredDate = reader.GetDateTime(orIndexOfRegistered);

                    resultado.Add(itemTemp);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Returns the logins the procedure selects for one application in the table "Login", with
        /// an added text column, Estado, computed from Active.
        /// </summary>
        public DataSet usp_LoginUserByAproved_Select(int IdApplication)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();

                SqlCommand cmd;

                cmd = new SqlCommand("usp_LoginUserByAproved_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds, "Login");

                // Estado is added on the client after Fill. It exists only in this DataSet and is
                // not backed by any database column, so writing the DataSet back would have no
                // column to map it to.
                ds.Tables["Login"].Columns.Add(new DataColumn("Estado", typeof(String)));
                int i = 0;
                // The counter i advances with the foreach, so Rows[i] is always the same row as
                // row. Example: a row with Active = true gets "Activo", and one with false gets
                // "Inactivo". A NULL Active makes the (bool) cast throw.
                foreach (DataRow row in ds.Tables["Login"].Rows)
                {
                    ds.Tables["Login"].Rows[i]["Estado"] = (bool)row["Active"] ? "Activo" : "Inactivo";
                    i++;
                }
            }
            return ds;
        }

        /// <summary>
        /// Nuevo Procedimiento que retorna todos los usuarios de la aplicación pasada por parámetro
        /// </summary>
        /// <param name="IdApplication">Id Application a retornar</param>
        /// <returns>dataSet con los usuarios por aplicación</returns>
        public DataSet usp_LoginUser_SelectByApplication(int IdApplication)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd;

                cmd = new SqlCommand("usp_LoginUser_SelectByApplication", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds, "Login");

                // This is the same Estado derivation as in usp_LoginUserByAproved_Select; the two
                // methods differ only in the procedure they call.
                ds.Tables["Login"].Columns.Add(new DataColumn("Estado", typeof(String)));
                int i = 0;
                foreach (DataRow row in ds.Tables["Login"].Rows)
                {
                    ds.Tables["Login"].Rows[i]["Estado"] = (bool)row["Active"] ? "Activo" : "Inactivo";
                    i++;
                }
            }
            return ds;
        }

        /// <summary>
        /// Fetches one login by id with the fullest column set in this class, including Revoked,
        /// which the other single-row lookups do not read. Returns null when the procedure returns
        /// no row.
        /// </summary>
        public TableLoginUserVO usp_LoginUser_Get(
            int idLogin)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd;
                cmd = new SqlCommand("usp_LoginUser_Get", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@idLogin", idLogin);
                SqlDataReader dataReader = cmd.ExecuteReader();
                // Only the first row is used, and any additional rows are ignored. Each typed
                // getter below throws SqlNullValueException on NULL, so all 14 columns must be
                // non-null for the lookup to return an object.
                if (dataReader.Read())
                {
                    int orIndexOfActive = dataReader.GetOrdinal("Active");
                    int orIndexOfApplication = dataReader.GetOrdinal("IdApplication");
                    int orIndexOflogin = dataReader.GetOrdinal("IdLogin");
                    int orIndexloginStatus = dataReader.GetOrdinal("IdLoginStatus");
                    int orIndexOflastName = dataReader.GetOrdinal("LastName");
                    int orIndexOflogin1 = dataReader.GetOrdinal("Login");
                    int orIndexOfName = dataReader.GetOrdinal("Name");
                    int orIndexOfPasswordHash = dataReader.GetOrdinal("PasswordHashed");
                    int orIndexOfPasswordLast = dataReader.GetOrdinal("PasswordLastChange");
                    int orIndexOfPasswordList = dataReader.GetOrdinal("PasswordList");
                    int orIndexOfRegistered = dataReader.GetOrdinal("RegisteredDate");
                    int orIndexOfCedula = dataReader.GetOrdinal("Cedula");
                    int orIndexOfRevoked = dataReader.GetOrdinal("Revoked");
                    int orIndexOfReceived = dataReader.GetOrdinal("ReceiveAnswer");

                    TableLoginUserVO loginItem = new TableLoginUserVO();
                    loginItem.Active = dataReader.GetBoolean(orIndexOfActive);
                    loginItem.ApplicationId = dataReader.GetInt32(orIndexOfApplication);
                    loginItem.LoginId = dataReader.GetInt32(orIndexOflogin);
                    loginItem.AccountStatus = dataReader.GetInt32(orIndexloginStatus);
                    loginItem.LastName = dataReader.GetString(orIndexOflastName);
                    loginItem.LoginName = dataReader.GetString(orIndexOflogin1);
                    loginItem.Name = dataReader.GetString(orIndexOfName);
                    loginItem.HashedPassword = dataReader.GetString(orIndexOfPasswordHash);
                    loginItem.LastChangedPassword = dataReader.GetDateTime(orIndexOfPasswordLast);
                    loginItem.PasswordList = dataReader.GetString(orIndexOfPasswordList);
                    loginItem.RegisteredDate = dataReader.GetDateTime(orIndexOfRegistered);
                    loginItem.Cedula = dataReader.GetString(orIndexOfCedula);
                    loginItem.Revoked = dataReader.GetBoolean(orIndexOfRevoked);
                    // The ReceiveAnswer column, read as a bit through GetBoolean, fills the
                    // property spelled RecivedAnswer; the insert path converts that same property
                    // back to an int.
                    loginItem.RecivedAnswer = dataReader.GetBoolean(orIndexOfReceived);

                    return loginItem;
                }

                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Looks up a login by application id and login text through the procedure
        /// usp_LoginUser_SelectByName, and returns null when nothing matches. Revoked is not read,
        /// so it keeps its default value.
        /// </summary>
        public TableLoginUserVO usp_LoginUser_GetByName(int IdApplication, String Login)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd;
                cmd = new SqlCommand("usp_LoginUser_SelectByName", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                cmd.Parameters.AddWithValue("@Login", Login);
                SqlDataReader dataReader = cmd.ExecuteReader();
                // As with the other lookups, the 13 columns read below must all be present by name
                // and hold non-null values. Otherwise GetOrdinal or a typed getter throws instead
                // of the method returning null.
                if (dataReader.Read())
                {
                    int orIndexOfActive = dataReader.GetOrdinal("Active");
                    int orIndexOfApplication = dataReader.GetOrdinal("IdApplication");
                    int orIndexOflogin = dataReader.GetOrdinal("IdLogin");
                    int orIndexloginStatus = dataReader.GetOrdinal("IdLoginStatus");
                    int orIndexOflastName = dataReader.GetOrdinal("LastName");
                    int orIndexOflogin1 = dataReader.GetOrdinal("Login");
                    int orIndexOfName = dataReader.GetOrdinal("Name");
                    int orIndexOfPasswordHash = dataReader.GetOrdinal("PasswordHashed");
                    int orIndexOfPasswordLast = dataReader.GetOrdinal("PasswordLastChange");
                    int orIndexOfPasswordList = dataReader.GetOrdinal("PasswordList");
                    int orIndexOfRegistered = dataReader.GetOrdinal("RegisteredDate");
                    int orIndexOfCedula = dataReader.GetOrdinal("Cedula");
                    int orIndexOfReceived = dataReader.GetOrdinal("ReceiveAnswer");

                    TableLoginUserVO loginItem = new TableLoginUserVO();
                    loginItem.Active = dataReader.GetBoolean(orIndexOfActive);
                    loginItem.ApplicationId = dataReader.GetInt32(orIndexOfApplication);
                    loginItem.LoginId = dataReader.GetInt32(orIndexOflogin);
                    loginItem.AccountStatus = dataReader.GetInt32(orIndexloginStatus);
                    loginItem.LastName = dataReader.GetString(orIndexOflastName);
                    loginItem.LoginName = dataReader.GetString(orIndexOflogin1);
                    loginItem.Name = dataReader.GetString(orIndexOfName);
                    loginItem.HashedPassword = dataReader.GetString(orIndexOfPasswordHash);
                    loginItem.LastChangedPassword = dataReader.GetDateTime(orIndexOfPasswordLast);
                    loginItem.PasswordList = dataReader.GetString(orIndexOfPasswordList);
                    loginItem.RegisteredDate = dataReader.GetDateTime(orIndexOfRegistered);
                    loginItem.AccountStatus = dataReader.GetInt32(orIndexloginStatus);
                    loginItem.Cedula = dataReader.GetString(orIndexOfCedula);
                    loginItem.RecivedAnswer = dataReader.GetBoolean(orIndexOfReceived);

                    return loginItem;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Looks up a login by login text alone, with no application id, through the procedure
        /// usp_LoginUser_Login. If several rows match, the first one the procedure returns is used.
        /// </summary>
        public TableLoginUserVO usp_LoginUser_GetByLogin(String Login)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd;
                cmd = new SqlCommand("usp_LoginUser_Login", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Login", Login);
                SqlDataReader dataReader = cmd.ExecuteReader();
                if (dataReader.Read())
                {
                    int orIndexOfActive = dataReader.GetOrdinal("Active");
                    int orIndexOfApplication = dataReader.GetOrdinal("IdApplication");
                    int orIndexOflogin = dataReader.GetOrdinal("IdLogin");
                    int orIndexloginStatus = dataReader.GetOrdinal("IdLoginStatus");
                    int orIndexOflastName = dataReader.GetOrdinal("LastName");
                    int orIndexOflogin1 = dataReader.GetOrdinal("Login");
                    int orIndexOfName = dataReader.GetOrdinal("Name");
                    int orIndexOfPasswordHash = dataReader.GetOrdinal("PasswordHashed");
                    int orIndexOfPasswordLast = dataReader.GetOrdinal("PasswordLastChange");
                    int orIndexOfPasswordList = dataReader.GetOrdinal("PasswordList");
                    int orIndexOfRegistered = dataReader.GetOrdinal("RegisteredDate");
                    int orIndexOfCedula = dataReader.GetOrdinal("Cedula");
                    int orIndexOfReceived = dataReader.GetOrdinal("ReceiveAnswer");

                    TableLoginUserVO loginItem = new TableLoginUserVO();
                    loginItem.Active = dataReader.GetBoolean(orIndexOfActive);
                    loginItem.ApplicationId = dataReader.GetInt32(orIndexOfApplication);
                    loginItem.LoginId = dataReader.GetInt32(orIndexOflogin);
                    loginItem.AccountStatus = dataReader.GetInt32(orIndexloginStatus);
                    loginItem.LastName = dataReader.GetString(orIndexOflastName);
                    loginItem.LoginName = dataReader.GetString(orIndexOflogin1);
                    loginItem.Name = dataReader.GetString(orIndexOfName);
                    loginItem.HashedPassword = dataReader.GetString(orIndexOfPasswordHash);
                    loginItem.LastChangedPassword = dataReader.GetDateTime(orIndexOfPasswordLast);
                    loginItem.PasswordList = dataReader.GetString(orIndexOfPasswordList);
                    loginItem.RegisteredDate = dataReader.GetDateTime(orIndexOfRegistered);
                    loginItem.AccountStatus = dataReader.GetInt32(orIndexloginStatus);
                    loginItem.Cedula = dataReader.GetString(orIndexOfCedula);
                    loginItem.RecivedAnswer = dataReader.GetBoolean(orIndexOfReceived);

                    return loginItem;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Looks up a login by identification (Cedula) within one application. The column mapping
        /// and the null-on-no-row rule are the same as in usp_LoginUser_GetByName.
        /// </summary>
        public TableLoginUserVO usp_LoginUser_SelectByIdentification(int IdApplication, String cedula)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd;
                cmd = new SqlCommand("usp_LoginUser_SelectByIdentification", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Cedula", cedula);
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                SqlDataReader dataReader = cmd.ExecuteReader();
                if (dataReader.Read())
                {
                    int orIndexOfActive = dataReader.GetOrdinal("Active");
                    int orIndexOfApplication = dataReader.GetOrdinal("IdApplication");
                    int orIndexOflogin = dataReader.GetOrdinal("IdLogin");
                    int orIndexloginStatus = dataReader.GetOrdinal("IdLoginStatus");
                    int orIndexOflastName = dataReader.GetOrdinal("LastName");
                    int orIndexOflogin1 = dataReader.GetOrdinal("Login");
                    int orIndexOfName = dataReader.GetOrdinal("Name");
                    int orIndexOfPasswordHash = dataReader.GetOrdinal("PasswordHashed");
                    int orIndexOfPasswordLast = dataReader.GetOrdinal("PasswordLastChange");
                    int orIndexOfPasswordList = dataReader.GetOrdinal("PasswordList");
                    int orIndexOfRegistered = dataReader.GetOrdinal("RegisteredDate");
                    int orIndexOfCedula = dataReader.GetOrdinal("Cedula");
                    int orIndexOfReceived = dataReader.GetOrdinal("ReceiveAnswer");


                    TableLoginUserVO loginItem = new TableLoginUserVO();
                    loginItem.Active = dataReader.GetBoolean(orIndexOfActive);
                    loginItem.ApplicationId = dataReader.GetInt32(orIndexOfApplication);
                    loginItem.LoginId = dataReader.GetInt32(orIndexOflogin);
                    loginItem.AccountStatus = dataReader.GetInt32(orIndexloginStatus);
                    loginItem.LastName = dataReader.GetString(orIndexOflastName);
                    loginItem.LoginName = dataReader.GetString(orIndexOflogin1);
                    loginItem.Name = dataReader.GetString(orIndexOfName);
                    loginItem.HashedPassword = dataReader.GetString(orIndexOfPasswordHash);
                    loginItem.LastChangedPassword = dataReader.GetDateTime(orIndexOfPasswordLast);
                    loginItem.PasswordList = dataReader.GetString(orIndexOfPasswordList);
                    loginItem.RegisteredDate = dataReader.GetDateTime(orIndexOfRegistered);
                    loginItem.AccountStatus = dataReader.GetInt32(orIndexloginStatus);
                    loginItem.Cedula = dataReader.GetString(orIndexOfCedula);
                    loginItem.RecivedAnswer = dataReader.GetBoolean(orIndexOfReceived);

                    return loginItem;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Forwards a value object to the parameter-list insert, writes the generated id into
        /// LoginId and returns the same instance it was given. The bool RecivedAnswer becomes an
        /// int through Convert.ToInt32: true gives 1 and false gives 0.
        /// </summary>
        public TableLoginUserVO usp_LoginUser_Insert(TableLoginUserVO data)
        {
            // Id starts at 0 only because a ref argument must be assigned first. The insert
            // overwrites it with the output parameter, or throws if that parameter comes back
            // NULL.
            int Id = 0;
            usp_LoginUser_Insert(data.Active,
                                 data.ApplicationId,
                                 ref Id,
                                 data.AccountStatus,
                                 data.LastName,
                                 data.LoginName,
                                 data.Name,
                                 data.HashedPassword,
                                 data.LastChangedPassword,
                                 data.PasswordList,
                                 data.RegisteredDate,
                                 data.Cedula,
                                 Convert.ToInt32(data.RecivedAnswer));

            data.LoginId = Id;
            return data;
        }

        /// <summary>
        /// Deletes by the object's LoginId alone; no other property is used.
        /// </summary>
        public void usp_LoginUser_Delete(TableLoginUserVO data)
        {
            usp_LoginUser_Delete(data.LoginId);
        }

        /// <summary>
        /// Forwards the mapped properties to the parameter-list update by position. ReceiveAnswer
        /// sits between LastChangedPassword and PasswordList, so a change to either signature must
        /// keep this argument order in step. Cedula and Revoked are not sent.
        /// </summary>
        public void usp_LoginUser_Update(TableLoginUserVO data)
        {
            usp_LoginUser_Update(
                        data.Active,
                        data.ApplicationId,
                        data.LoginId,
                        data.AccountStatus,
                        data.LastName,
                        data.LoginName,
                        data.Name,
                        data.HashedPassword,
                        data.LastChangedPassword,
                        data.RecivedAnswer, //ReceiveAnswer
                        data.PasswordList,
                        data.RegisteredDate);
        }

        /// <summary>
        /// Forwards only the id, the status and the three name fields; the object's other
        /// properties have no effect on this update.
        /// </summary>
        public void usp_LoginUserStatus_Update(TableLoginUserVO data)
        {
            usp_LoginUserStatus_Update(data.LoginId, data.AccountStatus, data.LastName, data.LoginName, data.Name);
        }

        /// <summary>
        /// Returns the rows of usp_LoginStatus_Select in a DataSet table named "Table", since Fill
        /// is given no table name.
        /// </summary>
        public DataSet usp_LoginStatus_Select()
        {
            DataSet ds = new DataSet();

            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();

                SqlCommand cmd;
                cmd = new SqlCommand("usp_LoginStatus_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }
        /// <summary>
        /// Reloads the login by the object's LoginId and returns a new object, or null. The
        /// argument itself is not updated.
        /// </summary>
        public TableLoginUserVO usp_LoginUser_Get(TableLoginUserVO data)
        {
            return usp_LoginUser_Get(data.LoginId);
        }



        public void usp_Login_Insert(bool active, out Int32 loginId, DateTime registeredDate, Boolean useCertificate)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_Insert", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                // The next two lines make this an int output parameter, and its value is read back
                // after execution. If the procedure leaves it NULL, the (int) cast on assignment
                // throws InvalidCastException.
                cmd.Parameters.AddWithValue("@LoginId", typeof(int));
                cmd.Parameters["@LoginId"].SqlDbType = SqlDbType.Int;
                cmd.Parameters["@LoginId"].Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                cmd.Parameters.AddWithValue("@UseCertificate", useCertificate);
                cmd.ExecuteNonQuery();
                loginId = (int)cmd.Parameters["@LoginId"].Value;
            }
        }

        public void usp_Login_Delete(Int32 loginId)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_Delete", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@LoginId", loginId);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates the active flag, registered date and certificate flag of one login, identified
        /// by loginId.
        /// </summary>
        public void usp_Login_Update(bool active, Int32 loginId, DateTime registeredDate, Boolean useCertificate)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_Update", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@LoginId", loginId);
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                cmd.Parameters.AddWithValue("@UseCertificate", useCertificate);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fills the whole usp_Login_Select result into a table named "Table". usp_LoginUser_Select
        /// calls the same procedure but maps its rows into TableLoginUserVO objects instead.
        /// </summary>
        public DataSet usp_Login_SelectDS()
        {
            DataSet ds = new DataSet();

            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd;
                cmd = new SqlCommand("usp_Login_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }

        #endregion
    }
}
