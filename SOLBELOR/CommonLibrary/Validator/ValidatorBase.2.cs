/*
 * Base for file validators: holds the configuration module and file-extension settings, which the
 * constructor requires, plus the message texts, file stream and path a subclass uses. A subclass
 * fills in Init and IsValid; Validator_AllTags, for instance, reads FilePath and File inside
 * IsValid, so both must be set before that call.
 */
namespace SOLBELOR.CommonLibrary.Validator
{
    using System;
    using System.IO;
    using SOLBELOR.CommonLibrary.AppConfiguration;

    public abstract class ValidatorBase : IValidator
    {
        public ValidatorBase(SolbelorConfigModule vcm, FileExtensionVO pFileExtension)
        {
            if (vcm == null)
            {
                // vcm is checked first, so when both arguments are null the exception names vcm.
                throw new ArgumentNullException("vcm");
            }
            this.Vcm = vcm;

            if (pFileExtension == null)
            {
                throw new ArgumentNullException("pFileExtension");
            }
            this.FileExtension = pFileExtension;
        }

        public abstract void Init();
        /// <summary>
        /// Valida el archivo
        /// </summary>
        /// <returns></returns>
        public abstract bool IsValid();

        public string MessageErrorTask
        {
            get
            {
                return this.messageErrorTask;
            }
            // Only code in the same assembly can set the message texts; outside callers can only
            // read them.
            internal set
            {
                this.messageErrorTask = value;
            }
        }

        public string MessageError
        {
            get
            {
                return this.messageError;
            }
            internal set
            {
                this.messageError = value;
            }
        }

        public string MessageOK
        {
            get
            {
                return this.messageOK;
            }
            internal set
            {
                this.messageOK = value;
            }
        }

        public Stream File { get; set; }

        public string FilePath { get; set; }

        protected FileExtensionVO FileExtension { get; private set; }

        protected SolbelorConfigModule Vcm { get; private set; }

        private string messageErrorTask;
        private string messageError;
        private string messageOK;
    }
}
