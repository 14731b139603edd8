namespace SOLBELOR.CommonLibrary.ThreadManager
{
    /// <summary>
    /// Allowed work item status values.
    /// </summary>
    public enum WorkItemStatusEnum
    {
        /// <summary>
        /// Status of a work item as it moves through its life cycle.
        /// </summary>
        Queued,	// Encolado
        Started, // Iniciado
        Error, // Error
        Retrying, // Está reintentándolo
        Ended, // Terminado con éxito
        /// <summary>
        /// The item is skipped for one cycle and handled again after it.
        /// </summary>
        WaitACycle  // Esperar un ciclo
    }

    /// <summary>
    /// Allowed thread administrator action values
    /// </summary>
    public enum ThreadAdminActionEnum
    {
        /// <summary>
        /// Events that a work item reports to the thread administrator.
        /// </summary>
        WorkStarted,
        WorkFinished,
        WorkOnError,
        WorkErrorRetrying,
        WorkCompleted = WorkFinished,
        OnFinishWork = WorkFinished,
        WorkFailed = WorkOnError,
        OnWorkCancelled = WorkOnError
    }
}
