/*
 * Builds an activation identifier for this computer: Value reads three WMI properties through
 * ReadWmi, joins them, and Format hashes the joined text into grouped hex. The result is worked
 * out on the first call and kept in a static field for the rest of the process.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace magazyn.Logika.DbUtils
{
    /// <summary>
    /// Identifier of this computer for activation: a hash of the processor, BIOS and motherboard
    /// identifiers read through WMI, written as "XXXX-XXXX-XXXX-XXXX". Empty when none of them can
    /// be read.
    /// </summary>
    public static class HardwareFingerPrint
    {
        /// <summary>
        /// Null until the first Value call; after that it holds the result, including the empty
        /// string, so WMI is queried only once per process.
        /// </summary>
        private static string m_value;

        public static string Value()
        {
            if (m_value == null)
            {
                string ids = ReadWmi("Win32_Processor", "ProcessorId")
                    + ReadWmi("Win32_BIOS", "SerialNumber")
                    + ReadWmi("Win32_BaseBoard", "SerialNumber");

                // A hash is made only when all three reads together gave some text, so even one
                // readable identifier yields a full code.
                m_value = ids.Length == 0 ? "" : Format(ids);
            }
            return m_value;
        }

        private static string ReadWmi(string wmiClass, string property)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + wmiClass))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        object value = mo[property];
                        // Skips instances whose property is missing or only whitespace, and
                        // returns the first usable one, trimmed.
                        if (value != null && value.ToString().Trim().Length > 0)
                            return value.ToString().Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się odczytać " + wmiClass + "." + property + ": " + ex.Message);
            }
            return "";
        }

        private static string Format(string ids)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(ids));
            }

            StringBuilder sb = new StringBuilder();
            // Uses only the first 8 of the 16 MD5 bytes. Each byte gives two hex digits and a dash
            // goes before bytes 2, 4 and 6, so bytes 1A 2B 3C 4D 5E 6F 70 81 become
            // "1A2B-3C4D-5E6F-7081".
            for (int i = 0; i < 8; i++)
            {
                if (i > 0 && i % 2 == 0)
                    sb.Append('-');
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
