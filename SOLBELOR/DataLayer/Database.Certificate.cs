/*
 * Reads and writes certificates, login-to-certificate links, certificate issuers and
 * application-to-issuer links by calling stored procedures through ADO.NET. It turns the results
 * into value objects, lists or DataSets. Every method opens its own SqlConnection from the shared
 * _connectionString, runs a single procedure, and lets the using block close the connection on
 * return or exception. The only state the methods share is that connection string, so calls can
 * come in any order. Overloads that take a value object only unpack its fields and forward them to
 * the scalar overloads. Single-row getters return null when the procedure yields no row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using SOLBELOR.CommonLibrary;
using System.Collections;
using SOLBELOR.DataLayer.NewSolbelor;
using System.Data;

namespace SOLBELOR.DataLayer
{
    public partial class Database : SingletonGeneric<Database>
    {
        #region cpCertificate
        /// <summary>
        /// Obtiene y devuelve un Array de todos los elementos de la tabla cpCertificate
        /// </summary>
        /// <returns></returns>
        public ArrayList usp_Certificate_Select()
        {
            // Returned empty if the procedure yields no rows; the ArrayList holds
            // TableCertificateVO objects, so callers must cast each element.
            ArrayList returnList = new ArrayList();
            // A fresh connection per call; disposing it at the end of the block also closes the
            // reader opened on it, even if a getter throws midway.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Certificate_Select", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataReader dr = cmd.ExecuteReader();
                // Ordinals are resolved once before the loop, which works because the reader
                // already knows the result schema; a missing or renamed column throws
                // IndexOutOfRangeException here, before any row is read.
                int Active = dr.GetOrdinal("Active");
                int IdCertificate = dr.GetOrdinal("IdCertificate");
                int IdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");
                int CertificateSerialNumber = dr.GetOrdinal(
                   "CertificateSerialNumber");
                int LastCheck = dr.GetOrdinal("LastCheck");
                int PublicKey = dr.GetOrdinal("PublicKey");
                int ValidFrom = dr.GetOrdinal("ValidFrom");
                int ValidUntil = dr.GetOrdinal("ValidUntil");
                // Each Read advances one row, so a result of three rows yields three objects in
                // the order the procedure returns them.
                while (dr.Read())
                {
                    TableCertificateVO fila = new TableCertificateVO();
                    // The typed getters throw SqlNullValueException on a database NULL, so every
                    // column mapped here must be non-null in the procedure's result.
                    fila.Active = dr.GetBoolean(Active);
                    fila.IdCertificate = dr.GetInt32(IdCertificate);
                    fila.IdCertificateIssuer = dr.GetInt32(IdCertificateIssuer);
                    fila.CertificateSerialNumber = dr.GetString(
                       CertificateSerialNumber);
                    fila.LastCheck = dr.GetDateTime(LastCheck);
                    fila.PublicKey = dr.GetString(PublicKey);
                    fila.ValidFrom = dr.GetDateTime(ValidFrom);
                    // Revoked is not read in this method, unlike the two single-row lookups below,
                    // so list entries carry no value taken from the database for it.
                    fila.ValidUntil = dr.GetDateTime(ValidUntil);
                    returnList.Add(fila);
                }
            }
            return returnList;
        }
        /// <summary>
        /// Obtiene y devuelve los atributos de la tabla cpCertificate basado en un 
        /// where por parametro
        /// </summary>
        /// <param name="IdCertificate"></param>
        /// <returns></returns>
        public TableCertificateVO usp_Certificate_Get(int IdCertificate)
        {
            // Looks up one certificate by its numeric id; the connection is disposed when the
            // block is left, including through the return inside it.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Certificate_Get", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // AddWithValue infers the SQL type from the argument, here an int.
                cmd.Parameters.AddWithValue("@IdCertificate", IdCertificate);
                SqlDataReader dr = cmd.ExecuteReader();
                // Only the first row is read; any further rows are ignored, and an empty result
                // falls through to the null return.
                if (dr.Read())
                {
                    // The ordinals are resolved after Read here; since at most one row is
                    // consumed, the lookup cost is the same as doing it before.
                    int Active = dr.GetOrdinal("Active");
                    int IdCertificatee = dr.GetOrdinal("IdCertificate");
                    int IdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");
                    int CertificateSerialNumber = dr.GetOrdinal(
                       "CertificateSerialNumber");
                    int LastCheck = dr.GetOrdinal("LastCheck");
                    int PublicKey = dr.GetOrdinal("PublicKey");
                    int ValidFrom = dr.GetOrdinal("ValidFrom");
                    int ValidUntil = dr.GetOrdinal("ValidUntil");
                    // This procedure's result must include a Revoked column, which the list method
                    // does not ask for.
                    int Revoked = dr.GetOrdinal("Revoked");

                    TableCertificateVO fila = new TableCertificateVO();
                    fila.Active = dr.GetBoolean(Active);
                    fila.IdCertificate = dr.GetInt32(IdCertificatee);
                    fila.IdCertificateIssuer = dr.GetInt32(IdCertificateIssuer);
                    fila.CertificateSerialNumber = dr.GetString(
                       CertificateSerialNumber);
                    fila.LastCheck = dr.GetDateTime(LastCheck);
                    fila.PublicKey = dr.GetString(PublicKey);
                    fila.ValidFrom = dr.GetDateTime(ValidFrom);
                    fila.ValidUntil = dr.GetDateTime(ValidUntil);
                    fila.Revoked = dr.GetBoolean(Revoked);
                    // The returned object holds plain values copied out of the reader, so it stays
                    // usable after the connection is disposed on leaving the block.
                    return fila;
                }
            }
            // Reached only when no row matched the id, so callers must check for null before using
            // the result.
            return null;
        }

        /// <summary>
        /// Same mapping as the id lookup, but the row is found by serial number through a different
        /// procedure; a missing match also returns null.
        /// </summary>
        public TableCertificateVO usp_Certificate_Get(string CertificateSerialNumber)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Certificate_SelectByCertificateSerialNumber", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The serial number is sent exactly as given; this method does no trimming or case
                // change, so any matching rule belongs to the procedure.
                cmd.Parameters.AddWithValue("@CertificateSerialNumber", CertificateSerialNumber);
                SqlDataReader dr = cmd.ExecuteReader();
                // The first matching row wins if more than one certificate shares the serial
                // number.
                if (dr.Read())
                {
                    int Active = dr.GetOrdinal("Active");
                    int IdCertificatee = dr.GetOrdinal("IdCertificate");
                    int IdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");
                    int certid = dr.GetOrdinal("CertificateSerialNumber");
                    int LastCheck = dr.GetOrdinal("LastCheck");
                    int PublicKey = dr.GetOrdinal("PublicKey");
                    int ValidFrom = dr.GetOrdinal("ValidFrom");
                    int ValidUntil = dr.GetOrdinal("ValidUntil");
                    int Revoked = dr.GetOrdinal("Revoked");

                    TableCertificateVO fila = new TableCertificateVO();
                    fila.Active = dr.GetBoolean(Active);
                    fila.IdCertificate = dr.GetInt32(IdCertificatee);
                    fila.IdCertificateIssuer = dr.GetInt32(IdCertificateIssuer);
                    fila.CertificateSerialNumber = dr.GetString(
                       certid);
                    fila.LastCheck = dr.GetDateTime(LastCheck);
                    fila.PublicKey = dr.GetString(PublicKey);
                    fila.ValidFrom = dr.GetDateTime(ValidFrom);
                    fila.ValidUntil = dr.GetDateTime(ValidUntil);
                    fila.Revoked = dr.GetBoolean(Revoked);
                    return fila;
                }
            }
            // No certificate with that serial number, so null is returned.
            return null;
        }


        /// <summary>
        /// Registra un elemento en la tabla cpCertificate
        /// </summary>
        public TableCertificateVO usp_Certificate_Insert(TableCertificateVO data)
        {
            int IdCertificate = 0;
            // The object's fields go positionally to the nine-argument overload; DateTime.Now
            // fills the eighth position, so that value comes from this machine's local clock at
            // call time rather than from data.
            usp_Certificate_Insert(
               data.Active, data.IdCertificateIssuer, data.CertificateSerialNumber,
               data.LastCheck, data.PublicKey, data.ValidFrom,
               data.ValidUntil, DateTime.Now, data.Revoked);
            data.IdCertificate = IdCertificate;
            return data;
        }
        /// <summary>
        /// Elimina un elemento en la tabla cpCertificate
        /// </summary>
        public void usp_Certificate_Delete(TableCertificateVO data)
        {
            // Only the key is taken from the object; every other field is ignored.
            usp_Certificate_Delete(data.IdCertificate);
        }
        /// <summary>
        /// Actualizar un elemento en la tabla cpCertificate
        /// </summary>
        public void usp_Certificate_Update(TableCertificateVO data)
        {
            // Eight values are forwarded, and Revoked is not among them.
            usp_Certificate_Update(
               data.Active, data.IdCertificate, data.IdCertificateIssuer,
               data.CertificateSerialNumber, data.LastCheck, data.PublicKey,
               data.ValidFrom, data.ValidUntil);
        }
        /// <summary>
        /// Obtiene y devuelve los atributos de la tabla cpCertificate basado en un 
        /// Where por parametro
        /// </summary>
        public TableCertificateVO usp_Certificate_Get(TableCertificateVO data)
        {
            // Only IdCertificate is used; the argument is not modified, and a separate object (or
            // null) is returned.
            return usp_Certificate_Get(data.IdCertificate);
        }
        #endregion

        #region cpLoginCertificate
        /// <summary>
        /// Registra un elemento en la tabla cpLoginCertificate
        /// </summary>
        public void usp_LoginCertificate_Insert(
           int IdCertificate, int IdLogin, bool Active, DateTime RegisteredDate)
        {
            // Each link operation runs on its own connection with no surrounding transaction, so
            // an insert here and a later certificate change are committed independently.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginCertificate_Insert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdCertificate", IdCertificate);
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.Parameters.AddWithValue("@Active", Active);
                cmd.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);
                // The affected-row count returned by ExecuteNonQuery is discarded, so a call that
                // changes nothing raises no error here.
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Elimina un elemento en la tabla cpLoginCertificate
        /// </summary>
        public void usp_LoginCertificate_Delete(int IdLogin)
        {
            // Only the login id is sent, with no certificate id, so the procedure alone decides
            // which links that login loses.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginCertificate_Delete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Actualizar un elemento en la tabla cpLoginCertificate
        /// </summary>
        public void usp_LoginCertificate_Update(
           int IdCertificate, int IdLogin)
        {
            // Sends both ids; which rows change and how is decided entirely by the procedure.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(
                   "usp_LoginCertificate_Update", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdCertificate",
                  IdCertificate);
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Obtiene y devuelve todos los elementos de la tabla cpLoginCertificate en un 
        /// dataset
        /// </summary>
        /// <returns></returns>
        public DataSet usp_LoginCertificate_SelectDS()
        {
            // Returns every link row as the procedure shapes it, with no column mapping done here.
            DataSet datos = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginCertificate_Select", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                // Fill without a table name stores the result in a table named "Table"; the
                // connection is already open, so Fill leaves it open until the using block ends.
                sda.Fill(datos);
            }
            return datos;
        }
        /// <summary>
        /// Obtiene y devuelve un Array de todos los elementos de la tabla cpLoginCertificate
        /// </summary>
        /// <returns></returns>
        public ArrayList usp_LoginCertificate_Select()
        {
            // The elements are TableLoginCertificateVO objects and must be cast by callers.
            ArrayList returnList = new ArrayList();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginCertificate_Select", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataReader dr = cmd.ExecuteReader();
                // Only the two ids are read from each row; any other columns the procedure returns
                // are ignored.
                int IdCertificate = dr.GetOrdinal("IdCertificate");
                int IdLogin = dr.GetOrdinal("IdLogin");
                while (dr.Read())
                {
                    // Fields other than the two ids are left unassigned on each list entry.
                    TableLoginCertificateVO fila = new TableLoginCertificateVO();
                    fila.IdCertificate = dr.GetInt32(IdCertificate);
                    fila.IdLogin = dr.GetInt32(IdLogin);
                    returnList.Add(fila);
                }
            }
            return returnList;
        }
        /// <summary>
        /// Obtiene y devuelve los atributos de la tabla cpLoginCertificate basado en un 
        /// where por parametro
        /// </summary>
        public TableLoginCertificateVO usp_LoginCertificate_Get(int IdLogin)
        {
            // Looks up a link by login id; the result is null if the login has none.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_LoginCertificate_Get", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdLogin", IdLogin);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // This procedure's result must also carry IdCertificateIssuer, which the list
                    // method does not read.
                    int IdCertificate = dr.GetOrdinal("IdCertificate");
                    int IdLoginn = dr.GetOrdinal("IdLogin");
                    int IdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");

                    TableLoginCertificateVO fila = new TableLoginCertificateVO();
                    fila.IdCertificate = dr.GetInt32(IdCertificate);
                    fila.IdLogin = dr.GetInt32(IdLoginn);
                    fila.IdCertificateIssuer = dr.GetInt32(IdCertificateIssuer);
                    return fila;
                }
            }
            // No link row for that login.
            return null;
        }
        /// <summary>
        /// Registra un elemento en la tabla cpLoginCertificate
        /// </summary>
        public TableLoginCertificateVO usp_LoginCertificate_Insert(
           TableLoginCertificateVO data)
        {
            // The same instance is returned unchanged; no generated key is read back from the
            // insert.
            usp_LoginCertificate_Insert(
               data.IdCertificate, data.IdLogin, data.Active, data.RegisteredDate);
            return data;
        }
        /// <summary>
        /// Elimina un elemento en la tabla cpLoginCertificate
        /// </summary>
        public void usp_LoginCertificate_Delete(TableLoginCertificateVO data)
        {
            // Deletes by the object's IdLogin alone; IdCertificate is not sent.
            usp_LoginCertificate_Delete(data.IdLogin);
        }
        /// <summary>
        /// Actualizar un elemento en la tabla cpLoginCertificate
        /// </summary>
        public void usp_LoginCertificate_Update(TableLoginCertificateVO data)
        {
            // Forwards the two ids in the order the scalar overload expects: certificate first,
            // then login.
            usp_LoginCertificate_Update(
               data.IdCertificate, data.IdLogin);
        }
        /// <summary>
        /// Obtiene y devuelve los atributos de la tabla cpLoginCertificate basado en un 
        /// Where por parametro
        /// </summary>
        public TableLoginCertificateVO usp_LoginCertificate_Get(
           TableLoginCertificateVO data)
        {
            // Only IdLogin is used to find the row.
            return usp_LoginCertificate_Get(data.IdLogin);
        }
        #endregion

        #region cpCertificateIssuer
        /// <summary>
        /// Registra un elemento en la tabla cpCertificateIssuer
        /// </summary>
        public void usp_CertificateIssuer_Insert(bool active, string certificateIssuer, string description, out int idCertificateIssuer, DateTime registeredDate, string url)
        {
            // Inserts an issuer and returns the id the procedure assigns through an output
            // parameter.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_CertificateIssuer_Insert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@CertificateIssuer", certificateIssuer);
                cmd.Parameters.AddWithValue("@Description", description);
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", typeof(Int32));
                cmd.Parameters["@IdcertificateIssuer"].SqlDbType = System.Data.SqlDbType.Int;
                // Marking the parameter as Output lets the procedure's assigned id be read back
                // after execution, and SqlDbType.Int fixes its SQL type.
                cmd.Parameters["@IdCertificateIssuer"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                cmd.Parameters.AddWithValue("Url", url);
                cmd.ExecuteNonQuery();
                // Output values are filled in only after ExecuteNonQuery returns; unboxing to int
                // throws InvalidCastException if the procedure leaves the output NULL.
                idCertificateIssuer = (int)cmd.Parameters["@IdCertificateIssuer"].Value;
            }
        }
        /// <summary>
        /// Elimina un elemento en la tabla cpCertificateIssuer
        /// </summary>
        public void usp_CertificateIssuer_Delete(int idCertificateIssuer)
        {
            // Deletes by id only; a nonexistent id raises no error here because the result is not
            // checked.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_CertificateIssuer_Delete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Actualizar un elemento en la tabla cpCertificateIssuer
        /// </summary>
        public void usp_CertificateIssuer_Update(bool active, string certificateIssuer, string description, int idCertificateIssuer, DateTime registeredDate, string pURL)
        {
            // All six values are sent; the procedure decides which ones it stores.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_CertificateIssuer_Update", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@CertificateIssuer", certificateIssuer);
                cmd.Parameters.AddWithValue("@Description", description);
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                cmd.Parameters.AddWithValue("@pURL", pURL);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Obtiene y devuelve todos los elementos de la tabla cpCertificateIssuer en un 
        /// dataset
        /// </summary>
        /// <returns></returns>
        public DataSet usp_CertificateIssuer_SelectDS()
        {
            // Returns all issuers in a DataSet with an extra display column added here.
            DataSet datos = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_CertificateIssuer_Select", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                // Naming the table "CertificateIssuer" lets the following lines find it by name
                // instead of relying on the default name.
                sda.Fill(datos, "CertificateIssuer");
                // The Estado column exists only in memory; it is added after Fill and is never
                // sent back to the database.
                datos.Tables["CertificateIssuer"].Columns.Add(new DataColumn("Estado", typeof(string)));
                foreach (DataRow row in datos.Tables["CertificateIssuer"].Rows)
                {
                    // Active true becomes "Activa" and false becomes "Inactiva"; a NULL Active
                    // makes the bool cast throw InvalidCastException.
                    row["Estado"] = ((bool)row["Active"]) ? "Activa" : "Inactiva";
                }
            }
            return datos;
        }
        /// <summary>
        /// Obtiene y devuelve un Array de todos los elementos de la tabla cpCertificateIssuer
        /// </summary>
        /// <returns></returns>
        public List<TableCertificateIssuerVO> usp_CertificateIssuer_Select()
        {
            // The typed counterpart of the DataSet method, built from the same procedure.
            List<TableCertificateIssuerVO> returnList = new List<TableCertificateIssuerVO>();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_CertificateIssuer_Select", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlDataReader dr = cmd.ExecuteReader();
                int Active = dr.GetOrdinal("Active");
                int CertificateIssuer = dr.GetOrdinal("CertificateIssuer");
                int Description = dr.GetOrdinal("Description");
                int IdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");
                int RegisteredDate = dr.GetOrdinal("RegisteredDate");
                // Url is read here but not in the id or name lookups, so only this list fills it.
                int Url = dr.GetOrdinal("Url");

                while (dr.Read())
                {
                    TableCertificateIssuerVO fila = new TableCertificateIssuerVO();
                    fila.Active = dr.GetBoolean(Active);
                    fila.CertificateIssuer = dr.GetString(CertificateIssuer);
                    // A NULL Description or Url makes GetString throw, so the procedure must
                    // return non-null text for both.
                    fila.Description = dr.GetString(Description);
                    fila.IdCertificateIssuer = dr.GetInt32(IdCertificateIssuer);
                    fila.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    fila.Url = dr.GetString(Url);
                    returnList.Add(fila);
                }
            }
            return returnList;
        }
        /// <summary>
        /// Obtiene y devuelve los atributos de la tabla cpCertificateIssuer basado en un 
        /// where por parametro
        /// </summary>
        public TableCertificateIssuerVO usp_CertificateIssuer_Get(int idCertificateIssuer)
        {
            // Looks up one issuer by id and returns null if there is none.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_CertificateIssuer_Get", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    int Active = dr.GetOrdinal("Active");
                    int CertificateIssuer = dr.GetOrdinal("CertificateIssuer");
                    int Description = dr.GetOrdinal("Description");
                    int IdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");
                    // Url is not read, so objects from this lookup carry no Url from the database.
                    int RegisteredDate = dr.GetOrdinal("RegisteredDate");

                    TableCertificateIssuerVO fila = new TableCertificateIssuerVO();
                    fila.Active = dr.GetBoolean(Active);
                    fila.CertificateIssuer = dr.GetString(CertificateIssuer);
                    fila.Description = dr.GetString(Description);
                    fila.IdCertificateIssuer = dr.GetInt32(IdCertificateIssuer);
                    fila.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    return fila;
                }
            }
            // No issuer with that id.
            return null;
        }
        /// <summary>
        /// Obtiene y devuelve la def de CertificateIssuer
        /// </summary>
        public TableCertificateIssuerVO usp_CertificateIssuer_GetByCertificateIssuer(string CertificateIssuer)
        {
            // Same mapping as the id lookup, but the row is found by the issuer's name.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_CertificateIssuer_GetByCertificateIssuer", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CertificateIssuer", CertificateIssuer);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    int Active = dr.GetOrdinal("Active");
                    int CertificateIssuerre = dr.GetOrdinal("CertificateIssuer");
                    int Description = dr.GetOrdinal("Description");
                    int IdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");
                    int RegisteredDate = dr.GetOrdinal("RegisteredDate");

                    TableCertificateIssuerVO fila = new TableCertificateIssuerVO();
                    fila.Active = dr.GetBoolean(Active);
                    fila.CertificateIssuer = dr.GetString(CertificateIssuerre);
                    fila.Description = dr.GetString(Description);
                    fila.IdCertificateIssuer = dr.GetInt32(IdCertificateIssuer);
                    fila.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    return fila;
                }
            }
            // No issuer with that name.
            return null;
        }

        /// <summary>
        /// Finds an issuer linked to the given application and matching the name, filling only its
        /// id, name and description.
        /// </summary>
        public TableCertificateIssuerVO usp_CertificateIssuer_SelectByApplicationAndIssuer(int idApplication, string certificateIssuer)
        {
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_CertificateIssuer_SelectByApplicationAndIssuer", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.Parameters.AddWithValue("@CertificateIssuer", certificateIssuer);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    // Three ordinals are declared in one statement; Active, RegisteredDate and Url
                    // are not read by this method.
                    int IdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer"),
                        CertificateIssuer = dr.GetOrdinal("CertificateIssuer"),
                        Description = dr.GetOrdinal("Description");

                    TableCertificateIssuerVO fila = new TableCertificateIssuerVO();
                    fila.IdCertificateIssuer = dr.GetInt32(IdCertificateIssuer);
                    fila.CertificateIssuer = dr.GetString(CertificateIssuer);
                    fila.Description = dr.GetString(Description);
                    // The returned object has only three fields set from the row; callers needing
                    // Active or RegisteredDate must use another lookup.
                    return fila;
                }
            }
            // No issuer matched this application and name pair.
            return null;
        }


        /// <summary>
        /// Obtiene y devuelve la def de CertificateIssuer
        /// </summary>
        public TableCertificateIssuerVO usp_Inbox_GetCertificateIssuer(string inbox, int pIdApplication)
        {
            // Resolves the issuer for an inbox within an application; both values are passed to
            // the procedure, which does the matching.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_Inbox_GetCertificateIssuer", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The procedure's parameter names carry a "p" prefix, and they must match exactly
                // for SQL Server to bind them.
                cmd.Parameters.AddWithValue("@pIdApplication", pIdApplication);
                cmd.Parameters.AddWithValue("@pInbox", inbox);
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    int Active = dr.GetOrdinal("Active");
                    int CertificateIssuerre = dr.GetOrdinal("CertificateIssuer");
                    int Description = dr.GetOrdinal("Description");
                    int IdCertificateIssuer = dr.GetOrdinal("IdCertificateIssuer");
                    int RegisteredDate = dr.GetOrdinal("RegisteredDate");

                    TableCertificateIssuerVO fila = new TableCertificateIssuerVO();
                    fila.Active = dr.GetBoolean(Active);
                    fila.CertificateIssuer = dr.GetString(CertificateIssuerre);
                    fila.Description = dr.GetString(Description);
                    fila.IdCertificateIssuer = dr.GetInt32(IdCertificateIssuer);
                    fila.RegisteredDate = dr.GetDateTime(RegisteredDate);
                    return fila;
                }
            }
            // No issuer found for that inbox and application.
            return null;
        }
        /// <summary>
        /// Registra un elemento en la tabla cpCertificateIssuer
        /// </summary>
        public TableCertificateIssuerVO usp_CertificateIssuer_Insert(TableCertificateIssuerVO data)
        {
            // No initial value is needed because the out parameter is definitely assigned by the
            // callee.
            int IdCertificateIssuer;
            usp_CertificateIssuer_Insert(
               data.Active, data.CertificateIssuer, data.Description, out IdCertificateIssuer, data.RegisteredDate, data.Url);
            // The generated id is written into the caller's object, which is then returned, so the
            // caller's reference also sees the new key.
            data.IdCertificateIssuer = IdCertificateIssuer;
            return data;
        }
        /// <summary>
        /// Elimina un elemento en la tabla cpCertificateIssuer
        /// </summary>
        public void usp_CertificateIssuer_Delete(TableCertificateIssuerVO data)
        {
            // Only IdCertificateIssuer is taken from the object.
            usp_CertificateIssuer_Delete(data.IdCertificateIssuer);
        }
        /// <summary>
        /// Actualizar un elemento en la tabla cpCertificateIssuer
        /// </summary>
        public void usp_CertificateIssuer_Update(TableCertificateIssuerVO data)
        {
            // Url is passed last, where the scalar overload takes it as pURL.
            usp_CertificateIssuer_Update(
               data.Active, data.CertificateIssuer, data.Description, data.IdCertificateIssuer, data.RegisteredDate, data.Url);
        }
        /// <summary>
        /// Obtiene y devuelve los atributos de la tabla cpCertificateIssuer basado en un 
        /// Where por parametro
        /// </summary>
        public TableCertificateIssuerVO usp_CertificateIssuer_Get(
           TableCertificateIssuerVO data)
        {
            // Only the id is used; the argument is not modified.
            return usp_CertificateIssuer_Get(data.IdCertificateIssuer);
        }
        #endregion

        #region cpApplicationCertificateIssuer

        /// <summary>
        /// Registra un elemento en la tabla cpApplicationCertificateIssuer
        /// </summary>
        public void usp_ApplicationCertificateIssuer_Insert(bool active, int idApplication, int idCertificateIssuer, DateTime registeredDate)
        {
            // Links an issuer to an application with an active flag and registration date.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ApplicationCertificateIssuer_Insert", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                int result = Convert.ToInt32(cmd.ExecuteScalar());
            }
        }
        /// <summary>
        /// Elimina un elemento en la tabla cpApplicationCertificateIssuer
        /// </summary>
        public void usp_ApplicationCertificateIssuer_Delete(int idApplication, int idCertificateIssuer)
        {
            // The link is identified by the application and issuer ids together.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ApplicationCertificateIssuer_Delete", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Actualizar un elemento en la tabla cpApplicationCertificateIssuer
        /// </summary>
        public void usp_ApplicationCertificateIssuer_Update(bool active, int idApplication, int idCertificateIssuer, DateTime registeredDate)
        {
            // The same two ids locate the link, and the procedure applies the new flag and date.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ApplicationCertificateIssuer_Update", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Active", active);
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.Parameters.AddWithValue("@IdCertificateIssuer", idCertificateIssuer);
                cmd.Parameters.AddWithValue("@RegisteredDate", registeredDate);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Obtiene y devuelve todos los elementos de la tabla cpApplicationCertificateIssuer en un 
        /// dataset
        /// </summary>
        /// <returns></returns>
        public DataSet usp_ApplicationCertificateIssuer_SelectDS(int idApplication)
        {
            // Lists the issuers linked to one application, with the same Estado display column as
            // the unfiltered issuer list.
            DataSet datos = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("usp_ApplicationCertificateIssuer_Select", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // This procedure expects the prefixed name @pIdApplication, unlike the
                // active-filtered variant below.
                cmd.Parameters.AddWithValue("@pIdApplication", idApplication);
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                // Named table, so the following lines can reach it as "CertificateIssuer".
                sda.Fill(datos, "CertificateIssuer");
                datos.Tables["CertificateIssuer"].Columns.Add(new DataColumn("Estado", typeof(string)));
                // i advances in step with the foreach, so Rows[i] is the same row as row; the
                // third row, for example, is reached with i equal to 2.
                int i = 0;
                foreach (DataRow row in datos.Tables["CertificateIssuer"].Rows)
                {
                    // Active true becomes "Activa" and false becomes "Inactiva"; a NULL Active
                    // throws on the cast.
                    datos.Tables["CertificateIssuer"].Rows[i]["Estado"] = ((bool)row["Active"]) ? "Activa" : "Inactiva";
                    i++;
                }
            }
            return datos;
        }

        /// <summary>
        /// Obtiene y devuelve todos los elementos de la tabla cpApplicationCertificateIssuer en un 
        /// dataset filtrado por estado
        /// </summary>
        /// <returns></returns>
        public DataSet usp_ApplicationCertificateIssuer_SelectDS_Active(int idApplication, bool active)
        {
            // Same shape as the method above, but only links whose Active matches the given flag
            // are requested.
            DataSet datos = new DataSet();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                // This uses a separate procedure that receives the active flag, so the filtering
                // happens in the database rather than here.
                SqlCommand cmd = new SqlCommand("usp_ApplicationCertificateIssuer_SelectActive", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The parameter names here have no "p" prefix, matching this procedure's own
                // parameters.
                cmd.Parameters.AddWithValue("@IdApplication", idApplication);
                cmd.Parameters.AddWithValue("@Active", active);
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                sda.Fill(datos, "CertificateIssuer");
                // Estado is added after Fill, so it is empty until the loop sets it on each row.
                datos.Tables["CertificateIssuer"].Columns.Add(new DataColumn("Estado", typeof(string)));
                int i = 0;
                foreach (DataRow row in datos.Tables["CertificateIssuer"].Rows)
                {
                    // The label reflects each row's own Active value; with active set to false,
                    // every row returned is labelled "Inactiva".
                    datos.Tables["CertificateIssuer"].Rows[i]["Estado"] = ((bool)row["Active"]) ? "Activa" : "Inactiva";
                    i++;
                }
            }
            return datos;
        }
        #endregion

    }
}
