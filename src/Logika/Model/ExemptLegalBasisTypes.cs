namespace magazyn.Logika.Model
{
	/// <summary>
	/// Members carry implicit values 0 to 3, so inserting one shifts every later stored number.
	/// </summary>
	public enum ExemptLegalBasisTypes
	{
		/// <summary>
		/// Nie została podana podstawa prawna zwolnienia
		/// </summary>
		Brak,

		/// <summary>
		/// Ustawa o podatku od towarów i usług
		/// </summary>
		UstawaOVat,

		/// <summary>
		/// Dyrektywa 2006/112/WE
		/// </summary>
		Dyrektywa2006_112_WE,

		/// <summary>
		/// Inne
		/// </summary>
		Inna
	}
}
