/*
 * Calls SQL Server stored procedures for logins, login-to-inbox links, login configurations and
 * certificates through methods on the singleton Database class. Each method that talks to the
 * database opens its own connection from _connectionString inside a using block, so calls share no
 * connection and no transaction is opened here. Reads come back in one of two forms: disconnected
 * DataSets filled by SqlDataAdapter, or value objects built row by row from a SqlDataReader into
 * ArrayList or List results. The overloads that take a value object only unpack its fields and
 * forward them to the scalar-parameter methods. Any change to a procedure's parameters therefore
 * belongs in the scalar method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataLayer.NewSolbelor;
using System.Collections;

namespace SOLBELOR.DataLayer
{
    public partial class Database : SOLBELOR.CommonLibrary.SingletonGeneric<Database>
    {
        /// <summary>
        /// Runs usp_Login_SelectByGroup for one group and returns a disconnected DataSet. Fill gets
        /// no table name, so the first result set lands in a table called "Table". A group with no
        /// logins yields that table with no rows rather than null.
        /// </summary>
        public DataSet usp_Login_SelectDS(Int32 groupId)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_SelectByGroup", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@GroupId", groupId);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // Fill leaves the already open connection open. The using block closes it once the
                // DataSet holds the rows.
                da.Fill(ds);
            }
            return ds;
        }

	    /// <summary>
	    /// Reads every row of usp_Login_Select into TableLoginVO objects. The ArrayList holds them
	    /// as object, so callers must cast each item back to TableLoginVO.
	    /// </summary>
	    public ArrayList usp_Login_Select()
        {
            ArrayList array = new ArrayList();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataReader dr = cmd.ExecuteReader();
                // Column ordinals are resolved once from the result schema, before the first Read,
                // and reused for every row. A missing column throws IndexOutOfRangeException here,
                // before any object is built.
                int Active = dr.GetOrdinal("Active");
                int IdLogin = dr.GetOrdinal("IdLogin");
                int RegisteredDate = dr.GetOrdinal("RegisteredDate");
                int UseCertificate = dr.GetOrdinal("UseCertificate");
                while(dr.Read())
                {
                    TableLoginVO loginVO = new TableLoginVO();
                    // The typed getters throw on a database NULL, so all four columns must be
                    // non-null in every row for the loop to finish.
                    loginVO.Active = dr.GetBoolean(Active);
                    loginVO.LoginId = dr.GetInt32(IdLogin);
                    loginVO.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    loginVO.UseCertificate = dr.GetBoolean(UseCertificate);
                    array.Add(loginVO);
                }
            }
            return array;
        }

        /// <summary>
        /// Returns only the first row of usp_Login_Get, or null when the procedure returns no rows,
        /// so callers must null-check. Any extra rows are ignored.
        /// </summary>
        public TableLoginVO usp_Login_Get(Int32 loginId)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_Get", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@LoginId", loginId);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    int Active = dr.GetOrdinal("Active");
                    // This result set is read through a column named LoginId, while
                    // usp_Login_Select exposes the value as IdLogin. Each mapping must follow its
                    // own procedure's column names.
                    int IdLogin = dr.GetOrdinal("LoginId");
                    int RegisteredDate = dr.GetOrdinal("RegisteredDate");
                    int UseCertificate = dr.GetOrdinal("UseCertificate");
                    TableLoginVO loginVO = new TableLoginVO();
                    loginVO.Active = dr.GetBoolean(Active);
                    loginVO.LoginId = dr.GetInt32(IdLogin);
                    loginVO.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    loginVO.UseCertificate = dr.GetBoolean(UseCertificate);
                    // Returning from inside the using still disposes the connection before the
                    // object reaches the caller.
                    return loginVO;
                }
                return null;
            }
        }

        /// <summary>
        /// Loads the logins of one application, filtered by the server flag, and maps each row into
        /// a TableLoginUserVO by column name.
        /// </summary>
        public List<TableLoginUserVO> usp_Login_GetByIdApplication(Int32 idApplication, bool isServer)
        {
            List<TableLoginUserVO> list = new List<TableLoginUserVO>();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Login_GetByIdApplication", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdApplication", idApplication);
                cmd.Parameters.AddWithValue("@pIsServer", isServer);
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Each direct cast throws InvalidCastException if its column is NULL (DBNull)
                    // or of another type. One such row aborts the whole call, and no partial list
                    // is returned.
                    TableLoginUserVO data = new TableLoginUserVO()
                    {
                        LoginName = (String)dr["Login"],
                        Cedula = (String)dr["Cedula"],
                        Name = (String)dr["Name"],
                        LastName = (String)dr["LastName"],
                        PasswordList = (String)dr["PasswordList"],
                        HashedPassword = (String)dr["PasswordHashed"],
                        LastChangedPassword = (DateTime)dr["PasswordLastChange"],
                        RegisteredDate = (DateTime)dr["RegisteredDate"],
                        ApplicationId = (Int32)dr["IdApplication"],
                        LoginId = (Int32)dr["IdLogin"],
                        IsServer = (bool)dr["IsServer"],
                        Active = (bool)dr["Active"],
                    };
                    list.Add(data);

                }
                // Returning here closes the connection after the list is complete. An empty result
                // gives an empty list, never null.
                return list;
            }
        }

	    /// <summary>
	    /// Inserts through the overload that has an out parameter, then writes the generated id
	    /// back into the same object. The returned instance is the argument itself with LoginId
	    /// set.
	    /// </summary>
	    public TableLoginVO usp_Login_Insert(TableLoginVO data)
        {
            Int32 LoginId;
            this.usp_Login_Insert(data.Active, //0
                out LoginId,
                data.RegisteredDate, //2
                data.UseCertificate //3
            );

            // Only LoginId changes; Active, RegisteredDate and UseCertificate stay as the caller
            // supplied them.
            data.LoginId = LoginId;
            return data;
        }

        /// <summary>
        /// Only the object's LoginId is used; its other fields play no part in which row is
        /// deleted.
        /// </summary>
        public void usp_Login_Delete(TableLoginVO data)
        {
            this.usp_Login_Delete(data.LoginId);
        }

        /// <summary>
        /// Forwards all four fields: LoginId picks the row, and the other three are passed as the
        /// new values.
        /// </summary>
        public void usp_Login_Update(TableLoginVO data)
        {
            this.usp_Login_Update(data.Active, //0
                data.LoginId, //1
                data.RegisteredDate, //2
                data.UseCertificate //3
            );

        }

        /// <summary>
        /// Looks up by the object's LoginId alone. It returns a new instance read from the
        /// database, or null, and leaves the argument unchanged.
        /// </summary>
        public TableLoginVO usp_Login_Get(TableLoginVO data)
        {
            return this.usp_Login_Get(data.LoginId); //0
        }

	    /// <summary>
	    /// Lists the file extensions of one login as TableLoginFileExtensionVO items in an
	    /// ArrayList, one per row.
	    /// </summary>
	    public ArrayList usp_LoginFileExtension_GetByLogin(Int32 Idlogin)
        {
            ArrayList array = new ArrayList();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginFileExtension_GetByLogin", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", Idlogin);
                SqlDataReader dr = cmd.ExecuteReader();
                // Ten ordinals are resolved once before reading. Each getter below throws on NULL,
                // so FileExtension and Description must be non-null strings and MaxFileSize an int
                // column.
                int IdLogin = dr.GetOrdinal("IdLogin");
                int IdApplication = dr.GetOrdinal("IdApplication");
                int IdFileExtension = dr.GetOrdinal("IdFileExtension");
                int FileExtension = dr.GetOrdinal("FileExtension");
                int Description = dr.GetOrdinal("Description");
                int InExtension = dr.GetOrdinal("InExtension");
                int IsLongName = dr.GetOrdinal("IsLongName");
                int MaxFileSize = dr.GetOrdinal("MaxFileSize");
                int Active = dr.GetOrdinal("Active");
                int RegisteredDate = dr.GetOrdinal("RegisteredDate");
                while(dr.Read())
                {
                    TableLoginFileExtensionVO file = new TableLoginFileExtensionVO();
                    file.IdLogin = dr.GetInt32(IdLogin);
                    file.IdApplication = dr.GetInt32(IdApplication);
                    file.IdFileExtension = dr.GetInt32(IdFileExtension);
                    file.FileExtension = dr.GetString(FileExtension);
                    file.Description = dr.GetString(Description);
                    file.InExtension = dr.GetBoolean(InExtension);
                    file.IsLongName = dr.GetBoolean(IsLongName);
                    file.MaxFileSize = dr.GetInt32(MaxFileSize);
                    file.Active = dr.GetBoolean(Active);
                    file.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    array.Add(file);
                }
            }
            return array;
        }

	    /// <summary>
	    /// Links one inbox to one login with the given registration date. Nothing is returned, and
	    /// a failing procedure surfaces as a SqlException.
	    /// </summary>
	    public void usp_LoginInbox_Insert(Int32 IdInbox, Int32 IdLogin, DateTime registeredDate)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_Insert", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox);
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                cmd.ExecuteNonQuery();
            }
        }

	    /// <summary>
	    /// Parameters are matched by name, so the order here (application first) need not follow
	    /// the method's argument order (login first).
	    /// </summary>
	    public DataSet usp_InboxLogin_SelectByLogin(Int32 Idlogin,Int32 IdApp)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_InboxLogin_SelectByLogin", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@ApplicationId", IdApp);
                cmd.Parameters.AddWithValue("@LoginId", Idlogin);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Sends the inbox and login ids to the delete procedure. Callers holding a
        /// TableInboxLoginVO use the overload further down, which unpacks these two fields.
        /// </summary>
        public void usp_LoginInbox_Delete(Int32 IdInbox, Int32 IdLogin)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_Delete", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox);
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.ExecuteNonQuery();
            }
        }

	    /// <summary>
	    /// Sends only the two ids. Unlike usp_LoginInbox_Update it passes no status, so any change
	    /// to the active value is decided inside the procedure.
	    /// </summary>
	    public void usp_LoginInbox_UpdateActive(Int32 IdInbox, Int32 IdLogin)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_UpdateActive", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox); //0
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin); //1
                cmd.ExecuteNonQuery();
            }
        }

        public void usp_LoginInbox_Update(Int32 pIdInbox, Int32 pIdLogin, Status pStatus)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_Update", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdInbox", pIdInbox);
                cmd.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                cmd.Parameters.AddWithValue("@pActive", pStatus);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns every row of usp_LoginInbox_Select in the default table "Table".
        /// usp_LoginInbox_Select further down runs the same procedure but maps the rows to objects.
        /// </summary>
        public DataSet usp_LoginInbox_SelectDS()
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Names the filled table "LoginInbox" so the added column and the loop below can address
        /// it by name. It then adds a display column derived from Active.
        /// </summary>
        public DataSet usp_LoginInbox_SelectByLogin(Int32 IdApplication, Int32 IdLogin)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_SelectByLogin", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds,"LoginInbox");

                //Agregar columna Estado:
                ds.Tables["LoginInbox"].Columns.Add(new DataColumn("Estado", typeof(System.String)));
                // contador advances in step with foreach, so Rows[contador] is always the row
                // being visited. For example, a second row with Active true gets "Activo" in
                // Estado, and a row with Active false gets "Inactivo".
                int contador = 0;
                foreach(DataRow row in ds.Tables["LoginInbox"].Rows)
                {
                    // The Boolean cast throws if Active is NULL, which aborts the call with no
                    // DataSet returned. The Estado column exists only in memory, since it was
                    // added after Fill and is never written back.
                    ds.Tables["LoginInbox"].Rows[contador]["Estado"] = ((Boolean)row["Active"]) ? "Activo" : "Inactivo";
                    contador++;
                }
            }
            return ds;
        }

	    /// <summary>
	    /// Runs usp_LoginInbox_SelectByIdInbox for one inbox id. The rows land in the default table
	    /// "Table".
	    /// </summary>
	    public DataSet usp_LoginInbox_SelectByIdInbox(Int32 IdInbox)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_SelectByIdInbox", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Runs the same procedure as usp_LoginInbox_SelectDS, but turns each row into a
        /// TableInboxLoginVO. Only IdInbox, IdLogin and RegisteredDate are filled; other fields
        /// keep their defaults.
        /// </summary>
        public ArrayList usp_LoginInbox_Select()
        {
            ArrayList array = new ArrayList();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataReader dr = cmd.ExecuteReader();
                int IdInbox = dr.GetOrdinal("IdInbox");
                int IdLogin = dr.GetOrdinal("IdLogin");
                int RegisteredDate = dr.GetOrdinal("RegisteredDate");
                while(dr.Read())
                {
                    TableInboxLoginVO dataVO = new TableInboxLoginVO();
                    dataVO.IdInbox = dr.GetInt32(IdInbox);
                    dataVO.IdLogin = dr.GetInt32(IdLogin);
                    dataVO.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    array.Add(dataVO);
                }
            }
            return array;
        }

        /// <summary>
        /// Maps IdInbox, IdLogin and the Inbox string of each row by name. RegisteredDate is not
        /// read here, so it keeps its default in the returned objects.
        /// </summary>
        public List<TableInboxLoginVO> usp_LoginInbox_SelectByLoginId(Int32 Idlogin)
        {
            List<TableInboxLoginVO> list = new List<TableInboxLoginVO>();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_SelectByIdLogin", cn);
                // Parameters may be added before CommandType is set; both only need to be in place
                // before ExecuteReader runs.
                cmd.Parameters.AddWithValue("@Idlogin", Idlogin);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataReader dr = cmd.ExecuteReader();
                while(dr.Read())
                {
                    TableInboxLoginVO dataVO = new TableInboxLoginVO()
                    {
                        IdInbox = (Int32)dr["IdInbox"],
                        IdLogin = (Int32)dr["IdLogin"],
                        Inbox = (String)dr["Inbox"]
                    };
                    list.Add(dataVO);
                }
            }
            return list;
        }
        /// <summary>
        /// Returns the first row for the inbox and login pair, or null when the procedure returns
        /// none.
        /// </summary>
        public TableInboxLoginVO usp_LoginInbox_Get(Int32 Idinbox, Int32 Idlogin)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_Get", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", Idinbox);
                cmd.Parameters.AddWithValue("@IdLogin", Idlogin);
                SqlDataReader dr = cmd.ExecuteReader();
                if(dr.Read())
                {
                    // Ordinals are taken after Read here because only one row is consumed, so the
                    // lookup happens once either way.
                    int IdInbox = dr.GetOrdinal("IdInbox");
                    int IdLogin = dr.GetOrdinal("IdLogin");
                    int RegisteredDate = dr.GetOrdinal("RegisteredDate");
                    TableInboxLoginVO dataVO = new TableInboxLoginVO();
                    dataVO.IdInbox = dr.GetInt32(IdInbox);
                    dataVO.IdLogin = dr.GetInt32(IdLogin);
                    dataVO.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    return dataVO;
                }
                return null;
            }
        }

	    public TableInboxLoginVO usp_LoginInbox_Get(Int32 Idlogin)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginInbox_SelectByLogin", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", Idlogin);
                SqlDataReader dr = cmd.ExecuteReader();
                if(dr.Read())
                {
                    int IdInbox = dr.GetOrdinal("IdInbox");
                    int IdLogin = dr.GetOrdinal("IdLogin");
                    int RegisteredDate = dr.GetOrdinal("RegisteredDate");
                    TableInboxLoginVO dataVO = new TableInboxLoginVO();
                    dataVO.IdInbox = dr.GetInt32(IdInbox);
                    dataVO.IdLogin = dr.GetInt32(IdLogin);
                    dataVO.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    return dataVO;
                }
                return null;
            }
        }

	    /// <summary>
	    /// Passes the three fields on and returns the same object unchanged. Unlike
	    /// usp_Login_Insert, no generated id is read back.
	    /// </summary>
	    public TableInboxLoginVO usp_LoginInbox_Insert(TableInboxLoginVO data)
        {
            this.usp_LoginInbox_Insert(data.IdInbox, //0
                data.IdLogin, //1
                data.RegisteredDate //2
            );

            return data;
        }

        /// <summary>
        /// The pair IdInbox and IdLogin selects the link to delete; the object's other fields are
        /// ignored.
        /// </summary>
        public void usp_LoginInbox_Delete(TableInboxLoginVO data)
        {
            this.usp_LoginInbox_Delete(data.IdInbox, //0
                data.IdLogin //1
            );

        }

        /// <summary>
        /// Calls usp_LoginInbox_UpdateActive rather than the Status overload. Only the two ids
        /// reach the database, and no other field of the object is written.
        /// </summary>
        public void usp_LoginInbox_Update(TableInboxLoginVO data)
        {
            this.usp_LoginInbox_UpdateActive(data.IdInbox, //0
                data.IdLogin //1
            );

        }

        /// <summary>
        /// Keyed on IdInbox and IdLogin. It returns a fresh object from the database or null, never
        /// the argument itself.
        /// </summary>
        public TableInboxLoginVO usp_LoginInbox_Get2(TableInboxLoginVO data)
        {
            return this.usp_LoginInbox_Get(data.IdInbox, //0
                data.IdLogin //1
            );
        }

        /// <summary>
        /// Fills a table named "Session_Previous" from the procedure for one inbox and login pair.
        /// The DataSet stays usable after the connection closes.
        /// </summary>
        public DataSet usp_Session_Previous(int IdInbox, int IdLogin)
        {
            DataSet theDataSet = new DataSet();
            DataColumn column = new DataColumn();
            using (SqlConnection theConnection = new SqlConnection(_connectionString))
            {
                theConnection.Open();
                SqlCommand theCommand = new SqlCommand("usp_Session_Previous", theConnection);
                theCommand.CommandType = CommandType.StoredProcedure;
                theCommand.Parameters.AddWithValue("@IdInbox", IdInbox);
                theCommand.Parameters.AddWithValue("@IdLogin", IdLogin);
                SqlDataAdapter theDataAdapter = new SqlDataAdapter();
                theDataAdapter.SelectCommand = theCommand;
                theDataAdapter.Fill(theDataSet, "Session_Previous");
            }

            // Return the result
            return theDataSet;
        }

        /// <summary>
        /// Inserts a login configuration row. The //0 to //3 markers number the parameters in the
        /// order they are added.
        /// </summary>
        public void usp_LoginConfiguration_Insert(Int32 IdConfiguration, Int32 IdLogin, bool Downloaded, DateTime RegisteredDate)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginConfiguration_Insert", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdConfiguration", IdConfiguration); //0
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin); //1
                cmd.Parameters.AddWithValue("@Downloaded", Downloaded); //2
                cmd.Parameters.AddWithValue("@RegisteredDate", RegisteredDate); //3
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fills a table named "LoginConfiguration". The command and adapter are disposed early;
        /// the DataSet is unaffected because it holds its own copy of the rows.
        /// </summary>
        public DataSet usp_LoginConfiguration_SelectDS(Int32 idConfiguration)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginConfiguration_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdConfiguration", idConfiguration);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds, "LoginConfiguration");
                cmd.Dispose();
                cmd = null;
                da.Dispose();
                da = null;
            }
            return ds;
        }

	    public int usp_Certificate_Insert(bool active, //0
            int IdCertificateIssuer, //1
            String certificateSerialNumber, //2
            DateTime lastCheck, //3
            String publicKey, //4
            DateTime validFrom, //5
            DateTime validUntil, //6
            DateTime registeredDate, //7
            bool revoked) //8
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Certificate_Insert", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active); //0
                // The value given here is never sent. The next two lines make the parameter an Int
                // and output only, so the procedure alone sets it.
                cmd.Parameters.AddWithValue("@CertificateId", typeof(Int32)); //1
                cmd.Parameters["@CertificateId"].SqlDbType = SqlDbType.Int; //1
                cmd.Parameters["@CertificateId"].Direction = ParameterDirection.Output; //1
                cmd.Parameters.AddWithValue("@CertificateIssuerId", IdCertificateIssuer); //2
                cmd.Parameters.AddWithValue("@CertificateSerialNumber", certificateSerialNumber); //3
                cmd.Parameters.AddWithValue("@LastCheck", lastCheck); //4
                cmd.Parameters.AddWithValue("@PublicKey", publicKey); //5
                cmd.Parameters.AddWithValue("@ValidFrom", validFrom); //6
                cmd.Parameters.AddWithValue("@ValidUntil", validUntil); //7
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate); //8
                cmd.Parameters.AddWithValue("@Revoked", revoked); //9
                cmd.ExecuteNonQuery();
                // The output value can only be read after ExecuteNonQuery. If the procedure leaves
                // it NULL, the value is DBNull and this cast throws InvalidCastException.
                return (Int32)cmd.Parameters["@CertificateId"].Value;
            }
        }

        /// <summary>
        /// Deletes by certificate id alone.
        /// </summary>
        public void usp_Certificate_Delete(Int32 IdCertificate)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Certificate_Delete", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdCertificate", IdCertificate);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends the certificate id with the listed fields. The registered date and the revoked
        /// flag are not passed to this procedure.
        /// </summary>
        public void usp_Certificate_Update(bool active, Int32 IdCertificate, Int32 IdCertificateIssuer, String certificateSerialNumber, DateTime lastCheck, String publicKey, DateTime validFrom, DateTime validUntil)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Certificate_Update", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@IdCertificate", IdCertificate);
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", IdCertificateIssuer);
                cmd.Parameters.AddWithValue("@CertificateSerialNumber", certificateSerialNumber);
                cmd.Parameters.AddWithValue("@LastCheck", lastCheck);
                cmd.Parameters.AddWithValue("@PublicKey", publicKey);
                cmd.Parameters.AddWithValue("@ValidFrom", validFrom);
                cmd.Parameters.AddWithValue("@ValidUntil", validUntil);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Unlike usp_Certificate_Update, this keys on a login id and uses p-prefixed parameter
        /// names. The active flag, last check and revoked values are not sent.
        /// </summary>
        public void usp_Certificate_UpdateByIdLogin(Int32 pIdLogin, Int32 pIdCertificateIssuer, String pCertificateSerialNumber, String pPublicKey, DateTime pValidUntil, DateTime pValidFrom)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Certificate_UpdateByIdLogin", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                cmd.Parameters.AddWithValue("@pIdCertificateIssuer", pIdCertificateIssuer);
                cmd.Parameters.AddWithValue("@pCertificateSerialNumber", pCertificateSerialNumber);
                cmd.Parameters.AddWithValue("@pPublicKey", pPublicKey);
                cmd.Parameters.AddWithValue("@pValidUntil", pValidUntil);
                cmd.Parameters.AddWithValue("@pValidFrom", pValidFrom); 
                cmd.ExecuteNonQuery();
            }
        }

        public void usp_Certificate_UpdateByIdLogin(TableLoginUserVO dataLogin, TableCertificateVO dataCertificate)
        {
            // Argument order matters here: ValidUntil comes before ValidFrom in the six-parameter
            // overload. Swapping them still compiles, because both are DateTime.
            usp_Certificate_UpdateByIdLogin(dataLogin.LoginId, dataCertificate.IdCertificateIssuer, dataCertificate.CertificateSerialNumber, 
                dataCertificate.PublicKey, dataCertificate.ValidUntil, dataCertificate.ValidFrom);
        }

        /// <summary>
        /// Returns what ExecuteNonQuery reports: the number of rows affected, or -1 when the
        /// procedure suppresses row counts with SET NOCOUNT ON.
        /// </summary>
        public int usp_Certificate_ChangeRevokeTo2()
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                int rows;
                SqlCommand cmd = new SqlCommand("usp_Certificate_ChangeRevokeTo2", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                rows = cmd.ExecuteNonQuery();
                return rows;
            }
        }

        /// <summary>
        /// Same row-count contract as usp_Certificate_ChangeRevokeTo2; this procedure also takes no
        /// parameters.
        /// </summary>
        public int usp_Certificate_EliminateStatus2()
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                int rows;
                SqlCommand cmd = new SqlCommand("usp_Certificate_EliminateStatus2", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                rows = cmd.ExecuteNonQuery();
                return rows;
            }
        }

        /// <summary>
        /// Identifies the certificate by its serial number string, not by its id.
        /// </summary>
        public void usp_Certificate_SetRevoked(String serialNumber)
        {
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Certificate_SetRevoked", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CertificateSerialNumber", serialNumber);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the procedure's rows in a DataSet table named "Table"; the call takes no
        /// parameters.
        /// </summary>
        public DataSet usp_CertificateIssuer_SelectUrl()
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_CertificateIssuer_SelectUrl", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Same adapter pattern over usp_Certificate_Select, returning all its rows in the default
        /// table "Table".
        /// </summary>
        public DataSet usp_Certificate_SelectDS()
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand("usp_Certificate_Select", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }
    }
}
