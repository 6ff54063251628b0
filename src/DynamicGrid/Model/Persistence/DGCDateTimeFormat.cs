/*
 * Date display formats: date and time, short date, long date.
 */
namespace magazyn.DynamicGrid.Model.Persistence
{
    public enum DGCDateTimeFormat { DateAndTime, DateShort, DateLong }
}
