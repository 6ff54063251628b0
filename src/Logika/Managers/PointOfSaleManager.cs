/*
 * Finds which point of sale this computer belongs to by querying the database with the machine
 * name on every access. Nothing is cached. While fiscal printouts on receipts are switched off in
 * settings, every member answers "none": -1, false or an empty name.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;
using System;
using System.Data.SqlClient;

namespace magazyn.Logika.Managers
{
    public class PointOfSaleManager
    {
        #region singleton

        private static PointOfSaleManager m_instance;

        #endregion
        public bool IsActivePointOfSale
        {
            get
            {
                if (!Ustawienia.UseFiscalPrintoutsOnReceipt)
                    return false;

                // Any ID other than -1 counts as an active point of sale.
                return this.ActivePointOfSaleID != -1;
            }
        }

        public string ActivePointOfSaleName
        {
            get
            {
                // ActivePointOfSaleID is read twice here, once through IsActivePointOfSale and
                // once for the name, so one call runs two ID queries plus the name query.
                if (!IsActivePointOfSale)
                    return "";

                return GetActivePointOfSaleName(ActivePointOfSaleID);
            }
        }

        public int ActivePointOfSaleID
        {
            get
            {
                if (!Ustawienia.UseFiscalPrintoutsOnReceipt)
                    return -1;

                Console.WriteLine(" +++++++++++     POBIERAM POS ID!!!!!!!!!!!!!!!!");
                // The connection is disposed as soon as the single scalar query returns.
                using (SqlConnection cn = db.GetConnection(false))
                    return db.SqlIntQC(cn,
                        db.R("FiscalPrinters.PointOfSaleID.sql"),
                        new SqlParameter("@ComputerName", SystemUtils.GetMachineName()));
            }
        }

        public static PointOfSaleManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new PointOfSaleManager();
                }

                return m_instance;
            }
        }

        private PointOfSaleManager()
        {
        }

        /// <summary>
        /// Looks the name up by the given ID, regardless of the fiscal printout setting.
        /// </summary>
        internal string GetActivePointOfSaleName(int pointOfSaleID)
        {
            return db.SqlString("FiscalPrinters.PointOfSaleName.sql", new SqlParameter("@ID", pointOfSaleID));
        }

        internal bool ExistDocsForPointOfSale(int id)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
