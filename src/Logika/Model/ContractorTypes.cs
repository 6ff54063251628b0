/*
 * Contractor kinds numbered 0 to 2, with Unknown as value 2.
 */
namespace magazyn.Logika.Model
{
	public enum ContractorTypes
	{
		LegalEntity = 0,
		NaturalEntity = 1,
		Unknown = 2
	}
}
