/*
 * Tests for the core pieces: task rows in the event manager, the on-demand thread pool, the pop-up
 * message queue, folder checks, path building and the shared folder scan. NewRoot and NewModule
 * build a unique temporary root holding only an "Out" folder, plus a module that points at it, and
 * the other test classes reuse them. FailedStartTests and SequentialScanTests share the xUnit
 * "Database" collection, so their tests don't run in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SOLBELOR.ClientManager.Process;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary.ThreadManager;
using SOLBELOR.CommonLibrary.ThreadManager.ThreadOnDemand;
using Xunit;

namespace SOLBELOR.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// A Task whose Start does nothing, so its state changes only through the event manager.
        /// </summary>
        private class IdleTask : Task
        {
            public IdleTask(EventManager em) : base(em, TaskTypeEnum.Send) { }
            public override void Start() { }
        }

        [Fact]
        public void RowActionsReachTheTaskAndItsChangesQueueForTheScreen()
        {
            var em = new EventManager(EventType.Send);
            var task = new IdleTask(em);
            task.RegisterDisplayObject();

            // The pause is sent through the event manager by task id, not to the task directly, so
            // this checks that the row action is routed to the task.
            em.UserChangeTaskExecution(task.TaskId, ProcessAction.PAUSE_PROCESS);
            Assert.Equal(TaskState.PAUSED, task.TaskState);
            DisplayObject row = Assert.Single(em.GetDisplayObjects());
            Assert.Equal("En pausa", row.ShortText);
            // Reading the queued operations empties the queue, which the next assertion checks.
            Assert.Equal(new[] { UpdateDisplay.UPDATE_SHORTTEXT_DESCRIPTION }, row.GetQueuedDisplayOperations().ToArray());
            Assert.Empty(row.GetQueuedDisplayOperations());

            // Removing only flags the row; it stays listed until RemoveDisplayObjectFromMemory is
            // called with its ObjectId.
            task.RemoveDisplayObject();
            Assert.True(row.MustBeRemoved);
            em.RemoveDisplayObjectFromMemory(row.ObjectId);
            Assert.Empty(em.GetDisplayObjects());
        }

        [Fact]
        public void ThreadOnDemandRunsQueuedWorkToTheEnd()
        {
            const int works = 12;
            int executed = 0, finished = 0;
            var allFinished = new ManualResetEvent(false);
            var admin = new ThreadAdmin_ThreadOnDemand("test");
            // Handlers may run on pool threads, so the count uses Interlocked; the twelfth
            // WorkFinished sets the event.
            admin.ThreadAdminAction += (action, thbase, wrk) =>
            {
                if (action == ThreadAdminActionEnum.WorkFinished && Interlocked.Increment(ref finished) == works)
                    allFinished.Set();
            };
            admin.Start();
            for (int i = 0; i < works; i++)
                admin.AddWork(new WorkItem_CallMethod<int>(i, (state, n) => { Thread.Sleep(50); Interlocked.Increment(ref executed); }) { Id = "w" + i });

            // Waits at most 20 seconds, so a stuck pool fails the test instead of hanging it.
            Assert.True(allFinished.WaitOne(20000));
            admin.Stop();
            Assert.Equal(works, executed);
        }

        /// <summary>
        /// A message that arrives while a pop-up is still shown gets its own pop-up after it.
        /// </summary>
        [Fact]
        public void MessageAddedDuringAPopUpIsShownAfterIt()
        {
            var shown = new List<string>();
            // The message event may fire on another thread, so both reading and adding take the
            // list's lock.
            Func<string, bool> seen = text => { lock (shown) return shown.Contains(text); };
            ShowMessages.Singleton.NewMessageDelegateEvent += text => { lock (shown) shown.Add(text); };
            ShowMessages.Singleton.AddMessages(new List<string> { "uno" });
            // Polls up to 50 times 100 ms (5 s) for "uno"; "dos" then gets up to 15 s.
            for (int i = 0; i < 50 && !seen("uno"); i++) Thread.Sleep(100);
            ShowMessages.Singleton.AddMessages(new List<string> { "dos" });
            for (int i = 0; i < 150 && !seen("dos"); i++) Thread.Sleep(100);
            ShowMessages.Singleton.Continue = false;
            Assert.Equal(new[] { "uno", "dos" }, shown);
        }

        internal static SolbelorConfigModule NewModule(string root)
        {
            // Out and OutErrors are names under Root, while LogOut is a full path.
            return new SolbelorConfigModule
            {
                ModuleName = "MOD", Application = "APP", RequestType = RequestType.Cliente, Root = root,
                Out = "Out", OutErrors = "OutErrors", LogOut = Path.Combine(root, "Logs")
            };
        }

        internal static string NewRoot()
        {
            // A fresh GUID keeps runs apart; OutErrors and Logs are not created here.
            string root = Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Out"));
            return root;
        }

        [Fact]
        public void CheckModuleReportsANewFileInTheWatchedFolderOnce()
        {
            string root = NewRoot();
            var check = new CheckModule(NewModule(root), false, false, false, true);
            string file = Path.Combine(root, "Out", "a.xml");
            File.WriteAllText(file, "<a/>");

            var found = new List<FileObject>();
            // Polls up to 100 times, sleeping 100 ms after each try, until the first file shows
            // up.
            for (int i = 0; i < 100 && found.Count == 0; i++, Thread.Sleep(100))
                found.AddRange(check.GetFilesList());
            // After the first find it scans once more, so a second report of the same file would
            // make Assert.Single fail.
            Thread.Sleep(1500);
            found.AddRange(check.GetFilesList());
            check.Stop();
            Directory.Delete(root, true);

            FileObject fo = Assert.Single(found);
            Assert.Equal(file, fo.FilePath);
            Assert.Equal(CheckActionEnum.Signed, fo.Action);
            Assert.Equal("MOD", fo.ModuleName);
        }

        [Fact]
        public void ModuleFolderPathsAreCreatedUnderTheRootAndNeverOverwrite()
        {
            string root = NewRoot();
            var vcm = NewModule(root);
            var pm = new PathManager("a.xml", vcm) { CreateDir = true, Rename = true };

            // OutErrors doesn't exist yet; writing the file on the next line works only because
            // CreateDir made the folder.
            string first = pm.ForOutError();
            Assert.Equal(Path.Combine(root, "OutErrors", "a.xml"), first);
            File.WriteAllText(first, "x");
            // With Rename set, an existing a.xml yields a_1.xml instead of the same path.
            Assert.Equal(Path.Combine(root, "OutErrors", "a_1.xml"), pm.ForOutError());
            Assert.Equal(Path.Combine(root, "Logs", "a.xml"), pm.ForLogOut());
            // An empty file name yields the module's Out folder itself.
            Assert.Equal(Path.Combine(root, "Out"), new PathManager(String.Empty, vcm).ForOut());
            Directory.Delete(root, true);
        }
    }

    /// <summary>
    /// With the scans and processes that share CheckAllMonitoredFolders (the "Database" collection).
    /// </summary>
    [Collection("Database")]
    public class FailedStartTests
    {
        /// <summary>
        /// A module folder that doesn't exist fails the folder process's start after its
        /// constructor started its thread pools; stopping it stops them all the same (and lets its
        /// modules go), so the program can end.
        /// </summary>
        [Fact]
        public void AFolderProcessWhoseStartFailedIsStoppedAllTheSame()
        {
            // This root is never created, so the module's folder is missing.
            string root = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N"));
            var modules = new Dictionary<string, SolbelorConfigModule> { { "MOD|Out", CoreTests.NewModule(root) } };
            var process = new CheckModuleFoldersProcess(new EventManagerList(), modules, false, false, false);
            // ThrowsAny accepts ArgumentException or any type derived from it.
            Assert.ThrowsAny<ArgumentException>(() => process.Start());
            process.Stop();
            // Stop empties the modules dictionary that was passed in, even after the failed start.
            Assert.Empty(modules);
        }
    }

    [Collection("Database")]
    public class SequentialScanTests
    {
        [Fact]
        public void AFileAlreadyInAWatchedFolderIsFoundUnderItsOwnName()
        {
            string root = CoreTests.NewRoot();
            string file = Path.Combine(root, "Out", "Early.xml");
            File.WriteAllText(file, "<a/>");
            // The file exists before the module is set up, so it must be picked up by the scan,
            // not by a change notice.
            var check = new CheckModule(CoreTests.NewModule(root), false, false, false, true);
            // The scan is a singleton shared by every test in the "Database" collection.
            var scan = SOLBELOR.CommonLibrary.MejorasSolbelor.CheckAllMonitoredFolders.Singleton;
            scan.Start();
            var found = new List<FileObject>();
            for (int i = 0; i < 50 && found.Count == 0; i++, Thread.Sleep(100))
                found.AddRange(scan.GetNewFiles());
            scan.Stop();
            check.Stop();
            Directory.Delete(root, true);

            Assert.Equal(file, Assert.Single(found).FilePath);
        }
    }
}
