/*
 * Holds a login record: its id, whether it uses a certificate, an active flag and a registration
 * date.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableLoginVO
    {
        #region Propiedades
        /// <summary>
        /// Both flags start false, so until they are set a new login reads as inactive and not
        /// using a certificate.
        /// </summary>
        private bool _useCertificate;
        public bool UseCertificate
        {
            get { return _useCertificate; }
            set { _useCertificate = value; }
        }

        private bool _active;
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        private DateTime _registeredDate;
        public DateTime RegisteredDate
        {
            get { return _registeredDate; }
            set { _registeredDate = value; }
        }

        private int _loginId;
        public int LoginId
        {
            get { return _loginId; }
            set { _loginId = value; }
        } 
        #endregion
    }
}
