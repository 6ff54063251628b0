/*
 * Hashes a password by taking the MD5 digest of its UTF-8 bytes and encoding it as Base64, which
 * always gives a 24-character string. Equal inputs always give equal outputs.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace magazyn
{
    public static class KodowanieHasla
    {
        private static string MD5Encrypt(string data)
        {
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            return Convert.ToBase64String(x.ComputeHash(System.Text.Encoding.UTF8.GetBytes(data)));
        }

        public static string Zakoduj(string haslo)
        {
            return MD5Encrypt(haslo);
        }

    }
}
