using magazyn.Commons.Attributes;

namespace magazyn.MIRALIO.Utils
{
    /// <summary>
    /// Format wypisywania daty w szablonie (data wydruku, kolumny dat).
    /// </summary>
    public enum DateTimeFormat
    {
        [LocalizedDescription("Krótki")]
        Krotki,
        [LocalizedDescription("Długi")]
        Dlugi,
        [LocalizedDescription("Miesiąc i rok")]
        Miesiac_Rok,
        [LocalizedDescription("Czytelny okres")]
        CzytelnyOkres,
        [LocalizedDescription("Data i godzina")]
        DataICzas
    }
}
