using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary.ThreadManager
{
    /// <summary>
    /// The first-in first-out queue of work items that the threads of one administrator share.
    /// </summary>
    public class WorkQueue
    {
        private Queue<IWorkItem> _queue = new Queue<IWorkItem>();

        public int Count
        {
            get { lock (_queue) return _queue.Count; }
        }

        public void Add(IWorkItem witem)
        {
            lock (_queue)
                _queue.Enqueue(witem);
        }

        /// <summary>
        /// Takes the next item off the queue, or returns null when it is empty.
        /// </summary>
        public IWorkItem Take()
        {
            lock (_queue)
                return _queue.Count > 0 ? _queue.Dequeue() : null;
        }

        public List<IWorkItem> ToList()
        {
            lock (_queue)
                return new List<IWorkItem>(_queue);
        }

        public void Clear()
        {
            lock (_queue)
                _queue.Clear();
        }
    }
}
