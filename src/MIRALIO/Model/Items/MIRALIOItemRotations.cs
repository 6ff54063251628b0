/*
 * Template element rotations, each with a Polish display label. Each numeric value equals its
 * angle in degrees, so Rotate270 is 270 and None is 0.
 */
using magazyn.Commons.Attributes;

namespace magazyn.MIRALIO.Model.Items
{
	/// <summary>
	/// Rotacja elementu Template.
	/// </summary>
	public enum MIRALIOItemRotations
	{
        [LocalizedDescription("Brak")]
        None = 0,
        [LocalizedDescription("90 stopni")]
        Rotate90 = 90,
        [LocalizedDescription("180 stopni")]
        Rotate180 = 180,
        [LocalizedDescription("270 stopni")]
        Rotate270 = 270,
	}
}
