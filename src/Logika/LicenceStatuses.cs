/*
 * Licence states; None is 0, the default for an unassigned field.
 */
namespace magazyn.Logika
{
    public enum LicenceStatuses
    {
        None,
        Demo,
        Active,
        NotActive,
        Unauthorized
    }
}
