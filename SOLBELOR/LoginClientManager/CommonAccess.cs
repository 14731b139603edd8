/*
 * Reads and writes login-client configuration through the static DAAccessConfig data layer and
 * turns its DataSets and DataTables into login headers, module lists, file-extension lists,
 * validator lists and per-module folder and image parameters. GetLoginHeaderList builds one
 * LoginHeader per row of the "Login" table and adds each login's inboxes, file extensions and
 * proxy row. UpdateLogin writes a header back and marks its login and inbox as the last used.
 * GetParameterDetails fills a three-table DataSet that GetFileExtensionValidatorList,
 * GetFoldersDictionary and GetImageExtensionDictionary then filter by module name. Every module
 * name placed in a DataTable.Select filter first passes through EscapeFilterValue.
 */
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.AppConfiguration;
using SOLBELOR.DataAccessLayer;
using SOLBELOR.DataLayer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace SOLBELOR.LoginClientManager
{
    /// <summary>
    /// Derives from SingletonGeneric with itself as the type argument; apart from ConfigLocal it
    /// keeps no state, so each method goes to DAAccessConfig on every call.
    /// </summary>
    public class CommonAccess : SingletonGeneric<CommonAccess>
    {
        #region Singleton members
        /// <summary>
        /// Starts as null and changes only through the ConfigLocal setter; none of the methods
        /// below read it.
        /// </summary>
        DataSet _configLocal = null;

        public DataSet ConfigLocal
        {
            get { return _configLocal; }
            set { _configLocal = value; }
        }
        #endregion

        /// <summary>
        /// Unlike the wrappers that follow, this passes any data-layer exception through unchanged.
        /// </summary>
        public List<SOLBELOR.CommonLibrary.AppConfiguration.App> GetApplications()
        {
            return DAAccessConfig.ApplicationGetAll();
        }

        public DataSet GetWebService()
        {
            try
            {
                return DAAccessConfig.SelectInTableWebService();
            }
            catch (Exception e)
            {
                // The original exception is kept as InnerException, so the data-layer cause stays
                // available under the Spanish message.
                throw new Exception("Fallo al obtener la lista de Web Services.", e);
            }
        }
        public DataSet GetActiveWebService()
        {
            try
            {
                return DAAccessConfig.SelectInTableWebServiceActive();
            }
            catch (Exception e)
            {
                throw new Exception("Fallo al obtener la lista de Web Services activos.", e);
            }
        }
        public DataSet GetOperationSOLBELOR()
        {
            try
            {
                return DAAccessConfig.SelectInTableOperationSolbelor();
            }
            catch (Exception e)
            {
                throw new Exception("Fallo al obtener la lista de Tipo de Operaciones SOLBELOR.", e);
            }
        }

        public DataSet GetConnectionType()
        {
            try
            {
                return DAAccessConfig.ConnectionType_SelectAll();
            }
            catch (Exception e)
            {
                throw new Exception("Fallo al obtener la lista de Conexiones.", e);
            }
        }
        public DataSet GetConnectionMode()
        {
            try
            {
                return DAAccessConfig.ConnectionMode_SelectAll();
            }
            catch (Exception e)
            {
                // Wraps the failure the same way as GetConnectionType, with the same message text.
                throw new Exception("Fallo al obtener la lista de Conexiones.", e);
            }
        }

        public DataSet GetPercentageSpeed()
        {
            try
            {
                return DAAccessConfig.PercentageSpeed_SelectAll();
            }
            catch (Exception e)
            {
                throw new Exception("Fallo al obtener la lista de posibles porcentajes para transmitir.", e);
            }
        }

        /// <summary>
        /// A null header is ignored without error. The data-layer calls run in a fixed order: the
        /// client interface row, then the proxy row, then the clean of this login's last-inbox mark
        /// before IdInbox is set, then ResetLastLogin before UpdateLastLogin, so each reset runs
        /// before the update it pairs with.
        /// </summary>
        public void UpdateLogin(LoginHeader pLoginHeader)
        {
            if (pLoginHeader != null)
            {
                try
                {
                    DAAccessConfig.UpdateTableClientInterface(pLoginHeader.Alias, pLoginHeader.Login, pLoginHeader.UserPassword, pLoginHeader.UploadSpeed, pLoginHeader.DownloadSpeed, pLoginHeader.IdSendSpeedPercent, pLoginHeader.IdDownLoadSpeedPercent, pLoginHeader.IdBandwith, pLoginHeader.IdOperationSolbelor, pLoginHeader.IdConnectionMode, pLoginHeader.Root, pLoginHeader.IdWebService, pLoginHeader.WebServicePath, pLoginHeader.UseProxy);
                    // With no Proxy object the proxy row is left as it is, although UseProxy was
                    // already written by the call above.
                    if (pLoginHeader.Proxy != null)
                        DAAccessConfig.UpdateOrInsertTableUserParameter(pLoginHeader.IdLogin, pLoginHeader.Proxy.HTTPProxy, pLoginHeader.Proxy.Port, pLoginHeader.Proxy.Autentication, pLoginHeader.Proxy.Domain, pLoginHeader.Proxy.User, pLoginHeader.Proxy.Password);
                    DAAccessConfig.LoginInbox_UpdateCleanLastInbox(pLoginHeader.IdLogin);
                    DAAccessConfig.LoginInbox_UpdateLastInbox(pLoginHeader.IdLogin, pLoginHeader.IdInbox);
                    DAAccessConfig.ResetLastLogin();
                    DAAccessConfig.UpdateLastLogin(pLoginHeader.IdLogin);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the DataSet has no "Login" table. For each login three more
        /// queries run (inboxes, file extensions, user parameters), so ten logins cost thirty
        /// queries after the first.
        /// </summary>
        public LoginHeaderList GetLoginHeaderList()
        {
            LoginHeaderList dicLoginHeaderList = new LoginHeaderList();

            try
            {
                DataSet dsLoginHeaderList = DAAccessConfig.SelectTableClientALL();
                if (dsLoginHeaderList.Tables["Login"] != null)
                {
                    foreach (DataRow dr in dsLoginHeaderList.Tables["Login"].Rows)
                    {
                        LoginHeader loginHeader = new LoginHeader();
                        loginHeader.Alias = dr["Alias"].ToString();
                        loginHeader.Application = dr["Application"].ToString();
                        loginHeader.IdApplication = Convert.ToInt32(dr["IdApplication"]);
                        // ValidUntil is parsed from its string form with the current culture; a
                        // DBNull becomes an empty string, which Convert.ToDateTime rejects with a
                        // FormatException.
                        loginHeader.CertificateExpirationDate = Convert.ToDateTime(dr["ValidUntil"].ToString());
                        loginHeader.CertificateSerialNumber = dr["SerialNumber"].ToString();
                        loginHeader.IdBandwith = Convert.ToInt32(dr["IdConnectionType"]);
                        loginHeader.IdConnectionMode = Convert.ToInt32(dr["IdConnectionMode"]);
                        loginHeader.IdDownLoadSpeedPercent = Convert.ToInt32(dr["IdPercentageReceivedSpeed"]);
                        loginHeader.IdLogin = Convert.ToInt32(dr["IdLogin"]);
                        loginHeader.IdOperationSolbelor = Convert.ToInt32(dr["IdOperationSolbelor"]);
                        loginHeader.IdSendSpeedPercent = Convert.ToInt32(dr["IdPercentageSendSpeed"]);
                        loginHeader.IdWebService = Convert.ToInt32(dr["IdWebService"]);
                        loginHeader.InboxList = GetInboxByIdLogin(loginHeader.IdLogin);
                        // Only the first inbox flagged IsLastInbox is used; if none is flagged,
                        // IdInbox, Inbox, Key and Vector keep their default values.
                        TableInboxVO vo = loginHeader.InboxList.FirstOrDefault(i => i.IsLastInbox);
                        if (vo != null)
                        {
                            loginHeader.IdInbox = vo.IdInbox;
                            loginHeader.Inbox = vo.Inbox;
                            loginHeader.Key = vo.Key;
                            loginHeader.Vector = vo.Vector;
                        }
                        loginHeader.ExtensionList = DAAccessConfig.SelectInTableFileExtension(loginHeader.IdLogin);
                        // Derived rather than read: connection mode 0 gives true, and any other
                        // mode, for example 1, gives false.
                        loginHeader.IsConnected = loginHeader.IdConnectionMode == 0;
                        loginHeader.IsRevoked = Convert.ToBoolean(dr["IsRevoked"]);
                        loginHeader.DownloadSpeed = Convert.ToInt32(dr["ReceivedSpeed"]);
                        loginHeader.Root = dr["Root"].ToString();
                        loginHeader.UploadSpeed = Convert.ToInt32(dr["SendSpeed"]);
                        loginHeader.Login = dr["Login"].ToString();
                        loginHeader.UserName = dr["Name"].ToString();
                        loginHeader.LastName = dr["LastName"].ToString();
                        loginHeader.UserPassword = dr["Password"].ToString();
                        loginHeader.UserPasswordHashed = dr["PasswordHashed"].ToString();
                        loginHeader.WebServicePath = dr["WebServicePath"].ToString();
                        loginHeader.LastUpdateConfig = Convert.ToDateTime(dr["LastUpdateConfig"].ToString());
                        loginHeader.IsLastLogin = Convert.ToBoolean(dr["LastLogin"]);
                        loginHeader.IdConfiguration = Convert.ToInt32(dr["IdConfiguration"]);
                        loginHeader.UseProxy = Convert.ToBoolean(dr["UseProxy"]);
                        DataTable dsUserParameter = DAAccessConfig.SelectInTableUserParameter(loginHeader.IdLogin);
                        // Each user-parameter row replaces the previous Proxy, so with several
                        // rows the last one wins, and with none Proxy is left unset. The String
                        // casts throw InvalidCastException on a DBNull column.
                        foreach (DataRow drUserParameter in dsUserParameter.Rows)
                        {
                            TableUserParameterVO userParameter = new TableUserParameterVO();
                            userParameter.HTTPProxy = (String)drUserParameter["HTTPProxy"];
                            userParameter.Port = Convert.ToInt32(drUserParameter["Port"]);
                            userParameter.Autentication = (String)drUserParameter["Autentication"];
                            userParameter.Domain = (String)drUserParameter["Domain"];
                            userParameter.User = (String)drUserParameter["User"];
                            userParameter.Password = (String)drUserParameter["Password"];
                            loginHeader.Proxy = userParameter;
                        }
                        dicLoginHeaderList.Add(loginHeader.IdLogin, loginHeader);
                    }
                }
                return dicLoginHeaderList;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// Returns null when the data layer gives back no inbox.
        /// </summary>
        private TableInboxVO GetLastIdInbox(int pIdLogin)
        {
            return DAAccessConfig.LoginInbox_GetLastInbox(pIdLogin).FirstOrDefault();
        }

        private List<TableInboxVO> GetInboxByIdLogin(int pIdLogin)
        {
            return DAAccessConfig.SelectInTableInbox(pIdLogin);
        }
     
        public int GetIdLoginConfig(int pIdInbox)
        {
            return DAAccessConfig.SelectTableLoginConfiguration(pIdInbox);
        }

        /// <summary>
        /// Unlike UpdateLogin there is no null check, so a null header throws
        /// NullReferenceException; a null Proxy makes it do nothing.
        /// </summary>
        public void UpdateLoginParameter(LoginHeader pLoginHeader)
        {
            if (pLoginHeader.Proxy != null)
                DAAccessConfig.UpdateOrInsertTableUserParameter(pLoginHeader.IdLogin, pLoginHeader.Proxy.HTTPProxy, pLoginHeader.Proxy.Port, pLoginHeader.Proxy.Autentication, pLoginHeader.Proxy.Domain, pLoginHeader.Proxy.User, pLoginHeader.Proxy.Password);
        }

        public DataTable GetModuleDataTable(int pIdLogin)
        {
            return DAAccessConfig.SelectInTableModule(pIdLogin);
        }

        /// <summary>
        /// Keeps only rows whose InExtension flag equals pInExtension; with false, a row with
        /// InExtension true is skipped. The Module and Alias casts throw on DBNull.
        /// </summary>
        public ModuleList GetModuleList(DataTable dsModuleList, bool pInExtension)
        {
            ModuleList moduleList = new ModuleList();
            foreach (DataRow dr in dsModuleList.Rows)
            {
                if (Convert.ToBoolean(dr["InExtension"]) == pInExtension)
                    moduleList.Add((String)dr["Module"], (String)dr["Alias"]);
            }
            return moduleList;
        }
       

        public List<FileExtensionVO> GetFileExtensionByIdLogin(int pIdLogin)
        {
            return DAAccessConfig.SelectInTableFileExtension(pIdLogin);
        }

        /// <summary>
        /// Builds the filter Module = 'name'; a module A'B becomes 'A''B', and a null module
        /// becomes '' and matches only empty module names. Extensions are upper-cased, so "xml"
        /// comes back as "XML", matching the upper-cased FileExtension column that
        /// GetParameterDetails builds.
        /// </summary>
        public List<FileExtensionVO> GetFileExtensionList(string pModulo, DataTable dtFileExtensionByIdLogin)
        {
            List<FileExtensionVO> fileExtensionList = new List<FileExtensionVO>();
            foreach (DataRow dr in dtFileExtensionByIdLogin.Select(string.Format("Module = {0}", "'" + EscapeFilterValue(pModulo) + "'")))
            {
                fileExtensionList.Add(new FileExtensionVO(Convert.ToInt32(dr["IdFileExtension"]),
                                                          dr["Module"].ToString(),
                                                          dr["FileExtension"].ToString().ToUpper(),
                                                          dr["PathXsd"].ToString(),
                                                          dr["SpecialCharacter"].ToString(),
                                                          Convert.ToInt32(dr["MaxFileSize"]),
                                                          Convert.ToBoolean(dr["IsLongName"]),
                                                          Convert.ToBoolean(dr["InExtension"])));
            }
            return fileExtensionList;
        }

        /// <summary>
        /// carga de los parámetros especificos de cada modulo.
        /// </summary>
        public void GetParameterDetails(ref DataSet dsParameters, DataTable dsModuleList, int pIdLogin, int pIdConfiguration)
        {
            // Replaces whatever DataSet the caller passed through ref; any previous content is not
            // merged. Any failure is rethrown to the caller.
            try
            {
                dsParameters = new DataSet();
                int idModule;

                // Columns added without a type hold strings, so numeric ids copied here come back
                // out as text and are parsed again in GetFileExtensionValidatorList.
                DataTable dtValidatorExtension = new DataTable("FileExtensionValidator");
                dtValidatorExtension.Columns.Add("IdValidator");
                dtValidatorExtension.Columns.Add("Validator");
                dtValidatorExtension.Columns.Add("Description");
                dtValidatorExtension.Columns.Add("IdFileExtension");
                dtValidatorExtension.Columns.Add("FileExtension");
                dtValidatorExtension.Columns.Add("Module");

                DataTable dtFolders = new DataTable("Folders");
                dtFolders.Columns.Add("Name");
                dtFolders.Columns.Add("Module");
                dtFolders.Columns.Add("Value");

                DataTable dtImageValidators = new DataTable("ImageValidators");
                dtImageValidators.Columns.Add("Name");
                dtImageValidators.Columns.Add("Module");
                dtImageValidators.Columns.Add("Value");

                dsParameters.Tables.Add(dtValidatorExtension);
                dsParameters.Tables.Add(dtFolders);
                dsParameters.Tables.Add(dtImageValidators);

                // The distinct projection on IdModule makes each module be queried once, even when
                // the module table holds several rows for it, such as one with InExtension true
                // and one with false.
                foreach (DataRow dr in dsModuleList.DefaultView.ToTable(true, new string[] { "IdModule" }).Rows)
                {
                    idModule = Convert.ToInt32(dr["IdModule"]);

                    // The local variable is reassigned to the query result here, so the validator
                    // table inside dsParameters stays reachable only by its name, which is why
                    // rows are added through dsParameters.Tables rather than the variable.
                    dtValidatorExtension = DAAccessConfig.SelectInTableValidator(pIdConfiguration, idModule);
                    foreach (DataRow row in dtValidatorExtension.Rows)
                    {
                        dsParameters.Tables["FileExtensionValidator"].Rows.Add(new object[] { 
                            row["IdValidator"], 
                            row["Validator"], 
                            row["Description"], 
                            row["IdFileExtension"], 
                            Convert.ToString(row["FileExtension"]).ToUpper(), 
                            row["Module"] });
                    }

                    // Every parameter row goes to exactly one table: Folders when IsFolder is
                    // true, ImageValidators otherwise.
                    DataTable dtParameter = DAAccessConfig.SelectInTableParameter(pIdLogin, idModule);
                    foreach (DataRow row in dtParameter.Select())
                    {
                        if (Convert.ToBoolean(row["IsFolder"]))
                        {
                            // dtFolders is never reassigned, so NewRow produces a row with the
                            // schema of the table inside dsParameters, and it can be added there.
                            DataRow file = dtFolders.NewRow();
                            file["Name"] = row["Parameter"].ToString();
                            file["Value"] = row["Value"].ToString();
                            file["Module"] = row["Module"].ToString();
                            dsParameters.Tables["Folders"].Rows.Add(file);
                        }
                        else
                        {
                            DataRow file = dtImageValidators.NewRow();
                            file["Name"] = row["Parameter"].ToString();
                            file["Value"] = row["Value"].ToString();
                            file["Module"] = row["Module"].ToString();
                            dsParameters.Tables["ImageValidators"].Rows.Add(file);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// Only rows whose Name matches TaskProperties.NameImageExtension contribute. Their Value
        /// is split on commas without trimming: "JPG,TIF" adds "JPG" and "TIF", "JPG, TIF" adds "
        /// TIF" with a leading space, and an empty Value adds one empty string. Several matching
        /// rows all append.
        /// </summary>
        public ImageExtensionList GetImageExtensionDictionary(string pModulo, DataTable dtImageValidators)
        {
            ImageExtensionList imageExtentionList = new ImageExtensionList();
            foreach (DataRow dr in dtImageValidators.Select("Module = '" + EscapeFilterValue(pModulo) + "'"))
            {
                if (dr["Name"].ToString() == TaskProperties.NameImageExtension.ToString())
                {
                    string[] Extentions = dr["Value"].ToString().Split(',');
                    if (Extentions.Length > 0)
                    {
                        for (int i = 0; i <= Extentions.Length - 1; ++i)
                        {
                            imageExtentionList.Add(Extentions[i].ToString());
                        }
                    }
                }
            }
            return imageExtentionList;
        }

        /// <summary>
        /// Returns the Value of the first row matching both module and folder name, or an empty
        /// string when none matches; Value was stored with ToString, so it is never DBNull.
        /// </summary>
        public string GetFoldersDictionary(string pModulo, string pFolder, DataTable dtFolders)
        {
            foreach (DataRow dr in dtFolders.Select(string.Format("Module = {0} and Name = {1}", "'" + EscapeFilterValue(pModulo) + "'", "'" + EscapeFilterValue(pFolder) + "'")))
            {
                return (String)dr["Value"];
            }
            return string.Empty;
        }

        /// <summary>
        /// IdValidator is stored as text in the table built by GetParameterDetails and parsed back
        /// to int here; FileExtension is already upper case.
        /// </summary>
        public FileExtensionValidatorList GetFileExtensionValidatorList(string pModulo, DataTable dtFileExtensionValidators)
        {
            FileExtensionValidatorList fileExtensionValidatorList = new FileExtensionValidatorList();
            foreach (DataRow dr in dtFileExtensionValidators.Select(string.Format("Module = {0}", "'" + EscapeFilterValue(pModulo) + "'")))
            {
                FileExtensionValidator fileExtensionValidator = new FileExtensionValidator(
                                                                    Convert.ToInt32(dr["IdValidator"].ToString()),
                                                                    dr["Validator"].ToString(),
                                                                    dr["Description"].ToString(),
                                                                    Convert.ToInt32(dr["IdFileExtension"]),
                                                                    dr["FileExtension"].ToString(),
                                                                    dr["Module"].ToString());
                fileExtensionValidatorList.Add(fileExtensionValidator);
            }
            return fileExtensionValidatorList;
        }

        /// <summary>
        /// Doubling single quotes is how a quote is written inside a DataTable filter string
        /// literal; a null passes through, and the callers' concatenation then turns it into ''.
        /// </summary>
        private static string EscapeFilterValue(string pValue)
        {
            return pValue == null ? pValue : pValue.Replace("'", "''");
        }
    }
}
