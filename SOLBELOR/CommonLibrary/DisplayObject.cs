using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// What the screen shows of one task or message. The task changes it and queues UpdateDisplay
    /// operations; the screen's refresh loop drains them with GetQueuedDisplayOperations and, once
    /// MustBeRemoved is set, takes the row off and calls RemoveDisplayObjectFromMemory.
    /// </summary>
    public class DisplayObject
    {
        private List<UpdateDisplay> _queuedOperations = new List<UpdateDisplay>();
        private List<string> _description = new List<string>();
        private string _savedShortText;

        public DisplayObject(string objectId, EventManager currentEventManager)
        {
            ObjectId = objectId;
            CurrentEventManager = currentEventManager;
        }

        public string ObjectId { get; set; }

        public EventManager CurrentEventManager { get; set; }

        /// <summary>
        /// Nombre del archivo mostrado
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Estado actual mostrado
        /// </summary>
        public string ShortText { get; set; }

        /// <summary>
        /// Where the file is now; the screen opens this location.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Lines of the list view, "time | text". Lock it while reading it from another thread.
        /// </summary>
        public List<string> Description
        {
            get { return _description; }
        }

        public int CurrentStage { get; private set; }

        public int TotalStages { get; private set; }

        public bool MustBeRemoved { get; set; }

        public void SaveShortText()
        {
            _savedShortText = ShortText;
        }

        public void RestoreShortText()
        {
            ShortText = _savedShortText;
        }

        public void AddToList(string text)
        {
            lock (_description)
                _description.Add(text);
        }

        /// <summary>
        /// Queues an operation for the screen. One already waiting is not queued twice, since
        /// the screen reads the current values when it applies it.
        /// </summary>
        public void UpdateDisplay(UpdateDisplay updDisplay)
        {
            lock (_queuedOperations)
                if (!_queuedOperations.Contains(updDisplay))
                    _queuedOperations.Add(updDisplay);
        }

        /// <summary>
        /// Returns the queued operations in order and empties the queue.
        /// </summary>
        public List<UpdateDisplay> GetQueuedDisplayOperations()
        {
            lock (_queuedOperations)
            {
                List<UpdateDisplay> operations = new List<UpdateDisplay>(_queuedOperations);
                _queuedOperations.Clear();
                return operations;
            }
        }

        public void UpdateProgress(int currentStage)
        {
            CurrentStage = currentStage;
        }

        public void UpdateProgress(int currentStage, int totalStages)
        {
            CurrentStage = currentStage;
            TotalStages = totalStages;
        }

        /// <summary>
        /// Asks the screen to take this row off; it stays in memory until the screen has done so.
        /// </summary>
        public void RemoveDisplayObject()
        {
            MustBeRemoved = true;
        }
    }
}
