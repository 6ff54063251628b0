/*
 * Enumerates the 16 kinds of element a template can hold: plain and parameter text, columns
 * holding text, dates, images or numbers, frames and lines, tables, images, print date, page and
 * copy numbers, a unit summary and GS1 labels. Every member carries a LocalizedDescription
 * attribute with a Polish display label. Member names use underscores where the labels use spaces
 * or dashes.
 */
using magazyn.Commons.Attributes;

namespace magazyn.MIRALIO.Model.Items
{
    /// <summary>
    /// Typ elementu Template.
    /// </summary>
    public enum MIRALIOItemKind
    {
        /// <summary>
        /// Values are implicit and follow declaration order, starting at 0 with Tekst. Inserting a
        /// member in the middle would shift every later value, so any stored numbers would then map
        /// to a different kind.
        /// </summary>
        [LocalizedDescription("Tekst")]
        Tekst,

        [LocalizedDescription("Tekst (parametr)")]
        Tekst_Parametr,

        [LocalizedDescription("Kolumna")]
        Kolumna,

        [LocalizedDescription("Kolumna - data")]
        Kolumna_Data,

        [LocalizedDescription("Kolumna - obraz")]
        Kolumna_Obraz,

        [LocalizedDescription("Kolumna - liczba")]
        Kolumna_Zmiennoprzecinkowa,

        [LocalizedDescription("Ramka")]
        Ramka,

        [LocalizedDescription("Linia")]
        Linia,

        [LocalizedDescription("Tabela")]
        Tabela,

        [LocalizedDescription("Obraz")]
        Obraz,

        [LocalizedDescription("Data wydruku")]
        Data_Wydruku,

        [LocalizedDescription("Numer strony")]
        Numer_Strony,

        [LocalizedDescription("Podsumowanie jednostek")]
        Podsumowanie_Jednostek,

        [LocalizedDescription("Etykieta GS1")]
        Etykieta_GS1,

        [LocalizedDescription("Etykieta GS1 QR")]
        Etykieta_GS1_QR,

        [LocalizedDescription("Numer kopii")]
        Numer_Kopii
    }
}
