/*
 * Reads every setting once, in the static initializer, the first time the class is used; a key
 * that is missing or empty takes the default written beside it. Numbers and flags go through
 * Convert, so a value that does not parse throws during initialization, where it surfaces as a
 * TypeInitializationException.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// The program's settings, read from the appSettings of the application's .config file.
    /// </summary>
    public static class TaskProperties
    {
        /// <summary>
        /// EventLogControl uses this value as both the log name and the source name.
        /// </summary>
        public static string NameLog = Read("NameLog", "SOLBELOR");
        public static string rootFolder = Read("rootFolder", "");
        public static int KiloBytes = Convert.ToInt32(Read("KiloBytes", "1024"));
        public static bool OnDemandScan = Convert.ToBoolean(Read("OnDemandScan", "false"));
        public static int DownloadInterval = Convert.ToInt32(Read("DownloadInterval", "15000"));
        public static int DaysValidMessage = Convert.ToInt32(Read("DaysValidMessage", "7"));
        public static string ModuleAny = Read("ModuleAny", "ANY");
        public static int reintentoEnvioBloque = Convert.ToInt32(Read("reintentoEnvioBloque", "3"));
        public static int tiempoReintentoEnvioBloque = Convert.ToInt32(Read("tiempoReintentoEnvioBloque", "5"));
        public static string KeyDefault = Read("KeyDefault", "");
        public static string VectorDefault = Read("VectorDefault", "");
        public static string ShareFolder = Read("ShareFolder", "");
        public static int RetryInterval = Convert.ToInt32(Read("RetryInterval", "5000"));
        public static int MaxRetries = Convert.ToInt32(Read("MaxRetries", "3"));
        public static bool DebugMode = Convert.ToBoolean(Read("DebugMode", "false"));
        /// <summary>
        /// Split on commas only, with no trimming: ".jpg, .png" gives ".jpg" and " .png", with a
        /// leading space. The default gives six entries.
        /// </summary>
        public static IEnumerable<string> imageExtensions = Read("imageExtensions", ".jpg,.jpeg,.gif,.bmp,.png,.tif").Split(',');
        public static string NameImageExtension = Read("NameImageExtension", "ImageExtension");
        public static int MaxSecondsToRetry = Convert.ToInt32(Read("MaxSecondsToRetry", "300"));
        public static int SecondsToDisplayMessage = Convert.ToInt32(Read("SecondsToDisplayMessage", "10"));
        public static int SecondsToAskWebService = Convert.ToInt32(Read("SecondsToAskWebService", "5"));
        public static int SecondsFirstAttempToAskWebService = Convert.ToInt32(Read("SecondsFirstAttempToAskWebService", "10"));
        public static int KeepTokenAliveMinutes = Convert.ToInt32(Read("KeepTokenAliveMinutes", "5"));

        /// <summary>
        /// AppSettings returns null for a missing key. Null and empty both fall back to
        /// defaultValue, so a setting cannot be made empty unless its default is empty.
        /// </summary>
        private static string Read(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }
}
