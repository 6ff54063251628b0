/*
 * Holds the business rules shared by all document managers. It checks a document date against a
 * block date, validates quantities and adds elements for scanned serial numbers. It also refreshes
 * a document's currency rate and recalculates prices, decides whether a price change is allowed,
 * and assembles missing products automatically. Each instance is bound to one RRM document type
 * and to an IDocumentDAO created for that type in the constructor, and most methods read these
 * instead of taking them as arguments. Virtual members let the subclasses chosen by
 * DocumentManagerFactory change supported types or amount rules, and MsgBox prompts can stop or
 * change a run on the user's answer.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using magazyn.Commons.Utils;
using magazyn.Logika.Managers;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Elements;
using magazyn.Commons.Model;

namespace magazyn.Logika.Managers.Documents
{
    public class DocumentManager
    {
        private RRM m_docType;
        /// <summary>
        /// Created from m_docType in the constructor; assigning another DAO here does not change
        /// DocType.
        /// </summary>
        private IDocumentDAO m_dao;

        public RRM DocType
        {
            get { return m_docType; }
            set { m_docType = value; }
        }

        public IDocumentDAO Dao
        {
            get { return m_dao; }
            set { m_dao = value; }
        }

        public DocumentManager(RRM docType)
        {
            m_docType = docType;
            m_dao = DocumentDAOFactory.CreateDAO(docType);
        }

        /// <summary>
        /// Throws LMLogicDateException when docDate is before the block date of this document type.
        /// Admins skip the check unless Ustawienia.BlockDocumentsForAdmins is set. The comparison
        /// is strict: with a block date on the 10th, a document dated the 9th throws and one dated
        /// the 10th passes.
        /// </summary>
        public void VerifyBlockingDocumentDate(DateTime docDate)
        {
            if (!Ustawienia.BlockDocumentsForAdmins && DAO.UserDAO.Instance.IsAdminRole(Ustawienia.CurrentUser.RoleID))
            {
                return;
            }

            // A new DAO is created from DocType here, so a DAO assigned through the Dao property
            // is not used for this lookup.
            DateTime blockingDocDate = DocumentDAOFactory.CreateDAO(DocType).GetBlockDateForDocument(DocType);
            if (blockingDocDate == db.ERROR_DATE)
            {
                return; // there is no blocking date or not defined for this document type 
            }

            if (blockingDocDate > docDate)
            {
                throw new LMLogicDateException(
                    Str.FormatMessage(T.R("Data dokumentu nie może być wcześniejsza niż @1."), blockingDocDate));
            }
        }

        /// <summary>
        /// Kompletacja gets its own template type; every other type uses Dokumenty unless a
        /// subclass overrides this.
        /// </summary>
        public virtual MIRALIO.UI.Dialogs.TemplateType GetTemplateType()
        {
            if (m_docType == RRM.Kompletacja)
            {
                return MIRALIO.UI.Dialogs.TemplateType.Kompletacja;
            }

            return MIRALIO.UI.Dialogs.TemplateType.Dokumenty;
        }

        public virtual bool IsDocumentAccepted(int docID, RRM docType)
        {
            return Dao.IsDocumentAccepted(docID, docType);
        }

        /// <summary>
        /// Passes -1 as the destination location.
        /// </summary>
        public virtual void AddItemsForSerials(int docID, DateTime docDate, int srcWarehouse, int dstWarehouse, List<string> serials)
        {
            AddItemsForSerials(docID, docDate, srcWarehouse, dstWarehouse, -1, serials);
        }

        /// <summary>
        /// Groups the serial numbers by the item they belong to, then adds one element per item
        /// through AddElementWithSerialNumbers. It throws unless VerifyAddItemsForSerialsDocType
        /// accepts DocType and serial uniqueness is set to Global.
        /// </summary>
        public virtual void AddItemsForSerials(int docID, DateTime docDate, int srcWarehouse, int dstWarehouse, int dstLocationID, List<string> serials)
        {
            if (!VerifyAddItemsForSerialsDocType())
            {
                throw new DocumentTypeNotSupportedException(DocType);
            }

            if (Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Global)
            {
                throw new LMSerialNumbersUniquenessNotGlobalException();
            }

            // Keyed by item ID so serials of one item share a row: serials A and B of item 5 and C
            // of item 7 give two rows, 5 with A and B, and 7 with C.
            var itemQtyRows = new Dictionary<int, ImportDataRow>();
            foreach (string serial in serials)
            {
                // A srcWarehouse of -1 means the current warehouse, Magazyny.AktualnyMagazyn.
                int itemID = DAO.SerialNumbersDAO.Instance.GetItemIdForSerial(serial, 
                    srcWarehouse == -1 ? Magazyny.AktualnyMagazyn.Id : srcWarehouse);
                // For an unknown serial the user is asked: No ends the call before any element is
                // added, because elements are added only in the loop below; Yes skips just that
                // serial.
                if (itemID == -1)
                {
                    if (MsgBox.ShowQuestion("Brak towaru dla numeru seryjnego @1. Czy kontynuować dodawanie pozostałych numerów?", serial) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                    else
                    {
                        continue;
                    }
                }

                if (itemQtyRows.ContainsKey(itemID))
                {
                    itemQtyRows[itemID].AddSerial(serial);
                }
                else
                {
                    itemQtyRows[itemID] = new ImportDataRow(itemID, serial);
                }
            }

            foreach (ImportDataRow dataRow in itemQtyRows.Values)
            {
                AddElementWithSerialNumbers(docID, DocType, docDate, dataRow.ArticleID, dstWarehouse, dataRow.Serials);
            }
        }

        /// <summary>
        /// By default only PrzesuniecieMM and Sprzedaz are accepted; subclasses may override this.
        /// </summary>
        protected virtual bool VerifyAddItemsForSerialsDocType()
        {
            return DocHlpr.In(DocType, RRM.PrzesuniecieMM, RRM.Sprzedaz);
        }

        /// <summary>
        /// Builds one ImportDataRow for the item and all its serials and imports it into
        /// dstWarehouse with an empty ImportContext, using the manager's DocType.
        /// </summary>
        protected virtual void AddElementWithSerialNumbers(int docID, RRM docType, DateTime date, int itemID, int dstWarehouse, List<string> serials)
        {
            var dr = new ImportDataRow(itemID, serials);
            string err = "";
            ImportManager.Instance.ImportRowWithSerials(docID, DocType, date, dstWarehouse, dr, ref err, ImportContext.Empty);
        }

        /// <summary>
        /// Rejects negative quantities, and fractional ones for items whose unit is whole-number;
        /// zero passes. For such an item 2.5 fails because Math.Floor gives 2, while 3.0 passes.
        /// elementID and docID are not read by this base version.
        /// </summary>
        public virtual void ValidateQuantity(decimal qty, int itemID, int elementID, int docID)
        {
            if (qty < 0)
            {
                throw new LMValidationException(T.R("Ilość nie może być liczbą ujemną."));
            }

            // The unit lookup runs only for fractional quantities, because && stops at the first
            // false test.
            if (qty != Math.Floor(qty) && DAO.UnitOfMeasureDAO.Instance.IsWholeNumber(DAO.ArticlesDAO.Instance.GetArticleUnitID(itemID)))
            {
                throw new LMValidationException(Str.Fmt(T.R("Dla towaru @1 ilość nie może być liczbą ułamkową."), DAO.ArticlesDAO.Instance.GetArticleName(itemID)));
            }
        }
        
        /// <summary>
        /// Sets the document's rate to the rate for the day before the document date and
        /// recalculates element prices. Returns the new rate ID when the rate changed, and -1 for
        /// the default currency or when the rate is already current.
        /// </summary>
        internal int UpdateCurrencyRateAndRecalculatePrices(int docID)
        {
            DateTime date = Dao.GetDocumentDate(docID);

            int currencyID = Dao.GetCurrencyID(docID); // waluta dokumentu
            if (currencyID == Ustawienia.DefaultCurrency.ID)
            {
                return -1; // waluta podstawowa, kurs = 1 i nie trzeba nic przeliczać
            }
            int docRateID = Dao.GetCurrencyRateID(docID); // aktualny kurs dokumentu
            // -1 means no rate for the previous day is stored yet.
            int dateRateID = DAO.CurrencyDAO.Instance.GetCurrencyRateForPreviousDay(Ustawienia.DefaultCurrency.ID, currencyID, date);
            
            if (dateRateID == -1)
            {
                // Falls back to fetching the previous day's rate through NBPproxy with a short
                // timeout, then saves it so later calls find it in the database.
                var proxy = new Helpers.NBPproxy() {RequestTimeout = Helpers.NBPproxy.RequestTimeout_3sec};
                Logika.Model.Currencies.CurrencyRate rate = proxy.GetCurrencyRate(Ustawienia.DefaultCurrency.ID, currencyID, date.AddDays(-1));
                if (rate == null)
                {
                    throw new LMLogicException(T.R("Brak kursu dla wybranych walut."));
                }
                dateRateID = DAO.CurrencyDAO.Instance.SaveCurrencyRate(rate);
            }

            // The new rate is stored on the document before element prices are recalculated with
            // that rate ID.
            if (docRateID != dateRateID)
            {
                Dao.SetCurrencyRateID(docID, dateRateID);
                Dao.RecalculateCurrencyPriceForElements(docID, dateRateID);
                return dateRateID;
            }

            return -1;
        }

        /// <summary>
        /// Returns true when blocking price changes on generated ZD documents is switched off.
        /// Otherwise the SQL script decides: the price goes in as gross or net according to
        /// PricesMode, the other parameter is DBNull, and any nonzero result allows the change.
        /// </summary>
        internal bool VerifyPriceChange(int elementID, decimal price)
        {
            if (!Ustawienia.BlockPriceChangeOnGeneratedDocsZD)
            {
                return true;
            }
            return db.SqlInt("ElementuRuchuMagazynowego.VerifyPriceChange.sql", new[]
                {
                    db.Par("@ElementID", elementID),
                    db.Par("@Limit", Ustawienia.BlockPriceChangeOnGeneratedDocsZDLimit),
                    db.Par("@PriceGross", Ustawienia.PricesMode == PricesModes.Brutto ? (object)price : DBNull.Value),
                    db.Par("@PriceNet", Ustawienia.PricesMode == PricesModes.Netto ? (object)price : DBNull.Value),
                }) != 0;
        }

        /// <summary>
        /// For each product element whose amount exceeds stock, checks the materials for the
        /// shortfall. If the user agrees, one Kompletacja document assembles all products that
        /// passed. Products that failed the materials check are shown in a warning table instead.
        /// </summary>
        internal void DoAutoAssemblyProducts(RRM docType, DateTime assemblyDate, DateTime stockDate, List<DocumentElement> documentElements)
        {
            if (documentElements.Count == 0)
            {
                return;
            }

            // The factory returns an AssemblyManager for Kompletacja, so this cast holds.
            AssemblyManager assemblyMng = (AssemblyManager)DocumentManagerFactory.CreateManager(RRM.Kompletacja);
            var productsNameAmountToAssemble = new Dictionary<int, decimal>();
            var productNamesToAssemble = new Commons.DataStructures.Set<string>();
            var productsWithInsufficientStockTable = new LMDataTable().AddStrCols(T.R("Produkt"), T.R("Brakujący materiał"), T.R("Wymagana ilość"), T.R("Ilość na stanie"), T.R("Brakująca ilość"));
            foreach (DocumentElement el in documentElements)
            {
                if (DAO.ArticlesDAO.Instance.IsProduct(el.ArticleID) == false)
                {
                    continue;
                }

                decimal onStock = ArticlesHelper.Instance.OnStockWithNoEmissions(el.ArticleID, stockDate);
                // With the base rule, an element amount of 10 and 4 on stock gives 6 to assemble.
                decimal amountToAutoAssembly = CalculateAmountToAutoAssembly(el, onStock);

                if (amountToAutoAssembly <= 0)
                {
                    continue;
                }

                // When a product appears in several elements the amounts add up, and the materials
                // check covers the running total: 6 already queued plus 4 checks 10.
                decimal amountInContainer = 0;
                if (productsNameAmountToAssemble.ContainsKey(el.ArticleID))
                {
                    amountInContainer = productsNameAmountToAssemble[el.ArticleID];
                }

                AssemblyManager.MaterialsCheckData matCheckData;
                if (assemblyMng.AreProductMaterialsOnStock(el.ArticleID, amountToAutoAssembly + amountInContainer, assemblyDate, out matCheckData) == AssemblyManager.MaterialsCheck.OK)
                {
                    productsNameAmountToAssemble[el.ArticleID] = amountToAutoAssembly + amountInContainer;
                    productNamesToAssemble.Add(DAO.ArticlesDAO.Instance.GetArticleName(el.ArticleID));
                }
                else
                {
                    productsWithInsufficientStockTable.AddRow(DAO.ArticlesDAO.Instance.GetArticleName(el.ArticleID), DAO.ArticlesDAO.Instance.GetArticleName(matCheckData.MissingMaterialID), Fmt.Qty(matCheckData.RequiredQty), Fmt.Qty(matCheckData.OnStock), Fmt.Qty(matCheckData.MissingQty));
                }
            }

            // The question is asked only when at least one product passed the check; answering No
            // creates no assembly, but the warning below is still shown.
            if (productsNameAmountToAssemble.Count > 0 && MsgBox.ShowQuestion(
                    "Brak wystarczającej ilości dla następujących produktów: @1. \n Czy utworzyć kompletację dla brakujących produktów?",
                    ListHelper.ToString(productNamesToAssemble.ToList())) == System.Windows.Forms.DialogResult.Yes)
            {
                int assemblyID = assemblyMng.AssemblyProducts(productsNameAmountToAssemble, assemblyDate);
                assemblyMng.AsmDAO.SetDocumentRemarks(assemblyID, T.R("Automatyczna kompletacja produktu."));
                MsgBox.ShowInfo("Skompletowano brakujące ilości dokumentem @1.", assemblyMng.AsmDAO.GetNumber(assemblyID));
            }

            if (productsWithInsufficientStockTable.RowCount > 0)
            {
                MsgBoxDgv.ShowWarning("Ze względu na braki stanu magazynowego surowców, brak biblioteki surowców albo surowce wymagające podania numerów seryjnych, nie udało się automatycznie skompletować następujących produktów:", productsWithInsufficientStockTable);
            }
        }

        /// <summary>
        /// The shortfall of the element amount over stock; zero or less means nothing is assembled.
        /// </summary>
        protected virtual decimal CalculateAmountToAutoAssembly(DocumentElement el, decimal onStock)
        {
            return el.Amount - onStock;
        }
    }
}
