/*
 * Handles ticket groups and their tickets for a login: creating groups and tickets, validating a
 * ticket, marking it used and deleting tickets. It also reads an inbox's encryption key and
 * bulk-copies a DataTable into the server. Every method opens its own connection to
 * DADataAccessProperties.Connection inside a using block and runs a single operation. Most methods
 * wrap errors in a new Exception that keeps the original as its inner exception; deleteTicket
 * wraps only SqlException.
 */
using System;
using System.Data;
using System.Data.SqlClient;


namespace SOLBELOR.DataAccessLayer
{
    public class DATicketManager
    {
        /// <summary>
        /// Returns null when the procedure yields no row and string.Empty for a DBNull result.
        /// Errors are wrapped and rethrown.
        /// </summary>
        public static string getEncryptKey(int idInbox, string login)
        {
            using (SqlConnection sqlConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    SqlCommand sqlCommand = new SqlCommand(DADataAccessProperties.LOGIN_GETENCRYPTKEY, sqlConnection);
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    sqlCommand.Parameters.AddWithValue("@idInbox", idInbox);
                    sqlCommand.Parameters.AddWithValue("@login", login);
                    sqlConnection.Open();

                    // ExecuteScalar yields null when no row returns and DBNull.Value for a NULL
                    // column. Casting null to string gives null, so the two cases stay distinct.
                    object result = sqlCommand.ExecuteScalar();
                    return result == DBNull.Value ? string.Empty : (string)result;

                }
                catch (Exception ex)
                {
                    // Errors, connection failures included, reach the caller wrapped.
                    throw new Exception("Data Access: Error al obtener la llave de encripción.", ex);
                }
            }
        }

        /// <summary>
        /// Creates a ticket group for a login from a seed and a ticket count, and returns the
        /// procedure's scalar as an int. A NULL or missing scalar converts to 0. The -1 starting
        /// value is never returned, because any failure throws before the return.
        /// </summary>
        public static int insertNewTicketGroup(int idLogin, int totalTickets, string ticketSeed)
        {
            int tickNewGroup = -1;

            using (SqlConnection sqlConn = new SqlConnection())
            {
                try
                {
                    //Define el objeto de conexion a la base de datos
                    sqlConn.ConnectionString = DADataAccessProperties.Connection;
                    sqlConn.Open();

                    //Define el objeto Command
                    SqlCommand command = new SqlCommand(DADataAccessProperties.TICKET_INSERTGROUP, sqlConn);

                    //Especifica que se utilizará un stored procedure.
                    command.CommandType = CommandType.StoredProcedure;

                    //Asigna los parámetros al objeto Command
                    command.Parameters.AddWithValue("@pIdLogin", idLogin);
                    command.Parameters.AddWithValue("@pTicketSeed", ticketSeed);
                    command.Parameters.AddWithValue("@pTotalTickets", totalTickets);

                    //Ejecuta el command.
                    tickNewGroup = Convert.ToInt32(command.ExecuteScalar());
                    command.Dispose();
                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Error al insertar el grupo de tiquetes", ex);
                }
            }
            // The return happens after the using block, so the connection is already disposed when
            // the value is handed back.
            return tickNewGroup;
        }

        /// <summary>
        /// Adds one ticket to a group with its data, used flag and registration date, and returns
        /// the procedure's scalar as an int. As with insertNewTicketGroup, a NULL scalar gives 0,
        /// and -1 is never returned.
        /// </summary>
        public static int insertNewTicket(int idTicketGroup, string pTicketData, bool pUsed, DateTime pRegisteredDate)
        {
            int tickNew = -1;

            using (SqlConnection sqlConn = new SqlConnection())
            {
                try
                {
                    //Define el objeto de conexion a la base de datos
                    sqlConn.ConnectionString = DADataAccessProperties.Connection;
                    sqlConn.Open();

                    //Define el objeto Command
                    SqlCommand command = new SqlCommand(DADataAccessProperties.TICKET_INSERT, sqlConn);

                    //Especifica que se utilizará un stored procedure.
                    command.CommandType = CommandType.StoredProcedure;

                    //Asigna los parámetros al objeto Command
                    command.Parameters.AddWithValue("@pIdTicketGroup", idTicketGroup);
                    command.Parameters.AddWithValue("@pTicketData", pTicketData);
                    command.Parameters.AddWithValue("@pUsed", pUsed);
                    command.Parameters.AddWithValue("@pRegisteredDate", pRegisteredDate);

                    //Ejecuta el command.
                    tickNew = Convert.ToInt32(command.ExecuteScalar());
                    command.Dispose();
                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Error al insertar el tiquete.", ex);
                }
            }
            return tickNew;
        }

        /// <summary>
        /// Checks whether the seed and ticket data match the given ticket and group for the login.
        /// Convert.ToBoolean maps a numeric scalar as zero or non-zero, and parses a string scalar
        /// as "True" or "False". A NULL or missing result gives false, so an unknown ticket reads
        /// as invalid rather than as an error.
        /// </summary>
        public static bool validateTicketAndGroup(int idLogin, string ticketSeed, string ticketData, int idTicket, int idTicketGroup)
        {
            bool firmaValida = false;

            using (SqlConnection sqlConn = new SqlConnection())
            {
                try
                {
                    //Define el objeto de conexion a la base de datos
                    sqlConn.ConnectionString = DADataAccessProperties.Connection;
                    sqlConn.Open();

                    //Define el objeto Command
                    SqlCommand command = new SqlCommand(DADataAccessProperties.TICKET_VALIDATETICKET, sqlConn);

                    //Especifica que se utilizará un stored procedure.
                    command.CommandType = CommandType.StoredProcedure;

                    //Asigna los parámetros al objeto Command
                    command.Parameters.AddWithValue("@pIdLogin", idLogin);
                    command.Parameters.AddWithValue("@pTicketSeed", ticketSeed);
                    command.Parameters.AddWithValue("@pTicketData", ticketData);
                    command.Parameters.AddWithValue("@pIdTicket", idTicket);
                    command.Parameters.AddWithValue("@pIdTicketGroup", idTicketGroup);

                    //Ejecuta el command.
                    firmaValida = Convert.ToBoolean(command.ExecuteScalar());
                    command.Dispose();
                    command = null;
                }
                catch (Exception ex)
                {
                    throw new Exception("Fallo en método validateTicketAndGroup.", ex);
                }
            }
            return firmaValida;
        }

        /// <summary>
        /// Marks a ticket as used through the TICKET_DECREMENTTICKET procedure. No result is read,
        /// so a ticket that matches no row is not reported to the caller.
        /// </summary>
        public static void setUsedTicket(int idLogin, int idTicket, int idTicketGroup)
        {
            using (SqlConnection sqlConn = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    //Define el objeto Command
                    SqlCommand command = new SqlCommand(DADataAccessProperties.TICKET_DECREMENTTICKET, sqlConn);

                    //Especifica que se utilizará un stored procedure.
                    command.CommandType = CommandType.StoredProcedure;

                    //Asigna los parámetros al objeto Command
                    command.Parameters.AddWithValue("@pIdLogin", idLogin);
                    command.Parameters.AddWithValue("@pIdTicket", idTicket);
                    command.Parameters.AddWithValue("@pIdTicketGroup", idTicketGroup);

                    // The command is built before the connection opens. A failed Open is caught by
                    // the same handler and wrapped.
                    sqlConn.Open();
                    //Ejecuta el command.
                    command.ExecuteNonQuery();
                    command.Dispose();
                    command = null;
                }
                catch (Exception exc)
                {
                    throw new Exception("Data Access: Error al actualizar el estado del tiquete. ", exc);
                }
            }
        }

        /// <summary>
        /// Deletes every ticket of one group for a login. The affected row count is ignored, so
        /// deleting an empty or unknown group succeeds silently.
        /// </summary>
        public static void deleteAllTickets(int idLogin, int pIdTicketGroup)
        {
            using (SqlConnection sqlConn = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    //Define el objeto Command
                    SqlCommand command = new SqlCommand(DADataAccessProperties.TICKET_DELETE_ALL, sqlConn);

                    //Especifica que se utilizará un stored procedure.
                    command.CommandType = CommandType.StoredProcedure;

                    //Asigna los parámetros al objeto Command
                    command.Parameters.AddWithValue("@pIdLogin", idLogin);
                    command.Parameters.AddWithValue("@pIdTicketGroup", pIdTicketGroup);

                    sqlConn.Open();
                    //Ejecuta el command.
                    command.ExecuteNonQuery();
                    command.Dispose();
                    command = null;
                }
                catch (Exception exc)
                {
                    throw new Exception("Data Access: Error al eliminar el grupo de tiquetes. ", exc);
                }
            }
        }

        /// <summary>
        /// Deletes a single ticket of a group. Unlike the other methods, it catches only
        /// SqlException; any other failure, such as an InvalidOperationException from Open,
        /// propagates unwrapped.
        /// </summary>
        public static void deleteTicket(int pIdTicket, int pIdTicketGroup)
        {
            using (SqlConnection sqlConn = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    //Define el objeto Command
                    SqlCommand command = new SqlCommand(DADataAccessProperties.TICKET_DELETE, sqlConn);

                    //Especifica que se utilizará un stored procedure.
                    command.CommandType = CommandType.StoredProcedure;

                    //Asigna los parámetros al objeto Command
                    command.Parameters.AddWithValue("@pIdTicket", pIdTicket);
                    command.Parameters.AddWithValue("@pIdTicketGroup", pIdTicketGroup);

                    sqlConn.Open();
                    //Ejecuta el command.
                    command.ExecuteNonQuery();
                    command.Dispose();
                    command = null;
                }
                catch (SqlException exc)
                {
                    throw new Exception("Data Access: Error al eliminar el grupo de tiquetes.\n", exc);
                }
            }
        }

        /// <summary>
        /// Bulk-copies every row of the DataTable into the server table whose name equals
        /// DataTable.TableName, so that name must be set to the destination table. No column
        /// mappings are added, so columns are matched by position. The DataTable's column order
        /// must therefore line up with the destination table's.
        /// </summary>
        public static void storeTableToDataBase(DataTable dtTableToStore)
        {
            using (SqlConnection con = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    // UseInternalTransaction puts each batch in its own transaction. With the
                    // default batch size of 0 the whole table is one batch, so any failing row
                    // rolls back the entire copy. This option requires the external transaction
                    // argument to be null.
                    SqlBulkCopy bulk = new SqlBulkCopy(con, SqlBulkCopyOptions.UseInternalTransaction, null);
                    bulk.DestinationTableName = dtTableToStore.TableName;

                    // The SqlBulkCopy is configured first and the connection opened afterwards.
                    // The connection only has to be open by the time WriteToServer runs.
                    con.Open();

                    bulk.WriteToServer(dtTableToStore);
                }
                catch (Exception exc)
                {
                    throw new Exception("Data Access: Fallo al realizar el bulk insert", exc);
                }
            }
        }

    }
}
