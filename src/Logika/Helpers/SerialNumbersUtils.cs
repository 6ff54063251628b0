/*
 * Validates serial number strings and filters them by the delivery SerialNumbersDAO reports for
 * each.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn;
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Logika.DAO;
namespace magazyn.Logika.Helpers
{
    public class SerialNumbersUtils
    {
        public static bool Verify(string nr)
        {
            if (nr == null)
                return false;
            if (nr.Trim().Length == 0)
                return false;
            // The number must already be in the form SqlUtils.SecureString returns; null and blank
            // are rejected earlier.
            if (nr != SqlUtils.SecureString(nr))
                return false;

            return true;
        }

        static internal List<string> SubsetFromDelivery(List<string> serials, int dlvID, int itemID, DateTime docDate)
        {
            List<string> res = new List<string>();
            foreach (string sn in serials)
            {
                // One lookup per serial; a serial is kept only if its delivery for this item as of
                // docDate has Id dlvID.
                int realID = SerialNumbersDAO.Instance.GetDelivery(sn, itemID, docDate).Id;
                if (realID == dlvID)
                    res.Add(sn);
            }
            return res;
        }
    }
}
