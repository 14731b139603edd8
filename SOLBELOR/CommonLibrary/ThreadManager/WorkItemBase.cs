namespace SOLBELOR.CommonLibrary.ThreadManager
{
    /// <summary>
    /// Base of the work items the thread administrators run; each carries its own ObjectState.
    /// </summary>
    public abstract class WorkItemBase : IWorkItem
    {
        private ObjectState _objState = new ObjectState();

        public string Id { get; set; }

        public bool Finished { get; set; }

        public ObjectState ObjState
        {
            get { return _objState; }
            set { _objState = value; }
        }

        public abstract void Execute();
    }
}
