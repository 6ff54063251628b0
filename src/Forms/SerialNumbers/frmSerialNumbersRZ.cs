/*
 * Variant of the WZ serial number form used for reservations. Serial numbers may be left empty
 * here, and an entered number is refused if it is already reserved. It reads the stock serials of
 * a delivery and the serials already stored for a reservation line, and otherwise relies on the
 * base form's checks and results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using magazyn.Logika.Model;
using magazyn.Logika.DAO;
using magazyn.Logika;

namespace magazyn.Forms.SerialNumbers
{
    public class frmSerialNumbersRZ : frmSerialNumbersWZ
    {
        public override Dictionary<int, List<string>> SerialNumbers
        {
            get
            {
                // When no numbers are entered, the result is an empty dictionary instead of the
                // base result.
                return lvDocumentSN.Items.Count == 0 ?
                    new Dictionary<int, List<string>>() :
                    base.SerialNumbers;
            }
        }

        public frmSerialNumbersRZ(List<Delivery> deliveries, int elementID, int articleID, DateTime docDate)
            : base( deliveries, elementID, articleID, docDate)
        {
        }

        public frmSerialNumbersRZ(int elementID, int articleID, DateTime docDate, decimal amount)
            : base(elementID, articleID, docDate, amount)
        {
        }

        // zwraca listę numerów seryjnych z dostawy o podanym ID elementu przyjęcia
        protected override List<string> GetSerialNumbersOnStock(int pzElementID, int wzElementID)
        {
            // Only pzElementID feeds the query, and each row's Number is added in the order the
            // reader returns it.
            List<string> list = new List<string>();

            using (dbReader reader = new dbReader("SerialNumbers.SerialsFromDelivery.sql", new System.Data.SqlClient.SqlParameter[] { db.Par("@IDElementuPZ", pzElementID) }))
            {
                while (reader.Read())
                {
                    list.Add(reader.Column("Number"));
                }
            }

            return list;
        }

        protected override List<string> GetSerialNumbers(int elementID)
        {
            // Reads the numbers already reserved on the given reservation line.
            return db.SelectStringListQ("SELECT [Number] FROM [dbo].[ReservedSerialNumbers] WHERE [IDReservationLine] = @ID", "Number",
                new System.Data.SqlClient.SqlParameter[] { db.Par("@ID", elementID) });
        }

        // sprawdza wpisane numery seryjne
        protected override bool CheckSerialNumbers()
        {
            // w przypadku rezerwacji numery seryjne nie są obowiązkowe
            if (lvDocumentSN.Items.Count == 0)
                return true;

            // Stops at the first number that is already reserved and shows it with the document
            // text that IsSerialReserved returns. The base checks run only when none of the
            // numbers is reserved.
            foreach (ListViewItem item in lvDocumentSN.Items)
            {
                string sn = item.Text;
                string message;
                if (SerialNumbersDAO.Instance.IsSerialReserved(sn, ArticleID, ElementID, out message))
                {
                    MsgBox.ShowWarning("Numer seryjny @1 jest już zarezerwowany dokumentem @2.", sn, message);
                    return false;
                }
            }
            return base.CheckSerialNumbers();
        }
    }
}
