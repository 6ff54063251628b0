/*
 * Imports the invoices of a parsed JPK_FA file into the current warehouse in three passes, all run
 * by DoImport. The first pass creates one document header per invoice through CreateInvoice,
 * asking the user before reusing a number that already exists. The second pass adds each file line
 * to its header through AddInvoiceLine, which finds or creates the unit, the article and the VAT
 * rate. Correction invoices get no lines in that pass: CreateInvoice records them, with the number
 * of the invoice they correct, in a map that the third pass reads. That pass links each correction
 * to its source, copies the source's elements and rewrites them from the correction's lines,
 * deleting the correction when a step fails or its gross difference does not match the file. The
 * virtual accessors read the version-1.0 model and can be overridden for another schema version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Commons.Utils;

using magazyn.Logika.JPK.Model.Interfaces;

using magazyn.Logika.Model;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Exceptions;
using System.Diagnostics;
using magazyn.Logika.DataImport;

namespace magazyn.Logika.JPK.Import
{
    public class JpkFaImporter
    {
        #region Fields
        /// <summary>
        /// The parsed file. The accessor methods cast it to the model of their version, so its type
        /// must match the importer class in use.
        /// </summary>
        protected IJPK m_jpk;
        /// <summary>
        /// Only its cursor is used: set to wait while an invoice is processed, and back to default
        /// before each question or message.
        /// </summary>
        private Form m_parentForm;

        /// <summary>
        /// Maps the ID of each created correction document to the number of the invoice it
        /// corrects. CreateInvoice fills it, the third pass of DoImport reads it, and DoImport
        /// clears it at its start.
        /// </summary>
        private Dictionary<int, string> m_mapCorrectedInvoices = new Dictionary<int, string>();

        /// <summary>
        /// Covers the DAO used by DoImport's lookups, links and deletes. AddInvoiceLine and
        /// CreateInvoice create their own DAO instances instead.
        /// </summary>
        protected InvoiceDAO InvDAO
        {
            set { m_invoiceDAO = value; }
            get { return m_invoiceDAO; }
        }
        private InvoiceDAO m_invoiceDAO = new InvoiceDAO();

        /// <summary>
        /// When false, CreateInvoice negates the document type. The value, with its negation, is
        /// also passed as the first two flags when a new contractor is created.
        /// </summary>
        private bool m_importAsSellRecord = true;
        public bool ImportAsSellRecord
        {
            set { m_importAsSellRecord = value; }
            get  { return m_importAsSellRecord;  }
        }
        #endregion

        #region Constructors
        public JpkFaImporter(IJPK jpk, Form parentForm)
        {
            m_jpk = jpk;
            m_parentForm = parentForm;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns the number of created documents minus the corrections deleted in the third pass.
        /// Through invList it returns the IDs of all created documents, including deleted ones.
        /// Example: 5 headers are created and one correction has no source, so it returns 4 while
        /// invList holds 5 IDs.
        /// </summary>
        public int DoImport(out List<int> invList)
        {
            m_mapCorrectedInvoices.Clear();
            invList = new List<int>();
            // Maps each invoice number in the file to its created document ID, or to -1 when the
            // header was skipped or failed. It routes the lines to their headers and detects
            // numbers repeated in the file.
            Dictionary<string, int> mapJpkFakturaNr_LmInvID = new Dictionary<string, int>();
            // Maps each document ID to the P_15 amount from the file, which is later compared with
            // a correction's computed gross difference.
            Dictionary<int, decimal> mapDocIDSum = new Dictionary<int, decimal>();

            foreach (var faktura in GetIJPKFakturaCollection())
            {
                try
                {
                    m_parentForm.Cursor = Cursors.WaitCursor;

                    // The existing-number check only searches documents of the same kind:
                    // corrections are checked against corrections, and other invoices against the
                    // regular and both advance types.
                    RRM[] docTypes;
                    if(IsCorrectionInvoice(faktura))
                    {
                        docTypes = new RRM[] { RRM.KorektaFaktury };
                    }
                    else
                    {
                        docTypes = new RRM[] { RRM.Faktura, RRM.FakturaZaliczkowa, RRM.FakturaZaliczkowaKoncowa };
                    }

                    // A result of -1 means no document with this number exists in the current
                    // warehouse.
                    int exisInvID = m_invoiceDAO.FindDocumentByNameAndType(faktura.P_2A, Magazyny.AktualnyMagazyn.Id, docTypes);
                    if (exisInvID != -1)
                    {
                        m_parentForm.Cursor = Cursors.Default;
                        if (MsgBox.ShowQuestion("Faktura o numerze @1 już istnieje. Czy chcesz dodać dokument o tym samym numerze z pliku XML?", faktura.P_2A) == DialogResult.No)
                        {
                            // Declining maps the number to -1, so its lines are skipped rather
                            // than reported as lines with no header. An existing mapping is kept.
                            if (!mapJpkFakturaNr_LmInvID.ContainsKey(faktura.P_2A))
                                mapJpkFakturaNr_LmInvID[faktura.P_2A] = -1;
                            continue;
                        }
                    }

                    // A number already seen in this file, whether created or skipped, counts as a
                    // duplicate. The throw lands in the catch below, which keeps the earlier
                    // mapping.
                    if(mapJpkFakturaNr_LmInvID.ContainsKey(faktura.P_2A))
                    {
                        throw new LMLogicException(Str.FormatMessage(T.R("Duplikat faktury @1 w pliku JPK."), faktura.P_2A));
                    }

                    // If this throws, for example for an advance invoice or when a contractor
                    // cannot be created, nothing is added to the maps here; the catch then maps
                    // the number to -1.
                    int invID = CreateInvoice(faktura);

                    mapJpkFakturaNr_LmInvID.Add(faktura.P_2A, invID);
                    invList.Add(invID);

                    // Stored for every created invoice, but only corrections read it in the third
                    // pass.
                    mapDocIDSum[invID] = faktura.P_15;
                }
                catch (Exception ex)
                {
                    // Records the failure so the line loop skips this invoice's lines. On a
                    // duplicate number the earlier invoice keeps its ID, so its lines are still
                    // added.
                    if (!mapJpkFakturaNr_LmInvID.ContainsKey(faktura.P_2A))
                        mapJpkFakturaNr_LmInvID[faktura.P_2A] = -1;
                    m_parentForm.Cursor = Cursors.Default;
                    MsgBox.ShowError(ex, "Błąd podczas importowania faktury @1: @2", faktura.P_2A, ex.Message);

                    // Answering No ends only the header pass; the line pass and the correction
                    // pass still run for the documents created so far.
                    if (MsgBox.ShowQuestion("Czy kontynuować importowanie pozostałych dokumentów?") == DialogResult.No)
                    {
                        break;
                    }
                }
            }

            // Second pass: the lines are matched to their headers by number, after every header
            // has been created.
            foreach (var fakturaWiersz in GetIJPKFakturaWierszCollection())
            {
                try
                {
                    // Lines refer to their header by number (P_2B); a header skipped by the
                    // user at the "already exists" question is mapped to -1, so its lines are skipped.
                    if (!mapJpkFakturaNr_LmInvID.ContainsKey(fakturaWiersz.P_2B))
                    {
                        throw new LMLogicException(Str.FormatMessage(T.R("Brak danych nagłówka faktury @1 w pliku JPK."), fakturaWiersz.P_2B));
                    }

                    // A value of -1 marks a header that was declined or failed, so its lines are
                    // dropped silently.
                    int slsInvID = mapJpkFakturaNr_LmInvID[fakturaWiersz.P_2B];
                    if (slsInvID == -1)
                        continue;

                    // Correction lines are not added as elements here. The third pass builds a
                    // correction's elements from its source invoice and the file's lines instead.
                    var lmInvoiceRRM = m_invoiceDAO.GetDocumentType(slsInvID); 
                    if (lmInvoiceRRM == RRM.KorektaFaktury)
                        continue;
                    AddInvoiceLine(mapJpkFakturaNr_LmInvID[fakturaWiersz.P_2B], fakturaWiersz);
                }
                catch (Exception ex)
                {
                    m_parentForm.Cursor = Cursors.Default;
                    MsgBox.ShowError(ex, "Błąd podczas importowania faktury @1: @2", fakturaWiersz.P_2B, ex.Message);

                    if (MsgBox.ShowQuestion("Czy kontynuować importowanie pozostałych dokumentów?") == DialogResult.No)
                    {
                        break;
                    }
                }
            }

            m_parentForm.Cursor = Cursors.Default;

            int nRemoved = 0;
            // Third pass: the source invoice of each correction is looked for first among the
            // documents created in this import, then in the database among the regular and advance
            // types.
            foreach (int corrInvID in m_mapCorrectedInvoices.Keys)
            {
                string srcInvoiceNr = m_mapCorrectedInvoices[corrInvID];

                // The correction's own ID is passed so that it is excluded from the search in
                // invList.
                int  srcInvID = FindSrcInvoice(srcInvoiceNr, corrInvID, invList);

                if (srcInvID == -1)
                    srcInvID = m_invoiceDAO.FindDocumentByNameAndType(srcInvoiceNr, Magazyny.AktualnyMagazyn.Id, new RRM[] { RRM.Faktura, RRM.FakturaZaliczkowa, RRM.FakturaZaliczkowaKoncowa });

                // With no source found, the correction is deleted and counted in the returned
                // total as removed.
                if (srcInvID == -1)
                {
                    MsgBox.ShowWarning("Nie udało się powiązać faktury korygującej @1 z fakturą źródłową @2 - brak faktury źródłowej w bazie danych. Faktura @1 nie zostanie utworzona.", m_invoiceDAO.GetNumber(corrInvID), srcInvoiceNr);
                    
                    m_invoiceDAO.DeleteDocument(corrInvID);
                    ++nRemoved;
                }
                else 
                {
                    // Create relation between documenets
                    m_invoiceDAO.CreateRelation(corrInvID, m_invoiceDAO.GetDocumentType(corrInvID), srcInvID, m_invoiceDAO.GetDocumentType(srcInvID));

                    // Stores the correction's ID on the source invoice's row.
                    string query = "UPDATE Invoices SET IDCorrection = @DocumentID WHERE IDInvoice = @SrcInvoiceID";
                    if (!db.SqlNonQueryQ(query, 
                        new SqlParameter("@DocumentID", corrInvID), 
                        new SqlParameter("@SrcInvoiceID", srcInvID)))
                    {
                        MsgBox.ShowError("Wystąpił błąd podczas tworzenia powiązania faktury korygującej @1. Faktura @1 nie zostanie utworzona: @2", m_invoiceDAO.GetNumber(corrInvID), db.LastError);

                        m_invoiceDAO.DeleteDocument(corrInvID);
                        ++nRemoved;
                    }

                    // Copies the source elements into the correction and rewrites them from the
                    // file's lines. A false result means an element update failed, and the
                    // correction is deleted.
                    if(!AddInvoiceCorrectionElements(corrInvID, srcInvID))
                    {
                        m_invoiceDAO.DeleteDocument(corrInvID);
                        ++nRemoved;
                    }

                    if (!mapDocIDSum.ContainsKey(corrInvID))
                    {
                        ExceptionHelper.ThrowLMExceptionSoft("Brak wartości w JPK dla faktury: " + m_invoiceDAO.GetNumber(corrInvID));
                    }
                    // The tolerance is 0.02. Example: P_15 of -24.60 with a computed difference of
                    // -24.61 keeps the correction, while -24.65 deletes it, because the matched
                    // lines did not reproduce the total in the file.
                    if(Math.Abs(mapDocIDSum[corrInvID] - m_invoiceDAO.GetGrossValue(corrInvID, InvoiceValueTypes.Diff)) > 0.02M)
                    {
                        MsgBox.ShowWarning("Ze względu na brak powiązań między wierszami korygowanej faktury @1 a fakturą korygującą @2 dokument @2 nie zostanie utworzony. Dokument faktury korygującej @2 należy wprowadzić ręcznie po zakończeniu importu.",
                            m_invoiceDAO.GetNumber(srcInvID), m_invoiceDAO.GetNumber(corrInvID));
                        
                        m_invoiceDAO.DeleteDocument(corrInvID);
                        ++nRemoved;
                    }
                }
            }
                           
            return invList.Count - nRemoved;
        }

        /// <summary>
        /// Starts the correction as a copy of every source element. Then, for each file line whose
        /// P_2B equals the correction's number (ignoring case), it updates one copied element in
        /// place. A line matches an element with the same article name and unit. A first pass also
        /// requires the same net unit price, and a fallback pass drops that requirement. Elements
        /// whose rounded gross value already equals the line's P_11A are not matched, each element
        /// is updated at most once, and lines that match nothing are ignored.
        /// </summary>
        private bool AddInvoiceCorrectionElements(int corrID, int srcID)
        {
            foreach (var srcEl in m_invoiceDAO.GetInvoiceElements(srcID))
            {
                // The source amounts, prices, VAT rate and comment are copied unchanged; the
                // trailing arguments match the ones AddInvoiceLine passes.
                ImportManager.Instance.AddDocumentElement(m_invoiceDAO, m_invoiceDAO.GetDocumentType(corrID), corrID, srcEl.ArticleID,
                    srcEl.Amount, srcEl.PriceNet, srcEl.PriceGross, srcEl.VatRateID, srcEl.Comment, -1, db.ERROR_DATE, -1, "", ImportContext.Empty);
            }

            var corrNumber = m_invoiceDAO.GetNumber(corrID);
            var corrFactures = GetIJPKFakturaWierszCollection().Where(x => string.Compare(x.P_2B, corrNumber, true) == 0);
            // Read after the copy, so the loops below work with the correction's own element IDs.
            // The values are not reread after updates.
            var corrElements = m_invoiceDAO.GetInvoiceElements(corrID);
            // Holds the IDs already rewritten, so that two file lines never update the same
            // element.
            var updatedElements = new List<int>();

            foreach (var corrEl in corrFactures)
            {
                // Set when the strict pass, which includes the price, has updated an element, so
                // the fallback pass is skipped for this line.
                bool supremeMatch = false;

                foreach (var updEl in corrElements)
                {
                    if (
                        string.Compare(corrEl.P_7 /* nazwa towaru */, ArticlesDAO.Instance.GetArticleName(updEl.ArticleID), true) == 0 &&
                        string.Compare(corrEl.P_8A /* jm */, ArticlesDAO.Instance.GetArticleUnit(updEl.ArticleID), true) == 0 &&
                        corrEl.P_9A /* cena jednostkowa netto */ == updEl.PriceNet &&
                        !updatedElements.Contains(updEl.ID) &&
                        !TheSameGrossValue(updEl, corrEl))
                    {
                        // A failed update aborts the whole correction. Earlier updates stay in
                        // place until DoImport deletes the document.
                        if (!CorrectInvoiceElement(updEl, corrEl))
                            return false;

                        updatedElements.Add(updEl.ID);

                        supremeMatch = true;

                        break;
                    }
                }

                // Fallback pass: the same match by name and unit, but without the price condition.
                if (!supremeMatch)
                    foreach (var updEl in corrElements)
                    {
                        if (
                            string.Compare(corrEl.P_7 /* nazwa towaru */, ArticlesDAO.Instance.GetArticleName(updEl.ArticleID), true) == 0 &&
                            string.Compare(corrEl.P_8A /* jm */, ArticlesDAO.Instance.GetArticleUnit(updEl.ArticleID), true) == 0
                            && !updatedElements.Contains(updEl.ID) &&
                            !TheSameGrossValue(updEl, corrEl))
                        {
                            if (!CorrectInvoiceElement(updEl, corrEl))
                                return false;

                            updatedElements.Add(updEl.ID);

                            break;
                        }
                    }
            }

            return true;
        }

        /// <summary>
        /// Compares the element's unit gross price times its amount with the line's P_11A, both
        /// rounded to 2 places. Example: 3 × 12.30 = 36.90 against a P_11A of 36.90 gives true, so
        /// that element is not a candidate for this line.
        /// </summary>
        private bool TheSameGrossValue(InvoiceElement corrEl, IJPKFakturaWiersz fakturaWiersz)
        {
            var grossValue = Math.Round(corrEl.PriceGross * corrEl.Amount , 2);
            var grossValueFromJpkFaktura = Math.Round(fakturaWiersz.P_11A, 2);

            return grossValue == grossValueFromJpkFaktura;
        }

        /// <summary>
        /// Overwrites the quantity, net and gross unit prices, discount and VAT rate of one element
        /// with the file line's values through a direct SQL update. The discount is 0 when P_10 is
        /// not specified. Returns false, after showing the error, when the update fails.
        /// </summary>
        private bool CorrectInvoiceElement(InvoiceElement corrEl, IJPKFakturaWiersz fakturaWiersz)
        {
            decimal srcAmount = fakturaWiersz.P_8B;
            decimal srcPriceNet = fakturaWiersz.P_9A;
            decimal srcPriceGross = fakturaWiersz.P_9B;

            decimal srcDiscount = 0;
            if (fakturaWiersz.P_10Specified)
            {
                srcDiscount = fakturaWiersz.P_10;
            }

            // This may create a rate or throw before the row is touched.
            int vatRateID = GetVatRateID(fakturaWiersz);

            string query = "UPDATE InvoiceLines SET [Quantity] = @Amount, PriceNet = @PriceNet, PriceGross = @PriceGross, Discount = @Discount, [IDVat] = @RateID WHERE [IDInvoiceLine] = @ID";
            if (!db.SqlNonQueryQ(query, new SqlParameter("@PriceNet", srcPriceNet),
    new SqlParameter("@PriceGross", srcPriceGross),
    new SqlParameter("@Discount", srcDiscount),
    new SqlParameter("@RateID", vatRateID),
    new SqlParameter("@ID", corrEl.ID), new SqlParameter("@Amount", srcAmount)))
            {
                MsgBox.ShowError("Błąd podczas aktualizacji elementu faktury korygującej @1. Faktura nie zostanie utworzona: @2", m_invoiceDAO.GetNumber(corrEl.DocumentID), db.LastError);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds to the correction every source element whose article has no line on the correction
        /// yet. The additions are made only after all the checks are done.
        /// </summary>
        private void UpdateInvoiceCorrection(int corrID, int srcID)
        {
            var srcElements = m_invoiceDAO.GetInvoiceElements(srcID);

            var elementsToAdd = new List<InvoiceElement>();

            foreach (var srcEl in srcElements)
            {
                // The query returns the ID of a matching line; -1 means the article is not on the
                // correction yet.
                int amount = db.SqlIntQ("SELECT IDInvoiceLine FROM InvoiceLines WHERE IDItem = @ItemID AND IDInvoice = @ID", new SqlParameter("@ID", corrID), new SqlParameter("@ItemID", srcEl.ArticleID));

                if (amount == -1)
                {
                    elementsToAdd.Add(srcEl);
                }
            }

            foreach (var el in elementsToAdd)
            {
                ImportManager.Instance.AddDocumentElement(m_invoiceDAO, m_invoiceDAO.GetDocumentType(corrID), corrID, el.ArticleID,
                    el.Amount, el.PriceNet, el.PriceGross, el.VatRateID, el.Comment, -1, db.ERROR_DATE, -1, "", ImportContext.Empty);
            }
        }

        /// <summary>
        /// Returns the first document in invList whose number equals srcInvNr (ignoring case), or
        /// -1. It skips the ID passed as srcInvID, and reads each number from the database.
        /// </summary>
        private int FindSrcInvoice(string srcInvNr, int srcInvID, List<int> invList)
        {
            foreach(var currInvID in invList)
            {
                if (currInvID == srcInvID)
                    continue;

                var currInvNr = m_invoiceDAO.GetNumber(currInvID);
                if (0 == string.Compare(srcInvNr, currInvNr, true))
                {
                    return currInvID;
                }
            }

            return -1;
        }

        /// <summary>
        /// Resolves the unit, article and VAT rate for one file line, creating any that are
        /// missing, and adds the line as an element of invoiceID. It returns the result of
        /// AddDocumentElement. The document type is read back so that the element is added under
        /// the type the document was created with, which may be negated.
        /// </summary>
        protected virtual int AddInvoiceLine(int invoiceID, IJPKFakturaWiersz fakturaWiersz)
        {
            InvoiceDAO invDAO = new InvoiceDAO();
            RRM type = invDAO.GetDocumentType(invoiceID);

            string srcItemName = fakturaWiersz.P_7;
            string srcUnitName = fakturaWiersz.P_8A;
            decimal srcAmount = fakturaWiersz.P_8B;
            decimal srcPriceNet = fakturaWiersz.P_9A;
            decimal srcPriceGross = fakturaWiersz.P_9B;

            decimal srcDiscount = 0;
            if (fakturaWiersz.P_10Specified)
            {
                srcDiscount = fakturaWiersz.P_10;
            }

            // Spaces and double quotes are stripped from both ends, so a quoted unit name and the
            // bare name resolve to the same unit.
            srcUnitName = srcUnitName.Trim(new char[] { ' ', '"' });
            int unitID = UnitOfMeasureDAO.Instance.GetUnitID(srcUnitName);
            // An unknown unit is added. A result of -1 after the add raises a soft exception that
            // carries the last database error.
            if (unitID == -1)
            {
                Trace.TraceInformation("Brak jednoski miary: " + srcUnitName + ". Dodaję do bazy...");
                unitID = UnitOfMeasureDAO.Instance.AddUnit(srcUnitName);
            }

            if (unitID == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft("Brak jednoski miary: " + srcUnitName + ". Ostatni błąd: " + db.LastError);
            }

            // Articles are looked up by name and unit in the current warehouse. A new article is
            // flagged as a service when its lower-cased name contains "usługa".
            int itemID = ArticlesDAO.Instance.FindItem(srcItemName, unitID, Magazyny.AktualnyMagazyn.Id);
            if (itemID == -1)
            {
                itemID = ArticlesDAO.Instance.AddArticle(srcItemName, "", unitID, -1);
                if (srcItemName.ToLower().Contains("usługa"))
                {
                    ArticlesDAO.Instance.SetService(itemID, true);
                }
            }

            if (itemID == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft("Nie udało się utworzyć towaru: " + srcItemName + ". Ostatni błąd: " + db.LastError);
            }

            int vatRateID = GetVatRateID(fakturaWiersz);

            return ImportManager.Instance.AddDocumentElement(invDAO, type,
                invoiceID, itemID, srcAmount, srcPriceNet, srcPriceGross, vatRateID, "", -1, db.ERROR_DATE, -1, "", ImportContext.Empty);
        }

        /// <summary>
        /// Turns the line's P_12 code into a percent or an exemption. When P_12 is absent, it
        /// derives the percent from the unit prices. It then finds the matching rate and creates
        /// one when it is missing. Unknown codes give 0. P_12 is read through the version-1.0 line
        /// type.
        /// </summary>
        protected virtual int GetVatRateID(IJPKFakturaWiersz fakturaWiersz)
        {
            int vatRateID = -1;
            decimal stawka = 0;
            bool exempt = false;

            if (fakturaWiersz.P_12Specified)
            {
                switch (((Model.Invoices.v1_0.JPKFakturaWiersz)fakturaWiersz).P_12)
                {
                    case Model.Invoices.v1_0.JPKFakturaWierszP_12.zw:
                        exempt = true;
                        break;
                    case Model.Invoices.v1_0.JPKFakturaWierszP_12.Item22:
                        stawka = 22;
                        break;
                    case Model.Invoices.v1_0.JPKFakturaWierszP_12.Item23:
                        stawka = 23;
                        break;
                    case Model.Invoices.v1_0.JPKFakturaWierszP_12.Item3:
                        stawka = 3;
                        break;
                    case Model.Invoices.v1_0.JPKFakturaWierszP_12.Item5:
                        stawka = 5;
                        break;
                    case Model.Invoices.v1_0.JPKFakturaWierszP_12.Item7:
                        stawka = 7;
                        break;
                    case Model.Invoices.v1_0.JPKFakturaWierszP_12.Item8:
                        stawka = 8;
                        break;
                    default:
                        stawka = 0;
                        break;
                }
            }
            else
            {
                decimal netto = fakturaWiersz.P_9A;
                decimal brutto = fakturaWiersz.P_9B;
                if (netto == 0)
                {
                    stawka = 0;
                }
                else
                {
                    // Without P_12 the rate is derived from the unit prices, e.g. gross 123 and
                    // net 100 give (1.23 - 1) x 100 = 23. A zero net or a negative result gives 0.
                    // Prices rounded to cents can give values such as 22.99, so the result is
                    // rounded to a whole rate.
                    stawka = Math.Round(((brutto / netto) - 1) * 100.0M);
                }

                if (stawka < 0)
                {
                    stawka = 0;
                }
            }

            // For an exemption, stawka stays 0. If no exempt rate is returned, the value lookup
            // below searches for a rate of 0.
            if (exempt)
            {
                vatRateID = VatHelper.InvInstance.GetExemptVatRateID();
            }
            else
            {
                vatRateID = VatHelper.InvInstance.FindVatRateIDByValue(stawka);
            }

            if (vatRateID == -1)
            {
                // A missing rate is created with its percent as text for both of its names.
                vatRateID = VatHelper.InvInstance.AddVatRate(stawka.ToString(), stawka.ToString(), stawka, false);
            }
            if (vatRateID == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft("Nie udało się utowrzyć stawki VAT: " + stawka.ToString());
            }

            return vatRateID;
        }

        /// <summary>
        /// Creates only the header. It resolves or creates the contractor, picks the document type,
        /// creates the document in the current warehouse for the current user, and sets the number,
        /// remarks and dates. The sale date and the payment date both take P_6 when it is
        /// specified, and otherwise the issue date P_1.
        /// </summary>
        protected virtual int CreateInvoice(IJPKFaktura faktura)
        {
            DateTime dataWystawienia = faktura.P_1;
            DateTime dataSprzedazy = dataWystawienia;
            if (faktura.P_6Specified)
            {
                dataSprzedazy = faktura.P_6;
            }
            string nrFaktury = faktura.P_2A;
            string przyczynaKorekty = faktura.PrzyczynaKorekty;
            string nazwaKontrahenta = faktura.P_3A;
            string adres = faktura.P_3B;
            string nip = faktura.P_5B;

            string kodKrajuKontrahenta = faktura.P_3C;

            decimal zaliczkaAlBlokada = 0;

            if (faktura is IJPKFakturaOld)
            {
                zaliczkaAlBlokada = ((IJPKFakturaOld)faktura).ZALZaplata;
            }
            else
            {
                decimal kwotaNaleznosci = faktura.P_15;
            }

            // Contractor matching starts by name. A name match is dropped when the file's NIP has
            // a valid format and differs from the stored one, and a NIP lookup is tried next.
            // Example: the name is found with NIP A but the file has a valid NIP B, so a lookup by
            // B follows; if that fails, a new contractor is created.
            int contractorID = ContractorDAO.Instance.FindContractorByName(nazwaKontrahenta);
            Trace.TraceInformation("Szukam kontrahenta po nazwie " + nazwaKontrahenta + ". ID: " + contractorID);

            if (contractorID != -1 && !Str.IsEmpty(nip) && ContractorsHelper.Instance.VerifyNipFormat(nip, false))
            {
                Contractor dbContractor = ContractorDAO.Instance.GetContractor(contractorID);

                if (!ContractorsHelper.Instance.CompareNIP(dbContractor.Nip, nip))
                {
                    contractorID = -1;
                }
            }

            if (contractorID == -1 && ContractorsHelper.Instance.VerifyNipFormat(nip, false))
            {
                contractorID = ContractorDAO.Instance.FindContractorByNip(nip);
                Trace.TraceInformation("Szukam kontrahenta po NIP " + nip + ". ID: " + contractorID);
            }

            if (contractorID == -1)
            {
                string kod;
                string miejscowosc;
                string ulica;
                // When the address parses, the postcode, town and street fill separate fields.
                // Otherwise the whole address goes into the street argument through Str.TrimLength
                // with a limit of 50.
                if (ContractorsHelper.Instance.ParseAddress(adres, out kod, out miejscowosc, out ulica))
                {
                    contractorID = ContractorDAO.Instance.CreateContractor(!ImportAsSellRecord, ImportAsSellRecord,
                        false, nazwaKontrahenta, miejscowosc, kod, ulica, nip, "", "Utworzono automatycznie podczas importu z JPK_FA");
                }
                else
                {
                    contractorID = ContractorDAO.Instance.CreateContractor(!ImportAsSellRecord, ImportAsSellRecord,
                        false, nazwaKontrahenta, "", "", Str.TrimLength(adres, 50), nip, "", "Utworzono automatycznie podczas importu z JPK_FA");
                }
                if (contractorID == -1)
                {
                    ExceptionHelper.ThrowLMExceptionSoft("Nie udało się utworzyć kontrahenta: " + db.LastError);
                }

                // The country is set only for a newly created contractor, and only when P_5A is
                // present.
                if (faktura.P_5ASpecified)
                {
                    ContractorDAO.Instance.SetCountryID(contractorID, GetContractorCountryCodeAsString(faktura));
                }
            }

            RRM docType = RRM.Faktura;
            // The correction check comes before the advance check, so a document is treated as
            // only one of the two.
            if (IsCorrectionInvoice(faktura))
            {
                docType = RRM.KorektaFaktury;
            }
            else if (IsAdvanceInvoice(faktura))  
            {
                docType = RRM.FakturaZaliczkowa;
            }

            // This throws after a contractor may already have been created, but before any
            // document is created.
            if (docType == RRM.FakturaZaliczkowa)
            {
                ExceptionHelper.ThrowLMExceptionSoft("Import faktur zaliczkowych nie jest obsługiwany.");
            }

            if (!ImportAsSellRecord)
            {
                // For non-sales imports the type is the negated value of the sales type, and both
                // the DAO factory and CreateDocument receive that negated value.
                docType = (RRM)(-(int)docType);
            }

            InvoiceDAO invDAO = (InvoiceDAO)DocumentDAOFactory.CreateDAO(docType);

            int invoiceID = invDAO.CreateDocument(docType,
                Magazyny.AktualnyMagazyn.Id,
                Ustawienia.IdUzytkownika);

            if (contractorID != -1)
                invDAO.SetDocumentAccount(invoiceID, contractorID);
            invDAO.SetDocumentNumber(invoiceID, nrFaktury);
            invDAO.SetDocumentRemarks(invoiceID, "Utworzono automatycznie podczas importu z JPK_FA");
            // Date of issue
            invDAO.SetIssuedDate(invoiceID, dataWystawienia);
            invDAO.SetSellDate(invoiceID, dataSprzedazy);
            // Date of payment
            invDAO.SetPaymentDate(invoiceID, dataSprzedazy);

            if (IsCorrectionInvoice(faktura))
            {
                // Corrections are only recorded here, because linking them to a source needs every
                // header in the file to exist; DoImport does that in its third pass.
                m_mapCorrectedInvoices.Add(invoiceID, faktura.NrFaKorygowanej);
            }

            return invoiceID;
        }

        /// <summary>
        /// This accessor and the four after it cast to the version-1.0 model; JpkFaImporterVer2
        /// overrides each of them.
        /// </summary>
        public virtual IJPKFaktura[] GetIJPKFakturaCollection()
        {
            return ((Model.Invoices.v1_0.JPK)m_jpk).Faktura;
        }

        protected virtual IJPKFakturaWiersz[] GetIJPKFakturaWierszCollection()
        {
            return ((Model.Invoices.v1_0.JPK)m_jpk).FakturaWiersz;
        }

        protected virtual bool IsCorrectionInvoice(IJPKFaktura faktura)
        {
            return ((Model.Invoices.v1_0.JPKFaktura)faktura).RodzajFaktury == Model.Invoices.v1_0.JPKFakturaRodzajFaktury.KOREKTA;
        }

        protected virtual bool IsAdvanceInvoice(IJPKFaktura faktura)
        {
            return ((Model.Invoices.v1_0.JPKFaktura)faktura).RodzajFaktury == Model.Invoices.v1_0.JPKFakturaRodzajFaktury.ZAL;
        }

        /// <summary>
        /// Returns the text of the P_5A enum value as produced by ToString.
        /// </summary>
        protected virtual string GetContractorCountryCodeAsString(IJPKFaktura faktura)
        {
            return ((Model.Invoices.v1_0.JPKFaktura)faktura).P_5A.ToString();
        }
        #endregion
    }
}
