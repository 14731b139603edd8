namespace SOLBELOR.CommonLibrary.Validator
{
    using System;
    using System.Text;
    using SOLBELOR.CommonLibrary.AppConfiguration;
    using System.IO;
    using System.Xml;
    using System.Linq;

    /// <summary>
    /// The file passes if its extension is in the image list or it parses as XML. Configured
    /// special characters are first replaced by spaces, in place, inside File.
    /// </summary>
    public class Validator_AllTags : ValidatorBase
    {
        /// <summary>
        /// Valida la forma del XML
        /// </summary>
        public string Name
        {
            get
            {
                return "Valida la forma del archivo XML.";
            }
            
        }

        private SpecialCharacteresList _lstSpecialChar = new SpecialCharacteresList();
        private string eventKey = string.Empty;

        public Validator_AllTags(SolbelorConfigModule pVcm, FileExtensionVO pFileExtension)
            : base(pVcm, pFileExtension)
        {
            this.MessageOK = "Etiquetas XML y caracteres válidos";
            this.MessageError = "El archivo no es un XML bien formado.";
        }

        /// <summary>
        /// SpecialCharacter is a comma list of single characters, e.g. "a,b". Convert.ToChar throws
        /// on any entry that is not exactly one character, such as "ab".
        /// </summary>
        public override void Init()
        {
            if (this.FileExtension.SpecialCharacter.Length == 0)
            {
                return;
            }

            string[] lstChar = this.FileExtension.SpecialCharacter.Split(',');
            foreach (string s in lstChar)
            {
                _lstSpecialChar.Add(Convert.ToChar(s));
            }
        }

        public override bool IsValid()
        {
            return this.CheckTags();
        }

        /// <summary>
        /// Any exception means invalid. Path.GetExtension keeps the dot, e.g. ".jpg", so list
        /// entries must include it to match.
        /// </summary>
        private bool CheckTags()
        {
            try
            {
                if (Vcm.ImgExtensionList.Contains(Path.GetExtension(this.FilePath)))
                {
                    return true;
                }

                this.LoadXMLDoc(true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void LoadXMLDoc(bool validar)
        {
            lock (this.eventKey)
            {
                try
                {
                    if (validar && _lstSpecialChar.Count > 0)
                        this.ReplaceSpecialChars(-1, -1, false);

                    XmlDocument xmldoc = new XmlDocument();
                    // Rewinds because the character replacement leaves the position wherever it
                    // stopped writing.
                    this.File.Seek(0, SeekOrigin.Begin);
                    xmldoc.Load(this.File);
                }
                catch (XmlException ex)
                {
                    // The parser text is appended on every failure and then rethrown; CheckTags
                    // turns it into false.
                    this.MessageError = this.MessageError + " " + ex.Message;
                    throw;
                }
            }
        }

        /// <summary>
        /// Este metodo busca y reemplaza caracteres especiales no deseados
        /// Reemplaza los caracteres NO desados por espacios
        /// </summary>
        private void ReplaceSpecialChars(int linenumber, int lineposition, bool exception)
        {
            //Limpio el stream
            File.Seek(0, SeekOrigin.Begin);
            string sText = "";
            long lngLength = 0;
            long lngPosition = 0;
            int i = 0;
            if (!exception)
            {
                // Reads and writes the same stream, overwriting it in place, so File must be
                // readable, writable and seekable.
                StreamWriter swXML = new StreamWriter(File, Encoding.GetEncoding("ISO-8859-1"));
                // AutoFlush makes the written bytes reach File at once, so File.Position is
                // current right after each write.
                swXML.AutoFlush = true;

                //El BinaryReader lee 4K.
                //Si hay un caracter especial en los ultimos dos digitos, no lo detecta, 
                //por eso 'ultimodigito' guarda los ultimos dos digitos para tenerlos en cuenta en la siguiente lectura
                string ultimodigito = string.Empty;
                byte[] abyt = null;

                BinaryReader breader = new BinaryReader(File);
                //Uso el BinaryReader para ir leyendo el Stream
                while (lngPosition < breader.BaseStream.Length)
                {
                    abyt = breader.ReadBytes(4096);
                    sText = Encoding.Default.GetString(abyt);
                    lngPosition += abyt.Length;

                    foreach (char c in _lstSpecialChar)
                    {
                        if (sText.Contains(c))
                        {
                            //Reemplazo
                            sText = sText.Replace(c.ToString(), " ");
                        }
                    }

                    //Mientras no lea todo el archivo, lee de a 4K
                    if (breader.BaseStream.Length > 4096)
                    {
                        // Two characters are carried into the next chunk. E.g. 4096 read plus 2
                        // carried gives 4098; 4096 are written and the last 2 are held back.
                        sText = ultimodigito + sText;
                        ultimodigito = sText.Substring(sText.Length - 2, 2);
                        sText = sText.Substring(0, sText.Length - 2);
                    }
                    else
                    {
                        //Si lo leido es menor a 4K debo leer los renglones completos
                        lngPosition += 2;
                    }

                    File.Position = lngLength;
                    // WriteLine adds a two-character line end. Setting lngLength to Position - 2
                    // lets the next chunk overwrite it.
                    swXML.WriteLine(sText);

                    //Me paro en la última posición de donde escribi
                    lngLength = File.Position - 2;
                    sText = null;
                }
                //Escribo los ultimos dos digitos retenidos
                File.Position = lngLength;
                // Writes the two characters still held back from the last chunk.
                swXML.Write(ultimodigito);
                swXML = null;
            }
            else
            {
                //Se ha producido una excepción del XMLReader.
                StreamReader sr = new StreamReader(File, Encoding.GetEncoding("ISO-8859-1"));

                Encoding enc = Encoding.GetEncoding("ISO-8859-1");

                // Assumes CRLF line ends (+2 each) and one byte per character, as in ISO-8859-1,
                // to find the byte offset of the target line.
                for (; i < linenumber - 1; i++)
                {
                    //Recorro el reader
                    sText = sr.ReadLine();
                    lngLength = lngLength + 2 + sText.Length;
                }

                sText = sr.ReadLine();
                // Drops the character at 1-based lineposition and pads with a space so the length
                // is unchanged. E.g. "ab<c" at 3 becomes "abc ".
                sText = sText.Substring(0, lineposition - 1) + sText.Substring(lineposition) + " ";
                sText += "\r\n";

                //Obtengo el size de la linea para saber donde posicionarme después
                lngPosition = enc.GetByteCount(sText);
                File.Seek(lngLength, SeekOrigin.Begin);

                // Overwrites the line in place with the same byte count plus CRLF.
                File.Write(enc.GetBytes(sText), 0, (int)lngPosition);
                File.Flush();
            }
        }

        public override string ToString()
        {
            return "Validando la forma del archivo XML";
        }
    }
}
