/*
 * Encrypts and decrypts byte arrays, streams and Base64 text with an algorithm built from the Key
 * and IV strings on each call, and computes uppercase hex SHA-256 digests. The buffer and string
 * methods go through the stream method, which picks an encryptor or decryptor from the action and
 * writes through a CryptoStream into the output. The hash methods are static and need no instance.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SOLBELOR.CryptoManager
{
    /// <summary>
    /// Rijndael (AES-256, CBC, PKCS7) over files, buffers and text, keyed by the inbox's key and
    /// vector strings, and the hash that the client and the server compare for blocks and files.
    /// Every provider and action pair gives the same bytes, so either side can undo the other.
    /// </summary>
    public class CryptoHelper
    {
        public enum CryptoProvider
        {
            Rijndael,
            RijndaelManaged_AES_256
        }

        /// <summary>
        /// Only CifrarArcivo, Encrypt and kEncrypt encrypt; every other value,
        /// DescifrarArcivoChilkat included, decrypts.
        /// </summary>
        public enum CryptoAction
        {
            CifrarArcivo,
            DescifrarArcivo,
            DescifrarArcivoChilkat,
            Encrypt,
            Decrypt,
            kEncrypt,
            kDecrypt
        }

        /// <summary>
        /// Chooses RijndaelManaged or AesManaged; CreateAlgorithm configures both the same way.
        /// </summary>
        private readonly CryptoProvider _provider;

        public string Key { get; set; }
        public string IV { get; set; }

        public CryptoHelper(CryptoProvider provider)
        {
            _provider = provider;
        }

        public byte[] CifrarDescifrarArchivo(byte[] buffer, CryptoAction action)
        {
            using (MemoryStream input = new MemoryStream(buffer))
            using (MemoryStream output = new MemoryStream())
            {
                CifrarDescifrarArchivo(input, output, action);
                return output.ToArray();
            }
        }

        public void CifrarDescifrarArchivo(Stream input, Stream output, CryptoAction action)
        {
            // A new algorithm and transform are made on every call, so successive calls each start
            // a fresh CBC chain from the same IV.
            using (SymmetricAlgorithm algorithm = CreateAlgorithm())
            using (ICryptoTransform transform = IsEncrypt(action) ? algorithm.CreateEncryptor() : algorithm.CreateDecryptor())
            {
                // The CryptoStream is not disposed, since that would close the caller's output
                // stream; FlushFinalBlock writes the last block instead.
                CryptoStream crypto = new CryptoStream(output, transform, CryptoStreamMode.Write);
                byte[] chunk = new byte[8192];
                int read;
                while ((read = input.Read(chunk, 0, chunk.Length)) > 0)
                    crypto.Write(chunk, 0, read);
                // PKCS7 pads to the next 16-byte block: 20 bytes encrypt to 32, and exactly 16
                // also give 32. When decrypting with the wrong key or altered data, the padding
                // check usually throws here.
                crypto.FlushFinalBlock();
                output.Flush();
            }
        }

        public string CifrarCadena(string text)
        {
            // Base64 keeps the ciphertext printable; DescifrarCadena reverses both steps.
            return Convert.ToBase64String(CifrarDescifrarArchivo(Encoding.UTF8.GetBytes(text), CryptoAction.Encrypt));
        }

        public string DescifrarCadena(string text)
        {
            return Encoding.UTF8.GetString(CifrarDescifrarArchivo(Convert.FromBase64String(text), CryptoAction.Decrypt));
        }

        public static string GetHashBuffer(Stream data)
        {
            // Hashes from the stream's current position to its end.
            using (SHA256 sha = SHA256.Create())
                return ToHex(sha.ComputeHash(data));
        }

        public static string GetHashBuffer(byte[] data)
        {
            using (SHA256 sha = SHA256.Create())
                return ToHex(sha.ComputeHash(data));
        }

        public static string GetHashBuffer(string data)
        {
            return GetHashBuffer(Encoding.UTF8.GetBytes(data));
        }

        private static bool IsEncrypt(CryptoAction action)
        {
            return action == CryptoAction.CifrarArcivo || action == CryptoAction.Encrypt || action == CryptoAction.kEncrypt;
        }

        /// <summary>
        /// The key string gives a 256-bit key through SHA-256, the vector string a 128-bit IV
        /// through MD5, so keys and vectors of any length can be used.
        /// </summary>
        private SymmetricAlgorithm CreateAlgorithm()
        {
            SymmetricAlgorithm algorithm = _provider == CryptoProvider.Rijndael ? (SymmetricAlgorithm)new RijndaelManaged() : new AesManaged();
            algorithm.KeySize = 256;
            algorithm.BlockSize = 128;
            algorithm.Mode = CipherMode.CBC;
            algorithm.Padding = PaddingMode.PKCS7;
            using (SHA256 sha = SHA256.Create())
                algorithm.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(Key ?? string.Empty));
            using (MD5 md5 = MD5.Create())
                algorithm.IV = md5.ComputeHash(Encoding.UTF8.GetBytes(IV ?? string.Empty));
            return algorithm;
        }

        private static string ToHex(byte[] hash)
        {
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
