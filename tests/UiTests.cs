using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataAccessLayer;
using SOLBELOR.LoginClientManager;
using Xunit;

namespace SOLBELOR.Tests
{
    /// <summary>
    /// The program's start and screens: the main window's menus and what they reach.
    /// </summary>
    [Collection("Database")]
    public class UiTests
    {
        /// <summary>
        /// "Cargar Configuración": the file is decrypted and read as SolbelorParent.SelectFile does,
        /// and the "UpdateAccess" worker writes it into the local database once released.
        /// </summary>
        [Fact]
        public void EncryptedConfigurationFileLoadsIntoTheLocalDatabase()
        {
            DataSet config = new DataSet("Config");
            Row(config, "Application", "IdApplication", "31", "Application", "APP31", "Active", "true", "Alias", "Aplicación 31");
            Row(config, "Login", "Application", "APP31", "IdLogin", "131", "Login", "cargado", "Password", "clave", "Active", "true",
                "ValidUntil", "2030-05-06T00:00:00", "Root", "/tmp/raiz31", "IdWebService", "1", "WebServicePath", "http://127.0.0.1:8731/ws");
            Row(config, "LoginConfiguration", "IdLoginConfig", "310", "IdLogin", "131");
            Row(config, "ApplicationConfiguration", "IdLoginConfig", "310", "IdApplication", "31");
            Row(config, "Inbox", "IdInbox", "32", "Inbox", "BUZON32", "Key", "k", "Vector", "v");
            Row(config, "InboxConfiguration", "IdLoginConfig", "310", "IdInbox", "32");
            Row(config, "LoginInbox", "IdLogin", "131", "IdInbox", "32", "IsLastInbox", "1");
            string file = Path.GetTempFileName();
            using (MemoryStream xml = new MemoryStream())
            {
                config.WriteXml(xml, XmlWriteMode.WriteSchema);
                File.WriteAllBytes(file, xml.ToArray().EncryptDefault());
            }

            StoreConfig store = new StoreConfig();
            bool? loaded = null;
            store.NotifyWhenFinishEvent += ok => loaded = ok;
            DataSet read = new DataSet("Config");
            read.ReadXml(store.DescifrarConfigFile(file));
            Thread worker = new Thread(store.MethodInvoker);
            worker.Start(new object[] { new LoginHeader { IdLogin = 131 }, read });
            Assert.False(worker.Join(300));
            store.SetReadyToContinue();
            Assert.True(worker.Join(30000));
            File.Delete(file);

            Assert.True(loaded);
            DataRow login = DAAccessConfig.SelectTableClientALL().Tables["Login"].Select("IdLogin = 131").Single();
            Assert.Equal(new object[] { "Aplicación 31", 310, "/tmp/raiz31" }, new object[] { login["Alias"], Convert.ToInt32(login["IdConfiguration"]), login["Root"] });
            var inbox = DAAccessConfig.SelectInTableInbox(131).Single();
            Assert.True(inbox.IsLastInbox && inbox.Inbox == "BUZON32" && inbox.Key == "k");
            Assert.Equal(DateTime.Today, DAAccessConfig.ConfigControl_SelectMaxDate(131).Date);
        }

        private static void Row(DataSet pData, string pTable, params string[] pColumnValues)
        {
            DataTable table = pData.Tables[pTable] ?? pData.Tables.Add(pTable);
            DataRow row = table.NewRow();
            for (int i = 0; i < pColumnValues.Length; i += 2)
            {
                if (!table.Columns.Contains(pColumnValues[i]))
                    table.Columns.Add(pColumnValues[i]);
                row[pColumnValues[i]] = pColumnValues[i + 1];
            }
            table.Rows.Add(row);
        }
    }
}
