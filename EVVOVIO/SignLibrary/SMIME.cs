/*
 * Builds and reads signed S/MIME mail. To build, the caller supplies the attachment, subject,
 * sender and signer certificates, and each Save, SaveString or GetMailMessage call runs
 * CreateSMIME. CreateSMIME puts the attachment in an inner MailMessage, serializes it, signs it
 * through a SignHelper and adds the result as a signed view to the outer message _mm. To read,
 * Load finds a base64 block in the input text, gives the decoded bytes to a SignHelper, and
 * repeats the search in the loaded content to get the attachment. CheckSignature and
 * GetSignerInformation use the helper left by either path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mail;
using System.Net.Mime;
using System.Text.RegularExpressions;
using SOLBELOR.CommonLibrary;

namespace EVVOVIO.SignLibrary
{
    public class SMIME : IDisposable
    {
        private FileAttachment _attachment;
        private SignHelper _sh;
        /// <summary>
        /// Text searched by Match(string, out int) and FindB64(int); Load fills it with a decoded
        /// prefix of at most 512 bytes and clears it when finished.
        /// </summary>
        private string SMIMEText;
        private string _subject = "S/MIME Message";
        /// <summary>
        /// Set by a successful Load; afterwards CheckState makes the Subject setter,
        /// SetFromAddress(string, string) and AddAttachment throw.
        /// </summary>
        private bool _locked = false;

        private MailMessage _mm = new MailMessage();



        private bool _bodyIsHtml
             = false;
        private string _body =
      "This file is S/MIME message";
        /// <summary>
        /// Every certificate is handed to the SignHelper on each CreateSMIME, in order, duplicates
        /// included.
        /// </summary>
        private List<X509Certificate2> _signers =
      new List<X509Certificate2>(); private Encoding _defaultEncoding;

        public SMIME()
        {
            DefaultEncoding = Encoding.UTF8;
        }

        public Encoding DefaultEncoding { get => _defaultEncoding; set => _defaultEncoding = value; }

        public string Body
        {
            get
            {
                return _body;
            }
            set
            {
                _body = value;
            }
        }

        public bool BodyIsHtml
        {
            get
            {
                return _bodyIsHtml;
            }
            set
            {
                _bodyIsHtml = value;
            }
        }

        public void AddToAddress( string mail, string displayName )
        {
            if( displayName == null )
                AddToAddress( new MailAddress( mail ) );
            else
                AddToAddress( new MailAddress( mail, displayName ) );
        }

        public void AddToAddress( MailAddress address )
        {
            _mm.To.Add( address );
        }

        private void CheckState()
        {
            if( _locked )
            {
                throw ( new Exception( "No se puede cambiar las propiedades " +
                  "Subject, From y Attachent de un S/MIME " +
                  "Firmado anteriormente" ) );
            }
        }

        public void SetFromAddress( string mail, string displayName )
        {
            CheckState();
            if( displayName == null )
                SetFromAddress( new MailAddress( mail ) );
            else
                SetFromAddress( new MailAddress( mail, displayName ) );
        }

        public void SetFromAddress( MailAddress address )
        {
            _mm.From = address;
        }

        public void AddAttachment( FileAttachment att )
        {
            CheckState();
            _attachment = att;
        }

        public void AddSigner( X509Certificate2 cert )
        {
            _signers.Add( cert );
        }

        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                CheckState();
                _subject = value;
            }
        }

        private SignHelper CreateSignHelper( long fileSize )
        {
            return new SignHelper();
        }
        /// <summary>
        /// crear smime.p7m
        /// </summary>
        private void CreateSMIME()
        {
            // An attachment is required, otherwise this throws NullReferenceException; a
            // path-based attachment reads its file at this point.
            byte[] data = _attachment.GetBuffer();

            MailMessage msg = new MailMessage();

            ContentType mimeType = new System.Net.Mime.ContentType( "application/octet-stream; content-disposition=attachment;" );

            //Add the file attachment to this e-mail message.
            mimeType.Parameters.Add( "fileName", _attachment.Name );

            AlternateView view = new AlternateView( new MemoryStream( data ), mimeType );
            msg.AlternateViews.Add( view );
            msg.Subject = _subject;
            msg.From = _mm.From;

            // These bytes of the inner message, which holds the attachment as an octet-stream view
            // plus the subject and sender, are what gets signed.
            byte[] buffer = msg.Save();

            _sh = CreateSignHelper( buffer.Length );

            foreach( X509Certificate2 signer in this._signers )
                _sh.AddSigner( signer );

            _sh.SetData( buffer, "smime.p7s" );
            // Non-detached mode matches Load, which reads the signed content back from the
            // helper's LoadedData.
            _sh.Detached = false;
            byte[] signMsgBuffer = _sh.SignData();

            ContentType mimeType2 = new System.Net.Mime.ContentType( "application/pkcs7-mime; smime-type=signed-data;name=smime.p7s; content-disposition=attachment; fileName=smime.p7s;" );

            AlternateView view2 = new AlternateView( new MemoryStream( signMsgBuffer ), mimeType2 );

            // Each call adds one more view to the same _mm, so repeated saves on one instance
            // accumulate views.
            _mm.AlternateViews.Add( view2 );

            _mm.Subject = _subject;
        }

        public List<SignerData> GetSignerInformation()
        {
            return _sh.Signers;
        }

        public void Save( string fileName )
        {
            CreateSMIME();
            string b = _mm.SaveString();
            File.WriteAllText( fileName, b , DefaultEncoding);
            
        }

        public string SaveString()
        {
            CreateSMIME();
            return _mm.SaveString();
        }

        public byte[] Save()
        {
            CreateSMIME();
            return _mm.Save();
        }

        public MailMessage GetMailMessage()
        {
            CreateSMIME();
            return _mm;
        }

        /// <summary>
        /// Base64 alphabet plus '='; FindB64 accepts '=' anywhere in a block, not only at its end.
        /// </summary>
        static HashSet<char> BASE64 = new HashSet<char>( @"ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=".ToCharArray() );

        /// <summary>
        /// Case-insensitive search of SMIMEText in which '.' also matches line breaks; gives the
        /// first match's start or -1.
        /// </summary>
        private bool Match( string text, out int index )
        {
            Match m = Regex.Match( SMIMEText.ToString(), text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline );

            if( m.Success )
            {
                index = m.Index;
                return true;
            }
            else
            {
                index = -1;
                return false;
            }
        }

        private bool Match( string smimeText, string text, out int index )
        {
            Match m = Regex.Match( smimeText, text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline );

            if( m.Success )
            {
                index = m.Index;
                return true;
            }
            else
            {
                index = -1;
                return false;
            }
        }

        /// <summary>
        /// Finds the next line break at or after index, steps over one more break directly after
        /// it, and gives the position of that last break. Example: in "ab\r\ncd" from 0, '\r' at 2
        /// is followed by '\n', so 3 is returned and the next line starts at 4. Returns false and
        /// -1 when no break follows.
        /// </summary>
        private bool SearchEnter( string smimeText, int index, out int nextWordIndex )
        {
            if( index < smimeText.Length )
            {
                int r = smimeText.IndexOfAny( new[] { '\n', '\r' }, index );
                if( r > -1 )
                {
                    if( r + 1 < smimeText.Length )
                    {
                        var caracter = smimeText[r + 1];
                        if( caracter == '\n' || caracter == '\r' )
                            r++;//avanzamos si hay 2 \r||\n 
                    }
                    nextWordIndex = r;
                    return true;
                }
            }

            nextWordIndex = -1;
            return false;
        }

        private string FindB64( string smimeText, int index )
        {
            while( true )
            {
                int crIndex;
                if( SearchEnter( smimeText, index, out crIndex ) )
                {
                    index = crIndex + 1;
                    int count = 0;
                    bool B64 = true;

                    while( index < smimeText.Length )
                    {
                        char caracter = smimeText[index];
                        if( ( caracter == '\r' || caracter == '\n' ) && count > 0 ) { /* ignoramos el enter*/ }
                        else if( !BASE64.Contains( caracter ) )
                        {
                            B64 = false;
                            break;
                        }
                        index++;
                        count++;
                    }

                    if( B64 && count > 1 )
                    {
                        var buffer = new StringBuilder( smimeText.Substring( crIndex + 1, count ) );
                        buffer.Replace( "\n", string.Empty );
                        buffer.Replace( "\r", string.Empty );
                        return buffer.ToString();
                    }
                }
                else
                    break;

            }

            return string.Empty;
        }

        /// <summary>
        /// Walks line by line from index and returns the first line start from which every
        /// character to the end of SMIMEText is base64 or a line break, with at least two
        /// characters; otherwise returns -1. A line that begins with a break or hits another
        /// character fails, and the walk resumes from the failing character. Example: for
        /// "base64\r\n\r\nMIIG..." from 0, the line at 8 starts with '\r' and fails; the next break
        /// pair ends at 9, so 10 is returned.
        /// </summary>
        private int FindB64( int index )
        {
            while( true )
            {
                int crIndex;
                if( SearchEnter( this.SMIMEText, index, out crIndex ) )
                {
                    index = crIndex + 1;
                    int count = 0;
                    bool B64 = true;

                    while( index < SMIMEText.Length )
                    {
                        char caracter = SMIMEText[index];
                        if( ( caracter == '\r' || caracter == '\n' ) && count > 0 ) { /* ignoramos el enter*/ }
                        else if( !BASE64.Contains( caracter ) )
                        {
                            B64 = false;
                            break;
                        }
                        index++;
                        count++;
                    }

                    // B64 stays true only when the scan reached the end of SMIMEText, so the block
                    // must fill the window's tail.
                    if( B64 && count > 1 )
                    {
                        return crIndex + 1;
                    }
                }
                else
                    break;

            }
            return -1;
        }

        public FileAttachment Attachment
        {
            get
            {
                return _attachment;
            }
        }

        /// <summary>
        /// Needs _sh from CreateSMIME or Load; before either has run, _sh is null and this throws.
        /// </summary>
        public bool CheckSignature()
        {
            _sh.ValidateSignatureOnly = true;
            return _sh.CheckSignData();
        }

        public bool Load( byte[] data)
        {
            byte[] datasmall = new byte[512];

            try
            {
                // Only the first 512 bytes are decoded for the header search; shorter input makes
                // this copy throw, which ends as SignException.
                Array.Copy( data, 0, datasmall, 0, 512 );
                SMIMEText = DefaultEncoding.GetString( datasmall );

                // Both headers must lie in that window, matched case-insensitively; otherwise Load
                // returns false.
                if( Match( "MIME-Version:\\s*1.0", out var header ) && Match( "Content-Type:\\s*application/pkcs7-mime;", out header ) )
                {
                    Match( "base64", out header );
                    var index = this.FindB64( header );
                    // The index found in the window is applied to the full decoded text, so the
                    // prefix must decode the same both ways; Substring(index, 50) throws when
                    // fewer than 50 characters follow.
                    if(index != -1 && DefaultEncoding.GetString( data ).Substring( index, 50 ).Length > 0)
                    {
                        // Convert.FromBase64String ignores white space, so wrapped lines decode,
                        // but any non-base64 text after the block throws FormatException.
                        var b = Convert.FromBase64String( DefaultEncoding.GetString(data).Substring(index) );

                        _sh = CreateSignHelper( b.Length );

                        _sh.Detached = false;
                        _sh.Load( b );

                        // The signed content is cut to a window of at most 512 bytes, so the
                        // attachment search runs the same way as the header search.
                        if( _sh.LoadedData.Length > 512 )
                            Array.Copy( _sh.LoadedData, 0,datasmall, 0, datasmall.Length );
                        else
                        {
                            datasmall = new byte[_sh.LoadedData.Length];
                            Array.Copy( _sh.LoadedData, 0, datasmall, 0, _sh.LoadedData.Length );
                        }
                        SMIMEText = DefaultEncoding.GetString( datasmall );

                        // The attachment body is found from the first "base64" in that window and
                        // decoded from there to the content's end, named by LoadedFileName.
                        Match( "base64", out header );
                        index = this.FindB64( header );
                        if(index != -1 )
                        {
                            _attachment = new FileAttachment( _sh.LoadedFileName, Convert.FromBase64String( DefaultEncoding.GetString(_sh.LoadedData).Substring(index ) ) );
                            _locked = true;
                            return true;
                        }

                    }
                }
            }
            catch( OutOfMemoryException ex )
            {
                // Out-of-memory failures are written to the event log first; all failures are
                // rethrown as SignException.
                EventLogControl.WriteEventLog( ex );
                throw new SignException( "OutOfMemoryException - Error cargando S/MIME", ex );
            }
            catch(Exception ex2)
            {
                throw new SignException( "Error cargando S/MIME", ex2 );
            }
            finally
            {
                // Clearing SMIMEText leaves Match and FindB64(int) without text once Load returns.
                data = null;
                SMIMEText = null;
                datasmall = null;
            }
            return false;

        }

        #region IDisposable Members

        public void Dispose()
        {
            // Disposes the helper, attachment and outer message, then nulls the fields, so later
            // calls on this instance fail.
            if( _sh != null )
                _sh.Dispose();
            if( _attachment != null ) _attachment.Dispose();
            if( _mm != null )
                _mm.Dispose();

            _attachment = null;
            _mm = null;
            _sh = null;
            _subject = null;
            _body = null;
            _signers = null;
            SMIMEText = null;
            GC.SuppressFinalize( this );
        }

        #endregion
    }
}
