/*
 * Serializable inbox record that derives from Response, so besides its own fields it also carries
 * the inherited error flag, code, description and exception.
 */
using System.Runtime.Serialization;

namespace SOLBELOR.RequestResponseManager
{
    [DataContractAttribute]
    public class InboxData : Response
    {
        private string _InboxVector;
        private string _InboxKey;
        private string _InboxName;
        /// <summary>
        /// The ints and bool default to 0 and false, and the strings to null, whenever a caller or
        /// the serializer leaves them unset.
        /// </summary>
        private int _InboxId;
        private int _applicationId;
        private string _applicationName;
        private bool _active;

        [DataMemberAttribute]
        public string InboxVector
        {
            set { this._InboxVector = value; }
            get { return this._InboxVector; }
        }
        [DataMemberAttribute]
        public string InboxKey
        {
            set { this._InboxKey = value; }
            get { return this._InboxKey; }
        }
        [DataMemberAttribute]
        public string InboxName
        {
            set { this._InboxName = value; }
            get { return this._InboxName; }
        }
        [DataMemberAttribute]
        public int InboxId
        {
            set { this._InboxId = value; }
            get { return this._InboxId; }
        }

        /// <summary>
        /// DataMember has no Name argument here, so these three members are serialized under their
        /// property names as written: applicationId, applicationName and active.
        /// </summary>
        [DataMemberAttribute]
        public int applicationId
        {
            set { this._applicationId = value; }
            get { return this._applicationId; }
        }
        [DataMemberAttribute]
        public string applicationName
        {
            set { this._applicationName = value; }
            get { return this._applicationName; }
        }
        [DataMemberAttribute]
        public bool active
        {
            set { this._active = value; }
            get { return this._active; }
        }

    }
}
