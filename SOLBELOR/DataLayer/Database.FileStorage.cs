/*
 * Wraps SQL Server stored procedures as methods on the shared Database singleton. They cover file
 * types, file statuses, raw file bytes, storage types, server entries and transactions. The groups
 * reuse a few shapes: an insert that reads back an output id, a delete and an update by key, a
 * DataSet select, an ArrayList select that maps every row to a value object, and a get that maps
 * the first row or returns null. Every method except the two file-data calls and the value-object
 * overloads opens its own SqlConnection from _connectionString in a using block, so nothing is
 * shared between calls. The file-data update instead runs on the shared _commonCN connection
 * inside a named transaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using SOLBELOR.CommonLibrary;
namespace SOLBELOR.DataLayer
{
    public partial class Database : SingletonGeneric<Database>
        {
            #region generic methods
    /// <summary>
    /// Runs usp_DataFileType_Select and returns every row as a TableFileTypeVO in an ArrayList, in
    /// the order the procedure yields them. An empty result gives an empty list, never null. The
    /// column ordinals are resolved once before the loop, so each row is read by index. GetOrdinal
    /// throws IndexOutOfRangeException if the procedure does not return one of the four named
    /// columns.
    /// </summary>
    public System.Collections.ArrayList usp_DataFileType_Select()
    {
        System.Collections.ArrayList items = new System.Collections.ArrayList();

        // The using block closes the connection when the method leaves it, whether it returns
        // normally or a read throws.
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_DataFileType_Select", connection);
                sqlComm.CommandType = CommandType.StoredProcedure;

                    SqlDataReader reader = sqlComm.ExecuteReader();
                    int IdFileTypeIN = reader.GetOrdinal("IdFileType");
                    int FileTypeIN = reader.GetOrdinal("FileType");
                    int ActiveIN = reader.GetOrdinal("Active");
                    int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
                    while (reader.Read())
                    {
                        TableFileTypeVO temp = new TableFileTypeVO();
                        // The typed getters GetInt32, GetString, GetBoolean and GetDateTime throw
                        // on a database NULL, so a NULL in any of these four columns aborts the
                        // whole list.
                        temp.IdFileType = reader.GetInt32(IdFileTypeIN);
                        temp.FileType = reader.GetString(FileTypeIN);
                        temp.Active = reader.GetBoolean(ActiveIN);
                        temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                        items.Add(temp);
                    }
                                                                }

        return items;
    }

    /// <summary>
    /// Runs usp_DataFileType_Get for one id and maps only the first row the procedure returns; any
    /// further rows are ignored. Unlike the select methods, the ordinals are resolved inside the
    /// if, only after Read has found a row. Returning from inside the using still disposes the
    /// connection.
    /// </summary>
    public TableFileTypeVO usp_DataFileType_Get(Int32 IdFileType)  
           {
 using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_DataFileType_Get", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            sqlComm.Parameters.AddWithValue("@IdFileType", IdFileType);
                                    SqlDataReader reader = sqlComm.ExecuteReader();
                                                            if (reader.Read())
                                                                {
                                                                        int IdFileTypeIN = reader.GetOrdinal("IdFileType");
                                                                                int FileTypeIN = reader.GetOrdinal("FileType");
                                                                                        int ActiveIN = reader.GetOrdinal("Active");
                                                                                                int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
                                                                                                                TableFileTypeVO temp = new TableFileTypeVO();
                                                                                                                                temp.IdFileType = reader.GetInt32(IdFileTypeIN);
                                                            temp.FileType = reader.GetString(FileTypeIN);
                            temp.Active = reader.GetBoolean(ActiveIN);
            temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                            return temp;
                                                           }
                             }
            // Reached only when Read found no row, for example when the id does not exist, so
            // callers must check for null.
            return null;
                }

    /// <summary>
    /// Inserts through the out-parameter overload and writes the new id into the same object, which
    /// is then returned. The caller's instance is changed in place: for an object whose IdFileType
    /// was 0 and whose procedure assigns 7, both the returned and the passed object now hold 7.
    /// </summary>
    public TableFileTypeVO usp_DataFileType_Insert(TableFileTypeVO data)
    {
        Int32 IdFileType;
                usp_DataFileType_Insert(out IdFileType, data.FileType, data.Active, data.RegisteredDate);
                        data.IdFileType = IdFileType;
        return data;
    }


    /// <summary>
    /// Only data.IdFileType is used; every other field of the object is ignored.
    /// </summary>
    public void usp_DataFileType_Delete(TableFileTypeVO data)
    {
      usp_DataFileType_Delete(data.IdFileType);
    }


    /// <summary>
    /// Forwards every field. The row chosen is the one keyed by data.IdFileType, so that field must
    /// hold a real id.
    /// </summary>
    public void usp_DataFileType_Update(TableFileTypeVO data)
    {
      usp_DataFileType_Update(data.IdFileType, data.FileType, data.Active, data.RegisteredDate);
    }


    /// <summary>
    /// Looks up by data.IdFileType and returns a fresh object or null. The passed object is neither
    /// changed nor refreshed.
    /// </summary>
    public TableFileTypeVO usp_DataFileType_Get(TableFileTypeVO data)
    {
      return usp_DataFileType_Get( data.IdFileType);
    }
    /// <summary>
    /// Inserts a file status and hands back the id the procedure assigns. The procedure called here
    /// is usp_DataFileStatus_Insert. The delete, update, select and get methods of this group call
    /// procedures named usp_FileStatus_*.
    /// </summary>
    public void usp_FileStatus_Insert(out Int32 IdFileStatus, String FileStatus, Boolean Active, DateTime RegisteredDate)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_DataFileStatus_Insert", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            // AddWithValue creates the parameter. Setting SqlDbType to Int and
                            // Direction to Output afterwards turns it into an output slot, and the
                            // procedure fills its Value during ExecuteNonQuery.
                            sqlComm.Parameters.AddWithValue("@IdFileStatus", typeof(Int32));
                                    sqlComm.Parameters["@IdFileStatus"].SqlDbType = SqlDbType.Int;
                                                sqlComm.Parameters["@IdFileStatus"].Direction = ParameterDirection.Output;
                                                        sqlComm.Parameters.AddWithValue("@FileStatus",FileStatus);
                                                                    sqlComm.Parameters.AddWithValue("@Active",Active);
                                                                                sqlComm.Parameters.AddWithValue("@RegisteredDate",RegisteredDate);
                                                                                                            sqlComm.ExecuteNonQuery();
                                                                                                                    // If the procedure leaves the output NULL, Value is
                                                                                                                    // DBNull.Value and this cast throws
                                                                                                                    // InvalidCastException. Any exception leaves the
                                                                                                                    // method before the out argument is usable.
                                                                                                                    IdFileStatus = (Int32)sqlComm.Parameters["@IdFileStatus"].Value;
                                                                                                                        }
                }

    /// <summary>
    /// Deletes by id. The affected-row count from ExecuteNonQuery is discarded, so deleting an id
    /// that does not exist returns just as quietly as a real delete.
    /// </summary>
    public void usp_FileStatus_Delete(Int32 IdFileStatus)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_FileStatus_Delete", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            sqlComm.Parameters.AddWithValue("@IdFileStatus", IdFileStatus);
                                        sqlComm.ExecuteNonQuery();
                                            }
                }

    /// <summary>
    /// Sends the id together with all three data fields. There is no partial form, so a caller
    /// changing only the name still passes the current Active flag and date.
    /// </summary>
    public void usp_FileStatus_Update(Int32 IdFileStatus, String FileStatus, Boolean Active, DateTime RegisteredDate)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_FileStatus_Update", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            sqlComm.Parameters.AddWithValue("@IdFileStatus", IdFileStatus);
                                    sqlComm.Parameters.AddWithValue("@FileStatus",FileStatus);
                                                sqlComm.Parameters.AddWithValue("@Active",Active);
                                                            sqlComm.Parameters.AddWithValue("@RegisteredDate",RegisteredDate);
                                                                        sqlComm.ExecuteNonQuery();
                                                                            }
                }

    public DataSet usp_FileStatus_SelectDS(Int32 Idlogin)
    {
      DataSet ds = new DataSet();
      using (SqlConnection connection = new SqlConnection(_connectionString))
      {
        connection.Open();
        SqlCommand sqlComm = new SqlCommand("usp_FileStatus_Select", connection);
        sqlComm.CommandType = CommandType.StoredProcedure;
        sqlComm.Parameters.AddWithValue("@IdLogin",Idlogin);
        SqlDataAdapter adapter = new SqlDataAdapter();
        adapter.SelectCommand = sqlComm;
        adapter.Fill(ds);
      }
      return ds;
    }

    public System.Collections.ArrayList usp_FileStatus_Select()
    {
        System.Collections.ArrayList items = new System.Collections.ArrayList();

        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_FileStatus_Select", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;

            SqlDataReader reader = sqlComm.ExecuteReader();
            int IdFileStatusIN = reader.GetOrdinal("IdFileStatus");
            int FileStatusIN = reader.GetOrdinal("FileStatus");
            int ActiveIN = reader.GetOrdinal("Active");
            int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
            while (reader.Read())
            {
                TableFileStatusVO temp = new TableFileStatusVO();
                temp.IdFileStatus = reader.GetInt32(IdFileStatusIN);
                // A NULL FileStatus or RegisteredDate throws here and ends the whole list, because
                // the typed getters do not accept NULL.
                temp.FileStatus = reader.GetString(FileStatusIN);
                temp.Active = reader.GetBoolean(ActiveIN);
                temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                items.Add(temp);
            }
        }
    

      return items;
    }

    /// <summary>
    /// Returns the first row of usp_FileStatus_Get as a TableFileStatusVO, or null when the
    /// procedure returns no row. Ordinals are resolved only after Read succeeds.
    /// </summary>
    public TableFileStatusVO usp_FileStatus_Get(Int32 IdFileStatus)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_FileStatus_Get", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;
            sqlComm.Parameters.AddWithValue("@IdFileStatus", IdFileStatus);
            SqlDataReader reader = sqlComm.ExecuteReader();
            if (reader.Read())
            {
                int IdFileStatusIN = reader.GetOrdinal("IdFileStatus");
                int FileStatusIN = reader.GetOrdinal("FileStatus");
                int ActiveIN = reader.GetOrdinal("Active");
                int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
                TableFileStatusVO temp = new TableFileStatusVO();
                temp.IdFileStatus = reader.GetInt32(IdFileStatusIN);
                temp.FileStatus = reader.GetString(FileStatusIN);
                temp.Active = reader.GetBoolean(ActiveIN);
                temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                return temp;
            }
        }
        // Null means no status with this id was returned.
        return null;
    }

    /// <summary>
    /// Runs the scalar insert, stores the assigned id in data.IdFileStatus and returns the same
    /// instance, so any earlier id in the object is overwritten.
    /// </summary>
    public TableFileStatusVO usp_FileStatus_Insert(TableFileStatusVO data)
    {
        Int32 IdFileStatus;
        usp_FileStatus_Insert(out IdFileStatus, data.FileStatus, data.Active, data.RegisteredDate);
        data.IdFileStatus = IdFileStatus;
        return data;
    }


    /// <summary>
    /// Only data.IdFileStatus reaches the procedure.
    /// </summary>
    public void usp_FileStatus_Delete(TableFileStatusVO data)
    {
        usp_FileStatus_Delete(data.IdFileStatus);
    }


    /// <summary>
    /// Passes all fields, keyed by data.IdFileStatus.
    /// </summary>
    public void usp_FileStatus_Update(TableFileStatusVO data)
    {
        usp_FileStatus_Update(data.IdFileStatus, data.FileStatus, data.Active, data.RegisteredDate);
    }


    /// <summary>
    /// Returns a new object read from the database, or null. The argument is used only for its id.
    /// </summary>
    public TableFileStatusVO usp_FileStatus_Get(TableFileStatusVO data)
    {
        return usp_FileStatus_Get(data.IdFileStatus);
    }



    /// <summary>
    /// Runs usp_FileType_Select, a procedure distinct from usp_DataFileType_Select, and maps its
    /// rows into the same TableFileTypeVO shape using the same four column names. Callers get the
    /// same element type from either method.
    /// </summary>
    public System.Collections.ArrayList usp_FileType_Select()
    {
        System.Collections.ArrayList items = new System.Collections.ArrayList();

        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_FileType_Select", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;

            SqlDataReader reader = sqlComm.ExecuteReader();
            int IdFileTypeIN = reader.GetOrdinal("IdFileType");
            int FileTypeIN = reader.GetOrdinal("FileType");
            int ActiveIN = reader.GetOrdinal("Active");
            int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
            while (reader.Read())
            {
                TableFileTypeVO temp = new TableFileTypeVO();
                temp.IdFileType = reader.GetInt32(IdFileTypeIN);
                temp.FileType = reader.GetString(FileTypeIN);
                temp.Active = reader.GetBoolean(ActiveIN);
                temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                items.Add(temp);
            }
        }

        return items;
    }
    
    /// <summary>
    /// Stores one block of file bytes linked to a file header through usp_FileData_Insert. It uses
    /// a connection built from pConnection instead of _connectionString, so the caller chooses the
    /// database. Active is always sent as true, and RegisteredDate is stamped from DateTime.Now,
    /// the local clock of the machine running this code. The result is the affected-row count
    /// reported by ExecuteNonQuery, not an id of the new record.
    /// </summary>
    public int usp_FileData_Insert(Guid pIdFileHeader, byte[] pFileData, string pConnection)
    {
        int recordID = -1;

        using (SqlConnection connection = new SqlConnection(pConnection))
        {
            connection.Open();

            SqlCommand myCommand = new SqlCommand("usp_FileData_Insert", connection);
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Parameters.AddWithValue("@Active", true);
            // AddWithValue infers a binary parameter from the byte array, so the whole array is
            // sent in this one call.
            myCommand.Parameters.AddWithValue("@FileData", pFileData);
            myCommand.Parameters.AddWithValue("@IdFileHeader", pIdFileHeader);
            myCommand.Parameters.AddWithValue("@RegisteredDate", DateTime.Now);
          

            // The -1 set above is always replaced when ExecuteNonQuery completes. If it throws,
            // the exception propagates and no value is returned.
            recordID = myCommand.ExecuteNonQuery(); ;

            return recordID;
        }
    }
    

    /// <summary>
    /// Replaces the bytes of one file by id on the shared _commonCN connection rather than opening
    /// its own. The method neither opens nor closes that connection, so it must already be open.
    /// ADO.NET requires a command's Transaction to belong to its Connection, so
    /// GetTransaction(transactionName) must yield a transaction started on _commonCN. Commit or
    /// rollback is left to the caller, so the change is not final until that transaction commits.
    /// </summary>
    public void usp_FileData_Update(int idFile, byte[] bytesToWrite, string transactionName)
    {
        SqlCommand mySqlCommand = new SqlCommand("usp_FileData_Update", _commonCN);
        // Assigning the transaction is required because, while a connection has a pending local
        // transaction, any command executed on it must carry that transaction.
        mySqlCommand.Transaction = GetTransaction(transactionName);
        mySqlCommand.CommandType = CommandType.StoredProcedure;

        mySqlCommand.Parameters.AddWithValue("@pFileID", idFile);
        mySqlCommand.Parameters.AddWithValue("@pFileData", bytesToWrite);

        mySqlCommand.ExecuteNonQuery();

        mySqlCommand.Dispose();
    }

    /// <summary>
    /// Reads only IdFileHeader and FileData from the value object; the scalar overload sets Active
    /// and the registration date itself. The returned value is the same affected-row count.
    /// </summary>
    public int usp_FileData_Insert(NewSolbelor.TableFileDataVO data, string pConnection)
    {
        return usp_FileData_Insert(data.IdFileHeader, data.FileData, pConnection);
    }

    

    /// <summary>
    /// Inserts a storage type and returns the assigned id through the out argument, using the same
    /// output-parameter pattern as the other inserts. This group has a NetType string and no Active
    /// flag.
    /// </summary>
    public void usp_StorageType_Insert(out Int32 IdStorageType, String StorageType, String NetType, DateTime RegisteredDate)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_StorageType_Insert", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            // The parameter becomes an Int output slot once SqlDbType and
                            // Direction are set on the next two lines. The procedure writes the
                            // new id into it.
                            sqlComm.Parameters.AddWithValue("@IdStorageType", typeof(Int32));
                                    sqlComm.Parameters["@IdStorageType"].SqlDbType = SqlDbType.Int;
                                                sqlComm.Parameters["@IdStorageType"].Direction = ParameterDirection.Output;
                                                        sqlComm.Parameters.AddWithValue("@StorageType",StorageType);
                                                                    sqlComm.Parameters.AddWithValue("@NetType",NetType);
                                                                                sqlComm.Parameters.AddWithValue("@RegisteredDate",RegisteredDate);
                                                                                                            sqlComm.ExecuteNonQuery();
                                                                                                                    // A NULL output makes this cast throw
                                                                                                                    // InvalidCastException.
                                                                                                                    IdStorageType = (Int32)sqlComm.Parameters["@IdStorageType"].Value;
                                                                                                                        }
                }

    /// <summary>
    /// Deletes by id and ignores how many rows were affected.
    /// </summary>
    public void usp_StorageType_Delete(Int32 IdStorageType)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_StorageType_Delete", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            sqlComm.Parameters.AddWithValue("@IdStorageType", IdStorageType);
                                        sqlComm.ExecuteNonQuery();
                                            }
                }

    /// <summary>
    /// Sends the id together with the StorageType, NetType and RegisteredDate values in full.
    /// </summary>
    public void usp_StorageType_Update(Int32 IdStorageType, String StorageType, String NetType, DateTime RegisteredDate)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_StorageType_Update", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            sqlComm.Parameters.AddWithValue("@IdStorageType", IdStorageType);
                                    sqlComm.Parameters.AddWithValue("@StorageType",StorageType);
                                                sqlComm.Parameters.AddWithValue("@NetType",NetType);
                                                            sqlComm.Parameters.AddWithValue("@RegisteredDate",RegisteredDate);
                                                                        sqlComm.ExecuteNonQuery();
                                                                            }
                }

    public DataSet usp_StorageType_SelectDS(Int32 IdStorageType)
    {
      DataSet ds = new DataSet();
      using (SqlConnection connection = new SqlConnection(_connectionString))
      {
        connection.Open();
        SqlCommand sqlComm = new SqlCommand("usp_StorageType_Select", connection);
        sqlComm.CommandType = CommandType.StoredProcedure;
        sqlComm.Parameters.AddWithValue("@IdStorageType",IdStorageType);
        SqlDataAdapter adapter = new SqlDataAdapter();
        adapter.SelectCommand = sqlComm;
        adapter.Fill(ds);
      }
      return ds;
    }

    /// <summary>
    /// Maps every row of usp_StorageType_Select into a TableStorageTypeVO. NetType is read with
    /// GetString like StorageType, so a NULL in either column throws and ends the list.
    /// </summary>
    public System.Collections.ArrayList usp_StorageType_Select()
    {
        System.Collections.ArrayList items = new System.Collections.ArrayList();

        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_StorageType_Select", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;

            SqlDataReader reader = sqlComm.ExecuteReader();
            int IdStorageTypeIN = reader.GetOrdinal("IdStorageType");
            int StorageTypeIN = reader.GetOrdinal("StorageType");
            int NetTypeIN = reader.GetOrdinal("NetType");
            int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
            while (reader.Read())
            {
                TableStorageTypeVO temp = new TableStorageTypeVO();
                temp.IdStorageType = reader.GetInt32(IdStorageTypeIN);
                temp.StorageType = reader.GetString(StorageTypeIN);
                temp.NetType = reader.GetString(NetTypeIN);
                temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                items.Add(temp);
            }
        }
    

      return items;
    }

    /// <summary>
    /// Maps the first row of usp_StorageType_Get for the id, or returns null when there is none.
    /// Later rows are ignored.
    /// </summary>
    public TableStorageTypeVO usp_StorageType_Get(Int32 IdStorageType)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_StorageType_Get", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;
            sqlComm.Parameters.AddWithValue("@IdStorageType", IdStorageType);
            SqlDataReader reader = sqlComm.ExecuteReader();
            if (reader.Read())
            {
                int IdStorageTypeIN = reader.GetOrdinal("IdStorageType");
                int StorageTypeIN = reader.GetOrdinal("StorageType");
                int NetTypeIN = reader.GetOrdinal("NetType");
                int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
                TableStorageTypeVO temp = new TableStorageTypeVO();
                temp.IdStorageType = reader.GetInt32(IdStorageTypeIN);
                temp.StorageType = reader.GetString(StorageTypeIN);
                temp.NetType = reader.GetString(NetTypeIN);
                temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// Runs the scalar insert and writes the new id into data.IdStorageType. The same instance is
    /// returned, changed in place.
    /// </summary>
    public TableStorageTypeVO usp_StorageType_Insert(TableStorageTypeVO data)
    {
        Int32 IdStorageType;
        usp_StorageType_Insert(out IdStorageType, data.StorageType, data.NetType, data.RegisteredDate);
        data.IdStorageType = IdStorageType;
        return data;
    }


    /// <summary>
    /// Only data.IdStorageType is passed on.
    /// </summary>
    public void usp_StorageType_Delete(TableStorageTypeVO data)
    {
        usp_StorageType_Delete(data.IdStorageType);
    }


    /// <summary>
    /// Forwards all fields; the row updated is the one keyed by data.IdStorageType.
    /// </summary>
    public void usp_StorageType_Update(TableStorageTypeVO data)
    {
        usp_StorageType_Update(data.IdStorageType, data.StorageType, data.NetType, data.RegisteredDate);
    }


    /// <summary>
    /// Returns a newly read object or null, never the argument itself.
    /// </summary>
    public TableStorageTypeVO usp_StorageType_Get(TableStorageTypeVO data)
    {
        return usp_StorageType_Get(data.IdStorageType);
    }
    /// <summary>
    /// Inserts a server entry and returns its assigned id through the out argument. IP is passed as
    /// a plain string with no parsing or format check in this method.
    /// </summary>
    public void usp_SolbelorServer_Insert(out Int32 IdSolbelorServer, String SolbelorServer, String IP, Boolean Active, DateTime RegisteredDate)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_SolbelorServer_Insert", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            sqlComm.Parameters.AddWithValue("@IdSolbelorServer", typeof(Int32));
                                    sqlComm.Parameters["@IdSolbelorServer"].SqlDbType = SqlDbType.Int;
                                                sqlComm.Parameters["@IdSolbelorServer"].Direction = ParameterDirection.Output;
                                                        sqlComm.Parameters.AddWithValue("@SolbelorServer",SolbelorServer);
                                                                    sqlComm.Parameters.AddWithValue("@IP",IP);
                                                                                sqlComm.Parameters.AddWithValue("@Active",Active);
                                                                                            sqlComm.Parameters.AddWithValue("@RegisteredDate",RegisteredDate);
                                                                                                            sqlComm.ExecuteNonQuery();
                                                                                                                    // The cast throws if the procedure does not set the
                                                                                                                    // output, because Value is then DBNull.Value.
                                                                                                                    IdSolbelorServer = (Int32)sqlComm.Parameters["@IdSolbelorServer"].Value;
                                                                                                                        }
                }

    /// <summary>
    /// Deletes by id and discards the affected-row count.
    /// </summary>
    public void usp_SolbelorServer_Delete(Int32 IdSolbelorServer)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_SolbelorServer_Delete", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            sqlComm.Parameters.AddWithValue("@IdSolbelorServer", IdSolbelorServer);
                                        sqlComm.ExecuteNonQuery();
                                            }
                }

    /// <summary>
    /// Sends all four data fields with the id, so every field is supplied even when only one is
    /// meant to change.
    /// </summary>
    public void usp_SolbelorServer_Update(Int32 IdSolbelorServer, String SolbelorServer, String IP, Boolean Active, DateTime RegisteredDate)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
                connection.Open();
                    SqlCommand sqlComm = new SqlCommand("usp_SolbelorServer_Update", connection);
                        sqlComm.CommandType = CommandType.StoredProcedure;
                            sqlComm.Parameters.AddWithValue("@IdSolbelorServer", IdSolbelorServer);
                                    sqlComm.Parameters.AddWithValue("@SolbelorServer",SolbelorServer);
                                                sqlComm.Parameters.AddWithValue("@IP",IP);
                                                            sqlComm.Parameters.AddWithValue("@Active",Active);
                                                                        sqlComm.Parameters.AddWithValue("@RegisteredDate",RegisteredDate);
                                                                                    sqlComm.ExecuteNonQuery();
                                                                                        }
                }

    /// <summary>
    /// Returns a DataSet for the server rows that usp_SolbelorServer_Select yields for this id.
    /// </summary>
    public DataSet usp_SolbelorServer_SelectDS(Int32 IdSolbelorServer)
    {
      DataSet ds = new DataSet();
      using (SqlConnection connection = new SqlConnection(_connectionString))
      {
        connection.Open();
        SqlCommand sqlComm = new SqlCommand("usp_SolbelorServer_Select", connection);
        sqlComm.CommandType = CommandType.StoredProcedure;
        // The parameterless usp_SolbelorServer_Select method below calls this same procedure with
        // no @IdSolbelorServer at all.
        sqlComm.Parameters.AddWithValue("@IdSolbelorServer",IdSolbelorServer);
        SqlDataAdapter adapter = new SqlDataAdapter();
        adapter.SelectCommand = sqlComm;
        adapter.Fill(ds);
      }
      return ds;
    }

    /// <summary>
    /// Maps every row into a TableSolbelorServerVO, reading five columns by ordinal. A NULL IP or
    /// server name throws, since both are read with GetString.
    /// </summary>
    public System.Collections.ArrayList usp_SolbelorServer_Select()
    {
        System.Collections.ArrayList items = new System.Collections.ArrayList();

        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_SolbelorServer_Select", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;

            SqlDataReader reader = sqlComm.ExecuteReader();
            int IdSolbelorServerIN = reader.GetOrdinal("IdSolbelorServer");
            int SolbelorServerIN = reader.GetOrdinal("SolbelorServer");
            int IPIN = reader.GetOrdinal("IP");
            int ActiveIN = reader.GetOrdinal("Active");
            int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
            while (reader.Read())
            {
                TableSolbelorServerVO temp = new TableSolbelorServerVO();
                temp.IdSolbelorServer = reader.GetInt32(IdSolbelorServerIN);
                temp.SolbelorServer = reader.GetString(SolbelorServerIN);
                temp.IP = reader.GetString(IPIN);
                temp.Active = reader.GetBoolean(ActiveIN);
                temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                items.Add(temp);
            }
        }
    

      return items;
    }

    /// <summary>
    /// Maps the first row of usp_SolbelorServer_Get for the id, or returns null when the procedure
    /// returns no row.
    /// </summary>
    public TableSolbelorServerVO usp_SolbelorServer_Get(Int32 IdSolbelorServer)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_SolbelorServer_Get", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;
            sqlComm.Parameters.AddWithValue("@IdSolbelorServer", IdSolbelorServer);
            SqlDataReader reader = sqlComm.ExecuteReader();
            if (reader.Read())
            {
                int IdSolbelorServerIN = reader.GetOrdinal("IdSolbelorServer");
                int SolbelorServerIN = reader.GetOrdinal("SolbelorServer");
                int IPIN = reader.GetOrdinal("IP");
                int ActiveIN = reader.GetOrdinal("Active");
                int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
                TableSolbelorServerVO temp = new TableSolbelorServerVO();
                temp.IdSolbelorServer = reader.GetInt32(IdSolbelorServerIN);
                temp.SolbelorServer = reader.GetString(SolbelorServerIN);
                temp.IP = reader.GetString(IPIN);
                temp.Active = reader.GetBoolean(ActiveIN);
                temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// Runs the scalar insert, writes the new id into data.IdSolbelorServer and returns the same
    /// instance.
    /// </summary>
    public TableSolbelorServerVO usp_SolbelorServer_Insert(TableSolbelorServerVO data)
    {
        Int32 IdSolbelorServer;
        usp_SolbelorServer_Insert(out IdSolbelorServer, data.SolbelorServer, data.IP, data.Active, data.RegisteredDate);
        data.IdSolbelorServer = IdSolbelorServer;
        return data;
    }


    /// <summary>
    /// Only the id of the object reaches the delete procedure.
    /// </summary>
    public void usp_SolbelorServer_Delete(TableSolbelorServerVO data)
    {
        usp_SolbelorServer_Delete(data.IdSolbelorServer);
    }


    /// <summary>
    /// Forwards every field, keyed by data.IdSolbelorServer.
    /// </summary>
    public void usp_SolbelorServer_Update(TableSolbelorServerVO data)
    {
        usp_SolbelorServer_Update(data.IdSolbelorServer, data.SolbelorServer, data.IP, data.Active, data.RegisteredDate);
    }


    /// <summary>
    /// Returns a freshly read object or null; the argument supplies only the id.
    /// </summary>
    public TableSolbelorServerVO usp_SolbelorServer_Get(TableSolbelorServerVO data)
    {
        return usp_SolbelorServer_Get(data.IdSolbelorServer);
    }
    

   



    /// <summary>
    /// Inserts a transaction row linking a login, an inbox and a from/to inbox pair. The assigned
    /// id comes back through the out argument. The int result is the affected-row count from
    /// ExecuteNonQuery, unlike the other inserts in this file, which return void.
    /// </summary>
    public int usp_Transaction_Insert(out Int32 IdTransaction, Int32 IdLogin, Int32 IdInbox, Int32 IdInboxFrom, Int32 IdInboxTo, DateTime RegisteredDate)
    {
        // This -1 is always overwritten when ExecuteNonQuery completes. On an exception nothing is
        // returned, so -1 never reaches the caller.
        int intError = -1;
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_Transaction_Insert", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;
            sqlComm.Parameters.AddWithValue("@IdTransaction", typeof(Int32));
            sqlComm.Parameters["@IdTransaction"].SqlDbType = SqlDbType.Int;
            sqlComm.Parameters["@IdTransaction"].Direction = ParameterDirection.Output;
            sqlComm.Parameters.AddWithValue("@IdLogin", IdLogin);
            sqlComm.Parameters.AddWithValue("@IdInbox", IdInbox);
            sqlComm.Parameters.AddWithValue("@IdInboxFrom", IdInboxFrom);
            sqlComm.Parameters.AddWithValue("@IdInboxTo", IdInboxTo);
            sqlComm.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);
            
            intError = sqlComm.ExecuteNonQuery();
            // As with the other inserts, a NULL output makes this cast throw.
            IdTransaction = (Int32)sqlComm.Parameters["@IdTransaction"].Value;
        }

        return intError;
    }

    /// <summary>
    /// Deletes by id; the affected-row count is discarded.
    /// </summary>
    public void usp_Transaction_Delete(Int32 IdTransaction)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_Transaction_Delete", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;
            sqlComm.Parameters.AddWithValue("@IdTransaction", IdTransaction);
            sqlComm.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Sends the id and all five data fields, overwriting the stored row's values with the ones
    /// given.
    /// </summary>
    public void usp_Transaction_Update(Int32 IdTransaction, Int32 IdLogin, Int32 IdInbox, Int32 IdInboxFrom, Int32 IdInboxTo, DateTime RegisteredDate)
    {
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_Transaction_Update", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;
            sqlComm.Parameters.AddWithValue("@IdTransaction", IdTransaction);
            sqlComm.Parameters.AddWithValue("@IdLogin", IdLogin);
            sqlComm.Parameters.AddWithValue("@IdInbox", IdInbox);
            sqlComm.Parameters.AddWithValue("@IdInboxFrom", IdInboxFrom);
            sqlComm.Parameters.AddWithValue("@IdInboxTo", IdInboxTo);
            sqlComm.Parameters.AddWithValue("@RegisteredDate", RegisteredDate);
            sqlComm.ExecuteNonQuery();
        }
    }

    public DataSet usp_Transaction_SelectDS(Int32 IdTransaction)
    {
        DataSet ds = new DataSet();
        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_Transaction_Select", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;
            sqlComm.Parameters.AddWithValue("@IdTransaction", IdTransaction);
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = sqlComm;
            adapter.Fill(ds);
        }
        return ds;
    }

    /// <summary>
    /// Maps each row into a TableTransactionVO, reading five integer columns and one date by
    /// ordinal. A NULL in any of them throws and ends the list.
    /// </summary>
    public System.Collections.ArrayList usp_Transaction_Select()
    {
        System.Collections.ArrayList items = new System.Collections.ArrayList();

        using (SqlConnection connection = new SqlConnection(_connectionString))
        {
            connection.Open();
            SqlCommand sqlComm = new SqlCommand("usp_Transaction_Select", connection);
            sqlComm.CommandType = CommandType.StoredProcedure;

            SqlDataReader reader = sqlComm.ExecuteReader();
            int IdTransactionIN = reader.GetOrdinal("IdTransaction");
            int IdLoginIN = reader.GetOrdinal("IdLogin");
            int IdInboxIN = reader.GetOrdinal("IdInbox");
            int IdInboxFromIN = reader.GetOrdinal("IdInboxFrom");
            int IdInboxToIN = reader.GetOrdinal("IdInboxTo");
            int RegisteredDateIN = reader.GetOrdinal("RegisteredDate");
            while (reader.Read())
            {
                // The value object comes from the NewSolbelor namespace, unlike the other types used in
                // this file.
                SOLBELOR.DataLayer.NewSolbelor.TableTransactionVO temp = new NewSolbelor.TableTransactionVO();
                temp.IdTransaction = reader.GetInt32(IdTransactionIN);
                temp.IdLogin = reader.GetInt32(IdLoginIN);
                temp.IdInbox = reader.GetInt32(IdInboxIN);
                temp.IdInboxFrom = reader.GetInt32(IdInboxFromIN);
                temp.IdInboxTo = reader.GetInt32(IdInboxToIN);
                temp.RegisteredDate = reader.GetDateTime(RegisteredDateIN);
                items.Add(temp);
            }
        }


        // An empty result returns an empty ArrayList, never null.
        return items;
    }
   

       
    #endregion

        }
    }
