/*
 * Exercises the local configuration database through the static methods of DAAccessConfig. Each
 * test writes rows with the insert or update calls and reads them back through the select calls,
 * checking the values that come out. A static constructor closes the shared connection and deletes
 * the database file named in the connection string before the first test runs. The tests share
 * that file, so they use distinct ids (42 with 500, 7, 9, 3 and 11; 21; 77 and 88; 600) to keep
 * their rows apart.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataAccessLayer;
using Xunit;

namespace SOLBELOR.Tests
{
    /// <summary>
    /// The local database through DAAccessConfig, as CommonAccess and the tasks use it. Each run
    /// starts from a database made afresh from the script (tests/App.config points at it); other test
    /// classes that use the database join the "Database" collection so they don't run alongside.
    /// </summary>
    [Collection("Database")]
    public class DatabaseTests
    {
        /// <summary>
        /// Runs once, before any test in the class calls DAAccessConfig. The close comes first, so
        /// that the delete does not run against a file that the shared connection has open.
        /// </summary>
        static DatabaseTests()
        {
            // Data Source is read from the same connection string that the data layer uses, so the
            // file deleted is the one it opens. Path.Combine resolves a relative Data Source
            // against the base directory and keeps an absolute one as it is.
            var builder = new DbConnectionStringBuilder { ConnectionString = DADataAccessProperties.ConnectionAccess };
            DAAccessConfig.Close();
            // File.Delete raises no error when the file is absent, so the very first run, with no
            // database yet, works too.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)builder["Data Source"]));
        }

        /// <summary>
        /// Builds a whole login graph (application 7, login 42, configuration 500, inbox 9, module
        /// 3, extension 11) and then checks each view the client reads back from it.
        /// </summary>
        [Fact]
        public void StoredLoginComesBackWithItsInboxExtensionsAndProxy()
        {
            // What the sign-in stores: application, login, its configuration, inbox, module and extension.
            DAAccessConfig.UpdateOrInsertTableApplication(7, "APP7", Status.Active, "Aplicación 7");
            // Login 42 under APP7. Some of these values (the password, the speeds) are overwritten
            // by UpdateTableClientInterface below, and the reads at the end check the new password
            // and a ReceivedSpeed of 400.
            DAAccessConfig.UpdateOrInsertTableClient("APP7", 42, "usuario", "Ana", "Pérez", "clave", "hash", "01AB", new DateTime(2030, 5, 6), Status.Yes,
                100, 200, "/tmp/raiz", 3, 0, 1, 0, false, "http://localhost/ws", new DateTime(2024, 1, 2), 5, 5);
            // The configuration row is inserted before Login_UpdateIdConfiguration points login 42
            // at it. The read at the end expects IdConfiguration 500.
            DAAccessConfig.LoginConfiguration_Insert(500, 42, Status.Active);
            DAAccessConfig.Login_UpdateIdConfiguration(42, 500);
            DAAccessConfig.ApplicationConfiguration_Insert(500, 7, Status.Active);
            DAAccessConfig.UpdateOrInsertTableInbox(9, "BUZON9", Status.Active, "vector", "clave9");
            DAAccessConfig.InboxConfiguration_Insert(500, 9, Status.Active);
            DAAccessConfig.LoginInbox_InsertUpdate(42, 9, Status.Active, 0);
            DAAccessConfig.UpdateOrInsertTableModule(3, "ENVIO", "Envío", "Envío de archivos", Status.Active);
            DAAccessConfig.UpdateOrInsertTableFileExtension(11, 7, "xml", "Facturas", "f.xsd", Status.Active, "#&", 2048, 1, 0);
            DAAccessConfig.FileExtensionConfiguration(3, 11, Status.Active);
            DAAccessConfig.LoginFileExtension_InsertUpdate(42, 11, Status.Active);

            // CommonAccess.UpdateLogin, with the settings screen's values.
            Assert.Equal(1, DAAccessConfig.UpdateTableClientInterface("Aplicación 7", "usuario", "nueva", 300, 400, 2, 4, 3, 1, 0, "/tmp/otra", 1, "http://localhost/ws", true));
            // Proxy settings for login 42. They are read back with ItemArray below, so the order
            // of the select's columns has to match the order of the expected array.
            DAAccessConfig.UpdateOrInsertTableUserParameter(42, "proxy.local", 3128, "Basic", "DOM", "pu", "pp");
            // The last-inbox mark is cleared for login 42 and then set on inbox 9, which the read
            // checks through IsLastInbox.
            DAAccessConfig.LoginInbox_UpdateCleanLastInbox(42);
            DAAccessConfig.LoginInbox_UpdateLastInbox(42, 9);
            // The reset comes first, so that marking login 42 afterwards is not undone. The read
            // expects LastLogin to be true for it.
            DAAccessConfig.ResetLastLogin();
            DAAccessConfig.UpdateLastLogin(42);

            // CommonAccess.GetLoginHeaderList reads it back.
            DataRow login = DAAccessConfig.SelectTableClientALL().Tables["Login"].Select("IdLogin = 42").Single();
            Assert.Equal("Aplicación 7", login["Alias"]);
            Assert.Equal(7, Convert.ToInt32(login["IdApplication"]));
            Assert.Equal(500, Convert.ToInt32(login["IdConfiguration"]));
            // The value is compared through its string form, which Convert.ToDateTime parses back.
            // This holds whether the column comes back as text or as a DateTime.
            Assert.Equal(new DateTime(2030, 5, 6), Convert.ToDateTime(login["ValidUntil"].ToString()));
            Assert.Equal("nueva", login["Password"]);
            Assert.Equal(400, Convert.ToInt32(login["ReceivedSpeed"]));
            Assert.True(Convert.ToBoolean(login["LastLogin"]) && Convert.ToBoolean(login["UseProxy"]) && !Convert.ToBoolean(login["IsRevoked"]));
            var inbox = DAAccessConfig.SelectInTableInbox(42).Single();
            Assert.True(inbox.IsLastInbox && inbox.Active);
            // Key and vector were stored in the opposite order, with the vector argument before
            // the key, so the object array checks that each lands in the right field.
            Assert.Equal(new object[] { 9, "BUZON9", "clave9", "vector" }, new object[] { inbox.IdInbox, inbox.Inbox, inbox.Key, inbox.Vector });
            var extension = DAAccessConfig.SelectInTableFileExtension(42).Single();
            // Elements are compared as boxed values, so the types must match as well: an int 2048
            // and a bool true, not a long or an int flag.
            Assert.Equal(new object[] { "ENVIO", "xml", 2048, true, false }, new object[] { extension.Module, extension.FileExtension, extension.MaxFileSize, extension.InExtension, extension.IsLongName });
            DataRow proxy = DAAccessConfig.SelectInTableUserParameter(42).Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "proxy.local", 3128, "Basic", "DOM", "pu", "pp" }, proxy.ItemArray);
            // Rows[0] is enough here because this test links only module 3 to the login's
            // extension.
            Assert.Equal("Envío", DAAccessConfig.SelectInTableModule(42).Rows[0]["Alias"]);
            // Given 9, the inbox id, this gives back configuration 500, the link that
            // InboxConfiguration_Insert made.
            Assert.Equal(500, DAAccessConfig.SelectTableLoginConfiguration(9));
        }

        /// <summary>
        /// Application 21 is written twice. Single fails if the second write added a row instead of
        /// updating the first, and the values must be those of the second write.
        /// </summary>
        [Fact]
        public void StoredApplicationIsListedWithItsLastValues()
        {
            DAAccessConfig.UpdateOrInsertTableApplication(21, "APP21", Status.Active, "Primera");
            DAAccessConfig.UpdateOrInsertTableApplication(21, "APP21", Status.Inactive, "Segunda");
            var app = DAAccessConfig.ApplicationGetAll().Single(a => a.Application == "APP21");
            Assert.Equal("Segunda", app.Alias);
            Assert.False(app.Active);
        }

        [Fact]
        public void StoredMessageIsReadBack()
        {
            // The time carries hours and minutes, so the check also covers the time of day
            // surviving the round trip. It is compared as an object, so the column must come back
            // as a DateTime.
            var until = new DateTime(2031, 12, 25, 18, 30, 0);
            Assert.True(DAAccessConfig.Message_Insert(77, 88, "Aviso de prueba", new DateTime(2031, 1, 2), until));
            // The arguments are swapped relative to Message_Insert: the row was inserted as (77,
            // 88) and is selected as (88, 77).
            DataRow message = DAAccessConfig.SelectInTableMessage(88, 77).Tables["Message"].Rows.Cast<DataRow>().Single();
            Assert.Equal("Aviso de prueba", message["Message"]);
            Assert.Equal(until, message["ValidUntil"]);
        }

        /// <summary>
        /// Three skins for id 600 are written with out-of-order dates. The default must be the one
        /// with the latest date ("verde", bytes {2}), not the last one written ("rojo").
        /// </summary>
        [Fact]
        public void NewestSkinBecomesTheDefault()
        {
            DAAccessConfig.UpdateOrInsertTableSkin(600, "azul", new byte[] { 1 }, new DateTime(2030, 1, 1));
            DAAccessConfig.UpdateOrInsertTableSkin(600, "verde", new byte[] { 2 }, new DateTime(2030, 1, 2));
            DAAccessConfig.UpdateOrInsertTableSkin(600, "rojo", new byte[] { 3 }, new DateTime(2029, 1, 1));
            Assert.Equal(new byte[] { 2 }, DAAccessConfig.SelectInTableSkinDefault(600));
        }
    }
}
