using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataAccessLayer;

namespace SOLBELOR.LoginClientManager
{
    /// <summary>
    /// "Cargar Configuración": a configuration file is a DataSet written as XML with its schema
    /// (a column may be named as a table, e.g. Login.Application, which ReadXml can't infer) and
    /// encrypted with the default key and vector. DescifrarConfigFile decrypts it for DataSet.ReadXml; the method
    /// named MethodInvoker, run on the "UpdateAccess" thread behind a progress dialog, writes its
    /// tables into the local database through DAAccessConfig. It waits for SetReadyToContinue,
    /// reports through the progress events and ends with NotifyWhenFinishEvent.
    /// Each table of the file goes to the DAAccessConfig writer of the same data, its columns
    /// named as that writer's parameters (see Writers); tables the file lacks are left as they are.
    /// </summary>
    public class StoreConfig : ProgressWorker
    {
        public Stream DescifrarConfigFile(string pPath)
        {
            return new MemoryStream(File.ReadAllBytes(pPath).DecryptDefault());
        }

        /// <summary>
        /// ParameterizedThreadStart of object[] { LoginHeader, DataSet "Config" }; the login is null
        /// when no one is signed in, otherwise the load is recorded as its last configuration update.
        /// </summary>
        public void MethodInvoker(object pParameters)
        {
            _readyToContinue.WaitOne();

            object[] parameters = (object[])pParameters;
            LoginHeader login = (LoginHeader)parameters[0];
            DataSet config = (DataSet)parameters[1];
            List<KeyValuePair<string, Action<DataRow>>> writers = Writers();
            bool loaded = true;

            try
            {
                for (int i = 0; i < writers.Count; i++)
                {
                    DataTable table = config.Tables[writers[i].Key];
                    if (table == null)
                        continue;

                    OnProgress(i * 100 / writers.Count, string.Format("Cargando {0}", table.TableName));
                    foreach (DataRow row in table.Rows)
                        writers[i].Value(row);
                    OnShowMessages(MessageType.Information, string.Format("{0}: {1} registro(s) cargados", table.TableName, table.Rows.Count));
                }

                if (login != null)
                    DAAccessConfig.ControlConfig_Insert(login.IdLogin, DateTime.Now);
            }
            catch (Exception ex)
            {
                loaded = false;
                EventLogControl.WriteEventLog(TaskProperties.NameLog, GetType().Name, MessageType.Error, ex);
                OnShowMessages(MessageType.Error, "Error al cargar la configuración: " + ex.Message);
            }

            OnProgress(100, loaded ? "Configuración cargada" : "La configuración no se cargó completa");
            OnNotifyWhenFinish(loaded);
        }

        /// <summary>
        /// The tables in the order they are written: the catalogues first, then the logins, then
        /// the tables that join them.
        /// </summary>
        private static List<KeyValuePair<string, Action<DataRow>>> Writers()
        {
            List<KeyValuePair<string, Action<DataRow>>> w = new List<KeyValuePair<string, Action<DataRow>>>();
            Add(w, "Application", r => DAAccessConfig.UpdateOrInsertTableApplication(Int(r, "IdApplication"), Text(r, "Application"), Flag(r, "Active"), Text(r, "Alias")));
            Add(w, "WebService", r => DAAccessConfig.UpdateOrInsertTableWebService(Int(r, "IdWebService"), Text(r, "WebService"), (int)Flag(r, "Active")));
            Add(w, "Connection", r => DAAccessConfig.UpdateOrInsertTableConnection(Int(r, "IdConnection"), Text(r, "ConnectionType")));
            Add(w, "Autentication", r => DAAccessConfig.UpdateOrInsertTableAutentication(Int(r, "IdAutentication"), Text(r, "Autentication")));
            Add(w, "Inbox", r => DAAccessConfig.UpdateOrInsertTableInbox(Int(r, "IdInbox"), Text(r, "Inbox"), Flag(r, "Active"), Text(r, "Vector"), Text(r, "Key")));
            Add(w, "Module", r => DAAccessConfig.UpdateOrInsertTableModule(Int(r, "IdModule"), Text(r, "Module"), Text(r, "Alias"), Text(r, "Description"), Flag(r, "Active")));
            Add(w, "FileExtension", r => DAAccessConfig.UpdateOrInsertTableFileExtension(Int(r, "IdFileExtension"), Int(r, "IdApplication"), Text(r, "FileExtension"), Text(r, "Description"), Text(r, "PathXsd"), Flag(r, "Active"), Text(r, "SpecialCharacter"), Int(r, "MaxFileSize"), Int(r, "InExtension"), Int(r, "IsLongName")));
            Add(w, "Validator", r => DAAccessConfig.UpdateOrInsertTableValidator(Int(r, "IdValidator"), Text(r, "Validator"), (int)Flag(r, "Active")));
            Add(w, "Parameter", r => DAAccessConfig.UpdateOrInsertTableParameter(Int(r, "IdParameter"), Text(r, "Parameter"), Text(r, "Value"), Text(r, "Description"), Int(r, "IsDefault"), Flag(r, "Active")));
            Add(w, "Login", r => DAAccessConfig.UpdateOrInsertTableClient(Text(r, "Application"), Int(r, "IdLogin"), Text(r, "Login"), Text(r, "Name"), Text(r, "LastName"),
                Text(r, "Password"), Text(r, "PasswordHashed"), Text(r, "SerialNumber"), Date(r, "ValidUntil"), Flag(r, "Active"), Int(r, "SendSpeed"), Int(r, "ReceivedSpeed"),
                Text(r, "Root"), Int(r, "IdConnectionType"), Int(r, "IdConnectionMode"), Int(r, "IdWebService"), Int(r, "IdOperationSolbelor"), Bool(r, "IsRevoked"),
                Text(r, "WebServicePath"), Date(r, "LastUpdateConfig"), Int(r, "IdPercentageSendSpeed"), Int(r, "IdPercentageReceivedSpeed")));
            Add(w, "LoginConfiguration", r =>
            {
                DAAccessConfig.LoginConfiguration_Insert(Int(r, "IdLoginConfig"), Int(r, "IdLogin"), Flag(r, "Active"));
                DAAccessConfig.Login_UpdateIdConfiguration(Int(r, "IdLogin"), Int(r, "IdLoginConfig"));
            });
            Add(w, "ApplicationConfiguration", r => DAAccessConfig.ApplicationConfiguration_Insert(Int(r, "IdLoginConfig"), Int(r, "IdApplication"), Flag(r, "Active")));
            Add(w, "InboxConfiguration", r => DAAccessConfig.InboxConfiguration_Insert(Int(r, "IdLoginConfig"), Int(r, "IdInbox"), Flag(r, "Active")));
            Add(w, "ModuleConfiguration", r => DAAccessConfig.ModuleConfiguration_Insert(Int(r, "IdLoginConfig"), Int(r, "IdModule"), Flag(r, "Active")));
            Add(w, "WebServiceConfiguration", r => DAAccessConfig.UpdateWebServiceConfig(Int(r, "IdLoginConfig"), Int(r, "IdWebService")));
            Add(w, "ConnectionConfiguration", r => DAAccessConfig.UpdateConnectionConfig(Int(r, "IdLoginConfig"), Int(r, "IdConnection")));
            Add(w, "OperationSolbelorConfiguration", r => DAAccessConfig.OperationSolbelorConfiguration_Insert(Int(r, "IdLoginConfig"), Int(r, "IdOperationSolbelor")));
            Add(w, "FileExtensionConfiguration", r => DAAccessConfig.FileExtensionConfiguration(Int(r, "IdModule"), Int(r, "IdFileExtension"), Flag(r, "Active")));
            // An extension's validators are removed before the file's set is added again.
            Add(w, "FileExtensionValidator", r => DAAccessConfig.FileExtensionValidatorDelete(Int(r, "IdFileExtension")));
            Add(w, "FileExtensionValidator", r => DAAccessConfig.FileExtensionValidator(Int(r, "IdFileExtension"), Int(r, "IdValidator")));
            Add(w, "ModuleValidator", r => DAAccessConfig.ModuleFileExtensionValidator_Insert(Int(r, "IdModule"), Int(r, "IdFileExtension"), Int(r, "IdValidator")));
            Add(w, "ModuleParameter", r => DAAccessConfig.ModuleParameter_Insert(Int(r, "IdParameter"), Int(r, "IdModule"), Text(r, "Value"), Flag(r, "Active")));
            Add(w, "LoginInbox", r => DAAccessConfig.LoginInbox_InsertUpdate(Int(r, "IdLogin"), Int(r, "IdInbox"), Flag(r, "Active"), Int(r, "IsLastInbox")));
            Add(w, "LoginFileExtension", r => DAAccessConfig.LoginFileExtension_InsertUpdate(Int(r, "IdLogin"), Int(r, "IdFileExtension"), Flag(r, "Active")));
            Add(w, "UserParameter", r => DAAccessConfig.UpdateOrInsertTableUserParameter(Int(r, "IdLogin"), Text(r, "HTTPProxy"), Int(r, "Port"), Text(r, "Autentication"), Text(r, "Domain"), Text(r, "User"), Text(r, "Password")));
            return w;
        }

        private static void Add(List<KeyValuePair<string, Action<DataRow>>> pWriters, string pTable, Action<DataRow> pWriter)
        {
            pWriters.Add(new KeyValuePair<string, Action<DataRow>>(pTable, pWriter));
        }

        private static string Text(DataRow pRow, string pColumn)
        {
            return pRow.Table.Columns.Contains(pColumn) ? Convert.ToString(pRow[pColumn]) : string.Empty;
        }

        private static int Int(DataRow pRow, string pColumn)
        {
            string value = Text(pRow, pColumn);
            return value.Length == 0 ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        private static bool Bool(DataRow pRow, string pColumn)
        {
            string value = Text(pRow, pColumn).Trim().ToLowerInvariant();
            return value == "true" || value == "1";
        }

        /// <summary>
        /// "true" or "1" is Activo, "false" or "0" Inactivo; a row that does not say is active.
        /// </summary>
        private static Status Flag(DataRow pRow, string pColumn)
        {
            return Text(pRow, pColumn).Length == 0 || Bool(pRow, pColumn) ? Status.Activo : Status.Inactivo;
        }

        private static DateTime Date(DataRow pRow, string pColumn)
        {
            string value = Text(pRow, pColumn);
            return value.Length == 0 ? DateTime.Now : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
        }
    }
}
