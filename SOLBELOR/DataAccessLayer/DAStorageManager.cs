/*
 * Reads storage locations and reads and writes stored files, with each method opening its own
 * SqlConnection and running one stored procedure. The storage lookups (default id, one location,
 * storage type) use the shared DADataAccessProperties.Connection. The file header and file data
 * methods instead take a connection string from the caller, which may point to a different
 * database. Files are handled as a header row keyed by a caller-chosen Guid, plus data sent in
 * byte blocks under that same Guid. GetStorage also derives a server name by parsing the
 * location's configuration text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataLayer;


namespace SOLBELOR.DataAccessLayer
{
    public class DAStorageManager
    {
        /// <summary>
        /// Returns the id of the default storage location for the given type. The scalar is cast
        /// straight to int, so no row or a NULL result makes the cast throw, and that error is
        /// rethrown wrapped. The -1 starting value is never returned, because every path either
        /// returns the scalar or throws.
        /// </summary>
        public static int GetIdStorageDefault(StorageType pIdStorageType)
        {
            int idStorageDefault = -1;

            using (SqlConnection pooledConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    pooledConnection.Open();
                    SqlCommand command = new SqlCommand("usp_StorageLocation_GetDefault", pooledConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@pIdStorageType", (int)pIdStorageType);
                    idStorageDefault = (int)command.ExecuteScalar();
                    command.Dispose();
                    command = null;
                    return idStorageDefault;
                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Fallo al obtener el Id del Storage Default.", ex);
                }            
            }
        }

        /// <summary>
        /// Loads one storage location by id into a TableStorageVO and returns null when the
        /// procedure yields no row. Each column is cast directly, so a NULL in any mapped column
        /// throws, and that error is rethrown wrapped with the method name.
        /// </summary>
        public static TableStorageVO GetStorage(int pIdStorage)
        {
            TableStorageVO table = null;
            using (SqlConnection pooledConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    pooledConnection.Open();
                    SqlCommand command = new SqlCommand(DADataAccessProperties.StorageLocation_Get, pooledConnection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@IdStorageLocation", pIdStorage);
                    SqlDataReader reader = command.ExecuteReader();
                    // Only the first row is read; any further rows the procedure returns are
                    // ignored.
                    if (reader.Read())
                    {
                        table = new TableStorageVO();
                        table.IdStorage = (int)reader["IdStorageLocation"];
                        table.Name = (string)reader["StorageLocation"];
                        table.StorageType = (StorageType)(int)reader["IdStorageType"];
                        table.Configuration = (string)reader["Configuration"];
                        // DataBaseServer is not a column of its own. It is parsed from the same
                        // Configuration text by GetServerByConfiguration.
                        table.DataBaseServer = GetServerByConfiguration((string)reader["Configuration"]);
                    }
                    return table;
                }
                catch (Exception ex)
                {
                    throw new Exception("Fallo en el método GetStorage. ", ex);
                }
            }
        }

        /// <summary>
        /// Returns the value after the second '=' in the string, cut at the next ';'. Example:
        /// "A=1;B=2;C=3" splits on '=' into "A", "1;B", "2;C", "3". The third piece "2;C" splits on
        /// ';' and "2" is returned. The result depends on position, not on key names, so reordering
        /// the keys in the configuration changes what is returned. A null argument throws at Split.
        /// </summary>
        private static string GetServerByConfiguration(string Configuration)
        {
            string[] words = Configuration.Split('=');
            if (words.Length > 2)//Si es 2 o menos no hay coigo de conexión y si es mayor a dos está completo
            {
                string[] oldString = words[2].Split(';'); //Data Source=XXX;words
                // With no ';' after the value, Split returns the whole piece, so "A=1;B=2" yields
                // "2".
                return oldString[0]; 
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps the type's row from the procedure named by the StorageLocation_GetDefault constant
        /// into a TableStorageTypeVO. Unlike the other lookups it never throws: a failed
        /// connection, a missing procedure or a NULL column all return null, the same value as an
        /// empty result. Callers therefore cannot tell an error from "not found".
        /// </summary>
        public static TableStorageTypeVO GetStorageType(StorageType pIdStorageType)
        {
            DataSet posTable = new DataSet();
            TableStorageTypeVO table = null;
            SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection);
            try
            {   
                SqlCommand sqlCmdSelect = new SqlCommand(DADataAccessProperties.StorageLocation_GetDefault, conn);
                sqlCmdSelect.CommandType = CommandType.StoredProcedure;

                // The connection is never opened here. SqlDataAdapter.Fill opens a closed
                // connection itself and closes it again afterwards.
                SqlDataAdapter posAdapter = new SqlDataAdapter(sqlCmdSelect);                        
                posAdapter.SelectCommand.Parameters.AddWithValue("@pIdStorageType", (int)pIdStorageType);                        

                posAdapter.Fill(posTable, "StorageType");
                posAdapter.Dispose(); 
                posAdapter = null;
                sqlCmdSelect.Dispose();
                sqlCmdSelect = null;

                // Each row replaces table, so when there are several rows the last one wins; with
                // no rows table stays null.
                foreach (DataRow fila in posTable.Tables["StorageType"].Rows)
                {
                    table = new TableStorageTypeVO();
                    table.IdStorageType = (int)fila["IdStorageType"];
                    table.StorageType = (string)fila["StorageType"];
                    table.NetType = (string)fila["NetType"];
                }

                return table;
            }
            catch
            {
                return null;
            }
            finally
            {
                // Runs on every path after the return value is chosen. The returned object holds
                // copied ints and strings, so clearing and disposing the DataSet does not affect
                // it.
                posTable.Clear();
                posTable.Dispose();
                posTable = null;

                //Cierra el pool de datos.
                conn.Close();
                conn.Dispose();
                conn = null;  
            }
        }

        /// <summary>
        /// Deletes the data stored for a file header on the caller's connection. Only a scalar of
        /// exactly -1 counts as failure. A NULL or missing result converts to 0 and is treated as
        /// success.
        /// </summary>
        public static void Delete_FileData(Guid pIdFileHeader, string pConnection)
        {
            SqlConnection pooledConnection = new SqlConnection(pConnection);
            int registrosAfectados = -1;
            try
            {
                pooledConnection.Open();
                SqlCommand command = new SqlCommand(DADataAccessProperties.FILEDATA_DELETE, pooledConnection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                registrosAfectados = Convert.ToInt32(command.ExecuteScalar());
                command.Dispose();
                command = null;
                if (registrosAfectados == -1)
                {
                    throw new Exception("Data Access: Fallo al eliminar la información del archivo.");
                }
            }
            catch (Exception ex)
            {
                // Both database errors and the -1 check leave through here. The finally block
                // still closes and disposes the connection.
                throw ex;
            }
            finally
            {
                pooledConnection.Close();
                pooledConnection.Dispose();
                pooledConnection = null;
            }
        }

        public static void Delete_FileHeader(System.Guid pIdFileHeader, string pConnection)
        {
            SqlConnection pooledConnection = new SqlConnection(pConnection);
            int registrosAfectados = -1;
            try
            {
                pooledConnection.Open();
                SqlCommand command = new SqlCommand(DADataAccessProperties.FILEHEADER_DELETE, pooledConnection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@IdFileHeader", pIdFileHeader);
                registrosAfectados = Convert.ToInt32(command.ExecuteScalar());
                command.Dispose();
                command = null;
                if (registrosAfectados == -1)
                {
                    throw new Exception("Data Access: Fallo al eliminar el encabezado del archivo.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pooledConnection.Close();
                pooledConnection.Dispose();
                pooledConnection = null;
            }        
        }

        /// <summary>
        /// Sends one block of file bytes for a header as a single parameter; AddWithValue types a
        /// byte array as binary. Each call opens and closes its own connection, so writing several
        /// blocks means one round trip per block.
        /// </summary>
        public static void InsertFileData(System.Guid pIdFileHeader, byte[] bytesToWrite, string pConnection)
        {
            SqlConnection pooledConnection = new SqlConnection(pConnection);
            int registrosAfectados = -1;
            try
            {
                pooledConnection.Open();
                SqlCommand command = new SqlCommand(DADataAccessProperties.FILE_INSERT_BLOCK, pooledConnection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                command.Parameters.AddWithValue("@pFileData", bytesToWrite);
                registrosAfectados = Convert.ToInt32(command.ExecuteScalar());
                command.Dispose();
                command = null;
                // As in the other write methods, failure is signalled only by a scalar of -1; 0 or
                // NULL passes.
                if (registrosAfectados == -1)
                    throw new Exception("Data Access: Fallo al insertar el bloque del archivo.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

                pooledConnection.Close();
                pooledConnection.Dispose();
                pooledConnection = null;
            }   
        }

        /// <summary>
        /// Creates the header row for a file. The caller supplies the Guid key, and that same key
        /// identifies the file in the data, status and delete methods. Enum arguments are sent as
        /// their int values, and fileSize is an int, which limits the size that can be recorded to
        /// int.MaxValue bytes.
        /// </summary>
        public static void InsertFileHeader(Guid vIdFileHeader, FileStatus pFileStatus, Int64 pIdTransaction, 
            int pIdStorageLocation, FileType pFileType, string fileName, int fileSize, string fileHash, DateTime registered, string pConnection)
        {
            SqlConnection pooledConnection = new SqlConnection(pConnection);
            int registrosAfectados = -1;
            try
            {
                pooledConnection.Open();
                SqlCommand command = new SqlCommand(DADataAccessProperties.FILEHEADER_INSERT, pooledConnection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@IdFileHeader", vIdFileHeader);
                command.Parameters.AddWithValue("@IdFileStatus", (int)pFileStatus);
                command.Parameters.AddWithValue("@IdTransaction", pIdTransaction);
                command.Parameters.AddWithValue("@IdStorageLocation", pIdStorageLocation);
                command.Parameters.AddWithValue("@IdFileType", (int)pFileType);
                command.Parameters.AddWithValue("@FileName", fileName);
                command.Parameters.AddWithValue("@FileSize", fileSize);
                command.Parameters.AddWithValue("@FileHash", fileHash);
                command.Parameters.AddWithValue("@RegisteredDate", registered);
                // Online is fixed at 1 for every new header, and callers have no argument to
                // change it.
                command.Parameters.AddWithValue("@Online", 1);
                registrosAfectados = Convert.ToInt32(command.ExecuteScalar());
                command.Dispose();
                command = null;
                if (registrosAfectados == -1)
                {
                    throw new Exception("Data Access: Fallo al insertar el encabezado del archivo.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pooledConnection.Close();
                pooledConnection.Dispose();
                pooledConnection = null;
            }        
        }

        /// <summary>
        /// Changes a header's status and storage location together in one procedure call, so both
        /// values must be supplied even when only one of them changes.
        /// </summary>
        public static void UpdateFileHeaderStatus(Guid pIdFileHeader, FileStatus pFileStatus, int pIdStorageLocation, string pConnection)
        {
            SqlConnection pooledConnection = new SqlConnection(pConnection);
            int registrosAfectados = -1;
            try
            {
                pooledConnection.Open();
                SqlCommand command = new SqlCommand(DADataAccessProperties.FILEHEADER_UPDATE_STATUS, pooledConnection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@IdFileHeader", pIdFileHeader);
                command.Parameters.AddWithValue("@IdFileStatus", (int)pFileStatus);
                command.Parameters.AddWithValue("@IdStorageLocation", pIdStorageLocation);
                registrosAfectados = Convert.ToInt32(command.ExecuteScalar());
                command.Dispose();
                command = null;
                if (registrosAfectados == -1)
                    throw new Exception("Data Access: Fallo al actualizar el estado del encabezado del archivo.");            
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pooledConnection.Close();
                pooledConnection.Dispose();
                pooledConnection = null;
            }
        }

        /// <summary>
        /// Replaces a file's content through FILE_UPDATE_DATA. It uses the same parameter names as
        /// InsertFileData, so the two methods differ only in which procedure runs.
        /// </summary>
        public static void UpdateFileData(Guid pIdFileHeader, byte[] bytesToWrite, string connection)
        {
            SqlConnection pooledConnection = new SqlConnection(connection);
            int registrosAfectados = -1;
            try
            {
                pooledConnection.Open();
                SqlCommand command = new SqlCommand(DADataAccessProperties.FILE_UPDATE_DATA, pooledConnection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                command.Parameters.AddWithValue("@pFileData", bytesToWrite);
                registrosAfectados = Convert.ToInt32(command.ExecuteScalar());
                command.Dispose();
                command = null;
                if (registrosAfectados == -1)
                {
                    throw new Exception("Data Access: Fallo al actualizar el contenido del archivo.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                pooledConnection.Close();
                pooledConnection.Dispose();
                pooledConnection = null;
            }
        }

        /// <summary>
        /// Runs usp_MoveToStorage on the shared connection rather than a caller-supplied one. There
        /// is no catch here, so database errors reach the caller as the raw SqlException. The
        /// ExecuteNonQuery row count is ignored, so a call that matches no header still returns
        /// normally.
        /// </summary>
        public static void MoveToStorage(Guid pIdFileHeader)
        {
            using (SqlConnection pooledConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                pooledConnection.Open();
                using (SqlCommand command = new SqlCommand("usp_MoveToStorage", pooledConnection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                    command.ExecuteNonQuery();
                }
                pooledConnection.Close();
            }
        }

    }
}
