/*
 * Links an application to a certificate issuer, with an active flag and a registration date.
 * Equality and text output use only the application id.
 */
using System;

namespace SOLBELOR.DataLayer
{
    public class TableApplicationCertificateIssuerVO:IEquatable<TableApplicationCertificateIssuerVO>
    {
        #region Propiedades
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

        private int _idCertificateIssuer;
        public int IdCertificateIssuer
        {
            get { return _idCertificateIssuer; }
            set { _idCertificateIssuer = value; }
        }

        private int _idApplication;
        public int IdApplication
        {
            get { return _idApplication; }
            set { _idApplication = value; }
        }
        #endregion

        #region Equals
        /// <summary>
        /// Compares only IdApplication, so {IdApplication=5, IdCertificateIssuer=1} equals
        /// {IdApplication=5, IdCertificateIssuer=2}. other is dereferenced directly and must not be
        /// null. List&lt;T&gt;.Contains and IndexOf use this method through
        /// EqualityComparer&lt;T&gt;.Default.
        /// </summary>
        public bool Equals(TableApplicationCertificateIssuerVO other)
        {
            return this.IdApplication == other.IdApplication;
        }
        #endregion

        #region ToString
        /// <summary>
        /// Prints only the application id, for example "5" when IdApplication is 5.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}", IdApplication);
        } 
        #endregion
    }
}
