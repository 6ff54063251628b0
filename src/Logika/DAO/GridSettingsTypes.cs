/*
 * Grid kinds for settings: DynamicGrid is 0, DeliveriesGrid is 1.
 */
namespace magazyn.Logika.DAO
{
    public enum GridSettingsTypes { DynamicGrid, DeliveriesGrid }
}
