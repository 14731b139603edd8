/*
 * Wraps the stored procedures behind the GroupInbox, FileExtensionValidator, FileExtension and
 * LoginFileExtension tables as methods of the Database singleton. Each method opens its own
 * connection from the class's connection string and builds a stored-procedure command with named
 * parameters. It then either executes it for side effects or maps the result into a disconnected
 * DataSet, an ArrayList of value objects, a list of ids, or a single value object that is null
 * when no row comes back. The overloads taking a TableGroupInboxVO, TableFileExtensionVO or
 * NodeFileExtension unpack its fields into the scalar overloads, and the insert overloads write
 * the generated id back into the object passed in. Apart from the connection string, no state is
 * shared between calls and no call order is required.
 */
using System;
using System.Data;

using System.Collections;

using System.Data.SqlClient;

using SOLBELOR.CommonLibrary;


namespace SOLBELOR.DataLayer
{
	/// <summary>
	/// Data access layer for all database operations
	/// </summary>
	public partial class Database: SingletonGeneric<Database>
	{
		/// <summary>
		/// Sends the group id, inbox id and registered date to the update procedure. The
		/// affected-row count from ExecuteNonQuery is ignored, so an update that matches no row
		/// still returns normally.
		/// </summary>
		public void usp_GroupInbox_Update(int idGroup, int idInbox, DateTime registeredDate) {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_GroupInbox_Update", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdGroup", idGroup);
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);

                cmd.ExecuteNonQuery();
            }
		}

		/// <summary>
		/// Returns every result set of the procedure for one group as a DataSet. Fill is given no
		/// table name, so the tables are named by the adapter's defaults ("Table", "Table1", …).
		/// </summary>
		public DataSet usp_GroupInbox_SelectDS(int idGroup) {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_GroupInbox_Select", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdGroup", idGroup);

                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                // Fill loads all rows into memory before the using block disposes the connection,
                // so the returned DataSet stays usable after the connection is gone.
                adapter.Fill(ds);
            }

			return ds;
		}

		/// <summary>
		/// Builds one TableGroupInboxVO per row returned by the procedure, called here with no
		/// parameters. An empty result gives an empty ArrayList rather than null.
		/// </summary>
		public ArrayList usp_GroupInbox_Select() {
            ArrayList al = new ArrayList();
            // The connection is disposed in the finally block instead of a using statement; the
            // effect is the same, and the connection is released even when Open, ExecuteReader or
            // a typed getter throws.
            SqlConnection conn = new SqlConnection(_connectionString);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_GroupInbox_Select", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                SqlDataReader reader = cmd.ExecuteReader();
                // Column ordinals are resolved once, before the loop, so each row is read by index
                // instead of by name lookup.
                int l_IdGroup = reader.GetOrdinal("IdGroup");
                int l_IdInbox = reader.GetOrdinal("IdInbox");
                int l_RegisteredDate = reader.GetOrdinal("RegisteredDate");

                while (reader.Read())
                {
                    TableGroupInboxVO tableGroupInboxVO = new TableGroupInboxVO();

                    // GetInt32 and GetDateTime throw if the column holds NULL, so a NULL in any of
                    // these three columns aborts the whole read with an exception.
                    tableGroupInboxVO.IdGroup = reader.GetInt32(l_IdGroup);
                    tableGroupInboxVO.IdInbox = reader.GetInt32(l_IdInbox);
                    tableGroupInboxVO.RegisteredDate = reader.GetDateTime(l_RegisteredDate);

                    al.Add(tableGroupInboxVO);
                }
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
			return al;
		}

		/// <summary>
		/// Looks up one GroupInbox row by its group and inbox ids. Only the first row is mapped; if
		/// the procedure returns nothing, the method falls through to return null.
		/// </summary>
		public TableGroupInboxVO usp_GroupInbox_Get(int idGroup, int idInbox) {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_GroupInbox_Get", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdGroup", idGroup);
                cmd.Parameters.AddWithValue("@IdInbox", idInbox);

                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    // Ordinals are taken only after Read succeeds, so an empty result never
                    // touches the column names.
                    int l_IdGroup = reader.GetOrdinal("IdGroup");
                    int l_IdInbox = reader.GetOrdinal("IdInbox");
                    int l_RegisteredDate = reader.GetOrdinal("RegisteredDate");

                    TableGroupInboxVO tableGroupInboxVO = new TableGroupInboxVO();

                    tableGroupInboxVO.IdGroup = reader.GetInt32(l_IdGroup);
                    tableGroupInboxVO.IdInbox = reader.GetInt32(l_IdInbox);
                    tableGroupInboxVO.RegisteredDate = reader.GetDateTime(l_RegisteredDate);

                    // Returning inside the using block still disposes the connection before the
                    // caller receives the object.
                    return tableGroupInboxVO;
                }
            }

			return null;
		}


		/// <summary>
		/// Inserts a row in the GroupInbox table.
		/// </summary>
		/// <param name="data"><see cref="TableGroupInboxVO"/> object data</param>
		/// <returns><see cref="TableGroupInboxVO"/></returns>
		public TableGroupInboxVO usp_GroupInbox_Insert(TableGroupInboxVO data)
		{
			// The object is returned exactly as passed in; nothing read back from the database is
			// copied into it.
			this.usp_GroupInbox_Insert(data.IdGroup, data.IdInbox, data.RegisteredDate);
			return data;
		}

		/// <summary>
		/// Deletes a single row from the GroupInbox by writing the TableGroupInboxVO to the database
		/// </summary>
		/// <param name="data">This is a class of type is a class <see cref="TableGroupInboxVO"/></param>
		public void usp_GroupInbox_Delete(TableGroupInboxVO data)
		{
			// Only IdGroup and IdInbox from the object are used to pick the row to delete.
			this.usp_GroupInbox_Delete(data.IdGroup, data.IdInbox);
		}

		/// <summary>
		/// Updates a row into GroupInbox. This assumes you have set the primary key(s) for this table.
		/// </summary>
		/// <param name="data"><see cref="TableGroupInboxVO"/> object data.</param>
		public void usp_GroupInbox_Update(TableGroupInboxVO data)
		{
			// Forwards all three fields to the scalar update above.
			this.usp_GroupInbox_Update(data.IdGroup, data.IdInbox, data.RegisteredDate);
		}

		/// <summary>
		/// Get a single row from the GroupInbox and fills the data into the TableGroupInboxVO object.
		/// </summary>
		/// <param name="data">(<see cref="TableGroupInboxVO"/> ) object data.</param>
		/// <returns>(<see cref="TableGroupInboxVO"/> )</returns>
		public TableGroupInboxVO usp_GroupInbox_Get(TableGroupInboxVO data)
		{
			// Builds a new object from the database using the two ids of the one passed in. Null
			// comes back if no row matches, and the argument itself is left unchanged.
			return this.usp_GroupInbox_Get(data.IdGroup, data.IdInbox);
		}

		#region FileExtensionValidator

		public void usp_FileExtensionValidator_Insert(int idFileExtension, int idValidator) {
            using (SqlConnection conn = new SqlConnection(this._connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtensionValidator_Insert", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdFileExtension", idFileExtension);
                cmd.Parameters.AddWithValue("@pIdValidator", idValidator);
                cmd.ExecuteNonQuery();
            }
		}

		/// <summary>
		/// Removes the link for one exact extension/validator pair.
		/// </summary>
		public void usp_FileExtensionValidator_Delete(int idFileExtension, int idValidator) {
            using (SqlConnection conn = new SqlConnection(this._connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtensionValidator_Delete", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdFileExtension", idFileExtension);
                cmd.Parameters.AddWithValue("@pIdValidator", idValidator);
                cmd.ExecuteNonQuery();
            }
		}

		/// <summary>
		/// Calls a different procedure with only the extension id, so the removal is not limited to
		/// one validator.
		/// </summary>
		public void usp_FileExtensionValidator_Delete(int idFileExtension) {
            using (SqlConnection conn = new SqlConnection(this._connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtensionValidator_DeleteByIdFileExtension", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdFileExtension", idFileExtension);
                cmd.ExecuteNonQuery();
            }
		}

		#endregion

		#region FileExtension

        /// <summary>
        /// Inserts a file-extension row and hands back the id the procedure generates through the
        /// out parameter. Argument order matters: maxFileSize comes before SpecialCharacter here,
        /// but after it in usp_FileExtension_Update, and both are positional.
        /// </summary>
        public void usp_FileExtension_Insert(int idApplication, int active, string description, string fileExtension, out int idFileExtension, string XSD, int maxFileSize, string SpecialCharacter, int inExtension, int isLongName) {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_Insert", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@Description", description);
                cmd.Parameters.AddWithValue("@FileExtension", fileExtension);
                // The value supplied here is a placeholder. The two lines below set the
                // parameter's type to Int and its direction to Output, so the procedure writes the
                // new id into it.
                cmd.Parameters.AddWithValue("@IdFileExtension", typeof(int));
                cmd.Parameters["@IdFileExtension"].SqlDbType = SqlDbType.Int;
                cmd.Parameters["@IdFileExtension"].Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@PathXSD", XSD);
                cmd.Parameters.AddWithValue("@MaxFileSize", maxFileSize);
                cmd.Parameters.AddWithValue("@SpecialCharacter", SpecialCharacter);
                cmd.Parameters.AddWithValue("@inExtension", inExtension);
                cmd.Parameters.AddWithValue("@isLongName", isLongName);


                cmd.ExecuteNonQuery();

                // Read only after ExecuteNonQuery, when the output value is available. If the
                // procedure leaves it NULL, the value is DBNull and this cast throws
                // InvalidCastException.
                idFileExtension = (int)cmd.Parameters["@IdFileExtension"].Value;
            }
		}

		/// <summary>
		/// Deletes one file-extension row by its id; the affected-row count is not checked.
		/// </summary>
		public void usp_FileExtension_Delete(int idFileExtension) {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_Delete", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdFileExtension", idFileExtension);

                cmd.ExecuteNonQuery();
            }
		}

		/// <summary>
		/// Passes only the extension id to the procedure. No target state is sent, so the resulting
		/// Active value is decided entirely inside the database.
		/// </summary>
		public void usp_FileExtencion_ActivarDesactivar(int idFileExtencion) {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtencion_ActivarDesactivar", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdFileExtension", idFileExtencion);

                cmd.ExecuteNonQuery();
            }
		}

        /// <summary>
        /// Updates all editable columns of one file extension, identified by idFileExtension. The
        /// active flag is an int (0/1) here; the TableFileExtensionVO overload converts its bool
        /// before calling.
        /// </summary>
        public void usp_FileExtension_Update(int active, string description, string fileExtension, int idApplication, int idFileExtension, string XSD, string SpecialCharacter, int maxFileSize, int inExtension, int isLongName)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_FileExtension_Update", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@Description", description);
                cmd.Parameters.AddWithValue("@FileExtension", fileExtension);
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.Parameters.AddWithValue("@idFileExtension", idFileExtension);
                cmd.Parameters.AddWithValue("@PathXSD", XSD);
                cmd.Parameters.AddWithValue("@MaxFileSize", maxFileSize);
                cmd.Parameters.AddWithValue("@SpecialCharacter", SpecialCharacter);
                cmd.Parameters.AddWithValue("@InExtension", inExtension);
                cmd.Parameters.AddWithValue("@IsLongName", isLongName);

                cmd.ExecuteNonQuery();
            }
        }

		/// <summary>
		/// Loads the extensions of one application into a DataSet table named "FileExtension", then
		/// adds a display column computed from the Active column.
		/// </summary>
		public DataSet usp_FileExtension_SelectDS(int idApplication) {
            DataSet ds = new DataSet();

            SqlConnection conn = new SqlConnection(_connectionString);

            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_Select", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdApplication", idApplication);

                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(ds, "FileExtension");

                // System.Type.GetType("System.String") resolves to typeof(string), so the new
                // "Estado" column holds text.
                ds.Tables["FileExtension"].Columns.Add(new DataColumn("Estado", System.Type.GetType("System.String")));

                // The Estado value is derived per row in memory, not stored in the database. For
                // example, a row with Active = true gets "Activa" and one with false gets
                // "Inactiva".
                foreach (DataRow vRow in ds.Tables["FileExtension"].Rows)
                {
                    // The (bool) cast requires Active to be a non-NULL bit column; a DBNull value
                    // throws InvalidCastException.
                    vRow["Estado"] = (bool)vRow["Active"] ? "Activa" : "Inactiva";
                }


            }
            finally
            {
                if (conn != null) conn.Dispose();
            }

			return ds;
		}

		/// <summary>
		/// Same shape as usp_FileExtension_SelectDS, but fed by a different procedure. The table is
		/// still named "FileExtension" and gets the same Estado column.
		/// </summary>
		public DataSet usp_FileExtension_SelectDS_Envio(int idApplication) {
			DataSet ds = new DataSet();
            SqlConnection conn = new SqlConnection(_connectionString);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtensionEnvio_Select", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdApplication", idApplication);

                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(ds, "FileExtension");

                ds.Tables["FileExtension"].Columns.Add(new DataColumn("Estado", System.Type.GetType("System.String")));

                // index advances in step with the foreach, so Rows[index] is always the same row
                // as vRow. For the third row, index is 2 and Rows[2] is vRow.
                int index = 0;
                foreach (DataRow vRow in ds.Tables["FileExtension"].Rows)
                {

                    ds.Tables["FileExtension"].Rows[index]["Estado"] = (bool)vRow["Active"] ? "Activa" : "Inactiva";
                    index++;
                }


            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
			return ds;

		}

		/// <summary>
		/// Same shape as usp_FileExtension_SelectDS_Envio, but fed by a different procedure, with
		/// the same table name and Estado mapping.
		/// </summary>
		public DataSet usp_FileExtension_SelectDS_Recepcion(int idApplication) {
			DataSet ds = new DataSet();
            SqlConnection conn = new SqlConnection(_connectionString);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtensionRecepcion_Select", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdApplication", idApplication);

                SqlDataAdapter adapter = new SqlDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(ds, "FileExtension");

                ds.Tables["FileExtension"].Columns.Add(new DataColumn("Estado", System.Type.GetType("System.String")));

                int index = 0;
                foreach (DataRow vRow in ds.Tables["FileExtension"].Rows)
                {
                    ds.Tables["FileExtension"].Rows[index]["Estado"] = (bool)vRow["Active"] ? "Activa" : "Inactiva";
                    index++;
                }


            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
			return ds;

		}

		/// <summary>
		/// Returns the IdFileExtension of every row the procedure yields for an application and
		/// extension text. With no match the list is empty, not null.
		/// </summary>
		public System.Collections.Generic.List<int> usp_FileExtension_SelectResponse(int pIdApplication, string pExtension)
		{
            System.Collections.Generic.List<int> al = new System.Collections.Generic.List<int>();
            SqlConnection conn = new SqlConnection(_connectionString);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_SelectResponse", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@pIdApplication", pIdApplication);
                cmd.Parameters.AddWithValue("@pFileExtension", pExtension);

                SqlDataReader reader = cmd.ExecuteReader();

                
                while (reader.Read())
                {
                    // Reads the column by name on each row; a NULL id makes the (int) unboxing
                    // throw.
                    al.Add((int)reader["IdFileExtension"]);
                }
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
			return al;
		}


		public ArrayList usp_FileExtension_Select()
		{

			// Create ArrayList
			ArrayList al = new ArrayList();
            SqlConnection conn = new SqlConnection(_connectionString);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_Select", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                SqlDataReader reader = cmd.ExecuteReader();

                // Ordinals are resolved before the first Read. This works because the reader's
                // schema is known as soon as ExecuteReader returns, even for an empty result.
                int l_Active = reader.GetOrdinal("Active");
                int l_Description = reader.GetOrdinal("Description");
                int l_FileExtension = reader.GetOrdinal("FileExtension");
                int l_IdApplication = reader.GetOrdinal("IdApplication");
                int l_IdFileExtension = reader.GetOrdinal("IdFileExtension");
                int l_RegisteredDate = reader.GetOrdinal("RegisteredDate");


                while (reader.Read())
                {
                    TableFileExtensionVO tableFileExtensionVO = new TableFileExtensionVO();
                    tableFileExtensionVO.Active = reader.GetBoolean(l_Active);
                    // GetString throws on NULL, so a NULL Description or FileExtension stops the
                    // whole list with an exception.
                    tableFileExtensionVO.Description = reader.GetString(l_Description);
                    tableFileExtensionVO.FileExtension = reader.GetString(l_FileExtension);
                    tableFileExtensionVO.IdApplication = reader.GetInt32(l_IdApplication);
                    tableFileExtensionVO.IdFileExtension = reader.GetInt32(l_IdFileExtension);
                    tableFileExtensionVO.RegisteredDate = reader.GetDateTime(l_RegisteredDate);

                    // Add Row data to ArrayList
                    al.Add(tableFileExtensionVO);
                }


            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
			return al;
		}

		/// <summary>
		/// Selects a single row from the FileExtension by its fk
		/// </summary>
		/// <param name="IdApplication"></param>
		/// <returns></returns>
		public TableFileExtensionVO usp_FileExtension_GetByExtension(int IdApplication, string extension)
		{
            // Maps only the first matching row and returns null if none. Description is not read,
            // so it stays at the TableFileExtensionVO default.
            SqlConnection conn = new SqlConnection(_connectionString);

            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_SelectByExtension", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);
                cmd.Parameters.AddWithValue("@FileExtension", extension);

                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    int l_Active = reader.GetOrdinal("Active");
                    int l_FileExtension = reader.GetOrdinal("FileExtension");
                    int l_IdApplication = reader.GetOrdinal("IdApplication");
                    int l_IdFileExtension = reader.GetOrdinal("IdFileExtension");
                    int l_RegisteredDate = reader.GetOrdinal("RegisteredDate");

                    TableFileExtensionVO tableFileExtensionVO = new TableFileExtensionVO();
                    tableFileExtensionVO.Active = reader.GetBoolean(l_Active);
                    tableFileExtensionVO.FileExtension = reader.GetString(l_FileExtension);
                    tableFileExtensionVO.IdApplication = reader.GetInt32(l_IdApplication);
                    tableFileExtensionVO.IdFileExtension = reader.GetInt32(l_IdFileExtension);
                    tableFileExtensionVO.RegisteredDate = reader.GetDateTime(l_RegisteredDate);

                    return tableFileExtensionVO;
                }
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
			return null;
		}

		/// <summary>
		/// Returns only the first row the procedure yields for the application, or null. When the
		/// application has several extensions, the rest are ignored;
		/// usp_FileExtension_GetByApplication returns all of them from the same procedure.
		/// </summary>
		public TableFileExtensionVO usp_FileExtension_SelectByApplication(int IdApplication)
		{
            SqlConnection conn = new SqlConnection(_connectionString);

            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_SelectByApplication", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);


                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    int l_IdFileExtension = reader.GetOrdinal("IdFileExtension");
                    int l_IdApplication = reader.GetOrdinal("IdApplication");
                    int l_FileExtension = reader.GetOrdinal("FileExtension");
                    int l_Active = reader.GetOrdinal("Active");
                    int l_RegisteredDate = reader.GetOrdinal("RegisteredDate");

                    // Description is not mapped here either; only the five columns fetched above
                    // are filled.
                    TableFileExtensionVO tableFileExtensionVO = new TableFileExtensionVO();

                    tableFileExtensionVO.IdFileExtension = reader.GetInt32(l_IdFileExtension);
                    tableFileExtensionVO.IdApplication = reader.GetInt32(l_IdApplication);
                    tableFileExtensionVO.FileExtension = reader.GetString(l_FileExtension);
                    tableFileExtensionVO.Active = reader.GetBoolean(l_Active);
                    tableFileExtensionVO.RegisteredDate = reader.GetDateTime(l_RegisteredDate);

                    

                    return tableFileExtensionVO;
                }

            }
            finally
            {
                if (conn != null) conn.Dispose();
            }

			return null;
		}

		/// <summary>
		/// Calls the same procedure as usp_FileExtension_SelectByApplication, but collects every
		/// row into an ArrayList. An application with no extensions gives an empty list.
		/// </summary>
		public ArrayList usp_FileExtension_GetByApplication(int IdApplication)
		{

			// Create ArrayList
			ArrayList al=new ArrayList();
            SqlConnection conn = new SqlConnection(_connectionString);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_SelectByApplication", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);


                SqlDataReader reader = cmd.ExecuteReader();


                DataTable dt = new DataTable();

                while (reader.Read())
                {
                    // Ordinals are looked up again on every row; they give the same indexes each
                    // time, because the schema does not change between rows.
                    int l_IdFileExtension = reader.GetOrdinal("IdFileExtension");
                    int l_IdApplication = reader.GetOrdinal("IdApplication");
                    int l_FileExtension = reader.GetOrdinal("FileExtension");
                    int l_Active = reader.GetOrdinal("Active");
                    int l_RegisteredDate = reader.GetOrdinal("RegisteredDate");

                    TableFileExtensionVO tableFileExtensionVO = new TableFileExtensionVO();

                    tableFileExtensionVO.IdFileExtension = reader.GetInt32(l_IdFileExtension);
                    tableFileExtensionVO.IdApplication = reader.GetInt32(l_IdApplication);
                    tableFileExtensionVO.FileExtension = reader.GetString(l_FileExtension);
                    tableFileExtensionVO.Active = reader.GetBoolean(l_Active);
                    tableFileExtensionVO.RegisteredDate = reader.GetDateTime(l_RegisteredDate);

                    // Add Row data to ArrayList
                    al.Add(tableFileExtensionVO);
                }

            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
			return al;

		}

		/// <summary>
		/// Returns the raw result of usp_FileExtension_Get as a DataSet, with all columns the
		/// procedure emits, instead of the mapped subset used by usp_FileExtension_Get.
		/// </summary>
		public DataSet usp_FileExtension_GetData(int idFileExtension)
		{

			using(SqlConnection conn = new SqlConnection(_connectionString))
			{
				conn.Open();

				SqlCommand cmd = new SqlCommand("usp_FileExtension_Get", conn);
				cmd.CommandType = System.Data.CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@IdFileExtension", idFileExtension);

				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				DataSet dt = new DataSet();
				adapter.Fill(dt);
				// Returning from inside the using block still disposes the connection. The DataSet
				// was filled beforehand, so it remains usable.
				return dt;
			}
		}

		/// <summary>
		/// Selects a single row from the FileExtension by its primary key
		/// </summary>
		/// <param name="idFileExtension"></param>
		/// <returns></returns>
		public TableFileExtensionVO usp_FileExtension_Get(int idFileExtension)
		{
            // Looks up one extension by primary key and maps six columns, including Description.
            // Null is returned when the id does not exist.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_Get", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdFileExtension", idFileExtension);

                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    int l_Active = reader.GetOrdinal("Active");
                    int l_Description = reader.GetOrdinal("Description");
                    int l_FileExtension = reader.GetOrdinal("FileExtension");
                    int l_IdApplication = reader.GetOrdinal("IdApplication");
                    int l_IdFileExtension = reader.GetOrdinal("IdFileExtension");
                    int l_RegisteredDate = reader.GetOrdinal("RegisteredDate");

                    TableFileExtensionVO tableFileExtensionVO = new TableFileExtensionVO();

                    tableFileExtensionVO.Active = reader.GetBoolean(l_Active);
                    tableFileExtensionVO.Description = reader.GetString(l_Description);
                    tableFileExtensionVO.FileExtension = reader.GetString(l_FileExtension);
                    tableFileExtensionVO.IdApplication = reader.GetInt32(l_IdApplication);
                    tableFileExtensionVO.IdFileExtension = reader.GetInt32(l_IdFileExtension);
                    tableFileExtensionVO.RegisteredDate = reader.GetDateTime(l_RegisteredDate);

                    return tableFileExtensionVO;
                }


            }

			return null;
		}

		/// <summary>
		/// Note the argument order: the extension text comes first and the application id second,
		/// the reverse of usp_FileExtension_GetByExtension.
		/// </summary>
		public TableFileExtensionVO usp_FileExtension_GetByFileExtension(string FileExtension, int IdApplication)
		{

            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_GetByFileExtension", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@FileExtension", FileExtension);
                cmd.Parameters.AddWithValue("@IdApplication", IdApplication);

                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    int l_Active = reader.GetOrdinal("Active");
                    int l_Description = reader.GetOrdinal("Description");
                    int l_FileExtension = reader.GetOrdinal("FileExtension");
                    int l_IdApplication = reader.GetOrdinal("IdApplication");
                    int l_IdFileExtension = reader.GetOrdinal("IdFileExtension");
                    int l_RegisteredDate = reader.GetOrdinal("RegisteredDate");

                    TableFileExtensionVO tableFileExtensionVO = new TableFileExtensionVO();

                    // Every getter here throws on NULL, so each of the six columns must be
                    // non-NULL for the lookup to succeed.
                    tableFileExtensionVO.Active = reader.GetBoolean(l_Active);
                    tableFileExtensionVO.Description = reader.GetString(l_Description);
                    tableFileExtensionVO.FileExtension = reader.GetString(l_FileExtension);
                    tableFileExtensionVO.IdApplication = reader.GetInt32(l_IdApplication);
                    tableFileExtensionVO.IdFileExtension = reader.GetInt32(l_IdFileExtension);
                    tableFileExtensionVO.RegisteredDate = reader.GetDateTime(l_RegisteredDate);

                    return tableFileExtensionVO;
                }

            }

			return null;
		}

		/// <summary>
		/// Inserts a row in the FileExtension table.
		/// </summary>
		/// <param name="data"><see cref="TableFileExtensionVO"/> object data</param>
		/// <returns><see cref="TableFileExtensionVO"/></returns>
		public TableFileExtensionVO usp_FileExtension_Insert(TableFileExtensionVO data)
		{
			// Receives the id generated by the scalar insert through its out parameter.
			int idFileExtension;
			// Convert.ToInt32 turns the bool Active into 1 for true and 0 for false, matching the
			// int the scalar overload expects.
			this.usp_FileExtension_Insert(data.IdApplication, Convert.ToInt32(data.Active), data.Description, data.FileExtension, out idFileExtension, data.PathXsd, data.MaxFilesize, data.SpecialCharacter, data.InExtension, data.IsLongName);
            
			// Writes the generated id into the caller's object. The same reference is returned, so
			// the caller's variable sees the new id as well.
			data.IdFileExtension = idFileExtension;
			return data;
		}

        /// <summary>
        /// NodeFileExtension already carries Active as an int, so no conversion is applied before
        /// calling the scalar insert.
        /// </summary>
        public NodeFileExtension usp_FileExtension_Insert(NodeFileExtension data) {
            int idFileExtension;
            this.usp_FileExtension_Insert(data.IdApplication, data.Active, data.Description, data.FileExtension, out idFileExtension, data.XSD, data.MaxFileSize, data.SpecialCharacter, data.InExtension, data.IsLongName);

			// As with the TableFileExtensionVO overload, the new id is written into the caller's
			// object and that object is returned.
			data.IdFileExtension = idFileExtension;
			return data;
		}

		/// <summary>
		/// Deletes a single row from the FileExtension by writing the TableFileExtensionVO to the database
		/// </summary>
		/// <param name="data">This is a class of type is a class of type <see cref="TableFileExtensionVO"/> </param>
		public void usp_FileExtension_Delete(TableFileExtensionVO data)
		{
			// Only IdFileExtension is used; the other fields of the object play no part in the
			// delete.
			this.usp_FileExtension_Delete(data.IdFileExtension);
		}

		/// <summary>
		/// Updates a row into FileExtension. This assumes you have set the primary key(s) for this table.
		/// </summary>
		/// <param name="data"><see cref="TableFileExtensionVO"/> object data.</param>
		public void usp_FileExtension_Update(TableFileExtensionVO data)
		{
			// Active is again converted from bool to 0/1. The arguments follow the update
			// overload's order, with SpecialCharacter before MaxFilesize.
			this.usp_FileExtension_Update(Convert.ToInt32(data.Active), data.Description, data.FileExtension, data.IdApplication, data.IdFileExtension, data.PathXsd, data.SpecialCharacter, data.MaxFilesize, data.InExtension, data.IsLongName);
		}

		public void usp_FileExtension_Update(NodeFileExtension data)
		{
            // Active is passed through as an int. IdFileExtension in the node picks the row to
            // update.
            this.usp_FileExtension_Update(data.Active, data.Description, data.FileExtension, data.IdApplication, data.IdFileExtension, data.XSD,data.SpecialCharacter,data.MaxFileSize,data.InExtension,data.IsLongName);	
		}

		/// <summary>
		/// Get a single row from the FileExtension and fills the data into the TableFileExtensionVO object.
		/// </summary>
		/// <param name="data">(<see cref="TableFileExtensionVO"/> ) object data.</param>
		/// <returns>(<see cref="TableFileExtensionVO"/> )</returns>
		public TableFileExtensionVO usp_FileExtension_Get(TableFileExtensionVO data)
		{
			// Builds a new object from the database using only the passed object's id; it returns
			// null if the row is missing.
			return this.usp_FileExtension_Get(data.IdFileExtension);
		}

		/// <summary>
		/// Finds one extension by application and extension text, and also maps InExtension. The
		/// first row wins, and null is returned if none matches.
		/// </summary>
		public TableFileExtensionVO usp_FileExtension_SelectByApplicationAndName(int pIdApplication, string pFileExtesion) {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileExtension_SelectByApplicationAndName", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdApplication", pIdApplication);
                cmd.Parameters.AddWithValue("@FileExtension", pFileExtesion);

                SqlDataReader reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    int l_IdFileExtension = reader.GetOrdinal("IdFileExtension");
                    int l_IdApplication = reader.GetOrdinal("IdApplication");
                    int l_FileExtension = reader.GetOrdinal("FileExtension");
                    int l_InExtension = reader.GetOrdinal("InExtension");
                    int l_Active = reader.GetOrdinal("Active");
                    int l_RegisteredDate = reader.GetOrdinal("RegisteredDate");

                    TableFileExtensionVO tableFileExtensionVO = new TableFileExtensionVO();

                    tableFileExtensionVO.IdFileExtension = reader.GetInt32(l_IdFileExtension);
                    tableFileExtensionVO.IdApplication = reader.GetInt32(l_IdApplication);
                    tableFileExtensionVO.FileExtension = reader.GetString(l_FileExtension);
                    // The column is read as a bit and stored as an int, so true becomes 1 and
                    // false becomes 0. Description is not mapped in this lookup.
                    tableFileExtensionVO.InExtension = Convert.ToInt32(reader.GetBoolean(l_InExtension));
                    tableFileExtensionVO.Active = reader.GetBoolean(l_Active);
                    tableFileExtensionVO.RegisteredDate = reader.GetDateTime(l_RegisteredDate);

                    return tableFileExtensionVO;
                }


            }

			return null;

		}

		#endregion

		#region LoginFileExtension

		/// <summary>
		/// Associates a login with an extension, identified by its text plus the application id
		/// rather than by IdFileExtension.
		/// </summary>
		public void usp_LoginFileExtension_Insert(int pIdLogin,string pFileExtension,int pIdApplication ) {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_LoginFileExtension_Insert", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                cmd.Parameters.AddWithValue("@pFileExtension", pFileExtension);
                cmd.Parameters.AddWithValue("@pIdApplication", pIdApplication);

                cmd.ExecuteReader();
            }
		}
		public void usp_LoginFileExtension_Delete(int pIdLogin,int pFileExtension) {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_LoginFileExtension_Delete", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdFileExtension", pFileExtension);
                cmd.Parameters.AddWithValue("@IdLogin", pIdLogin);

                cmd.ExecuteNonQuery();
            }
		}


		#endregion
	}
}
