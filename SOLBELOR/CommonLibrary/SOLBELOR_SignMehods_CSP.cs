/*
 * Wraps a file in a signed S/MIME message and reverses the process. SignFile attaches the file
 * under its bare name and signs it with the certificate. UnsignFile loads a message from the
 * memory stream, checks the signature and replaces that stream with the attachment. The string
 * overload encodes its text with SignerBase.DefaultEncoding before doing the same.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Security.Cryptography;
using System.IO;
using System.Management;
using XMLSignLibrary;
using ICSharpCode.SharpZipLib.Zip;
using EVVOVIO.SignLibrary;



namespace SOLBELOR.CommonLibrary
{
    public class SOLBELOR_SignMehods_CSP : SOLBELOR_SignMehods_Base
    {

        public override void SignFile(X509Certificate2 cert, FileStream fs, ref MemoryStream ms, string fileName)
        {
            SMIME_Stream st = new SMIME_Stream();
            st.SetFromAddress("sender@mail.example", "SOLBELOR");

            try
            {

                string nombre = System.IO.Path.GetFileName(fileName);
                // Rewinds the stream so the whole file is attached, even if it was already read.
                fs.Seek(0, SeekOrigin.Begin);
                FileAttachment_Stream fsa = new FileAttachment_Stream(nombre, fs);
                st.AddAttachment(fsa);
                st.AddSigner(cert);
                // The caller's stream is replaced, not written to, and it is rewound after Save so
                // that reading starts at the message.
                ms = new MemoryStream();
                st.Save(ms);
                ms.Seek(0, SeekOrigin.Begin);


            }
            catch (Exception ex)
            {
                string msg = string.Format("No ha sido posible aplicar la firma digital al archivo {0}\nError: {1}", fileName, ex);
                EventLogControl.WriteInfo(msg);
                throw new Exception(msg, ex);
            }
        }


        public override void UnsignFile(FileStream fs, ref MemoryStream ms, string filename)
        {

            try
            {
                using (SMIME m = new SMIME())
                {
                    
                    m.Load(ms.ToArray());
                    // A failed check or load error reaches the caller wrapped in an exception that
                    // carries the file name.
                    if (m.CheckSignature())
                        ms = new MemoryStream(m.Attachment.GetBuffer());
                    else
                        throw new Exception("El SMIME no es valido");
 
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("No ha sido posible verificarle la firma digital al archivo {0}\r\n", filename), ex);
            }


        }

        public override MemoryStream UnsignFile(FileStream fs, string data, string filename)
        {
            MemoryStream ms = new MemoryStream(SignerBase.DefaultEncoding.GetBytes(data));
            UnsignFile(fs, ref ms, filename);
            return ms;
        }
    }

    
}
