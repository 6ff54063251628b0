using System.ComponentModel;

namespace magazyn.MIRALIO.Model.Serializers
{
    /// <summary>
    /// Wyrównanie poziome tekstu pokazywane w siatce właściwości.
    /// </summary>
    public enum StringHorizontalAlignment
    {
        [Description("Do lewej")]
        Left,
        [Description("Do środka")]
        Center,
        [Description("Do prawej")]
        Right
    }
}
