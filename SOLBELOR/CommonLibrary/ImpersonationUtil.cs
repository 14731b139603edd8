/*
 * Singleton that impersonates a Windows account read from configuration. The constructor picks a
 * configuration file from the ConfigType app setting, then decrypts the section named by the
 * ImpersonateUser setting into a UserElement and copies its domain, user and password. Impersonate
 * logs that account on through advapi32, duplicates the token at impersonation level and
 * impersonates it on the current thread. Undo ends the impersonation and releases the context, and
 * calls are meant to be paired, Impersonate then Undo.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Configuration;
using System.Security.Permissions;
using System.ComponentModel;
using System.Web.Configuration;
using System.IO;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>Provee un mecanismo plausible de impersonificación, basado en el ejemplo
    /// publicado por Microsoft: http://support.microsoft.com/default.aspx?scid=kb;es;306158
    /// </summary>
    public class ImpersonationUtil : SingletonGeneric<ImpersonationUtil>
    {
        #region Constantes y enumeraciones
        /// <summary>
        /// Win32 logon type and provider values for LogonUser. Only the interactive type and the
        /// default provider are passed.
        /// </summary>
        const uint LOGON32_LOGON_INTERACTIVE = 2;
        const uint LOGON32_LOGON_NETWORK = 3;
        const uint LOGON32_LOGON_BATCH = 4;
        const uint LOGON32_LOGON_SERVICE = 5;
        const uint LOGON32_LOGON_UNLOCK = 7;
        const uint LOGON32_LOGON_NETWORK_CLEARTEXT = 8;
        const uint LOGON32_LOGON_NEW_CREDENTIALS = 9;
        const uint LOGON32_PROVIDER_DEFAULT = 0;
        const uint LOGON32_PROVIDER_WINNT35 = 1;
        const uint LOGON32_PROVIDER_WINNT40 = 2;
        const uint LOGON32_PROVIDER_WINNT50 = 3;

        /// <summary>
        /// Win32 impersonation levels. DuplicateToken receives SecurityImpersonation, which allows
        /// the token to impersonate on the local machine.
        /// </summary>
        private enum _SECURITY_IMPERSONATION_LEVEL : int
        {
            SecurityAnonymous = 0,
            SecurityIdentification = 1,
            SecurityImpersonation = 2,
            SecurityDelegation = 3
        }
        #endregion

        #region Propiedades

        private UserElement UserInfo
        {
            get { return _UserInfo; }
            set { _UserInfo = value; }
        }
        #endregion

        #region Funciones No Administradas de Win32
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        private static extern int LogonUser(string lpszUserName, string lpszDomain, string lpszPassword, uint dwLogonType, uint dwLogonProvider, ref nint phToken);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int DuplicateToken(nint hToken, uint impersonationLevel, ref nint hNewToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(nint hObject);

        #endregion

        #region Campos Privados
        /// <summary>
        /// Credentials copied from UserInfo in the constructor. They stay null when the section
        /// yields no user.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        private string _domain;
        [MarshalAs(UnmanagedType.LPWStr)]
        private string _login;
        [MarshalAs(UnmanagedType.LPWStr)]
        private string _password;
        private Configuration _configuration;
        private UserElement _UserInfo;
        /// <summary>
        /// Non-null only while impersonating. Both Impersonate and Undo use it to tell whether
        /// impersonation is active.
        /// </summary>
        private WindowsImpersonationContext _impersonationContext;
        #endregion

        #region Constructores
        /// <summary>Constructor de ImpersonationUtil.</summary>
        public ImpersonationUtil()
            : base()
        {
            // A missing ConfigType means 0, which matches no case below and leaves _configuration
            // null. A non-numeric value makes Convert.ToInt32 throw.
            int configType = ConfigurationManager.AppSettings["ConfigType"] != null ? Convert.ToInt32(ConfigurationManager.AppSettings["ConfigType"]) : 0;

            switch (configType)
            {
                case 1:
                    // 1 opens the web application's web.config.
                    _configuration = WebConfigurationManager.OpenWebConfiguration("~/web.config");
                    break;

                case 2:
                    // 2 opens the configuration of the executable named after the app domain's
                    // friendly name in the base directory.
                    _configuration = ConfigurationManager.OpenExeConfiguration(AppDomain.CurrentDomain.BaseDirectory + AppDomain.CurrentDomain.FriendlyName);
                    break;

                case 3: //App.config
                    // 3 strips the last extension from the configuration file name. For
                    // "App.exe.config" that gives "App.exe", whose configuration
                    // OpenExeConfiguration then opens.
                    _configuration = ConfigurationManager.OpenExeConfiguration(AppDomain.CurrentDomain.BaseDirectory + "\\" + Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile));
                    break;
            }

            // The ImpersonateUser setting names the section to decrypt, and the cast requires the
            // result to be a UserElement or null.
            UserInfo = (UserElement)SectionHandler.DecryptSection(_configuration, ConfigurationManager.AppSettings["ImpersonateUser"]);
            
            if (UserInfo != null)
            {
                _domain = UserInfo.Domain;
                _login = UserInfo.User;
                _password = UserInfo.Password;
            }
        }
        #endregion

        #region Métodos Públicos
        ///<summary>
        /// Realiza la impersonificación del usuario obtenido de la configuración.
        ///</summary>
        ///<returns>Retorna true si logró impersonificar al usuario; de lo
        ///contrario, retorna false
        ///</returns>
        public bool Impersonate()
        {
            // Logs on only when no context exists. A repeated call before Undo skips this and
            // returns true.
            if (_impersonationContext == null)
            {
                nint userToken = System.IntPtr.Zero;
                nint duplicateToken = System.IntPtr.Zero;
                try
                {
                    // userToken
                    // ----------
                    if (LogonUser(_login, _domain, _password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, ref userToken) != 0)
                    {
                        // duplicateToken
                        // --------------
                        if (DuplicateToken(userToken, (uint)_SECURITY_IMPERSONATION_LEVEL.SecurityImpersonation, ref duplicateToken) != 0)
                        {
                            _impersonationContext = new WindowsIdentity(duplicateToken).Impersonate();
                        }
                        else
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }
                    }
                    else
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                }
                catch (Exception oException)
                {
                    throw oException;
                }
                finally
                {
                    // Runs on success and on failure alike, so a failed DuplicateToken still
                    // closes the logon token.
                    if (userToken != System.IntPtr.Zero)
                        CloseHandle(userToken);

                    if (duplicateToken != System.IntPtr.Zero)
                        CloseHandle(duplicateToken);
                }
            }

            // Also true when the context came from an earlier call.
            return _impersonationContext != null;
        }
        ///<summary>
        ///
        /// Concluye el accionar de la impersonificación
        ///
        ///</summary>
        public void Undo()
        {
            // Does nothing when not impersonating. Clearing the field makes the next Impersonate
            // log on again.
            if (_impersonationContext != null)
            {
                _impersonationContext.Undo();
                _impersonationContext.Dispose();
                _impersonationContext = null;
            }
        }
        #endregion
    }
}
