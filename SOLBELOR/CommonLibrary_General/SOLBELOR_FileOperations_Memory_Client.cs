/*
 * Signs the file held in _fs as an S/MIME attachment under the given certificate, and keeps the
 * signed message in _ms, rewound to its start.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using EVVOVIO.SignLibrary;
using SOLBELOR.CommonLibrary;

namespace SOLBELOR.CommonLibrary_General
{
    public class SOLBELOR_FileOperations_Memory_Client : SOLBELOR_FileOperations_Memory
    {
        public SOLBELOR_FileOperations_Memory_Client(FileStream fs, string fileName, string id) : base(fs, fileName, id) { }

        public override void SignFile(X509Certificate2 cert)
        {
            SMIME smime = new SMIME();
            // The sender name and address are fixed for every signed file.
            smime.SetFromAddress("solbelor@sender.example", "SOLBELOR");
            try
            {
                string moFileName = Path.GetFileName(_fileName);
                // Rewinding first means the whole file is read, even if _fs was already read.
                _fs.Seek(0, SeekOrigin.Begin);
                byte[] content = new byte[_fs.Length];
                _fs.Read(content, 0, (int)_fs.Length);
                smime.AddAttachment(new FileAttachment(moFileName, content));
                smime.AddSigner(cert);
                _ms = new MemoryStream(smime.Save());
                _ms.Seek(0, SeekOrigin.Begin);

                content = null;
            }
            catch (Exception e)
            {
                // Failures are logged with the file name and exception text, then rethrown
                // wrapping the original.
                string msg = string.Format("No ha sido posible aplicar la firma digital al archivo {0}\nError: {1}", _fileName, e);
                EventLogControl.WriteInfo(msg);
                throw new Exception(msg, e);
            }
        }
    }
}
