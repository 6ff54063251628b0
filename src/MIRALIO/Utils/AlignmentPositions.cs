/*
 * Horizontal alignment choices; CENTER is explicitly 0, so a default-initialised value means
 * centred.
 */
namespace magazyn.MIRALIO.Utils
{
	public enum AlignmentPositions
	{
		CENTER = 0,
		LEFT = 1,
		RIGHT = 2
	}
}
