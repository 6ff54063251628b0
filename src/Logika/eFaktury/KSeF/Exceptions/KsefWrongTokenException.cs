/*
 * Authorization-failure exception with a fixed message asking the user to check the token's KSeF
 * environment and send permissions.
 */
namespace magazyn.Logika.eFaktury.KSeF.Exceptions
{
    class KsefWrongTokenException : KsefException
    {
        public KsefWrongTokenException() : base(T.R(@"Błąd autoryzacji. Prosze sprawdzić czy token autoryzacyjny został wygenerowany we właściwym środowisku (ksef-test.mf.gov.pl, ksef-demo.mf.gov.pl lub ksef.mf.gov.pl) oraz czy zostały nadane uprawnienia do wysyłania faktur."))
        {
        }
    }
}
