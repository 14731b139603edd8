/*
 * Wraps the client's reads and writes against an Access database, reached through the ACE OLE DB
 * provider, with one method per table operation. Each method builds its own OleDbConnection from
 * the shared connection string, opens it, runs one or more parameterised SQL statements and lets
 * the using block close it, so no connection or transaction is held between calls. The only state
 * the methods share is that string. Reads return either DataSets filled by an adapter or value
 * objects mapped from a data reader, with null when a single-row lookup finds nothing. Most writes
 * select by key and then update or insert, and several have an overload that takes a value object,
 * forwards its fields and returns the same object. OLE DB binds parameters by position, so the
 * order of the AddWithValue calls must follow the order of the placeholders in each SQL text.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.OleDb;

namespace SOLBELOR.DataLayer.ClientDataLayer
{
    /// <summary>
    /// Holds nothing but the connection string, and every method opens and closes its own
    /// connection. An instance therefore keeps no open resources, and its methods can be called in
    /// any order.
    /// </summary>
    public class Database
    {

        #region Private Variables ...............................................
        /// <summary>
        /// Built once in the constructor and never reassigned; every method passes it to a new
        /// OleDbConnection.
        /// </summary>
        private string _connectionString;
        #endregion

        #region Singleton .....................................................
        /// <summary>
        /// Created when the type is initialised, so the constructor's AppSettings lookup runs the
        /// first time the class is touched. Whatever the setting held then, including an absent
        /// key, stays in this instance for the life of the process.
        /// </summary>
        private static Database _singleton = new Database();

        /// <summary>
        /// Returns the shared instance. The constructor is also public, so callers can create
        /// further instances, and each one reads the setting again when it is built.
        /// </summary>
        public static Database Singleton
        {
            get { return _singleton; }
        }
        #endregion

        #region Constructor ..........................................................
        /// <summary>
        /// Reads the setting only here. An instance keeps the string it was built with, even if the
        /// setting changes later.
        /// </summary>
        public Database()
        {
            // The setting is appended after a literal "\\", so it must hold a UNC path without its
            // leading slashes. For example, "srv\share\solbelor.accdb" becomes Data
            // Source=\\srv\share\solbelor.accdb. If the key is absent, the string ends at "\\", and the
            // failure shows up only when a method calls Open.
            _connectionString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\\" +
                System.Configuration.ConfigurationManager.AppSettings["DataBaseServerAccess"];
        }
        #endregion

        #region Operations of Inbox Table .....................................
        /// <summary>
        /// Fills a DataSet with the IdInbox and Inbox columns of every Inbox row. The adapter names
        /// its single table with its default name "Table". An empty Inbox table still yields that
        /// table, with no rows, so Tables[0] is always present after a successful Fill.
        /// </summary>
        public DataSet DBSelectInTableInbox()
        {
            // Open and Fill failures, such as an unreachable Data Source, end up in the catch
            // below and are thrown on to the caller; nothing is swallowed or logged here.
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    // Fill would open a closed connection by itself and close it again. Opening it
                    // first keeps it open until the using block disposes it.
                    connection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT IdInbox,Inbox FROM Inbox", connection);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    // The DataSet holds copies of the rows, so it stays usable after the
                    // connection is gone.
                    adapter.Fill(dataSet);
                    // Returning from inside the using block still disposes the connection before
                    // the caller receives the DataSet.
                    return dataSet;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion Operations of Inbox Table

        #region Operations of Application Table ................................

        /// <summary>
        /// Same shape as the Inbox read: returns ApplicationId and Name for every row of
        /// Application, with no filter or ordering.
        /// </summary>
        public DataSet DBSelectInTableApplication()
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT ApplicationId,Name FROM Application", connection);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    return dataSet;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        #endregion

        #region Operations of WebService Table ..................................
        /// <summary>
        /// Returns WebServiceId and Url for every WebService row. DBGetIntoTableUserConfig joins
        /// UserConfig to this same table on WebServiceId.
        /// </summary>
        public DataSet DBSelectInTableWebService()
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT WebServiceId,Url FROM WebService", connection);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    return dataSet;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region Operations of Connection Table .........
        /// <summary>
        /// Returns ConnectionId and ConnectionType for every row of Connection. There is no ORDER
        /// BY, so the rows come back in whatever order the provider yields them.
        /// </summary>
        public DataSet DBSelectInTableConnection()
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    // Brackets quote the table and column names so the parser reads them as
                    // identifiers, whatever words it reserves.
                    OleDbCommand command = new OleDbCommand("SELECT [ConnectionId],[ConnectionType] FROM [Connection]", connection);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    return dataSet;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region Operations of Autentication Table .....................................
        /// <summary>
        /// Returns AutenticationId and Autentication for every row. DBGetIntoTableUserParameter
        /// inner-joins UserParameter to this table on AutenticationId, so a parameter row whose id
        /// is not listed here cannot be read back by that method.
        /// </summary>
        public DataSet DBSelectInTableAutentication()
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT AutenticationId,Autentication FROM Autentication", connection);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    return dataSet;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region Operations of Intervale Table .......................
        /// <summary>
        /// Returns IntervaleId and Intervale for every row. Like the other lookup reads above, it
        /// takes no arguments and filters nothing.
        /// </summary>
        public DataSet DBSelectInTableIntervale()
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT IntervaleId,Intervale FROM Intervale", connection);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    return dataSet;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region Operations of BroadCastAttribute Table .........
        /// <summary>
        /// Writes one BroadCastAttribute row keyed by an id the caller supplies. The method selects
        /// that id first, then updates the existing row when one is found and otherwise inserts a
        /// new row carrying that id. No id is generated here. Calling twice with the same id and
        /// different values leaves the second set of values in place.
        /// </summary>
        public void DBOperationIntoTableBroadCastAttributeInDBAccess(int broadCastAttributeId, string fileName,
            string attributeName, bool isBroadCast)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = string.Empty;
                    // Only the key column is selected, because the result is used for nothing but
                    // its row count.
                    executeCommand = "SELECT BroadCastAttributeId FROM BroadCastAttribute WHERE BroadCastAttributeId = @BroadCastAttributeId";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    // The command has one placeholder and one value, so binding by position fills
                    // it whatever name is given.
                    command.Parameters.AddWithValue("@BroadCastAttributeId", broadCastAttributeId);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    // Any count above zero takes the update path. The UPDATE's WHERE matches every
                    // row with that id, so if several rows share it, all of them get the new
                    // values.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        executeCommand = "UPDATE BroadCastAttribute SET AttributeName = @AttributeName,FileName = @FileName,IsBroadCast = @IsBroadCast " +
                                         "WHERE BroadCastAttributeId = @BroadCastAttributeId";
                        // The values are added in SET order, AttributeName, FileName, IsBroadCast,
                        // and then the id for the WHERE clause. Because binding is positional,
                        // reordering these calls would write the wrong value into a column.
                        OleDbCommand commandUpdated = new OleDbCommand(executeCommand, connection);
                        commandUpdated.Parameters.AddWithValue("@AttributeName", attributeName);
                        commandUpdated.Parameters.AddWithValue("@FileName", fileName);
                        commandUpdated.Parameters.AddWithValue("@IsBroadCast", isBroadCast);
                        commandUpdated.Parameters.AddWithValue("@BroadCastAttributeId", broadCastAttributeId);
                        commandUpdated.ExecuteNonQuery();
                    }
                    else
                    {
                        executeCommand = "INSERT INTO BroadCastAttribute (BroadCastAttributeId,AttributeName,FileName,IsBroadCast) " +
                                         "VALUES (@BroadCastAttributeId,@AttributeName,@FileName,@IsBroadCast)";
                        // In the insert, the id binds first, matching its place at the head of the
                        // column list.
                        OleDbCommand commandInsert = new OleDbCommand(executeCommand, connection);
                        commandInsert.Parameters.AddWithValue("@BroadCastAttributeId", broadCastAttributeId);
                        commandInsert.Parameters.AddWithValue("@AttributeName", attributeName);
                        commandInsert.Parameters.AddWithValue("@FileName", fileName);
                        commandInsert.Parameters.AddWithValue("@IsBroadCast", isBroadCast);
                        commandInsert.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion

        #region Operations Join UserConfing and UserConnection and UserParameter .......
        /// <summary>
        /// Returns, in one DataSet table, every column of UserConfig, UserConnection and
        /// UserParameter for the given user name. The inner join means a user without a
        /// UserConnection row yields an empty table. The left join keeps users without a
        /// UserParameter row, and their parameter columns then hold DBNull. Several result columns
        /// share the name UserId, one from each table.
        /// </summary>
        public DataSet GetAllConfigUser(string user)
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                // Access SQL requires the parentheses around the first join when two joins are
                // chained in one FROM clause.
                string executeCommand =
                    @"SELECT UserConfig.*, UserConnection.*, UserParameter.* FROM (UserConfig INNER JOIN UserConnection ON UserConfig.UserId = UserConnection.UserId) 
                    LEFT JOIN UserParameter ON UserConfig.UserId = UserParameter.UserId WHERE UserConfig.User = @User ";
                OleDbCommand command = new OleDbCommand(executeCommand, connection);
                command.Parameters.AddWithValue("@User", user);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
        #endregion

        #region Operations of Config Table ........................................
        /// <summary>
        /// Upserts one Config row keyed by the IdConfiguration the caller passes. An existing row
        /// gets new Name, Description and Active values; otherwise a row is inserted with all four
        /// values.
        /// </summary>
        public void DBOperationIntoTableConfigInDBAccess(int IdConfiguration, string Name, string Description, bool Active)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = string.Empty;
                    // SELECT * is used only for the row count; none of its columns are read.
                    executeCommand = "SELECT * FROM Config WHERE IdConfiguration = @IdConfiguration";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    command.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        executeCommand =
                            "UPDATE Config SET Name = @Name,Description = @Description,Active = @Active WHERE IdConfiguration = @IdConfiguration";
                        // Bound as Name, Description, Active and then IdConfiguration, which
                        // matches the SET list followed by the WHERE clause.
                        OleDbCommand commandUpdated = new OleDbCommand(executeCommand, connection);
                        commandUpdated.Parameters.AddWithValue("@Name", Name);
                        commandUpdated.Parameters.AddWithValue("@Description", Description);
                        commandUpdated.Parameters.AddWithValue("@Active", Active);
                        commandUpdated.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                        commandUpdated.ExecuteNonQuery();
                    }
                    else
                    {
                        executeCommand =
                            "INSERT INTO Config (IdConfiguration,Name,Description,Active) VALUES (@IdConfiguration,@Name,@Description,@Active)";
                        // Here IdConfiguration binds first, matching the insert's column list.
                        OleDbCommand commandInsert = new OleDbCommand(executeCommand, connection);
                        commandInsert.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                        commandInsert.Parameters.AddWithValue("@Name", Name);
                        commandInsert.Parameters.AddWithValue("@Description", Description);
                        commandInsert.Parameters.AddWithValue("@Active", Active);
                        commandInsert.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Returns every Config column and row as a DataSet. DBSelectIntoTableConfig runs the same
        /// query but maps the rows into value objects instead.
        /// </summary>
        public DataSet DBSelectDSIntoTableConfig()
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                string executeCommand = "SELECT * FROM Config";
                OleDbCommand command = new OleDbCommand(executeCommand, connection);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
        /// <summary>
        /// Reads every Config row into a TableConfigVO and collects the objects in an ArrayList, so
        /// callers must cast each element back. An empty table gives an empty list, not null. A
        /// DBNull in Description or Name makes GetString throw, and the partly built list is then
        /// lost with the exception.
        /// </summary>
        public ArrayList DBSelectIntoTableConfig()
        {
            ArrayList result = new ArrayList();
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand("SELECT * FROM Config", connection);
                OleDbDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Column positions are looked up by name on every row, so the mapping holds
                    // whatever order SELECT * returns the table's columns in.
                    int Active = reader.GetOrdinal("Active");
                    int IdConfiguration = reader.GetOrdinal("IdConfiguration");
                    int Description = reader.GetOrdinal("Description");
                    int Name = reader.GetOrdinal("Name");
                    TableConfigVO data = new TableConfigVO();
                    data.Active = reader.GetBoolean(Active);
                    data.IdConfiguration = reader.GetInt32(IdConfiguration);
                    data.Description = reader.GetString(Description);
                    data.Name = reader.GetString(Name);
                    result.Add(data);
                }
            }
            // By this point the using block has closed the connection. The list holds plain
            // objects whose values were copied out of the reader.
            return result;
        }
        /// <summary>
        /// Looks up one Config row by id and maps it the same way as DBSelectIntoTableConfig. If
        /// several rows share the id, only the first one the reader returns is used.
        /// </summary>
        public TableConfigVO DBGetIntoTableConfig(int IdConfiguration)
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand("SELECT * FROM Config WHERE IdConfiguration = @IdConfiguration", connection);
                command.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int Active = reader.GetOrdinal("Active");
                    int idConfiguration = reader.GetOrdinal("IdConfiguration");
                    int Description = reader.GetOrdinal("Description");
                    int Name = reader.GetOrdinal("Name");
                    TableConfigVO data = new TableConfigVO();
                    data.Active = reader.GetBoolean(Active);
                    data.IdConfiguration = reader.GetInt32(idConfiguration);
                    data.Description = reader.GetString(Description);
                    data.Name = reader.GetString(Name);
                    return data;
                }
                // Reached when the id matches no row.
                return null;
            }
        }
        #endregion

        #region Operations of ConfigInbox Table .......
        /// <summary>
        /// Links a configuration to an inbox by inserting the (IdConfiguration, IdInbox) pair only
        /// when that pair is not already stored. An existing pair is left untouched, so repeated
        /// calls add nothing. There is no update or delete path for this table here.
        /// </summary>
        public void DBOperationIntoTableConfigInboxInDBAccess(int IdConfiguration, int IdInbox)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = string.Empty;
                    executeCommand = "SELECT * FROM ConfigInbox WHERE IdConfiguration = @IdConfiguration AND IdInbox = @IdInbox";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    command.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                    // The two values are added in the order their placeholders appear in the WHERE
                    // clause.
                    command.Parameters.AddWithValue("@IdInbox", IdInbox);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    var result = new DataSet();
                    adapter.Fill(result);
                    // Zero rows is the only case that writes anything; when the pair is already
                    // present, the method returns without a write.
                    if (result.Tables[0].Rows.Count == 0)
                    {
                        executeCommand = "INSERT INTO ConfigInbox (IdConfiguration,IdInbox) VALUES (@IdConfiguration,@IdInbox)";
                        OleDbCommand commandInsert = new OleDbCommand(executeCommand, connection);
                        commandInsert.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                        commandInsert.Parameters.AddWithValue("@IdInbox", IdInbox);
                        commandInsert.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Returns every ConfigInbox pair with all of its columns.
        /// </summary>
        public DataSet DBSelectInTableConfigInbox()
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                string executeCommand = string.Empty;
                executeCommand = "SELECT * FROM ConfigInbox";
                OleDbCommand command = new OleDbCommand(executeCommand, connection);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
        #endregion

        #region Operations of ConfigParameter Table ...................
        /// <summary>
        /// Upserts one ConfigParameter row keyed by the IdParameter the caller supplies, setting
        /// ConfigModuleId, Active and Value. Active arrives as a string and is bound as a string
        /// parameter, while the readers below read that column with GetBoolean.
        /// </summary>
        public void DBOperationIntoTableConfigParameterInDBAccess(int IdParameter, int ConfigModuleId, string Active, string Value)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = string.Empty;
                    executeCommand = "SELECT * FROM ConfigParameter WHERE IdParameter = @IdParameter";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    command.Parameters.AddWithValue("@IdParameter", IdParameter);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    // A positive count updates the matching rows in place; otherwise the id is
                    // inserted as a new row.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        executeCommand = "UPDATE ConfigParameter SET ConfigModuleId = @ConfigModuleId,Active = @Active,Value = @Value WHERE IdParameter = @IdParameter";
                        OleDbCommand commandUpdated = new OleDbCommand(executeCommand, connection);
                        commandUpdated.Parameters.AddWithValue("@ConfigModuleId", ConfigModuleId);
                        commandUpdated.Parameters.AddWithValue("@Active", Active);
                        // This name has no @ prefix, unlike the others. Since binding is
                        // positional, what counts is that this is the third value added, which
                        // matches @Value in the SET list.
                        commandUpdated.Parameters.AddWithValue("Value", Value);
                        // Added last because IdParameter sits in the WHERE clause, after the three
                        // SET placeholders.
                        commandUpdated.Parameters.AddWithValue("@IdParameter", IdParameter);
                        commandUpdated.ExecuteNonQuery();
                    }
                    else
                    {
                        executeCommand = "INSERT INTO ConfigParameter(IdParameter,ConfigModuleId,Active,Value) VALUES (@IdParameter,@ConfigModuleId,@Active,@Value)";
                        OleDbCommand commandInsert = new OleDbCommand(executeCommand, connection);
                        commandInsert.Parameters.AddWithValue("@IdParameter", IdParameter);
                        commandInsert.Parameters.AddWithValue("@ConfigModuleId", ConfigModuleId);
                        commandInsert.Parameters.AddWithValue("@Active", Active);
                        // Fourth here, matching @Value as the last placeholder of the insert.
                        commandInsert.Parameters.AddWithValue("Value", Value);
                        commandInsert.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Returns every column of the ConfigParameter rows whose ConfigModuleId matches. When
        /// nothing matches, the first table is present but has no rows.
        /// </summary>
        public DataSet DBSelectDSInTableConfigParameter(int ConfigModuleId)
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                string executeCommand = string.Empty;
                executeCommand = "SELECT * FROM ConfigParameter WHERE ConfigModuleId = @ConfigModuleId";
                OleDbCommand command = new OleDbCommand(executeCommand, connection);
                command.Parameters.AddWithValue("@ConfigModuleId", ConfigModuleId);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
        /// <summary>
        /// Applies the same filter as DBSelectDSInTableConfigParameter but maps each row into a
        /// TableConfigParameterVO inside an ArrayList. Active is read with GetBoolean and Value
        /// with GetString, so a DBNull in either column throws instead of producing a default.
        /// </summary>
        public ArrayList DBSelectIntoTableConfigParameter(int configModuleId)
        {
            ArrayList result = new ArrayList();
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand("SELECT * FROM ConfigParameter WHERE ConfigModuleId = @ConfigModuleId", connection);
                command.Parameters.AddWithValue("@ConfigModuleId", configModuleId);
                OleDbDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    int IdParameter = reader.GetOrdinal("IdParameter");
                    int ConfigModuleId = reader.GetOrdinal("ConfigModuleId");
                    int Active = reader.GetOrdinal("Active");
                    int Value = reader.GetOrdinal("Value");
                    TableConfigParameterVO data = new TableConfigParameterVO();
                    data.IdParameter = reader.GetInt32(IdParameter);
                    data.ConfigModuleId = reader.GetInt32(ConfigModuleId);
                    data.Value = reader.GetString(Value);
                    data.Active = reader.GetBoolean(Active);
                    result.Add(data);
                }
                return result;
            }
        }
        /// <summary>
        /// Fetches one ConfigParameter row by id and maps it the same way as the list read above;
        /// returns null when no row matches.
        /// </summary>
        public TableConfigParameterVO DBGetIntoTableConfigParameter(int IdParameter)
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand("SELECT * FROM ConfigParameter WHERE IdParameter = @IdParameter", connection);
                // This parameter name differs from the placeholder in the SQL. With positional
                // binding, this single value still fills @IdParameter.
                command.Parameters.AddWithValue("@ConfigParameterd", IdParameter);
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int idParameter = reader.GetOrdinal("IdParameter");
                    int configModuleId = reader.GetOrdinal("ConfigModuleId");
                    int Active = reader.GetOrdinal("Active");
                    int Value = reader.GetOrdinal("Value");
                    TableConfigParameterVO data = new TableConfigParameterVO();
                    data.IdParameter = reader.GetInt32(idParameter);
                    data.ConfigModuleId = reader.GetInt32(configModuleId);
                    data.Active = reader.GetBoolean(Active);
                    data.Value = reader.GetString(Value);
                    return data;
                }
                return null;
            }
        }
        #endregion

        #region Operations of ConfigModule Table ..........................
        /// <summary>
        /// Upserts one ConfigModule row keyed by the ConfigModuleId the caller supplies. On update
        /// the module's IdConfiguration is rewritten as well, so this call can move an existing
        /// module under another configuration.
        /// </summary>
        public void DBOperationIntoTableConfigModuleInDBAccess(int ConfigModuleId, string Name, string Description, int IdConfiguration)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = string.Empty;
                    executeCommand = "SELECT * FROM ConfigModule WHERE ConfigModuleId = @ConfigModuleId";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    command.Parameters.AddWithValue("@ConfigModuleId",ConfigModuleId);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Bound as Name, Description and IdConfiguration for the SET list, then
                        // ConfigModuleId for the WHERE clause.
                        executeCommand = "UPDATE ConfigModule SET Name = @Name,Description = @Description,IdConfiguration = @IdConfiguration WHERE ConfigModuleId = @ConfigModuleId";
                        OleDbCommand commandUpdated = new OleDbCommand(executeCommand, connection);
                        commandUpdated.Parameters.AddWithValue("@Name", Name);
                        commandUpdated.Parameters.AddWithValue("@Description", Description);
                        commandUpdated.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                        commandUpdated.Parameters.AddWithValue("@ConfigModuleId",ConfigModuleId);
                        commandUpdated.ExecuteNonQuery();
                    }
                    else
                    {
                        // In the insert, ConfigModuleId binds first, following the column list.
                        executeCommand = "INSERT INTO ConfigModule (ConfigModuleId,Name,Description,IdConfiguration) VALUES (@ConfigModuleId,@Name,@Description,@IdConfiguration)";
                        OleDbCommand commandInsert = new OleDbCommand(executeCommand, connection);
                        commandInsert.Parameters.AddWithValue("@ConfigModuleId",ConfigModuleId);
                        commandInsert.Parameters.AddWithValue("@Name", Name);
                        commandInsert.Parameters.AddWithValue("@Description", Description);
                        commandInsert.Parameters.AddWithValue("@IdConfiguration", IdConfiguration);
                        commandInsert.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Returns only the ConfigModuleId and Name columns for every module, whereas
        /// DBSelectInTableConfigModule maps all four columns into value objects.
        /// </summary>
        public DataSet DBSelectDSInTableConfigModule()
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT ConfigModuleId,Name FROM ConfigModule", connection);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    return dataSet;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Maps every ConfigModule row into a TableConfigModuleVO. An empty table gives an empty
        /// list, and a DBNull in Description or Name throws from GetString.
        /// </summary>
        public ArrayList DBSelectInTableConfigModule()
        {
            ArrayList result = new ArrayList();
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand("Select * From ConfigModule", connection);
                OleDbDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    int idConfiguration = reader.GetOrdinal("IdConfiguration");
                    int configModuleId = reader.GetOrdinal("ConfigModuleId");
                    int Description = reader.GetOrdinal("Description");
                    int Name = reader.GetOrdinal("Name");
                    TableConfigModuleVO data = new TableConfigModuleVO();
                    data.IdConfiguration = reader.GetInt32(idConfiguration);
                    data.ConfigModuleId = reader.GetInt32(configModuleId);
                    data.Description = reader.GetString(Description);
                    data.Name = reader.GetString(Name);
                    result.Add(data);
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the module with the given id, or null when there is none. If several rows share
        /// the id, the first one read is used.
        /// </summary>
        public TableConfigModuleVO DBGetInTableConfigModule(int configModuleId)
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand("Select * From ConfigModule Where ConfigModuleId = @ConfigModuleId", connection);
                command.Parameters.AddWithValue("@ConfigModuleId", configModuleId);
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int idConfiguration = reader.GetOrdinal("IdConfiguration");
                    int configModuleid = reader.GetOrdinal("ConfigModuleId");
                    int Description = reader.GetOrdinal("Description");
                    int Name = reader.GetOrdinal("Name");
                    TableConfigModuleVO data = new TableConfigModuleVO();
                    data.IdConfiguration = reader.GetInt32(idConfiguration);
                    data.ConfigModuleId = reader.GetInt32(configModuleid);
                    data.Description = reader.GetString(Description);
                    data.Name = reader.GetString(Name);
                    return data;
                }
                return null;
            }
        }
        #endregion

        #region Operations of UserConfig ...................................
        /// <summary>
        /// Upserts the UserConfig row for a user name and returns its UserId, which is also set
        /// through the out parameter. The row is found by User, not by id. When it exists, every
        /// column, User included, is rewritten and the found UserId is kept. Otherwise a row is
        /// inserted without a UserId, and the id the database assigns is read back by selecting on
        /// the same name. For example, saving user u1 for the first time runs the insert and then
        /// the second select to get its id.
        /// </summary>
        public int DBOperationIntoTableUserConfig(out int UserId, string User, string Password, int WebServiceId,
            string DigitalCertificate, int ApplicationId, int IdInbox, bool UseHTTP, string Root, string General, string ApplicationInbox)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = string.Empty;
                    int userId = 0;
                    executeCommand = "SELECT UserId FROM UserConfig WHERE User = @User";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    command.Parameters.AddWithValue("@User", User);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // If several rows share the user name, the loop leaves i at the UserId of
                        // the last row the adapter returned, and only that row is updated.
                        int i = 0;
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            i = Convert.ToInt32(dr["UserId"]);
                        }
                        // Column names are bracketed so words such as User and Password are read
                        // as identifiers.
                        executeCommand = "UPDATE UserConfig SET " +
                            "[User] = @User," +
                            "[Password] = @Password," +
                            "[WebServiceId] = @WebServiceId, " +
                            "[DigitalCertificate] = @DigitalCertificate," +
                            "[ApplicationId] = @ApplicationId," +
                            "[IdInbox] = @IdInbox," +
                            "[UseHTTP] = @UseHTTP," +
                            "[Root] = @Root," +
                            "[General] = @General," +
                            "[ApplicationInbox] = @ApplicationInbox " +
                            "WHERE [UserId] = @UserId";
                        OleDbCommand commandUptated = new OleDbCommand(executeCommand, connection);
                        commandUptated.Parameters.AddWithValue("@User", User);
                        commandUptated.Parameters.AddWithValue("@Password", Password);
                        commandUptated.Parameters.AddWithValue("@WebServiceId", WebServiceId);
                        commandUptated.Parameters.AddWithValue("@DigitalCertificate", DigitalCertificate);
                        commandUptated.Parameters.AddWithValue("@ApplicationId", ApplicationId);
                        commandUptated.Parameters.AddWithValue("@IdInbox", IdInbox);
                        commandUptated.Parameters.AddWithValue("@UseHTTP", UseHTTP);
                        commandUptated.Parameters.AddWithValue("@Root", Root);
                        commandUptated.Parameters.AddWithValue("@General", General);
                        commandUptated.Parameters.AddWithValue("@ApplicationInbox", ApplicationInbox);
                        // UserId is added last because its placeholder in the WHERE clause follows
                        // the ten SET placeholders.
                        commandUptated.Parameters.AddWithValue("@UserId", i);
                        commandUptated.ExecuteNonQuery();
                        userId = i;
                    }
                    else
                    {
                        // UserId is not in the column list, so its value comes from the database;
                        // the select below reads it back.
                        executeCommand = "INSERT INTO UserConfig ([User],[Password],[WebServiceId],[DigitalCertificate],[ApplicationId],[IdInbox],[UseHTTP],[Root],[General],[ApplicationInbox]) VALUES (@User,@Password,@WebServiceId,@DigitalCertificate,@ApplicationId,@IdInbox,@UseHTTP,@Root,@General,@ApplicationInbox) ";
                        OleDbCommand commandInsert = new OleDbCommand(executeCommand, connection);
                        commandInsert.Parameters.AddWithValue("@User", User);
                        commandInsert.Parameters.AddWithValue("@Password", Password);
                        commandInsert.Parameters.AddWithValue("@WebServiceId", WebServiceId);
                        commandInsert.Parameters.AddWithValue("@DigitalCertificate", DigitalCertificate);
                        commandInsert.Parameters.AddWithValue("@ApplicationId", ApplicationId);
                        commandInsert.Parameters.AddWithValue("@IdInbox", IdInbox);
                        commandInsert.Parameters.AddWithValue("@UseHTTP", UseHTTP);
                        commandInsert.Parameters.AddWithValue("@Root", Root);
                        commandInsert.Parameters.AddWithValue("@General", General);
                        commandInsert.Parameters.AddWithValue("@ApplicationInbox", ApplicationInbox);
                        commandInsert.ExecuteNonQuery();
                        // The lookup runs on the same open connection, right after the insert. If
                        // the name now matches more than one row, the last row returned wins; if
                        // it matches none, userId stays 0.
                        executeCommand = "SELECT UserId FROM UserConfig WHERE User = @User";
                        OleDbCommand commandSelected = new OleDbCommand(executeCommand, connection);
                        commandSelected.Parameters.AddWithValue("@User", User);
                        OleDbDataAdapter AdapterTemporário = new OleDbDataAdapter(commandSelected);
                        DataSet dataSetTemporário = new DataSet();
                        AdapterTemporário.Fill(dataSetTemporário);
                        foreach (DataRow dr in dataSetTemporário.Tables[0].Rows)
                        {
                            userId = Convert.ToInt32(dr["UserId"]);
                        }
                    }
                    // Assigns the out parameter and returns that same value, so the two always
                    // agree.
                    return UserId = userId;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Forwards every field of data except UserId, Application and Inbox, then writes the
        /// resolved UserId back into the same object and returns it. The object's incoming UserId
        /// plays no part in choosing which row is written.
        /// </summary>
        public TableUserConfigVO DBOperationIntoTableUserConfig(TableUserConfigVO data)
        {
            try
            {
                int userId;
                DBOperationIntoTableUserConfig(out userId, data.User, data.Password, data.WebServiceId, data.DigitalCertificate, data.ApplicationId,
                    data.IdInbox, data.UseHTTP, data.Root, data.General, data.ApplicationInbox);
                data.UserId = userId;
                return data;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Returns all UserConfig columns and rows without any join, so users lacking a matching
        /// Application or Inbox still appear here, unlike in DBSelectIntoTableUserConfig.
        /// </summary>
        public DataSet DBSelectInTableUserConfig()
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                string executeCommand = "SELECT * FROM UserConfig";
                OleDbCommand command = new OleDbCommand(executeCommand, connection);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
        /// <summary>
        /// Builds a TableUserConfigVO for each user, with the application name and inbox name
        /// resolved from their tables. Both joins are inner joins. The Inbox join also requires the
        /// inbox to belong to the user's application, not just to match IdInbox, so users failing
        /// any of these conditions are left out of the list.
        /// </summary>
        public ArrayList DBSelectIntoTableUserConfig()
        {
            ArrayList result = new ArrayList();
            try
            {
                using (OleDbConnection OleDbConnection = new OleDbConnection(_connectionString))
                {
                    OleDbConnection.Open();
                    // Application.Name is aliased as Application so it can be read by that name,
                    // while Inbox.Inbox keeps its own column name.
                    OleDbCommand command =
                        new OleDbCommand(
                            @"SELECT UserConfig.*, Application.Name AS Application, Inbox.Inbox FROM (UserConfig INNER JOIN Application ON UserConfig.ApplicationId = Application.ApplicationId) 
                            INNER JOIN Inbox ON (Application.ApplicationId = Inbox.ApplicationId) AND (UserConfig.IdInbox = Inbox.IdInbox)",
                            OleDbConnection);
                    OleDbDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        int UserId = reader.GetOrdinal("UserId");
                        int User = reader.GetOrdinal("User");
                        int Password = reader.GetOrdinal("Password");
                        int DigitalCertificate = reader.GetOrdinal("DigitalCertificate");
                        int ApplicationId = reader.GetOrdinal("ApplicationId");
                        int Application = reader.GetOrdinal("Application");
                        int IdInbox = reader.GetOrdinal("IdInbox");
                        int Inbox = reader.GetOrdinal("Inbox");
                        int UseHTTP = reader.GetOrdinal("UseHTTP");
                        // Root, General and ApplicationInbox, which the upsert writes, are not
                        // copied into the object here.
                        int WebService = reader.GetOrdinal("WebServiceId");
                        TableUserConfigVO data = new TableUserConfigVO();
                        data.UserId = reader.GetInt32(UserId);
                        data.User = reader.GetString(User);
                        data.Password = reader.GetString(Password);
                        data.DigitalCertificate = reader.GetString(DigitalCertificate);
                        data.ApplicationId = reader.GetInt32(ApplicationId);
                        data.Application = reader.GetString(Application);
                        data.IdInbox = reader.GetInt32(IdInbox);
                        data.Inbox = reader.GetString(Inbox);
                        data.UseHTTP = reader.GetBoolean(UseHTTP);
                        data.WebServiceId = reader.GetInt32(WebService);
                        result.Add(data);
                    }
                }
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace. The list
                // built so far is not returned.
                throw;
            }
            return result;
        }
        /// <summary>
        /// Returns the user with the given id. It returns null when no such user exists, and also
        /// when the user's WebServiceId matches no WebService row, because the join is an inner
        /// join.
        /// </summary>
        public TableUserConfigVO DBGetIntoTableUserConfig(int userId)
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                OleDbCommand command = new OleDbCommand("SELECT UserConfig.*, webservice.webserviceid FROM UserConfig inner join webservice on userconfig.webserviceid = webservice.webserviceid   WHERE UserConfig.UserId = @UserId", connection);
                command.Parameters.AddWithValue("@UserId", userId);
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int UserId = reader.GetOrdinal("UserId");
                    int User = reader.GetOrdinal("User");
                    int _Password = reader.GetOrdinal("Password");
                    int DigitalCertificate = reader.GetOrdinal("DigitalCertificate");
                    int ApplicationId = reader.GetOrdinal("ApplicationId");
                    int IdInbox = reader.GetOrdinal("IdInbox");
                    int UseHTTP = reader.GetOrdinal("UseHTTP");
                    int WebServiceId = reader.GetOrdinal("webservice.webserviceid");
                    TableUserConfigVO data = new TableUserConfigVO();
                    data.UserId = reader.GetInt32(UserId);
                    data.User = reader.GetString(User);
                    data.Password = reader.GetString(_Password);
                    data.DigitalCertificate = reader.GetString(DigitalCertificate);
                    data.ApplicationId = reader.GetInt32(ApplicationId);
                    data.IdInbox = reader.GetInt32(IdInbox);
                    data.UseHTTP = reader.GetBoolean(UseHTTP);
                    data.WebServiceId = reader.GetInt32(WebServiceId);
                    return data;
                }
                return null;
            }
        }

        #endregion

        #region Operations of UserParameter Table ......................................
        /// <summary>
        /// Upserts the UserParameter row for a user, keyed by UserId, holding proxy host, port,
        /// authentication id, domain and credentials. A single command object serves both paths:
        /// whether the select found a row decides both the SQL text and where the UserId value is
        /// bound.
        /// </summary>
        public void DBOperationIntoTableUserParameter(int UserId, string HTTPProxy, int Port, int AutenticationId,
            string Domain, string User, string Password)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = string.Empty;
                    executeCommand = "SELECT UserId FROM UserParameter WHERE UserId = @UserId";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    command.Parameters.AddWithValue("@UserId", UserId);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    // The SQL text changes with the branch; UserId is bound first for the insert
                    // and last, for the WHERE, in the update.
                    executeCommand = dataSet.Tables[0].Rows.Count > 0 ? "UPDATE UserParameter SET [HTTPProxy] = @HTTPProxy,[Port] = @Port,[AutenticationId] = @AutenticationId,[Domain] = @Domain,[User] = @User,[Password] = @Password WHERE [UserId] = @UserId" :
                        "INSERT INTO UserParameter ([UserId],[HTTPProxy],[Port],[AutenticationId],[Domain],[User],[Password]) VALUES (@UserId,@HTTPProxy,@Port,@Autentication,@Domain,@User,@Password)";
                    OleDbCommand commandUpdated = new OleDbCommand(executeCommand, connection);
                    if (dataSet.Tables[0].Rows.Count == 0)
                        commandUpdated.Parameters.AddWithValue("@UserId", UserId);
                    commandUpdated.Parameters.AddWithValue("@HTTPProxy", HTTPProxy);
                    commandUpdated.Parameters.AddWithValue("@Port", Port);
                    // The insert's placeholder here is named @Autentication, not @AutenticationId.
                    // Only position decides binding, so the value reaches the AutenticationId
                    // column on both paths.
                    commandUpdated.Parameters.AddWithValue("@AutenticationId", AutenticationId);
                    commandUpdated.Parameters.AddWithValue("@Domain", Domain);
                    commandUpdated.Parameters.AddWithValue("@User", User);
                    commandUpdated.Parameters.AddWithValue("@Password", Password);
                    if (dataSet.Tables[0].Rows.Count > 0)
                        commandUpdated.Parameters.AddWithValue("@UserId", UserId);
                    commandUpdated.ExecuteNonQuery();
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Forwards the object's fields, passing its Autentication property as the AutenticationId,
        /// and returns the same object unchanged.
        /// </summary>
        public TableUserParameterVO DBOperationIntoTableUserParameter(TableUserParameterVO data)
        {
            try
            {
                DBOperationIntoTableUserParameter(data.UserId, data.HTTPProxy, data.Port, data.Autentication, data.Domain, data.User, data.Password);
                return data;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Returns every UserParameter row with all of its columns.
        /// </summary>
        public DataSet DBSelectInTableUserParameter()
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                string executeCommand = string.Empty;
                executeCommand = "SELECT * FROM UserParameter";
                OleDbCommand command = new OleDbCommand(executeCommand, connection);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
        /// <summary>
        /// Returns one user's parameters, or null. Because of the inner join with Autentication, a
        /// row whose AutenticationId is not in that table is not found, and null comes back even
        /// though the row exists.
        /// </summary>
        public TableUserParameterVO DBGetIntoTableUserParameter(int userId)
        {
            using (OleDbConnection OleDbConnection = new OleDbConnection(_connectionString))
            {
                OleDbConnection.Open();
                OleDbCommand command = new OleDbCommand("SELECT UserParameter.* FROM Autentication INNER JOIN UserParameter ON Autentication.AutenticationId = UserParameter.AutenticationId Where UserParameter.UserId = @UserId", OleDbConnection);
                command.Parameters.AddWithValue("@UserId", userId);
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int UserId = reader.GetOrdinal("UserId");
                    int HTTPProxy = reader.GetOrdinal("HTTPProxy");
                    int Port = reader.GetOrdinal("Port");
                    // The AutenticationId column fills the object's Autentication property,
                    // mirroring the overload that writes it.
                    int Autentication = reader.GetOrdinal("AutenticationId");
                    int Domain = reader.GetOrdinal("Domain");
                    int User = reader.GetOrdinal("User");
                    int Password = reader.GetOrdinal("Password");
                    TableUserParameterVO ClsData = new TableUserParameterVO();
                    ClsData.UserId = reader.GetInt32(UserId);
                    // HTTPProxy, Domain, User and Password are read with GetString, so a DBNull in
                    // any of them throws rather than giving null.
                    ClsData.HTTPProxy = reader.GetString(HTTPProxy);
                    ClsData.Port = reader.GetInt32(Port);
                    ClsData.Autentication = reader.GetInt32(Autentication);
                    ClsData.Domain = reader.GetString(Domain);
                    ClsData.User = reader.GetString(User);
                    ClsData.Password = reader.GetString(Password);
                    return ClsData;
                }
                return null;
            }
        }
        #endregion

        #region Operations of UserConnection ...................................
        /// <summary>
        /// Upserts the UserConnection row for a user, keyed by UserId, with the same shared-command
        /// pattern as DBOperationIntoTableUserParameter. UserId is bound first when inserting and
        /// last when updating, following its place in each SQL text.
        /// </summary>
        public void DBOperationIntoTableUserConnection(int UserId, int ConnectionId, int IntervaleId, int OperationSolbelorId)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = string.Empty;
                    executeCommand = "SELECT UserId FROM UserConnection WHERE UserId = @UserId";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    command.Parameters.AddWithValue("@UserId", UserId);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    // Every row with this UserId is updated; the select above only chooses between
                    // update and insert.
                    executeCommand = dataSet.Tables[0].Rows.Count > 0 ? "UPDATE UserConnection SET [ConnectionId] = @ConnectionId,[IntervaleId] = @IntervaleId,[OperationSolbelorId] = @OperationSolbelorId WHERE [UserId] = @UserId" :
                        "INSERT INTO UserConnection ([UserId],[ConnectionId],[IntervaleId],[OperationSolbelorId]) VALUES (@UserId,@ConnectionId,@IntervaleId,@OperationSolbelorId)";
                    OleDbCommand commandUpdated = new OleDbCommand(executeCommand, connection);
                    if (dataSet.Tables[0].Rows.Count == 0)
                        commandUpdated.Parameters.AddWithValue("@UserId", UserId);
                    commandUpdated.Parameters.AddWithValue("@ConnectionId", ConnectionId);
                    commandUpdated.Parameters.AddWithValue("@IntervaleId", IntervaleId);
                    commandUpdated.Parameters.AddWithValue("@OperationSolbelorId", OperationSolbelorId);
                    if (dataSet.Tables[0].Rows.Count > 0)
                        commandUpdated.Parameters.AddWithValue("@UserId", UserId);
                    commandUpdated.ExecuteNonQuery();
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Forwards the object's four ids to the upsert and returns the same object unchanged.
        /// </summary>
        public TableUserConnectionVO DBOperationIntoTableUserConnection(TableUserConnectionVO data)
        {
            try
            {
                DBOperationIntoTableUserConnection(data.UserId, data.ConnectionId, data.IntervaleId, data.OperationSolbelorId);
                return data;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Returns every UserConnection row, including the OperationSolbelorId column.
        /// </summary>
        public DataSet DBSelectInTableUserConnection()
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                string executeCommand = string.Empty;
                executeCommand = "SELECT * FROM UserConnection";
                OleDbCommand command = new OleDbCommand(executeCommand, connection);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
        /// <summary>
        /// Returns one user's connection settings, or null when no UserConnection row has that
        /// UserId.
        /// </summary>
        public TableUserConnectionVO DBGetIntoTableUserConnection(int userId)
        {
            using (OleDbConnection OleDbConnection = new OleDbConnection(_connectionString))
            {
                OleDbConnection.Open();
                // OperationSolbelorId is stored by the upsert but not read back here.
                OleDbCommand command = new OleDbCommand("Select * From UserConnection Where UserId = @UserId", OleDbConnection);
                command.Parameters.AddWithValue("@UserId", userId);
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int UserId = reader.GetOrdinal("UserId");
                    int ConnectionId = reader.GetOrdinal("ConnectionId");
                    int IntervaleId = reader.GetOrdinal("IntervaleId");
                    TableUserConnectionVO ClsData = new TableUserConnectionVO();
                    ClsData.UserId = reader.GetInt32(UserId);
                    ClsData.ConnectionId = reader.GetInt32(ConnectionId);
                    ClsData.IntervaleId = reader.GetInt32(IntervaleId);
                    return ClsData;
                }
                return null;
            }
        }
        #endregion

        #region Operations of Message Table
        /// <summary>
        /// Inserts one Message row without checking for an existing one, so calling twice with the
        /// same values stores two rows; SelectInTableMessage later folds such rows together. The
        /// third argument fills the LoginId column.
        /// </summary>
        public void InsertInTableMessage(int applicationId, int messageId, int logindId, string messageText, DateTime enteredDate, string status, DateTime validFrom, DateTime validUntil)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = @"INSERT INTO Message (ApplicationId,MessageId,LoginId,MessageText,EnteredDate,Status,ValidFrom,ValidUntil) 
                    VALUES (@ApplicationId,@MessageId,@LoginId,@MessageText,@EnteredDate,@Status,@ValidFrom,@ValidUntil)";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    command.Parameters.AddWithValue("@ApplicationId", applicationId);
                    command.Parameters.AddWithValue("@MessageId", messageId);
                    command.Parameters.AddWithValue("@LoginId", logindId);
                    command.Parameters.AddWithValue("@MessageText", messageText);
                    // DateTime values are bound as given, time of day included, while
                    // DeleteInTableMessage compares ValidUntil against a midnight value.
                    command.Parameters.AddWithValue("@EnteredDate", enteredDate);
                    command.Parameters.AddWithValue("@Status", status);
                    command.Parameters.AddWithValue("@ValidFrom", validFrom);
                    command.Parameters.AddWithValue("@ValidUntil", validUntil);
                    command.ExecuteNonQuery();

                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Forwards the object's fields and returns the object. Unlike the other overloads, it has
        /// no try block, so failures come straight from the inner call.
        /// </summary>
        public TableMessageVO InsertInTableMessage(TableMessageVO data)
        {
            InsertInTableMessage(data.ApplicationId, data.MessageId, data.LoginId, data.MessageText, data.EnteredDate, data.Status, data.ValidFrom, data.ValidUntil);
            return data;
        }
        /// <summary>
        /// Deletes every row of Message, with no condition.
        /// </summary>
        public void DeleteAllInTableMessage()
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = "DELETE FROM Message";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Deletes the messages whose ValidUntil falls before the start of today.
        /// </summary>
        public void DeleteInTableMessage()
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = "DELETE FROM Message WHERE ValidUntil < @dateNow";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    // Formatting today as a short date and parsing it back drops the time of day,
                    // giving today at midnight in the current culture. At 15:30 on some day the
                    // cutoff is 00:00 of that day, so a message valid until 23:00 the day before
                    // is removed, and one valid until 08:00 the same day is kept.
                    command.Parameters.AddWithValue("@dateNow", Convert.ToDateTime(DateTime.Now.ToShortDateString()));
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Lists messages with duplicates folded. Rows that share MessageId, MessageText and
        /// EnteredDate, such as the same message inserted for several applications or logins, come
        /// back as one row. Rows that differ in any of the three stay separate.
        /// </summary>
        public DataSet SelectInTableMessage()
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    OleDbCommand command = new OleDbCommand("SELECT MessageId,MessageText,EnteredDate FROM Message GROUP BY MessageId,MessageText,EnteredDate", connection);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    return dataSet;
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion Operations of Message

        #region DataAccess of UserDefault ..................
        /// <summary>
        /// Reads the default user id from UserDefault, taking only the first row the reader
        /// returns; returns null when the table is empty.
        /// </summary>
        public TableUserDefaultVO DBGetIntoTableUserDefault()
        {
            using (OleDbConnection OleDbConnection = new OleDbConnection(_connectionString))
            {
                OleDbConnection.Open();
                OleDbCommand command = new OleDbCommand("SELECT UserId FROM UserDefault", OleDbConnection);
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    int UserId = reader.GetOrdinal("UserId");
                    TableUserDefaultVO data = new TableUserDefaultVO();
                    data.UserId = reader.GetInt32(UserId);
                    return data;
                }
                return null;
            }
        }
        /// <summary>
        /// Stores the default user id. If UserDefault already has any row, it is overwritten;
        /// otherwise a single row is inserted, so after the first call the table is never empty.
        /// </summary>
        public void DBOperationIntoTableUserDefault(int UserId)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(_connectionString))
                {
                    connection.Open();
                    string executeCommand = "SELECT UserId FROM UserDefault";
                    OleDbCommand command = new OleDbCommand(executeCommand, connection);
                    OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                    DataSet dataSet = new DataSet();
                    adapter.Fill(dataSet);
                    // The select has no filter, so any existing row at all sends the call down the
                    // update path.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // The UPDATE has no WHERE clause, so every row in UserDefault receives the
                        // new UserId. If the table somehow held several rows, they would all end
                        // up with the same value.
                        executeCommand = "UPDATE UserDefault SET [UserId] = @UserId";
                        OleDbCommand commandUpdated = new OleDbCommand(executeCommand, connection);
                        commandUpdated.Parameters.AddWithValue("@UserId", UserId);
                        commandUpdated.ExecuteNonQuery();
                    }
                    else
                    {
                        executeCommand = "INSERT INTO UserDefault(UserId) VALUES (@UserId)";
                        OleDbCommand commandInsert = new OleDbCommand(executeCommand, connection);
                        commandInsert.Parameters.AddWithValue("@UserId", UserId);
                        commandInsert.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// Forwards the object's UserId and returns the same object unchanged.
        /// </summary>
        public TableUserDefaultVO DBOperationIntoTableUserDefault(TableUserDefaultVO data)
        {
            try
            {
                DBOperationIntoTableUserDefault(data.UserId);
                return data;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        #endregion Operations of UserDefault

        #region Operations of OperationSolbelor ........................
        /// <summary>
        /// Returns every column of OperationSolbelor as a DataSet; the first table is empty when the
        /// table has no rows.
        /// </summary>
        public DataSet DBSelectInTableOperationSolbelor()
        {
            using (OleDbConnection connection = new OleDbConnection(_connectionString))
            {
                connection.Open();
                string executeCommand = string.Empty;
                // No filter or ordering is applied, so rows come back in whatever order the
                // provider returns them.
                executeCommand = "SELECT * FROM OperationSolbelor";
                OleDbCommand command = new OleDbCommand(executeCommand, connection);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
        #endregion

    }
}
