/*
 * Order status triggers, each a distinct power of two from 1 to 1024, so several fit in one value
 * without overlap; FireIfFullyRealized | FireIfFVGenerated, for example, is 4 + 64 = 68.
 */
namespace magazyn.Logika.Model.Documents
{
    /// <summary>
    /// Opcje uruchamiania statusów zamówień.
    /// </summary>
    public enum OrderStatusSetUpActions
    {
        None = 0,
        Default = 1,
        FireIfPartialyRealized = 2,
        FireIfFullyRealized = 4,
        FireIfNotRealized = 8,
        FireIfPWGenerated = 16,
        FireIfRWGenerated = 32,
        FireIfFVGenerated = 64,
        FireIfOrderGeneratedFromOffer = 128,
        FireIfCanceled = 256,
        FireIfTransportNrSet = 512,
        FireIfZDGeneratedFromZO = 1024
    }
}
