/*
 * Links a login to a certificate and its issuer by id, with an active flag and a registration
 * date. The ids are plain ints, and nothing here checks that they refer to existing records.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableLoginCertificateVO
    {
        #region Propiedades
        private int _idCertificate;
        public int IdCertificate
        {
            get { return _idCertificate; }
            set { _idCertificate = value; }
        }

        private int _idLogin;
        public int IdLogin
        {
            get { return _idLogin; }
            set { _idLogin = value; }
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

        /// <summary>
        /// Kept apart from IdCertificate, so either id can change without the other.
        /// </summary>
        private int _idCertificateIssuer;
        public int IdCertificateIssuer
        {
            get { return _idCertificateIssuer; }
            set { _idCertificateIssuer = value; }
        }
        #endregion
    }
}
