/*
 * KSeF send states 0 to 3, plus Test (2^16) and Demo (2^17) as bits clear of them: Accepted | Test
 * gives 65539.
 */
namespace magazyn.Logika.Model.Documents.Invoices
{
    public enum InvoiceKsefStatuses
    {
        NotSent = 0,
        Processing = 1,
        Rejected = 2,
        Accepted = 3,
        Test = 65536,
        Demo = 131072
    }
}
