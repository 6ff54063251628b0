/*
 * Document header fields as distinct powers of two, so they combine as bits. For example,
 * Number|Date gives 6.
 */
namespace magazyn.Logika.DocumentEvents.EventArg
{
    public enum DocumentFields : int
    {
        None        =  0,
        Status      =  1,
        Number      =  2,
        Date        =  4,
        PaidDate    =  8,
        Account     = 16,
    }
}
