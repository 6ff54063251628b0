/*
 * Handles rental documents and rental returns, adding lines from a list of serial numbers. Serials
 * are grouped by the item they belong to in the source warehouse, and each item gets one line
 * whose amount is its serial count. A rental line takes its deposit and VAT from the article, and
 * its rent price from the account's rental price list or else from the article. Its deliveries
 * come from the serials. A return line maps each serial to the rental line that issued it, and its
 * net and gross prices are recalculated after it is saved.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Model.Prices;
using magazyn.MIRALIO;
using System;
using System.Collections.Generic;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Logika.Managers.Documents
{
    class RentalDocumentManager : DocumentManager
    {
        public RentalDocDAO RentDAO { get { return (RentalDocDAO)Dao; } }

        public RentalDocumentManager( RRM docType )
            : base( docType )
        {

        }
                
        /// <summary>
        /// Any DocType other than RRM.Wypozyczenie maps to the returns template.
        /// </summary>
        public override TemplateType GetTemplateType()
        {
            if (DocType == RRM.Wypozyczenie)
            {
                return TemplateType.Wypozyczenia;
            }
            else
            {
                return TemplateType.ZwrotyWypozyczen;
            }
        }

        public override void AddItemsForSerials(int docID, DateTime docDate, int srcWarehouse, int dstWarehouse, List<string> serials)
        {
            // -1 stands for the current warehouse.
            if (srcWarehouse == -1)
            {
                srcWarehouse = Magazyny.AktualnyMagazyn.Id;
            }

            // Serials are resolved to items by serial alone, which needs global uniqueness; under
            // any other setting this throws before anything is saved.
            if (Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Global)
            {
                throw new LMSerialNumbersUniquenessNotGlobalException();
            }

            Dictionary<int, List<string>> serialNumbersByItem = new Dictionary<int, List<string>>();
            foreach (string sn in serials)
            {
                // Example: serials A and B on item 5 and C on item 8 give two lines, with amounts
                // 2 and 1.
                int itemID = SerialNumbersDAO.Instance.GetItemIdForSerial( sn, srcWarehouse );
                if (!serialNumbersByItem.ContainsKey( itemID ))
                {
                    serialNumbersByItem[itemID] = new List<string>();
                }
                serialNumbersByItem[itemID].Add( sn );
            }

            foreach (var itemID in serialNumbersByItem.Keys)
            {
                // A rental needs the serials present and a return needs them absent. The check
                // runs per item, so lines for earlier items are already saved if a later item
                // fails.
                SerialNumbersDAO.Instance.VerifySerialNumbersPresence( -1, itemID, serialNumbersByItem[itemID], (DocType == RRM.Wypozyczenie ? SerialNumberStockRelation.Present : SerialNumberStockRelation.NotPresent), srcWarehouse, docDate );

                Article article = ArticlesDAO.Instance.GetArticle( itemID );
                Dictionary<int, decimal> deliveriesMap = new Dictionary<int, decimal>();


                RentalDocumentElement element = new RentalDocumentElement();
                element.Amount = serialNumbersByItem[itemID].Count;
                element.ArticleID = itemID;
                element.DocumentID = docID;

                element.RentUnit = article.RentUnitID;
                                
                if (DocType == RRM.Wypozyczenie)
                {
                    element.DepositGross = article.RentDepositGross;
                    element.DepositNet = article.RentDepositNet;
                    element.VatRateID = VatHelper.Instance.GetItemDefaultVatRateID( itemID );

                    int plId;
                    // The price list applies only when the item is on the account's list and that
                    // list is of the Rental type.
                    if (PriceListsDAO.Instance.IsOnPriceList( RentDAO.GetAccountID( docID ), itemID, out plId ) && PriceListsDAO.Instance.GetPriceListType( plId ) == PriceListTypes.Rental)
                    {
                        Price price = PriceListsDAO.Instance.GetPrice( plId, itemID, true );
                        element.RentPriceGross = price.Gross;
                        element.RentPriceNet = price.Net;
                    }
                    else
                    {
                        element.RentPriceGross = article.RentPriceGross;
                        element.RentPriceNet = article.RentPriceNet;
                    }

                    deliveriesMap = SerialNumbersDAO.Instance.GetDeliveriesMapForSerials( serialNumbersByItem[itemID], itemID, docDate, SerialNumbersDAO.NoDeliveryForSerialAction.Exception );
                }                
                else if (DocType == RRM.ZwrotWypozyczenia)
                {
                    foreach (string sn in serialNumbersByItem[itemID])
                    {
                        int rentalElementID = SerialNumbersDAO.Instance.GetRentalIdForRentedSN( sn, itemID );
                        if (rentalElementID == -1)
                        {
                            throw new Exception( "No delivery for serial: " + sn );
                        }
                        deliveriesMap.AddOrIncrement( rentalElementID, 1 );
                    }                
                }
                else
                {
                    throw new DocumentTypeNotSupportedException( DocType );
                }

                // Saving comes first because the return price is calculated from the saved
                // element's ID.
                element.ID = RentDAO.SaveElement( element, deliveriesMap, serialNumbersByItem[itemID] );

                if (DocType == RRM.ZwrotWypozyczenia)
                {
                    //fix the price
                    decimal price = RentDAO.CalculateRentalReturnElementPrice( element.ID, PricesModes.Netto );
                    decimal priceGross = RentDAO.CalculateRentalReturnElementPrice( element.ID, PricesModes.Brutto );

                    // The prices are written to RentalDocumentLines rows whose
                    // IDRelatedDocumentLine is the saved element; a failed update throws with
                    // db.LastError while the line stays saved.
                    if (!db.SqlNonQueryQ( "UPDATE dbo.RentalDocumentLines SET PriceNet = @PriceNet, PriceGross = @PriceGross WHERE IDRelatedDocumentLine = @ID", 
                                             new System.Data.SqlClient.SqlParameter( "@PriceNet", price ),
                                             new System.Data.SqlClient.SqlParameter( "@PriceGross", priceGross ),
                                             new System.Data.SqlClient.SqlParameter( "@ID", element.ID ) ))
                    { 
                        throw new Exception( db.LastError );
                    }
                }
            }



        }

        /// <summary>
        /// The SqlInt result goes through db.ThrowIf before it is compared with 1; any other value
        /// means false.
        /// </summary>
        internal bool ExistRentalsToBeReturned( int itemID, DateTime docDate )
        {
            return db.ThrowIf( db.SqlInt( "RentalDocuments.ExistNotReturnedRentals.sql",
                                         db.Par( "@ItemID", itemID ),
                                         db.Par( "@Date", docDate ) ) ) == 1;
        }
    }
}
