/*
 * Static extension helpers used across the library: stream copying, certificate expiry checks,
 * GZip and BZip2 byte compression, AES-256 encryption through CryptoHelper with either the
 * TaskProperties default key and vector or caller-supplied ones, S/MIME unwrapping, readable size
 * strings and reflection mapping of data reader rows to objects. The methods keep no state. The
 * only shared inputs are TaskProperties.KeyDefault and VectorDefault, which the default and text
 * cipher helpers read. Compression errors are wrapped in a new Exception with a Spanish message,
 * so the real cause is in InnerException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.BZip2;
using SOLBELOR.CryptoManager;
using System.Data;
using System.Reflection;

namespace SOLBELOR.CommonLibrary
{
    public static class Extensions
    {
        /// <summary>
        /// Copies from the input's current position until Read returns 0, using an 8 KB buffer, and
        /// returns the number of bytes written. Neither stream is rewound or flushed.
        /// </summary>
        public static int CopyTo(this Stream input, Stream output)
        {
            byte[] buffer = new byte[8 * 1024];
            int len;
            int total = 0;
            while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, len);
                total += len;
            }
            return total;
        }

        /// <summary>
        /// Compares the expiry instant with midnight today. A certificate that expires at 15:00
        /// today still counts as valid here, and it only fails once its expiry is at or before
        /// today's midnight.
        /// </summary>
        public static bool ValidateCertficate(this X509Certificate certif)
        {
            DateTime dateExpirationCertificate = GetExpirationDate(certif);
            if (dateExpirationCertificate > DateTime.Today)
                return true;

            return false;
        }

        /// <summary>
        /// GetExpirationDateString returns the expiry as local time formatted with the current
        /// culture. Convert.ToDateTime parses it back with the current culture, so both steps must
        /// run under the same culture.
        /// </summary>
        public static DateTime GetExpirationDate(this X509Certificate certif)
        {
            return Convert.ToDateTime(certif.GetExpirationDateString());
        }


        /// <summary>
        /// Verifica la vigencia del certificado
        /// </summary>
        public static ServerCertificateValidationResultEnum Validate(this X509Certificate2 certToValidate)
        {
            // Compares with the current time rather than today's midnight. For an expiry today at
            // 09:00 checked at 10:00, this returns InvalidCertificate while ValidateCertficate
            // still returns true.
            DateTime dateExpirationCertificate = GetExpirationDate(certToValidate);
            if (dateExpirationCertificate > DateTime.Now)
                return ServerCertificateValidationResultEnum.Ok;

            return ServerCertificateValidationResultEnum.InvalidCertificate;
        }


        public static byte[] Compress(this byte[] dat)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // leaveOpen is true and the inner using disposes the GZipStream before
                    // ToArray. The gzip stream only writes its trailing block on dispose, so
                    // reading ms earlier would give incomplete data.
                    using (GZipStream gzip = new GZipStream(ms, CompressionMode.Compress, true))
                    {
                        gzip.Write(dat, 0, dat.Length);
                    }
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al comprimir", ex);
            }
        }

        public static byte[] DeCompress(this byte[] dat)
        {
            try
            {
                using (var gz = new GZipStream(new MemoryStream(dat), CompressionMode.Decompress))
                {
                    var _buffer = new byte[16384];
                    using (MemoryStream outMs = new MemoryStream())
                    {
                        int read;
                        // Reads decompressed output in 16 KB chunks until Read returns 0. Input
                        // that is not GZip data surfaces as the wrapped "Error al descomprimir"
                        // exception.
                        do
                        {
                            read = gz.Read(_buffer, 0, 16384);
                            if (read > 0)
                            {
                                outMs.Write(_buffer, 0, read);
                            }
                        } while (read > 0);
                        return outMs.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al descomprimir", ex);
            }
        }

        public static byte[] DeCompressBz2(this byte[] dat)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(dat))
                {
                    using (MemoryStream outStream = new MemoryStream())
                    {
                        // The true argument lets SharpZipLib close both streams. ToArray on the
                        // next line still works because a MemoryStream returns its contents even
                        // after it is closed.
                        BZip2.Decompress(ms, outStream, true);
                        return outStream.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al descomprimir", ex);
            }
        }

        /// <summary>
        /// Every byte-array cipher helper below ends here. It builds an AES-256 CryptoHelper from
        /// the key and IV strings and runs the requested action, and the wrappers differ only in
        /// which key pair and action they pass.
        /// </summary>
        internal static byte[] EncryptDecrypt(byte[] buffer, string key, string vector, CryptoHelper.CryptoAction vCryptoAction)
        {
            CryptoHelper ch = new CryptoHelper(CryptoHelper.CryptoProvider.RijndaelManaged_AES_256)
            {
                IV = vector,
                Key = key
            };
            return ch.CifrarDescifrarArchivo(buffer, vCryptoAction);
        }

        public static byte[] EncryptDefault(this byte[] buffer)
        {
            // Data encrypted here can be read back only with the same key and vector, that is,
            // with DecryptDefault or with Decrypt given the default values.
            return EncryptDecrypt(buffer, TaskProperties.KeyDefault, TaskProperties.VectorDefault, CryptoHelper.CryptoAction.CifrarArcivo);
        }

        public static byte[] DecryptDefault(this byte[] buffer)
        {
            return EncryptDecrypt(buffer, TaskProperties.KeyDefault, TaskProperties.VectorDefault, CryptoHelper.CryptoAction.DescifrarArcivo);
        }

        public static byte[] Encrypt(this byte[] buffer, string key, string vector)
        {
            return EncryptDecrypt(buffer, key, vector, CryptoHelper.CryptoAction.CifrarArcivo);
        }

        public static byte[] Decrypt(this byte[] buffer, string key, string vector)
        {
            return EncryptDecrypt(buffer, key, vector, CryptoHelper.CryptoAction.DescifrarArcivo);
        }

        /// <summary>
        /// Takes the key and vector the same way as Decrypt but selects a different decryption
        /// action of CryptoHelper.
        /// </summary>
        public static byte[] DecryptChilkat(this byte[] buffer, string key, string vector)
        {
            return EncryptDecrypt(buffer, key, vector, CryptoHelper.CryptoAction.DescifrarArcivoChilkat);
        }

        public static string EncryptText(this string pTextToEncrypt)
        {
            // Unlike the byte helpers, the text helpers call CryptoHelper's string methods and
            // always use the default key and vector, so EncryptText output is read back with
            // DecryptText.
            CryptoHelper ch = new CryptoHelper(CryptoHelper.CryptoProvider.RijndaelManaged_AES_256)
            {
                IV = TaskProperties.VectorDefault,
                Key = TaskProperties.KeyDefault
            };

            return ch.CifrarCadena(pTextToEncrypt);
        }

        public static string DecryptText(this string pTextToEncrypt)
        {
            CryptoHelper ch = new CryptoHelper(CryptoHelper.CryptoProvider.RijndaelManaged_AES_256)
            {
                IV = TaskProperties.VectorDefault,
                Key = TaskProperties.KeyDefault
            };

            return ch.DescifrarCadena(pTextToEncrypt);
        }

        public static DateTime ToShortDate(this DateTime pDateTime)
        {
            // Keeps only year, month and day. A value at 17:45 becomes midnight of the same day,
            // and the Kind of the result is Unspecified.
            return new DateTime(pDateTime.Year, pDateTime.Month, pDateTime.Day);
        }

        public static byte[] UnsignFile(this byte[] FileData)
        {
            using (SMIME SMIME1 = new SMIME())
            {
                // Returns the embedded content when the bytes load as S/MIME. Otherwise it returns
                // the same input array unchanged, so callers can pass signed or plain data alike.
                if (SMIME1.LoadFromData(FileData))
                    return SMIME1.GetFile();
                else
                    return FileData;
            }
        }

        public static string GetSize(this int pSize)
        {
            // The thresholds use strictly greater-than, so exactly 1024 prints "1024 Bytes". GB
            // and MB are rounded to two decimals while KB uses integer division: 1536 gives "1 KB"
            // and 1572864 gives "1.5 MB".
            if (pSize > 1073741824)
                return string.Format("{0} GB", Math.Round(Convert.ToDouble(pSize) / 1073741824, 2));

            if (pSize > 1048576)
                return string.Format("{0} MB", Math.Round(Convert.ToDouble(pSize) / 1048576, 2));

            if (pSize > 1024)
                return string.Format("{0} KB", pSize / 1024);

            return string.Format("{0} Bytes", pSize);
        }

        /// <summary>
        /// Builds one new T per row by matching public property names to column names. Contains on
        /// a string list is case-sensitive, so names must match exactly. Null and DBNull values are
        /// skipped and leave the property at its default. T needs a public parameterless
        /// constructor, and SetValue throws when the column value's type does not fit the property.
        /// </summary>
        public static List<T> ToList<T>(this IDataReader dr) where T : class
        {
            List<T> retValue = new List<T>();
            Type type = typeof(T);
            PropertyInfo[] pi = type.GetProperties();
            while (dr.Read())
            {
                List<string> colum = new List<string>();
                for (int i = 0; i < dr.FieldCount; i++)
                    colum.Add(dr.GetName(i));

                var item = Activator.CreateInstance(type);
                foreach (PropertyInfo property in pi)
                {
                    if (colum.Contains(property.Name))
                    {
                        var value = dr[property.Name];
                        if (value != null && value != DBNull.Value)
                            property.SetValue(item, value, null);
                    }
                }

                retValue.Add((T)item);
            }
            // The reader is closed once all rows have been read, so callers cannot read another
            // result set from it afterwards.
            if (!dr.IsClosed)
                dr.Close();
            return retValue;
        }
    }
}
