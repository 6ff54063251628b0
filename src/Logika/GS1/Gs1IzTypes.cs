/*
 * GS1 application identifiers with localized descriptions. Each int value equals the code that
 * begins its description, so casting an identifier number such as 17 yields IZ_17.
 */
using magazyn.Commons.Attributes;

namespace magazyn.Logika.GS1
{
    public enum Gs1IzTypes : int
    {
        [LocalizedDescription("00 - Seryjny Numer Jednostki Wysyłkowej (SSCC)")]
        IZ_00 = 0,

        [LocalizedDescription("01 - Globalny Numer Jednostki Handlowej (GTIN)")]
        IZ_01 = 1,

        [LocalizedDescription("02 - Numer GTIN towarów zawartych w innej jednostce")]
        IZ_02 = 2,

        [LocalizedDescription("10 - Numer serii")]
        IZ_10 = 10,

        [LocalizedDescription("11 - Data produkcji")]
        IZ_11 = 11,

        [LocalizedDescription("15 - Minimalna data trwałości")]
        IZ_15 = 15,

        [LocalizedDescription("17 - Maksymalna data trwałości")]
        IZ_17 = 17,

        [LocalizedDescription("37 - Liczba jednostek handlowych")]
        IZ_37 = 37,

        /// <summary>
        /// The N suffix marks identifiers whose GS1 code carries a trailing decimal-place digit
        /// (310n, 330n). The enum value keeps only the three-digit prefix.
        /// </summary>
        [LocalizedDescription("310 - Miary handlowe - Waga netto (kg)")]
        IZ_310N = 310,

        [LocalizedDescription("330 - Miary logistyczne - Waga (kg)")]
        IZ_330N = 330,

        [LocalizedDescription("400 - Numer zamówienia")]
        IZ_400 = 400,

        /// <summary>
        /// IZ_91 is declared last, although its value of 91 falls between 37 and 310. Declaration
        /// order does not affect the values.
        /// </summary>
        [LocalizedDescription("91 - Uwagi")]
        IZ_91 = 91
        }
}
