using SOLBELOR.DataLayer;
using System;
using System.Data;
using System.Data.OleDb;
using AppConfiguration = SOLBELOR.CommonLibrary.AppConfiguration;
using System.Collections.Generic;
using SOLBELOR.CommonLibrary;
using System.Threading;

namespace SOLBELOR.DataAccessLayer
{
    /// <summary>
    /// All state is static and shared by every caller in the process: one connection, one timer,
    /// and the type object used as the lock in OpenConnection, GetAccessConnection and Close. The
    /// lock covers only creating, opening and closing the connection and arming the timer; the
    /// commands themselves run outside it.
    /// </summary>
    public static class DAAccessConfig
    {
        // Conexion compartida.
        static OleDbConnection _sharedConnection;
        // La conexion se cerrará por timeout interno.
        static Timer _autoCloseConnectionTimer = null;

        /// <summary>
        /// Source name passed to EventLogControl.WriteEventLog. The catch block in SelectLastLogin
        /// is the only place in this class that reads it.
        /// </summary>
        static string _vAppName = "DAAccessConfig";

        // Cerrar si no se abre en más de 30 segundos.
        static int _autoCloseConnectionMs = 30000;

        /// <summary>
        /// Runs on a thread-pool thread when the one-shot timer reaches its due time. The state
        /// argument is the null passed when the timer was built in OpenConnection, and it is
        /// ignored.
        /// </summary>
        static void AutoCloseTimerCallBack(Object state)
        {
            // Close disposes the very timer whose callback is running; the callback still
            // completes, and the cleared field makes the next OpenConnection build a new timer.
            Close();
        }

        /// <summary>
        /// Opens the shared connection if it is closed and restarts the one-shot idle timer. Every
        /// data call runs this, so the connection closes only after 30 seconds without any call.
        /// </summary>
        static private void OpenConnection(OleDBWrapper conw)
        {
            // Opening and arming the timer share one lock with Close. Without it, the timer
            // callback could close the connection between the state check and the command running.
            lock (typeof(DAAccessConfig))
            {
                // Checking State first avoids calling Open on a connection that is already open,
                // which OleDbConnection rejects with an InvalidOperationException. When the
                // connection is already open, the call only pushes the timer back.
                if (conw.Connection.State == ConnectionState.Closed)
                {
                    // If Open throws, the exception leaves the lock before the timer code below
                    // runs, so a failed open neither creates nor resets the timer.
                    conw.Connection.Open();
                }
                // The timer is created lazily because Close disposes it and sets it to null. The
                // next open after an idle close builds a new timer here.
                if (_autoCloseConnectionTimer == null)
                    _autoCloseConnectionTimer = new Timer(new TimerCallback(AutoCloseTimerCallBack), null, _autoCloseConnectionMs, System.Threading.Timeout.Infinite);
                else
                {
                    // Change pushes the single due time back to the full 30 seconds. A period of
                    // Timeout.Infinite means the callback fires once and never repeats.
                    _autoCloseConnectionTimer.Change(_autoCloseConnectionMs, System.Threading.Timeout.Infinite);
                }
            }
        }

        /// <summary>
        /// Every caller receives a new wrapper around the same static OleDbConnection. Only the
        /// creation of that connection is guarded by the lock; the wrapper is built outside it.
        /// </summary>
        static private OleDBWrapper GetAccessConnection()
        {
            // This is the same lock object used by OpenConnection and Close, so creating the
            // connection cannot interleave with a timer-driven Close on another thread.
            lock (typeof(DAAccessConfig))
            {
                // The null test sits inside the lock, so two threads making their first call at
                // the same moment still end up with one connection, not two.
                if (_sharedConnection == null)
                {
                    // The connection string is read only once, on first use. A later change to
                    // DADataAdapter properties does not affect a connection that already exists.
                    _sharedConnection = new OleDbConnection(DADataAccessProperties.ConnectionAccess);
                }
            }
            // Each public method disposes its wrapper with a using block, so the wrapper's
            // disposal runs whether the method returns, returns early from a catch, or throws.
            return new OleDBWrapper(_sharedConnection);
        }

        /// <summary>
        /// Close the connection.
        /// </summary>
        static public void Close()
        {
            // Close can run on a thread-pool thread from the timer, so it takes the same lock as
            // OpenConnection. It leaves _sharedConnection non-null so that the next OpenConnection
            // can reopen it.
            lock (typeof(DAAccessConfig))
            {
                // The null test covers a Close that arrives before any data call, when no
                // connection has been created yet.
                if (_sharedConnection != null)
                {
                    // Closing the shared connection affects every wrapper that refers to it; the
                    // next data call reopens it in OpenConnection.
                    _sharedConnection.Close();
                }
                // The timer is null before the first OpenConnection and after any earlier Close,
                // so a second Close in a row skips this block.
                if (_autoCloseConnectionTimer != null)
                {
                    _autoCloseConnectionTimer.Dispose();
                    // Clearing the field tells OpenConnection to create a new timer instead of
                    // calling Change on a disposed one.
                    _autoCloseConnectionTimer = null;
                }
            }
        }



        #region Login

        /// <summary>
        /// Select all information according on the login id and application.
        /// </summary>
        static public DataTable SelectTableClient(string Application, string Login)
        {
            // Every step, including opening, sits inside the try below, so any failure reaches the
            // caller wrapped with this method's name.
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    // Because UpdateOrInsertTableClient and UpdateTableClientInterface call this
                    // method first, this open also restarts the idle timer for their writes.
                    OpenConnection(conw);
                    // The table is created already named "Login", so callers get a table with that
                    // name even when Fill adds no rows.
                    DataTable DT = new DataTable("Login");
                    // The procedure is looked up by name on the shared connection;
                    // CommandType.StoredProcedure below makes the provider call it rather than run
                    // the text as SQL.
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginApplication_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Login is added before Application, the reverse of this method's parameter
                    // order; with positional binding the procedure must declare its parameters
                    // login first.
                    Oleic.Parameters.AddWithValue("@Login", Login);
                    Oleic.Parameters.AddWithValue("@Application", Application);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    // The connection is already open, so Fill leaves it open afterwards; a login
                    // and application pair with no match leaves the table with zero rows rather
                    // than null.
                    OleDBA.Fill(DT);
                    Oleic.Dispose(); Oleic = null;
                    // Returning from inside the using block still disposes the wrapper before the
                    // caller receives the table.
                    return DT;
                }
                catch (Exception ex)
                {
                    // Errors are wrapped with the calling method's name through ReturnException,
                    // with the original exception kept as the inner exception.
                    throw ReturnException(ex);
                }
            }
        }

        /// <summary>
        /// Any exception, including a closed connection or a missing table, reports the login as
        /// revoked. A login with no row reports as not revoked.
        /// </summary>
        static public bool SelectIsRevoke(int pIdLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // The procedure takes a single login id and is expected to return rows with an
                    // IsRevoked column, which the loop below reads.
                    OleDbCommand Oleic = new OleDbCommand("usp_Login_SelectIsRevoke", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // With a table name given, Fill puts the rows in DT.Tables["Login"], the name
                    // the loop below looks up.
                    OleDBA.Fill(DT, "Login");

                    // The adapter and command are released before the rows are read, since the
                    // DataSet already holds a full copy of the result.
                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    if (DT != null)
                    {
                        // Select() with no filter returns all rows, and the loop returns on its
                        // first pass, so only the first row decides the answer.
                        foreach (DataRow DR in DT.Tables["Login"].Select())
                        {
                            // Only the first row is used. The value goes through ToString, so the
                            // column must hold text that Convert.ToBoolean accepts, such as "True"
                            // or "False".
                            return Convert.ToBoolean(DR["IsRevoked"].ToString());
                        }
                    }
                    // Reached when the procedure returns no row, for example an id that matches no
                    // login; such a login counts as not revoked.
                    return false;
                }
                catch
                {
                    // This bare catch turns every failure into true. For example, an IsRevoked
                    // text of "1" makes Convert.ToBoolean throw a FormatException, and the method
                    // answers revoked.
                    return true;
                }
                finally
                {
                }
            }
        }


        /// <summary>
        /// Select in table LoginConfiguration.
        /// </summary>
        static public int SelectTableLoginConfiguration(int idInbox)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                // Opening sits outside any try, so a failure to open reaches the caller as the raw
                // provider exception, not wrapped.
                OpenConnection(conw);
                OleDbCommand Oleic = new OleDbCommand("usp_LoginConfig_Select", conw.Connection);
                Oleic.CommandType = CommandType.StoredProcedure;
                // The id is passed as an int, so AddWithValue infers an integer parameter type for
                // the single positional slot.
                Oleic.Parameters.AddWithValue("@IdInbox", idInbox);

                // No catch here, so errors reach the caller unwrapped. The unboxing cast requires
                // the procedure to return an int; a null result throws.
                return (int)Oleic.ExecuteScalar();
            }
        }

        /// <summary>
        /// Select all information according on the login id.
        /// </summary>
        static public DataSet SelectTableClientByUserId(int idLogin)
        {
            // Returns null on any failure. The id is sent as a string, so the provider converts
            // the parameter type.
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    // Opening is inside the try, so a failure to open is also swallowed and
                    // reported as null.
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginById_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The id goes out as its decimal text, for example 42 becomes "42".
                    Oleic.Parameters.AddWithValue("@IdLogin", idLogin.ToString());
                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet ds = new DataSet();

                    // Rows land in a table named "Login", the same name used by
                    // SelectTableClientALL and SelectLastLogin, so callers can read any of them
                    // the same way.
                    OleDBA.Fill(ds, "Login");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return ds;
                }
                catch
                {
                    // Callers get null rather than an empty DataSet on failure, so a null test
                    // separates a failed query from a login with no rows.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Select all login information.
        /// </summary>
        static public DataSet SelectTableClientALL()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // No parameters are added; the procedure returns its full result, which the
                    // adapter loads into the "Login" table.
                    OleDbCommand Oleic = new OleDbCommand("usp_Login_SelectAll", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet ds = new DataSet();

                    OleDBA.Fill(ds, "Login");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return ds;
                }
                catch (Exception ex)
                {
                    // Unlike SelectTableClientByUserId, failures here are thrown to the caller,
                    // wrapped with this method's name and the original as inner exception.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// select the last login configuration used
        /// </summary>
        static public DataSet SelectLastLogin()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // No parameters are added; which login counts as last is decided inside the
                    // procedure.
                    OleDbCommand Oleic = new OleDbCommand("usp_Login_SelectLastLogin", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet ds = new DataSet();
                    // An empty result still returns a DataSet holding an empty "Login" table, so
                    // null means only a logged failure.
                    OleDBA.Fill(ds, "Login");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;
                    return ds;
                }
                catch (Exception ex)
                {
                    // The exception is written with TaskProperties.NameLog as the log name and
                    // _vAppName as the source, then swallowed. This is the only method in the
                    // class that logs rather than throws or silently returns.
                    EventLogControl.WriteEventLog(TaskProperties.NameLog, _vAppName, MessageType.Exception, ex);
                    // The caller sees null after a logged failure and must test for it before
                    // reading Tables.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Select the login information.
        /// </summary>
        static public DataSet SelectLoginConfigurationByIdLogin(int pIdLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginConfiguration_SelectByLogin", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The login id is the only argument, sent as an int.
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet ds = new DataSet();

                    // The table name "LoginConfiguration" is what callers index into; an id with
                    // no configurations yields that table with zero rows.
                    OleDBA.Fill(ds, "LoginConfiguration");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return ds;
                }
                catch
                {
                    // Any failure, including a failure to open, comes back as null rather than as
                    // an exception.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Get the max IdLoginConfig value.
        /// </summary>
        static public DataSet SelectMaxLoginConfig()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // No parameters are added; the maximum id is computed by the procedure.
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginConfig_SelectMaxId", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();

                    // The maximum id comes back as a row in a table named "LoginConfig" inside the
                    // DataSet, not as a scalar.
                    OleDBA.Fill(DT, "LoginConfig");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    // Null here means the query failed; an empty table means the procedure
                    // returned no row.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The password is passed as an int here, unlike the string-hash variant below. Returns
        /// null on any error.
        /// </summary>
        static public DataSet SelectTableLogin(string Login, int Password)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // Lookup by user name and password together, so a wrong password and an
                    // unknown user look the same: an empty "Login" table.
                    OleDbCommand Oleic = new OleDbCommand("usp_Login_SelectByUserAndPasswd", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@Login", Login);
                    // Login is added first and the int password second, so the procedure must
                    // declare its parameters in that order.
                    Oleic.Parameters.AddWithValue("@Password", Password);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();

                    OleDBA.Fill(DT, "Login");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    // A failed query gives null, while a credential with no match gives a DataSet
                    // whose "Login" table is empty.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Select the login information according the user and passwordHashed
        /// </summary>
        static public DataSet SelectTableLoginByPasswordHashed(string Login, string PasswordHashed)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // The hash text is sent as received; this method does no hashing or comparison
                    // itself.
                    OleDbCommand Oleic = new OleDbCommand("usp_Login_Select_byPassHashedUser", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@Login", Login);
                    // Login first and hash second, matching the positional order the procedure
                    // must declare.
                    Oleic.Parameters.AddWithValue("@PasswordHashed", PasswordHashed);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();

                    OleDBA.Fill(DT, "Login");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    // As in SelectTableLogin, null means the query failed and an empty "Login"
                    // table means no match.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// update the last login column
        /// </summary>
        static public void ResetLastLogin()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // No parameters are added; which rows are reset is decided by the procedure.
                    OleDbCommand Oleic = new OleDbCommand("usp_Login_ResetLastLogin", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;

                    // The affected-row count is discarded here, unlike in UpdateLastLogin, so a
                    // reset that touches no rows still succeeds.
                    Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;
                }
                catch (Exception ex)
                {
                    // Failures are wrapped with this method's name.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Actualiza el último login trabajado
        /// </summary>
        static public void UpdateLastLogin(int idLogin)
        {
            // An IdLogin of 0 is ignored and no procedure runs.
            if (idLogin == 0) return;

            // Declared before the using block and set from ExecuteNonQuery below; it starts at 0.
            int count = 0;
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_Login_UpdateLastLogin", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLogin", idLogin);
                    // For example, one login row updated gives 1 and the method returns normally;
                    // zero rows also passes, since only a negative count fails.
                    count = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;

                    // A -1 from a non-DML procedure is treated as failure.
                    if (count < 0)
                        throw new Exception();
                }
                catch (Exception ex)
                {
                    // The parameterless exception from the count check arrives here too and is
                    // wrapped like any provider error.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Update and insert client information
        /// </summary>
        static public int UpdateOrInsertTableClient(string Application, int IdLogin, string Login, string Name, string LastName, string Password, string passwordHashed,
            string SerialNumber, DateTime ValidUntil, Status status, int SendSpeed, int ReceivedSpeed, string pRoot, int idBandwith, int idConnectionMode, int idWebService,
            int IdOperationSolbelor, bool IsRevoked, string WebServicePath, DateTime pLastUpdateConfig, int pIdPercentageSendSpeed, int pIdPercentageReceivedSpeed)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    #region fill
                    // This lookup runs before OpenConnection because SelectTableClient opens the
                    // same shared connection itself. Whether a matching row exists decides between
                    // update and insert.
                    DataTable DT = SelectTableClient(Application, Login);

                    // This second open makes sure the shared connection is open for the write
                    // below and restarts the idle timer, whatever state the lookup left it in.
                    OpenConnection(conw);
                    // count stays 0 only if neither branch runs, which cannot happen here since
                    // the if and else cover every row count.
                    int count = 0;
                    // OleDb binds stored-procedure parameters by position, not by name. The
                    // AddWithValue order in each branch must match the parameter order of its own
                    // procedure, and the update and insert orders differ (Active and LastLogin are
                    // swapped).
                    if (DT.Rows.Count > 0)
                    {
                        // On update, only Root is converted from null to an empty string. On
                        // insert, Password, PasswordHashed, SerialNumber and Root all are.
                        OleDbCommand Oleic = new OleDbCommand("usp_Login_Update", conw.Connection);
                        // The update passes the same twenty-one values as the insert, differing
                        // only in the position of Active and LastLogin and in which text values
                        // get null-to-empty conversion.
                        Oleic.CommandType = CommandType.StoredProcedure;
                        // IdLogin is the caller's value; it is the first positional argument in
                        // both the update and the insert.
                        Oleic.Parameters.AddWithValue("@IdLogin", IdLogin);
                        Oleic.Parameters.AddWithValue("@Login", Login);
                        Oleic.Parameters.AddWithValue("@Name", Name);
                        Oleic.Parameters.AddWithValue("@LastName", LastName);
                        Oleic.Parameters.AddWithValue("@Password", Password);
                        Oleic.Parameters.AddWithValue("@PasswordHashed", passwordHashed);
                        Oleic.Parameters.AddWithValue("@SerialNumber", SerialNumber);
                        // ValidUntil is sent as a DateTime value here, unlike Skin and Message
                        // methods, which send their dates as text.
                        Oleic.Parameters.AddWithValue("@ValidUntil", ValidUntil);
                        // Every save, whether update or insert, marks this login as the last
                        // login.
                        Oleic.Parameters.AddWithValue("@LastLogin", true);
                        Oleic.Parameters.AddWithValue("@SendSpeed", SendSpeed);
                        Oleic.Parameters.AddWithValue("@ReceivedSpeed", ReceivedSpeed);
                        Oleic.Parameters.AddWithValue("@Root", pRoot == null ? string.Empty : pRoot);
                        // Only Status.Yes maps to true; every other Status value stores false.
                        Oleic.Parameters.AddWithValue("@Active", status == Status.Yes ? true : false);
                        // idBandwith travels under the name @IdConnectionType; with positional
                        // binding the name only labels the slot.
                        Oleic.Parameters.AddWithValue("@IdConnectionType", idBandwith);
                        Oleic.Parameters.AddWithValue("@IdWebService", idWebService);
                        Oleic.Parameters.AddWithValue("@IdConnectionMode", idConnectionMode);
                        // IsRevoked below is sent as a bool, so a login can be saved as revoked
                        // through this path.
                        Oleic.Parameters.AddWithValue("@IdOperationSolbelor", IdOperationSolbelor);
                        Oleic.Parameters.AddWithValue("@IsRevoked", IsRevoked);
                        Oleic.Parameters.AddWithValue("@WebServicePath", WebServicePath);
                        // pLastUpdateConfig is sent as a DateTime value and is not compared with
                        // anything here.
                        Oleic.Parameters.AddWithValue("@LastUpdateConfig", pLastUpdateConfig);
                        Oleic.Parameters.AddWithValue("@IdPercentageSendSpeed", pIdPercentageSendSpeed);
                        Oleic.Parameters.AddWithValue("@IdPercentageReceivedSpeed", pIdPercentageReceivedSpeed);

                        // count holds the rows the update affected; zero is accepted and returned,
                        // only a negative value fails below.
                        count = Oleic.ExecuteNonQuery();
                        Oleic.Dispose(); Oleic = null;
                    }
                    else
                    {
                        // Reached when SelectTableClient found no row for the application and
                        // login pair.
                        OleDbCommand Oleic = new OleDbCommand("usp_Login_Insert", conw.Connection);
                        Oleic.CommandType = CommandType.StoredProcedure;
                        Oleic.Parameters.AddWithValue("@IdLogin", IdLogin);
                        Oleic.Parameters.AddWithValue("@Login", Login);
                        Oleic.Parameters.AddWithValue("@Name", Name);
                        Oleic.Parameters.AddWithValue("@LastName", LastName);
                        // On insert, a null password becomes an empty string before it is sent.
                        Oleic.Parameters.AddWithValue("@Password", Password == null ? string.Empty : Password);
                        Oleic.Parameters.AddWithValue("@PasswordHashed", passwordHashed == null ? string.Empty : passwordHashed);
                        Oleic.Parameters.AddWithValue("@SerialNumber", SerialNumber == null ? string.Empty : SerialNumber);
                        Oleic.Parameters.AddWithValue("@ValidUntil", ValidUntil);
                        Oleic.Parameters.AddWithValue("@Active", status == Status.Yes ? true : false);
                        Oleic.Parameters.AddWithValue("@LastLogin", true);
                        Oleic.Parameters.AddWithValue("@SendSpeed", SendSpeed);
                        Oleic.Parameters.AddWithValue("@ReceivedSpeed", ReceivedSpeed);
                        Oleic.Parameters.AddWithValue("@Root", pRoot == null ? string.Empty : pRoot);
                        // The same positional slot pattern as in the update: connection type, web
                        // service, connection mode, operation, in that order.
                        Oleic.Parameters.AddWithValue("@IdConnectionType", idBandwith);
                        Oleic.Parameters.AddWithValue("@IdWebService", idWebService);
                        Oleic.Parameters.AddWithValue("@IdConnectionMode", idConnectionMode);
                        Oleic.Parameters.AddWithValue("@IdOperationSolbelor", IdOperationSolbelor);
                        Oleic.Parameters.AddWithValue("@IsRevoked", IsRevoked);
                        Oleic.Parameters.AddWithValue("@WebServicePath", WebServicePath);
                        Oleic.Parameters.AddWithValue("@LastUpdateConfig", pLastUpdateConfig);
                        Oleic.Parameters.AddWithValue("@IdPercentageSendSpeed", pIdPercentageSendSpeed);
                        Oleic.Parameters.AddWithValue("@IdPercentageReceivedSpeed", pIdPercentageReceivedSpeed);

                        // For example, a new login inserted as one row gives count 1, which the
                        // method returns.
                        count = Oleic.ExecuteNonQuery();

                        Oleic.Dispose(); Oleic = null;
                    }
                    // The lookup table is released only after both branches, since neither needs
                    // it once the branch is chosen.
                    DT.Dispose(); DT = null;
                    // ExecuteNonQuery returns -1 for statements that are not insert, update or
                    // delete. A procedure that affects no rows in that way therefore turns into
                    // this exception.
                    if (count < 0)
                        throw new Exception("Ha ocurrido un error al guardar la información del usuario.");

                    // The returned count is the affected-row count of whichever procedure ran.
                    return count;
                    #endregion
                }
                catch (Exception ex)
                {
                    // Both provider failures and the count-check exception above are wrapped here
                    // with this method's name.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Update client information
        /// </summary>
        static public int UpdateTableClientInterface(string pApplication, string pLogin, string pPassword, int pSendSpeed, int pReceivedSpeed, int pIdPercentageSendSpeed,
                                                        int pIdPercentageReceivedSpeed, int pIdBandwith, int pIdOperationSolbelor, int pIdConnectionMode, string pRoot,
                                                        int pIdWebService, string pWebServicePath, bool pUseProxy)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    #region fill
                    // If the login and application pair has no row, nothing is written and the
                    // method returns 0 instead of inserting.
                    DataTable DT = SelectTableClient(pApplication, pLogin);

                    // Opening again after the lookup restarts the idle timer for the update that
                    // follows.
                    OpenConnection(conw);
                    int count = 0;
                    // The update runs only if the lookup returned at least one row; there is no
                    // insert branch.
                    if (DT.Rows.Count > 0)
                    {
                        // Unlike UpdateOrInsertTableClient, this update takes the caller's
                        // settings but not the name, serial number or validity fields.
                        OleDbCommand Oleic = new OleDbCommand("usp_Login_UpdateInterface", conw.Connection);
                        Oleic.CommandType = CommandType.StoredProcedure;
                        // Speeds come first, then their percentage ids, then the operation,
                        // connection and web-service settings, password, proxy flag and finally
                        // the row key.
                        Oleic.Parameters.AddWithValue("@pSendSpeed", pSendSpeed);
                        Oleic.Parameters.AddWithValue("@pReceivedSpeed", pReceivedSpeed);
                        Oleic.Parameters.AddWithValue("@pIdPercentageSendSpeed", pIdPercentageSendSpeed);
                        Oleic.Parameters.AddWithValue("@pIdPercentageReceivedSpeed", pIdPercentageReceivedSpeed);
                        Oleic.Parameters.AddWithValue("@pIdOperationSolbelor", pIdOperationSolbelor);
                        Oleic.Parameters.AddWithValue("@pIdConnectionType", pIdBandwith);
                        Oleic.Parameters.AddWithValue("@pIdConnectionMode", pIdConnectionMode);
                        // Only pRoot is converted from null to an empty string; pWebServicePath
                        // and pPassword are sent as given.
                        Oleic.Parameters.AddWithValue("@pRoot", pRoot == null ? string.Empty : pRoot);
                        Oleic.Parameters.AddWithValue("@pIdWebService", pIdWebService);
                        Oleic.Parameters.AddWithValue("@pWebServicePath", pWebServicePath);
                        Oleic.Parameters.AddWithValue("@pPassword", pPassword);
                        // pUseProxy is sent as a bool value.
                        Oleic.Parameters.AddWithValue("@pUseProxy", pUseProxy);
                        // The target IdLogin is the largest IdLogin among the rows matched for the
                        // application and login. For example, with matched rows 3 and 7, row 7 is
                        // updated.
                        Oleic.Parameters.AddWithValue("@pIdLogin", DT.Compute("MAX(IdLogin)", ""));

                        // count holds the rows the update affected in the matched login row.
                        count = Oleic.ExecuteNonQuery();
                        Oleic.Dispose(); Oleic = null;
                    }
                    DT.Dispose(); DT = null;

                    // count stays 0 when the pair was not found, which passes this check and is
                    // returned as 0.
                    if (count < 0)
                        throw new Exception("Ha ocurrido un error al guardar la información del usuario.");

                    return count;
                    #endregion
                }
                catch (Exception ex)
                {
                    // Errors, including the count-check exception, are wrapped with this method's
                    // name.
                    throw ReturnException(ex);
                }
            }
        }
        #endregion

        #region LoginConfiguration

        /// <summary>
        /// Insert and update login configuration
        /// </summary>
        static public int LoginConfiguration_Insert(int idLoginConfig, int idLogin, Status active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // The existence check uses both ids, so the same login with another
                    // configuration id counts as a new row and is inserted.
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginConfiguration_SelectByIds", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", idLoginConfig);
                    Oleic.Parameters.AddWithValue("@IdLogin", idLogin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "LoginConfiguration", which the branch below
                    // tests.
                    OleDBA.Fill(DT, "LoginConfiguration");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // More than zero rows sends the update; zero rows sends the insert.
                    if (DT.Tables["LoginConfiguration"].Rows.Count > 0)
                    {
                        // The update sends Active first and the two ids after it, the reverse of
                        // the insert's order below.
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginConfiguration_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Status is sent as its integer value.
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idLoginConfig);
                        Oleic1.Parameters.AddWithValue("@IdLogin", idLogin);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        // The insert sends configuration id, login id and Active as an int, in
                        // that order.
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginConfiguration_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idLoginConfig);
                        Oleic1.Parameters.AddWithValue("@IdLogin", idLogin);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);
                        // For example, a fresh link inserted as one row gives count 1, which the
                        // method returns.
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // The lookup result is released after the write; it is not needed to compute
                    // the return value.
                    DT.Dispose(); DT = null;

                    // Zero rows passes; only a negative count throws, and the catch wraps it with
                    // this method's name.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Update Login LastLoginCfg column
        /// </summary>
        static public void Login_UpdateIdConfiguration(int pIdLogin, int pIdLoginConfiguration)
        {
            int count = 0;
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_Login_UpdateIdConfiguration", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Both ids are sent as strings, configuration first and login second; for
                    // example 7 and 3 go out as "7" and "3".
                    Oleic.Parameters.AddWithValue("@IdLoginConfiguration", pIdLoginConfiguration.ToString());
                    Oleic.Parameters.AddWithValue("@IdLogin", pIdLogin.ToString());

                    // count is the affected-row count of the update; zero rows is accepted.
                    count = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;

                    if (count < 0)
                        throw new Exception();
                }
                catch (Exception ex)
                {
                    // The parameterless count exception and provider errors are both wrapped with
                    // this method's name.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        #endregion

        #region Application

        /// <summary>
        /// ToList maps reader columns to App. There is no catch here, so errors are not wrapped.
        /// </summary>
        static public List<AppConfiguration.App> ApplicationGetAll()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                OpenConnection(conw);
                // DC runs the procedure with no parameters.
                OleDbCommand DC = new OleDbCommand("usp_Application_GetAll", conw.Connection);
                DC.CommandType = CommandType.StoredProcedure;

                // The reader is handed straight to ToList and its list is returned; the using
                // block then disposes the wrapper.
                return DC.ExecuteReader().ToList<AppConfiguration.App>();

            }
        }

        /// <summary>
        /// Returns null on any error.
        /// </summary>
        static public DataSet SelectTableApplication(int IdLoginConfig)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // The procedure receives @IdLoginConfig, so the rows returned depend on the
                    // configuration id passed in.
                    OleDbCommand Oleic = new OleDbCommand("usp_Application_SelectAll", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "Application".
                    OleDBA.Fill(DT, "Application");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    // Null means the query failed; a configuration with no applications gives an
                    // empty "Application" table.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Insert and update application
        /// </summary>
        static public int UpdateOrInsertTableApplication(int IdApplication, string Application, Status active, string alias)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // The existence check is by IdApplication alone; the name and alias play no
                    // part in choosing update or insert.
                    OleDbCommand Oleic = new OleDbCommand("usp_Application_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdApplication", IdApplication);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "Application");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // More than zero rows sends the update; otherwise the insert runs with the
                    // caller's IdApplication as the id.
                    if (DT.Tables["Application"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_Application_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Update and insert send the same four values in the same order: id, name,
                        // alias, then Active as an int.
                        Oleic1.Parameters.AddWithValue("@IdApplication", IdApplication);
                        Oleic1.Parameters.AddWithValue("@Application", Application);
                        Oleic1.Parameters.AddWithValue("@Alias", alias);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_Application_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdApplication", IdApplication);
                        Oleic1.Parameters.AddWithValue("@Application", Application);
                        Oleic1.Parameters.AddWithValue("@Alias", alias);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // The lookup result is released once the branch has run.
                    DT.Dispose(); DT = null;

                    // Zero rows affected is returned as 0; only a negative count throws.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// When no relation exists it is inserted; otherwise only Active is updated.
        /// </summary>
        static public int ApplicationConfiguration_Insert(int idConfiguration, int idApplication, Status active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);

                    // The lookup receives configuration first and application second.
                    OleDbCommand Oleic = new OleDbCommand("usp_ApplicationConfig_SelectByIds", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdConfiguration", idConfiguration);
                    Oleic.Parameters.AddWithValue("@IdApplication", idApplication);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "ApplicationConfiguration");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // Zero rows sends the insert and more than zero sends the update, so exactly
                    // one branch runs.
                    if (DT.Tables["ApplicationConfiguration"].Rows.Count == 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_ApplicationConfiguration_Insert", conw.Connection);

                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // The configuration id is sent under the name @IdLoginConfig; only its
                        // position counts.
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);
                        Oleic1.Parameters.AddWithValue("@IdApplication", idApplication);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else if (DT.Tables["ApplicationConfiguration"].Rows.Count > 0)
                    {
                        // The update sends Active first and the configuration and application ids
                        // after it.
                        OleDbCommand Oleic1 = new OleDbCommand("usp_ApplicationConfiguration_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);
                        Oleic1.Parameters.AddWithValue("@IdApplication", idApplication);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // For example, a new link inserted as one row gives 1; an update that changes
                    // no row gives 0, which passes and is returned.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Errors are rethrown without the ReturnException wrapper, so the message is the original
        /// one.
        /// </summary>
        static public int UpdateApplicationConfig(int idApplication, int idLoginConfig)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    int count = 0;
                    OleDbCommand Oleic;
                    // No lookup runs first; the update is sent directly.
                    Oleic = new OleDbCommand("usp_ApplicationConfig_Update", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Application id first and configuration id second.
                    Oleic.Parameters.AddWithValue("@IdApplication", idApplication);
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", idLoginConfig);

                    // count is the affected-row count; zero passes and is returned.
                    count = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;

                    if (count < 0)
                        throw new Exception("Fallo en método UpdateApplicationConfig");

                    return count;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                }
            }
        }

        #endregion

        #region FileExtension

        /// <summary>
        /// Returns the file types visible to the login, mapped by ToList.
        /// </summary>
        static public List<AppConfiguration.FileExtensionVO> SelectInTableFileExtension(int pIdLogin)
        {
            // Opening is inside the try, so a failure to open is also wrapped with this method's
            // name.
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_FileExtension_SelectAll", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The login id is the only argument sent to the procedure.
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);

                    return Oleic.ExecuteReader().ToList<AppConfiguration.FileExtensionVO>();
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
            }
        }

        /// <summary>
        /// Upsert keyed on IdFileExtension. Both branches send the same values, so the insert keeps
        /// the id given by the caller.
        /// </summary>
        static public int UpdateOrInsertTableFileExtension(int IdFileExtension, int IdApplication, string FileExtension, string Description, string PathXsd, Status Active, string specialCharacter, int maxFileSize, int inExtension, int isLongName)
        {

            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // Existence is checked by IdFileExtension only; IdApplication plays no part in
                    // the check.
                    OleDbCommand Oleic = new OleDbCommand("usp_FileExtension_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdFileExtension", IdFileExtension);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "FileExtension");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // More than zero rows sends the update, otherwise the insert.
                    if (DT.Tables["FileExtension"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_FileExtension_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // PathXsd is sent before Description in both branches, unlike this
                        // method's parameter order.
                        Oleic1.Parameters.AddWithValue("@IdFileExtension", IdFileExtension);
                        Oleic1.Parameters.AddWithValue("@IdApplication", IdApplication);
                        Oleic1.Parameters.AddWithValue("@FileExtension", FileExtension);
                        Oleic1.Parameters.AddWithValue("@PathXsd", PathXsd);
                        Oleic1.Parameters.AddWithValue("@Description", Description);
                        // Active is sent as the int value of Status in both branches.
                        Oleic1.Parameters.AddWithValue("@Active", (int)Active);
                        // The special-character text and the three int flags follow in the same
                        // order in both procedures.
                        Oleic1.Parameters.AddWithValue("@SpecialCharacter", specialCharacter);
                        Oleic1.Parameters.AddWithValue("@MaxFileSize", maxFileSize);
                        Oleic1.Parameters.AddWithValue("@InExtension", inExtension);
                        Oleic1.Parameters.AddWithValue("@IsLongName", isLongName);


                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_FileExtension_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdFileExtension", IdFileExtension);
                        Oleic1.Parameters.AddWithValue("@IdApplication", IdApplication);
                        Oleic1.Parameters.AddWithValue("@FileExtension", FileExtension);
                        Oleic1.Parameters.AddWithValue("@PathXsd", PathXsd);
                        Oleic1.Parameters.AddWithValue("@Description", Description);
                        Oleic1.Parameters.AddWithValue("@Active", (int)Active);
                        Oleic1.Parameters.AddWithValue("@SpecialCharacter", specialCharacter);
                        Oleic1.Parameters.AddWithValue("@MaxFileSize", maxFileSize);
                        Oleic1.Parameters.AddWithValue("@InExtension", inExtension);
                        Oleic1.Parameters.AddWithValue("@IsLongName", isLongName);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // The lookup result is released once the write has run.
                    DT.Dispose(); DT = null;

                    // Zero rows passes and is returned; a negative count throws and is wrapped
                    // below.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Insert and update file extension.
        /// </summary>
        static public int FileExtensionConfiguration(int idModule, int idFileExtension,
                                                 Status active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // The link is identified by module and file type together.
                    OleDbCommand Oleic = new OleDbCommand("usp_FileExtensionConfig_SelectByIds", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdModule", idModule);
                    Oleic.Parameters.AddWithValue("@IdFileExtension", idFileExtension);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "FileExtensionConfiguration");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // Zero rows sends the insert and more than zero the update, so exactly one
                    // branch runs.
                    if (DT.Tables["FileExtensionConfiguration"].Rows.Count == 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_FileExtensionConfiguration_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // The insert sends module, file type, then Active as an int.
                        Oleic1.Parameters.AddWithValue("@IdModule", idModule);
                        Oleic1.Parameters.AddWithValue("@IdFileExtension", idFileExtension);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else if (DT.Tables["FileExtensionConfiguration"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_FileExtensionConfiguration_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // The update sends Active first and then the module and file-type ids.
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);
                        Oleic1.Parameters.AddWithValue("@IdModule", idModule);
                        Oleic1.Parameters.AddWithValue("@IdFileExtension", idFileExtension);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // Zero rows passes; only a negative count throws.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Save the relationship between the extension and validators
        /// </summary>
        static public int FileExtensionValidator(int idFileExtension, int idValidator)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    int count = 0;
                    OleDbCommand Oleic;
                    // No lookup runs first; every call sends an insert for the pair, and what a
                    // repeated pair does is decided by the procedure.
                    Oleic = new OleDbCommand("usp_FileExtensionValidator_Insert", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // File type first, validator second.
                    Oleic.Parameters.AddWithValue("@pIdFileExtension", idFileExtension);
                    Oleic.Parameters.AddWithValue("@pIdValidator", idValidator);
                    count = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;

                    // Zero rows passes and is returned; only a negative count throws.
                    if (count < 0)
                        throw new Exception();
                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Removes every validator link for the file type, so it is typically called before
        /// FileExtensionValidator re-adds the current set.
        /// </summary>
        static public void FileExtensionValidatorDelete(int pIdFileExtension)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_FileExtensionValidator_Delete", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@pIdFileExtension", pIdFileExtension);
                    // The row count is discarded, so deleting from a file type with no validators
                    // finishes quietly.
                    Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;
                }
                catch (Exception ex)
                {
                    // Provider errors are wrapped with this method's name.
                    throw ReturnException(ex);
                }
            }
        }
        #endregion

        #region Inbox

        /// <summary>
        /// Returns the inboxes of the login. Errors are wrapped.
        /// </summary>
        static public List<TableInboxVO> SelectInTableInbox(int idLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_Inbox_SelectAll", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The login id is the only argument.
                    Oleic.Parameters.AddWithValue("@pIdLogin", idLogin);

                    // ToList builds the list from the reader, which is then returned as the
                    // method's result.
                    return Oleic.ExecuteReader().ToList<TableInboxVO>();
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
            }
        }

        /// <summary>
        /// Table "Inbox"; null on any error.
        /// </summary>
        static public DataSet SelectInTableInboxByIdConfig(int IdLoginConfig)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // The procedure takes only the configuration id.
                    OleDbCommand Oleic = new OleDbCommand("usp_InboxConfiguration_SelectByLoginConfig", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "Inbox".
                    OleDBA.Fill(DT, "Inbox");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    // Null means the query failed; a configuration with no inboxes gives an empty
                    // "Inbox" table.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The parameters are added login first and then configuration, and the procedure receives
        /// them in that order.
        /// </summary>
        static public DataSet LoginInbox_SelectByIdLogin(int IdLoginConfig, int IdLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginInbox_SelectByIdLogin", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLogin", IdLogin);
                    Oleic.Parameters.AddWithValue("@IdConfig", IdLoginConfig);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // The table is named "Inbox", the same name used by
                    // SelectInTableInboxByIdConfig, so callers can read both alike.
                    OleDBA.Fill(DT, "Inbox");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    // Any failure returns null rather than throwing.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Upsert keyed on IdInbox. The vector and key are stored exactly as passed.
        /// </summary>
        static public int UpdateOrInsertTableInbox(int IdInbox, string Inbox, Status status, string vector, string key)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // Existence is checked by IdInbox alone.
                    OleDbCommand Oleic = new OleDbCommand("usp_Inbox_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdInbox", IdInbox);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "Inbox");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // More than zero rows sends the update, otherwise the insert.
                    if (DT.Tables["Inbox"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_Inbox_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Both branches send id, name, vector, key and Active as an int, in that
                        // order.
                        Oleic1.Parameters.AddWithValue("@IdInbox", IdInbox);
                        Oleic1.Parameters.AddWithValue("@Inbox", Inbox);
                        Oleic1.Parameters.AddWithValue("@Vector",vector);
                        Oleic1.Parameters.AddWithValue("@Key", key);
                        Oleic1.Parameters.AddWithValue("@Active", (int)status);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_Inbox_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdInbox", IdInbox);
                        Oleic1.Parameters.AddWithValue("@Inbox", Inbox);
                        Oleic1.Parameters.AddWithValue("@Vector", vector);
                        Oleic1.Parameters.AddWithValue("@Key", key);
                        Oleic1.Parameters.AddWithValue("@Active", (int)status);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // The lookup result is released once the write has run.
                    DT.Dispose(); DT = null;

                    // Zero rows passes and is returned; a negative count throws and is wrapped
                    // below.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Save the relationship between Inbox and configuration.
        /// </summary>
        static public int InboxConfiguration_Insert(int idConfiguration, int idInbox, Status active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // The lookup checks for this configuration and inbox pair.
                    OleDbCommand Oleic = new OleDbCommand("usp_InboxConfig_SelectByIds", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);
                    Oleic.Parameters.AddWithValue("@IdInbox", idInbox);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "InboxConfiguration", which both branches below
                    // test.
                    OleDBA.Fill(DT, "InboxConfiguration");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;

                    // The order matters. The last-config flag is first cleared for the whole
                    // configuration and then set on this inbox, so at most one inbox stays marked
                    // as last.
                    if (DT.Tables["InboxConfiguration"].Rows.Count > 0)
                    {
                        // Se cambia la configuración anterior para que no sea la que se trabajó por última vez
                        Oleic = new OleDbCommand("usp_InboxConfig_UpdateLastConfig", conw.Connection);
                        // Only the SetNo procedure takes the single @IdLoginConfig parameter; it
                        // acts on every inbox of the configuration.
                        Oleic = new OleDbCommand("usp_InboxConfig_Update_SetNo", conw.Connection);
                        // Only this second command is configured and run; the first assignment to
                        // Oleic above is replaced before use.
                        Oleic.CommandType = CommandType.StoredProcedure;
                        Oleic.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);
                        // This count is overwritten by the next ExecuteNonQuery, so only the last
                        // step's count reaches the negative check.
                        count = Oleic.ExecuteNonQuery();
                        Oleic.Dispose(); Oleic = null;

                        // Se actualiza el Inbox de la configuración y se pone este como el ultimo trabajado por el usuario
                        OleDbCommand Oleic1 = new OleDbCommand("usp_InboxConfig_UpdateLastConfig", conw.Connection);
                        // The update sends Active, configuration and inbox in that order.
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // The Status enum is passed directly here rather than cast to int as
                        // elsewhere, so its value type goes to the provider as the enum.
                        Oleic1.Parameters.AddWithValue("@Active", active);
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);
                        Oleic1.Parameters.AddWithValue("@IdInbox", idInbox);

                        // For example, marking an existing link gives 1, which the method returns.
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else if (DT.Tables["InboxConfiguration"].Rows.Count == 0)
                    {
                        // A new relation is inserted as the last configuration (IsLastConfig 1),
                        // after the flag has been cleared on the others below.
                        OleDbCommand Oleic1 = new OleDbCommand("usp_InboxConfiguration_Insert", conw.Connection);

                        // Se cambia la configuración anterior para que no sea la que se trabajó por última vez
                        Oleic = new OleDbCommand("usp_InboxConfig_Update_SetNo", conw.Connection);
                        // Clearing runs before the insert, even though the insert command object
                        // was created first.
                        Oleic.CommandType = CommandType.StoredProcedure;
                        Oleic.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);
                        count = Oleic.ExecuteNonQuery();
                        Oleic.Dispose(); Oleic = null;


                        // The insert command is configured only now, after the clearing step, so
                        // the new relation is written last.
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);
                        Oleic1.Parameters.AddWithValue("@IdInbox", idInbox);
                        // IsLastConfig is passed as the int 1.
                        Oleic1.Parameters.AddWithValue("@IsLastConfig", 1);
                        // As in the update branch, Active is passed as the Status value itself.
                        Oleic1.Parameters.AddWithValue("@Active", active);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // The lookup result is released after both steps have run.
                    DT.Dispose(); DT = null;

                    // Only the count from the last command is tested; zero passes and is returned.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    // Errors from any of the three commands are wrapped with this method's name.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Actualiza la configuración seleccionada en el nodo del algoritmo, estableciendo este como el último inbox con el que estuve trabajando
        /// </summary>
        static public void UpdateInboxConfig(int IdLoginConfig, int IdInbox, Status active)
        {
            // The same two-step order as in InboxConfiguration_Insert: clear the last-inbox flag
            // for the configuration, then mark IdInbox. Only the second step's row count is
            // checked.
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    // Opening is inside the try, so a failure to open is rethrown below as it is.
                    OpenConnection(conw);
                    int count = 0;
                    
                    string sCommand = string.Empty;


                    // Se cambia la configuración anterior para que no sea la que se trabajó por última vez
                    sCommand = "usp_InboxConfig_Update_SetNo";

                    OleDbCommand Oleic;
                    Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);
                    // This count is overwritten by the second command before it is checked.
                    count = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;

                    // Se actualiza el Inbox de la configuración y se pone este como el ultimo trabajado por el usuario

                    sCommand = "usp_InboxConfig_UpdateLastConfig";

                    OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                    Oleic1.CommandType = CommandType.StoredProcedure;
                    // Active is passed as the Status value itself, followed by the configuration
                    // and inbox ids.
                    Oleic1.Parameters.AddWithValue("@Active", active);
                    Oleic1.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);
                    Oleic1.Parameters.AddWithValue("@IdInbox", IdInbox);
                    // Zero rows passes; a negative count throws the method-specific message.
                    count = Oleic1.ExecuteNonQuery();
                    Oleic1.Dispose(); Oleic1 = null;
                    if (count < 0)
                        throw new Exception("Fallo en método UpdateInboxConfig");
                }
                catch (Exception ex)
                {
                    // The exception is rethrown as it is, without a ReturnException wrapper.
                    throw ex;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Get the configuration information.
        /// </summary>
        static public DataSet InboxConfiguration_GetIdConfig(int idLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_InboxConfiguration_GetIdConfig", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The login id is the only argument.
                    Oleic.Parameters.AddWithValue("@pIdLogin", idLogin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "InboxConfiguration".
                    OleDBA.Fill(DT, "InboxConfiguration");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    // Null means the query failed; a login with no configuration gives an empty
                    // table.
                    return null;
                }
                finally
                {
                }
            }
        }

        #endregion

        #region Module

        /// <summary>
        /// Returns null on any error. The table is named "Module".
        /// </summary>
        static public DataTable SelectInTableModule(int pIdLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;

                    // The procedure name is held in sCommand before the command is built.
                    sCommand = "usp_Module_SelectAll";


                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The login id is the only argument.
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataTable DT = new DataTable("Module");
                    // Filling a DataTable directly, not a DataSet, returns the table itself,
                    // already named "Module".
                    OleDBA.Fill(DT);

                    return DT;
                }
                catch
                {
                    // Null means the query failed; a login with no modules gives an empty "Module"
                    // table.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Upsert keyed on IdModule.
        /// </summary>
        static public int UpdateOrInsertTableModule(int IdModule, string Module, string Alias, string Description, Status active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_Module_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Existence is checked by IdModule alone.
                    Oleic.Parameters.AddWithValue("@IdModule", IdModule);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);

                    DataSet DT = new DataSet();
                    // Rows go into a table named "Module", which the branch below tests.
                    OleDBA.Fill(DT, "Module");

                    int count = 0;
                    // More than zero rows sends the update, otherwise the insert.
                    if (DT.Tables["Module"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_Module_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Both branches send id, name, alias, description and Active as an int, in
                        // that order.
                        Oleic1.Parameters.AddWithValue("@IdModule", IdModule);
                        Oleic1.Parameters.AddWithValue("@Module", Module);
                        Oleic1.Parameters.AddWithValue("@Alias", Alias);
                        Oleic1.Parameters.AddWithValue("@Description", Description);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_Module_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdModule", IdModule);
                        Oleic1.Parameters.AddWithValue("@Module", Module);
                        Oleic1.Parameters.AddWithValue("@Alias", Alias);
                        Oleic1.Parameters.AddWithValue("@Description", Description);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // Zero rows passes and is returned; a negative count throws and is wrapped
                    // below.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Insert and update module.
        /// </summary>
        static public int ModuleConfiguration_Insert(int idLoginConfig, int idModule, Status active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_ModuleConfig_SelectByIds", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The lookup uses the configuration and module pair.
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", idLoginConfig);
                    Oleic.Parameters.AddWithValue("@IdModule", idModule);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "ModuleConfiguration");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // Zero rows sends the insert and more than zero the update, so exactly one
                    // branch runs.
                    if (DT.Tables["ModuleConfiguration"].Rows.Count == 0)
                    {
                        string sCommand = string.Empty;

                        sCommand = "usp_ModuleConfiguration_Insert";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Configuration, module, then Active as an int; the update below uses the
                        // same order.
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idLoginConfig);
                        Oleic1.Parameters.AddWithValue("@IdModule", idModule);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else if (DT.Tables["ModuleConfiguration"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_ModuleConfiguration_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idLoginConfig);
                        Oleic1.Parameters.AddWithValue("@IdModule", idModule);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // Zero rows passes; only a negative count throws.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }
        #endregion

        #region Validator
        /// <summary>
        /// The parameters are added module first, then configuration, and the procedure receives
        /// them in that order. The table is renamed after filling.
        /// </summary>
        static public DataTable SelectInTableValidator(int IdLoginConfig, int IdModule)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_Validator_SelectAll", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Module is added before configuration, the reverse of this method's parameter
                    // order.
                    Oleic.Parameters.AddWithValue("@IdModule", IdModule);
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataTable DT = new DataTable();
                    // The connection is already open, so Fill leaves it open afterwards.
                    OleDBA.Fill(DT);
                    DT.TableName = "FileExtensionValidator";

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch (Exception ex)
                {
                    // Provider errors are wrapped with this method's name.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The existence check matches on both id and name. A row found with the same id but
        /// another name is inserted again instead of updated.
        /// </summary>
        static public int UpdateOrInsertTableValidator(int IdValidator, String Validator, int active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Validator_Select";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Id and name are both sent to the lookup.
                    Oleic.Parameters.AddWithValue("@IdValidator", IdValidator);
                    Oleic.Parameters.AddWithValue("@Validator", Validator);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);

                    DataSet DT = new DataSet();
                    // Fill without a table name puts the result in Tables[0], which the check
                    // below reads by index.
                    OleDBA.Fill(DT);
                    int count = 0;
                    // A result with at least one row sends the update; otherwise the insert.
                    if (DT.Tables[0].Rows.Count > 0)
                    {
                        sCommand = "usp_Validator_Update";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // The update sends name, Active, then the id last; the insert below sends
                        // the id first.
                        Oleic1.Parameters.AddWithValue("@Validator", Validator);
                        Oleic1.Parameters.AddWithValue("@Active", active);
                        Oleic1.Parameters.AddWithValue("@IdValidator", IdValidator);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        sCommand = "usp_Validator_Insert";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdValidator", IdValidator);
                        Oleic1.Parameters.AddWithValue("@Validator", Validator);
                        // active is an int here, sent as it is rather than cast from Status.
                        Oleic1.Parameters.AddWithValue("@Active", active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns true without writing when the module, extension and validator triple already
        /// exists. It throws only when an insert affects zero rows.
        /// </summary>
        static public bool ModuleFileExtensionValidator_Insert(int idModule, int idFileExtension, int idValidator)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    bool flag = true;
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_ModuleFileExtensionValidator_SelectByIds", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Module and file type go as ints, while the validator id is sent as a string
                    // in both lookup and insert.
                    Oleic.Parameters.AddWithValue("@IdModule", idModule);
                    Oleic.Parameters.AddWithValue("@IdFileExtension", idFileExtension);
                    Oleic.Parameters.AddWithValue("@IdValidator", idValidator.ToString());

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "ModuleFileExtensionValidator".
                    OleDBA.Fill(DT, "ModuleFileExtensionValidator");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    // Only a triple with no existing row sends the insert; an existing one leaves
                    // flag true.
                    if (DT.Tables["ModuleFileExtensionValidator"].Rows.Count == 0)
                    {
                        string sCommand = string.Empty;

                        sCommand = "usp_ModuleFileExtensionValidator_Insert";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdModule", idModule);
                        Oleic1.Parameters.AddWithValue("@IdFileExtension", idFileExtension);
                        Oleic1.Parameters.AddWithValue("@IdValidator", idValidator.ToString());
                        // ExecuteNonQuery returns the number of affected rows. Zero means the
                        // insert did not happen, and this is treated as failure.
                        flag = Convert.ToInt32(Oleic1.ExecuteNonQuery()) == 0 ? false : true;
                        Oleic1.Dispose();
                        Oleic1 = null;
                    }

                    // flag is false only when the insert ran and affected no row.
                    if (!flag)
                        throw new Exception("Fallo en método ModuleFileExtensionValidator_Insert");

                    return flag;
                }
                catch (Exception ex)
                {
                    // The exception is rethrown as it is, without a ReturnException wrapper.
                    throw ex;
                }
                finally
                {
                }
            }
        }
        #endregion

        #region Parameter

        /// <summary>
        /// The parameters are added module first, then login.
        /// </summary>
        static public DataTable SelectInTableParameter(int IdLogin, int IdModule)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_Parameter_SelectAll", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // With positional binding, the procedure receives the module id first and the
                    // login id second.
                    Oleic.Parameters.AddWithValue("@IdModule", IdModule);
                    Oleic.Parameters.AddWithValue("@IdLogin", IdLogin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataTable DT = new DataTable();
                    OleDBA.Fill(DT);
                    // The table is built without a name and is named "Parameter" only after Fill.
                    DT.TableName = "Parameter";

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch (Exception ex)
                {
                    // Provider errors are wrapped with this method's name.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Upsert keyed on IdParameter.
        /// </summary>
        static public int UpdateOrInsertTableParameter(int IdParameter, string Parameter, string Value, string Description, int IsDefault, Status Active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;

                    sCommand = "usp_Parameter_Select";


                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Existence is checked by IdParameter alone.
                    Oleic.Parameters.AddWithValue("@IdParameter", IdParameter);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Fill without a table name puts the result in Tables[0], which the check
                    // below reads by index.
                    OleDBA.Fill(DT);

                    int count = 0;
                    if (DT.Tables[0].Rows.Count > 0)
                    {
                        sCommand = "usp_Parameter_Update";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Both branches send id, name, value, description, IsDefault as an int and
                        // Active cast to int, in that order.
                        Oleic1.Parameters.AddWithValue("@IdParameter", IdParameter);
                        Oleic1.Parameters.AddWithValue("@Parameter", Parameter);
                        Oleic1.Parameters.AddWithValue("@Value", Value);
                        Oleic1.Parameters.AddWithValue("@Description", Description);
                        Oleic1.Parameters.AddWithValue("@IsDefault", IsDefault);
                        Oleic1.Parameters.AddWithValue("@Active", (int)Active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        sCommand = "usp_Parameter_Insert";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdParameter", IdParameter);
                        Oleic1.Parameters.AddWithValue("@Parameter", Parameter);
                        Oleic1.Parameters.AddWithValue("@Value", Value);
                        Oleic1.Parameters.AddWithValue("@Description", Description);
                        Oleic1.Parameters.AddWithValue("@IsDefault", IsDefault);
                        Oleic1.Parameters.AddWithValue("@Active", (int)Active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception();


                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Insert and update module parameter.
        /// </summary>
        static public int ModuleParameter_Insert(int idParameter, int idModule, string value,
                                                 Status active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_ModuleParameter_SelectByIds", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The lookup uses the parameter and module pair.
                    Oleic.Parameters.AddWithValue("@IdParameter", idParameter);
                    Oleic.Parameters.AddWithValue("@IdModule", idModule);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "ModuleParameter".
                    OleDBA.Fill(DT, "ModuleParameter");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    if (DT.Tables["ModuleParameter"].Rows.Count == 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_ModuleParameter_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // The insert sends parameter, module, value, then Active as an int.
                        Oleic1.Parameters.AddWithValue("@IdParameter", idParameter);
                        Oleic1.Parameters.AddWithValue("@IdModule", idModule);
                        Oleic1.Parameters.AddWithValue("@Value", value);
                        Oleic1.Parameters.AddWithValue("@Active", (int)active);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    // This is a separate if, not an else. Because DT still holds the result of the
                    // original select, only one of the two branches runs for a given call.
                    if (DT.Tables["ModuleParameter"].Rows.Count > 0)
                    {
                        // Only the first row of the lookup is read. A DBNull in Manual makes the
                        // bool cast below throw, and the catch wraps it with this method's name.
                        DataRow dtrow = DT.Tables["ModuleParameter"].Rows[0];

                        // When the stored row is flagged Manual, the value already saved is kept
                        // and the value passed in is ignored. Only Active changes in that case.
                        if ((bool)dtrow["Manual"])
                        {
                            // For example, with Manual true and a stored Value of "A", a call
                            // passing "B" writes "A" back, so only Active can change.
                            value = (string)dtrow["Value"];
                        }

                        OleDbCommand Oleic1 = new OleDbCommand("usp_ModuleParameter_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Here Active is the Status value itself, not cast to int as in the
                        // insert, and it comes first; value and the two ids follow.
                        Oleic1.Parameters.AddWithValue("@Active", active);
                        Oleic1.Parameters.AddWithValue("@Value", value);
                        Oleic1.Parameters.AddWithValue("@IdParameter", idParameter);
                        Oleic1.Parameters.AddWithValue("@IdModule", idModule);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        #endregion

        #region WebService

        /// <summary>
        /// All web services, in table "WebService". Errors are wrapped.
        /// </summary>
        static public DataSet SelectInTableWebService()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;

                    sCommand = "usp_WebService_SelectAll";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    // No parameters are added.
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "WebService".
                    OleDBA.Fill(DT, "WebService");

                    return DT;
                }
                catch (Exception ex)
                {
                    // Provider errors are wrapped with this method's name.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Only active web services, in table "WebService".
        /// </summary>
        static public DataSet SelectInTableWebServiceActive()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;

                    sCommand = "usp_WebService_SelectActive";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    // No parameters are added; which web services count as active is decided by
                    // the procedure.
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "WebService", the same name as in
                    // SelectInTableWebService.
                    OleDBA.Fill(DT, "WebService");

                    return DT;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns null on any error, including an empty result set with no table at index 0.
        /// </summary>
        static public DataSet SelectInTableWebServiceByLoginConfig(int IdLoginConfig)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_WebService_SelectByIdLoginConfig";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The configuration id is the only argument.
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Fill without a table name puts the result in Tables[0], which is renamed
                    // "WebService" on the next line.
                    OleDBA.Fill(DT);
                    DT.Tables[0].TableName = "WebService";

                    return DT;
                }
                catch
                {
                    return null;
                }
                finally
                {
                }
            }
        }




        /// <summary>
        /// Insert and update webservice.
        /// </summary>
        static public int UpdateOrInsertTableWebService(int idWebService, string webService, int active)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_WebService_Select";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Existence is checked by idWebService alone.
                    Oleic.Parameters.AddWithValue("@IdWebService", idWebService);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);

                    DataSet DT = new DataSet();
                    // Fill without a table name puts the result in Tables[0], which the check
                    // below reads by index.
                    OleDBA.Fill(DT);
                    int count = 0;
                    if (DT.Tables[0].Rows.Count > 0)
                    {
                        sCommand = "usp_WebService_Update";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Both branches send id, name, then active as an int, in that order.
                        Oleic1.Parameters.AddWithValue("@IdWebService", idWebService);
                        Oleic1.Parameters.AddWithValue("@WebService", webService);
                        Oleic1.Parameters.AddWithValue("@Active", active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        sCommand = "usp_WebService_Insert";
                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdWebService", idWebService);
                        Oleic1.Parameters.AddWithValue("@WebService", webService);
                        Oleic1.Parameters.AddWithValue("@Active", active);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }
        /// <summary>
        ///  Actualiza el WebServiceConfiguration que Contiene la información del WebService relacionado a la  LoginConfig seleccionada.
        /// </summary>
        static public int UpdateWebServiceConfig(int IdLoginConfig, int IdWebService)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // The lookup uses the configuration and web-service pair.
                    OleDbCommand Oleic = new OleDbCommand("usp_Select_WebServiceConfig_ByIdLoginConfAndIdWebService", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);
                    Oleic.Parameters.AddWithValue("@IdWebService", IdWebService);
                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "WebServiceConfiguration");

                    OleDBA.Dispose();
                    OleDBA = null;
                    Oleic.Dispose();
                    Oleic = null;

                    int count = 0;
                    // When the pair already exists nothing is written and count stays 0, which is
                    // returned; there is no update branch.
                    if (DT.Tables["WebServiceConfiguration"].Rows.Count == 0)
                    {
                        string sCommand = string.Empty;

                        sCommand = "usp_WebServiceConfig_Insert";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Configuration first, web service second.
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);
                        Oleic1.Parameters.AddWithValue("@IdWebService", IdWebService);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose();
                        Oleic1 = null;
                    }

                    // Zero rows passes; only a negative count throws the method-specific message.
                    if (count < 0)
                        throw new Exception("Fallo en método UpdateWebServiceConfig");

                    return count;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                }
            }
        }

        #endregion

        #region ConnectionType

        /// <summary>
        /// The first result table is renamed "ConnectionMode" for callers.
        /// </summary>
        static public DataSet ConnectionMode_SelectAll()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;

                    sCommand = "usp_ConnectionMode_SelectAll";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Fill without a table name puts the result in Tables[0].
                    OleDBA.Fill(DT);
                    // Renaming Tables[0] throws if the procedure returns no result set; the catch
                    // then wraps that with this method's name.
                    DT.Tables[0].TableName = "ConnectionMode";

                    return DT;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The first result table is renamed "ConnectionType" for callers.
        /// </summary>
        static public DataSet ConnectionType_SelectAll()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;

                    sCommand = "usp_ConnectionType_SelectAll";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT);
                    // As in ConnectionMode_SelectAll, a procedure with no result set makes this
                    // rename throw, and the catch wraps it.
                    DT.Tables[0].TableName = "ConnectionType";

                    return DT;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        #endregion

        #region Connection

        /// <summary>
        /// Returns null on any error.
        /// </summary>
        static public DataSet SelectInTableWebConnection()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Connection_SelectAll";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT);
                    // If there is no result set, this rename throws and the catch returns null.
                    DT.Tables[0].TableName = "Connection";

                    return DT;
                }
                catch
                {
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns null on any error.
        /// </summary>
        static public DataSet SelectInTableConnectionByLoginConfig(int IdLoginConfig)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Connection_SelectByLoginConfig";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The configuration id is the only argument.
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT);
                    // If there is no result set, this rename throws and the catch returns null.
                    DT.Tables[0].TableName = "Connection";

                    return DT;
                }
                catch
                {
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Errors are rethrown unwrapped. A -1 count raises the method-specific message.
        /// </summary>
        static public void UpdateConnectionConfig(int IdLoginConfig, int IdConnection)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    int count = 0;

                    string sCommand = string.Empty;
                    sCommand = "usp_ConnectionConfig_Update";

                    OleDbCommand Oleic;
                    Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Connection id first, configuration id second.
                    Oleic.Parameters.AddWithValue("@IdConnection", IdConnection);
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);
                    // count is the affected-row count; zero rows passes.
                    count = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;
                    if (count < 0)
                        throw new Exception("Fallo en método UpdateConnectionConfig");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Upsert keyed on IdConnection.
        /// </summary>
        static public int UpdateOrInsertTableConnection(int IdConnection, string ConnectionType)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Connection_Select";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Existence is checked by IdConnection alone.
                    Oleic.Parameters.AddWithValue("@IdConnection", IdConnection);


                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);

                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT);
                    int count = 0;
                    // A result with at least one row sends the update; otherwise the insert.
                    if (DT.Tables[0].Rows.Count > 0)
                    {
                        sCommand = "usp_Connection_Update";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Both branches send id then type text, in that order.
                        Oleic1.Parameters.AddWithValue("@IdConnection", IdConnection);
                        Oleic1.Parameters.AddWithValue("@ConnectionType", ConnectionType);


                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        sCommand = "usp_Connection_Insert";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdConnection", IdConnection);
                        Oleic1.Parameters.AddWithValue("@ConnectionType", ConnectionType);


                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception("Fallo en método UpdateOrInsertTableConnection");

                    return count;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                }
            }
        }
        #endregion

        #region Autentication

        /// <summary>
        /// Returns null on any error.
        /// </summary>
        static public DataSet SelectInTableWebAutentication()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Autentication_SelectAll";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "Autentication".
                    OleDBA.Fill(DT, "Autentication");

                    return DT;
                }
                catch
                {
                    return null;
                }
                finally
                {

                }
            }
        }

        /// <summary>
        /// Upsert keyed on IdAutentication.
        /// </summary>
        static public int UpdateOrInsertTableAutentication(int IdAutentication, string Autentication)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Autentication_Select";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Existence is checked by IdAutentication alone.
                    Oleic.Parameters.AddWithValue("@IdAutentication", IdAutentication);


                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);

                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT);
                    int count = 0;
                    // A result with at least one row sends the update; otherwise the insert.
                    if (DT.Tables[0].Rows.Count > 0)
                    {
                        sCommand = "usp_Autentication_Update";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Both branches send id then name text, in that order.
                        Oleic1.Parameters.AddWithValue("@IdAutentication", IdAutentication);
                        Oleic1.Parameters.AddWithValue("@Autentication", Autentication);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        sCommand = "usp_Autentication_Insert";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdAutentication", IdAutentication);
                        Oleic1.Parameters.AddWithValue("@Autentication", Autentication);
                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception("Fallo en método UpdateOrInsertTableAutentication");

                    return count;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                }
            }
        }

        #endregion

        #region UserParameter

        /// <summary>
        /// Upserts the proxy and credential settings of one configuration and returns the
        /// affected-row count. Here the try wraps the using block, the reverse of most methods, so
        /// the wrapper is already disposed when the catch rethrows the exception unchanged.
        /// </summary>
        static public int UpdateOrInsertTableUserParameter(int IdLoginConfig, string HTTPProxy, int Port,
                                                            string Autentication, string Domain, string User,
                                                                string Password)
        {
            // A configuration id of 0 skips the database and reports 0 rows affected.
            if (IdLoginConfig == 0) return 0;

            try
            {
                using (OleDBWrapper conw = GetAccessConnection())
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_UserParameter_Select";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The lookup uses the configuration id alone.
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);


                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);

                    DataSet DT = new DataSet();
                    // Rows go into a table named "UserParameter", which chooses the procedure
                    // below.
                    OleDBA.Fill(DT, "UserParameter");
                    int count = 0;
                    // One parameter list serves both procedures, so usp_UserParameter_Update and
                    // usp_UserParameter_Insert must take these parameters in the same order.
                    if (DT.Tables["UserParameter"].Rows.Count > 0)
                        sCommand = "usp_UserParameter_Update";
                    else
                        sCommand = "usp_UserParameter_Insert";

                    OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                    Oleic1.CommandType = CommandType.StoredProcedure;
                    // Configuration, proxy, port, authentication, domain, user and password, in
                    // that order for either procedure.
                    Oleic1.Parameters.AddWithValue("@IdLoginConfig", IdLoginConfig);
                    Oleic1.Parameters.AddWithValue("@HTTPProxy", HTTPProxy);
                    Oleic1.Parameters.AddWithValue("@Port", Port);
                    // Only Autentication is converted from null to an empty string. The other text
                    // values are passed as given.
                    Oleic1.Parameters.AddWithValue("@Autentication", Autentication == null ? string.Empty : Autentication);
                    Oleic1.Parameters.AddWithValue("@Domain", Domain);
                    Oleic1.Parameters.AddWithValue("@User", User);
                    Oleic1.Parameters.AddWithValue("@Password", Password);

                    count = Oleic1.ExecuteNonQuery();
                    Oleic1.Dispose(); Oleic1 = null;

                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception("Fallo en método UpdateOrInsertTableUserParameter");

                    return count;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The result table is named "UserParameter". Errors are wrapped.
        /// </summary>
        static public DataTable SelectInTableUserParameter(int IdLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_UserParameter_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The single positional argument here is a login id.
                    Oleic.Parameters.AddWithValue("@IdLogin", IdLogin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataTable DT = new DataTable("UserParameter");
                    // The table is created already named "UserParameter", so that name holds even
                    // with zero rows.
                    OleDBA.Fill(DT);

                    OleDBA.Dispose(); OleDBA = null;

                    return DT;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }
        #endregion

        #region Skin

        /// <summary>
        /// Saves a skin for the configuration and decides by registration date whether it becomes
        /// the default.
        /// </summary>
        static public int UpdateOrInsertTableSkin(int idLoginConfig, string skin, byte[] fileData, DateTime registeredDate)
        {
            // count starts at 0 and takes the row count of whichever write runs.
            int count = 0;
            // isDefault starts at 0 and is set to 1 only when this skin is to become the default.
            int isDefault = 0;
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Skin_SelectBySkin";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The lookup is by skin name only; idLoginConfig plays no part in it.
                    Oleic.Parameters.AddWithValue("@Skin", skin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);

                    DataSet DT = new DataSet();
                    // Fill without a table name puts the result in Tables[0], which the branch
                    // below reads.
                    OleDBA.Fill(DT);

                    // If a skin with this name exists it is updated; otherwise it is inserted. In
                    // both cases the Default flag is derived from the newest registered date of
                    // all skins.
                    if (DT.Tables[0].Rows.Count > 0)
                    {
                        // The newest registered date is read from all skins, not only from this
                        // configuration's.
                        sCommand = "usp_Skin_SelectMaxDate";

                        OleDbCommand Oleic1 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;

                        OleDbDataAdapter OleDBA1 = new OleDbDataAdapter(Oleic1);

                        DataSet DT1 = new DataSet();
                        // Fill without a table name puts the single max-date row in Tables[0].
                        OleDBA1.Fill(DT1);
                        
                        // The incoming skin becomes the default only if it is strictly newer than
                        // every stored skin. An equal date leaves it non-default. This branch
                        // assumes the max-date query returns a non-empty value, because a row with
                        // this name already exists.
                        if (Convert.ToDateTime(DT1.Tables[0].Rows[0].ItemArray[0]) >= registeredDate)
                            isDefault = 0;
                        else
                        {
                            // Defaults for the configuration are cleared before this skin is saved
                            // as the default, so only one skin stays default. ResetDefault uses
                            // the same shared connection through its own wrapper.
                            ResetDefault(idLoginConfig);
                            // For example, if the newest stored skin is registered at time T and
                            // the incoming date is T plus one second, ResetDefault runs and
                            // isDefault is 1; an incoming date equal to T gives 0.
                            isDefault = 1;
                        }

                        sCommand = "usp_Skin_Update";

                        OleDbCommand Oleic2 = new OleDbCommand(sCommand, conw.Connection);
                        Oleic2.CommandType = CommandType.StoredProcedure;
                        // Configuration, name, file bytes, default flag and registered date, in
                        // that order; the insert below uses the same order.
                        Oleic2.Parameters.AddWithValue("@idLoginConfig", idLoginConfig);
                        Oleic2.Parameters.AddWithValue("@Skin", skin);
                        // The byte array is passed as it is, so AddWithValue infers a binary
                        // parameter type.
                        Oleic2.Parameters.AddWithValue("@FileData", fileData);
                        Oleic2.Parameters.AddWithValue("@Default", isDefault);
                        // The date is sent as text in the current culture's format, so the
                        // procedure receives whatever DateTime.ToString produces on this machine.
                        Oleic2.Parameters.AddWithValue("@RegisteredDate", registeredDate.ToString());

                        // count is the affected-row count of the update.
                        count = Oleic2.ExecuteNonQuery();
                        Oleic2.Dispose(); Oleic2 = null;
                    }
                    else
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_Skin_SelectMaxDate", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;

                        OleDbDataAdapter OleDBA1 = new OleDbDataAdapter(Oleic1);

                        DataSet DT1 = new DataSet();
                        // Fill without a table name puts the max-date row in Tables[0].
                        OleDBA1.Fill(DT1);

                        // If there are no skins yet, or the max date comes back empty, the first
                        // inserted skin becomes the default.
                        if (DT1.Tables[0].Rows.Count > 0 && DT1.Tables[0].Rows[0].ItemArray[0].ToString() != "")
                        {
                            // The same strict comparison as in the update branch: only a strictly
                            // newer date makes this skin the default.
                            if (Convert.ToDateTime(DT1.Tables[0].Rows[0].ItemArray[0]) >= registeredDate)
                                isDefault = 0;
                            else
                            {
                                ResetDefault(idLoginConfig);
                                isDefault = 1;
                            }
                        }
                        else
                        {
                            // For example, with no skins stored the max-date value is empty, so
                            // isDefault becomes 1 and ResetDefault is not called.
                            isDefault = 1;
                        }

                        OleDbCommand Oleic2 = new OleDbCommand("usp_Skin_Insert", conw.Connection);
                        Oleic2.CommandType = CommandType.StoredProcedure;
                        Oleic2.Parameters.AddWithValue("@idLoginConfig", idLoginConfig);
                        Oleic2.Parameters.AddWithValue("@Skin", skin);
                        Oleic2.Parameters.AddWithValue("@FileData", fileData);
                        Oleic2.Parameters.AddWithValue("@Default", isDefault);
                        // As in the update branch, the date goes as DateTime.ToString text in the
                        // current culture.
                        Oleic2.Parameters.AddWithValue("@RegisteredDate", registeredDate.ToString());

                        count = Oleic2.ExecuteNonQuery();
                        Oleic2.Dispose(); Oleic2 = null;
                    }

                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception("Fallo en método UpdateOrInsertTableSkin");

                    return count;
                }
                catch (Exception ex)
                {
                    // The exception is rethrown as it is, without a ReturnException wrapper.
                    throw ex;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Clears the default flag for the configuration. It is called before a newer skin is
        /// marked default.
        /// </summary>
        static public int ResetDefault(int idLoginConfig)
        {
            try
            {
                // The try wraps the using block, so the wrapper is disposed before the catch
                // rethrows.
                using (OleDBWrapper conw = GetAccessConnection())
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Skin_ResetDefault";

                    int count = 0;

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The parameter name has no @ prefix. OleDb binds positionally, so only its
                    // position counts.
                    Oleic.Parameters.AddWithValue("idLoginConfig", idLoginConfig);

                    // count is the rows whose default flag the procedure changed.
                    count = Oleic.ExecuteNonQuery();

                    // Zero rows is a valid result when no skin of the configuration is default;
                    // only a negative count throws.
                    if (count < 0)
                        throw new Exception("Fallo en método ResetDefault");

                    return count;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the file bytes of the first skin matching the name. The cast to byte[] requires
        /// FileData to hold binary data, so a DBNull value throws an InvalidCastException to the
        /// caller.
        /// </summary>
        static public byte[] SelectInTableSkin(string skin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                // Opening sits outside any try, so a failure to open reaches the caller unwrapped.
                OpenConnection(conw);
                string sCommand = string.Empty;
                sCommand = "usp_Skin_SelectBySkin";

                OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                Oleic.CommandType = CommandType.StoredProcedure;
                // The name is the only argument.
                Oleic.Parameters.AddWithValue("@Skin", skin);

                // This reads only the first row. When no skin matches, Read returns false and the
                // field access throws, because there is no catch here.
                OleDbDataReader dataReader = Oleic.ExecuteReader();
                dataReader.Read();
                byte[] image = (byte[])dataReader["FileData"];

                return image;
            }
        }

        /// <summary>
        /// Returns null both when there is no default skin and when the query fails.
        /// </summary>
        static public byte[] SelectInTableSkinDefault(int idLoginConfig)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Skin_SelectDefault";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The parameter name has no @ prefix, as in ResetDefault; only its position
                    // counts.
                    Oleic.Parameters.AddWithValue("idLoginConfig", idLoginConfig);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "Skin".
                    OleDBA.Fill(DT, "Skin");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    // Zero rows means the configuration has no default skin, and null is returned.
                    if (DT.Tables["Skin"].Rows.Count > 0)
                    {
                        // Only the first default row is used. A DBNull FileData makes this cast
                        // throw, and the catch turns that into null as well.
                        return (byte[])DT.Tables["Skin"].Rows[0]["FileData"];
                    }
                    else
                        return null;
                }
                catch
                {
                    return null;
                }
                finally
                {
                }
            }
        }

        #endregion

        #region Message

        /// <summary>
        /// Inserts one message for an inbox and login with a validity window and returns true once
        /// a row is written. Both dates are sent as DateTime.ToString text, so their format depends
        /// on the current culture. Any error, including the zero-row case, is rethrown unwrapped.
        /// </summary>
        static public bool Message_Insert(int idInbox, int idLogin, string message, DateTime validFrom, DateTime validUntil)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_Message_Insert", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Inbox, login, message text, then the two dates, in that order.
                    Oleic.Parameters.AddWithValue("@IdInbox", idInbox);
                    Oleic.Parameters.AddWithValue("@IdLogin", idLogin);
                    Oleic.Parameters.AddWithValue("@Message", message);
                    Oleic.Parameters.AddWithValue("@ValidFrom", validFrom.ToString());
                    Oleic.Parameters.AddWithValue("@ValidUntil", validUntil.ToString());

                    // Zero affected rows counts as a failed insert and is thrown as an exception,
                    // so the method never returns false.
                    bool resp = Convert.ToInt32(Oleic.ExecuteNonQuery()) == 0 ? false : true;
                    Oleic.Dispose(); Oleic = null;

                    // resp is false only when the insert affected no row.
                    if (!resp)
                        throw new Exception("Fallo en método Message_Insert");

                    return resp;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns null on any error.
        /// </summary>
        static public DataSet SelectInTableMessage(int pIdLogin, int pIdInbox)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_Message_SelectByUser", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Login first, inbox second.
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    Oleic.Parameters.AddWithValue("@pIdInbox", pIdInbox);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "Message".
                    OleDBA.Fill(DT, "Message");

                    return DT;
                }
                catch
                {
                    // Null means the query failed; a pair with no messages gives an empty
                    // "Message" table.
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Deletes every message of the login and inbox pair. Zero rows is a valid result.
        /// </summary>
        static public int DeleteAllMessage(int pIdLogin, int pIdInbox)
        {
            // The try wraps the using block, so the wrapper is disposed before the catch rethrows.
            try
            {
                using (OleDBWrapper conw = GetAccessConnection())
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_Message_DeleteByUser";

                    int count = 0;

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    Oleic.Parameters.AddWithValue("@pIdInbox", pIdInbox);

                    // For example, deleting three messages gives 3; deleting none gives 0 and
                    // still succeeds.
                    count = Oleic.ExecuteNonQuery();

                    // Only a negative count throws the method-specific message.
                    if (count < 0)
                        throw new Exception("Fallo en método DeleteAllMessage");

                    return count;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The cut-off date is sent as culture-formatted text.
        /// </summary>
        static public int DeleteMessage(int pIdLogin, int pIdInbox, DateTime date)
        {
            try
            {
                using (OleDBWrapper conw = GetAccessConnection())
                {
                    OpenConnection(conw);
                    int count = 0;

                    OleDbCommand Oleic = new OleDbCommand("usp_Message_DeletePastDateByUser", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Login, inbox and the cut-off text are sent in that order.
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    Oleic.Parameters.AddWithValue("@pIdInbox", pIdInbox);
                    Oleic.Parameters.AddWithValue("@Date", date.ToString());

                    // count is the number of messages the procedure deleted; zero passes.
                    count = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;

                    if (count < 0)
                        throw new Exception("Fallo en método DeleteMessage");

                    return count;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region ConfigControl

        /// <summary>
        /// Records one configuration-update date for the login and returns true once the insert
        /// affects a row. Failures, including the zero-row case, are wrapped with this method's
        /// name.
        /// </summary>
        static public bool ControlConfig_Insert(int idLogin, DateTime lastUpdateConfig)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_ConfigControl_Insert", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLogin", idLogin);
                    // The date goes as DateTime.ToString text, so its format depends on the
                    // current culture.
                    Oleic.Parameters.AddWithValue("@LastUpdateConfig", lastUpdateConfig.ToString());

                    // Convert.ToBoolean treats any non-zero row count as true. Zero rows inserted
                    // therefore raises the exception below.
                    bool resp = Convert.ToBoolean(Oleic.ExecuteNonQuery());
                    Oleic.Dispose(); Oleic = null;

                    // For example, one row inserted gives 1, which Convert.ToBoolean turns into
                    // true, and the method returns true.
                    if (!resp)
                        throw new Exception();

                    return resp;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Reads the newest configuration-control date for the login. It returns a fixed fallback
        /// date when the scalar is null or DBNull, since Convert.ToString gives an empty string for
        /// both, and DateTime.MinValue when anything throws.
        /// </summary>
        static public DateTime ConfigControl_SelectMaxDate(int idLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    // The procedure name is sent exactly as spelled here.
                    sCommand = "usp_CofigControl_SelectMaxDate";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The login id is the only argument.
                    Oleic.Parameters.AddWithValue("@IdLogin", idLogin);

                    // The fallback text is parsed with the current culture; day and month are both
                    // 1, so day-first and month-first orders give the same first day of the year.
                    DateTime date = Convert.ToDateTime("01-01-1980 00:00:00");

                    // Se pregunta si el resultado es diferente a vacio, para evitar el error cuando la tabla está vacías

                    DateTime resp = Convert.ToString(Oleic.ExecuteScalar()) == string.Empty ? date : Convert.ToDateTime(Oleic.ExecuteScalar());

                    Oleic.Dispose(); Oleic = null;

                    // For example, a login with no control rows gets the fallback date; a stored
                    // value gets that value converted by Convert.ToDateTime.
                    return resp;
                }
                catch
                {
                    // Any failure returns DateTime.MinValue, which callers can tell apart from the
                    // empty-table fallback.
                    return DateTime.MinValue;
                }
                finally
                {
                }
            }
        }

        #endregion

        #region OperationSolbelor

        /// <summary>
        /// Table "OperationSolbelor". Errors are wrapped.
        /// </summary>
        static public DataSet SelectInTableOperationSolbelor()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // No parameters are added.
                    OleDbCommand Oleic = new OleDbCommand("usp_OperationSolbelor_SelectAll", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "OperationSolbelor".
                    OleDBA.Fill(DT, "OperationSolbelor");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch (Exception ex)
                {
                    // Provider errors are wrapped with this method's name.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns null on any error.
        /// </summary>
        static public DataSet SelectInTableOperationSolbelorConfiguration(int idLoginConfig)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_OperationSolbelorConfiguration_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The configuration id is the only argument.
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", idLoginConfig);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "OperationSolbelorConfiguration".
                    OleDBA.Fill(DT, "OperationSolbelorConfiguration");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// One operation per configuration: an existing row is replaced by the update, otherwise a
        /// row is inserted.
        /// </summary>
        static public int OperationSolbelorConfiguration_Insert(int idConfiguration, int idOperationSolbelor)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // This reuses the select procedure of
                    // SelectInTableOperationSolbelorConfiguration; the lookup is by configuration
                    // only, so any existing row sends the update.
                    OleDbCommand Oleic = new OleDbCommand("usp_OperationSolbelorConfiguration_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "OperationSolbelorConfiguration");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    if (DT.Tables["OperationSolbelorConfiguration"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_OperationSolbelorConfiguration_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // The update sends the operation id first and the configuration second;
                        // the insert below reverses that.
                        Oleic1.Parameters.AddWithValue("@IdOperationSolbelor", idOperationSolbelor);
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_OperationSolbelorConfig_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdLoginConfig", idConfiguration);
                        Oleic1.Parameters.AddWithValue("@IdOperationSolbelor", idOperationSolbelor);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // The lookup result is released once the write has run.
                    DT.Dispose(); DT = null;
                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception("Fallo en método OperationSolbelorConfiguration_Insert");

                    return count;
                }
                catch (Exception ex)
                {
                    // The exception is rethrown as it is, without a ReturnException wrapper.
                    throw ex;
                }
                finally
                {
                }
            }
        }

        #endregion
       
        #region LoginInbox

        /// <summary>
        /// Upsert keyed on the login and inbox pair.
        /// </summary>
        static public int LoginInbox_InsertUpdate(int pIdLogin, int pIdInbox, Status pActive, int pIsLastInbox)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginInbox_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // Login first, inbox second.
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    Oleic.Parameters.AddWithValue("@pIdInbox", pIdInbox);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "LoginInbox");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // More than zero rows sends the update and zero rows the insert, so exactly
                    // one branch runs.
                    if (DT.Tables["LoginInbox"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginInbox_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Convert.ToBoolean maps any non-zero value to true, so Status values
                        // other than 0 all store as active, and any non-zero pIsLastInbox stores
                        // as true.
                        Oleic1.Parameters.AddWithValue("@pActive", Convert.ToBoolean((int)pActive));
                        // For example, a pIsLastInbox of 2 stores true, the same as 1.
                        Oleic1.Parameters.AddWithValue("@pIsLastInbox", Convert.ToBoolean(pIsLastInbox));
                        Oleic1.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                        Oleic1.Parameters.AddWithValue("@pIdInbox", pIdInbox);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else if (DT.Tables["LoginInbox"].Rows.Count == 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginInbox_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // The insert sends the ids first and the two flags after; the update above
                        // sends the flags first.
                        Oleic1.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                        Oleic1.Parameters.AddWithValue("@pIdInbox", pIdInbox);
                        Oleic1.Parameters.AddWithValue("@pActive", Convert.ToBoolean((int)pActive));
                        Oleic1.Parameters.AddWithValue("@pIsLastInbox", Convert.ToBoolean(pIsLastInbox));

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    DT.Dispose(); DT = null;
                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns the inbox id the procedure reports for a login and configuration pair, throwing
        /// on a negative value. A null scalar makes the int cast throw, and the catch rethrows that
        /// unchanged.
        /// </summary>
        static public int LoginInbox_GetIdInbox(int pIdLogin, int pIdConfig)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginInbox_GetIdInbox", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    // Login first, configuration second.
                    Oleic.Parameters.AddWithValue("@pIdConfig", pIdConfig);

                    // The scalar must be an int. A negative result is treated as a failure.
                    int resp = (int)Oleic.ExecuteScalar();
                    Oleic.Dispose(); Oleic = null;

                    // For example, a scalar of 5 returns 5; a scalar of -1 throws the message
                    // naming the procedure.
                    if (resp < 0)
                        throw new Exception("Fallo en método usp_LoginInbox_GetIdInbox");

                    return resp;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns the inbox or inboxes flagged as last for the login, mapped by ToList.
        /// </summary>
        static public List<TableInboxVO> LoginInbox_GetLastInbox(int pIdLogin)
        {

            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginInbox_GetLastInbox", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The login id is the only argument.
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);

                    // ToList builds the list from the reader, which is then returned as the
                    // method's result.
                    return Oleic.ExecuteReader().ToList<TableInboxVO>();
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
            }
        }

        /// <summary>
        /// Deletes the inbox links of one login. The row count is not checked, so a login with no
        /// links finishes without error; provider errors are wrapped with this method's name.
        /// </summary>
        static public void LoginInbox_Delete(int pIdLogin)
        {
            // Id 0 is ignored, so the delete never runs without a specific login.
            if (pIdLogin == 0) return;

            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginInbox_Delete", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The login id is the only argument.
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    int resp = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;

                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Runs usp_LoginInbox_UpdateCleanLastInbox for one login and returns its affected-row
        /// count. A negative count throws a message naming the procedure, and errors are rethrown
        /// unwrapped.
        /// </summary>
        static public int LoginInbox_UpdateCleanLastInbox(int pIdLogin)
        {
            // Id 0 returns 0 without calling the procedure.
            if (pIdLogin == 0)
                return 0;

            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginInbox_UpdateCleanLastInbox", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    // Zero rows passes and is returned.
                    int resp = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;

                    if (resp < 0)
                        throw new Exception("Fallo en método usp_LoginInbox_UpdateCleanLastInbox");
                    return resp;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Runs usp_LoginInbox_UpdateLastInbox for a login and inbox pair and returns the rows
        /// affected. Unlike LoginInbox_UpdateCleanLastInbox, failures here are wrapped by
        /// ReturnException.
        /// </summary>
        static public int LoginInbox_UpdateLastInbox(int pIdLogin, int pIdInbox)
        {
            // Both ids must be non-zero; otherwise 0 is returned without touching the database.
            if (pIdLogin == 0 || pIdInbox == 0)
            {
                return 0;
            }

            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginInbox_UpdateLastInbox", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    // Login first, inbox second.
                    Oleic.Parameters.AddWithValue("@pIdInbox", pIdInbox);

                    int resp = Oleic.ExecuteNonQuery();
                    Oleic.Dispose(); Oleic = null;

                    // Zero rows passes and is returned; only a negative count throws.
                    if (resp < 0)
                        throw new Exception("Fallo en método usp_LoginInbox_UpdateLastInbox");


                    return resp;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        #endregion

        #region LoginFileExtension

        /// <summary>
        /// Removes every file-type link of the login. Any id, including 0, is sent as given.
        /// </summary>
        static public void LoginFileExtension_Delete(int pIdLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginFileExtension_Delete", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The login id is the only argument.
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    // The row count is discarded, so a login with no links finishes without error.
                    Oleic.ExecuteNonQuery();

                }
                catch (Exception ex)
                {
                    // Provider errors are wrapped with this method's name.
                    throw ReturnException(ex);
                }
            }
        }

        /// <summary>
        /// Upserts the link between a login and a file type and returns the affected-row count. The
        /// lookup by both ids decides between update and insert; failures are wrapped with this
        /// method's name.
        /// </summary>
        static public int LoginFileExtension_InsertUpdate(int pIdLogin, int pFileExtension, Status pActive)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_loginFileExtension_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                    // The lookup uses the login and file-type pair.
                    Oleic.Parameters.AddWithValue("@pIdFileExtension", pFileExtension);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "LoginFileExtension");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // More than zero rows sends the update and zero rows the insert, so exactly
                    // one branch runs.
                    if (DT.Tables["LoginFileExtension"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginFileExtension_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // The update sends Active as an int first and the two ids after; the
                        // insert below sends the ids first.
                        Oleic1.Parameters.AddWithValue("@pActive", (int)pActive);
                        Oleic1.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                        Oleic1.Parameters.AddWithValue("@pFileExtension", pFileExtension);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else if (DT.Tables["LoginFileExtension"].Rows.Count == 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginFileExtension_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@pIdLogin", pIdLogin);
                        Oleic1.Parameters.AddWithValue("@pFileExtension", pFileExtension);
                        Oleic1.Parameters.AddWithValue("@pActive", (int)pActive);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    // The lookup result is released once the write has run.
                    DT.Dispose(); DT = null;
                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception();

                    return count;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Any failure returns null instead of throwing, so callers must check for null.
        /// </summary>
        static public DataTable SelectModuleByFileExtensionAndApp()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_Select_ModuleByExtensionAndApp", conw.Connection);
                    // No parameters are added.
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataTable DT = new DataTable("ModuleByFileExt");
                    // The table is created already named "ModuleByFileExt", so that name holds
                    // even with zero rows.
                    OleDBA.Fill(DT);

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    return null;
                }
                finally
                {
                }
            }
        }

        #endregion

        #region Velocidades

        /// <summary>
        /// One send-speed percentage per login: update if a row exists, insert otherwise.
        /// </summary>
        static public int LoginSendSpeedPercent_Insert(int pIdLogin, int pIdSendPercent)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginSendPercent_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The lookup uses the login id alone.
                    Oleic.Parameters.AddWithValue("@IdLogin", pIdLogin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "LoginSendSpeedPercent");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // More than zero rows sends the update, otherwise the insert.
                    if (DT.Tables["LoginSendSpeedPercent"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginSendSpeedPercent_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Both branches send the percentage id first and the login second.
                        Oleic1.Parameters.AddWithValue("@IdSendSpeedPercent", pIdSendPercent);
                        Oleic1.Parameters.AddWithValue("@IdLogin", pIdLogin);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginSendSpeedPercent_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdSendSpeedPercent", pIdSendPercent);
                        Oleic1.Parameters.AddWithValue("@IdLogin", pIdLogin);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    DT.Dispose(); DT = null;

                    // Zero rows passes and is returned.
                    if (count < 0)
                        throw new Exception("Fallo en método LoginSendSpeedPercent_Insert");

                    return count;
                }
                catch (OleDbException ex)
                {
                    // Only OleDbException is caught here, so other exceptions, including the
                    // negative-count exception above, leave the method without passing through
                    // this block.
                    throw ex;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The id is sent as a string. Errors are wrapped.
        /// </summary>
        static public DataSet LoginSendSpeedPercent_Select(int idLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginSendPercent_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The id goes out as its decimal text.
                    Oleic.Parameters.AddWithValue("@IdLogin", idLogin.ToString());

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet ds = new DataSet();
                    // Rows go into a table named "LoginSendSpeedPercent".
                    OleDBA.Fill(ds, "LoginSendSpeedPercent");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;
                    
                    return ds;
                }
                catch (Exception ex)
                {
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// One download-speed percentage per login: update if a row exists, insert otherwise.
        /// </summary>
        static public int LoginDownLoadSpeedPercent_Insert(int pIdLogin, int pIdDownloadPercent)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    // This uses the same select procedure as LoginDownLoadSpeedPercent_Select,
                    // with the id sent as an int here.
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginDownloadSpeedPercent_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    Oleic.Parameters.AddWithValue("@IdLogin", pIdLogin);

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    OleDBA.Fill(DT, "LoginDownLoadSpeedPercent");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    int count = 0;
                    // More than zero rows sends the update, otherwise the insert.
                    if (DT.Tables["LoginDownLoadSpeedPercent"].Rows.Count > 0)
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginDownLoadSpeedPercent_Update", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        // Both branches send the percentage id first and the login second.
                        Oleic1.Parameters.AddWithValue("@IdLoginDownLoadSpeedPercent", pIdDownloadPercent);
                        Oleic1.Parameters.AddWithValue("@IdLogin", pIdLogin);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }
                    else
                    {
                        OleDbCommand Oleic1 = new OleDbCommand("usp_LoginDownLoadSpeedPercent_Insert", conw.Connection);
                        Oleic1.CommandType = CommandType.StoredProcedure;
                        Oleic1.Parameters.AddWithValue("@IdLoginDownLoadSpeedPercent", pIdDownloadPercent);
                        Oleic1.Parameters.AddWithValue("@IdLogin", pIdLogin);

                        count = Oleic1.ExecuteNonQuery();
                        Oleic1.Dispose(); Oleic1 = null;
                    }

                    DT.Dispose(); DT = null;

                    // Zero rows passes and is returned; only a negative count throws this message.
                    if (count < 0)
                        throw new Exception("Fallo al tratar de actualizar o insertar la velocidad de bajada");

                    return count;
                }
                catch (Exception ex)
                {
                    // The exception is rethrown as it is, without a ReturnException wrapper.
                    throw ex;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns null on any error.
        /// </summary>
        static public DataSet LoginDownLoadSpeedPercent_Select(int idLogin)
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    OleDbCommand Oleic = new OleDbCommand("usp_LoginDownloadSpeedPercent_Select", conw.Connection);
                    Oleic.CommandType = CommandType.StoredProcedure;
                    // The id goes out as its decimal text.
                    Oleic.Parameters.AddWithValue("@IdLogin", idLogin.ToString());

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    DataSet DT = new DataSet();
                    // Rows go into a table named "LoginDownLoadSpeedPercent".
                    OleDBA.Fill(DT, "LoginDownLoadSpeedPercent");

                    OleDBA.Dispose(); OleDBA = null;
                    Oleic.Dispose(); Oleic = null;

                    return DT;
                }
                catch
                {
                    return null;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Lists every speed percentage option.
        /// </summary>
        static public DataSet PercentageSpeed_SelectAll()
        {
            using (OleDBWrapper conw = GetAccessConnection())
            {
                try
                {
                    OpenConnection(conw);
                    string sCommand = string.Empty;
                    sCommand = "usp_PercentageSpeed_SelectAll";

                    OleDbCommand Oleic = new OleDbCommand(sCommand, conw.Connection);
                    // No parameters are added.
                    Oleic.CommandType = CommandType.StoredProcedure;

                    OleDbDataAdapter OleDBA = new OleDbDataAdapter(Oleic);
                    // The first result table is renamed so that callers can index it as
                    // "PercentageSpeed".
                    DataSet DT = new DataSet();
                    // Fill without a table name puts the result in Tables[0].
                    OleDBA.Fill(DT);
                    DT.Tables[0].TableName = "PercentageSpeed";

                    return DT;
                }
                catch (Exception ex)
                {
                    // Provider errors, including a failed rename when there is no result set, are
                    // wrapped with this method's name.
                    throw ReturnException(ex);
                }
                finally
                {
                }
            }
        }
        #endregion Velocidades

        #region Private Methode

        /// <summary>
        /// Builds, but does not throw, the wrapped exception; each catch block throws the returned
        /// object, so the throw happens inside the public method whose name the message carries.
        /// </summary>
        static private Exception ReturnException(Exception pException)
        {
            // GetFrame(1) is the method that called ReturnException, which is the public method
            // whose catch block ran. For example, a failure inside UpdateLastLogin produces the
            // message "Fallo al invocar el método UpdateLastLogin", with the original exception
            // kept as InnerException.
            return new Exception(string.Format(@"Fallo al invocar el método {0}", new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name), pException);
        }

        #endregion
    }
}
