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
        public frmSerialNumbersRR(List<Delivery> rentals, int elementID, int articleID, DateTime docDate, int amount)
            : base(rentals, elementID, articleID, docDate)
        {
            Amount = amount;
        }

        // zwraca wypożyczone i niezwrócone numery seryjne z pozycji wypożyczenia (oraz zwracane pozycją zwrotu)
        protected override List<string> GetSerialNumbersOnStock(int rentElementID, int returnElementID)
        {
            return SerialNumbersDAO.Instance.GetRentedNotReturnedSerials(rentElementID, returnElementID);
        }

        /// <summary>
        /// Pozycja wypożyczenia, na której numer jest wypożyczony; przy jednej pozycji jest nią
        /// ta pozycja.
        /// </summary>
        protected override Delivery GetLocalDeliveryForSN(string sn, DateTime docDate)
        {
            foreach (Delivery rental in Deliveries)
            {
                if (GetSerialNumbersOnStock(rental.Id, ElementID).Contains(sn))
                    return rental;
            }
            return Deliveries.Count == 1 ? Deliveries[0] : null;
        }
    }
}
