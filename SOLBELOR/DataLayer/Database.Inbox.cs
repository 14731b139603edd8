/*
 * Wraps SQL Server stored procedures for inbox records and for the links from inboxes to
 * configurations and groups, as part of the partial Database class. Each method opens its own
 * SqlConnection from the shared _connectionString field and runs one stored procedure by name with
 * named parameters. The connection closes when its using block ends, so no connection or
 * transaction spans two calls here, and a sequence such as insert-then-link is not atomic. Reads
 * come back in three forms: DataSets filled by SqlDataAdapter, a single TableInboxVO or
 * TableConfigInboxVO (null when no row comes back), or an ArrayList of TableInboxVO built from a
 * SqlDataReader. The overloads that take a value object unpack its fields into the scalar
 * versions, and the insert overloads write the generated id back into the object passed in.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SOLBELOR.CommonLibrary;
using System.Collections;
using SOLBELOR.CommonLibrary.Error.ErrorManagment;


namespace SOLBELOR.DataLayer
{
    public partial class Database : SingletonGeneric<Database>
    {
        #region Inbox

        /// <summary>
        /// Inserts an inbox row through usp_InboxIsApplication_Insert and returns the id the
        /// procedure generates through the out parameter idInbox. Key and Vector are sent as the
        /// given strings, and no certificate issuer id is sent.
        /// </summary>
        public void usp_InboxIsApplication_Insert(bool active, int idApplication, out int idInbox, string inBox, bool isApplication, DateTime registeredDate, string Key, string Vector)
        {
            // Each call opens a fresh connection. Disposing it at the end of the using block
            // closes it even when ExecuteNonQuery throws, and the exception then propagates to the
            // caller.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_InboxIsApplication_Insert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                // The Int type and Output direction set on the next two lines are what let the
                // procedure hand back the new key through @IdInbox.
                cmd.Parameters.AddWithValue("@IdInbox", typeof(int));
                cmd.Parameters["@IdInbox"].SqlDbType = SqlDbType.Int;
                cmd.Parameters["@IdInbox"].Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@Inbox", inBox);
                cmd.Parameters.AddWithValue("@IsApplication", isApplication);
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                cmd.Parameters.AddWithValue("@Key", Key);
                cmd.Parameters.AddWithValue("@Vector", Vector);
                cmd.ExecuteNonQuery();
                // This is read only after ExecuteNonQuery has finished. If the procedure leaves
                // @IdInbox NULL, Value is DBNull and this unboxing cast throws
                // InvalidCastException.
                idInbox = (int)cmd.Parameters["@IdInbox"].Value;
            }
        }

        /// <summary>
        /// The rows-affected count from ExecuteNonQuery is discarded. A call for an id with no row
        /// therefore completes silently unless the procedure raises an error.
        /// </summary>
        public void usp_Inbox_Delete(int idInbox)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_Delete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Sends only the inbox id to usp_Inbox_Desactivate. Unlike usp_Inbox_ActivarDesactivar
        /// below, it carries no target value, so the resulting state is fixed inside the procedure.
        /// </summary>
        public void usp_Inbox_Desactivate(int idInbox)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_Desactivate", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                cmd.ExecuteNonQuery();
            }
        }

        public void usp_Inbox_ActivarDesactivar(int idInbox, bool value)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_ActivarDesactivar", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                cmd.Parameters.AddWithValue("@Value", value);
                cmd.ExecuteNonQuery();
            }
        }

        public void usp_Inbox_UpdateActive(int IdInbox)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_UpdateActive", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Keyed by application id rather than inbox id, so the procedure selects the rows it
        /// affects by application and not by a single inbox.
        /// </summary>
        public void usp_InboxIsApplication_Delete(int idApplication)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_InboxIsApplication_Delete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Every parameter is always sent and none is optional. A caller changing one field must
        /// still pass the others, for instance through the TableInboxVO overload, which copies them
        /// from a loaded object.
        /// </summary>
        public void usp_Inbox_Update(bool active, int idApplication, int idInbox, string inBox, int IdCertificateIssuer, DateTime registeredDate)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_Update", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                cmd.Parameters.AddWithValue("@Inbox", inBox);
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", IdCertificateIssuer);
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                cmd.ExecuteNonQuery();
            }
        }



        /// <summary>
        /// Runs usp_Inbox_CertificateIssuerValidation and reads its scalar as an integer count. The
        /// method returns true when that count is zero: a scalar of 0 gives true and 2 gives false.
        /// </summary>
        public bool usp_Inbox_CertificateIssuerValidation(int idApplication, int idInbox, int idCertificateIssuer)
        {
            int count = 1;
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_CertificateIssuerValidation", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                // ExecuteScalar returns the first column of the first row, which is turned into
                // text and then parsed. The procedure must return at least one row, since ToString
                // is called on the result directly.
                int.TryParse(cmd.ExecuteScalar().ToString(), out count);
            }
            return count == 0;
        }


        /// <summary>
        /// Changes only the certificate issuer of an inbox, so callers do not have to resend the
        /// other fields that usp_Inbox_Update requires.
        /// </summary>
        public void usp_Inbox_UpdateIdCertificateIssuer(int idInbox, int idCertificateIssuer)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_UpdateIdCertificateIssuer", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Returns the rows from usp_Inbox_Select for an application as a DataSet. Its first table
        /// gains a text column "Activado" derived from the boolean Active column.
        /// </summary>
        public DataSet usp_Inbox_SelectDS(int idApplication, int idLogin)
        {
            DataSet ds = new DataSet();
            // The column is created here but configured and added only after Fill, because
            // Tables[0] does not exist until Fill builds it from the result set.
            DataColumn column = new DataColumn();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_Select", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                // An idLogin of 0 means no login filter. The parameter is left out entirely, so
                // the procedure runs with whatever it does when @idLogin is absent.
                if (idLogin != 0)
                    cmd.Parameters.AddWithValue("@idLogin", idLogin);
   
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // Fill creates Tables[0] from the first result set. If the procedure returns no
                // result set, the Tables[0] access below throws IndexOutOfRangeException.
                da.Fill(ds);

                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Activado";

                ds.Tables[0].Columns.Add(column);

                int i = 0;
                string value;
                // The counter i advances in step with the foreach, so Rows[i] is always the same
                // row as dr.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    value = dr["Active"].ToString();
                    // Boolean.ToString yields "True" or "False", so a true Active maps to
                    // "Activo". A false Active, and a NULL one (DBNull gives an empty string),
                    // both map to "Inactivo".
                    if (value == "True")
                    {
                        ds.Tables[0].Rows[i]["Activado"] = "Activo";
                    }
                    else
                    {
                        ds.Tables[0].Rows[i]["Activado"] = "Inactivo";
                    }
                    i++;
                }

            }
            return ds;
        }

        /// <summary>
        /// Parameterless overload that returns whatever usp_Inbox_SelectAll yields, without the
        /// "Activado" column that the other DataSet readers add.
        /// </summary>
        public DataSet usp_Inbox_SelectDS()
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_SelectAll", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }


        /// <summary>
        /// Same shape as usp_Inbox_SelectDS(idApplication, idLogin), but it calls
        /// usp_Inbox_SelectByApplication and has no login parameter. The result gains the same
        /// "Activado" text column mapped from Active.
        /// </summary>
        public DataSet usp_Inbox_SelectByApplication(int idApplication)
        {
            DataSet ds = new DataSet();
            DataColumn column = new DataColumn();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_SelectByApplication", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);

                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Activado";

                ds.Tables[0].Columns.Add(column);

                int i = 0;
                string value;
                // As above, "True" maps to "Activo" and anything else, including NULL, maps to
                // "Inactivo".
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    value = dr["Active"].ToString();
                    if (value == "True")
                    {
                        ds.Tables[0].Rows[i]["Activado"] = "Activo";
                    }
                    else
                    {
                        ds.Tables[0].Rows[i]["Activado"] = "Inactivo";
                    }
                    i++;
                }
            }
            return ds;
        }



        /// <summary>
        /// Returns the result of usp_Inbox_GetInboxByCertificateIssuer unchanged. This procedure's
        /// parameter names carry a p prefix, and the names here must match it exactly.
        /// </summary>
        public DataSet usp_Inbox_GetInboxByCertificateIssuer(int idLogin, int idApplication)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_GetInboxByCertificateIssuer", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // An idLogin of 0 is sent as SQL NULL instead of being omitted as in
                // usp_Inbox_SelectDS. The (object) cast gives both branches of the conditional a
                // common type, so DBNull.Value and the int can share one expression.
                cmd.Parameters.AddWithValue("@pIdLogin", idLogin == 0 ? DBNull.Value : (object)idLogin);
                cmd.Parameters.AddWithValue("@pIdApplication", idApplication);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }



        /// <summary>
        /// Method to select a FileHeader by IdFileHeader
        /// </summary>
        /// <param name="idFileHeader"></param>
        /// <returns></returns>
        public DataTable usp_FileHeader_SelectByFileHeader(Guid idFileHeader)
        {
            // The table is named "FileHeader" before filling. Fill loads the first result set into
            // it, and when nothing matches, the table has columns but no rows.
            DataTable dt = new DataTable("FileHeader");
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_FileHeader_SelectByFileHeader", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The Guid is passed as is, so AddWithValue infers a uniqueidentifier parameter.
                cmd.Parameters.AddWithValue("@IdFileHeader", idFileHeader);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dt);
            }
            return dt;
        }


        public ArrayList usp_Inbox_Select()
        {
            ArrayList res = new ArrayList();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_Select", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The reader is consumed fully inside the using block, so every row is copied out
                // before disposing the connection closes it.
                SqlDataReader dr = cmd.ExecuteReader();
                // Ordinals are looked up once before the loop and reused for each row. GetOrdinal
                // throws IndexOutOfRangeException if the result lacks any of these column names.
                int ordinalActive = dr.GetOrdinal("Active");
                int ordinalKey = dr.GetOrdinal("Key");
                int ordinalIdApplication = dr.GetOrdinal("IdApplication");
                int ordinalIdInbox = dr.GetOrdinal("IdInbox");
                int ordinalInBox = dr.GetOrdinal("InBox");
                int ordinalRegisteredDate = dr.GetOrdinal("RegisteredDate");
                while (dr.Read())
                {
                    TableInboxVO tableInboxVO = new TableInboxVO();

                    // These typed getters throw SqlNullValueException on a NULL value, so all six
                    // columns must be non-null in every row returned.
                    tableInboxVO.Active = dr.GetBoolean(ordinalActive);
                    // The database column Key feeds the EncryptKey property; the same mapping
                    // appears in every reader below.
                    tableInboxVO.EncryptKey = dr.GetString(ordinalKey);
                    tableInboxVO.IdApplication = dr.GetInt32(ordinalIdApplication);
                    tableInboxVO.IdInbox = dr.GetInt32(ordinalIdInbox);
                    tableInboxVO.Inbox = dr.GetString(ordinalInBox);
                    tableInboxVO.RegisteredDate = dr.GetDateTime(ordinalRegisteredDate);

                    res.Add(tableInboxVO);

                }
            }

            return res;
        }



        /// <summary>
        /// Looks up one inbox by name within an application and returns null when no row comes
        /// back. If several rows match, only the first is read.
        /// </summary>
        public TableInboxVO usp_Inbox_GetByInboxName(System.String Inbox, System.Int32 IdApplication)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_GetByInboxName", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Inbox", Inbox);
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    TableInboxVO tableInboxVO = new TableInboxVO();
                    // Direct casts throw InvalidCastException on a NULL column. RegisteredDate is
                    // not read here, so it keeps whatever value a new TableInboxVO starts with.
                    tableInboxVO.Active = (System.Boolean)dr["Active"];
                    tableInboxVO.Inbox = (System.String)dr["Inbox"];
                    tableInboxVO.IdInbox = (System.Int32)dr["IdInbox"];
                    tableInboxVO.EncryptKey = (System.String)dr["Key"];
                    tableInboxVO.IdApplication = (System.Int32)dr["IdApplication"];
                    tableInboxVO.IdCertificateIssuer = (System.Int32)dr["IdCertificateIssuer"];
                    return (tableInboxVO);
                }
                else
                {
                    return (null);
                }
            }
        }

        /// <summary>
        /// Lists the inboxes that usp_Inbox_SelectByLoginId returns for a login. Unlike
        /// usp_Inbox_Select, it reads no RegisteredDate, so that property keeps its initial value.
        /// </summary>
        public ArrayList usp_Inbox_SelectByIdLogin(int Idlogin)
        {
            ArrayList res = new ArrayList();
                
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_SelectByLoginId", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The id is sent even when it is 0. No NULL mapping is applied here, unlike in
                // usp_Inbox_GetInboxByCertificateIssuer.
                cmd.Parameters.AddWithValue("@pIdLogin", Idlogin);
                SqlDataReader dr = cmd.ExecuteReader();
                int ordinalActive = dr.GetOrdinal("Active");
                int ordinalIdApplication = dr.GetOrdinal("IdApplication");
                int ordinalKey = dr.GetOrdinal("Key");
                int ordinalInBox = dr.GetOrdinal("InBox");
                int ordinalIdInbox = dr.GetOrdinal("IdInbox");
                while (dr.Read())
                {
                    TableInboxVO tableInboxVO = new TableInboxVO();

                    tableInboxVO.Active = dr.GetBoolean(ordinalActive);
                    tableInboxVO.IdApplication = dr.GetInt32(ordinalIdApplication);
                    tableInboxVO.EncryptKey = dr.GetString(ordinalKey);
                    tableInboxVO.Inbox = dr.GetString(ordinalInBox);
                    tableInboxVO.IdInbox = dr.GetInt32(ordinalIdInbox);

                    res.Add(tableInboxVO);
                }
            }
            return res;
        }


        /// <summary>
        /// Loads one inbox by id with all seven mapped fields, including RegisteredDate and
        /// IdCertificateIssuer, and returns null when the procedure returns no row.
        /// </summary>
        public TableInboxVO usp_Inbox_Get(int idInbox)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_Get", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Ordinals are resolved only after Read succeeds, so an empty result returns
                    // null without these columns ever being looked up.
                    int ordinalActive = dr.GetOrdinal("Active");
                    int ordinalKey = dr.GetOrdinal("Key");
                    int ordinalIdApplication = dr.GetOrdinal("IdApplication");
                    int ordinalIdInbox = dr.GetOrdinal("IdInbox");
                    int ordinalInBox = dr.GetOrdinal("InBox");
                    int ordinalRegisteredDate = dr.GetOrdinal("RegisteredDate");
                    int ordinalIdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");
                    TableInboxVO tableInboxVO = new TableInboxVO();
                    tableInboxVO.Active = dr.GetBoolean(ordinalActive);
                    tableInboxVO.EncryptKey = dr.GetString(ordinalKey);
                    tableInboxVO.IdApplication = dr.GetInt32(ordinalIdApplication);
                    tableInboxVO.IdInbox = dr.GetInt32(ordinalIdInbox);
                    tableInboxVO.Inbox = dr.GetString(ordinalInBox);
                    tableInboxVO.RegisteredDate = dr.GetDateTime(ordinalRegisteredDate);
                    tableInboxVO.IdCertificateIssuer = dr.GetInt32(ordinalIdCertificateIssuer);
                    return (tableInboxVO);
                }
                else
                {
                    return (null);
                }
            }
        }

        /// <summary>
        /// Uses the same seven-field mapping as usp_Inbox_Get but is keyed by certificate issuer.
        /// When several inboxes match, the first row the procedure returns is used.
        /// </summary>
        public TableInboxVO usp_Inbox_GetByIdCertificateIssuer(int idCertificateIssuer)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_GetByIdCertificateIssuer", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    int ordinalActive = dr.GetOrdinal("Active");
                    int ordinalKey = dr.GetOrdinal("Key");
                    int ordinalIdApplication = dr.GetOrdinal("IdApplication");
                    int ordinalIdInbox = dr.GetOrdinal("IdInbox");
                    int ordinalInBox = dr.GetOrdinal("InBox");
                    int ordinalRegisteredDate = dr.GetOrdinal("RegisteredDate");
                    int ordinalIdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");
                    TableInboxVO tableInboxVO = new TableInboxVO();
                    tableInboxVO.Active = dr.GetBoolean(ordinalActive);
                    tableInboxVO.EncryptKey = dr.GetString(ordinalKey);
                    tableInboxVO.IdApplication = dr.GetInt32(ordinalIdApplication);
                    tableInboxVO.IdInbox = dr.GetInt32(ordinalIdInbox);
                    tableInboxVO.Inbox = dr.GetString(ordinalInBox);
                    tableInboxVO.RegisteredDate = dr.GetDateTime(ordinalRegisteredDate);
                    tableInboxVO.IdCertificateIssuer = dr.GetInt32(ordinalIdCertificateIssuer);
                    return (tableInboxVO);
                }
                else
                {
                    return (null);
                }
            }
        }

        /// <summary>
        /// Copies the object's fields into the positional usp_Inbox_Insert overload, writes the
        /// generated id back into the same object and returns it. The caller's instance is
        /// therefore modified, not copied.
        /// </summary>
        public TableInboxVO usp_Inbox_Insert(TableInboxVO data)
        {
            int idInbox;
            // The argument order follows that overload's signature: EncryptKey comes second and
            // EncryptVector comes last.
            usp_Inbox_Insert(data.Active, data.EncryptKey, data.IdApplication, out idInbox, data.Inbox, data.IdCertificateIssuer, data.IsApplication, data.RegisteredDate, data.EncryptVector);
            data.IdInbox = idInbox;
            return data;
        }

        /// <summary>
        /// Same pattern for usp_InboxIsApplication_Insert, which takes no certificate issuer, so
        /// data.IdCertificateIssuer is neither sent nor changed.
        /// </summary>
        public TableInboxVO usp_InboxIsApplication_Insert(TableInboxVO data)
        {
            int IdInbox;
            usp_InboxIsApplication_Insert (data.Active, data.IdApplication, out IdInbox, data.Inbox, data.IsApplication, data.RegisteredDate, data.EncryptKey, data.EncryptVector);
            data.IdInbox = IdInbox;
            return data;
        }

        /// <summary>
        /// Only IdInbox is read from data; all other fields are ignored.
        /// </summary>
        public void usp_Inbox_Delete(TableInboxVO data)
        {
            usp_Inbox_Delete(data.IdInbox);
        }

        /// <summary>
        /// Every one of the six fields is sent, so fields left unset on data go out as their
        /// default values. A TableInboxVO returned by usp_Inbox_Get carries all six values.
        /// </summary>
        public void usp_Inbox_Update(TableInboxVO data)
        {
            usp_Inbox_Update(data.Active, data.IdApplication, data.IdInbox, data.Inbox, data.IdCertificateIssuer, data.RegisteredDate);
        }

        /// <summary>
        /// Uses data's application, inbox and certificate issuer ids and returns the same
        /// true-when-zero result as the scalar overload.
        /// </summary>
        public bool usp_Inbox_CertificateIssuerValidation(TableInboxVO data)
        {
            return usp_Inbox_CertificateIssuerValidation(data.IdApplication, data.IdInbox, data.IdCertificateIssuer);
        }

        /// <summary>
        /// Only data.IdInbox is used. The result is a freshly read object, or null, and never data
        /// itself.
        /// </summary>
        public TableInboxVO usp_Inbox_Get(TableInboxVO data)
        {
            return usp_Inbox_Get(data.IdInbox);
        }





        #endregion Inbox



        #region InboxByLogin or by App

        /// <summary>
        /// Fills the DataSet under the table name "Inbox", so callers can reach it as
        /// ds.Tables["Inbox"] as well as Tables[0].
        /// </summary>
        public DataSet usp_Inbox_SelectByLoginIdAndApp(int idLogin, int idApplication)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_SelectByLoginIdAndApp", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdLogin", idLogin);
                cmd.Parameters.AddWithValue("@pIdApplication", idApplication);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds, "Inbox");
            }
            return ds;
        }


        #endregion InboxByLogin or by App




        #region ConfigurationInbox

        /// <summary>
        /// Inserts one configuration-to-inbox link with its Active flag. No RegisteredDate is sent,
        /// unlike in usp_ConfigurationInbox_Update.
        /// </summary>
        public void usp_ConfigurationInbox_Insert(int IdInbox, int IdConfiguration, bool Active)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ConfigurationInbox_Insert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox);
                cmd.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                cmd.Parameters.AddWithValue("@Active", Active);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes one link identified by both ids, whereas the two DeleteBy methods below select
        /// rows by a single id.
        /// </summary>
        public void usp_ConfigurationInbox_Delete(int IdConfiguration, int IdInbox)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ConfigurationInbox_Delete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The procedure selects the links to remove by inbox id alone.
        /// </summary>
        public void usp_ConfigurationInbox_DeleteByIdInbox(int IdInbox)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ConfigurationInbox_DeleteByIdInbox", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Counterpart of DeleteByIdInbox that selects the links by configuration id alone.
        /// </summary>
        public void usp_ConfigurationInbox_DeleteByConfiguration(int IdConfiguration)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ConfigurationInbox_DeleteByConfiguration", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends both ids plus a date. No Active flag is part of this update.
        /// </summary>
        public void usp_ConfigurationInbox_Update(int IdConfiguration, int IdInbox, DateTime RegisteredDate)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ConfigurationInbox_Update", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox);
                cmd.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);
                cmd.ExecuteNonQuery();
            }
        }




        /// <summary>
        /// Returns the results of usp_ConfigurationInbox_Select for an application as they come,
        /// with no added columns, unlike usp_Inbox_SelectDS.
        /// </summary>
        public DataSet usp_ConfigurationInbox_SelectDS(int IdApplication)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ConfigurationInbox_Select", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }

        public DataSet usp_ConfigurationInbox_SelectByConfiguration(int idConfiguration)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ConfigurationInbox_SelectByConfiguration", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdConfiguration", idConfiguration);
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Reads only IdInbox from the first row, so IdConfiguration and every other property of
        /// the returned object keep their initial values. A null result means no row came back.
        /// </summary>
        public TableConfigInboxVO usp_ConfigurationInbox_GetByIdInbox(int idInbox)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ConfigurationInbox_GetByIdInbox", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    int ordinalIdInbox = dr.GetOrdinal("IdInbox");
                    TableConfigInboxVO tableConfigInboxVO = new TableConfigInboxVO();
                    tableConfigInboxVO.IdInbox = dr.GetInt32(ordinalIdInbox);
                    return (tableConfigInboxVO);
                }
                else
                {
                    return (null);
                }
            }
        }

        /// <summary>
        /// Reads both IdInbox and IdConfiguration from the first row matching the inbox and
        /// application, and returns null when there is no row.
        /// </summary>
        public TableConfigInboxVO usp_ConfigurationInbox_Get(int IdInbox, int idApplication)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ConfigurationInbox_Get", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdInbox", IdInbox);
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    int ordinalIdInbox = dr.GetOrdinal("IdInbox");
                    int ordinalIdConfiguration = dr.GetOrdinal("IdConfiguration");

                    TableConfigInboxVO tableConfigInboxVO = new TableConfigInboxVO();
                    tableConfigInboxVO.IdInbox = dr.GetInt32(ordinalIdInbox);
                    tableConfigInboxVO.IdConfiguration = dr.GetInt32(ordinalIdConfiguration);
                    return (tableConfigInboxVO);
                }
                else
                {
                    return (null);
                }
            }
        }



        /// <summary>
        /// Only IdConfiguration, IdInbox and RegisteredDate are taken from data and sent.
        /// </summary>
        public void usp_ConfigurationInbox_Update(TableConfigInboxVO data)
        {
            usp_ConfigurationInbox_Update(data.IdConfiguration, data.IdInbox, data.RegisteredDate);
        }
        #endregion ConfigurationInbox




        #region GroupInbox

        /// <summary>
        /// Links a group to an inbox with the given registration date. The link is independent of
        /// the configuration links above.
        /// </summary>
        public void usp_GroupInbox_Insert(int idGroup, int idInbox, DateTime registeredDate)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_GroupInbox_Insert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdGroup", idGroup);
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes the single group-inbox pair named by both ids.
        /// </summary>
        public void usp_GroupInbox_Delete(int idGroup, int idInbox)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_GroupInbox_Delete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdGroup", idGroup);
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                cmd.ExecuteNonQuery();
            }
        }


        public void usp_GroupInbox_Delete(int idGroup)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_GroupInbox_DeleteByGroup", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdGroup", idGroup);
                cmd.ExecuteNonQuery();
            }
        }


        #endregion GroupInbox                                

    }
}
