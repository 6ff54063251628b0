/*
 * Tests whether a character is an ASCII letter, an ASCII digit or an underscore; letters outside
 * A–Z, such as Polish ą or ł, return false.
 */
namespace magazyn.MIRALIO.Utils
{
    using System;

    public class TextUtils
    {
        public static bool IsLiteral(Char x)
        {
            // Litery.
            if (((x >= 'a') && (x <= 'z')) ||
                ((x >= 'A') && (x <= 'Z')))
            {
                return true;
            }

            // Cyfry.
            if ((x >= '0') && (x <= '9'))
            {
                return true;
            }

            // Podkreślenie.
            if (x == '_')
            {
                return true;
            }

            return false;
        }
    }
}
