namespace magazyn.Logika.Relations
{
	/// <summary>
	/// Implicit values 0 to 3 follow declaration order; None at 0 means disallowed by default.
	/// </summary>
	public enum DocumentRelationRules
	{
		/// <summary>
		/// Operacja nie pozwolona.
		/// </summary>
		None,
		/// <summary>
		/// Operacja dozwolona.
		/// </summary>
		Single,
		/// <summary>
		/// Operacja wielokrotna (dla tej samej pozycji)
		/// </summary>
		Multiple,
		/// <summary>
		/// Pozycje docelowe są stałe.
		/// </summary>
		Fixed
	}
}
