/*
 * Stores and restores skin packages in the database through DAAccessConfig, keyed by the login
 * configuration id that CommonAccess returns for an inbox. InsertPackage reads the package bytes,
 * parses the file name into the static date, hour and skin properties, and writes the row.
 * LoadPackageFromDB reads the stored bytes back, decrypts them and extracts them into a folder.
 * The static properties are shared by all callers, so their values come from the most recent
 * SplitFile call.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;

using SOLBELOR.CommonLibrary;
using SOLBELOR.ClientManager;
using SOLBELOR.CryptoManager;
using SOLBELOR.DataLayer;
using SOLBELOR.LoginCommon;
using SOLBELOR.LoginClientManager;

namespace SOLBELOR.ClientManager.Skin
{
    public static class SkinManager
    {
        public static string date { get; set; }
        public static string skin { get; set; }
        public static string hour { get; set; }
        public static string idConfig { get; set; }


        /// <summary>
        /// Inserts into Table Skin.
        /// </summary>
        /// <param name="pIdInbox"></param>
        /// <param name="pathTicaSkin"></param>
        public static void InsertPackage(int pIdInbox, string pathTicaSkin)
        {
            try
            {
                // Single-element array, so the loop body runs once, for pathTicaSkin.
                string[] carpetas = { pathTicaSkin };
                 Byte[] bit;
                foreach (string skinCarpeta in carpetas)
                {
                    bit = File.ReadAllBytes(skinCarpeta);
                    SplitFile(skinCarpeta);
                    // Bytes are stored exactly as read from disk; no encryption happens here,
                    // while LoadPackageFromDB decrypts what it reads back.
                    SOLBELOR.DataAccessLayer.DAAccessConfig.UpdateOrInsertTableSkin(SingletonGeneric<CommonAccess>.Singleton.GetIdLoginConfig(pIdInbox), skin, bit, DateTime.Now);
                }
                bit = null;

            }
            catch (Exception ex)
            {

                throw new Exception("Fallo al insertar el skin en la base de datos", ex);
            }
        }

        public static void SplitFile(string path)
        {
            FileInfo fileInfo = new FileInfo(path);
            string fileName = fileInfo.Name;
            string[] fecha;
            string[] nameFecha;
            
            // Takes the text after the last '-'; for "theme-A_B.pkg" this gives "A_B.pkg", date
            // "A" and hour "B". With no '-' the whole name is used, and with no '_' the hour
            // lookup throws IndexOutOfRangeException.
            string after = fileName.Substring(fileName.LastIndexOf('-') + 1);
            fecha = after.Split('.');
            nameFecha = fecha[0].Split('_');
            date = nameFecha[0];
            hour = nameFecha[1];
            


            // skin keeps the whole suffix including the extension, e.g. "A_B.pkg".
            skin = fileName.Substring(fileName.LastIndexOf('-') + 1);
        }

        public static void DecompressFile(Byte[] buffer, string pSkinPath)
        {
           Directory.CreateDirectory(pSkinPath);
           CompressionHelper.DecompressMultipleFiles(pSkinPath, buffer);
        }
        public static string[] GetImageFromFile(string path)
        {
            string[] filesName;
            // File.Exists is false for a directory, so a folder path reaches CreateDirectory,
            // which does nothing if the folder already exists, and is then listed.
            if (System.IO.File.Exists(path))
            {
                filesName = System.IO.Directory.GetFiles(path);
                
                return filesName;
            }
            Directory.CreateDirectory(path);
            filesName = System.IO.Directory.GetFiles(path);
            return filesName;
        }

        /// <summary>
        /// Loads the package from the database.
        /// </summary>
        /// <param name="pIdInbox"></param>
        /// <param name="pSkinPath"></param>
        public static bool LoadPackageFromDB(int pIdInbox, string pSkinPath)
        {
            // A null buffer means no stored skin; the method returns false without touching the
            // folder.
            Byte[] buffer = SOLBELOR.DataAccessLayer.DAAccessConfig.SelectInTableSkinDefault(SingletonGeneric<CommonAccess>.Singleton.GetIdLoginConfig(pIdInbox));

            if (buffer != null)
            {
               DecompressFile(buffer.DecryptDefault(), pSkinPath);
               buffer = null;
                
                return true;
            }
            return false;

        }
        /// <summary>
        /// Used to clear the folder every time the client loads a new skin
        /// </summary>
        /// <param name="path"></param>
        
        public static void DeleteFiles(String path)
        {
            // Only files directly in the folder are removed; subfolders stay, and a missing folder
            // is created empty.
            string[] filesName = GetImageFromFile(path);
            foreach (string filen in filesName)
            {
                System.IO.File.Delete(filen);
            }
            
        }
    }
    
}
