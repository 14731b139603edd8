using System;
using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Holds the DisplayObjects of one EventType for the screen that shows that type, raises its
    /// messages and routes a user's row actions to the task that registered for that row.
    /// </summary>
    public class EventManager : IDisposable
    {
        private DisplayObjectList _displayObjects = new DisplayObjectList();
        private UserActionEventList _userActionEvents = new UserActionEventList();

        /// <summary>
        /// New messages to show to the user.
        /// </summary>
        public event NewMessagesDelegate NewMessages;

        /// <summary>
        /// Asked by the running tasks for what the user chose for them all.
        /// </summary>
        public event CurrentTaskExecutionDelegate CurrentTaskExecutionEvent;

        public EventManager(EventType eventType)
        {
            EventType = eventType;
        }

        public EventType EventType { get; private set; }

        public void RegisterDisplayObject(DisplayObject obj)
        {
            lock (_displayObjects)
                _displayObjects[obj.ObjectId] = obj;
        }

        /// <summary>
        /// A copy, so the caller may enumerate it while tasks register or remove objects.
        /// </summary>
        public List<DisplayObject> GetDisplayObjects()
        {
            lock (_displayObjects)
                return new List<DisplayObject>(_displayObjects.Values);
        }

        /// <summary>
        /// Marks the object for the screen to take off; RemoveDisplayObjectFromMemory drops it.
        /// </summary>
        public void RemoveDisplayObject(string objectId)
        {
            DisplayObject obj;
            lock (_displayObjects)
                if (_displayObjects.TryGetValue(objectId, out obj))
                    obj.RemoveDisplayObject();
        }

        public void RemoveDisplayObjectFromMemory(string objectId)
        {
            lock (_displayObjects)
                _displayObjects.Remove(objectId);
            lock (_userActionEvents)
                _userActionEvents.Remove(objectId);
        }

        public void OnNewMessages(List<string> messages)
        {
            NewMessagesDelegate handler = NewMessages;
            if (handler != null)
                handler(messages);
        }

        /// <summary>
        /// The task with this id receives the user's actions on its row through the delegate.
        /// </summary>
        public void RegisterTaskExecutionEndPoint(string taskId, UserChangeTaskExecutionDelegate endPoint)
        {
            lock (_userActionEvents)
                _userActionEvents[taskId] = endPoint;
        }

        /// <summary>
        /// Passes the user's action on a row to the task registered for it, if any.
        /// </summary>
        public void UserChangeTaskExecution(string taskId, ProcessAction userAction)
        {
            UserChangeTaskExecutionDelegate endPoint;
            lock (_userActionEvents)
                _userActionEvents.TryGetValue(taskId, out endPoint);
            if (endPoint != null)
                endPoint(userAction);
        }

        /// <summary>
        /// The action the subscriber reports; with no subscriber the tasks continue.
        /// </summary>
        public ProcessAction CurrentTaskExecution()
        {
            CurrentTaskExecutionDelegate handler = CurrentTaskExecutionEvent;
            return handler != null ? handler() : ProcessAction.Continue;
        }

        public void Dispose()
        {
            lock (_displayObjects)
                _displayObjects.Clear();
            lock (_userActionEvents)
                _userActionEvents.Clear();
            NewMessages = null;
            CurrentTaskExecutionEvent = null;
        }
    }
}
