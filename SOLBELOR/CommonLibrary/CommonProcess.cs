/*
 * Helpers that test whether a string parses as a 32-bit integer and pick a run of exactly ten
 * digits out of free text, applying that test one character at a time.
 */
using System;
using System.Collections.Generic;

namespace SOLBELOR.CommonLibrary
{
    public static class CommonProcess
    {
        public static bool IsNumeric(string s)
        {
            try
            {
                Int32.Parse(s);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static string ReadIdentification(string text)
        {
            int lengthIdent = text.Length;
            string valueIdent = string.Empty;
            Stack <char> pilaNro = new Stack<char>();

            for (int i = 0; i < lengthIdent; i++)
            {
                // A run of exactly ten digits followed by a non-digit returns its first nine: for
                // "AB1234567890C" the 'C' yields "123456789"; longer runs pass a count of ten and
                // get reset.
                if (pilaNro.Count == 10 && !CommonProcess.IsNumeric(text[i].ToString()))
                {
                    return valueIdent.Substring(0, 9);
                }

                if (CommonProcess.IsNumeric(text[i].ToString()))
                {
                    pilaNro.Push(text[i]);
                    valueIdent = valueIdent + text[i];
                }
                else
                {
                    pilaNro.Clear();
                    valueIdent = string.Empty;
                }
            }

            return string.Empty;
        }
    }
}
