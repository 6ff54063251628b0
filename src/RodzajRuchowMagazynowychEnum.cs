/*
 * Numbers each movement or document kind explicitly from 1 to 34 with no gaps, ending with Custom
 * at 34. Because every value is explicit, reordering members changes no number, and the default 0
 * names no member.
 */
using System.Windows.Forms;

namespace magazyn
{
    public enum RodzajRuchowMagazynowychEnum
    {
        Dostawa = 1,
        Sprzedaz = 2,
        ZwrotDoDostawcy = 3,
        ZwrotOdOdbiorcy = 4,
        Remanent = 5,
        Korekta = 6,
        ArkuszSpisowy = 7,
        Przecena = 8,
        PrzesuniecieMM = 9,
        RozchodWewnetrzny = 10,
        PrzychodWewnetrzny = 11,
        BilansOtwarcia = 12,
        Kompletacja = 13,
        ZamowienieDoDostawcy = 14,
        ZamowienieOdOdbiorcy = 15,
        Oferta = 16,
        Faktura = 17,
        KorektaFaktury = 18,
        Paragon = 19,
        FakturaProforma = 20,
        KasaPrzyjmie = 21,
        FakturaZaliczkowa = 22,
        FakturaZaliczkowaKoncowa = 23,
        KasaWyda = 24,
        Wypozyczenie = 25,
        ZwrotWypozyczenia = 26,
        ZmianaLokalizacji = 27,
        Rezerwacja = 28,
        BankPrzyjmie = 29,
        BankWyda = 30,
        KorektaParagonu = 31,
        KwitWagowy = 32,
        ZmianaNrSerii = 33,
        Custom = 34,

        /// <summary>
        /// These two values are the negatives of Faktura (17) and KorektaFaktury (18), so the sign
        /// alone tells each pair apart.
        /// </summary>
        FakturaZakupowa = -17,
        KorektaFakturyZakupowej = -18,
    }
}
