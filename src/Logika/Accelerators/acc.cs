using magazyn.Logika.DAO;

namespace magazyn.Logika.Accelerators
{
    /// <summary>
    /// Skróty do najczęściej czytanych danych kontrahenta (ContractorDAO).
    /// </summary>
    public static class acc
    {
        /// <summary>
        /// True for a company account (Kontrahent.CzyFirma). No account (-1 or none selected)
        /// is not B2B.
        /// </summary>
        public static bool IsB2B(int accountID)
        {
            if (accountID < 0)
                return false;

            return ContractorDAO.Instance.SelectBool(ContractorDAO.Kontrahent, "CzyFirma", ContractorDAO.IDKontrahenta, accountID);
        }
    }
}
