/*
 * Notification kinds as distinct powers of two from 1 to 16; MinimalStock | RWEmission, for
 * example, is 3.
 */
namespace magazyn.Logika.Model.Notifications
{
    public enum NotifyTypes
    {
        None = 0,
        MinimalStock = 1,
        RWEmission = 2,
        AvailibilityMinimumReached = 4,
        AvailibilityLessAssemblyReservedMinimumReached = 8,
        MaxStockForItemGroup = 16,
    }
}
