/*
 * Singleton that resolves eight named connection strings from configuration. The constructor first
 * reads each entry name from appSettings, where a missing setting becomes an empty name. It then
 * opens a configuration file chosen by ConfigType, using the same cases as ImpersonationUtil.
 * Last, it calls DecryptConnString, which unprotects the connectionStrings section in memory when
 * it is protected and fills the public properties. EncryptConnString works the other way: it
 * protects the section with the DPAPI provider and saves the file. After construction each
 * property holds plain connection string text, or null when its entry is absent or no
 * configuration was opened.
 */
using System;
using System.IO;
using System.Configuration;
using System.Web.Configuration;

namespace SOLBELOR.CommonLibrary
{
    public class ReadConfig : SingletonGeneric<ReadConfig>
    {
        /// <summary>
        /// Stays null when ConfigType is missing or outside 1 to 3. In that case both the encrypt
        /// and decrypt methods do nothing and every connection property stays null.
        /// </summary>
        private Configuration _configuration;
		
		/// <summary>
		/// Entry names to look up in the connectionStrings section, taken from appSettings keys
		/// with the same names. Each one is string.Empty when its setting is absent.
		/// </summary>
		private string _connectionStringName;
        private string _connectionStringNameOldSOLBELOR;
        private string _connectionStringNameOldSOLBELOR_SolbelorDB;
        private string _connectionStringNameOldSOLBELOR_SolbelorDB2;
        private string _connectionStringNameOldSOLBELOR_SolbelorDB3;
        private string _connectionStringNameOldSOLBELOR_SolbelorDB4;
        private string _connectionStringNameOldSOLBELOR_SolbelorDB5;
        private string _connectionStringName_TICA;

        private string _DataBaseConnection;

        /// <summary>
        /// The setters are public, so callers can replace the values read at construction.
        /// </summary>
        public string DataBaseConnection
        {
            get { return _DataBaseConnection; }
            set { _DataBaseConnection = value; }
        }

        private string _DataBaseConnectionOldSOLBELOR;

        public string DataBaseConnectionOldSOLBELOR
        {
            get { return _DataBaseConnectionOldSOLBELOR; }
            set { _DataBaseConnectionOldSOLBELOR = value; }
        }

        private string _DataBaseConnectionOldSOLBELOR_SolbelorDB;

        public string DataBaseConnectionOldSOLBELOR_SolbelorDB
        {
            get { return _DataBaseConnectionOldSOLBELOR_SolbelorDB; }
            set { _DataBaseConnectionOldSOLBELOR_SolbelorDB = value; }
        }

        private string _DataBaseConnectionOldSOLBELOR_SolbelorDB2;

        public string DataBaseConnectionOldSOLBELOR_SolbelorDB2
        {
            get { return _DataBaseConnectionOldSOLBELOR_SolbelorDB2; }
            set { _DataBaseConnectionOldSOLBELOR_SolbelorDB2 = value; }
        }

        private string _DataBaseConnectionOldSOLBELOR_SolbelorDB3;

        public string DataBaseConnectionOldSOLBELOR_SolbelorDB3
        {
            get { return _DataBaseConnectionOldSOLBELOR_SolbelorDB3; }
            set { _DataBaseConnectionOldSOLBELOR_SolbelorDB3 = value; }
        }

        private string _DataBaseConnectionOldSOLBELOR_SolbelorDB4;

        public string DataBaseConnectionOldSOLBELOR_SolbelorDB4
        {
            get { return _DataBaseConnectionOldSOLBELOR_SolbelorDB4; }
            set { _DataBaseConnectionOldSOLBELOR_SolbelorDB4 = value; }
        }

        private string _DataBaseConnectionOldSOLBELOR_SolbelorDB5;

        public string DataBaseConnectionOldSOLBELOR_SolbelorDB5
        {
            get { return _DataBaseConnectionOldSOLBELOR_SolbelorDB5; }
            set { _DataBaseConnectionOldSOLBELOR_SolbelorDB5 = value; }
        }

        private string _DataBaseConnection_TICA;

        public string DataBaseConnection_TICA
        {
            get { return _DataBaseConnection_TICA; }
            set { _DataBaseConnection_TICA = value; }
        }
    

        #region Constructor

        public ReadConfig()
            : base()
        {
            // Same rule as ImpersonationUtil: an absent ConfigType is 0 and opens no file.
            int configType = ConfigurationManager.AppSettings["ConfigType"] != null ? Convert.ToInt32(ConfigurationManager.AppSettings["ConfigType"]) : 0;

            // All names must be assigned before DecryptConnString runs at the end of the
            // constructor, because it indexes the connection strings by these values.
            _connectionStringName = ConfigurationManager.AppSettings["ConnectionStringName"] != null ?
                ConfigurationManager.AppSettings["ConnectionStringName"] : string.Empty;

            _connectionStringNameOldSOLBELOR = ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR"] != null ?
                ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR"] : string.Empty;

            _connectionStringNameOldSOLBELOR_SolbelorDB = ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB"] != null ?
                ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB"] : string.Empty;

            _connectionStringNameOldSOLBELOR_SolbelorDB2 = ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB2"] != null ?
                ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB2"] : string.Empty;

            _connectionStringNameOldSOLBELOR_SolbelorDB3 = ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB3"] != null ?
                ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB3"] : string.Empty;

            _connectionStringNameOldSOLBELOR_SolbelorDB4 = ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB4"] != null ?
                ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB4"] : string.Empty;

            _connectionStringNameOldSOLBELOR_SolbelorDB5 = ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB5"] != null ?
                ConfigurationManager.AppSettings["ConnectionStringNameOldSOLBELOR_SolbelorDB5"] : string.Empty;

            _connectionStringName_TICA = ConfigurationManager.AppSettings["ConnectionStringName_TICA"] != null ?
                ConfigurationManager.AppSettings["ConnectionStringName_TICA"] : string.Empty;

            switch (configType)
            {
                case 1:
                    _configuration = WebConfigurationManager.OpenWebConfiguration("~/web.config");
                    break;

                case 2:
                    _configuration = ConfigurationManager.OpenExeConfiguration(AppDomain.CurrentDomain.BaseDirectory + AppDomain.CurrentDomain.FriendlyName);
                    break;

                case 3: //app.config
                    // For a configuration file named "App.exe.config" this opens the configuration
                    // of "App.exe" in the base directory.
                    _configuration = ConfigurationManager.OpenExeConfiguration(AppDomain.CurrentDomain.BaseDirectory + "\\" + Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
                    break;
            }
            // Runs last, once both the names and _configuration are set.
            DecryptConnString();
        }



        #endregion Constructor

        #region EncriptDecriptMethods

        /// <summary>
        /// Protects the connectionStrings section with DataProtectionConfigurationProvider only
        /// when it is neither locked nor already protected, and saves the file only in that case.
        /// After construction, DecryptConnString has unprotected the section in memory when it was
        /// protected, so a call here then finds it unprotected and writes it back encrypted.
        /// </summary>
        public void EncryptConnString()
        {
            try
            {
                if (_configuration != null)
                {
                    // Set only when ProtectSection ran, so the file is written only when the
                    // protection changed.
                    bool IsEncrypt = false;
                    ConnectionStringsSection connStrings = _configuration.GetSection("connectionStrings") as ConnectionStringsSection;
                    if (connStrings != null)
                    {
                        if (!(connStrings.ElementInformation.IsLocked) &&
                            !(connStrings.SectionInformation.IsLocked))
                        {
                            if (!(connStrings.SectionInformation.IsProtected))
                            {
                                IsEncrypt = true;

                                connStrings.SectionInformation.ProtectSection(
                                    "DataProtectionConfigurationProvider");
                            }
                        }
                        if (IsEncrypt)
                        {
                            // ForceSave makes Save with ConfigurationSaveMode.Modified write the
                            // section even though only its protection changed.
                            connStrings.SectionInformation.ForceSave = true;
                            _configuration.Save(ConfigurationSaveMode.Modified);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unprotects in memory only and never saves, so the file on disk stays encrypted. A locked
        /// section is not unprotected, but its entries are still read below.
        /// </summary>
        private void DecryptConnString()
        {
            try
            {
                if (_configuration != null)
                {
                    ConnectionStringsSection connStrings = _configuration.GetSection("connectionStrings") as ConnectionStringsSection;

                    if (connStrings != null)
                    {
                        if (!(connStrings.ElementInformation.IsLocked) && !(connStrings.SectionInformation.IsLocked))
                        {
                            if (connStrings.SectionInformation.IsProtected)
                                _configuration.ConnectionStrings.SectionInformation.UnprotectSection();
                        }
                        // Each lookup returns null when no entry has that name. A missing entry
                        // therefore gives a null property and the other properties are still
                        // filled.
                        DataBaseConnection = connStrings.ConnectionStrings[_connectionStringName] == null ? null : connStrings.ConnectionStrings[_connectionStringName].ConnectionString;

                        DataBaseConnectionOldSOLBELOR = connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR] == null ? null : connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR].ConnectionString;
                        
                        DataBaseConnectionOldSOLBELOR_SolbelorDB = connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB] == null ? null : connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB].ConnectionString;
                        
                        DataBaseConnectionOldSOLBELOR_SolbelorDB2 = connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB2] == null ? null : connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB2].ConnectionString;
                        
                        DataBaseConnectionOldSOLBELOR_SolbelorDB3 = connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB3] == null ? null : connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB3].ConnectionString;
                        
                        DataBaseConnectionOldSOLBELOR_SolbelorDB4 = connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB4] == null ? null : connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB4].ConnectionString;
                        
                        DataBaseConnectionOldSOLBELOR_SolbelorDB5 = connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB5] == null ? null : connStrings.ConnectionStrings[_connectionStringNameOldSOLBELOR_SolbelorDB5].ConnectionString;

                        DataBaseConnection_TICA = connStrings.ConnectionStrings[_connectionStringName_TICA] == null ? null : connStrings.ConnectionStrings[_connectionStringName_TICA].ConnectionString;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion EncriptDecriptMethods
    }
}
