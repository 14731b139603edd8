using System.Threading;
using SOLBELOR.CommonLibrary.ThreadManager;
using SOLBELOR.CommonLibrary.ThreadManager.ThreadOnDemand;
using Xunit;

namespace SOLBELOR.Tests
{
    public class CoreTests
    {
        [Fact]
        public void ThreadOnDemandRunsQueuedWorkToTheEnd()
        {
            const int works = 12;
            int executed = 0, finished = 0;
            var allFinished = new ManualResetEvent(false);
            var admin = new ThreadAdmin_ThreadOnDemand("test");
            admin.ThreadAdminAction += (action, thbase, wrk) =>
            {
                if (action == ThreadAdminActionEnum.WorkFinished && Interlocked.Increment(ref finished) == works)
                    allFinished.Set();
            };
            admin.Start();
            for (int i = 0; i < works; i++)
                admin.AddWork(new WorkItem_CallMethod<int>(i, (state, n) => { Thread.Sleep(50); Interlocked.Increment(ref executed); }) { Id = "w" + i });

            Assert.True(allFinished.WaitOne(20000));
            admin.Stop();
            Assert.Equal(works, executed);
        }
    }
}
