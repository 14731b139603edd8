/*
 * Reads inbox data through stored procedures: an inbox tied to a login, an inbox found by name
 * alone or together with an application, whether an inbox belongs to an application, whether it
 * has users, and the certificate issuer linked to an inbox. Each method opens its own connection
 * inside a using block, which closes it on return or on error, and shares nothing with the other
 * methods. Queries that return rows map the reader into value objects with ToList and keep only
 * the first one, while the yes/no checks read a single scalar. Any failure is rethrown, wrapped in
 * an exception whose Spanish message names the lookup.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using SOLBELOR.DataLayer;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.DataAccessLayer
{
    /// <summary>
    /// Has only static methods, so an instance holds no state.
    /// </summary>
    public class DAInboxManager
    {
        #region Static Method(s)
        /// <summary>
        /// Looks up the inbox record for an inbox and login pair. If the procedure returns several
        /// rows, only the first is kept, and if it returns none, the result is the type's default
        /// value.
        /// </summary>
        public static TableInboxLoginVO GetInboxByIdLogin(int pIdInbox, int pIdLogin)
        {
            using (SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    objConnection.Open();

                    SqlCommand objCommand = new SqlCommand(DADataAccessProperties.LOGININBOX_GETBYIDLOGIN, objConnection);
                    objCommand.CommandType = CommandType.StoredProcedure;

                    objCommand.Parameters.AddWithValue("@IdInbox", pIdInbox);
                    objCommand.Parameters.AddWithValue("@IdLogin", pIdLogin);

                    var objResult = objCommand.ExecuteReader().ToList<TableInboxLoginVO>();

                    return objResult.FirstOrDefault();

                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Fallo al obtener la información del LoginInbox.", ex);
                }
            }
        }

        /// <summary>
        /// Finds an inbox by name, filtered by application id and by the optional pIsApplication
        /// flag, and returns the first match or the default value when nothing matches.
        /// </summary>
        public static TableInboxVO GetInboxByName(string pInboxName, int pIdApplication,bool? pIsApplication)
        {
            using (SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    objConnection.Open();

                    SqlCommand objCommand = new SqlCommand(DADataAccessProperties.INBOX_GET_BYINBOXNAME, objConnection);
                    objCommand.CommandType = CommandType.StoredProcedure;

                    objCommand.Parameters.AddWithValue("@Inbox", pInboxName);
                    objCommand.Parameters.AddWithValue("@IsApplication", pIsApplication);
                    objCommand.Parameters.AddWithValue("@IdApplication", pIdApplication);

                    var objResult = objCommand.ExecuteReader().ToList<TableInboxVO>();

                    return objResult.FirstOrDefault();

                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Fallo al obtener la información del Inbox por el nombre.", ex);
                }
            }
        }

        public static bool InboxExistsOnApplication(int pIdApplication, string pInboxName)
        {
            using (SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {

                    objConnection.Open();

                    SqlCommand objCommand = new SqlCommand(DADataAccessProperties.InboxExistsOnApplication, objConnection);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.Parameters.AddWithValue("@pIdApplication", pIdApplication);
                    objCommand.Parameters.AddWithValue("@pInboxName", pInboxName);

                    // Convert.ToBoolean turns a null scalar (no row returned) into false and any
                    // nonzero number into true. For example, 1 gives true and 0 gives false.
                    var Result = Convert.ToBoolean(objCommand.ExecuteScalar());
                    return Result;

                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Data Access: Fallo al verificar si el Inbox {0} pertenece a la aplicación {1}.", pInboxName, pIdApplication), ex);
                }
            }
        }

        /// <summary>
        /// Asks the procedure for a count of users on the inbox, filtered by whether they are
        /// active and whether they are server users.
        /// </summary>
        public static bool InboxHaveUsers(string pInboxName, bool pActive, bool pIsServer)
        {
            int Result = 0;
            using (SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    objConnection.Open();

                    SqlCommand objCommand = new SqlCommand(DADataAccessProperties.InboxHaveUsers, objConnection);
                    objCommand.CommandType = CommandType.StoredProcedure;

                    objCommand.Parameters.AddWithValue("@pInboxName", pInboxName);
                    objCommand.Parameters.AddWithValue("@pActive", pActive);
                    objCommand.Parameters.AddWithValue("@pIsServer", pIsServer);

                    Result = Convert.ToInt32(objCommand.ExecuteScalar());
                    // A count above zero means the inbox has users. For example, a scalar of 3
                    // gives true, and 0 or a null scalar (which Convert.ToInt32 makes 0) gives
                    // false.
                    return Result > 0;
                }
                catch (Exception ex)
                {
                    // The message reads "Activos" or "Inactivos" from pActive, so it records which
                    // kind of users was being checked.
                    throw new Exception(string.Format("Data Access: Fallo al verificar si el Inbox {0} tiene usuarios {1}", pInboxName, pActive ? "Activos" : "Inactivos"), ex);
                }
            }
        }

        /// <summary>
        /// Takes the application as a name string rather than a numeric id, unlike GetInboxByName,
        /// and returns the first matching inbox or the default value.
        /// </summary>
        public static TableInboxVO GetInboxByNameAndApplication(string pInboxName, string pApplication)
        {
            using (SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {
                    objConnection.Open();

                    SqlCommand objCommand = new SqlCommand(DADataAccessProperties.Inbox_Get_ByInboxAndApplication, objConnection);
                    objCommand.CommandType = CommandType.StoredProcedure;

                    objCommand.Parameters.AddWithValue("@pInbox", pInboxName);
                    objCommand.Parameters.AddWithValue("@pApplication", pApplication);

                    var objResult = objCommand.ExecuteReader().ToList<TableInboxVO>();

                    return objResult.FirstOrDefault();

                }
                catch (Exception ex)
                {
                    throw new Exception("Data Access: Fallo al obtener la información del Inbox por el nombre y la aplicación.", ex);
                }
            }
        }

        /// <summary>
        /// Gets the certificate issuer linked to an inbox name within an application id. The first
        /// mapped row wins, and the default value is returned when there is none.
        /// </summary>
        public static TableCertificateIssuerVO GetCertificateIssuerByInbox(string pInbox, int pIdApplication)
        {
            using (SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection))
            {
                try
                {

                    objConnection.Open();

                    SqlCommand objCommand = new SqlCommand(DADataAccessProperties.Inbox_GetCertificateIssuer, objConnection);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    objCommand.Parameters.AddWithValue("@pIdApplication", pIdApplication);
                    objCommand.Parameters.AddWithValue("@pInbox", pInbox);

                    var objResult = objCommand.ExecuteReader().ToList<TableCertificateIssuerVO>();

                    return objResult.FirstOrDefault();

                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Data Access: Fallo al obtener la información de la Autoridad Certificadora por el nombre del Inbox {0} y la Aplicación {1}", pInbox, pIdApplication), ex);
                }
            }
        }

        #endregion
    }
}
