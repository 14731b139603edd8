/*
 * Keeps a map from EventType to EventManager and guards each add, lookup and teardown with a lock
 * on the map object itself.
 */
using System.Collections.Generic;
using PELSATRA_Security;
using System.Linq;

namespace SOLBELOR.CommonLibrary
{
    public class EventManagerList
    {
        private EventList _EventList;

        public EventList EventList
        {
            get { return _EventList; }
            // Assigning a new map also changes the lock object, so calls already holding the old
            // map's lock no longer exclude calls made on the new one.
            set { _EventList = value; }
        }

        public EventManagerList()
        {
            this.EventList = new EventList();
        }

        public void Add(EventType Key, EventManager Value)
        {
            lock (this.EventList)
                this.EventList.Add(Key, Value);
        }

        public EventManager GetValue(EventType Key)
        {
            EventManager evManager;
            lock (this.EventList)
            {
                this.EventList.TryGetValue(Key, out evManager);
                return evManager;
            }
        }

        #region Limpieza de la memoria

        public void Destroy()
        {
            List<EventType> tempList;

            lock (this.EventList)
            {
                // Keys are copied to a list first so every manager is disposed before the map is
                // cleared, all under one lock.
                tempList = this.EventList.Keys.ToList<EventType>();
                foreach (EventType item in tempList)
                    this.EventList[item].Dispose();
                this.EventList.Clear();

            }
        }


        #endregion

    }
}
