using System;
using System.Collections.Generic;

using magazyn.Logika.Model;
using magazyn.Logika.DAO;

namespace magazyn.Forms.SerialNumbers
{
    /// <summary>
    /// Wybór numerów seryjnych zwracanych z wypożyczenia: "dostawami" są tu pozycje wypożyczeń,
    /// a dostępne numery to numery wypożyczone na pozycji i jeszcze niezwrócone.
    /// </summary>
    public class frmSerialNumbersRR : frmSerialNumbersWZ
    {
        private List<Delivery> m_rentals;

        public frmSerialNumbersRR(List<Delivery> rentals, int elementID, int articleID, DateTime docDate, int amount)
            : base(rentals, elementID, articleID, docDate)
        {
            m_rentals = rentals;
            Amount = amount;
        }

        // zwraca wypożyczone i niezwrócone numery seryjne z pozycji wypożyczenia
        protected override List<string> GetSerialNumbersOnStock(int rentElementID, int returnElementID)
        {
            return SerialNumbersDAO.Instance.GetRentedNotReturnedSerials(rentElementID);
        }

        /// <summary>
        /// Pozycja wypożyczenia, na której numer jest wypożyczony; przy jednej pozycji jest nią
        /// ta pozycja.
        /// </summary>
        protected override Delivery GetLocalDeliveryForSN(string sn, DateTime docDate)
        {
            if (m_rentals == null)
                return null;
            foreach (Delivery rental in m_rentals)
            {
                if (GetSerialNumbersOnStock(rental.Id, ElementID).Contains(sn))
                    return rental;
            }
            return m_rentals.Count == 1 ? m_rentals[0] : null;
        }
    }
}
