/*
 * Queues text messages and raises NewMessageDelegateEvent for each one on background threads. The
 * constructor starts a loop thread that, on each pass, starts and joins a worker. The worker
 * copies the pending list under _messagesLocker, raises the event per entry and pauses between
 * entries. AddMessages appends under the same lock and sets mreShowMessages to wake the loop.
 * Setting Continue to false releases both waits, so the current pass and the loop end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLBELOR.CommonLibrary;
using System.Threading;

namespace SOLBELOR.CommonLibrary
{
    public class ShowMessages : SingletonGeneric<ShowMessages>
    {
        public event NewMessageDelegate NewMessageDelegateEvent;
        private TimeSpan _showPopUpMessageTimeSpan;
        private ManualResetEvent mreShowPopUpMessage;
        public ManualResetEvent mreShowMessages;
        private List<string> _currentMessagesList;
        private string _currentMessage;
        private Object _messagesLocker;
        private bool _continue;

        /// <summary>
        /// Setting always signals mreShowMessages so the loop re-checks the flag; false also cuts
        /// the current pop-up pause short.
        /// </summary>
        public bool Continue
        {
            get { return _continue; }
            set
            {
                _continue = value;
                mreShowMessages.Set();
                if (!_continue)
                    mreShowPopUpMessage.Set();
            }
        }

        public ShowMessages()
        {
            _messagesLocker = new Object();
            _currentMessagesList = new List<string>();
            mreShowMessages = new ManualResetEvent(false);
            mreShowPopUpMessage = new ManualResetEvent(false);

            Thread mThread = new Thread(DoShowMessages);
            mThread.Name = "DoShowMessages";
            mThread.Start();
        }

        /// <summary>
        /// The event is set after the lock is released, so a waiting pass sees the appended
        /// entries.
        /// </summary>
        public void AddMessages(List<string> pNewMessages)
        {
            lock (_messagesLocker)
            {
                _currentMessagesList.AddRange(pNewMessages);
            }
            mreShowMessages.Set();
        }

        private void DoShowMessages()
        {
            Continue = true;

            do
            {
                Thread mThread = new Thread(ShowMessagesList);
                mThread.Name = "ShowMessagesList";
                mThread.Start();
                mThread.Join();
            } while (Continue && mreShowMessages.WaitOne());
        }

        private void ShowMessagesList()
        {
            List<string> mList;

            lock (_messagesLocker)
            {
                // Copy under the lock so AddMessages can append while pop-ups are shown. The event is
                // reset with the copy, so a message added during the pass starts another one.
                mList = _currentMessagesList.ToList();
                mreShowMessages.Reset();
            }

            // Several queued messages get 4 seconds each, for example 3 messages take about 12
            // seconds; a single one gets 8.
            _showPopUpMessageTimeSpan = mList.Count > 1
                ? new TimeSpan(0, 0, 4)
                : new TimeSpan(0, 0, 8);

            foreach (String mText in mList)
            {
                _currentMessage = mText;
                ShowPopUpMessage();

                if (!Continue)
                {
                    break;
                }
            }

            lock (_messagesLocker)
            {
                // Except is a set difference, so equal text added during the pass is dropped too,
                // and leftover duplicates collapse to one.
                _currentMessagesList = _currentMessagesList.Except(mList).ToList();
            }
        }

        private void StartThreadToShowMessage()
        {
            Thread mThread = new Thread(ShowPopUpMessage);
            mThread.Name = "ShowPopUpMessage";
            mThread.Start();
            mThread.Join();
        }

        private void ShowPopUpMessage()
        {
            if (Continue && NewMessageDelegateEvent!=null)
            {
                NewMessageDelegateEvent(_currentMessage);

                // mreShowPopUpMessage is never reset, so once Continue turns false every later
                // wait returns at once.
                mreShowPopUpMessage.WaitOne(_showPopUpMessageTimeSpan);
            }
        }
    }
}
