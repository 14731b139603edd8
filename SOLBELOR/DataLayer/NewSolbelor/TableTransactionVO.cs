/*
 * Holds a transaction's fields as plain values: each property only stores and returns its field,
 * so unset ids read 0 and RegisteredDate reads DateTime.MinValue.
 */
using System;

namespace SOLBELOR.DataLayer.NewSolbelor
{
    /// <summary>
    /// A transaction row: a transfer by a login from one inbox to another.
    /// </summary>
    public class TableTransactionVO
    {
        #region Propiedades
        private int _idTransaction;
        public int IdTransaction
        {
            get { return _idTransaction; }
            set { _idTransaction = value; }
        }

        private int _idLogin;
        public int IdLogin
        {
            get { return _idLogin; }
            set { _idLogin = value; }
        }

        /// <summary>
        /// IdInbox, IdInboxFrom and IdInboxTo are three independent fields, and nothing here makes
        /// IdInbox equal either end of the transfer or keeps From and To different.
        /// </summary>
        private int _idInbox;
        public int IdInbox
        {
            get { return _idInbox; }
            set { _idInbox = value; }
        }

        private int _idInboxFrom;
        public int IdInboxFrom
        {
            get { return _idInboxFrom; }
            set { _idInboxFrom = value; }
        }

        private int _idInboxTo;
        public int IdInboxTo
        {
            get { return _idInboxTo; }
            set { _idInboxTo = value; }
        }

        private DateTime _registeredDate;
        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        }
        #endregion
    }
}
