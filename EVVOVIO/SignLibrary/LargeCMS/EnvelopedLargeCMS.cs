/*
 * Wraps a CMS enveloped message handle so that large files can be encrypted to recipient
 * certificates, or decrypted, without holding the whole output in memory. Each operation first
 * stores the destination stream in a field. It then opens the message handle through Win32 with
 * stream info whose output callback is StreamOutputCallback, and feeds the whole input stream
 * through ProcessMessage. The native layer pushes output chunks back into the callback, which
 * appends them to the destination. The Certificates and Recipients properties read from whatever
 * handle the last operation opened, and Dispose releases that handle.
 */
using System;
using System.Runtime.InteropServices;
using SOLBELOR.CommonLibrary;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.IO;


namespace EVVOVIO.SignLibrary.LargeCMS
{
    internal class EnvelopedLargeCMS : IDisposable
    {
        /// <summary>
        /// Replaced by each EncryptAndEncode or DecodeAndDecrypt call and released by Dispose.
        /// </summary>
        SafeMsgHandle m_hMsg;
        /// <summary>
        /// Destination for callback output. It is set before the message is opened and cleared by
        /// the callback once the final chunk has been written.
        /// </summary>
        Stream m_callbackFile;

        private UnmanagedMemoryHelper _umh;

		/// <summary>
		/// Read from the current message handle, so it only reflects a message after one of the two
		/// operations has opened it.
		/// </summary>
		public X509Certificate2Collection  Certificates
        {
            get { return Win32.GetCerts(_umh, m_hMsg); }
        }

        public X509Certificate2Collection Recipients
        {
            get { return Win32.GetRecipientCerts(_umh, m_hMsg); }
        }

        //--------------------------------------------ENVELOPED--------------------------------------------//

        public EnvelopedLargeCMS(UnmanagedMemoryHelper umh)
        {
            _umh = umh;
            m_hMsg = SafeMsgHandle.Null;
            m_callbackFile = null;
        }

        // Incremental output file callback required for ProcessData API.
        private bool StreamOutputCallback(IntPtr pvArg, IntPtr pbData, int cbData, bool fFinal)
        {
            if (IntPtr.Zero.Equals(pbData) || cbData == 0)
                return true;                // Nothing to write.

            if (m_callbackFile == null)
                return true;                // Nothing to write to.

            // Copies the native chunk into a managed buffer because Stream.Write needs a byte
            // array, which means one allocation per chunk.
            byte[] buff = new byte[cbData];
            Marshal.Copy(pbData, buff, 0, cbData);
            m_callbackFile.Write(buff, 0, cbData);
            // On the final chunk the destination is flushed and closed, so the caller's stream is
            // closed afterwards. Any later call finds a null field and writes nothing.
            if (fFinal)
            {
                m_callbackFile.Flush();
                m_callbackFile.Close();
                m_callbackFile = null;
            }
            return true;
        }



        /// <summary>
        /// Cifra un archivo dado de cualquier tamaño, utilizando para la ruta de éxito el tamaño de memoria máximo
        /// </summary>
        /// <param name="recipients">Certificados de los receptores (correos electrónicos) a los que va dirigido cifrado</param>
        /// <param name="dataFile">Archivo a cifrar</param>
        /// <param name="algorithm">Algoritmo con el que se cifra</param>
        /// <param name="encodedFile">Soporte del archivo cifrado</param>
        public void EncryptAndEncode(X509Certificate2Collection recipients, string algorithm, Stream dataFile, Stream encodedFile)
        {
            Win32.CMSG_ENVELOPED_ENCODE_INFO encodeInfo = new Win32.CMSG_ENVELOPED_ENCODE_INFO();
            Win32.CMSG_STREAM_INFO streamInfo = new Win32.CMSG_STREAM_INFO();


            try
            {
                if (dataFile == null)
                    throw new Exception("EncryptAndEncode error: Missing data file stream");


                if (encodedFile == null)
                    throw new Exception("EncryptAndEncode error: Missing encoded file stream");

                // Only these two algorithm identifier strings pass. Any other value, including
                // null, throws before any native work starts.
                switch (algorithm)
                {
                    case "1.2.840.113549.3.4":
                    case "1.2.840.113549.3.7":
                        break;
                    default:
                        throw new Exception("EncryptAndEncode error: Unsupported algorithm");
                }

                m_callbackFile = encodedFile;


                encodeInfo = Win32.CreateEnvelopedEncodeInfo(_umh, recipients, "1.2.840.113549.3.7");
                streamInfo = Win32.CreateStreamInfo((int)dataFile.Length, new Win32.StreamOutputCallbackDelegate(this.StreamOutputCallback));

                m_hMsg = Win32.OpenMessageToEncode(encodeInfo, streamInfo);
                Win32.ProcessMessage(m_hMsg, dataFile);
            }
            finally
            {
                // Runs whether or not validation or processing throws, so the encode info built
                // from the recipients is disposed on every path.
                encodeInfo.Dispose();
            }
        }

        /// <summary>
        /// Decifra un archivo grande
        /// </summary>
        /// <param name="encodedFile">Archivo cifrado</param>
        /// <param name="decodedFile">Archivo de soporte para el archivo original</param>
        public void DecodeAndDecrypt(Stream encodedFile, Stream decodedFile)
        {
            Win32.CMSG_STREAM_INFO streamInfo = new Win32.CMSG_STREAM_INFO();

            if (encodedFile == null)
                throw new Exception("DecodeAndDecrypt error: Missing encoded file stream");

            if (decodedFile == null)
                throw new Exception("DecodeAndDecrypt error: Missing decoded file stream");

            // decodedFile receives bytes only through StreamOutputCallback, so it must be set
            // before the message is opened.
            m_callbackFile = decodedFile;

            streamInfo = Win32.CreateStreamInfo((int)encodedFile.Length, new Win32.StreamOutputCallbackDelegate(this.StreamOutputCallback));
            m_hMsg = Win32.OpenMessageToDecode(streamInfo);
            Win32.ProcessMessage(m_hMsg, encodedFile);
            // The envelope algorithm check and decryption run on the handle only after
            // ProcessMessage has fed the whole encoded input.
            Win32.CheckEnvelopeAlg(_umh, m_hMsg);
            Win32.Decrypt(_umh, m_hMsg);

        }

	    #region IDisposable Members

	    public void Dispose()
	    {
		    Dispose(true);
		    GC.SuppressFinalize(this);
	    }

	    /// <summary>
	    /// Releases only the message handle. The streams passed in are not disposed here, and the
	    /// disposing flag does not change the behaviour.
	    /// </summary>
	    protected virtual void Dispose(bool disposing)
	    {
		    // Unmanaged
		    m_hMsg.Dispose();
	    }

	    ~EnvelopedLargeCMS()
	    {
		    Dispose(false);
	    }

	    #endregion
    }
}
