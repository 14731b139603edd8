/*
 * Tracks one transfer-control entry for a login: a control string, two dates ApplyFrom and
 * ApplyTo, whether it was received, and feedback text with a flag for whether that feedback was
 * uploaded.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public  class TableTransferControlVO
    {
        #region Propiedades
        private int _transferControlId;
        public int TransferControlId
        {
            get { return _transferControlId; }
            set { _transferControlId = value; }
        }

        /// <summary>
        /// False until set.
        /// </summary>
        private bool _received;
        public bool Received
        {
            get { return _received; }
            set { _received = value; }
        }

        /// <summary>
        /// ApplyFrom and ApplyTo are independent fields, and no check here orders them. Both are
        /// DateTime.MinValue until set.
        /// </summary>
        private DateTime _applyFrom;
        public DateTime ApplyFrom
        {
            get { return _applyFrom; }
            set { _applyFrom = value; }
        }

        /// <summary>
        /// Stored apart from FeedBack, so setting the text does not change this flag.
        /// </summary>
        private bool _feedbackUploaded;
        public bool FeedbackUploaded
        {
            get { return _feedbackUploaded; }
            set { _feedbackUploaded = value; }
        }

        private string _feedBack;
        public string FeedBack
        {
            get { return _feedBack; }
            set { _feedBack = value; }
        }

        private string _control;
        public string Control
        {
            get { return _control; }
            set { _control = value; }
        }

        /// <summary>
        /// Refers to a login by number only.
        /// </summary>
        private int _loginId;
        public int LoginId
        {
            get { return _loginId; }
            set { _loginId = value; }
        }

        private DateTime _applyTo;
        public DateTime ApplyTo
        {
            get { return _applyTo; }
            set { _applyTo = value; }
        }
        #endregion
    }
}
