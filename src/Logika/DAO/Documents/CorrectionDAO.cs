/*
 * Saves correction elements. The quantities given per delivery may not add up to more than the
 * element amount. The delivery map is then staged in a parameter table and passed by GUID to the
 * SQL script named in m_saveElementSQLFileName, and the staged rows are cleared afterwards. The
 * other overloads either build a CorrectionElement from loose values or take the element's own
 * DeliveriesMap, then follow the same path.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;




using magazyn.Logika.Model.Elements;




using magazyn.Logika.Exceptions;
using magazyn.Commons.Utils;

namespace magazyn.Logika.DAO.Documents
{
    public class CorrectionDAO : EmissionDAO
    {
        /// <summary>
        /// Protected and non-readonly, so a derived DAO can point element saves at a different
        /// script.
        /// </summary>
        protected string m_saveElementSQLFileName = "ElementuRuchuMagazynowego.SaveCorrectionElement.sql";

        public override DocumentElement CreateDocumentElement()
        {
            return new CorrectionElement();
        }

        public override int SaveElement(DocumentElement element, Dictionary<int, decimal> deliveries)
        {
            // Kontrola czy suma ilości (odpowiadających wartości parametru) poszczególnych towarów z 
            // dostaw wchodzi w ilość towaru z tego elementu
            // Jeśli nie - wyrzuca wyjątek
            if (deliveries != null)
            {
                // Sums every delivery quantity and compares it with the element amount. For
                // example, an amount of 10 with deliveries of 4 and 7 gives 11 and throws.
                // Deliveries totalling exactly 10 pass.
                decimal sumDelQty = 0;
                foreach (decimal val in deliveries.Values)
                {
                    sumDelQty += val;
                }

                if (element.Amount < sumDelQty)
                {
                    throw new Exception(T.R("Suma ilości towarów z poszczególnych dokumentów PZ jest większa od łącznej ilości towarów"));
                }
            }

            int result = -1;
            using (var conn = db.GetConnection())
            {
                string parametersGuid = null;
                try
                {
                    // Staging happens only when there are deliveries. Otherwise @ParamGUID gets
                    // whatever SqlUtils.Nullable makes of null.
                    if (deliveries != null)
                    {
                        parametersGuid = CopyParametersToDB(deliveries);
                    }

                    // The script's returned integer is handed back unchanged as the element ID or
                    // result.
                    result = db.SqlInt(m_saveElementSQLFileName,
                            new SqlParameter("@ElementID", element.ID),
                            new SqlParameter("@DocumentID", element.DocumentID),
                            new SqlParameter("@ArticleID", element.ArticleID),
                            new SqlParameter("@Amount", element.Amount),
                            new SqlParameter("@Price", element.Price),
                            new SqlParameter("@ValidityDate", element.ValidityDate.Nullable()),
                            new SqlParameter("@Series", element.Series),
                            new SqlParameter("@Comment", element.Comment),
                            new SqlParameter("@ParamGUID", SqlUtils.Nullable(parametersGuid)),
                            new SqlParameter("@UserID", Ustawienia.IdUzytkownika));
                }
                finally
                {
                    // Staged rows are cleared even when the script call throws.
                    if (deliveries != null)
                    {
                        ClearParametersTable(parametersGuid);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// UWAGA!!!! Metoda tworzy żądanie do bazy danych lub zapisuje dane w
        /// obiektach z parametrów artykułu!!!!!
        /// </summary>
        public override int SaveElement(int documentID, int elementID, int articleID, decimal amount, decimal price, string comment, Dictionary<int, decimal> deliveries)
        {
            // Passes -1 as the location.
            return SaveElement(documentID, elementID, articleID, amount, price, comment, deliveries, -1);
        }

        /// <summary>
        /// UWAGA!!!! Metoda tworzy żądanie do bazy danych lub zapisuje dane w
        /// obiektach z parametrów artykułu!!!!!
        /// </summary>
        public override int SaveElement(int documentID, int elementID, int articleID, decimal amount, decimal price, string comment, Dictionary<int, decimal> deliveries, int locationID)
        {
            // Series and validity date are not set, so the element's defaults for them are saved.
            CorrectionElement element = new CorrectionElement();
            element.Amount = amount;
            element.Price = price;
            element.DocumentID = documentID;
            element.ID = elementID;
            element.ArticleID = articleID;
            element.Comment = comment;
            element.Location = locationID;
            return SaveElement(element, deliveries);
        }

        public override int SaveElement(DocumentElement element)
        {
            if (!(element is CorrectionElement))
                ExceptionHelper.ThrowLMExceptionSoft("Document element is not a correction type.");

            CorrectionElement ele = (CorrectionElement)element;
            // Saves with the element's own DeliveriesMap, so a correction element always goes
            // through the quantity check and staging path.
            return SaveElement(element, ele.DeliveriesMap);
        }
    }
}
