using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SOLBELOR.CommonLibrary;
using SOLBELOR.RequestResponseManager;

namespace SOLBELOR.DataAccessLayer
{
    /// <summary>
    /// Esta clase se encarga de hacer inserciones, actualizaciones y selección de archivos de la base de datos de Solbelor Streamer
    /// </summary>
    public class DAFileManager
    {
        /// <summary>
        /// Método que inserta el archivo utilizado para realizar la prueba del ancho de banda
        /// </summary>
        /// <param name="pTestConnection">String que indica si es la prueba inicial del ancho de banda o una recurrente</param>
        /// <param name="pFileToSave">Arreglo de bytes del archivo a guardar</param>
        /// <returns>Id del registro insertado</returns>
        public static Int32 SetFileToTestBandwidth(string pTestConnection, byte[] pFileToSave)
        {
            int returnValue = -1;
            SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection);
            try
            {
                conn.Open();

                SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.usp_TestConnection_InsertFile, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pTestConnection", pTestConnection);
                cmd.Parameters.AddWithValue("@pFileData", pFileToSave);

                // Convert.ToInt32 turns a null scalar (no row returned) into 0, so a 0 here means
                // the procedure produced no id, not a failure. A failure surfaces as the wrapped
                // exception below.
                returnValue = Convert.ToInt32(cmd.ExecuteScalar());

                cmd.Dispose();
                cmd = null;
                return returnValue;
            }
            catch (Exception ex)
            {
                // Every exception, including a failed Open, is rethrown wrapped in a generic
                // Exception, so callers must inspect InnerException to see the SqlException.
                throw new Exception("Data Access: Fallo al insertar el archivo.", ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection always goes back to the pool.
                // Close on a connection that never opened does not throw.
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Método que obtiene el archivo de la prueba del ancho de banda
        /// </summary>
        /// <param name="pIdTestConnection">Id del archivo a leer</param>
        /// <returns>Arreglo de bytes con la información del archivo</returns>
        public static Byte[] GetFileToTestBandwidth(int pIdTestConnection)
        {
            Byte[] returnValue = null;

            SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection);
            try
            {
                conn.Open();

                SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.usp_TestConnection_GetFile, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdTestConnection", pIdTestConnection);

                // A direct cast: a missing row gives null, but a DBNull value or a non-binary
                // column throws InvalidCastException, which is wrapped below.
                returnValue = (Byte[])cmd.ExecuteScalar();

                cmd.Dispose();
                cmd = null;

                return returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al obtener el contenido del archivo de prueba.", ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Método que elimina el archivo de la prueba del ancho de banda.
        /// </summary>
        /// <param name="pIdTestConnection">Id del archivo a eliminar</param>
        public static void DeleteFileToTestBandwidth(int pIdTestConnection)
        {
            SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand(DADataAccessProperties.usp_TestConnection_DeleteFile, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdTestConnection", pIdTestConnection);

                cmd.ExecuteNonQuery();

                cmd.Dispose();
                cmd = null;

            }
            catch (SqlException e)
            {
                throw new Exception("Data Access: Fallo al eliminar el registro del archivo de prueba.", e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Método que prepara el registro de un archivo con su nombre y tamaño
        /// </summary>
        /// <param name="strName">Nombre del archivo</param>
        /// <param name="fileSize">Tamaño del archivo</param>
        /// <param name="bytesToWrite">Bytes del archivo</param>
        /// <returns>Siempre -1</returns>
        public static int InsertFileToSQLDB(string strName, int fileSize, byte[] bytesToWrite)
        {
            SqlConnection conn = new SqlConnection();
            int returnValue = -1;
            try
            {
                conn.ConnectionString = DADataAccessProperties.Connection;
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_FileAssigned_Insert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pFilename", strName);
                cmd.Parameters.AddWithValue("@pFileSize", fileSize);

                cmd.Dispose();
                cmd = null;

                return returnValue;
            }
            catch (SqlException e)
            {
                // Only SqlException is wrapped; other exception types leave this method as they
                // are.
                throw new Exception("Fallo al insertar el archivo ", e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Método que actualiza el contenido de un archivo
        /// </summary>
        /// <param name="idFile">Id del archivo</param>
        /// <param name="bytesToWrite">Bytes a escribir</param>
        public static void UpdateFileToSQLDB(int idFile, byte[] bytesToWrite)
        {
            SqlConnection conn = new SqlConnection();
            try
            {
                conn.ConnectionString = DADataAccessProperties.Connection;
                conn.Open();

                SqlCommand cmd = new SqlCommand(DADataAccessProperties.FILE_UPDATE_DATA, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pFileID", idFile);
                cmd.Parameters.AddWithValue("@pFileData", bytesToWrite);

                cmd.ExecuteNonQuery();

                cmd.Dispose();
                cmd = null;
            }
            catch (SqlException e)
            {
                throw new Exception("Fallo al escribir el archivo ", e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Método que Obtiene la información actual del archivo
        /// </summary>
        /// <param name="idFile">Id del archivo</param>
        /// <returns>Tabla con la información actual del archivo</returns>
        public static DataTable ReadFileInfoFromSQLDB(int idFile)
        {
            // Columns are declared up front so callers can read the schema even when no row
            // matches.
            DataTable fileInfo = new DataTable("");
            fileInfo.Columns.Add("FileID", typeof(Int32));
            fileInfo.Columns.Add("FileSize", typeof(Int32));

            SqlConnection conn = new SqlConnection();
            try
            {
                conn.ConnectionString = DADataAccessProperties.Connection;
                conn.Open();

                SqlCommand sqlQuery = new SqlCommand(DADataAccessProperties.FILE_GET_INFO, conn);
                sqlQuery.CommandType = CommandType.StoredProcedure;
                sqlQuery.Parameters.AddWithValue("@pFileID", idFile);

                SqlDataReader sqlReader = sqlQuery.ExecuteReader();

                // Only the first row is read; any further rows from the procedure are ignored.
                if (sqlReader.Read())
                {
                    DataRow drFileInfo = fileInfo.NewRow();
                    // FileID is taken from the argument, not from the result set, so the procedure
                    // need only return FileSize.
                    drFileInfo["FileID"] = idFile;
                    // Direct cast: the FileSize column must be an SQL int; a bigint or NULL value
                    // throws InvalidCastException.
                    drFileInfo["FileSize"] = (Int32)sqlReader["FileSize"];

                    fileInfo.Rows.Add(drFileInfo);
                }
                sqlReader.Dispose();
                sqlReader = null;

                sqlQuery.Dispose();
                sqlQuery = null;

                return fileInfo;
            }
            catch (SqlException e)
            {
                throw new Exception("Fallo al leer la info del archivo ", e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Método que Inserta una cabecera de un archivo
        /// </summary>
        /// <param name="fileName">Nombre del archivo</param>
        /// <param name="fileHash">Hash del archivo</param>
        /// <param name="fileSize">Tamaño del archivo</param>
        /// <param name="pFileStatus">Estatus del archivo</param>
        /// <param name="pFileType">Tipo del archivo</param>
        /// <param name="pIdTransaction">Id de operación del archivo</param>
        /// <param name="pIdStorageLocation">Id de sitio donde fué recibida la información del archivo</param>
        /// <param name="pRequestType">Tipo de Request</param>
        /// <returns>Guid del archivo insertado</returns>
        public static Guid InsertFileHeader(
            string fileName, string fileHash, int fileSize, FileStatus pFileStatus, FileType pFileType,
            int pIdFileExtension, long pIdTransaction, ref int pIdStorageLocation, RequestType pRequestType, DateTime registered)
        {
            // Guid que regresa la base de datos.
            Guid returnIDFile = new Guid();

            SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection);

            try
            {
                conn.Open();

                SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.FILEHEADER_INSERT, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // The empty Guid value only types the parameter as uniqueidentifier; with
                // Direction Output, the value the procedure sets replaces it after execution.
                cmd.Parameters.AddWithValue("@IdFileHeader", returnIDFile);
                cmd.Parameters["@IdFileHeader"].Direction = ParameterDirection.Output;

                cmd.Parameters.AddWithValue("@IdFileStatus", (int)pFileStatus);
                cmd.Parameters.AddWithValue("@IdTransaction", pIdTransaction);
                cmd.Parameters.AddWithValue("@IdFileType", (int)pFileType);
                cmd.Parameters.AddWithValue("@IdFileExtension", pIdFileExtension);
                cmd.Parameters.AddWithValue("@FileName", fileName);
                cmd.Parameters.AddWithValue("@FileSize", fileSize);
                // RequestType travels as a one-character string, so the enum's underlying values
                // must be character codes the procedure recognises.
                cmd.Parameters.AddWithValue("@RequestType", ((char)pRequestType).ToString());
                cmd.Parameters.AddWithValue("@FileHash", fileHash);
                cmd.Parameters.AddWithValue("@RegisteredDate", registered);
                // Every header inserted here is registered with Online set to 1.
                cmd.Parameters.AddWithValue("@Online", 1);

                // The scalar must be a non-null SQL int. A null result throws
                // NullReferenceException on unboxing, and that exception is not caught by the
                // SqlException handler below.
                pIdStorageLocation = (int)cmd.ExecuteScalar();
                // Output parameters are read after ExecuteScalar has consumed the results, which
                // is when their values become available.
                returnIDFile = (Guid)cmd.Parameters["@IdFileHeader"].Value;

                // Liberamos los recursos.
                cmd.Dispose();
                cmd = null;
                return returnIDFile;

            }
            catch (SqlException e)
            {
                throw new Exception("Data Access: Fallo al insertar el encabezado del archivo.", e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }
        /// <summary>
        /// Método que Inserta un bloque de un archivo
        /// </summary>
        /// <param name="pIdFileHeader">Id del archivo</param>
        /// <param name="bytesToWrite">Bytes a escribir</param>
        public static void RegisterBlock(Guid pIdFileHeader, Byte[] bytesToWrite, string pConnection)
        {
            SqlConnection conn = new SqlConnection(pConnection);
            try
            {
                //abrimos la conexion
                conn.Open();

                SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.FILE_INSERT_BLOCK, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                cmd.Parameters.AddWithValue("@pFileData", bytesToWrite);

                cmd.ExecuteNonQuery();

                cmd.Dispose();
                cmd = null;
            }
            catch (SqlException e)
            {
                throw new Exception("Data Access: Fallo al insertar el bloque del archivo.", e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }
        /// <summary>
        /// Método que Actualiza el estado del archivo
        /// </summary>
        /// <param name="pIdFileHeader">Id del archivo a actualizar</param>
        /// <param name="pFileStatus">Nuevo estados del archivo</param>
        /// <returns>Número de registro actualizados</returns>
        public static int UpdateFileHeaderStatus(Guid pIdFileHeader, FileStatus pFileStatus)
        {
            using (SqlConnection _connection = new SqlConnection(DADataAccessProperties.Connection))
            {
                int _returnValue = -1;
                try
                {
                    _connection.Open();

                    SqlCommand _command = new SqlCommand(DADataAccessProperties.FILEHEADER_UPDATE_STATUS, _connection);
                    _command.CommandType = CommandType.StoredProcedure;

                    _command.Parameters.AddWithValue("@IdFileHeader", pIdFileHeader);
                    _command.Parameters.AddWithValue("@IdFileStatus", (int)pFileStatus);

                    _returnValue = _command.ExecuteNonQuery();

                    return _returnValue;
                }
                catch (SqlException sqle)
                {
                    throw new Exception("Fallo en método UpdateFileHeaderStatus.", sqle);
                }
            }
        }
        /// <summary>
        /// Método que registra la solicitud de descarga de un archivo
        /// </summary>
        /// <param name="pIdFileHeader">Id del archivo para realizar la descarga inicial</param>
        /// <param name="pIdLogin">Id del login para realizar la descarga inicial</param>
        /// <param name="pAppName">App del login para realizar la descarga inicial</param>
        /// <param name="pModuleName">Modulo del login para realizar la descarga inicial</param>
        /// <param name="pFileStatus">Estatus del archivo</param>
        /// <returns>Id de la descarga registrada</returns>
        public static int InsertRequestDownload(Guid pIdFileHeader, int pIdLogin, string pAppName,
            string pModuleName, FileStatus pFileStatus, RequestType pRequestType, Int32 pidInboxTo)
        {
            using (SqlConnection _connection = new SqlConnection(DADataAccessProperties.Connection))
            {
                int _returnValue = -1;
                try
                {
                    _connection.Open();

                    SqlCommand _command = new SqlCommand(DADataAccessProperties.DownloadRequest_Insert, _connection);
                    _command.CommandType = CommandType.StoredProcedure;

                    // The -1 starting value only types the parameter as int; the procedure's
                    // output replaces it.
                    _command.Parameters.AddWithValue("@IdDownloadRequest", _returnValue);
                    _command.Parameters["@IdDownloadRequest"].Direction = ParameterDirection.Output;

                    _command.Parameters.AddWithValue("@IdFileHeader", pIdFileHeader);
                    _command.Parameters.AddWithValue("@IdLogin", pIdLogin);
                    _command.Parameters.AddWithValue("@Application", pAppName);
                    _command.Parameters.AddWithValue("@Module", pModuleName);
                    _command.Parameters.AddWithValue("@IdFileStatus", (int)pFileStatus);
                    // The char is passed as is, unlike InsertFileHeader, which passes a string;
                    // the procedure parameter must accept a single character.
                    _command.Parameters.AddWithValue("@RequestType", (char)pRequestType);
                    _command.Parameters.AddWithValue("@IdInboxTo", pidInboxTo);

                    _command.ExecuteNonQuery();

                    // Convert.ToInt32 on a DBNull output throws InvalidCastException, which the
                    // SqlException handler does not catch.
                    _returnValue = Convert.ToInt32(_command.Parameters["@IdDownloadRequest"].Value);

                    return _returnValue;
                }
                catch (SqlException sqle)
                {
                    throw new Exception("Data Access: Fallo al registrar el archivo para descarga.", sqle);
                }
            }
        }
        /// <summary>
        /// Método que Elimina el encabezado de un archivo
        /// </summary>
        /// <param name="pIdFileHeader">Id del archivo a eliminar</param>
        /// <returns>Número de registros afectados</returns>
        public static int DeleteFileHeader(Guid pIdFileHeader, string pDataBase)
        {
            try
            {
                using (SqlConnection _connection = new SqlConnection(DADataAccessProperties.Connection))
                {
                    int _returnValue = -1;

                    try
                    {
                        _connection.Open();

                        SqlCommand _command = new SqlCommand(DADataAccessProperties.FILEHEADER_DELETE, _connection);
                        _command.CommandType = CommandType.StoredProcedure;

                        _command.Parameters.AddWithValue("@IdFileHeader", pIdFileHeader);
                        _command.Parameters.AddWithValue("@pDataBase", pDataBase);

                        _returnValue = _command.ExecuteNonQuery();

                        _command.Dispose();
                        _command = null;

                        return _returnValue;

                    }
                    catch (Exception ex)
                    {
                        // The inner handler wraps the error once and the outer handler wraps it
                        // again, so the SqlException sits two InnerException levels down.
                        throw new Exception("Fallo en método DeleteFileHeader", ex);
                    }
                    finally
                    {
                        // Explicit Close and Dispose are followed by the using block's own
                        // Dispose; disposing twice is harmless for SqlConnection.
                        _connection.Close();
                        _connection.Dispose();
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Fallo en método DeleteFileHeader", exc);
            }
        }
        /// <summary>
        /// Método que Eliminar la información del archivo
        /// </summary>
        /// <param name="pIdFileHeader">Guid del archivo</param>
        public static void Delete_FileData(Guid pIdFileHeader, string pConnection)
        {
            SqlConnection conn = new SqlConnection(pConnection);
            try
            {
                conn.Open();

                SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.FILEDATA_DELETE, conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);


                cmd.ExecuteNonQuery();

                cmd.Dispose();
                cmd = null;
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al eliminar la información del archivo.", ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }
        /// <summary>
        /// Método que Eliminar la cabecera del archivo
        /// </summary>
        /// <param name="pIdFileHeader">Guid del archivo</param>
        private static void Delete_FileHeader(Guid pIdFileHeader, string pConnection)
        {
            SqlConnection conn = new SqlConnection(pConnection);
            try
            {
                //abrimos la conexion
                conn.Open();

                SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.FILEHEADER_DELETE, conn);

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@IdFileHeader", pIdFileHeader);

                cmd.ExecuteNonQuery();

                cmd.Dispose();
                cmd = null;
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al eliminar el encabezado del archivo.", ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }

        /// <summary>
        /// Método que Busca los archivos por su estado.
        /// </summary>
        /// <param name="pFileStatus">Estatus del archivo</param>
        /// <param name="pFileType">Tipo del archivo</param>
        /// <param name="pRequestType">Request del archivo</param>
        /// <param name="pFilesToDownload">Número máxiimo de archivos a descargar</param>
        /// <returns>Lista de archivos Pendientes</returns>
        public static Dictionary<Guid, PendingFile> FileHeader_Control_SelectByFileStatus(FileStatus pFileStatus,
            FileType pFileType, RequestType pRequestType, int pFilesToDownload)
        {
            Dictionary<Guid, PendingFile> _successfulFileList = new Dictionary<Guid, PendingFile>();
            try
            {
                using (SqlConnection _connection = new SqlConnection(DADataAccessProperties.Connection))
                {
                    _connection.Open();
                    using (SqlCommand _command = new SqlCommand(DADataAccessProperties.FileHeader_SelectByFileStatus, _connection))
                    {
                        _command.CommandType = CommandType.StoredProcedure;
                        _command.Parameters.AddWithValue("@pFileStatus", (int)pFileStatus);
                        // FileType.Any and RequestType.None are mapped to null rather than
                        // to their enum values.
                        _command.Parameters.AddWithValue("@pFileType", (pFileType == FileType.Any) ? null : (int?)pFileType);
                        _command.Parameters.AddWithValue("@pRequestType", (pRequestType == RequestType.None) ? null : ((char)pRequestType).ToString());
                        // Row limiting is done by the procedure; this method keeps every row it
                        // receives.
                        _command.Parameters.AddWithValue("@pFilesToDownload", pFilesToDownload);
                        
                        using (SqlDataReader _reader = _command.ExecuteReader())
                        {
                            while (_reader.Read())
                            {
                                PendingFile _aux = new PendingFile()
                                {
                                    IdFileHeader = (Guid)_reader["IdFileHeader"],
                                    FileType = (FileType)(int)_reader["IdFileType"],
                                    FileName = (string)_reader["FileName"],
                                    FileHash = (string)_reader["FileHash"],
                                    FileSize = (Int64)(Int32)_reader["FileSize"],
                                };

                                // Dictionary.Add throws on a repeated IdFileHeader, so the
                                // procedure must return each header at most once.
                                _successfulFileList.Add(_aux.IdFileHeader, _aux);
                            }
                            _reader.Close();
                        }
                    }
                    _connection.Close();
                }

                return _successfulFileList;
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al obtener la lista de archivos.", ex);
            }
        }
        /// <summary>
        /// Método que Obtiene un bloque de un archivo
        /// </summary>
        /// <param name="pIdFileHeader">Id del archivo</param>
        /// <param name="pOffset">Inicio del bloque</param>
        /// <param name="pBlockSize">Tamaño del bloque</param>
        /// <returns>Arrego de bytes con el bloque seleccionado</returns>
        public static Byte[] GetBlockFileDataControl(Guid pIdFileHeader, long pOffset, long pBlockSize, string pConnection)
        {
            try
            {
                // This buffer is replaced by the procedure's result, so the returned array may be
                // shorter than pBlockSize near the end of the file, or null when there is no row.
                Byte[] returnValue = new Byte[pBlockSize];
                SqlConnection conn = new SqlConnection(pConnection);
                try
                {
                    //abrimos la conexion
                    conn.Open();
                    SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.FileData_GetBlock, conn);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                    // Unchecked casts: offset and block size must fit in Int32. For example, an
                    // offset of 3,000,000,000 would wrap to a negative value.
                    cmd.Parameters.AddWithValue("@pOffset", (int)pOffset);
                    cmd.Parameters.AddWithValue("@pBlockSize", (int)pBlockSize);

                    returnValue = (Byte[])cmd.ExecuteScalar();

                    cmd.Dispose();
                    cmd = null;

                    return returnValue;
                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Fallo al leer el contenido del archivo.", ex);
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }
            }
            catch (Exception e)
            {
                // Errors from the inner block arrive here already wrapped, so they are wrapped
                // twice.
                throw new Exception("Data Access: Fallo al leer el contenido del archivo.", e);
            }
        }
        /// <summary>
        /// Método que Actualiza los archivos en la base de datos después de descargarlos
        /// </summary>
        /// <param name="pIdFileHeader">Id del archivo</param>
        /// <param name="pFileStatus">Nuevo estatus del archivo</param>
        /// <returns>Número de registros afectados, -1 si falla</returns>
        public static int UpdateRequestDownload_DownloadComplete(Guid pIdFileHeader, FileStatus pFileStatus, Int64 pIdDownloadRequest)
        {
            SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection);
            int returnValue = -1;
            try
            {
                conn.Open();

                SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.DownloadRequest_DownloadComplete, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                cmd.Parameters.AddWithValue("@pIdFileStatus", (int)pFileStatus);
                cmd.Parameters.AddWithValue("@pIdDownloadRequest", pIdDownloadRequest);

                returnValue = cmd.ExecuteNonQuery();

                cmd.Dispose();
                cmd = null;

                return returnValue;
            }
            catch
            {
                return returnValue;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }
        /// <summary>
        /// Método que Actualiza el DownloadResquest antes de realizar la descarga
        /// </summary>
        /// <param name="pIdFileHeader">Id del archivo</param>
        /// <param name="pFileStatus">Estatus del archivo a actualizar</param>
        /// <param name="pIdDownloadRequest">Id del DownloadRequest a actualizar</param>
        /// <returns>Id del DownloadRequest actualizado</returns>
        public static long UpdateDownloadRequest(Guid pIdFileHeader, FileStatus pFileStatus, long pIdDownloadRequest)
        {
            long returnValue = -1;
            SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection);
            try
            {
                conn.Open();

                SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.DownloadRequest_StartDownload, conn);

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                cmd.Parameters.AddWithValue("@pIdFileStatus", (int)pFileStatus);
                // Narrowed with an unchecked cast to int; request ids above Int32.MaxValue would
                // wrap.
                cmd.Parameters.AddWithValue("@pIdDownloadRequest", (int)pIdDownloadRequest);

                // Unboxing to long requires the procedure to return an SQL bigint; an int result
                // throws InvalidCastException.
                returnValue = (long)cmd.ExecuteScalar();

                cmd.Dispose();
                cmd = null;

                // -1 is the procedure's signal that no row was updated. It is raised as an
                // exception, so callers never receive -1 back.
                if (returnValue == -1)
                    throw new Exception("No logró actualizar el registro del DownloadRequest:" + pIdDownloadRequest);

                return returnValue;
            }
            catch (Exception e)
            {

                throw new Exception("DAFileManager: Fallo al actualizar el estado del archivo.", e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }
        /// <summary>
        /// Método que Obtiene la información del archivo de configuración
        /// </summary>
        /// <param name="pIdLogin">Id del Usuario para descargar el archivo de configuración</param>
        /// <param name="pFirstDate">Fecha seleccionada del usuario</param>
        /// <returns>Arreglo de Bytes con el archivo de configuración</returns>
        public static byte[] GetConfigByInboxAndLogin(Int32 pIdLogin, DateTime pFirstDate)
        {
            try
            {
                using (SqlConnection _connection = new SqlConnection(DADataAccessProperties.Connection))
                {
                    try
                    {
                        _connection.Open();

                        SqlCommand _command = new SqlCommand(DADataAccessProperties.GetConfigByInboxAndLogin, _connection);
                        _command.CommandType = CommandType.StoredProcedure;

                        _command.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                        // Sent as a yyyy-MM-dd string, so only the calendar day is used and the
                        // time of day is dropped. The format string is culture-invariant in its
                        // digits.
                        _command.Parameters.AddWithValue("@pFirstDate", pFirstDate.ToString("yyyy-MM-dd"));

                        // The scalar must be a string or null; a DBNull value makes this cast
                        // throw, and that exception is wrapped.
                        string _returnString = (string)_command.ExecuteScalar();
                        if (string.IsNullOrEmpty(_returnString))
                            return null;

                        return Encoding.UTF8.GetBytes(_returnString);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Fallo al leer el archivo en método GetConfigByInboxAndLogin", ex);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Fallo al leer el archivo en método GetConfigByInboxAndLogin", e);
            }
        }         
    }
}
