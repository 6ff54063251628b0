/*
 * Judges a password strong only if it is at least eight characters long and has at least one
 * numeric, lowercase, uppercase and non-letter-or-digit character.
 */
using System;

namespace magazyn.Logika.Helpers
{
    public class UserHelper
    {
        /// <summary>
        /// Waliduje, czy hasło jest wystarczająco silnym hasłem
        /// </summary>
        static public bool VerifyStrongPassword(string pass)
        {
            if (String.IsNullOrEmpty(pass))
                return false;
            if (pass.Length < 8) //w tym miejscy mogą być inne atrybuty siły hasła
                return false;

            bool hasNumber = false;
            bool hasUpper = false;
            bool hasLower = false;
            bool hasOther = false;

            // Spaces count as "other" characters. "Abcdefg1" fails for lack of one, while
            // "Abcdef1!" passes.
            foreach (char c in pass)
            {
                if (Char.IsNumber(c))
                    hasNumber = true;
                if (Char.IsLower(c))
                    hasLower = true;
                if (Char.IsUpper(c))
                    hasUpper = true;
                if (!Char.IsLetterOrDigit(c))
                    hasOther = true;
            }

            return hasOther && hasNumber && hasLower && hasUpper;
        }
    }
}
