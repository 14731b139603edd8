/*
 * Signing helper that wraps file content in a signed XML document through XMLSignedDocument. It
 * reverses this by validating the signature and returning the embedded object data. The ref
 * MemoryStream parameters are replaced, not written into: the old stream is disposed and the
 * caller gets a new one. Failures are rethrown as a new Exception that names the file and keeps
 * the original as inner exception.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System;
using EVVOVIO.SignLibrary;
using XMLSignLibrary;

namespace SOLBELOR.CommonLibrary
{
    public class SOLBELOR_SignMehods_CNG : SOLBELOR_SignMehods_Base
    {
        public override void SignFile(X509Certificate2 cert, FileStream fs, ref MemoryStream ms, string fileName)
        {
            using (XMLSignedDocument xd = new XMLSignedDocument())
            {
                try
                {
                    String sFileName = Path.GetFileName(fileName);
                    // Rewinds so the file is read from offset 0 into a buffer sized to its full
                    // length, regardless of earlier reads.
                    fs.Seek(0, SeekOrigin.Begin);
                    byte[] objData = new byte[fs.Length];
                    fs.Read(objData, 0, (int)fs.Length);

                    xd.Create(objData, cert);

                    // Disposes the caller's previous stream before replacing the reference, so
                    // callers must not keep using their old stream.
                    if (ms != null)
                        ms.Dispose();

                    ms = new MemoryStream(xd.SignAndGetXmlByte());
                    // Position 0 lets the caller read the signed XML straight away.
                    ms.Seek(0, SeekOrigin.Begin);
                }
                catch (Exception ex)
                {
                    String msgError = String.Format("No ha sido posible aplicar la firma digital al archivo {0}\nError: {1}", fileName, ex);
                    // The message is written to the event log before it is rethrown.
                    EventLogControl.WriteInfo(msgError);
                    throw new Exception(msgError, ex);
                }
            }
        }

        /// <summary>
        /// Validates signed XML given as text and returns a new stream over the embedded data. An
        /// invalid signature throws, and the catch rewraps that error with the file name.
        /// </summary>
        public override MemoryStream UnsignFile(FileStream fs, String data, String filename)
        {
            try
            {
                using (XMLSignedDocument xd = new XMLSignedDocument())
                {
                    xd.Load(data);

                    if (xd.ValidateSignature())
                    {
                        return new MemoryStream(xd.ObjectData);
                    }

                    throw new Exception("El archivo no es un XML Signed valido");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("No ha sido posible verificarle la firma digital al archivo {0}\r\n", filename), ex);
            }
        }

        public override void UnsignFile(FileStream fs, ref MemoryStream ms, String filename)
        {
            try
            {
                using (XMLSignedDocument xd = new XMLSignedDocument())
                {
                    // The signed bytes come from ms, not fs. ms is replaced only when the
                    // signature is valid and is left untouched otherwise.
                    byte[] bData = ms.ToArray();
                    xd.Load(bData);

                    if (xd.ValidateSignature())
                    {
                        if (ms != null)
                            ms.Dispose();

                        ms = new MemoryStream(xd.ObjectData);
                    }
                    else
                        throw new Exception("El archivo no es un XML Signed valido");
                }
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("No ha sido posible verificarle la firma digital al archivo {0}\r\n", filename), ex);
            }
        }
    }
}
