using CytaLin.Commons.Interfaces;
using System;
using System.IO;
using System.Text;

namespace TorroVia.Core.Helpers
{
    public static class EncodingHelper
    {
        /// <summary>
        /// Returns null when the file cannot be opened or read, and UTF-8 without a byte order mark
        /// when none of the byte order marks below are found, as Chrome writes its files.
        /// </summary>
        public static Encoding GetEncoding(string filename)
        {
            try
            {
                byte[] bom = new byte[4];
                using (FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    // Read the first 4 bytes and store them in 'bom' byte array 
                    file.Read(bom, 0, 4);
                }

                // These checks run in order. UTF-32 little endian starts with FF FE and is
                // therefore reported as UTF-16 (Unicode).
                if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76)
                {
                    return Encoding.UTF7;
                }
                if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf)
                {
                    return Encoding.UTF8;
                }
                if (bom[0] == 0xff && bom[1] == 0xfe)
                {
                    return Encoding.Unicode;
                }
                if (bom[0] == 0xfe && bom[1] == 0xff)
                {
                    return Encoding.BigEndianUnicode;
                }
                // Only big-endian UTF-32 is recognised, as little-endian is taken for UTF-16 above.
                if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff)
                {
                    return new UTF32Encoding(true, true);
                }
            }
            catch (Exception)
            {
                return null;
            }

            return new UTF8Encoding(false);
        }
    }
}
