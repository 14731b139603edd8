/*
 * Wraps the stored-procedure calls for download requests: reading pending files into a DataSet,
 * changing retry and timeout values, setting a file header's status and deleting a request. Each
 * method opens its own SqlConnection, builds a command of type StoredProcedure whose name comes
 * from DADataAccessProperties, and closes the connection before it returns, so calls share no
 * state and can run in any order. Update_FileStatus is the only method that takes its connection
 * string from the caller. Failures become exceptions with a Spanish message and the original error
 * as the inner exception, except in the pending-file query, which returns null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.DataAccessLayer
{
    public static class DADownloadRequestManager
    {
        #region Static Method(s)

        /// <summary>
        /// Runs the pending-file query for one login, download status and request type, and puts
        /// every result set the procedure returns into one DataSet as tables. Any exception,
        /// including a failed Open, is swallowed and reported as null, so callers must test for
        /// null rather than catch.
        /// </summary>
        public static DataSet DownloadRequest_GetPendingFile(long IdLogin, int IdDownloadStatus, string RequestType)
        {

            SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection);

            DataSet objSet = new DataSet();

            try
            {
                SqlCommand objCommand = new SqlCommand(DADataAccessProperties.DownloadRequest_SelectForDownloaded, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                objCommand.Parameters.Add("@pIdLogin", System.Data.SqlDbType.BigInt).Value = IdLogin;
                objCommand.Parameters.Add("@pIdDownloadStatus", System.Data.SqlDbType.Int).Value = IdDownloadStatus;
                objCommand.Parameters.Add("@pRequestType", System.Data.SqlDbType.Char).Value = RequestType;

                SqlDataAdapter objAdapter = new SqlDataAdapter(objCommand);
                // The adapter is given a connection that is already open, so Fill leaves it open,
                // and the finally block is what closes it.
                objConnection.Open();
                objAdapter.Fill(objSet);
                objAdapter.Dispose();
                return objSet;

            }
            catch
            {
                return null;
            }
            finally
            {
                objSet.Dispose();
                objConnection.Close();
                objConnection.Dispose();
            }
        }

        /// <summary>
        /// Sets the retry count and timeout for the requests that match the type and status. It
        /// returns the count from ExecuteNonQuery, which ADO.NET reports as -1 when the procedure
        /// turns off row counts.
        /// </summary>
        public static int DownloadRequest_UpdateTimeOut(string IdRequestType, int IdDownloadStatus, int Retry, int TimeOut)
        {

            SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection);

            try
            {
                int result;
                SqlCommand objCommand = new SqlCommand(DADataAccessProperties.DownloadRequest_UpdateTimeOut, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                // The string id is sent into an Int parameter, so it must hold digits or execution
                // fails and the method throws.
                objCommand.Parameters.Add("@pIdRequestType", System.Data.SqlDbType.Int).Value = IdRequestType;
                objCommand.Parameters.Add("@pIdDownloadStatus", System.Data.SqlDbType.Int).Value = IdDownloadStatus;
                objCommand.Parameters.Add("@pRetry", System.Data.SqlDbType.Int).Value = Retry;
                objCommand.Parameters.Add("@pTimeOut", System.Data.SqlDbType.Int).Value = TimeOut;

                objConnection.Open();

                result = objCommand.ExecuteNonQuery();
                return result;
            }
            catch (Exception ex)
            {
                // A failure is thrown, so it cannot be mistaken for an update that matched no rows.
                throw new Exception("Data Access: Fallo al actualizar TimeOut en Download Request: " + IdRequestType, ex);
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
            }
        }

        /// <summary>
        /// Sets one file header's status and sends the FileStatus enum as its integer value. The
        /// connection string comes from pConnection rather than the shared property, so this call
        /// can reach a database other than the default one.
        /// </summary>
        public static void Update_FileStatus(Guid pIdFileHeader, FileStatus pFileStatus, string pConnection)
        {
            SqlConnection objConnection = new SqlConnection(pConnection);

                try
            {         
                            
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(DADataAccessProperties.DownloadRequest_UpdateFileStatus, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure; 

                objCommand.Parameters.AddWithValue("@pIdFileHeader", pIdFileHeader);
                objCommand.Parameters.AddWithValue("@pIdFileStatus", (int)pFileStatus);
                objCommand.ExecuteNonQuery();
                objCommand.Dispose();
                objCommand = null;
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al actualizar Download Request con id", ex);
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
                objConnection = null;
            }
        }

        /// <summary>
        /// Deletes the request matched by request id, file header and login. The using block
        /// disposes the connection on every exit path, including both throws below.
        /// </summary>
        public static int DownloadRequest_Delete(long? IdDownloadRequest, Guid IdFileHeader, int IdLogin)
        {
            int result = -1;
            using (SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    objConnection.Open();

                    SqlCommand objCommand = new SqlCommand(DADataAccessProperties.DownloadRequest_Delete, objConnection);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.Parameters.AddWithValue("@IdDownloadRequest", IdDownloadRequest);
                    objCommand.Parameters.AddWithValue("@IdFileHeader", IdFileHeader);
                    objCommand.Parameters.AddWithValue("@IdLogin", IdLogin);

                    result = objCommand.ExecuteNonQuery();

                    // ExecuteNonQuery returns -1 when no affected-row count is reported, and this
                    // method treats that as a failed delete. That exception is caught just below
                    // and wrapped again, so callers see the outer message with this one as the
                    // inner exception.
                    if (result == -1)
                        throw new Exception("No se logró eliminar el registro DownloadRequest: " + IdDownloadRequest);

                    return result;

                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Fallo al eliminar el registro en Download Request: " + IdDownloadRequest, ex);
                }

            }
        }

        #endregion

    }
}
