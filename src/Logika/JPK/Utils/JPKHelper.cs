/*
 * Converts values and codes for the JPK files: it formats decimals with a fixed invariant
 * notation, lists tax offices and currencies from embedded XSD resources, and maps names or
 * database country IDs onto generated enum members. The name-to-enum helpers all go through
 * SafeConverter with a Polish error message. The three country-ID methods share one pattern: -1
 * means Poland, otherwise dbo.Kraj supplies the code, which is parsed case-insensitively and
 * wrapped in a message on failure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

using magazyn.Commons.Utils;
using magazyn.Logika.JPK.Model.Enums.v2_0;
using magazyn.Properties;

using MSCountryCode_Type = magazyn.Logika.JPK.Model.Enums.v2_0.MSCountryCode_Type;
using TKodKraju_v2_0 = magazyn.Logika.JPK.Model.Enums.v2_0.TKodKraju;
using TKodKraju_v4_0 = magazyn.Logika.JPK.Model.Enums.v4_0.TKodKraju;


namespace magazyn.Logika.JPK.Utils
{
  public class JPKHelper
  {
    /// <summary>
    /// Always two decimals and a dot whatever the user's culture, e.g. 1234.5 gives "1234.50".
    /// </summary>
    public static string DecToStr(decimal dec)
    {
      return dec.ToString("0.00", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Rounds halves away from zero before formatting, so 2.5 gives "3" and -2.5 gives "-3", with
    /// no decimal separator.
    /// </summary>
    public static string DecToStr0(decimal dec)
    {
      return Math.Round(dec, 0, MidpointRounding.AwayFromZero).ToString("0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Builds combo items (display name, office code) from the tax-office schema resource and sorts
    /// them by display name with a culture-sensitive compare.
    /// </summary>
    public static List<ComboItem<string>> GetTaxOfficesList()
    {
      List<ComboItem<string>> list = new List<ComboItem<string>>();
      using (XmlReader reader = XmlReader.Create(new StringReader(Resources.KodyUrzedowSkarbowych_v4_0E)))
      {
        // Moves to the first simple type so that the enumeration scan starts inside it.
        reader.ReadToFollowing("xsd:simpleType");
        while (reader.ReadToFollowing("xsd:enumeration"))
        {
          string code = reader.GetAttribute("value");
          // The name comes from the documentation element after the current enumeration;
          // ReadElementContentAsString then moves the reader past it, ready for the next
          // enumeration.
          reader.ReadToFollowing("xsd:documentation");
          string name = reader.ReadElementContentAsString();
          list.Add(new ComboItem<string>(name, code));
        }
      }
      list.Sort(delegate (ComboItem<string> par1, ComboItem<string> par2) { return String.Compare(par1.Text, par2.Text); });
      return list;
    }

    /// <summary>
    /// Parses the resource again on each call and returns the enumeration values in lower case,
    /// e.g. "PLN" becomes "pln".
    /// </summary>
    public static List<string> GetCurrencyCodesList()
    {
      List<string> list = new List<string>();
      using (XmlReader reader = XmlReader.Create(new StringReader(Resources.KodyCechKrajow_v3_0E)))
      {

        reader.ReadToFollowing("xsd:simpleType");
        // Skips simple types until the one named currCode_Type; enumerations are read only from
        // that point on.
        while (reader.GetAttribute("name") != "currCode_Type")
          reader.ReadToFollowing("xsd:simpleType");
        if (reader.GetAttribute("name") == "currCode_Type")
          while (reader.ReadToFollowing("xsd:enumeration"))
          {
            string code = reader.GetAttribute("value");
            list.Add(code.ToLower());
          }
      }
      return list;
    }

    /// <summary>
    /// Lowercasing both sides makes the check case-insensitive; a null code throws before the
    /// lookup.
    /// </summary>
    public static bool IsCurrencyCodeValid(string code)
    {
      return GetCurrencyCodesList().Contains(code.ToLower());
    }

    public static T EnumValueFromName<T>(string name, string errorMsg)
    {
      return SafeConverter.EnumValueFromName<T>(name, errorMsg);
    }

    public static currCode_Type CurrencyCodeFromShortName_v2_0(string currencyShortName)
    {
      return EnumValueFromName<currCode_Type>(currencyShortName, "Brak kodu waluty: " + currencyShortName);
    }

    public static Model.Enums.v1_0.currCode_Type CurrencyCodeFromShortName_v1_0(string currencyShortName)
    {
      return EnumValueFromName<Model.Enums.v1_0.currCode_Type>(currencyShortName, "Brak kodu waluty: " + currencyShortName);
    }

    /// <summary>
    /// Enum members for numeric office codes carry an "Item" prefix, so "1234" is looked up as
    /// "Item1234".
    /// </summary>
    internal static TKodUS USCodeItemFromCode_v2_0(string strCode)
    {
      return EnumValueFromName<TKodUS>("Item" + strCode, "Brak Urzędu Skarbowego o kodzie: " + strCode);
    }

    internal static Model.Enums.v1_0.TKodUS USCodeItemFromCode_v1_0(string strCode)
    {
      return EnumValueFromName<Model.Enums.v1_0.TKodUS>("Item" + strCode, "Brak Urzędu Skarbowego o kodzie: " + strCode);
    }

    internal static TKodKraju_v2_0 CountryCodeFromString_v2_0(string code)
    {
      return EnumValueFromName<TKodKraju_v2_0>(code, "Brak kodu kraju: " + code);
    }

    internal static Model.Enums.v1_0.TKodKraju CountryCodeFromString_v1_0(string code)
    {
      return EnumValueFromName<Model.Enums.v1_0.TKodKraju>(code, "Brak kodu kraju: " + code);
    }

    /// <summary>
    /// -1 stands for no country and yields PL without a query; a known ID whose code is empty
    /// throws, and a code with no matching member throws with the code in the message.
    /// </summary>
    internal static MSCountryCode_Type MSCountryCodeFromCountryID(int countryID)
    {
      string kod = "PL";
      if (countryID != -1)
      {
        kod = db.SqlStringQ(
          "SELECT Kod FROM dbo.Kraj WHERE IDKraju = @ID",
          new SqlParameter("@ID", countryID));
        if (kod == "")
          throw new Exception("Brak kodu kraju dla ID: " + countryID);
      }
      try
      {
        return (MSCountryCode_Type)Enum.Parse(typeof(MSCountryCode_Type), kod, true);
      }
      catch (Exception ex)
      {
        throw new Exception("Brak kodu kraju: " + kod, ex);
      }
    }

    internal static TKodKraju_v4_0 TKodKrajuFromCountryID(int countryID)
    {
      string kod = "PL";
      if (countryID != -1)
      {
        kod = db.SqlStringQ(
          "SELECT Kod FROM dbo.Kraj WHERE IDKraju = @ID",
          new SqlParameter("@ID", countryID));
        if (kod == "")
          throw new Exception("Brak kodu kraju dla ID: " + countryID);
      }
      try
      {
        return (TKodKraju_v4_0)Enum.Parse(typeof(TKodKraju_v4_0), kod, true);
      }
      catch (Exception ex)
      {
        throw new Exception("Brak kodu kraju: " + kod, ex);
      }
    }

    internal static Model.Invoices.v4_0.TKodyKrajowUE TKodKrajuUEFromCountryID(int countryID)
    {
      string kod = "PL";
      if (countryID != -1)
      {
        kod = db.SqlStringQ(
          "SELECT Kod FROM dbo.Kraj WHERE IDKraju = @ID",
          new SqlParameter("@ID", countryID));
        if (kod == "")
          throw new Exception("Brak kodu kraju dla ID: " + countryID);
      }
      try
      {
        return (Model.Invoices.v4_0.TKodyKrajowUE)Enum.Parse(typeof(Model.Invoices.v4_0.TKodyKrajowUE), kod, true);
      }
      catch (Exception ex)
      {
        throw new Exception("Brak kodu kraju: " + kod, ex);
      }
    }

    /// <summary>
    /// Returns false instead of throwing for -1 or a missing code; Enum.IsDefined is
    /// case-sensitive, unlike the Enum.Parse calls above, so "de" would not match a member "DE".
    /// </summary>
    internal static bool IsCountryFromUE(int countryID)
    {
      if (countryID == -1)
        return false;

      string kod = db.SqlStringQ(
        "SELECT Kod FROM dbo.Kraj WHERE IDKraju = @ID",
        new SqlParameter("@ID", countryID));
      if (kod == "")
        return false;

      if (Enum.IsDefined(typeof(MSCountryCode_Type), kod))
        return true;
      return false;
    }

    /// <summary>
    /// Two decimals, halves away from zero: 2.345 gives 2.35 and -2.345 gives -2.35.
    /// </summary>
    internal static decimal Prec(decimal dec)
    {
      return Math.Round(dec, 2, MidpointRounding.AwayFromZero);
    }

    internal static bool IsJPKProperNIPFormat(string nip)
    {
      // Ten digits: a non-zero first digit, then two digits that are not both zero, then seven
      // more. The pattern is unanchored, so a longer string holding such a run also matches;
      // "1000000000" fails at "00".
      Regex re = new Regex("[1-9]((\\d[1-9])|([1-9]\\d))\\d{7}");
      return re.IsMatch(nip);
    }
  }
}
