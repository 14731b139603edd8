/*
 * Each public static method opens its own SqlConnection from DADataAccessProperties.Connection,
 * runs one stored procedure and maps its scalar, output parameters or rows into a return value, so
 * the methods share no state and need no call order. The idLogin that isValidLogin writes back is
 * the kind of key getCertificateInfo and getAvailableInbox then take. Failure handling differs by
 * method: TestDBConnection returns -1, getCertificateInfo returns null, getAvailableInbox logs and
 * returns null, and isValidLogin and GetLoginByIdInbox wrap the error in a new Exception and
 * rethrow it.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;

using SOLBELOR.CommonLibrary;
using SOLBELOR.DataLayer.NewSolbelor;

namespace SOLBELOR.DataAccessLayer
{
    /// <summary>
    /// Esta clase se encarga de realizar las operaciones de Login, Test de Conexión de base de datos.
    /// </summary>
    public class DALoginManager
    {
        /// <summary>
        /// Método que Ejecuta una prueba de Conexión a la bases de datos de SOLBELOR Streamer
        /// </summary>
        /// <returns>1= Si es que se pudo conectar. -1= No se pudo conectar</returns>
        public static int TestDBConnection()
        {
            // Starts at -1 so the catch can return it as the failure code. On success the result
            // is whatever scalar the procedure yields: a null scalar (no rows) converts to 0,
            // while DBNull makes Convert.ToInt32 throw, which the catch turns into -1.
            int returnValue = -1;

            SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection);
            try
            {
                conn.Open();

                SqlCommand cmd =
                    new SqlCommand(DADataAccessProperties.usp_TestDBConnection, conn);
                cmd.CommandType = CommandType.StoredProcedure;

                returnValue = Convert.ToInt32(cmd.ExecuteScalar());

                cmd.Dispose();
                cmd = null;

                return returnValue;
            }
            catch
            {
                // Any failure, including a failed Open on an unreachable server, is swallowed here
                // and reported as -1 instead of being thrown.
                return returnValue;
            }
            finally
            {
                // The finally block runs after both return paths, so the connection is closed
                // whether the test succeeded or the catch returned -1.
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }
        /// <summary>
        /// Método que Valida que el usuario y password correspondan a las creadenciales registradas en SOLBELOR
        /// </summary>
        /// <param name="plainLogin">Login original</param>
        /// <param name="hashedPassword">Password en Hash</param>
        /// <param name="applicationName">Sistema que hace el login</param>
        /// <param name="idLogin">Id del usuario</param>
        /// <returns>Estatus del Login</returns>
        public static LoginResult isValidLogin(string plainLogin, string hashedPassword, string applicationName, ref int idLogin)
        {
      
            LoginResult _returnValue = LoginResult.NotVerified;
       
            using (SqlConnection _connection = new SqlConnection(DADataAccessProperties.Connection))
            {
     
                try
                {
                    _connection.Open();
                    SqlCommand _command = new SqlCommand(DADataAccessProperties.LOGIN_VALIDATELOGIN, _connection);
                    _command.CommandType = CommandType.StoredProcedure;
                    _command.Parameters.AddWithValue("@pPlainLogin", plainLogin);
                    _command.Parameters.AddWithValue("@pHashedPassword", hashedPassword);
                    _command.Parameters.AddWithValue("@pApplication", applicationName);
                    // Both output parameters are added by type only, with no input value, because
                    // the procedure fills them. Their direction must be set to Output before
                    // ExecuteNonQuery, or their values cannot be read afterwards.
                    _command.Parameters.Add("@pIdLogin", SqlDbType.Int);
                    _command.Parameters.Add("@pStatus", SqlDbType.Int);
                    _command.Parameters["@pIdLogin"].Direction = ParameterDirection.Output;
                    _command.Parameters["@pStatus"].Direction = ParameterDirection.Output;
                    _command.ExecuteNonQuery();


                    // The integer status is cast straight to LoginResult, so a number with no
                    // matching member still casts without error. A DBNull status or id makes
                    // Convert.ToInt32 throw; the ref idLogin is assigned only after the status, so
                    // on any exception the caller's variable keeps its earlier value.
                    _returnValue = (LoginResult)Convert.ToInt32(_command.Parameters["@pStatus"].Value);
                    idLogin = Convert.ToInt32(_command.Parameters["@pIdLogin"].Value);

                    
                    return _returnValue;
                }
                catch (Exception ex)
                {
                    // Unlike TestDBConnection, a failure here is rethrown with the original
                    // exception as the inner exception, so callers must catch it.
                    throw new Exception("Data Access: Error al validar el Login ", ex);
                }
            }
        }
        /// <summary>
        /// Método que Obtiene la información del certificado a partir del ID de Login
        /// </summary>
        /// <param name="idLogin">Id del usuario</param>
        /// <returns>Certificado del usuario</returns>
        public static TableCertificateVO getCertificateInfo(int idLogin)
        {
            // Stays null when the procedure returns no rows, which the caller receives as null.
            TableCertificateVO certificateInfo = null;
            using (SqlConnection _connection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    _connection.Open();
                    SqlCommand _command = new SqlCommand(DADataAccessProperties.LOGIN_GETCERTIFICATEINFO, _connection);
                    _command.CommandType = CommandType.StoredProcedure;
                    _command.Parameters.Add("@pIdLogin", SqlDbType.Int).Value = idLogin;

                    SqlDataAdapter _adapter = new SqlDataAdapter(_command);
                    DataSet _set = new DataSet();

                    _adapter.Fill(_set, "Certificate");
                    if (_set.Tables["Certificate"] != null)
                    {

                        // A new object is built for every row and replaces the previous one, so if
                        // several rows come back only the last is returned.
                        foreach (DataRow _row in _set.Tables["Certificate"].Rows)
                        {
                            certificateInfo = new TableCertificateVO();
                            certificateInfo.IdCertificate = (Int32)_row["IdCertificate"];
                            certificateInfo.IdCertificateIssuer = (Int32)_row["IdCertificateIssuer"];
                            certificateInfo.CertificateSerialNumber = (String)_row["CertificateSerialNumber"];
                            certificateInfo.PublicKey = (String)_row["PublicKey"];
                            certificateInfo.LastCheck = (DateTime)_row["LastCheck"];
                            certificateInfo.ValidUntil = (DateTime)_row["ValidUntil"];
                            certificateInfo.ValidFrom = (DateTime)_row["ValidFrom"];
                            certificateInfo.Active = (Boolean)_row["Active"];
                            certificateInfo.RegisteredDate = (DateTime)_row["RegisteredDate"];
                        }

                    }
                    return certificateInfo;
                }
                catch
                {
                    // Any exception lands here and yields null, whether from the connection, a
                    // missing column or a DBNull value failing one of the casts above, so a caller
                    // cannot tell an error from a user without a certificate.
                    return null;
                }
            }
        }
        /// <summary>
        /// Método que Obtiene una tabla con la información de los 'Inbox' disponibles para un usuario
        /// </summary>
        /// <param name="idLogin">Id del login a utilizar</param>
        /// <returns>Tabla con la información de los 'Inbox' disponibles para un usuario</returns>
        public static DataTable getAvailableInbox(Int32 idLogin)
        {
            // The result table has a fixed set of seven columns filled one by one from the
            // adapter's table, so extra columns returned by the procedure do not reach the caller.
            DataTable _inboxAvailable = new DataTable("Inbox");
            _inboxAvailable.Columns.Add("IdInbox", typeof(Int32));
            _inboxAvailable.Columns.Add("IdApplication", typeof(Int32));
            _inboxAvailable.Columns.Add("InBox", typeof(String));
            _inboxAvailable.Columns.Add("Application", typeof(String));
            _inboxAvailable.Columns.Add("Vector", typeof(String));
            _inboxAvailable.Columns.Add("Key", typeof(String));
            _inboxAvailable.Columns.Add("Active", typeof(Boolean));

            using (SqlConnection _connection = new SqlConnection(DADataAccessProperties.Connection))
            {
                DataSet _dataSet = new DataSet();
                try
                {
                    // The connection is never opened explicitly; SqlDataAdapter.Fill opens a
                    // closed connection itself and closes it again when done.
                    SqlCommand _command = new SqlCommand(DADataAccessProperties.INBOX_GETBYIDLOGIN, _connection);
                    _command.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter _adapter = new SqlDataAdapter(_command);

                    _adapter.SelectCommand.Parameters.AddWithValue("@pIdLogin", idLogin);

                    _adapter.Fill(_dataSet, "Inbox");

                    foreach (DataRow _row in _dataSet.Tables["Inbox"].Rows)
                    {
                        DataRow _newRow = _inboxAvailable.NewRow();
                        // Only the two id columns are cast to Int32, so a DBNull there throws; the
                        // remaining columns are copied as objects and DBNull passes through
                        // unchanged.
                        _newRow["IdInbox"] = (Int32)_row["IdInbox"];
                        _newRow["IdApplication"] = (Int32)_row["IdApplication"];
                        _newRow["InBox"] = _row["InBox"];
                        _newRow["Application"] = _row["Application"];
                        _newRow["Vector"] = _row["Vector"];
                        _newRow["Key"] = _row["Key"];
                        _newRow["Active"] = _row["Active"];
                        _inboxAvailable.Rows.Add(_newRow);
                    }
                    return _inboxAvailable;
                }
                catch (Exception exc)
                {
                    // The exception is written through EventLogControl and null is returned
                    // instead of an empty table, so callers must check for null before using the
                    // rows.
                    EventLogControl.WriteEventLog(exc);
                    return null;
                }
            }
        }
        /// <summary>
        /// Método que Obtiene los Login para descargar un archivo
        /// </summary>
        /// <param name="pIdInbox">Inbox del usuario actual</param>
        /// <param name="pIdFileHeader">Id del archivo</param>
        /// <returns>Lista de Id de los usuarios</returns>
        public static List<int> GetLoginByIdInbox(int pIdInbox, Guid pIdFileHeader)
        {
            SqlDataReader _reader = null;
            List<int> _returnValue = new List<int>();

            using (SqlConnection _connection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    _connection.Open();
                    SqlCommand _command = new SqlCommand(DADataAccessProperties.Login_GetLoginByIdInbox, _connection);
                    _command.CommandType = CommandType.StoredProcedure;
                    _command.Parameters.AddWithValue("@pIdInbox", pIdInbox);
                    _command.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                    _reader = _command.ExecuteReader();

                    // Each row adds its IdLogin in the order the procedure returns them, with
                    // duplicates kept; an empty result gives an empty list rather than null.
                    while (_reader.Read())
                        _returnValue.Add((int)_reader["IdLogin"]);

                    _reader.Close();
                    return _returnValue;
                }
                catch (Exception ex)
                {
                    // On error the reader is not closed here; disposing the connection at the end
                    // of the using block releases it.
                    throw new Exception("Fallo en método GetLoginByIdInbox", ex);
                }
            }
        }
    }
}
