using System.Globalization;
using magazyn.Commons.Utils;

namespace magazyn.Logika.eFaktury.PEF.Utils
{
  /// <summary>
  /// Klasa posiada metody pomocne przy eksporcie/imporcie e-Faktur.
  /// </summary>
  internal class PefUtils
  {
    /// <summary>
    /// Zwraca przecinkową wartość dziesiętną zgodną ze specyfikacją PEF.
    /// </summary>
    /// <param name="dec"></param>
    /// <returns></returns>
    public static string DecToStr(decimal dec)
    {
      // Always two decimals with a dot and no grouping, rounding away from zero: 1234.5 becomes
      // "1234.50", 2.345 becomes "2.35".
      return dec.ToString("0.00", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Parsujemy wartość decymalną w formacie PEF.
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static decimal ParseDec(string str)
    {
      // Empty input gives 0 and does not throw.
      if (Str.IsEmpty(str))
        return 0;

      NumberFormatInfo decInfo = new NumberFormatInfo();
      // Group separator is empty and decimal separator is a dot, so "1234.50" parses but
      // "1,234.50" fails, whatever the system culture.
      decInfo.NumberGroupSeparator = "";
      decInfo.NumberDecimalSeparator = ".";
      // Anything else that cannot be parsed throws FormatException.
      return decimal.Parse(str, NumberStyles.Number, decInfo);
    }

  }//end of class
}
