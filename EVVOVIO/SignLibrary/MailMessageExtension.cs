/*
 * Turns a MailMessage into its raw MIME bytes. Save runs SaveStream into a MemoryStream and
 * returns the array. The SaveString overloads decode those bytes as text, as UTF-8 unless an
 * encoding is passed.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Text;

namespace EVVOVIO.SignLibrary {
public static class MailMessageExtension {
    public static string SaveString(this MailMessage Message) {
        return Encoding.UTF8.GetString(Save(Message));
    }

    public static string SaveString(this MailMessage Message, Encoding enc) {
        return enc.GetString(Save(Message));
    }

    public static byte[] Save(this MailMessage Message) {
        using (MemoryStream stream = new MemoryStream()) {
            // Passing true lets the writer close the memory stream; ToArray still returns the
            // contents of a closed MemoryStream.
            SaveStream(Message, stream, true);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// Writes the message through the non-public MailWriter and MailMessage.Send via reflection, or,
    /// where there is no MailWriter, through SmtpClient.
    /// </summary>
    public static void SaveStream(this MailMessage Message, Stream mimeStream, bool closeStream) {
        Assembly assembly = typeof(SmtpClient).Assembly;
        Type mailWriterType = assembly.GetType("System.Net.Mail.MailWriter");
        if (mailWriterType == null) {
            // Mono has no MailWriter: its SmtpClient writes the same MIME message to a pickup folder.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The folder name comes from a new GUID, so each call gets its own empty folder.
            Directory.CreateDirectory(dir);
            using (SmtpClient client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = dir })
                client.Send(Message);
            // Takes the first file in the folder, which holds only the message the client just
            // wrote there.
            using (FileStream eml = File.OpenRead(Directory.GetFiles(dir)[0]))
                eml.CopyTo(mimeStream);
            Directory.Delete(dir, true);
            if (closeStream)
                mimeStream.Close();
            return;
        }
        // Both lookups ask for non-public instance members by name and signature, so they depend
        // on the framework's internal layout.
        ConstructorInfo constructorInfo = mailWriterType.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[1] { typeof(Stream) }, null);
        object mailWriter = constructorInfo.Invoke(new object[1] { mimeStream });
        MethodInfo sendMethod = typeof(MailMessage).GetMethod("Send", BindingFlags.NonPublic | BindingFlags.Instance);
        // The message writes its headers and body through the MailWriter into mimeStream.
        sendMethod.Invoke(Message, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[2] { mailWriter, true }, null);
        // The writer's non-public Close is invoked only when closeStream is set. Otherwise the
        // method returns with mimeStream still open.
        if (!closeStream) {
            return;
        }
        MethodInfo closeMethod = mailWriter.GetType().GetMethod("Close", BindingFlags.Instance | BindingFlags.NonPublic);
        closeMethod.Invoke(mailWriter, BindingFlags.Instance | BindingFlags.NonPublic, null, new Object[0], null);
    }
}
}
