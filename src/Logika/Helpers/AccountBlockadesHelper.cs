using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using System;

namespace magazyn.Logika.Helpers
{
    public class AccountBlockadesHelper
    {
        /// <summary>
        /// True when a blockade forbids documents of this type for the contractor: the blockade
        /// lists the type and the contractor's AccountField column holds AccountFieldValue (compared
        /// without case and surrounding spaces). msg gets the blockade's message, or null.
        /// </summary>
        public static bool IsBlocked(int accountID, RRM docType, out object msg)
        {
            msg = null;
            foreach (AccountBlockade blockade in AccountBlockadesDAO.Instance.GetBlockades())
            {
                if (String.IsNullOrEmpty(blockade.AccountField) || !blockade.ContainsType(docType))
                    continue;

                object value = ContractorDAO.Instance.GetColumnValue(accountID, "[" + blockade.AccountField + "]");
                string sValue = (value == null || value is DBNull) ? "" : value.ToString().Trim();
                if (String.Equals(sValue, (blockade.AccountFieldValue ?? "").Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    msg = blockade.Message;
                    return true;
                }
            }

            return false;
        }
    }
}
