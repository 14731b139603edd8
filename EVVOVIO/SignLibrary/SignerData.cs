using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;

namespace EVVOVIO.SignLibrary
{
    /// <summary>
    /// One signer of an envelope: its certificate plus, for a loaded envelope, the decoded signer
    /// info and signing time.
    /// </summary>
    public class SignerData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:SignerData"/> class.
        /// </summary>
        public SignerData()
        {
            // MinValue marks a signer whose signing time was not found or not yet set.
            this.SignTime = DateTime.MinValue;
            // Only AddSigner sets the flag; loaded signers stay false so SignData never re-signs
            // them.
            this._isNew = false;
        }

        /// <summary>
        /// Gets or sets the cert.
        /// </summary>
        /// <value>The cert.</value>
        public X509Certificate2 Cert { get; set; }
        /// <summary>
        /// Gets or sets the sign time.
        /// </summary>
        /// <value>The sign time.</value>
        public DateTime SignTime { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is new.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is new; otherwise, <c>false</c>.
        /// </value>
        public Boolean _isNew { get; set; }

        public SignerInfo _signInfo { get; set; }

    }

    
}
