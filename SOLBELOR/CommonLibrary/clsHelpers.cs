/*
 * Holds shared constants and two filename helpers: one ensures a file's name starts with a given
 * inbox prefix, renaming the file on disk when it does not, and one overwrites the end of the
 * second hyphen-separated name segment with a transaction id.
 */
namespace SOLBELOR.CommonLibrary
{
    using System;
    using System.IO;
    using SOLBELOR.CommonLibrary;
    using SOLBELOR.CommonLibrary.Validator;
    using System.Collections.Generic;
    public class SOLBELOR_CONST
    {
        public const int FILE_BIG_SIZE = 1536000; // 1500 x 1024
        public const int DEFAULT_INTERVALMS = 2000;
        public const string DIRECTORY_FORMAT = @"{0}\{1}";
        public const string DIRECTORY_SEPARADOR = @"\";
        public const string ENCODING_DEFAULT = "iso-8859-1";
        public const string IDSEC = "IDSEC.TXT";
        public const int INT_NON_VALID = -1;
        public const int MAX_LINES_DESCRIPTION = 1000;
        public const int MAX_SEED_SIZE = 200;
        public const int MIN_SEED_SIZE = 130;
        public const string REGISTRY_KEY = "SOLBELOR_CLIENT";
        public const string REGISTRY_SUBKEY_CLIENT_SEED = "CLIENT_SEED";
        /// <summary>
        /// Captures the run of digits and hyphens following SERIALNUMBER=CPF- in a certificate
        /// subject, where one or more commas follow it.
        /// </summary>
        public const string SUBJECT_REGEX = @"^.*SERIALNUMBER=CPF\-([0-9\-]*),+.*$";
        public const string UNLOCK_CODE_CRYPT = "<CRYPT_UNLOCK_CODE>";
        public const string UNLOCK_CODE_SMIME = "<SMIME_UNLOCK_CODE>";
        public const string UNLOCK_CODE_ZIP = "<ZIP_UNLOCK_CODE>";
    }

    public static class ValidatorHelper
    {
        /// <summary>
        /// Chequea el Filename del documento
        /// </summary>
        /// <param name="inbox"></param>
        /// <param name="pFilePath"></param>
        /// <returns></returns>
        public static string CheckInboxFilename(string inbox, string pFilePath)
        {
            //Chequea que la imagen llegue con el Inbox correspondiente
            string InboxFile, NewPathFile;

            // Example: inbox IN1 and C:\d\doc.xml give first segment doc.xml, so the file is moved
            // to C:\d\IN1-doc.xml and that path is returned; C:\d\IN1-doc.xml is returned
            // unchanged.
            InboxFile = Path.GetFileName(pFilePath);
            NewPathFile = pFilePath;

            string[] arrInbox = InboxFile.Split('-');

            // The match is exact and case-sensitive on the text before the first hyphen.
            if (arrInbox[0] != inbox)
            {
                InboxFile = inbox + "-" + InboxFile;
                NewPathFile = Path.GetDirectoryName(pFilePath) + @"\" + InboxFile;
                // File.Move throws if the target already exists, leaving the original file in
                // place.
                System.IO.File.Move(pFilePath, NewPathFile);
            }

            return NewPathFile;
        }

        public static List<string> GetImageExtensionsList()
        {
            // Returns a fresh list, so callers may change it without touching
            // TaskProperties.imageExtensions.
            return new List<string>(TaskProperties.imageExtensions);
        }

        public static string GetNewFileName(string filename, string IdTransaction)
        {
            string[] arrFileName = filename.Split('-');
            string Filename = string.Empty;
            // Example: A-B12345-C with id 99 trims B12345 to B123 and appends 99, giving
            // A-B12399-C; a name with no second segment, or a segment shorter than the id, throws.
            arrFileName[1] = arrFileName[1].Remove(arrFileName[1].Length - IdTransaction.Length);
            arrFileName[1] += IdTransaction;

            bool first = true;

            for (int i = 0; i <= arrFileName.Length - 1; i++)
            {
                if (first)
                {
                    Filename = arrFileName[i];
                    first = false;
                }
                else
                {
                    Filename = Filename + "-" + arrFileName[i];
                }
            }

            return Filename;
        }
    }
}
