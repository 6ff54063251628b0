/*
 * Enumerates the kinds and directions of drawn relations, both numbered from zero.
 */
namespace magazyn.Controls
{
    public enum DRTypes
    {
        PZWZRelation = 0,
        FlowRelation,
        InventoryRelation
    }
    public enum DRDirection
    {
        Forward = 0,
        Backward
    }
}
