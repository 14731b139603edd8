namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// A validator that a module applies to the files of one extension.
    /// </summary>
    public class FileExtensionValidator
    {
        public FileExtensionValidator(int idValidator, string validator, string description, int idFileExtension, string fileExtension, string module)
        {
            IdValidator = idValidator;
            Validator = validator;
            Description = description;
            IdFileExtension = idFileExtension;
            FileExtension = fileExtension;
            Module = module;
        }

        public int IdValidator { get; private set; }

        /// <summary>
        /// Nombre del validador, p. ej. "Validator_MaxSize"
        /// </summary>
        public string Validator { get; private set; }

        public string Description { get; private set; }

        public int IdFileExtension { get; private set; }

        public string FileExtension { get; private set; }

        public string Module { get; private set; }
    }
}
