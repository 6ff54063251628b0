/*
 * Relation kinds are distinct powers of two, 0x1 to 0x10, so they combine bitwise without overlap.
 */
namespace magazyn.Logika.Model.Documents
{
	public enum DocumentRelationTypes
	{
		PZWZRelation = 0x1,
		FlowRelation = 0x2,
		InventoryRelation = 0x4,
        RentalRelation = 0x8,
        PaymentRelation = 0x10
    }
}
