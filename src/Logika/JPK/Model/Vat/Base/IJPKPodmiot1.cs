namespace magazyn.Logika.JPK.Model.Vat.Base
{
    /// <summary>
    /// Taxpayer section of a JPK_V7M file: holds either a natural person or another entity.
    /// </summary>
    public interface IJPKPodmiot1
    {
        object Item { get; set; }
    }
}
