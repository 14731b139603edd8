using System;
using System.IO;
using System.Text;

namespace SOLBELOR.CommonLibrary
{
    /// <summary>
    /// Base64 for contents too large to hold as one string: streams are encoded and decoded in
    /// blocks. Decoding skips line breaks and stops at the first character that is not base64.
    /// </summary>
    public static class B64Large
    {
        // A multiple of 3, so every block but the last encodes without padding.
        private const int ENCODE_BLOCK = 3 * 16384;
        // A multiple of 4, so every full block of characters decodes on its own.
        private const int DECODE_BLOCK = 4 * 16384;

        public static void Encode(Stream input, Stream output)
        {
            byte[] block = new byte[ENCODE_BLOCK];
            int len;
            while ((len = ReadBlock(input, block)) > 0)
            {
                byte[] text = Encoding.ASCII.GetBytes(Convert.ToBase64String(block, 0, len));
                output.Write(text, 0, text.Length);
            }
            output.Flush();
        }

        /// <summary>
        /// Decodes from the current position of input, reading at most len bytes.
        /// </summary>
        public static void DecodeStream(Stream input, Stream output, long len)
        {
            byte[] block = new byte[DECODE_BLOCK];
            char[] chars = new char[DECODE_BLOCK];
            int count = 0;
            int read;
            bool end = false;
            while (!end && len > 0 && (read = input.Read(block, 0, (int)Math.Min(block.Length, len))) > 0)
            {
                len -= read;
                for (int i = 0; i < read && !end; i++)
                {
                    char c = (char)block[i];
                    if (char.IsLetterOrDigit(c) && c < 128 || c == '+' || c == '/' || c == '=')
                        chars[count++] = c;
                    else
                        end = !char.IsWhiteSpace(c);
                    if (count == chars.Length)
                        count = WriteDecoded(chars, count, output);
                }
            }
            WriteDecoded(chars, count, output);
            output.Flush();
        }

        public static byte[] FromBase64LargeArray(string data)
        {
            return Convert.FromBase64String(data);
        }

        public static string ToBase64LargeArray2(byte[] data)
        {
            return Convert.ToBase64String(data);
        }

        private static int WriteDecoded(char[] chars, int count, Stream output)
        {
            byte[] data = Convert.FromBase64CharArray(chars, 0, count);
            output.Write(data, 0, data.Length);
            return 0;
        }

        private static int ReadBlock(Stream input, byte[] block)
        {
            int total = 0;
            int read;
            while (total < block.Length && (read = input.Read(block, total, block.Length - total)) > 0)
                total += read;
            return total;
        }
    }
}
