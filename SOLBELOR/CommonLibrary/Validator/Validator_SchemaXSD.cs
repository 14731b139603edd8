/*
 * Checks that the file's buffered contents are well-formed XML conforming to the XSD schema
 * configured for its extension, and reports the outcome through the MessageOK and MessageError
 * texts.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using SOLBELOR.CommonLibrary.AppConfiguration;

namespace SOLBELOR.CommonLibrary.Validator
{
    public class Validator_SchemaXSD : ValidatorBase
    {
        /// <summary>
        /// Nombre del Validator
        /// </summary>
        public string Name
        {
            get { return "Valida el archivo XML contra su esquema XSD"; }
        }

        public Validator_SchemaXSD(SolbelorConfigModule pVcm, FileExtensionVO pFileExtension)
            : base(pVcm, pFileExtension)
        {
            MessageOK = "El archivo cumple con el esquema XSD";
            MessageError = "El archivo no cumple con el esquema XSD.";
        }

        /// <summary>
        /// Validates the file buffer against the schema at the extension's PathXsd. The first
        /// schema error, or the reason the file or schema could not be read, is added to
        /// MessageError.
        /// </summary>
        public override bool IsValid()
        {
            string firstError = null;
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                // A null namespace takes the target namespace from the schema itself; a schema
                // that cannot be loaded throws here and is caught below.
                settings.Schemas.Add(null, FileExtension.PathXsd);
                // With a handler attached, schema errors arrive as events and reading continues,
                // instead of throwing.
                settings.ValidationEventHandler += (sender, e) =>
                {
                    if (firstError == null)
                        firstError = e.Message;
                };

                // Rewinds so the reader starts at the first byte, whatever position earlier reads
                // left.
                FileBuffer.Seek(0, SeekOrigin.Begin);
                // The document must be read to its end, because validation happens only as the
                // reader moves through it.
                using (XmlReader reader = XmlReader.Create(FileBuffer, settings))
                    while (reader.Read()) { }
            }
            catch (Exception ex)
            {
                // Malformed XML or an unreadable schema counts as failure and replaces any schema
                // message collected so far.
                firstError = ex.Message;
            }

            if (firstError == null)
                return true;
            MessageError = MessageError + " " + firstError;
            return false;
        }

        public override string ToString()
        {
            return "Validando el esquema XSD del archivo";
        }
    }
}
