/*
 * Translates between text and the single-byte Mazovia code page through two static tables: a
 * 256-entry array that turns each byte into a char, and a dictionary built from that array that
 * turns chars back into bytes. The array is filled first (ASCII, then the upper half from code
 * page 437 when the runtime has it, else '?', then the 18 Polish letters over their positions),
 * and the dictionary is then derived from it. One char always becomes one byte and one byte one
 * char, so every count equals its input length.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace magazyn.Commons.Encodings
{
    /// <summary>
    /// The Mazovia code page used by Polish fiscal printers: code page 437 with 18 positions given
    /// to the Polish letters. Characters it cannot hold are written as '?'.
    /// </summary>
    public class MazoviaEncoding : Encoding
    {
        private const byte UNKNOWN = (byte)'?';

        private static readonly Dictionary<char, byte> m_polishToByte = new Dictionary<char, byte>
        {
            { 'ą', 0x86 }, { 'ć', 0x8D }, { 'Ą', 0x8F }, { 'Ę', 0x90 }, { 'ę', 0x91 }, { 'ł', 0x92 },
            { 'Ć', 0x95 }, { 'Ś', 0x98 }, { 'Ł', 0x9C }, { 'ś', 0x9E }, { 'Ź', 0xA0 }, { 'Ż', 0xA1 },
            { 'ó', 0xA2 }, { 'Ó', 0xA3 }, { 'ń', 0xA4 }, { 'Ń', 0xA5 }, { 'ź', 0xA6 }, { 'ż', 0xA7 }
        };

        /// <summary>
        /// Static initializers run in text order: this table reads m_polishToByte, and m_charToByte
        /// below reads this table, so the three fields must keep this order.
        /// </summary>
        private static readonly char[] m_byteToChar = CreateDecodingTable();
        private static readonly Dictionary<char, byte> m_charToByte = CreateEncodingTable();

        private static char[] CreateDecodingTable()
        {
            char[] table = new char[256];
            for (int i = 0; i < 128; i++)
                table[i] = (char)i;

            // The upper half follows code page 437 where the system has it.
            Encoding cp437 = null;
            try
            {
                // Throws when the runtime has no code page 437; then every upper byte decodes to
                // '?' except the Polish positions written below.
                cp437 = Encoding.GetEncoding(437);
            }
            catch (Exception)
            {
            }
            for (int i = 128; i < 256; i++)
                table[i] = cp437 != null ? cp437.GetChars(new byte[] { (byte)i })[0] : '?';

            // Runs after the code page 437 fill, so the Polish letters replace whatever code page
            // 437 has at those 18 bytes.
            foreach (KeyValuePair<char, byte> pair in m_polishToByte)
                table[pair.Value] = pair.Key;

            return table;
        }

        private static Dictionary<char, byte> CreateEncodingTable()
        {
            Dictionary<char, byte> map = new Dictionary<char, byte>();
            // Walks downward so that, when two bytes decode to the same char, the lower byte is
            // written last and is the one used for encoding.
            for (int i = 255; i >= 0; i--)
            {
                // Upper bytes that decode to '?' are skipped, so '?' encodes to UNKNOWN and not to
                // some unmapped upper byte.
                if (m_byteToChar[i] != '?' || i == UNKNOWN)
                    map[m_byteToChar[i]] = (byte)i;
            }
            return map;
        }

        public override string EncodingName
        {
            get { return "Mazovia"; }
        }

        public override string WebName
        {
            get { return "x-mazovia"; }
        }

        public override bool IsSingleByte
        {
            get { return true; }
        }

        public override int GetByteCount(char[] chars, int index, int count)
        {
            return count;
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            for (int i = 0; i < charCount; i++)
            {
                byte b;
                // A char missing from the table, including each half of a surrogate pair, becomes
                // one '?' byte.
                bytes[byteIndex + i] = m_charToByte.TryGetValue(chars[charIndex + i], out b) ? b : UNKNOWN;
            }
            return charCount;
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return count;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            for (int i = 0; i < byteCount; i++)
                chars[charIndex + i] = m_byteToChar[bytes[byteIndex + i]];
            return byteCount;
        }

        public override int GetMaxByteCount(int charCount)
        {
            return charCount;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount;
        }
    }
}
