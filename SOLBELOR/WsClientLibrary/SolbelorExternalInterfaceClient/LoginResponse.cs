namespace SOLBELOR.WsClientLibrary.SolbelorExternalInterfaceClient {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "LoginResponse", Namespace = "http://schemas.datacontract.org/2004/07/SOLBELOR.RequestResponseManager")]
    public class LoginResponse : Response {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CertificateSerialNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CertificateValidFromField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CertificateValidUntilField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdLoginField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private InboxData[] InboxInfoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LoginResult LoginResultField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CertificateSerialNumber {
            get {
                return this.CertificateSerialNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.CertificateSerialNumberField, value) != true)) {
                    this.CertificateSerialNumberField = value;
                    this.RaisePropertyChanged("CertificateSerialNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CertificateValidFrom {
            get {
                return this.CertificateValidFromField;
            }
            set {
                if ((this.CertificateValidFromField.Equals(value) != true)) {
                    this.CertificateValidFromField = value;
                    this.RaisePropertyChanged("CertificateValidFrom");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CertificateValidUntil {
            get {
                return this.CertificateValidUntilField;
            }
            set {
                if ((this.CertificateValidUntilField.Equals(value) != true)) {
                    this.CertificateValidUntilField = value;
                    this.RaisePropertyChanged("CertificateValidUntil");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdLogin {
            get {
                return this.IdLoginField;
            }
            set {
                if ((this.IdLoginField.Equals(value) != true)) {
                    this.IdLoginField = value;
                    this.RaisePropertyChanged("IdLogin");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public InboxData[] InboxInfo {
            get {
                return this.InboxInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.InboxInfoField, value) != true)) {
                    this.InboxInfoField = value;
                    this.RaisePropertyChanged("InboxInfo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public LoginResult LoginResult {
            get {
                return this.LoginResultField;
            }
            set {
                if ((this.LoginResultField.Equals(value) != true)) {
                    this.LoginResultField = value;
                    this.RaisePropertyChanged("LoginResult");
                }
            }
        }
    }
}
