/*
 * Creates a document of the manager's type for chosen deliveries of the current warehouse. The
 * header is created and numbered first, delivery quantities are summed per article and one element
 * per article is saved with its per-delivery breakdown. Articles that require serial numbers get
 * an element with amount 0 and no breakdown. Any exception deletes the created header and is
 * rethrown.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Logika.Managers.Documents
{
    public class WarehouseTransferManager : DocumentManager
    {
        public DocumentDAO WtDao
        {
            get { return (DocumentDAO)Dao; }
        }


        public WarehouseTransferManager(RRM docType) : base(docType)
        {
        }
        /// <summary>
        /// Utworzenie dokumentu Z dla wybranych dostaw
        /// </summary>
        /// <param name="deliveriesMap">SłownikIDDostawy->Ilość</param>
        /// <returns>ID dokumentu</returns>
        public int CreateDocumentForDeliveries(Dictionary<int, decimal> deliveriesMap)
        {
            int documentID = -1;
            try
            {
                // -1 means the header could not be created, and nothing else is done.
                documentID = WtDao.CreateDocument(DocType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                if (documentID == -1)
                    return -1;

                string number = DocumentNumberManager.Instance.GenerateNumberMCA(DocType);
                WtDao.SetDocumentNumber(documentID, number);
                WtDao.GetDocumentDate(documentID);
                Dictionary<int, decimal> map = new Dictionary<int, decimal>();
                Dictionary<int, Dictionary<int, decimal>> deliveriesPerArticle = new Dictionary<int, Dictionary<int, decimal>>();
                //dodawanie elementow n/z


                foreach (int key in deliveriesMap.Keys)
                {
                    var artID = WtDao.GetElementArticleID(key);

                    // Serial-numbered articles skip the quantity sum and the delivery breakdown,
                    // so their element is saved with amount 0.
                    if (SerialNumbersDAO.Instance.RequireSerials(artID))
                    {
                        map[artID] = 0;
                        continue;
                    }

                    if (!deliveriesPerArticle.ContainsKey(artID))
                        deliveriesPerArticle[artID] = new Dictionary<int, decimal>();
                    deliveriesPerArticle[artID].Add(key, deliveriesMap[key]);

                    // Quantities are summed per article: deliveries 5 → 2 and 7 → 3 of the same
                    // article give one element of 5 with the breakdown {5: 2, 7: 3}.
                    if (map.ContainsKey(artID))
                        map[artID] += deliveriesMap[key];
                    else
                        map[artID] = deliveriesMap[key];

                }

                foreach (int artID in map.Keys)
                {
                    DocumentElement element = new DocumentElement();
                    element.Amount = map[artID];
                    element.ArticleID = artID;
                    element.DocumentID = documentID;
                    element.DocumentType = DocType;
                    element.UserID = Ustawienia.IdUzytkownika;

                    if (deliveriesPerArticle.ContainsKey(artID))
                        WtDao.SaveElement(element, deliveriesPerArticle[artID]);
                    else
                        WtDao.SaveElement(element);

                }

                return documentID;

            }
            catch
            {
                // The header is removed only when it was created, so a failure does not leave an
                // empty document behind.
                if(documentID != -1)
                    WtDao.DeleteDocument(documentID);
                throw;
            }
        }
    }
}
