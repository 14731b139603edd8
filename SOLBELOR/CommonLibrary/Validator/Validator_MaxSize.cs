using System;

namespace SOLBELOR.CommonLibrary.Validator
{
    public class Validator_MaxSize : ValidatorBase
    {
        /// <summary>
        /// Nombre del Validator
        /// </summary>
        public string Name
        {
            get { return "Valida el tamaño del archivo"; }
        }

        /// <summary>
        /// Constructor que llama al constructor base para pedir que llega la configuración
        /// Aparte establece los mensajes de resultado de la validación
        /// </summary>
        public Validator_MaxSize(SolbelorConfigModule pVcm, SOLBELOR.CommonLibrary.AppConfiguration.FileExtensionVO pFileExtension)
            : base(pVcm, pFileExtension)
        {
            MessageOK = "Tamaño del archivo permitido para envío";
            MessageError = "El archivo excede el tamaño máximo permitido";
        }

        public override void Init()
        {
        }


        /// <summary>
        /// Validates that the file is not empty and does not exceed the maximum size
        /// </summary>
        /// <returns>Return True if there is no size limit or the file size is within the limit, false if not</returns>
        public override bool IsValid()
        {
            // An empty file swaps in the empty-file message. The size check below then rejects it,
            // unless there is no limit.
            if (FileBuffer.Length == 0)
                MessageError = "El archivo está vacío";

            // && binds before ||, so a limit of -1 accepts any length, even 0. With a limit of
            // 1000, lengths 1 to 1000 pass and lengths 0 or 1001 fail.
            return FileExtension.MaxFileSize == -1 || FileBuffer.Length > 0 && FileBuffer.Length <= FileExtension.MaxFileSize;
        }

        /// <summary>
        /// Return the name of the class
        /// </summary>
        /// <returns>Return the String of the Class name</returns>
        public override string ToString()
        {
            return "Validando tamaño máximo del archivo";
        }
    }
}
