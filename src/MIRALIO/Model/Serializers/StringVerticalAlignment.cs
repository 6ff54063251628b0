using System.ComponentModel;

namespace magazyn.MIRALIO.Model.Serializers
{
    /// <summary>
    /// Wyrównanie pionowe tekstu pokazywane w siatce właściwości.
    /// </summary>
    public enum StringVerticalAlignment
    {
        [Description("Do góry")]
        Top,
        [Description("Do środka")]
        Center,
        [Description("Do dołu")]
        Bottom
    }
}
