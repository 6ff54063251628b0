/*
 * Rental status triggers as distinct powers of two from 1 to 16, so all five combined make 31.
 */
namespace magazyn.Logika.Model.Documents
{
    /// <summary>
    /// Opcje uruchamiania statusów wypożyczeń.
    /// </summary>
    public enum RentalStatusSetUpActions
    {
        None = 0,
        Default = 1,
        FireIfRented = 2,
        FireIfPartialyReturned = 4,
        FireIfFullyReturned = 8,
        FireIfRentalClosed = 16
    }
}
