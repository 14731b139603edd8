/*
 * Runs the client program and its screens under xUnit. Most tests work inside a fresh application
 * domain whose base folder is a temporary copy of the program's assemblies, .config and database
 * script, so each test gets its own singletons and local database. OnMainWindow starts
 * SolbelorParent on an STA thread, runs a check once LoadCompleted fires, closes the window and
 * rethrows any failure on the test thread. One test launches the executable under mono and closes
 * it through an X11 client message. Another drives the configuration loader directly against an
 * encrypted file.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SOLBELOR.ClientApp;
using SOLBELOR.ClientApp.Forms;
using SOLBELOR.ClientManager.Process;
using SOLBELOR.CommonLibrary;
using SOLBELOR.DataAccessLayer;
using SOLBELOR.LoginClientManager;
using Xunit;

namespace SOLBELOR.Tests
{
    /// <summary>
    /// The program's start and screens: the main window's menus and what they reach. The main
    /// window runs in an application domain of its own (its singletons, its .config copy and a
    /// fresh local database in a temporary folder), or as the program itself.
    /// </summary>
    [Collection("Database")]
    public class UiTests : IDisposable
    {
        /// <summary>
        /// The folder from the latest NewFolder call. It stays null for a test that makes none, and
        /// then Dispose deletes nothing.
        /// </summary>
        private string _folder;

        /// <summary>
        /// Deletes the folder recursively, taking the copied program and the database created
        /// beside it.
        /// </summary>
        public void Dispose()
        {
            if (_folder != null)
                Directory.Delete(_folder, true);
        }

        [Fact]
        public void StartOpensTheSettingsScreenWithTheLocalLists()
        {
            InOwnDomain(NewFolder(), () => OnMainWindow(parent =>
            {
                Form config = parent.FormDict["CONFIG"];
                Assert.Same(config, parent.ActiveMdiChild);
                // Expected counts are read from the database inside the same domain, so they
                // follow whatever the fresh database holds rather than fixed numbers.
                Assert.Equal(DAAccessConfig.ConnectionType_SelectAll().Tables[0].Rows.Count, Combo(config, "cmbConnectionType").Items.Count);
                Assert.Equal(DAAccessConfig.PercentageSpeed_SelectAll().Tables[0].Rows.Count, Combo(config, "cmbSendSpeed").Items.Count);
                // The combo's text must equal the WebService column of the first active web
                // service row.
                Assert.Equal(DAAccessConfig.SelectInTableWebServiceActive().Tables[0].Rows[0]["WebService"], Combo(config, "cmbWebService").Text);
                Assert.Equal(2, Combo(config, "cmbConnectionMode").Items.Count);
            }));
        }

        /// <summary>
        /// A message that arrives while signed in (registered and let go at once, as MessageTask
        /// does) is listed on "Mensajes y alertas", even when the hidden BROADCAST screen refreshes
        /// first.
        /// </summary>
        [Fact]
        public void ArrivingMessageIsListedOnTheMessagesScreen()
        {
            InOwnDomain(NewFolder(), () => OnMainWindow(parent =>
            {
                // StartProcess.Singleton is static and so belongs to one application domain. This
                // is the instance created in this test's domain, never one left by another test.
                EventManager messages = StartProcess.Singleton.EventList.GetValue(EventType.NewMessagesEvent);
                messages.RegisterDisplayObject(new DisplayObject("aviso", messages) { Title = "Aviso", ShortText = "hoy" });
                messages.RemoveDisplayObject("aviso");
                // The order puts the hidden BROADCAST refresh before MENSAJES. UpdateDisplayLoop
                // is private and takes no arguments, so it is reached by reflection and invoked
                // with null. This runs inside LoadCompleted, on the window's own thread.
                foreach (string screen in new[] { "BROADCAST", "MENSAJES" })
                    typeof(SolbelorForm).GetMethod("UpdateDisplayLoop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(parent.FormDict[screen], null);
                // Single() fails the test if the list is missing or its name appears more than
                // once. The row is looked up by the key "aviso", and sub-item 1 must hold the
                // title.
                ListView list = (ListView)parent.FormDict["MENSAJES"].Controls.Find("lvwMessages", true).Single();
                Assert.Equal("Aviso", list.Items["aviso"].SubItems[1].Text);
            }));
        }

        /// <summary>
        /// "Monitoreo de Directorios > Por Demanda", confirmed: the program's .config holds the new
        /// mode, and so does TaskProperties once the session has been started again.
        /// </summary>
        [Fact]
        public void SwitchingTheMonitoringModeRewritesTheConfigValue()
        {
            string folder = NewFolder();
            InOwnDomain(folder, () => OnMainWindow(parent =>
            {
                // The answer is armed before the click because the confirmation box opens within
                // PerformClick and would otherwise wait there.
                Answer(DialogResult.Yes);
                ((ToolStripMenuItem)Field(parent, "porDemandaToolStripMenuItem")).PerformClick();
                // TaskProperties is read in the same domain as the window, so it shows the state
                // after the switch.
                Assert.True(TaskProperties.OnDemandScan);
                Assert.False(((ToolStripMenuItem)Field(parent, "porEventosToolStripMenuItem")).Checked);
            }));
            // The file is read after the domain is unloaded. The copy in the test folder is the
            // ConfigurationFile the domain was given.
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(folder, "SOLBELOR.ClientApp.exe.config"));
            Assert.Equal("true", config.SelectSingleNode("//add[@key='OnDemandScan']/@value").Value);
        }

        /// <summary>
        /// The program itself, signed in at start with the stored last login (Alterna mode, so no
        /// server is needed), its processes running: closing the window ends it.
        /// </summary>
        [Fact]
        public void ClosingTheWindowStopsTheProcessesAndTheProgramEnds()
        {
            string folder = NewFolder();
            // The records are written in a domain based on the test folder, so they land in that
            // folder's database. The domain is unloaded before the real program opens the same
            // database.
            InOwnDomain(folder, () =>
            {
                // The ids form one chain: application 41, login 141, configuration 410 tying both,
                // and inbox 142 linked to the login and the configuration. The web service address
                // points at port 1 on the local machine, and the root folder sits beside the
                // program.
                DAAccessConfig.UpdateOrInsertTableApplication(41, "APP41", Status.Active, "APP41");
                DAAccessConfig.UpdateOrInsertTableClient("APP41", 141, "alterna", "A", "B", "clave", "", "", DateTime.Now.AddDays(30), Status.Yes,
                    1024, 1024, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "root"), 1, 1, 1, 0, false, "http://127.0.0.1:1/ws", DateTime.Now, 6, 6);
                DAAccessConfig.LoginConfiguration_Insert(410, 141, Status.Active);
                DAAccessConfig.Login_UpdateIdConfiguration(141, 410);
                DAAccessConfig.ApplicationConfiguration_Insert(410, 41, Status.Active);
                DAAccessConfig.UpdateOrInsertTableInbox(142, "BUZON142", Status.Active, "v", "k");
                DAAccessConfig.InboxConfiguration_Insert(410, 142, Status.Active);
                DAAccessConfig.LoginInbox_InsertUpdate(141, 142, Status.Active, 1);
                // Resetting first leaves login 141 as the only stored last login.
                DAAccessConfig.ResetLastLogin();
                DAAccessConfig.UpdateLastLogin(141);
            });

            StringBuilder output = new StringBuilder();
            // mono runs the copied executable from the test folder. MONO_IOMAP=all makes Mono
            // ignore differences in path case and separators.
            ProcessStartInfo start = new ProcessStartInfo("mono", "SOLBELOR.ClientApp.exe")
            { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(start))
            {
                try
                {
                    // The output and error handlers run on other threads, so every append and read
                    // takes the same lock on the builder.
                    Func<string> text = () => { lock (output) return output.ToString(); };
                    program.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    program.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                    program.BeginOutputReadLine();
                    program.BeginErrorReadLine();
                    // Polls every 250 ms up to 240 times, about 60 seconds, for the start message.
                    for (int i = 0; i < 240 && !text().Contains("Iniciando el proceso"); i++)
                        Thread.Sleep(250);
                    Assert.Contains("Iniciando el proceso", text());

                    Assert.True(X11.Close("SOLBELOR Hacienda"));
                    // The captured output becomes the failure message if the program does not end
                    // within 60 seconds.
                    Assert.True(program.WaitForExit(60000), text());
                    Assert.Equal(0, program.ExitCode);
                }
                finally
                {
                    // Kills the program when an assertion failed first, so it does not outlive the
                    // test.
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }

        /// <summary>
        /// "Cargar Configuración": the file is decrypted and read as SolbelorParent.SelectFile does,
        /// and the "UpdateAccess" worker writes it into the local database once released. A
        /// configuration is loaded again whenever it changes, so the same file loads twice.
        /// </summary>
        [Fact]
        public void EncryptedConfigurationFileLoadsIntoTheLocalDatabase()
        {
            DataSet config = new DataSet("Config");
            // Row adds every column as a string. Ids 131, 310 and 32 link the login, its
            // configuration and its inbox across the tables.
            Row(config, "Application", "IdApplication", "31", "Application", "APP31", "Active", "true", "Alias", "Aplicación 31");
            Row(config, "Login", "Application", "APP31", "IdLogin", "131", "Login", "cargado", "Password", "clave", "Active", "true",
                "ValidUntil", "2030-05-06T00:00:00", "Root", "/tmp/raiz31", "IdWebService", "1", "WebServicePath", "http://127.0.0.1:8731/ws");
            Row(config, "LoginConfiguration", "IdLoginConfig", "310", "IdLogin", "131");
            Row(config, "ApplicationConfiguration", "IdLoginConfig", "310", "IdApplication", "31");
            Row(config, "Inbox", "IdInbox", "32", "Inbox", "BUZON32", "Key", "k", "Vector", "v");
            Row(config, "InboxConfiguration", "IdLoginConfig", "310", "IdInbox", "32");
            Row(config, "LoginInbox", "IdLogin", "131", "IdInbox", "32", "IsLastInbox", "1");
            Row(config, "Connection", "IdConnection", "33", "ConnectionType", "Fibra");
            Row(config, "Autentication", "IdAutentication", "34", "Autentication", "NTLM");
            // Two validator rows share extension 35.
            Row(config, "FileExtensionValidator", "IdFileExtension", "35", "IdValidator", "36");
            Row(config, "FileExtensionValidator", "IdFileExtension", "35", "IdValidator", "37");
            string file = Path.GetTempFileName();
            using (MemoryStream xml = new MemoryStream())
            {
                // The schema is written with the data, so ReadXml restores the same tables and
                // columns.
                config.WriteXml(xml, XmlWriteMode.WriteSchema);
                File.WriteAllBytes(file, xml.ToArray().EncryptDefault());
            }

            // Each pass uses a new StoreConfig and reads the file again, so the second pass loads
            // rows that already exist.
            for (int load = 0; load < 2; load++)
            {
                StoreConfig store = new StoreConfig();
                bool? loaded = null;
                store.NotifyWhenFinishEvent += ok => loaded = ok;
                DataSet read = new DataSet("Config");
                read.ReadXml(store.DescifrarConfigFile(file));
                // MethodInvoker takes one object, here an array of the login header and the read
                // data.
                Thread worker = new Thread(store.MethodInvoker);
                worker.Start(new object[] { new LoginHeader { IdLogin = 131 }, read });
                // A Join that times out at 300 ms shows the worker is still waiting for
                // SetReadyToContinue.
                Assert.False(worker.Join(300));
                store.SetReadyToContinue();
                Assert.True(worker.Join(30000));
                // loaded stays null unless NotifyWhenFinishEvent fired; it must have fired with
                // true.
                Assert.True(loaded);
            }
            File.Delete(file);

            DataRow login = DAAccessConfig.SelectTableClientALL().Tables["Login"].Select("IdLogin = 131").Single();
            // Alias comes from the application row, IdConfiguration from the login configuration
            // row (310), and Root from the login row.
            Assert.Equal(new object[] { "Aplicación 31", 310, "/tmp/raiz31" }, new object[] { login["Alias"], Convert.ToInt32(login["IdConfiguration"]), login["Root"] });
            var inbox = DAAccessConfig.SelectInTableInbox(131).Single();
            Assert.True(inbox.IsLastInbox && inbox.Inbox == "BUZON32" && inbox.Key == "k");
            // The load must record today's date as the login's latest configuration change.
            Assert.Equal(DateTime.Today, DAAccessConfig.ConfigControl_SelectMaxDate(131).Date);
            Assert.Equal("Fibra", DAAccessConfig.SelectInTableWebConnection().Tables[0].Select("IdConnection = 33").Single()["ConnectionType"]);
            Assert.Equal("NTLM", DAAccessConfig.SelectInTableWebAutentication().Tables[0].Select("IdAutentication = 34").Single()["Autentication"]);
        }

        /// <summary>
        /// The program's files in a new folder (removed after the test); its .config names the
        /// database beside it.
        /// </summary>
        private string NewFolder()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The "N" format gives 32 hex digits without dashes, so parallel or repeated runs
            // never share a folder.
            string folder = _folder = Path.Combine(Path.GetTempPath(), "ui-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Database"));
            // The pattern "SOLBELOR.ClientApp.exe*" takes the executable and its .config together.
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(Directory.GetFiles(bin, "SOLBELOR.ClientApp.exe*")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            // Only the SQL script is copied into Database, so the program starts without an
            // existing database.
            File.Copy(Path.Combine(bin, "Database", "SolbelorClient.sql"), Path.Combine(folder, "Database", "SolbelorClient.sql"));
            return folder;
        }

        /// <summary>
        /// The domain loads assemblies from pFolder and reads the copied .config. Unloading in
        /// finally discards its singletons and static state even when pCode throws, and the
        /// exception reaches the test.
        /// </summary>
        private static void InOwnDomain(string pFolder, CrossAppDomainDelegate pCode)
        {
            AppDomain domain = AppDomain.CreateDomain("ui", null, new AppDomainSetup
            {
                ApplicationBase = pFolder,
                ConfigurationFile = Path.Combine(pFolder, "SOLBELOR.ClientApp.exe.config")
            });
            try
            {
                domain.DoCallBack(pCode);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Starts the main window as Program.Main does and runs the check once it is shown (the
        /// settings screen open), then closes it as "Salir" does.
        /// </summary>
        private static void OnMainWindow(Action<SolbelorParent> pCheck)
        {
            // Set on the UI thread and read only after Join, once that thread has ended.
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                SolbelorParent parent = new SolbelorParent();
                parent.LoadCompleted += () =>
                {
                    try { pCheck(parent); }
                    catch (Exception e) { failure = e; }
                    // Close runs after a failure too, so Application.Run returns and the thread
                    // ends.
                    parent.Close();
                };
                Application.Run(parent);
            });
            // Windows Forms needs a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(120000), "the main window did not close");
            if (failure != null)
                throw new Exception(failure.ToString());
        }

        /// <summary>
        /// Answers the next message box with the given button (Mono's buttons carry no
        /// DialogResult, only their text).
        /// </summary>
        private static void Answer(DialogResult pAnswer)
        {
            // A Forms timer ticks on the UI thread's message loop, which keeps running while a
            // modal box is open. Every 200 ms it looks for an open form whose type name contains
            // "MessageBox".
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                // A button matches by its DialogResult or by text equal to the enum name;
                // DialogResult.Yes matches the text "Yes".
                Button button = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == pAnswer || b.Text == pAnswer.ToString());
                if (button == null)
                    return;
                // Disposed before the click, so it cannot fire again while the click runs.
                timer.Dispose();
                button.PerformClick();
            };
            timer.Start();
        }

        private static ComboBox Combo(Form pForm, string pName)
        {
            // Find with true also searches controls nested in panels and tabs.
            return (ComboBox)pForm.Controls.Find(pName, true).Single();
        }

        private static object Field(object pObject, string pName)
        {
            // Reads a private instance field; GetField returns null for a wrong name, and the call
            // then fails.
            return pObject.GetType().GetField(pName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pObject);
        }

        private static void Row(DataSet pData, string pTable, params string[] pColumnValues)
        {
            // The table is created on first use.
            DataTable table = pData.Tables[pTable] ?? pData.Tables.Add(pTable);
            DataRow row = table.NewRow();
            // Arguments come in name and value pairs: ("IdInbox", "32", "Key", "k") sets two
            // columns. The count must be even, or pColumnValues[i + 1] runs past the end.
            for (int i = 0; i < pColumnValues.Length; i += 2)
            {
                if (!table.Columns.Contains(pColumnValues[i]))
                    table.Columns.Add(pColumnValues[i]);
                row[pColumnValues[i]] = pColumnValues[i + 1];
            }
            table.Rows.Add(row);
        }
    }

    /// <summary>
    /// Closes the top-level window whose title starts with the given text, as its close box does
    /// (WM_DELETE_WINDOW).
    /// </summary>
    internal static class X11
    {
        /// <summary>
        /// The field order follows X11's XClientMessageEvent: type, serial, send_event, display,
        /// window, message_type, format, then five data items. IntPtr matches C long on 64-bit
        /// Linux.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct ClientMessage
        {
            public int Type;
            public IntPtr Serial;
            public int SendEvent;
            public IntPtr Display;
            public IntPtr Window;
            public IntPtr MessageType;
            public int Format;
            public IntPtr L0, L1, L2, L3, L4;
        }

        [DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport("libX11")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref ClientMessage message);
        [DllImport("libX11")] private static extern int XCloseDisplay(IntPtr display);

        public static bool Close(string pTitle)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            IntPtr root, parent, children;
            int count;
            // Only the direct children of the root window are listed, so the window must be a
            // top-level one.
            XQueryTree(display, XDefaultRootWindow(display), out root, out parent, out children, out count);
            bool sent = false;
            for (int i = 0; i < count && !sent; i++)
            {
                IntPtr window = Marshal.ReadIntPtr(children, i * IntPtr.Size), name;
                // XFetchName returns 0 for a window without a name, and such a window is skipped.
                if (XFetchName(display, window, out name) == 0 || !Marshal.PtrToStringAnsi(name).StartsWith(pTitle))
                    continue;
                ClientMessage message = new ClientMessage
                {
                    Type = 33, Display = display, Window = window, Format = 32,
                    MessageType = XInternAtom(display, "WM_PROTOCOLS", false), L0 = XInternAtom(display, "WM_DELETE_WINDOW", false)
                };
                // With propagate false and an empty mask, the event goes to the client that
                // created the window. A nonzero result counts as sent, and the loop stops at the
                // first window sent.
                sent = XSendEvent(display, window, false, IntPtr.Zero, ref message) != 0;
            }
            // The display is closed whether or not a window matched, and the result reports
            // whether a message went out.
            XCloseDisplay(display);
            return sent;
        }
    }
}
