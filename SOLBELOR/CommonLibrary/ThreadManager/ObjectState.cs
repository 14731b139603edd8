using System;
using System.Threading;

namespace SOLBELOR.CommonLibrary.ThreadManager
{
    /// <summary>
    /// State of one work item as the thread administrators run, retry and reload it.
    /// </summary>
    public class ObjectState
    {
        public ObjectState()
        {
            ObjectId = Guid.NewGuid();
            State = WorkItemStatusEnum.Queued;
        }

        public Guid ObjectId { get; private set; }

        public WorkItemStatusEnum State { get; set; }

        /// <summary>
        /// Intentos de ejecución en el ciclo actual
        /// </summary>
        public int RetryCount { get; set; }

        /// <summary>
        /// Veces que el elemento volvió a la cola tras esperar un ciclo
        /// </summary>
        public int ReloadCount { get; set; }

        public bool MaxReloadReached { get; set; }

        public bool IsError { get; set; }

        public Exception LastException { get; set; }

        /// <summary>
        /// Set by ThreadAdmin_Standar when the item ends.
        /// </summary>
        public AutoResetEvent WHandle { get; set; }
    }
}
