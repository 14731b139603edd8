/*
 * Runs the sign, compress and encrypt chain of SOLBELOR_FileOperations_Mutable, and its reverse,
 * on real files in a temporary directory made for each test, and checks that changed signed
 * content is refused. Open writes the bytes to disk, opens them as a read-write FileStream and
 * hands the stream to a new operations object. Saved copies out that object's current stream, so
 * that a second object can take the result as a fresh received file. A self-signed certificate is
 * made once with openssl, and Dispose closes every opened object before deleting the directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using SOLBELOR.CommonLibrary;
using Xunit;

namespace SOLBELOR.Tests
{
    /// <summary>
    /// The file operations a task runs through SOLBELOR_FileOperations_Mutable, on files kept in
    /// memory and on large ones (over SOLBELOR_CONST.FILE_BIG_SIZE) kept in temporary files.
    /// </summary>
    public class FileOpsTests : IDisposable
    {
        /// <summary>
        /// Lazy, so openssl runs only when a test first needs the certificate, and only once for
        /// all tests in the class.
        /// </summary>
        private static readonly Lazy<X509Certificate2> Cert = new Lazy<X509Certificate2>(MakeCertificate);
        /// <summary>
        /// A new directory for each test, since xUnit creates a fresh instance of the class for
        /// every test.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fileops_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each operations object is added before its stream, so ForEach disposes the object before
        /// the FileStream under it.
        /// </summary>
        private readonly List<IDisposable> _open = new List<IDisposable>();

        public FileOpsTests() { Directory.CreateDirectory(_dir); }

        public void Dispose()
        {
            _open.ForEach(d => d.Dispose());
            // The recursive delete comes after the disposals, because the files inside stay open
            // until then.
            Directory.Delete(_dir, true);
        }

        // A self-signed certificate with its key; Mono reads only the legacy PFX format.
        private static X509Certificate2 MakeCertificate()
        {
            // The key and PFX files go to a throwaway directory. The certificate constructor loads
            // the PFX into memory, so the directory can be deleted right after.
            string dir = Path.Combine(Path.GetTempPath(), "fileops_cert_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // -nodes leaves the key unencrypted, so the pkcs12 export can read it without a
            // passphrase. The certificate is valid for two days.
            Openssl(dir, "req -x509 -newkey rsa:2048 -nodes -sha256 -days 2 -subj /CN=FileOpsTest -keyout k.pem -out c.pem");
            Openssl(dir, "pkcs12 -export -legacy -in c.pem -inkey k.pem -out t.pfx -passout pass:test");
            var cert = new X509Certificate2(Path.Combine(dir, "t.pfx"), "test", X509KeyStorageFlags.Exportable);
            Directory.Delete(dir, true);
            return cert;
        }

        private static void Openssl(string dir, string args)
        {
            // Standard error is drained before WaitForExit, so openssl cannot block on a full
            // pipe. Its text is dropped and only the exit code is checked.
            using (var p = Process.Start(new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        private SOLBELOR_FileOperations_Mutable Open(string name, byte[] data)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllBytes(path, data);
            var fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
            var ops = new SOLBELOR_FileOperations_Mutable();
            // The bare file name is passed along with the full path and the open read-write stream
            // the object works on.
            ops.SelectFileOperationMode(true, fs, path, name);
            _open.Add(ops);
            _open.Add(fs);
            return ops;
        }

        private static byte[] Saved(SOLBELOR_FileOperations_Mutable ops)
        {
            using (var ms = new MemoryStream())
            {
                // CopyTo reads from the stream's current position to its end, so this copies
                // whatever the latest operation left from that point on.
                ops.GetCurrentSafeStream().CopyTo(ms);
                return ms.ToArray();
            }
        }

        // The sign task's order (sign, compress, encrypt), then the download's (decrypt, decompress, verify).
        [Theory]
        [InlineData(false, 1000)]
        [InlineData(false, 2000000)]
        [InlineData(true, 2000000)]
        public void SentFileComesBackSignedCompressedAndEncrypted(bool xml, int size)
        {
            byte[] data = Content(xml, size);
            var sent = Open(xml ? "sent.xml" : "sent.txt", data);
            // The signing method is set before SignFile here, and again on the receiving side
            // before UnsignFile.
            sent.SetSighMethod();
            sent.SignFile(Cert.Value);
            // An S/MIME names its content signed, not enveloped (encrypted), data.
            Assert.Equal(!xml, Encoding.ASCII.GetString(Saved(sent)).Contains("smime-type=signed-data"));
            sent.CompressFile();
            sent.EncryptFile("module key", "module vector");

            // Saved(sent) holds the encrypted output, so the reverse chain starts from the bytes
            // on disk alone and runs its steps in the opposite order.
            var received = Open("received", Saved(sent));
            received.DecryptFile("module key", "module vector");
            received.DecompressFile();
            received.SetSighMethod();
            received.UnsignFile();
            // After UnsignFile, ReadAll must give back the original bytes exactly, for both the
            // random and the XML content.
            Assert.Equal(data, received.ReadAll());
        }

        [Theory]
        [InlineData(false, 1000, "El SMIME no es valido")]
        [InlineData(true, 2000000, "El archivo no es un XML Signed valido")]
        public void TamperedSignedFileIsRefused(bool xml, int size, string refusal)
        {
            var signing = Open(xml ? "file.xml" : "file.txt", Content(xml, size));
            signing.SetSighMethod();
            signing.SignFile(Cert.Value);
            byte[] signedData = Saved(signing);
            // XML content gets an XML signature (a SignatureValue element), and other content does
            // not.
            Assert.Equal(xml, Encoding.UTF8.GetString(signedData).Contains("<SignatureValue>"));

            // One base64 character changed inside the signed content.
            int at = signedData.Length * 2 / 3;
            while (!char.IsLetter((char)signedData[at])) at++;
            // The change starts two thirds of the way into the signed bytes and moves on to the
            // next ASCII letter, then swaps it between 'A' and 'B'. For example, 3000 signed bytes
            // start the search at byte 2000.
            signedData[at] = (byte)(signedData[at] == 'A' ? 'B' : 'A');
            // Received compressed, as a download decompresses it before the check.
            var tampered = Open("tampered", signedData.Compress());
            tampered.DecompressFile();
            tampered.SetSighMethod();
            // ThrowsAny accepts any exception type, but the refusal text must be the inner
            // exception's message. The test therefore fixes both the wrapping and the wording.
            Assert.Equal(refusal, Assert.ThrowsAny<Exception>(() => tampered.UnsignFile()).InnerException.Message);
        }

        private static byte[] Content(bool xml, int size)
        {
            // The XML is a fixed wrapper around size 'x' characters, so its length is size plus
            // the wrapper, not size itself.
            if (xml)
                return Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><r>" + new string('x', size) + "</r>");
            byte[] data = new byte[size];
            // Seeding Random with size makes the bytes the same for a given size on every run.
            new Random(size).NextBytes(data);
            return data;
        }
    }
}
