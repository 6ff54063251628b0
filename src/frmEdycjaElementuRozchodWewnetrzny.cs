using System;
using magazyn.Logika.Model.Documents;

namespace magazyn.Formy.EdycjaElementów
{
    /// <summary>
    /// Pozycja rozchodu wewnętrznego (RW) i zwrotu do dostawcy. Wydaje towar jak WZ, ale po cenie
    /// zakupu: pola ceny sprzedaży są ukryte, a wartość liczy się z dostaw i nie jest edytowalna.
    /// </summary>
    public class frmEdycjaElementuRozchodWewnetrzny : frmEdycjaElementuWZ
    {
        public frmEdycjaElementuRozchodWewnetrzny(DocumentType rodzajRuchu, int idRuchu, DateTime docDate)
            : base(rodzajRuchu, idRuchu, docDate)
        {
        }

        public frmEdycjaElementuRozchodWewnetrzny(DocumentType rodzajRuchu, int idRuchu, DateTime docDate, int idElementu)
            : base(rodzajRuchu, idRuchu, docDate, idElementu)
        {
        }

        /// <summary>
        /// Without visible prices the line is stored at the purchase cost (UstawDaneWierszaBazy).
        /// </summary>
        protected override bool CzyWidoczneCeny()
        {
            return false;
        }

        protected override bool CzyMozliwaEdycjaWartosci()
        {
            return false;
        }
    }
}
