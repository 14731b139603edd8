/*
 * A plain value holder: each property stores and returns its own private field with no check or
 * conversion, so an unset instance reads 0 in the ids, null in the strings, false in Active and
 * DateTime.MinValue in every date.
 */
using System;

namespace SOLBELOR.DataLayer.NewSolbelor
{
    /// <summary>
    /// A certificate row: its serial number and public key, its issuer, the dates it is valid
    /// between and when it was last checked.
    /// </summary>
    public class TableCertificateVO
    {
        #region Propiedades
        private int _idCertificate;
        public int IdCertificate
        {
            get { return _idCertificate; }
            set { _idCertificate = value; }
        }

        /// <summary>
        /// The issuer is kept as a bare number, and nothing here resolves it to an issuer.
        /// </summary>
        private int _idCertificateIssuer;
        public int IdCertificateIssuer
        {
            get { return _idCertificateIssuer; }
            set { _idCertificateIssuer = value; }
        }

        private string _certificateSerialNumber;
        public string CertificateSerialNumber
        {
            get { return _certificateSerialNumber; }
            set { _certificateSerialNumber = value; }
        }

        private string _publicKey;
        public string PublicKey
        {
            get { return _publicKey; }
            set { _publicKey = value; }
        }

        private DateTime _lastCheck;
        public DateTime LastCheck
        {
            get { return _lastCheck; }
            set { _lastCheck = value; }
        }

        /// <summary>
        /// ValidFrom and ValidUntil are set independently, and nothing here checks that ValidFrom
        /// comes first or that today falls between them; neither setter touches LastCheck.
        /// </summary>
        private DateTime _validUntil;
        public DateTime ValidUntil
        {
            get { return _validUntil; }
            set { _validUntil = value; }
        }

        private DateTime _validFrom;
        public DateTime ValidFrom
        {
            get { return _validFrom; }
            set { _validFrom = value; }
        }

        /// <summary>
        /// Active does not follow the dates, so an instance can be Active while ValidUntil is
        /// already past.
        /// </summary>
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
        #endregion
    }
}
