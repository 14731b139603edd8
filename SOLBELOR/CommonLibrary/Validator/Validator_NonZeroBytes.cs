using SOLBELOR.CommonLibrary.AppConfiguration;

namespace SOLBELOR.CommonLibrary.Validator
{
    public class Validator_NonZeroBytes : ValidatorBase
    {
        /// <summary>
        /// Nombre del Validator
        /// </summary>
        public string Name
        {
            get { return "Valida que el archivo en disco no esté vacío"; }
        }

        public Validator_NonZeroBytes(SolbelorConfigModule pVcm, FileExtensionVO pFileExtension)
            : base(pVcm, pFileExtension)
        {
            MessageOK = "El archivo en disco contiene datos";
            MessageError = "El archivo en disco mide 0 bytes";
        }

        /// <summary>
        /// Checks the file on disk (File), not the buffer read from it.
        /// </summary>
        public override bool IsValid()
        {
            return File.Length > 0;
        }

        public override string ToString()
        {
            return "Validando que el archivo no mida 0 bytes";
        }
    }
}
