using System;

namespace SOLBELOR.DataLayer
{
    /// <summary>
    /// One inbox of a login. DAAccessConfig fills it with ToList, which maps columns to these
    /// properties by exact name and type, so the inbox queries return columns of the same names.
    /// </summary>
    public class TableInboxVO
    {
        #region Propiedades
        private int _idInbox;
        public int IdInbox
        {
            get { return _idInbox; }
            set { _idInbox = value; }
        }

        private string _inbox;
        public string Inbox
        {
            get { return _inbox; }
            set { _inbox = value; }
        }

        private string _key;
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _vector;
        public string Vector
        {
            get { return _vector; }
            set { _vector = value; }
        }

        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// The inbox last used by the login.
        /// </summary>
        private bool _isLastInbox;
        public bool IsLastInbox
        {
            get { return _isLastInbox; }
            set { _isLastInbox = value; }
        }

        private int _idApplication;
        public int IdApplication
        {
            get { return _idApplication; }
            set { _idApplication = value; }
        }
        #endregion
    }
}
