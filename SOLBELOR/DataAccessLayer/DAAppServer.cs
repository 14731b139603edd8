/*
 * Asks the database server for its current date and time through a stored procedure and returns
 * that value, so callers get server time rather than the local clock.
 */
using System;
using System.Data;
using System.Data.SqlClient;


namespace SOLBELOR.DataAccessLayer
{
    public class DAAppServer
    {
         /// <summary>
        /// GetDateOnServer_EconoLayer
        /// ESTE MÉTODO OBTIENE LA FECHA Y HORA DEL SERVIDOR
        /// </summary> 
        public  static DateTime AppServer_GetDateOnServer()
        {
            SqlConnection conn = new SqlConnection();
            DateTime fechaActual = DateTime.MinValue;
            try
            {
                conn.ConnectionString = DADataAccessProperties.Connection;
                conn.Open();

                SqlCommand sqlCmdfechaActual = new SqlCommand
                   (DADataAccessProperties.usp_AppServer_GetDate, conn);
                sqlCmdfechaActual.CommandType = CommandType.StoredProcedure;

                // Convert.ToDateTime turns a null scalar into DateTime.MinValue, so an empty
                // result comes back as MinValue rather than as an error.
                fechaActual = Convert.ToDateTime(sqlCmdfechaActual.ExecuteScalar());
                sqlCmdfechaActual.Dispose();
                sqlCmdfechaActual = null;
                return fechaActual;
            }
            catch (Exception ex)
            {
                // Any failure, including a failed connection open, reaches the caller as this
                // exception with the original kept as the inner exception.
                throw new Exception("Ocurrió un error al obtener la fecha desde el servidor.", ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
        }
    }
}
