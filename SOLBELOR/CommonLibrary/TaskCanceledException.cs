/*
 * Defines a message-less exception whose name matches
 * System.Threading.Tasks.TaskCanceledException, so a file importing both namespaces must qualify
 * it.
 */
namespace SOLBELOR.CommonLibrary
{
    using System;

    public class TaskCanceledException : Exception
    {
        public TaskCanceledException() : base() { }
    }
}
