/*
 * String helpers: strip the characters the file system rejects from a name, and force text into
 * 7-bit ASCII.
 */
using System;
using System.Text;
using System.IO;

namespace Common
{
    class StringPlus
    {
        /// <summary>
        /// Karakterláncból eltávolítja az érvénytelen fájlkarakterekt. 
        /// </summary>
        public static string RemoveInvalidFileNameChars(string fileName)
        {
            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
            {
                // Every occurrence is removed, e.g. "a:b?.txt" becomes "ab.txt" on Windows.
                fileName = fileName.Replace(invalidFileNameChar.ToString(), "");
            }
            return fileName;
        }


        public static string RemoveNonASCII(string NonASCIIString)
        {

            // The ASCII encoder turns each character outside ASCII into '?', so such characters
            // are replaced rather than dropped.
            byte[] b = System.Text.Encoding.ASCII.GetBytes(NonASCIIString);

            string ASCIIString = System.Text.Encoding.ASCII.GetString(b);

            return ASCIIString;

        }





    }
}
