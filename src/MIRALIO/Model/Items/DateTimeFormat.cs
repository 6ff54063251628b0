using magazyn.Commons.Attributes;

namespace magazyn.MIRALIO.Model.Items
{
	/// <summary>
	/// Format daty w elementach i kolumnach szablonu wydruku. Krotki (0) jest domyślny.
	/// </summary>
	public enum DateTimeFormat
	{
        /// <summary>
        /// Data krótka (ToShortDateString).
        /// </summary>
        [LocalizedDescription("Krótki")]
        Krotki = 0,
        /// <summary>
        /// Data długa (ToLongDateString).
        /// </summary>
        [LocalizedDescription("Długi")]
        Dlugi,
        /// <summary>
        /// Miesiąc słownie i rok ("MMMM yyyy").
        /// </summary>
        [LocalizedDescription("Miesiąc i rok")]
        Miesiac_Rok,
        /// <summary>
        /// Czytelny okres: data słownie (ToLongDateString) w kolumnach tabeli.
        /// </summary>
        [LocalizedDescription("Czytelny okres")]
        CzytelnyOkres
	}
}
