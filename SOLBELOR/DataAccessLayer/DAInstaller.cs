/*
 * Maintains installer records (a name, a path and an active flag) through stored procedures for
 * insert, update and delete, plus three queries. Each static method opens a new connection from
 * DADataAccessProperties.Connection, runs one procedure, and closes and disposes the connection in
 * its finally block, so callers need no setup and may call the methods in any order. Queries
 * return DataSets with a named table, while writes return nothing and report problems only by
 * throwing. Each failure is rethrown as an Exception with a Spanish message and the original error
 * as its inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SOLBELOR.DataAccessLayer
{
    /// <summary>
    /// The public constructor takes no arguments and sets nothing, since every member is static.
    /// </summary>
    public class DAInstaller
    {
        #region Class Constructor(s)
        public DAInstaller() { }
        #endregion

        #region Class Method(s)
        /// <summary>
        /// Adds an installer, with pActive passed as the integer it is given. The new row's id is
        /// not returned, and the count from ExecuteNonQuery is ignored.
        /// </summary>
        public static void InsertInstaller(string pInstaller, string pPathInstaller, int pActive)
        {
            SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection);

            try
            {
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(DADataAccessProperties.usp_Installer_Insert, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;

                objCommand.Parameters.AddWithValue("@pInstaller", pInstaller);
                objCommand.Parameters.AddWithValue("@pPathInstaller", pPathInstaller);
                objCommand.Parameters.AddWithValue("@pActive", pActive);

                objCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al insertar el nuevo Instalador.", ex);
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
                objConnection = null;
            }
        }

        /// <summary>
        /// Rewrites name, path and active flag for the given id. The affected-row count is ignored,
        /// so an id that matches no row finishes without an error.
        /// </summary>
        public static void UpdateInstaller(int pIdInstaller, string pInstaller, string pPathInstaller, int pActive)
        {
            SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection);

            try
            {
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(DADataAccessProperties.usp_Installer_Update, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;

                objCommand.Parameters.AddWithValue("@pIdInstaller", pIdInstaller);
                objCommand.Parameters.AddWithValue("@pInstaller", pInstaller);
                objCommand.Parameters.AddWithValue("@pPathInstaller", pPathInstaller);
                objCommand.Parameters.AddWithValue("@pActive", pActive);
                objCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The installer id is placed in the message so that the failing record can be
                // found from the log.
                throw new Exception("Data Access: Fallo al actualizar el Instalador." + pIdInstaller + ". ", ex);
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
                objConnection = null;
            }
        }

        /// <summary>
        /// Removes the installer with this id. As in the update, an id with no row does not raise
        /// an error.
        /// </summary>
        public static void DeleteInstaller(int pIdInstaller)
        {
            SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection);

            try
            {
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(DADataAccessProperties.usp_Installer_Delete, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                objCommand.Parameters.AddWithValue("@pIdInstaller", pIdInstaller);
                objCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al tratar de eliminar el Instalador:" + pIdInstaller + " .", ex);
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
                objConnection = null;
            }
        }

        /// <summary>
        /// Loads one installer into a table named "Installer", which callers read through
        /// objSet.Tables["Installer"]. If the id is not found, that table has no rows.
        /// </summary>
        public static DataSet SelectInstaller(int pIdInstaller)
        {
            SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection);

            try
            {
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(DADataAccessProperties.usp_Installer_SelectByIdInstaller, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                objCommand.Parameters.AddWithValue("@pIdInstaller", pIdInstaller);
                SqlDataAdapter objData = new SqlDataAdapter(objCommand);
                DataSet objSet = new DataSet();
                objData.Fill(objSet, "Installer");

                objData.Dispose();
                objData = null;
                // Disposing the adapter and command leaves the returned DataSet intact, because it
                // holds its own copy of the rows after Fill.
                objCommand.Dispose();

                return objSet;
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al obtener el registro del Id Installer:" + pIdInstaller + ". ", ex);
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
                objConnection = null;
            }

        }

        /// <summary>
        /// Loads every installer into a table named "AllInstaller".
        /// </summary>
        public static DataSet SelectAllInstaller()
        {
            SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection);

            try
            {
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(DADataAccessProperties.usp_Installer_SelectAll, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter objData = new SqlDataAdapter(objCommand);
                DataSet objSet = new DataSet();
                objData.Fill(objSet, "AllInstaller");

                objData.Dispose();
                objData = null;
                objCommand.Dispose();

                return objSet;
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al obtener los instaladores", ex);
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
                objConnection = null;
            }

        }

        /// <summary>
        /// Loads only the active installers. It uses the same table name, "AllInstaller", as
        /// SelectAllInstaller, so code that reads either result can look up one name.
        /// </summary>
        public static DataSet SelectAllInstallerActive()
        {
            SqlConnection objConnection = new SqlConnection(DADataAccessProperties.Connection);

            try
            {
                objConnection.Open();
                SqlCommand objCommand = new SqlCommand(DADataAccessProperties.usp_Installer_SelectAllActive, objConnection);
                objCommand.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter objData = new SqlDataAdapter(objCommand);
                DataSet objSet = new DataSet();
                objData.Fill(objSet, "AllInstaller");

                objData.Dispose();
                objData = null;
                objCommand.Dispose();

                return objSet;
            }
            catch (Exception ex)
            {
                throw new Exception("Data Access: Fallo al obtener los instaladores activos", ex);
            }
            finally
            {
                objConnection.Close();
                objConnection.Dispose();
                objConnection = null;
            }

        }
        #endregion
    }
}
