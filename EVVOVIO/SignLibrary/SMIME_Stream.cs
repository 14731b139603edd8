/*
 * Builds and reads S/MIME messages whose content is a signed, non-detached CMS structure, keeping
 * large data in temporary streams. Save writes the attachment as a base64 MIME part and signs that
 * MIME text with SignHelperLargeFiles. It then wraps the result as an application/pkcs7-mime view
 * of a mail message carrying the configured From, To and subject. Load reverses this: it scans the
 * first 4096 bytes for MIME headers, finds the base64 body, decodes it through the sign helper,
 * and then decodes the inner base64 attachment. Either path leaves the helper in _sh, which
 * GetSignerInformation and CheckSignature read, so one of them must run first; Load also locks the
 * subject, sender and attachment.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using EVVOVIO.SignLibrary.LargeCMS;
using System.IO;
using System.Text.RegularExpressions;
using SOLBELOR.CommonLibrary;
using SOLBELOR.CommonLibrary_General;


namespace EVVOVIO.SignLibrary
{
    /// <summary>
    /// Clase para abrir S/MIME generados en stream para disminuir la cantidad de memoria utilizada
    /// y generar archivos más grandes y aprovechar los que se tienen.
    /// </summary>
    public class SMIME_Stream : IDisposable
    {
        /// <summary>
        /// Holds the attachment to sign on Save, or the decoded file after Load. Dispose disposes
        /// it in both cases.
        /// </summary>
        private FileAttachment_Stream _loadedAttachment = null;
        private string _subject = "S/MIME Message";
        
        /// <summary>
        /// Null until Save or Load creates it, and each of those calls replaces it.
        /// </summary>
        private SignHelperLargeFiles _sh = null;
        /// <summary>
        /// Outer message. Recipients and From are set on it directly, and Save adds the signed view
        /// to it.
        /// </summary>
        private MailMessage _mm = new MailMessage();
        /// <summary>
        /// Set only by a successful Load. Once true, CheckState makes Subject, the string
        /// SetFromAddress and AddAttachment throw.
        /// </summary>
        private bool _locked = false;

        private bool _bodyIsHtml = false;
        private string _body = @"This file is S/MIME message";

        private List<X509Certificate2> _signers = new List<X509Certificate2>();
	    /// <summary>
	    /// Used to turn raw byte samples into text when Load searches for headers.
	    /// </summary>
	    private Encoding _defaultEncoding;

        public SMIME_Stream()
        {
            DefaultEncoding = Encoding.UTF8;
        }
        //-------------------------------------------------------Public Properties-----------------------------------------------------------------

        public Encoding DefaultEncoding
        {
            get { return _defaultEncoding; }
            set { _defaultEncoding = value; }
        }

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        public bool BodyIsHtml
        {
            get { return _bodyIsHtml; }
            set { _bodyIsHtml = value; }
        }

        /// <summary>
        /// Añade un destinatario a la firma
        /// </summary>
        /// <param name="mail">Correo electrónico del destinatario</param>
        /// <param name="displayName">Nombre con el que se mostrará</param>
        public void AddToAddress(string mail, string displayName)
        {
            // A null display name selects the single-argument MailAddress constructor rather than
            // passing null.
            if (displayName == null)
                AddToAddress(new MailAddress(mail));
            else
                AddToAddress(new MailAddress(mail, displayName));
        }
        /// <summary>
        /// Añade un destinatario a la firma
        /// </summary>
        /// <param name="address">Correo electrónico del destinatario como objeto MailAddress</param>
        public void AddToAddress(MailAddress address)
        {
            _mm.To.Add(address);
        }

        private void CheckState()
        {
            if (_locked)
            {
                throw new Exception("No se puede cambiar las propiedades Subject, From y Attachent de un S/MIME Firmado anteriormente");
            }
        }

        /// <summary>
        /// Establece el remitente de la firma
        /// </summary>
        /// <param name="mail">Correo electrónico del remitente</param>
        /// <param name="displayName">Nombre con el que se mostrará</param>
        public void SetFromAddress(string mail, string displayName)
        {
            CheckState();
            if (displayName == null)
                SetFromAddress(new MailAddress(mail));
            else
                SetFromAddress(new MailAddress(mail, displayName));
        }

        /// <summary>
        /// Establece el remitente de la firma
        /// </summary>
        /// <param name="address">Correo electrónico del remitente como objeto MailAddress</param>
        public void SetFromAddress(MailAddress address)
        {
            // Unlike the string overload, this overload does not call CheckState, so it still sets
            // From after Load.
            _mm.From = address;
        }

        /// <summary>
        /// Añade el fichero a firmar al S/MIME
        /// </summary>
        /// <param name="att"></param>
        public void AddAttachment(FileAttachment_Stream att)
        {
            CheckState();
            _loadedAttachment = att;
        }

        /// <summary>
        /// Añade un firmante al siguiente Mensaje S/MIME
        /// </summary>
        /// <param name="cert"></param>
        public void AddSigner(X509Certificate2 cert)
        {
            // Signers accumulate across calls and every Save signs with all of them. Only Dispose
            // clears the list.
            _signers.Add(cert);
        }

        public string Subject
        {
            get { return _subject; }
            set
            {
                CheckState();
                _subject = value;
            }
        }

        private SignHelperLargeFiles  CreateSignHelper()
        {
            return new SignHelperLargeFiles ();
        }

        /// <summary>
        /// Builds the inner message in tui, signs it into tuo, then writes the outer message. Both
        /// temp streams stay open until _mm is saved because the outer view holds tuo.FS.
        /// </summary>
        private void CreateSMIME(Stream outSMIME)
        {
            MailMessage mm = new MailMessage();

            // The attachment travels as a base64-encoded octet-stream alternate view, with a
            // fileName parameter taken from the attachment name.
            ContentType ctype = new ContentType("application/octet-stream; content-disposition=attachment;");
            ctype.Parameters.Add("fileName", _loadedAttachment.Name);
            AlternateView unencryptedView = new AlternateView(_loadedAttachment.GetStream, ctype);
            unencryptedView.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
            mm.AlternateViews.Add(unencryptedView);
            mm.Subject = _subject;
            mm.From = _mm.From;


            using (TempMemoryManager tui = new TempMemoryManager("SMIME_MIME"))
            {
                using(TempMemoryManager tuo=new TempMemoryManager ("SMIME_p7s"))
                {

                    MailMessageExtension.SaveStream(mm, tui.FS, false);

                    //Insertamos la Firma (Sobre el MIME)

                    _sh = CreateSignHelper();
                 
                    foreach (X509Certificate2 cert in this._signers)
                        _sh.AddSigner(cert);

                    // Non-detached, so the signed output embeds the MIME text rather than only the
                    // signature; Load later extracts that text.
                    _sh.Detached = false;
                    // SaveStream leaves the position at the end, so the stream is rewound before
                    // signing. tuo is rewound later for the same reason, before the view reads it.
                    tui.FS.Seek(0, SeekOrigin.Begin);
                    _sh.SignData("smime.p7s", tui.FS, tuo.FS);

                    tuo.FS.Seek(0, SeekOrigin.Begin);
                    ContentType ctsend = new ContentType(@"application/pkcs7-mime; smime-type=signed-data;name=smime.p7s; content-disposition=attachment; fileName=smime.p7s;");
                    AlternateView aw = new AlternateView(tuo.FS, ctsend);
                    // The signed data is attached to the outer message, which also carries the To
                    // recipients. Each Save adds another view to _mm.
                    _mm.AlternateViews.Add(aw);
                    _mm.Subject = this._subject;
                    MailMessageExtension.SaveStream(_mm, outSMIME, false);
                }
            }
            outSMIME.Flush();
        }

        /// <summary>
        /// Devuelve la lista de firmantes del documento
        /// </summary>
        /// <returns></returns>
        public List<SignerData> GetSignerInformation()
        {
            // Dereferences _sh, so this throws NullReferenceException unless Save or Load has run.
            return _sh.Signers;
        }

        /// <summary>
        /// Guarda el S/MIME generado en el Stream indicado 
        /// </summary>
        /// <param name="smimeStream">Stream donde se guardará el S/MIME</param>
        public void Save(Stream smimeStream)
        {
            CreateSMIME(smimeStream);
            // Rewinds so the caller can read the result immediately, which means the stream must
            // support seeking.
            smimeStream.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// Toma de muestras de un cacho de texto del Stream
        /// </summary>
        private string GetStringSample(Stream st, int index)
        {
            // Returns up to 4096 bytes starting at byte offset index, decoded with
            // DefaultEncoding. An offset at or past the end yields an empty string, which makes
            // every later search fail.
            if (index < st.Length)
            {
                st.Seek(index, SeekOrigin.Begin);
                byte[] sample = new byte[4096];
                int len = st.Read(sample, 0, 4096);
                return DefaultEncoding.GetString(sample, 0, len);
            }

            return string.Empty;
        }

        private bool Match(string smimeText, string text, out int index)
        {
            // text is a regular expression, not a literal. Singleline lets the pattern span line
            // breaks, and the index of the first match is returned.
            Match m = Regex.Match(smimeText, text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
            if (m.Success)
            {
                index = m.Index;
                return true;
            }

            index = -1;
            return false;
        }

        /// <summary>
        /// Finds the first CR or LF at or after index. If the next character is also CR or LF, it
        /// returns that second position, so a CRLF pair counts as one break. For "ab\r\ncd" with
        /// index 0, the CR is at 2, the LF at 3 is absorbed, and 3 is returned so the caller
        /// resumes at 'c'.
        /// </summary>
        private bool SearchEnter(string smimeText, int index, out int nextWordIndex)
        {
            if (index < smimeText.Length)
            {
                int ret = smimeText.IndexOfAny(new char[] { '\n', '\r' }, index);
                if (ret > -1)
                {
                    if (ret + 1 < smimeText.Length)
                    {
                        char ch = smimeText[ret + 1];
                        if (ch == '\n' || ch == '\r')
                            ret++;
                    }
                    nextWordIndex = ret;
                    return true;
                }
            }

            nextWordIndex = -1;
            return false;
        }

        /// <summary>
        /// Characters allowed in a base64 body: the 64-symbol alphabet plus '=' padding.
        /// </summary>
        private static HashSet<char> BASE64=new HashSet<char>("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=".ToCharArray ());
        /// <summary>
        /// Moves line by line from index and accepts the first line start from which every
        /// remaining sample character is base64 or a line break, with at least two characters
        /// scanned. A break is tolerated only after some base64 character, so a blank line fails.
        /// For "...pkcs7-mime;\r\n\r\nMIIB", the scan at the blank line fails on its CR, the next
        /// SearchEnter skips that CRLF, and the index of 'M' is returned.
        /// </summary>
        private bool FindB64(string smimeText, int index, out int foundb64Index)
        {
            bool ret = false;
            foundb64Index = -1;
            do
            {
                int nextIndex;
                if (SearchEnter(smimeText, index, out nextIndex))
                {
                    index = nextIndex + 1;
                    foundb64Index = index;

                    int accLen = 0;
                    bool isText = true;
                    for (; index < smimeText.Length; index++)
                    {
                        char ch = smimeText[index];
                        bool isLineBreak = (ch == '\r' || ch == '\n') && accLen > 0;
                        if (!isLineBreak && !BASE64.Contains(ch))
                        {
                            isText = false;
                            // A header line fails here. index stays on the offending character, so
                            // the next SearchEnter starts from it.
                            foundb64Index = -1;
                            break;
                        }
                        accLen++;
                    }

                    // If the sample holds no such run, the loop ends when SearchEnter finds no
                    // further break.
                    if (isText && accLen > 1)
                    {
                        ret = true;
                        break;
                    }
                }
                else
                {
                    break;
                }

            } while (!ret);

            return ret;
        }

        /// <summary>
        /// Obtiene el archivo avttached del S/MIME generado
        /// </summary>
        public FileAttachment_Stream Attachment
        {
            get { return _loadedAttachment; }
        }

        /// <summary>
        /// Verifica que la firma del S/MIME es correcta
        /// </summary>
        /// <returns>Devuelve true si la firma es correcta si no false</returns>
        public bool CheckSignature()
        {
            return _sh.IsValid;
        }

        private static void CopyStream(Stream input, Stream output)
        {
            // Always copies from the beginning, whatever the input position was.
            input.Seek(0, SeekOrigin.Begin);
            byte[] sample = new byte[4096];
            int len;
            while ((len = input.Read(sample, 0, sample.Length)) > 0)
            {
                output.Write(sample, 0, len);
            }
        }

        public void DebugStrem(string filename, Stream st)
        {
            // The position is restored after the copy because CopyStream rewinds the input.
            long pos = st.Position;
            using (FileStream tfs = File.Create(filename))
            {
                CopyStream(st, tfs);
            }
            st.Seek(pos, SeekOrigin.Begin);
        }

        /// <summary>
        /// Carga un S/MIME o de un Stream al objeto
        /// </summary>
        /// <param name="st">Stream</param>
        /// <returns>Devuelve true si el archivo es un S/MIME</returns>
        public bool Load(Stream st)
        {
            TempMemoryManager tuo = null;

            try
            {
                int mimeIndex;
                int b64Index;
                // Only the first 4096 bytes are searched for headers and the body start. Character
                // indices from this sample are reused as byte offsets, which line up while the
                // preceding text is single-byte under DefaultEncoding.
                string smimeText = GetStringSample(st, 0);
                if (Match(smimeText, @"MIME-Version:\s*1.0", out mimeIndex))
                {
                    if (Match(smimeText, @"Content-Type:\s*application/pkcs7-mime;", out mimeIndex))
                    {
                        if (FindB64(smimeText, mimeIndex, out b64Index))
                        {
                            _sh = CreateSignHelper ();
                            _sh.Detached = false;


                            // Not disposed in this method, because its stream is reused below and
                            // finally handed to the loaded attachment.
                            TempMemoryManager b64decoded = new TempMemoryManager("smime_attachmentb64");
                            b64decoded.DontCloseStream = true;
                            st.Seek(b64Index, SeekOrigin.Begin);
                            B64Large.DecodeStream(st, b64decoded.FS, st.Length);
                            b64decoded.FS.Seek(0, SeekOrigin.Begin);

                            tuo=new TempMemoryManager("smime_att_decoded");
                            // The sign helper reads the decoded signed data from b64decoded and
                            // writes the embedded content, expected to be the inner MIME message,
                            // into tuo.
                            _sh.Load(b64decoded.FS,tuo.FS );
                            tuo.FS.Seek(0, SeekOrigin.Begin);
                            // The inner message is searched from offset 0, and its first base64
                            // run after a line break is taken as the attachment body.
                            if (FindB64(GetStringSample(tuo.FS, 0), 0, out b64Index))
                            {
                                tuo.FS.Seek(b64Index, SeekOrigin.Begin);
                                // The outer base64 buffer is truncated and reused to hold the
                                // final attachment bytes.
                                b64decoded.FS.SetLength(0);
                                B64Large.DecodeStream(tuo.FS, b64decoded.FS, tuo.FS.Length);
                            }
                            else
                            {
                                throw new Exception("El archivo contenido en la firma del S/MIME no contiene formato Base64");
                            }

                            tuo.Dispose();
                            tuo = null;
                            // The lock is set only after full success. The attachment always takes
                            // the fixed name attached_file.
                            this._locked = true;
                            _loadedAttachment = new FileAttachment_Stream("attached_file", b64decoded.FS);
                            return true;
                        }
                        else
                        {

                            throw new Exception("El archivo no contiene una estructura S/MIME. [Base64]");
                        }
                    }
                    else
                    {

                        throw new Exception("El archivo no contiene una estructura S/MIME. [ContentType]");
                    }
                }
                else
                {

                    throw new Exception("El archivo no contiene una estructura S/MIME. [Version]");
                }
            }
            catch(Exception exc)
            {
                // Any failure, including the three structure checks, is wrapped in SignException,
                // and tuo is released if it is still open.
                if (tuo != null)
                    tuo.Dispose();

                throw new SignException("Error cargado S/MIME", exc);
            }

        }

        #region IDisposable Members

        public void Dispose()
        {
            // Releases the helper, the outer message and the attachment, whether the attachment
            // came from AddAttachment or from Load.
            if (_sh != null)
                _sh.Dispose();

            if (_mm != null)
                _mm.Dispose();

            _mm = null;
            _sh = null;

            if (_loadedAttachment != null)
                _loadedAttachment.Dispose();

            this._signers.Clear();
        }

        #endregion
    }
}
