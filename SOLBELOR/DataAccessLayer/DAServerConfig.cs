/*
 * Reads application, module, file-extension and folder configuration through stored procedures.
 * Each reader is mapped with the ToList extension into configuration collections. Every method
 * opens and closes its own connection, so calls share no state and can be made in any order.
 * Applications are keyed by their Application value and modules by their id as text. File
 * extensions and folders are appended to plain lists. GetAppByIdApplication keeps only the first
 * matching row, or returns null.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.AppConfiguration;



namespace SOLBELOR.DataAccessLayer
{
    public static class DAServerConfig
    {
        /// <summary>
        /// Takes every row from usp_Application_Select with no filter. ToList produces a List,
        /// which ForEach then walks to fill the dictionary-style collection.
        /// </summary>
        public static ApplicationList GetAppList()
        {
            ApplicationList lstApp = new ApplicationList();
            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_Application_Select", conn) { CommandType = System.Data.CommandType.StoredProcedure };

                // Each App is stored under its Application value, so later lookups go by that
                // value rather than by numeric id.
                cmd.ExecuteReader().ToList<App>().ForEach(a => lstApp.Add(a.Application, a));
            }

            return lstApp;
        }

        public static ApplicationList GetAppListWithServerSideInfo()
        {
            ApplicationList lstApp = new ApplicationList();
            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_Application_SelectServer", conn) { CommandType = System.Data.CommandType.StoredProcedure };

                // All three flags are fixed to 1, so callers always receive the set the procedure
                // selects for those values and cannot vary it.
                cmd.Parameters.AddWithValue("@pIsApplication", 1);
                cmd.Parameters.AddWithValue("@pIsServer", 1);
                cmd.Parameters.AddWithValue("@pActive", 1);

                cmd.ExecuteReader().ToList<App>().ForEach(a => lstApp.Add(a.Application, a));
            }

            return lstApp;
        }

        public static ModuleListServer GetModuleListByApp(int IdApplication, bool pActive)
        {
            ModuleListServer lstModule = new ModuleListServer();
            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_Module_GetByApplication", conn) { CommandType = System.Data.CommandType.StoredProcedure};

                cmd.Parameters.AddWithValue("@pIdApplication", IdApplication);
                // The bool is passed as is, and AddWithValue maps it to a SQL bit parameter.
                cmd.Parameters.AddWithValue("@pActive", pActive);

                // Modules are keyed by IdModule turned into a string, so module 7 ends up under
                // the key "7".
                cmd.ExecuteReader().ToList<Mod>().ForEach(m => lstModule.Add(m.IdModule.ToString(), m));
            }

            return lstModule;
        }

        /// <summary>
        /// The list is created up front, so the method returns an empty list rather than null when
        /// the procedure yields no rows.
        /// </summary>
        public static List<FileExtensionVO> GetFileExtension(int pIdApplication, int pIdModule)
        {
            List<FileExtensionVO> lstFileExtensionFormat = new List<FileExtensionVO>();

            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_ModuleFileExtension_GetByApplication", conn) { CommandType = System.Data.CommandType.StoredProcedure };

                cmd.Parameters.AddWithValue("@pIdApplication", pIdApplication);
                cmd.Parameters.AddWithValue("@pIdModule", pIdModule);

                lstFileExtensionFormat.AddRange(cmd.ExecuteReader().ToList<FileExtensionVO>());
            }

            return lstFileExtensionFormat;
        }

        public static FolderList GetFolder(int pIdApplication, int pIdModule)
        {
            FolderList lstFolder = new FolderList();

            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand("usp_ModuleParameter_GetFolder", conn) { CommandType = System.Data.CommandType.StoredProcedure };

                cmd.Parameters.AddWithValue("@pIdApplication", pIdApplication);
                cmd.Parameters.AddWithValue("@pIdModule", pIdModule);

                // Folders are appended in the order the reader returns them, with no key and no
                // de-duplication.
                lstFolder.AddRange(cmd.ExecuteReader().ToList<Folders>());
            }

            return lstFolder;
        }

        public static App GetAppByIdApplication(int pIdApplication)
        {
            List<App> lstApp = new List<App>();

            using (SqlConnection conn = new SqlConnection(DADataAccessProperties.Connection))
            {
                conn.Open();

                // Unlike the other methods here, this one takes the procedure name from
                // DADataAccessProperties instead of a literal.
                SqlCommand cmd = new SqlCommand(DADataAccessProperties.usp_Application_Get, conn) { CommandType = System.Data.CommandType.StoredProcedure};

                cmd.Parameters.AddWithValue("@pIdApplication", pIdApplication);

                lstApp.AddRange(cmd.ExecuteReader().ToList<App>());
            }

            // FirstOrDefault returns null when no application has this id and ignores any further
            // rows.
            return lstApp.FirstOrDefault();
        }
    }
}
