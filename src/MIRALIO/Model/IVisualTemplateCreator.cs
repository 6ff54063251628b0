namespace magazyn.MIRALIO.Model
{
    /// <summary>
    /// Okno projektowania szablonu wydruku.
    /// </summary>
    public interface IVisualTemplateCreator
    {
    }
}
