/*
 * A plain holder for an inbox's numeric id, name, key and vector. The constructor fills all four,
 * and each can be changed later through its property setter. No value is checked or converted.
 */
namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Class that store information about the inbox.
    /// </summary>
    public class Inbox
    {
        private int _idInbox;
        private string _inbox;
        private string _key;
        private string _vector;

        /// <summary>
        /// Stores the four arguments as given, null strings included.
        /// </summary>
        public Inbox(int pIdInbox, string pInbox, string pKey, string pVector)
        {
            _idInbox = pIdInbox;
            _inbox = pInbox;
            _key = pKey;
            _vector = pVector;
        }

        public int IdInbox
        {
            get { return _idInbox; }
            set { _idInbox = value; }
        }

        public string InboxName
        {
            get { return _inbox; }
            set { _inbox = value; }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Vector
        {
            get { return _vector; }
            set { _vector = value; }
        }
    }
}
