/*
 * Holds named integer constants for error codes reported by KSeF.
 */
namespace magazyn.Logika.eFaktury.KSeF.Exceptions
{
    class KsefErrorCodes
    {
        public const int BRAK_AUTORYZACJI = 21301;
    }
}
