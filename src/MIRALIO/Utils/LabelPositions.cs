namespace magazyn.MIRALIO.Utils
{
	public enum LabelPositions //where on barcode label appears
	{
		/// <summary>
		/// Values are row * 3 + column, e.g. BOTTOMCENTER = 1 * 3 + 1 = 4.
		/// </summary>
		TOPLEFT = 0,
		TOPCENTER = 1,
		TOPRIGHT = 2,
		BOTTOMLEFT = 3,
		BOTTOMCENTER = 4,
		BOTTOMRIGHT = 5
	}
}
