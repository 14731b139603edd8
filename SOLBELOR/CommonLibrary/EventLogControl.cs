/*
 * Maps the program's MessageType values onto event log entry types and writes the entries,
 * creating the event source under the log when it does not exist yet. Both public write paths end
 * in Write, which sends the text to Trace instead when any step of the logging throws.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Writes to the Windows event log named by TaskProperties.NameLog (under Mono, set
    /// MONO_EVENTLOG_TYPE=local:&lt;folder&gt; to keep the entries).
    /// </summary>
    public static class EventLogControl
    {
        public static void WriteEventLog(Exception ex)
        {
            // The log and the source are both NameLog, and the entry type is always Error.
            WriteEventLog(TaskProperties.NameLog, TaskProperties.NameLog, MessageType.Error, ex);
        }

        public static void WriteEventLog(string log, string source, MessageType messageType, Exception ex)
        {
            // A null exception still writes an entry, with empty text.
            Write(log, source, ToEntryType(messageType), ex == null ? string.Empty : ex.ToString());
        }

        public static void WriteInfo(string format, params object[] args)
        {
            // With no arguments the format is written as it is, so braces in it cannot make
            // string.Format throw.
            Write(TaskProperties.NameLog, TaskProperties.NameLog, EventLogEntryType.Information, args == null || args.Length == 0 ? format : string.Format(format, args));
        }

        private static EventLogEntryType ToEntryType(MessageType messageType)
        {
            // Any value other than Error and Warning is written as Information.
            switch (messageType)
            {
                case MessageType.Error:
                    return EventLogEntryType.Error;
                case MessageType.Warning:
                    return EventLogEntryType.Warning;
                default:
                    return EventLogEntryType.Information;
            }
        }

        private static void Write(string log, string source, EventLogEntryType type, string text)
        {
            try
            {
                if (string.IsNullOrEmpty(source))
                    source = log;
                // If checking for, creating or writing to the source throws, the catch below
                // writes the text to Trace.
                if (!EventLog.SourceExists(source))
                    EventLog.CreateEventSource(source, log);
                EventLog.WriteEntry(source, text, type);
            }
            catch (Exception)
            {
                // The log is not writable here: the program goes on without it.
                Trace.WriteLine(text);
            }
        }

        /// <summary>
        /// Win32 calls: OpenEventLog returns a log handle that BackupEventLog saves to a file, and
        /// SetLastError lets Marshal.GetLastWin32Error report a failure.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern IntPtr OpenEventLog(string lpUNCServerName, string lpSourceName);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool BackupEventLog(IntPtr hEventLog, string backupFile);
    }
}
