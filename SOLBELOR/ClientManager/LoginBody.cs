/*
 * Exposes per-login lookups by forwarding each call to the shared CommonAccess singleton, adding
 * the IdLogin and IdConfiguration inherited from LoginHeader where a call needs them.
 * GetModuleDataSet returns the module table that GetModuleList and GetParameterDetails take as
 * input. The folder, image and file-extension helpers take a module name plus a table the caller
 * already holds and return what CommonAccess builds from it. No state is kept besides
 * CurrentLogin, which none of these methods read.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.AppConfiguration;
using SOLBELOR.CommonLibrary.GeneralLog;
using SOLBELOR.LoginCommon;
using SOLBELOR.LoginClientManager;

namespace SOLBELOR.ClientManager
{
    public class LoginBody: LoginHeader
    {
        /// <summary>
        /// Represents current logging.
        /// </summary>
        private LoginHeader _currentLogin;
        /// <summary>
        /// CurrentLogin is a separate LoginHeader reference; the forwarding methods use this
        /// object's own inherited ids, not CurrentLogin's.
        /// </summary>
        public LoginHeader CurrentLogin
        {
            get { return _currentLogin; }
            set { _currentLogin = value; }
        }

       public LoginBody()
        {

        }
        
        public DataTable GetModuleDataSet()
        {        
             // Reads the inherited IdLogin, so it must already be set before this call.
             return SingletonGeneric<CommonAccess>.Singleton.GetModuleDataTable(base.IdLogin);        
        }

        public ModuleList GetModuleList(DataTable dsModuleList)
        {
            // The false flag passes through unchanged to CommonAccess.GetModuleList, which decides
            // what it controls.
            return SingletonGeneric<CommonAccess>.Singleton.GetModuleList(dsModuleList, false);
        }

        public List<FileExtensionVO> GetFileExtensionByIdLogin()
       {          
            return SingletonGeneric<CommonAccess>.Singleton.GetFileExtensionByIdLogin(base.IdLogin);
        }

       public List<FileExtensionVO> GetFileExtensionList(string pModulo, System.Data.DataTable dtFileExtensionByIdLogin)
       {
           return SingletonGeneric<CommonAccess>.Singleton.GetFileExtensionList(pModulo, dtFileExtensionByIdLogin);
       }

        public void GetParameterDetails(ref DataSet dsParameters, DataTable dsModuleList)
        {
            // dsParameters is passed by ref, so CommonAccess may fill or replace the caller's
            // DataSet; both inherited ids go along with the module table.
            SingletonGeneric<CommonAccess>.Singleton.GetParameterDetails(ref dsParameters, dsModuleList, base.IdLogin, base.IdConfiguration);
        }

        public ImageExtensionList GetImageExtensionDictionary(String pModulo, DataTable dtImageValidators)
        {
            return SingletonGeneric<CommonAccess>.Singleton.GetImageExtensionDictionary(pModulo, dtImageValidators);
        }

        public string GetFoldersDictionary(String pModulo, String pFolder, DataTable dtFolders)
        {
            return SingletonGeneric<CommonAccess>.Singleton.GetFoldersDictionary(pModulo, pFolder, dtFolders);
        }

        public FileExtensionValidatorList GetFileExtensionValidatorList(String pModulo, DataTable dtFileExtensionValidators)
        {
            return SingletonGeneric<CommonAccess>.Singleton.GetFileExtensionValidatorList(pModulo, dtFileExtensionValidators);
        }
    }

}
