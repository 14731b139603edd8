/*
 * Runs work items on the .NET thread pool and lets a caller wait for them to finish. AddWork gives
 * each item a new unsignaled AutoResetEvent, registers it under the item's ObjectId and queues
 * StartWork. StartWork runs the item through the base class, signals the event and unregisters it,
 * so WaitComplete only waits on items still registered. The dictionary is shared by callers and
 * pool threads, hence the locks.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace SOLBELOR.CommonLibrary.ThreadManager
{
    public class ThreadAdmin_Standar : ThreadAdminBase
    {
        Dictionary<Guid, AutoResetEvent> _allWaitHandles = new Dictionary<Guid,AutoResetEvent>();

        public ThreadAdmin_Standar(string name): base(name)
        { 
        }

        #region Methods
        public override void AddWork(IWorkItem witem)
        {
            // The handle is attached before queuing because StartWork signals it; a duplicate
            // ObjectId makes Dictionary.Add throw before the item is queued.
            witem.ObjState.WHandle = new AutoResetEvent(false);
            lock (_allWaitHandles)
            {
                _allWaitHandles.Add(witem.ObjState.ObjectId, witem.ObjState.WHandle);
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(StartWork), witem);
        }
        public override void Init()
        {
        }

        private void StartWork(object witem)
        {
            IWorkItem item = (IWorkItem)witem;
            base.ExecuteWorkItem(item);
            // Signaled before the entry is removed, so a waiter already holding a copy of this
            // handle is released.
            item.ObjState.WHandle.Set();
            lock (_allWaitHandles)
            {
                if (_allWaitHandles.ContainsKey(item.ObjState.ObjectId))
                {
                    _allWaitHandles.Remove(item.ObjState.ObjectId);
                }
            }
        }
        
        public override void InternalStart()
        {
            try
            {
                this.RunningLoop();
            }
            catch (Exception ex)
            {
                EventLogControl.WriteEventLog(new Exception("Error en asyncservice.InternalStart", ex));
            }
        }

        public override void WaitComplete(int timeOutMS)
        {
            if (this._allWaitHandles.Count > 0)
            {
                Console.WriteLine("Entrando a WaitComplete");
                // The handles are copied under the lock, so items added meanwhile cannot change the
                // collection during the copy. Each handle is waited on in turn, within what is
                // left of the timeout (WaitAll accepts at most 64 handles).
                AutoResetEvent[] _all;
                lock (_allWaitHandles)
                {
                    _all = new AutoResetEvent[_allWaitHandles.Count];
                    _allWaitHandles.Values.CopyTo(_all, 0);
                }
                int start = Environment.TickCount;
                foreach (AutoResetEvent ev in _all)
                {
                    int wait = timeOutMS;
                    // The budget shrinks as handles are waited on: with 1000 ms and 300 ms already
                    // spent the next wait gets 700, and once spent later waits get 0 and only
                    // poll.
                    if (timeOutMS != Timeout.Infinite)
                        wait = Math.Max(0, timeOutMS - (Environment.TickCount - start));
                    ev.WaitOne(wait, false);
                }
                Console.WriteLine("Saliendo de WaitComplete");
            }
        }
        #endregion
    }
}
