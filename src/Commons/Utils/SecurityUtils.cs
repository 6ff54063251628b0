/*
 * Protects strings in two independent ways: a DPAPI path that ties the ciphertext to the machine
 * and the entropy bytes and returns Base64, and a TripleDES path with a fixed key and IV. Encrypt
 * turns the text into a SecureString and back, protects its UTF-16 bytes and encodes the result as
 * Base64; Decrypt reverses these steps. Data must be decrypted by the same path that encrypted it.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Security;
using System.IO;
using System.Runtime.InteropServices;

namespace magazyn.Commons.Utils
{
    /// <summary>
    /// Encryption and decryption utils using WIN32 DPAPI, plus older TripleDES encryption.
    /// </summary>
    public class SecurityUtils
    {
        /// <summary>
        /// Extra entropy added to the data encryption. WARNING: this field must NOT be changed or data encrypted with previous
        /// value will not be decryptable
        /// </summary>
        private static byte[] entropy = Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");

        #region Encryption/Decryption higher-level interface

        public static string Encrypt(string data)
        {
            return EncryptString(ToSecureString(data));
        }

        public static string Decrypt(string data, DataProtectionScope protectionScope)
        {
            return ToInsecureString(DecryptString(data, protectionScope));
        }

        public static string EncryptString(SecureString input)
        {
            // Encryption always uses LocalMachine scope, whatever scope a caller later passes to
            // Decrypt; the text is encoded as UTF-16, matching the decoding in DecryptString.
            byte[] encryptedData = ProtectedData.Protect(Encoding.Unicode.GetBytes(ToInsecureString(input)),
                entropy, DataProtectionScope.LocalMachine);
            return Convert.ToBase64String(encryptedData);
        }

        public static SecureString DecryptString(string encryptedData, DataProtectionScope protectionScope)
        {
            try
            {
                // Any failure, such as bad Base64, different entropy or data from another machine,
                // yields an empty SecureString, so Decrypt returns "" instead of throwing.
                byte[] decryptedData = ProtectedData.Unprotect(Convert.FromBase64String(encryptedData),
                                                               entropy,
                                                               protectionScope);
                return ToSecureString(Encoding.Unicode.GetString(decryptedData));
            }
            catch
            {
                return new SecureString();
            }
        }

        public static SecureString ToSecureString(string input)
        {
            SecureString secure = new SecureString();
            // A null input throws at the foreach; the result is made read-only so nothing can be
            // appended to it later.
            foreach (char c in input)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        public static string ToInsecureString(SecureString input)
        {
            string returnValue = string.Empty;
            // The secret is copied into an unmanaged BSTR and then into a managed string; the BSTR
            // is zeroed and freed in finally, even if the conversion fails.
            IntPtr ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                returnValue = Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
            return returnValue;
        }

        #endregion

        #region old TripleDES encryption

        /// <summary>
        /// Key used for TripleDES encryption
        /// </summary>
        private static readonly byte[] DesKey = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d, 0x0e, 0x0f };
        /// <summary>
        /// Initialization vector used for TripleDES encryption
        /// </summary>
        private static readonly byte[] DesVector = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };

        internal static string EncryptDES(string data)
        {
            using (TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider())
            {
                provider.Key = DesKey;
                provider.IV = DesVector;

                ICryptoTransform transform = provider.CreateEncryptor(provider.Key, provider.IV);
                using (MemoryStream stream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                    {
                        // The writer encodes the text as UTF-8; disposing it flushes the final
                        // padded block through the CryptoStream, which is why ToArray runs only
                        // after this using block has closed.
                        using (StreamWriter writer = new StreamWriter(cryptoStream))
                        {
                            writer.Write(data);
                        }
                        return Convert.ToBase64String(stream.ToArray());
                    }

                }
            }
        }

        /// <summary>
        /// Reverses EncryptDES with the same key and IV; malformed Base64 or bad padding throws to
        /// the caller.
        /// </summary>
        internal static string DecryptDES(string data)
        {
            using (TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider())
            {
                provider.Key = DesKey;
                provider.IV = DesVector;

                ICryptoTransform transform = provider.CreateDecryptor(provider.Key, provider.IV);
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(data)))
                {
                    using (CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Read))
                    {
                        using (StreamReader reader = new StreamReader(cryptoStream))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
        }


        #endregion
    }
}
