/*
 * Records and reads transactions that link a login, a sending inbox and a receiving inbox.
 * InsertTransaction runs the insert procedure and gets the new row's id back through an output
 * parameter, and GetTransaction reads a row by that id into a TableTransactionVO. Both methods
 * open their own connection in a using block and wrap any failure in an exception with a Spanish
 * message.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using SOLBELOR.DataLayer;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataLayer.NewSolbelor;

namespace SOLBELOR.DataAccessLayer
{
    public class DATransactionManager
    {
        #region Static Method(s)
        public static int InsertTransaction(int pIdLogin, int pIdInboxFrom, int pIdInboxTo)
        {
            using (SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                int objResult = -1;
                try
                {
                    objConnection.Open();

                    SqlCommand objCommand = new SqlCommand(DADataAccessProperties.TRANSACTION_INSERT, objConnection);

                    objCommand.CommandType = CommandType.StoredProcedure;

                    // Seeding with -1 lets AddWithValue infer an Int parameter type. The Output
                    // direction on the next line is what lets the id assigned by the procedure be
                    // read back after ExecuteNonQuery.
                    objCommand.Parameters.AddWithValue("@IdTransaction", objResult);
                    objCommand.Parameters["@IdTransaction"].Direction = ParameterDirection.Output;
                    objCommand.Parameters.AddWithValue("@IdLogin", pIdLogin);
                    // @IdInbox receives the sending inbox, the same value that is passed as
                    // @IdInboxFrom.
                    objCommand.Parameters.AddWithValue("@IdInbox", pIdInboxFrom);
                    objCommand.Parameters.AddWithValue("@IdInboxFrom", pIdInboxFrom);
                    objCommand.Parameters.AddWithValue("@IdInboxTo", pIdInboxTo);
                    // The registration time comes from this process's local clock, not from the
                    // database server.
                    objCommand.Parameters.AddWithValue("@RegisteredDate", DateTime.Now);

                    objCommand.ExecuteNonQuery();

                    // If the procedure leaves the output as DBNull, Convert.ToInt32 throws, and
                    // the catch below wraps that error.
                    return Convert.ToInt32(objCommand.Parameters["@IdTransaction"].Value);

                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Fallo al insertar la transacción.", ex);
                }
            }
        }

        /// <summary>
        /// Returns null when no row matches. If several rows come back, each one overwrites
        /// objResult, so the last row is returned.
        /// </summary>
        public static TableTransactionVO GetTransaction(int pIdTransaction)
        {
            TableTransactionVO objResult = null;
            using (SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    objConnection.Open();

                    SqlCommand objCommand = new SqlCommand(DADataAccessProperties.TRANSACTION_GET, objConnection);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.Parameters.AddWithValue("@pIdTransaction", pIdTransaction);
                    SqlDataAdapter objData = new SqlDataAdapter(objCommand);

                    DataSet objSet = new DataSet();
                    objData.Fill(objSet, "Transaction");

                    // The named table is created only if the procedure returns a result set;
                    // without one, objResult stays null.
                    if (objSet.Tables["Transaction"] != null)
                    {
                        foreach (DataRow item in objSet.Tables["Transaction"].Rows)
                        {
                            objResult = new TableTransactionVO();

                            // These direct casts unbox the values, so a NULL column (DBNull) or a
                            // column of a different numeric type throws InvalidCastException,
                            // which reaches the caller wrapped by the catch below.
                            objResult.IdTransaction = (int)item["IdTransaction"];
                            objResult.IdLogin = (int)item["IdLogin"];
                            objResult.IdInbox = (int)item["IdInbox"];
                            objResult.IdInboxFrom = (int)item["IdInboxFrom"];
                            objResult.IdInboxTo = (int)item["IdInboxTo"];
                            objResult.RegisteredDate = (DateTime)item["RegisteredDate"];
                        }

                    }
                    return objResult;


                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Fallo al obtener la transacción.", ex);
                }
            }
        }

        #endregion
    }
}
