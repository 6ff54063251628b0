using magazyn.Logika.DAO;
using System;

namespace magazyn.Logika.Accelerators
{
    /// <summary>
    /// Skróty do najczęściej czytanych danych towaru (ArticlesDAO).
    /// </summary>
    public static class art
    {
        public static string Name(int articleID)
        {
            return ArticlesDAO.Instance.GetArticleName(articleID);
        }

        public static string Barcode(int articleID)
        {
            return ArticlesDAO.Instance.GetBarcode(articleID);
        }

        public static bool IsService(int articleID)
        {
            return ArticlesDAO.Instance.IsService(articleID);
        }

        public static bool IsProduct(int articleID)
        {
            return ArticlesDAO.Instance.IsProduct(articleID);
        }

        /// <summary>
        /// Numery seryjne tylko gdy są włączone w ustawieniach i zaznaczone na towarze.
        /// </summary>
        public static bool UseSN(int articleID)
        {
            return ArticlesDAO.Instance.UseSerialNumbers(articleID);
        }

        public static decimal Stock(int articleID, DateTime date)
        {
            return ArticlesDAO.Instance.OnStock(articleID, date);
        }
    }
}
