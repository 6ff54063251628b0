namespace magazyn.MIRALIO.Utils
{
	public enum SaveTypes 
	{
		JPG = 0,
		BMP = 1,
		PNG = 2,
		GIF = 3,
		TIFF = 4,
		/// <summary>
		/// UNSPECIFIED is 5, not 0, so default(SaveTypes) is JPG.
		/// </summary>
		UNSPECIFIED = 5
	} // end of SaveTypes definition
}
