/*
 * Data access for application certificate issuers, configurations, modules and parameters, written
 * as methods on the singleton Database. Each call opens its own SqlConnection from
 * _connectionString, runs one stored procedure, and disposes the connection when the using block
 * ends; the connection string is the only state the methods share. Methods that take separate
 * values bind each one to a named @ parameter. The overloads that take a VO unpack its properties
 * and delegate to those methods. Reads return typed lists, ArrayLists of VOs, DataSets (some with
 * an added Estado text column), or a single VO or null. Inserts obtain the generated id through an
 * output parameter, so a new module's id is known only after its insert returns, which must happen
 * before usp_ConfigurationModule_Insert can link it.
 */
using System;
using System.Reflection;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Text;
using System.Runtime.Serialization.Formatters;
using System.Security.Cryptography;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.DataLayer
{
    public partial class Database : SingletonGeneric<Database>
    {
        #region ApplicationCertificateIssuer


        /// <summary>
        /// Consulta los emisores de certificado de un aplicativo
        /// </summary>
        /// <param name="pIdApplication">Id del Aplicativo</param>
        public List<TableApplicationCertificateIssuerVO> usp_ApplicationCertificateIssuer_Select(int pIdApplication)
        {
            // The list is created before any query runs, so the method returns an empty list,
            // never null, when the procedure yields no rows.
            List<TableApplicationCertificateIssuerVO> oList = new List<TableApplicationCertificateIssuerVO>();
            // A fresh connection is opened for each call and disposed at the end of the using
            // block, including when a query or cast throws. Unless the connection string turns
            // pooling off, SqlClient pooling makes this per-call open cheap.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_ApplicationCertificateIssuer_Select", oSqlConnection);
                // With CommandType.StoredProcedure the command text is a procedure name and the
                // parameters are bound by name, so each "@" name must match the procedure's
                // declaration exactly.
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                // This binds the name @pIdApplication, not the @IdApplication used by the other
                // methods here. Renaming the procedure parameter on either side breaks only this
                // call.
                oSqlCommand.Parameters.AddWithValue("@pIdApplication", pIdApplication);
                // The reader is forward-only and keeps the connection busy until the using block
                // disposes the connection.
                SqlDataReader oSqlDataReader = oSqlCommand.ExecuteReader();
                while (oSqlDataReader.Read())
                {
                    // Each column is cast straight from the reader's object value. A NULL arrives
                    // as DBNull and fails the cast with InvalidCastException, and a missing column
                    // name throws IndexOutOfRangeException, so the procedure must return all four
                    // columns without nulls.
                    TableApplicationCertificateIssuerVO iParameter = new TableApplicationCertificateIssuerVO()
                    {
                        IdApplication = (int)oSqlDataReader["IdApplication"],
                        IdCertificateIssuer = (int)oSqlDataReader["IdCertificateIssuer"],
                        RegisteredDate = (System.DateTime)oSqlDataReader["RegisteredDate"],
                        Active = (bool)oSqlDataReader["Active"],
                    };
                    // The rows keep the order the procedure returns them in; no sorting or
                    // de-duplication happens here.
                    oList.Add(iParameter);
                }
            }
            // The return sits after the using block, so the connection is already disposed when
            // the caller receives the list.
            return oList;
        }


        /// <summary>
        /// Valida Que el Item seleccionado no sea hijo y padre y no exista en la bandeja respectiva
        /// </summary>
        /// <param name="idApplication">Id del Aplicativo</param>
        /// <param name="idCertificateIssuer">Id del Certificado TO validar</param>
        public bool usp_ApplicationCertificateIssuer_ValidateInbox(int idApplication, int idCertificateIssuer)
        {
            // Zero is only the starting value. It is always overwritten by the scalar, or the
            // method throws before it returns.
            int returnValue = 0;
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_ApplicationCertificateIssuer_ValidateInbox", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@IdApplication", idApplication);
                oSqlCommand.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                // ExecuteScalar returns the first column of the first row. If the procedure
                // returns no row the result is null, and unboxing it to int throws. A non-int
                // column type also fails the cast.
                returnValue = (int)oSqlCommand.ExecuteScalar();
            }
            // The item passes validation only when the procedure reports zero. For example, a
            // scalar of 2 gives false and a scalar of 0 gives true.
            return returnValue == 0;
        }

        /// <summary>
        /// Registra un item
        /// </summary>
        /// <param name="data">data contiene los datos a registrar en la base de datos</param>
        public TableApplicationCertificateIssuerVO usp_ApplicationCertificateIssuer_Insert(TableApplicationCertificateIssuerVO data)
        {
            // The overload that takes separate values receives copies of the properties, so data
            // is returned as the same instance without modification.
            this.usp_ApplicationCertificateIssuer_Insert(data.Active, data.IdApplication, data.IdCertificateIssuer, data.RegisteredDate);
            return data;
        }

        /// <summary>
        /// Elimina un item
        /// </summary>
        /// <param name="data">data contiene los datos a eliminar en la base de datos</param>
        public void usp_ApplicationCertificateIssuer_Delete(TableApplicationCertificateIssuerVO data)
        {
            // Only the two keys are passed on; the record is identified by the application and
            // issuer pair.
            this.usp_ApplicationCertificateIssuer_Delete(data.IdApplication, data.IdCertificateIssuer);
        }

        /// <summary>
        /// Actualiza un item
        /// </summary>
        /// <param name="data">data contiene los datos a actualizar en la base de datos</param>
        public void usp_ApplicationCertificateIssuer_Update(TableApplicationCertificateIssuerVO data)
        {
            // All four properties are forwarded, so the caller must fill Active and RegisteredDate
            // as well as the keys before updating.
            this.usp_ApplicationCertificateIssuer_Update(data.Active, data.IdApplication, data.IdCertificateIssuer, data.RegisteredDate);
        }

        #endregion ApplicationCertificateIssuer

        #region Configuration
        /// <summary>
        /// Registra un item
        /// </summary>
        /// <param name="active">Indica si el registro estará activo</param>
        /// <param name="configuration">Codigo de la Configuracion</param>
        /// <param name="description">Descripcion de la configuracion</param>
        /// <param name="idApplication">Id del Aplicativo</param>
        /// <param name="idConfiguration">Id de la Configuracion</param>
        /// <param name="isDefault">Indica si esta es la configuracion por defecto</param>
        /// <param name="registeredDate">Fecha de Registro</param>
        public  void usp_Configuration_Insert(bool active, string configuration, string description, int idApplication, out int idConfiguration, bool isDefault, System.DateTime registeredDate)
        {
            // Configuration inserts follow the same pattern as module and parameter inserts: input
            // values are bound first, then an Int output parameter receives the new row's id.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Configuration_Insert", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                // AddWithValue infers the SQL type from each .NET value, for example bool to bit
                // and string to nvarchar. A null string reference is not converted to DBNull here.
                oSqlCommand.Parameters.AddWithValue("@Active", active);
                oSqlCommand.Parameters.AddWithValue("@Configuration", configuration);
                oSqlCommand.Parameters.AddWithValue("@Description", description);
                oSqlCommand.Parameters.AddWithValue("@IdApplication", idApplication);
                oSqlCommand.Parameters.AddWithValue("@IsDefault", isDefault);
                // The typeof(int) object is only a placeholder value. The next two lines fix the
                // SQL type to Int and make the parameter output-only, so no input value is sent
                // for it.
                oSqlCommand.Parameters.AddWithValue("@IdConfiguration", typeof(int));
                oSqlCommand.Parameters["@IdConfiguration"].SqlDbType = SqlDbType.Int;
                // Direction must be Output, or the value the procedure assigns to @IdConfiguration
                // is never copied back into Parameters.
                oSqlCommand.Parameters["@IdConfiguration"].Direction = ParameterDirection.Output;
                oSqlCommand.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                // ExecuteNonQuery runs the procedure. Output parameter values become available
                // only after it completes.
                oSqlCommand.ExecuteNonQuery();
                // The generated id is unboxed from the output parameter. If the procedure leaves
                // it NULL the value is DBNull and the cast throws, so the out argument is never
                // assigned.
                idConfiguration = (int)oSqlCommand.Parameters["@IdConfiguration"].Value;
            }
        }

        /// <summary>
        /// Elimina un item
        /// </summary>
        /// <param name="idConfiguration">Id de la Configuracion</param>
        public  void usp_Configuration_Delete(int idConfiguration)
        {
            // Deletion is keyed only by the configuration id. Any effect on related rows is
            // decided inside the procedure.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Configuration_Delete", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@IdConfiguration", idConfiguration);
                // The number of affected rows is discarded, so deleting an id that does not exist
                // completes without error.
                oSqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Actualiza un item
        /// </summary>
        /// <param name="active">Indica si el registro estará activo</param>
        /// <param name="configuration">Codigo de la Configuracion</param>
        /// <param name="description">Descripcion de la configuracion</param>
        /// <param name="idApplication">Id del Aplicativo</param>
        /// <param name="idConfiguration">Id de la Configuracion</param>
        /// <param name="registeredDate">Fecha de Registro</param>
        public  void usp_Configuration_Update(bool active, string configuration, string description, int idApplication, int idConfiguration, System.DateTime registeredDate)
        {
            // Unlike the insert, this update sends no @IsDefault value. Only the six values bound
            // below reach the procedure.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Configuration_Update", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@Active", active);
                oSqlCommand.Parameters.AddWithValue("@Configuration", configuration);
                oSqlCommand.Parameters.AddWithValue("@Description", description);
                oSqlCommand.Parameters.AddWithValue("@IdApplication", idApplication);
                oSqlCommand.Parameters.AddWithValue("@IdConfiguration", idConfiguration);
                // RegisteredDate is sent as given, so callers pass the existing date if it should
                // stay unchanged.
                oSqlCommand.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                oSqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Consulta un item por el ID que se le pasa como parametro
        /// </summary>
        /// <param name="idApplication">Id del Aplicativo</param>
        public  DataSet usp_Configuration_SelectDS(int idApplication)
        {
            // The DataSet is built outside the using block so it stays valid after the connection
            // closes; a DataSet holds its rows in memory.
            DataSet oDataSet = new DataSet();
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Configuration_Select", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@IdApplication", idApplication);
                SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter();
                oSqlDataAdapter.SelectCommand = oSqlCommand;
                // Fill puts the result into a table named "Configuration". The name is needed
                // because the following lines look the table up by that name.
                oSqlDataAdapter.Fill(oDataSet, "Configuration");
                // Estado is a client-side column that exists only in the returned DataSet. It is
                // added after Fill, so the database never sees it.
                oDataSet.Tables["Configuration"].Columns.Add(new DataColumn("Estado", typeof(string))); // Nueva columna
                // Iterate through the elements of the collection.
                int i = 0;
                // The counter i advances in step with the foreach, so Rows[i] refers to the same
                // row as dr.
                foreach (DataRow dr in oDataSet.Tables["Configuration"].Rows)
                {
                    // Active is unboxed as bool, so a NULL Active throws InvalidCastException. For
                    // example, a row with Active = true gets Estado "Activa" and a row with false
                    // gets "Inactiva".
                    oDataSet.Tables["Configuration"].Rows[i]["Estado"] = ((bool)dr["Active"] == true) ? "Activa" : "Inactiva";
                    i++;
                }
            }
            // An empty result still returns a DataSet whose Configuration table has its columns,
            // including Estado, but no rows.
            return oDataSet;
        }

        /// <summary>
        /// Consulta todas la configuraciones que hay en el sistema
        /// </summary>
        public  ArrayList  usp_Configuration_Select()
        {
            // The result is an untyped ArrayList, so callers must cast each element to
            // TableConfigurationVO.
            ArrayList oData = new ArrayList();
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                // The same procedure as usp_Configuration_SelectDS is called here, but without an
                // @IdApplication parameter.
                SqlCommand oSqlCommand = new SqlCommand("usp_Configuration_Select", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                SqlDataReader oSqlDataReader = oSqlCommand.ExecuteReader();
                // The column ordinals are resolved once, before the loop, because the schema is
                // known as soon as ExecuteReader returns. Each lookup throws
                // IndexOutOfRangeException if the column is absent.
                int activeColumn = oSqlDataReader.GetOrdinal("Active");
                int configurationColumn = oSqlDataReader.GetOrdinal("Configuration");
                int descriptionColumn = oSqlDataReader.GetOrdinal("Description");
                int idApplicationColumn = oSqlDataReader.GetOrdinal("IdApplication");
                int idConfigurationColumn = oSqlDataReader.GetOrdinal("IdConfiguration");
                int registeredDateColumn = oSqlDataReader.GetOrdinal("RegisteredDate");
                // The loop reads every returned row. No filter is applied on the client side.
                while (oSqlDataReader.Read())
                {
                    TableConfigurationVO iParameter = new TableConfigurationVO();
                    iParameter.Active = oSqlDataReader.GetBoolean(activeColumn);
                    // The typed getters throw SqlNullValueException on NULL, so Configuration and
                    // Description must be non-null in every row.
                    iParameter.Configuration = oSqlDataReader.GetString(configurationColumn);
                    iParameter.Description = oSqlDataReader.GetString(descriptionColumn);
                    iParameter.IdApplication = oSqlDataReader.GetInt32(idApplicationColumn);
                    iParameter.IdConfiguration = oSqlDataReader.GetInt32(idConfigurationColumn);
                    iParameter.RegisteredDate = oSqlDataReader.GetDateTime(registeredDateColumn);
                    oData.Add (iParameter);
                }
                // Returning inside the using block still disposes the connection before control
                // reaches the caller.
                return oData;
            }
        }

        /// <summary>
        /// Consulta la Configuracion grabada por defecto
        /// </summary>
        /// <param name="idApplication">Id del Aplicativo</param>
        public TableConfigurationVO usp_ConfigurationDefault_Get(int idApplication )
        {
            // The lookup returns at most one configuration for the application.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_ConfigurationDefault_Select", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@IdApplication", idApplication);
                // The reader is opened with one @IdApplication input, and only the first row it
                // yields is used.
                SqlDataReader oSqlDataReader = oSqlCommand.ExecuteReader();
                // Only the first row is read. Any further rows the procedure returns are ignored.
                if (oSqlDataReader.Read())
                {
                    // The ordinals are looked up only after a row exists. This variant also reads
                    // IsDefault, which the list methods leave unset.
                    int activeColumn = oSqlDataReader.GetOrdinal("Active");
                    int configurationColumn = oSqlDataReader.GetOrdinal("Configuration");
                    int descriptionColumn = oSqlDataReader.GetOrdinal("Description");
                    int idApplicationColumn = oSqlDataReader.GetOrdinal("IdApplication");
                    int idConfigurationColumn = oSqlDataReader.GetOrdinal("IdConfiguration");
                    int registeredDateColumn = oSqlDataReader.GetOrdinal("RegisteredDate");
                    int isDefaultColumn = oSqlDataReader.GetOrdinal("IsDefault");
                    TableConfigurationVO iParameter = new TableConfigurationVO();
                    iParameter.Active = oSqlDataReader.GetBoolean(activeColumn);
                    iParameter.Configuration = oSqlDataReader.GetString(configurationColumn);
                    iParameter.Description = oSqlDataReader.GetString(descriptionColumn);
                    iParameter.IdApplication = oSqlDataReader.GetInt32(idApplicationColumn);
                    iParameter.IdConfiguration = oSqlDataReader.GetInt32(idConfigurationColumn);
                    iParameter.RegisteredDate = oSqlDataReader.GetDateTime(registeredDateColumn);
                    iParameter.IsDefault = oSqlDataReader.GetBoolean(isDefaultColumn);
                    return iParameter;
                }
                // Null means the procedure returned no row, so callers must check for null before
                // using the result.
                return null;
            }
        }

        /// <summary>
        /// Consulta una Configuracion por Codigo
        /// </summary>
        /// <param name="Configuration">Codigo de la Configuracion</param>
        public TableConfigurationVO usp_Configuration_GetByConfiguration(string Configuration)
        {
            // The configuration code alone is the key here. No application id is sent, so the
            // procedure decides what happens when two applications share a code.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Configuration_GetByConfiguration", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                // A null code becomes a parameter with a null value, and SqlClient does not send
                // it as DBNull.
                oSqlCommand.Parameters.AddWithValue("@Configuration", Configuration);
                SqlDataReader oSqlDataReader = oSqlCommand.ExecuteReader();
                // Only the first matching row is turned into a VO. IsDefault is not read, so it
                // keeps the default value of the VO.
                if (oSqlDataReader.Read())
                {
                    int activeColumn = oSqlDataReader.GetOrdinal("Active");
                    int configurationColumn = oSqlDataReader.GetOrdinal("Configuration");
                    int descriptionColumn = oSqlDataReader.GetOrdinal("Description");
                    int idApplicationColumn = oSqlDataReader.GetOrdinal("IdApplication");
                    int idConfigurationColumn = oSqlDataReader.GetOrdinal("IdConfiguration");
                    int registeredDateColumn = oSqlDataReader.GetOrdinal("RegisteredDate");
                    TableConfigurationVO iParameter = new TableConfigurationVO();
                    iParameter.Active = oSqlDataReader.GetBoolean(activeColumn);
                    iParameter.Configuration = oSqlDataReader.GetString(configurationColumn);
                    iParameter.Description = oSqlDataReader.GetString(descriptionColumn);
                    iParameter.IdApplication = oSqlDataReader.GetInt32(idApplicationColumn);
                    iParameter.IdConfiguration = oSqlDataReader.GetInt32(idConfigurationColumn);
                    iParameter.RegisteredDate = oSqlDataReader.GetDateTime(registeredDateColumn);
                    return iParameter;
                }
                // Null is returned when no configuration has that code.
                return null;
            }
        }

        /// <summary>
        /// Registra un item
        /// </summary>
        /// <param name="data">data contiene los datos a registrar en la base de datos</param>
        public TableConfigurationVO usp_Configuration_Insert(TableConfigurationVO data)
        {
            // This local receives the id that the primitive overload writes through its out
            // parameter.
            int idConfiguration;
            this.usp_Configuration_Insert(data.Active, data.Configuration, data.Description, data.IdApplication, out idConfiguration, data.IsDefault, data.RegisteredDate);
            // The generated id is written back into the caller's own object, and that same
            // instance is returned, so the caller's reference now carries the new key.
            data.IdConfiguration = idConfiguration;
            return data;
        }

        /// <summary>
        /// Elimina un item
        /// </summary>
        /// <param name="data">data contiene los datos a eliminar en la base de datos</param>
        public void  usp_Configuration_Delete(TableConfigurationVO data)
        {
            // Only IdConfiguration is used; the other properties of data are ignored.
            this.usp_Configuration_Delete(data.IdConfiguration);
        }

        /// <summary>
        /// Actualiza un item
        /// </summary>
        /// <param name="data">data contiene los datos a actualizar en la base de datos</param>
        public void  usp_Configuration_Update(TableConfigurationVO data)
        {
            // IsDefault on data is not forwarded because the primitive update has no parameter for
            // it.
            this.usp_Configuration_Update(data.Active, data.Configuration, data.Description, data.IdApplication, data.IdConfiguration, data.RegisteredDate);
        }

        /// <summary>
        /// Consulta la configuracion por defecto del aplicativo del item
        /// </summary>
        /// <param name="data">data contiene los datos a consultar en la base de datos</param>
        public TableConfigurationVO usp_Configuration_Get(TableConfigurationVO data)
        {
            // Despite taking a whole VO, this uses only data.IdApplication and returns that
            // application's default configuration, or null.
            return this.usp_ConfigurationDefault_Get(data.IdApplication);
        }
        #endregion Configuration

        #region Module
        /// <summary>
        /// Registra un item
        /// </summary>
        /// <param name="description">Descripcion del Modulo</param>
        /// <param name="idModule">Id del Modulo</param>
        /// <param name="module">Cosigo del Modulo</param>
        /// <param name="moduleClient">Codigo del Modulo que sera usado en aplicacion cliente</param>
        /// <param name="moduleServer">Codigo del Modulo en la aplicacion Servidor</param>
        /// <param name="active">Indica si el modulo estara activo</param>
        /// <param name="registeredDate">Fecha de Registro</param>
        public void  usp_Module_Insert(string description, out int idModule, string module, string moduleClient, string moduleServer, bool active, DateTime registeredDate)
        {
            // This inserts the module row only. A module is tied to a configuration through a
            // separate call to usp_ConfigurationModule_Insert, which needs the id this method
            // returns.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Module_Insert", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@Description", description);
                // As with the configuration insert, typeof(int) is a placeholder that the Int type
                // and Output direction below override.
                oSqlCommand.Parameters.AddWithValue("@IdModule", typeof(int));
                oSqlCommand.Parameters["@IdModule"].SqlDbType = SqlDbType.Int;
                oSqlCommand.Parameters["@IdModule"].Direction = ParameterDirection.Output;
                oSqlCommand.Parameters.AddWithValue("@Module", module);
                oSqlCommand.Parameters.AddWithValue("@ModuleClient", moduleClient);
                oSqlCommand.Parameters.AddWithValue("@ModuleServer", moduleServer);
                oSqlCommand.Parameters.AddWithValue("@Active", active);
                oSqlCommand.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                oSqlCommand.ExecuteNonQuery();
                // The id assigned by the procedure is read back after execution. A NULL output
                // throws on unboxing and leaves idModule unassigned.
                idModule = (int)oSqlCommand.Parameters["@IdModule"].Value;
            }
        }


        /// <summary>
        /// Registra un item
        /// </summary>
        /// <param name="idModule">Id del Modulo</param>
        /// <param name="idConfiguration">Id de la Configuracion</param>
        public void  usp_ConfigurationModule_Insert(int idModule, int idConfiguration)
        {
            // Both ids must already exist, so this call comes after the module and configuration
            // inserts that produce them.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_ConfigurationModule_Insert", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@IdModule", idModule);
                oSqlCommand.Parameters.AddWithValue("@IdConfiguration", idConfiguration);
                // The registration date is taken from the local clock of the application server at
                // call time, not supplied by the caller.
                oSqlCommand.Parameters.AddWithValue("@RegisteredDate", DateTime.Now);
                oSqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Elimina un item
        /// </summary>
        /// <param name="idModule">Id del Modulo</param>
        /// <param name="idConfiguration">Id de la Configuracion</param>
        public  void usp_Module_Delete(int idModule, int idConfiguration)
        {
            // Both keys are sent to usp_ConfigurationModule_Delete, the counterpart of
            // usp_ConfigurationModule_Insert, so this targets the module and configuration pair
            // rather than the module by id alone.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_ConfigurationModule_Delete", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@IdModule", idModule);
                oSqlCommand.Parameters.AddWithValue("@IdConfiguration", idConfiguration);
                oSqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Actualiza un item
        /// </summary>
        /// <param name="description">Descripcion del Modulo</param>
        /// <param name="idModule">Id del Modulo</param>
        /// <param name="module">Codigo del Modulo</param>
        /// <param name="moduleClient">Cosigo del Modulo de Aplicacion Cliente</param>
        /// <param name="moduleServer">Codigo del modulo en aplicacion Servidor</param>
        /// <param name="active">Indica si el modulo estara activo</param>
        /// <param name="registeredDate">Fecha de Registro</param>
        public  void usp_Module_Update(string description, int idModule, string module, string moduleClient, string moduleServer, bool active, DateTime registeredDate)
        {
            // Every column is sent on update, so callers load the current values first and change
            // only what should differ.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Module_Update", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@Description", description);
                oSqlCommand.Parameters.AddWithValue("@IdModule", idModule);
                oSqlCommand.Parameters.AddWithValue("@Module", module);
                oSqlCommand.Parameters.AddWithValue("@ModuleClient", moduleClient);
                oSqlCommand.Parameters.AddWithValue("@ModuleServer", moduleServer);
                oSqlCommand.Parameters.AddWithValue("@Active", active);
                oSqlCommand.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                // The affected row count is ignored, so an unknown idModule completes without
                // error.
                oSqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Consulta un item por el ID que se le pasa como parametro
        /// </summary>
        /// <param name="idApplication">Id del Aplicativo</param>
        public  DataSet usp_Module_SelectDS(int idApplication)
        {
            // The DataSet outlives the connection because Fill copies all rows into memory before
            // the using block closes.
            DataSet oDataSet = new DataSet();
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Module_Select", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure; 
                oSqlCommand.Parameters.AddWithValue("@IdApplication", idApplication);
                SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter();
                oSqlDataAdapter.SelectCommand = oSqlCommand;
                // Without a table name, Fill uses the adapter's default name "Table" for the first
                // result set.
                oSqlDataAdapter.Fill(oDataSet);
            }
            return oDataSet;
        }

        /// <summary>
        /// Consulta un conjunto de modulos, por el codigo de configuracion
        /// </summary>
        /// <param name="Configuration">Codigo de configuracion</param>
        /// <param name="idApplication">Id del Aplicativo</param>
        public DataSet usp_Module_SelectByConfig(string Configuration, int idApplication)
        {
            // Modules are filtered by both the configuration code and the application id, because
            // the same code may not be unique across applications.
            DataSet oDataSet = new DataSet();
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Module_SelectByConfig", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@Configuration", Configuration);
                oSqlCommand.Parameters.AddWithValue("@IdApplication", idApplication);
                SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter();
                oSqlDataAdapter.SelectCommand = oSqlCommand;
                // The table is named "Module" so the next lines can find it by name.
                oSqlDataAdapter.Fill(oDataSet, "Module");
                // Estado is added only in memory and holds display text derived from Active.
                oDataSet.Tables["Module"].Columns.Add(new DataColumn("Estado", typeof(string))); // Nueva columna
                // Iterate through the elements of the collection.
                int i = 0;
                foreach (DataRow dr in oDataSet.Tables["Module"].Rows)
                {
                    // For example, Active = false gives "Inactivo". These masculine forms differ
                    // from the "Activa"/"Inactiva" used for configurations. A NULL Active throws
                    // on the bool cast.
                    oDataSet.Tables["Module"].Rows[i]["Estado"] = ((bool)dr["Active"] == true) ? "Activo" : "Inactivo";
                    i++;
                }
            }
            return oDataSet;
        }

        /// <summary>
        /// Consulta todos los modulos que hay
        /// </summary>
        public  ArrayList  usp_Module_Select()
        {
            // The caller gets an ArrayList of TableModuleVO and must cast each element.
            ArrayList  oData = new ArrayList();
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                // This runs usp_Module_Select without the @IdApplication that usp_Module_SelectDS
                // sends.
                SqlCommand oSqlCommand = new SqlCommand("usp_Module_Select", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                SqlDataReader oSqlDataReader = oSqlCommand.ExecuteReader();
                // Each ordinal is resolved once before reading. The result must include
                // IdConfiguration, or GetOrdinal throws.
                int descriptionColumn = oSqlDataReader.GetOrdinal("Description");
                int idConfigurationColumn = oSqlDataReader.GetOrdinal("IdConfiguration");
                int idModuleColumn = oSqlDataReader.GetOrdinal("IdModule");
                int moduleColumn = oSqlDataReader.GetOrdinal("Module");
                int registeredDateColumn = oSqlDataReader.GetOrdinal("RegisteredDate");
                // ModuleClient, ModuleServer and Active are not read here, so they keep their
                // default values in each VO.
                while (oSqlDataReader.Read())
                {
                    TableModuleVO iParameter = new TableModuleVO();
                    iParameter.Description = oSqlDataReader.GetString(descriptionColumn);
                    iParameter.IdConfiguration = oSqlDataReader.GetInt32(idConfigurationColumn);
                    iParameter.IdModule = oSqlDataReader.GetInt32(idModuleColumn);
                    iParameter.Module = oSqlDataReader.GetString(moduleColumn);
                    iParameter.RegisteredDate = oSqlDataReader.GetDateTime(registeredDateColumn);
                    oData.Add(iParameter);
                }
            }
            // An empty result yields an empty ArrayList rather than null.
            return oData;
        }

        /// <summary>
        /// Consulta un modulo por el Codigo del Modulo
        /// </summary>
        /// <param name="Module">Codigo del Modulo</param>
        /// <param name="IdApplication">Id del Aplicativo</param>
        public TableModuleVO usp_Module_GetByModule(string Module, int IdApplication)
        {
            // The module code is looked up within one application, using both @Module and
            // @IdApplication.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Module_GetByModule", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@Module", Module);
                oSqlCommand.Parameters.AddWithValue("@IdApplication", IdApplication);
                SqlDataReader oSqlDataReader = oSqlCommand.ExecuteReader();
                // Only the first row matters; when no row comes back the method returns null.
                if (oSqlDataReader.Read())
                {
                    int idModuleColumn = oSqlDataReader.GetOrdinal("IdModule");
                    int moduleColumn = oSqlDataReader.GetOrdinal("Module");
                    TableModuleVO iParameter = new TableModuleVO();
                    // Only IdModule and Module are filled, so the other properties of the returned
                    // VO keep their defaults.
                    iParameter.IdModule = oSqlDataReader.GetInt32(idModuleColumn);
                    iParameter.Module = oSqlDataReader.GetString(moduleColumn);
                    return iParameter;
                }
                // Null signals that no module with that code exists for the application.
                return null;
            }
        }

        /// <summary>
        /// Consulta un modulo por el Id que se le pasa como parametro
        /// </summary>
        /// <param name="idModule">Id del Modulo</param>
        public TableModuleVO usp_Module_Get(int idModule )
        {
            // This looks up a module by its numeric key and fills Description, IdModule, Module
            // and RegisteredDate.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Module_Get", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@IdModule", idModule);
                SqlDataReader oSqlDataReader = oSqlCommand.ExecuteReader();
                // The ordinals are read after the first Read, so they are resolved only when a row
                // exists.
                if (oSqlDataReader.Read())
                {
                    int descriptionColumn = oSqlDataReader.GetOrdinal("Description");
                    int idModuleColumn = oSqlDataReader.GetOrdinal("IdModule");
                    int moduleColumn = oSqlDataReader.GetOrdinal("Module");
                    int registeredDateColumn = oSqlDataReader.GetOrdinal("RegisteredDate");
                    TableModuleVO iParameter = new TableModuleVO();
                    iParameter.Description = oSqlDataReader.GetString(descriptionColumn);
                    iParameter.IdModule = oSqlDataReader.GetInt32(idModuleColumn);
                    iParameter.Module = oSqlDataReader.GetString(moduleColumn);
                    iParameter.RegisteredDate = oSqlDataReader.GetDateTime(registeredDateColumn);
                    return iParameter;
                }
                // Null means no module has that id.
                return null;
            }
        }

        /// <summary>
        /// Registra un item
        /// </summary>
        /// <param name="data">data contiene los datos a registrar en la base de datos</param>
        public TableModuleVO usp_Module_Insert(TableModuleVO data)
        {
            // The id written by the primitive insert lands here and is then copied into data.
            int idModule;
            this.usp_Module_Insert(data.Description, out idModule, data.Module, data.ModuleClient, data.ModuleServer, data.Active, data.RegisteredDate);
            // The caller's object is updated in place with the generated key and returned, so no
            // new instance is created.
            data.IdModule = idModule;
            return data;
        }

        /// <summary>
        /// Elimina un item
        /// </summary>
        /// <param name="data">data contiene los datos a eliminar en la base de datos</param>
        public void  usp_Module_Delete(TableModuleVO data)
        {
            // This forwards both ids, so data.IdConfiguration must be set. With it left at 0, the
            // delete targets configuration 0.
            this.usp_Module_Delete(data.IdModule, data.IdConfiguration);
        }

        /// <summary>
        /// Actualiza un item
        /// </summary>
        /// <param name="data">data contiene los datos a actualizar en la base de datos</param>
        public void  usp_Module_Update(TableModuleVO data)
        {
            // IdConfiguration is not part of the update, so changing it on data does not move the
            // module to another configuration.
            this.usp_Module_Update(data.Description, data.IdModule, data.Module, data.ModuleClient, data.ModuleServer, data.Active, data.RegisteredDate);
        }

        /// <summary>
        /// Consulta un item
        /// </summary>
        /// <param name="data">data contiene los datos a consultar en la base de datos</param>
        public TableModuleVO usp_Module_Get(TableModuleVO data)
        {
            // Only data.IdModule is used; the result is a new VO from the database, or null.
            return this.usp_Module_Get(data.IdModule);
        }
        #endregion Module

        #region Parameter
        /// <summary>
        /// Registra un item
        /// </summary>
        /// <param name="active">Indica si el Parametro estara activo</param>
        /// <param name="description">Descripcion del Parametro</param>
        /// <param name="idParameter">Id del Parametro</param>
        /// <param name="isDefault">Indica si el Parametro es por defecto</param>
        /// <param name="parameter">Codigo del Parametro</param>
        /// <param name="registeredDate">Fecha de Registro</param>
        /// <param name="value">Valor del Parametro</param>
        public void  usp_Parameter_Insert(bool active, string description, out int idParameter, bool isDefault, string parameter, DateTime registeredDate, string value)
        {
            // Parameter inserts use the same output-id pattern as configurations and modules.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Parameter_Insert", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@Active", active);
                oSqlCommand.Parameters.AddWithValue("@Description", description);
                // The placeholder typeof(int) is never sent, because the next lines make
                // @IdParameter an Int output parameter.
                oSqlCommand.Parameters.AddWithValue("@IdParameter", typeof(int));
                oSqlCommand.Parameters["@IdParameter"].SqlDbType = SqlDbType.Int;
                oSqlCommand.Parameters["@IdParameter"].Direction = ParameterDirection.Output;
                oSqlCommand.Parameters.AddWithValue("@IsDefault", isDefault);
                oSqlCommand.Parameters.AddWithValue("@Parameter", parameter);
                oSqlCommand.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                // A null value string is not converted to DBNull here, so the procedure's handling
                // of a missing @Value applies.
                oSqlCommand.Parameters.AddWithValue("@Value", value);
                oSqlCommand.ExecuteNonQuery();
                // After execution the new id is unboxed from the output parameter; a NULL result
                // throws and leaves idParameter unassigned.
                idParameter = (int)oSqlCommand.Parameters["@IdParameter"].Value;
            }
        }

        /// <summary>
        /// Elimina un item
        /// </summary>
        /// <param name="idParameter">Id del Parametro</param>
        public void  usp_Parameter_Delete(int idParameter)
        {
            // Deletion is keyed only on the parameter id, and the affected row count is not
            // checked.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Parameter_Delete", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@IdParameter", idParameter);
                oSqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Actualiza un item
        /// </summary>
        /// <param name="active">Indica si el Parametro estara activo</param>
        /// <param name="description">Descripcion del Parametro</param>
        /// <param name="idParameter">Id del Parametro</param>
        /// <param name="isDefault">Indica si el Parametro es por defecto</param>
        /// <param name="parameter">Codigo del Parametro</param>
        /// <param name="registeredDate">Fecha de Registro</param>
        /// <param name="value">Valor del Parametro</param>
        public void  usp_Parameter_Update(bool active, string description, int idParameter, bool isDefault, string parameter, DateTime registeredDate, string value)
        {
            // Every column of the parameter is overwritten with the values given, including
            // RegisteredDate.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Parameter_Update", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@Active", active);
                oSqlCommand.Parameters.AddWithValue("@Description", description);
                oSqlCommand.Parameters.AddWithValue("@IdParameter", idParameter);
                oSqlCommand.Parameters.AddWithValue("@IsDefault", isDefault);
                oSqlCommand.Parameters.AddWithValue("@Parameter", parameter);
                oSqlCommand.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                oSqlCommand.Parameters.AddWithValue("@Value", value);
                oSqlCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Consulta todos los parametros
        /// </summary>
        public DataSet usp_Parameter_SelectDS()
        {
            // This fills an untyped DataSet with every row that usp_Parameter_Select returns; no
            // parameters are sent.
            DataSet oDataSet = new DataSet();
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Parameter_Select", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure; 
                SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter();
                oSqlDataAdapter.SelectCommand = oSqlCommand;
                // The single result set lands in a table named "Table", the adapter's default, and
                // no Estado column is added.
                oSqlDataAdapter.Fill(oDataSet);
            }
            return oDataSet;
        }

        /// <summary>
        /// Consulta todos los parametros
        /// </summary>
        public DataSet usp_ParameterDefault_Select()
        {
            // This fills a DataSet in the same way as usp_Parameter_SelectDS, running
            // usp_Parameter_Select with no parameters.
            DataSet oDataSet = new DataSet();
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Parameter_Select", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter();
                oSqlDataAdapter.SelectCommand = oSqlCommand;
                oSqlDataAdapter.Fill(oDataSet);
            }
            return oDataSet;
        }

        /// <summary>
        /// Consulta todos los parametros que hay en el sistema
        /// </summary>
        public ArrayList usp_Parameter_Select()
        {
            // The ArrayList holds TableParameterVO instances that callers must cast.
            ArrayList oData = new ArrayList();
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Parameter_Select", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                SqlDataReader oSqlDataReader = oSqlCommand.ExecuteReader();
                // All seven ordinals are resolved before the loop, and a missing column throws
                // before any row is read.
                int activeColumn = oSqlDataReader.GetOrdinal("Active");
                int descriptionColumn = oSqlDataReader.GetOrdinal("Description");
                int idParameterColumn = oSqlDataReader.GetOrdinal("IdParameter");
                int IsFolderColumn = oSqlDataReader.GetOrdinal("IsFolder");
                int parameterColumn = oSqlDataReader.GetOrdinal("Parameter");
                int registeredDateColumn = oSqlDataReader.GetOrdinal("RegisteredDate");
                int valueColumn = oSqlDataReader.GetOrdinal("Value");
                // Every returned row becomes one VO. GetString and GetBoolean throw
                // SqlNullValueException if any of these columns is NULL.
                while (oSqlDataReader.Read())
                {
                    TableParameterVO iData = new TableParameterVO();
                    iData.Active = oSqlDataReader.GetBoolean(activeColumn);
                    iData.Description = oSqlDataReader.GetString(descriptionColumn);
                    iData.IdParameter = oSqlDataReader.GetInt32(idParameterColumn);
                    iData.IsDefault = oSqlDataReader.GetBoolean(IsFolderColumn);
                    iData.Parameter = oSqlDataReader.GetString(parameterColumn);
                    iData.RegisteredDate = oSqlDataReader.GetDateTime(registeredDateColumn);
                    iData.Value = oSqlDataReader.GetString(valueColumn);
                    oData.Add(iData);
                }
            }
            // The list is returned after the connection is disposed. When nothing matches it is
            // empty.
            return oData;
        }

        /// <summary>
        /// Consulta un item por el ID que se le pasa como parametro
        /// </summary>
        /// <param name="idParameter">Id del Parametro</param>
        public TableParameterVO usp_Parameter_Get(int idParameter)
        {
            // This fetches one parameter by key and reads IsDefault from its own column.
            using (SqlConnection oSqlConnection = new SqlConnection(this._connectionString))
            {
                oSqlConnection.Open();
                SqlCommand oSqlCommand = new SqlCommand("usp_Parameter_Get", oSqlConnection);
                oSqlCommand.CommandType = CommandType.StoredProcedure;
                oSqlCommand.Parameters.AddWithValue("@IdParameter", idParameter);
                SqlDataReader oSqlDataReader = oSqlCommand.ExecuteReader();
                // Only the first row is mapped; more rows would be ignored.
                if (oSqlDataReader.Read())
                {
                    int activeColumn = oSqlDataReader.GetOrdinal("Active");
                    int descriptionColumn = oSqlDataReader.GetOrdinal("Description");
                    int idParameterColumn = oSqlDataReader.GetOrdinal("IdParameter");
                    int IsDefaultColumn = oSqlDataReader.GetOrdinal("IsDefault");
                    int parameterColumn = oSqlDataReader.GetOrdinal("Parameter");
                    int registeredDateColumn = oSqlDataReader.GetOrdinal("RegisteredDate");
                    int valueColumn = oSqlDataReader.GetOrdinal("Value");
                    TableParameterVO iParameter = new TableParameterVO();
                    iParameter.Active = oSqlDataReader.GetBoolean(activeColumn);
                    iParameter.Description = oSqlDataReader.GetString(descriptionColumn);
                    iParameter.IdParameter = oSqlDataReader.GetInt32(idParameterColumn);
                    iParameter.IsDefault = oSqlDataReader.GetBoolean(IsDefaultColumn);
                    iParameter.Parameter = oSqlDataReader.GetString(parameterColumn);
                    iParameter.RegisteredDate = oSqlDataReader.GetDateTime(registeredDateColumn);
                    iParameter.Value = oSqlDataReader.GetString(valueColumn);
                    return iParameter;
                }
                // Null tells the caller that no parameter has that id.
                return null;
            }
        }

        /// <summary>
        /// Registra un item
        /// </summary>
        /// <param name="data">data contiene los datos a registrar en la base de datos</param>
        public TableConfigParameterVO usp_Parameter_Insert(TableConfigParameterVO data)
        {
            // This receives the id produced by the primitive insert, which is then stored back on
            // data.
            int idParameter;
            this.usp_Parameter_Insert(data.Active, data.Description, out idParameter, data.IsFolder, data.Parameter, data.RegisteredDate, data.Value);
            // The same instance is returned with its new IdParameter set, so the caller's
            // reference now holds the key.
            data.IdParameter = idParameter;
            return data;
        }

        /// <summary>
        /// Elimina un item
        /// </summary>
        /// <param name="data">data contiene los datos a eliminar en la base de datos</param>
        public void  usp_Parameter_Delete(TableParameterVO data)
        {
            // Only IdParameter is used from data.
            this.usp_Parameter_Delete(data.IdParameter);
        }

        /// <summary>
        /// Actualiza un item
        /// </summary>
        /// <param name="data">data contiene los datos a actualizar en la base de datos</param>
        public void  usp_Parameter_Update(TableConfigParameterVO data)
        {
            this.usp_Parameter_Update(data.Active, data.Description, data.IdParameter, data.IsFolder, data.Parameter, data.RegisteredDate, data.Value);
        }

        /// <summary>
        /// Consulta un item
        /// </summary>
        /// <param name="data">data contiene los datos a consultar en la base de datos</param>
        public TableParameterVO usp_Parameter_Get(TableParameterVO data)
        {
            // This delegates to the id overload, returning a freshly read VO or null, never the
            // object passed in.
            return this.usp_Parameter_Get(data.IdParameter);
        }
        #endregion Parameter
    }

}
