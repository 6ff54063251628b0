using magazyn.Commons.Utils;
using magazyn.Forms.SerialNumbers;
using magazyn.HintTextBoxNS;
using magazyn.HintTextBoxNS.Model;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.Logika;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace magazyn.Forms.Documents.Invoices
{
    /// <summary>
    /// Purchase invoice editor: reuses the sales invoice form, renames the sale date as purchase
    /// date, and links line edits to the goods receipt generated from this invoice.
    /// </summary>
    public class frmPurchaseInvoiceEdit : frmInvoiceEdit
    {
        #region changed accessors 
        /// <summary>
        /// The purchase date is stored in the base sell-date field, so code reading
        /// DtpSellDateValue gets the purchase date.
        /// </summary>
        protected DateTime DtpPurchaseDateValue
        {
            get
            {
                return base.DtpSellDateValue;
            }
            set
            {
                base.DtpSellDateValue = value;
            }
        }
        #endregion

        /// <param name="docType">FV/FKZ</param>
        public frmPurchaseInvoiceEdit(RRM docType)
            : this(docType, -1, true) { }

        /// <param name="docType">FV/FKZ</param>
        public frmPurchaseInvoiceEdit(RRM docType, int docID, bool isNew, bool isArchive) :
            this(docType, docID, isNew)
        {
            // Set after the chained constructor has run, so the base constructor sees the default
            // value, not this one.
            IsArchive = isArchive;
        }

        public frmPurchaseInvoiceEdit(RRM docType, int docID, bool isNew)
            : base(docType, docID, isNew)
        {
            Load += new EventHandler(frmPurchaseInvoiceEdit_Load);
            
            lblSellDate.Text = T.R("Data zakupu");
            // The value panel is shown only when the setting allows changing invoice values.
            pnlValue.Visible = Ustawienia.AllowInvoiceValueChange; // Nr 977395.
        }

        private void frmPurchaseInvoiceEdit_Load(object sender, EventArgs e)
        {
            // In permissions design mode the form is only laid out, so the icon and button hiding
            // are skipped.
            if (IsPermissionsDesignMode)
            {
                return;
            }

            this.Icon = Commons.Utils.ResourcesUtils.GetIconForDocumentType(this.DocType);
            // Na FZ jest pusty formularz do wydruków.

            // Ukrywam pole "szablon" obok drukarki i przycisk "Ustawienia".
            // Wyłączam drukowanie.
            this.btnEmail.Visible = this.btnPDF.Visible = this.btnPrint.Visible = this.btnSettings.Visible = false;
            this.lblTemplate.Visible = this.cmbTemplate.Visible = false;
        }

        /// <summary>
        /// Deliberately does not call the base, so no printout types are loaded and the print
        /// controls stay hidden.
        /// </summary>
        protected override void LoadPrintoutTypes()
        {
            // Wyłączam drukowanie.
            this.btnSettings.Visible = this.lblPrintout.Visible = this.cmbPrintoutType.Visible = false;
        }

        /// <summary>
        /// Only suppliers are offered; when suppliers are not used as contractors, the whole
        /// account panel is hidden.
        /// </summary>
        protected override void LoadContractors()
        {
            //Standardowe ustawienie
            if (Ustawienia.KontrahenciDostawcy)
            {
                lormenexAccount.SearchAlgorithm = LORMENEXSearchAlgorithms.OnlyLike;
                // The current account is passed as @SelectedAccountID so it can still be shown
                // even if it would not match the other filters.
                lormenexAccount.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
                    new SqlParameter("@Odbiorcy", false),
                    new SqlParameter("@Dostawcy", Ustawienia.KontrahenciDostawcy),
                    new SqlParameter("@Pracownicy", false),
                    new SqlParameter("@SelectedAccountID", InvDao.GetAccountID(DocID)),
                    new SqlParameter("@Lang", T.Language));
            }
            else
            {
                pnlAccount.Visible = false;
            }
        }
        #region zmiana ceny w liniach fv
        /// <summary>
        /// Menu is rebuilt from scratch each time, so repeated calls never duplicate items.
        /// </summary>
        protected override void LoadGenerateButton()
        {
            this.ctxMenuGenerate.Items.Clear();
            if (this.DocType == RRM.FakturaZakupowa)
            {
                // Receipt options need both the "Dodaj PZ" permission and an active warehouse
                // module; the correction option is offered regardless.
                if (Logika.DAO.PermissionsDAO.Instance.IsOperationAllowed("Dodaj PZ", Ustawienia.IdUzytkownika) && Logika.Modules.ModuleManager.IsActive(Logika.Modules.ModuleCodes.Warehouse))
                {
                    this.AddGenerateMenuItem(ctxMenuGenerate, RRM.Dostawa, this.ctxGeneratePZ_Click);
                    this.AddGenerateMenuItem(ctxMenuGenerate, RRM.Dostawa, this.ctxGeneratePZ_NotGeneratedItems_Click, true, T.R("tylko dla brakujących towarów"));
                    this.AddGenerateMenuItem(ctxMenuGenerate, RRM.Dostawa, this.ctxGeneratePZ_SelectedItems_Click, true, T.R("tylko dla zaznaczonych towarów"));

                }
                this.AddGenerateMenuItem(ctxMenuGenerate, RRM.KorektaFakturyZakupowej, this.ctxGenerateFKZ_Click);
            }
            this.pbtnGenerate.PrepareButton();
        }
        #region zmiana ceny                                                                                   
        /// <summary>
        /// Creates a receipt from invoice lines whose article already appears on a linked receipt,
        /// each with that receipt's quantity; with no linked receipt the whole invoice is used.
        /// </summary>
        private void ctxGeneratePZ_NotGeneratedItems_Click(object sender, EventArgs e)
        {
            // Every generate action saves first so the server sees current lines; it stops if
            // saving fails or is cancelled.
            if (!this.SaveData(true, false))
                return;

            /***********************************************************
            * Sprawdzam, czy nie powiązano już dokumentu PZ.
            * Jeżeli tak, to szukam tych pozycji w powiązanym dokumencie PZ,
            * jeżeli ilość w PZ jest mniejsza, niż ilość w FV, to tworzę tylko brakujące
            * pozycje na nowym dokumencie PZ.
            ***********************************************************/

            RRM dt = RRM.Dostawa;
            // The menu item's Tag can override the document type searched for linked receipts.
            if (sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Tag is RRM)
                dt = (RRM)((ToolStripMenuItem)sender).Tag;

            // Keyed by invoice line ID; a duplicate key here would throw, but each line is removed
            // from the list once matched, so it cannot be added twice.
            Dictionary<int /* element ID */, decimal> mapElementIdToAmount = new Dictionary<int, decimal>();

            // Pobieram wszystkie pozycje z bieżacej faktury, ponieważ mogę usuwać niektóre pozycje
            // w trakcie przeszukiwania dokumentu PZ.
            List<InvoiceElement> elements = InvDao.GetInvoiceElements(this.DocID);

            // Pobieram wszystkie powiązane dokumenty.
            List<DocumentID> relatedPZs = InvDao.FindRelatedDocuments(this.DocumentID, dt);
            // With no linked receipt there is nothing to subtract, so the full receipt is
            // generated.
            if (relatedPZs.Count == 0)
            {
                // Brak powiązanych dokumentów z PZS, wygeneruj cały dokument.
                GeneratePZ();
                return;
            }
            else
            {
                // Znaleziono dokumenty PZ.
                // Pobieram listę ID dokumentów PZ.
                string arrPZIDs = "";
                // Builds "12,15," then trims the trailing comma to "12,15" for the IN list spliced
                // into the query text.
                foreach (DocumentID pzID in relatedPZs) arrPZIDs += pzID.ID + ",";
                arrPZIDs = arrPZIDs.Trim(',');

                // Pobieram WSZYSTKIE pozycje na dokumentach PZ i czyszczę wiersze tych pozycji,
                // które znajdują się na FZ. Pozostają mi do wygenerowania tylko te pozycje,
                // które nie znalazły się na żadnym dokumencie PZ.
                string query = db.R("Invoices.NotGeneratedInvoiceItems.sql")
                    .Replace("@PZIDS", arrPZIDs);


                /***************************************************
                    * Sprawdzam pozycje, które są na powiązanych dokumentach PZ.
                    ***************************************************/
                using (dbReader pzpositions = new dbReader(dbReaderTypes.Query,
                   query,
                   new SqlParameter("@InvoiceID", DocID)))
                {
                    while (pzpositions.Read())
                    {
                        int idItem = pzpositions.ColumnInt("IDItem");
                        decimal pzAmount = pzpositions.ColumnDec("Quantity");

                        foreach (InvoiceElement fvElement in elements)
                        {
                            if (fvElement.ArticleID == idItem)
                            {
                                // Wiersze na dokumencie FV z wierszami na dokumentach PZ.
                                // Przy tworzeniu nowego dokumentu PZ, te pozycje zostaną pominięte.
                                mapElementIdToAmount.Add(fvElement.ID, pzAmount);
                                // Removing while iterating is safe only because the loop breaks
                                // right after, so each receipt row consumes at most one invoice
                                // line.
                                elements.Remove(fvElement);
                                break;
                            }
                        }
                    }
                }

                /// Jeżeli znaleziono brakujące pozycje, utwórz dokument PZ.
                if (mapElementIdToAmount.Count > 0)
                {
                    GeneratePZ(mapElementIdToAmount);
                }
                else
                {
                    // Reached when no receipt row matched any invoice article, so no receipt is
                    // created.
                    MsgBox.ShowInfo("Nie znaleziono brakujących towarów.");
                }
            }
        }

        /// <summary>
        /// Receipt for the rows selected in the grid, each with its full invoice quantity.
        /// </summary>
        private void ctxGeneratePZ_SelectedItems_Click(object sender, EventArgs e)
        {
            if (!this.SaveData(true, false))
            {
                return;
            }
       
            List<int> selIdList = dgElements.GetSelectedRowsIDsInt();
            Dictionary<int /* element ID*/, decimal> mapElementIdToAmount = new Dictionary<int, decimal>();

            foreach (int selID in selIdList)
            {
                InvoiceElement element = (InvoiceElement)InvDao.GetElement(selID);
                mapElementIdToAmount.Add(selID, element.Amount);
            }

            /// Jeżeli znaleziono brakujące pozycje, utwórz dokument PZ.
            if (mapElementIdToAmount.Count > 0)
            {
                GeneratePZ(mapElementIdToAmount);
            }
        }

        /// <summary>
        /// Full receipt, unless one is already linked; then the user is offered to open the
        /// existing one instead.
        /// </summary>
        private void ctxGeneratePZ_Click(object sender, EventArgs e)
        {
            if (!this.SaveData(true, false))
            {
                return;
            }
        
            IDocumentDAO myDocumentDAO = DocumentDAOFactory.CreateDAO(RRM.Dostawa);
        
            /// Sprawdzam, czy bieżący dokument nie ma powiązania z dokumentem PZ.
            int relatedPzDocId = this.InvDao.FindRelatedDocument(this.DocID, this.DocType, RRM.Dostawa);
            if (relatedPzDocId == -1)
            {
                // Brak powiązanego dokumentu.
                this.GeneratePZ();
            }
            else
            {
                if (MsgBox.ShowQuestion(
                        "Powiązany dokument @1 już istnieje. Czy chcesz go otworzyć?",
                        myDocumentDAO.GetNumber(relatedPzDocId))
                    == DialogResult.Yes)
                {
                    Program.g_FormaGlowna.OtworzDokument(
                        relatedPzDocId, RRM.Dostawa, default(frmMain.OpenDocumentFlags));
                }
            }
        }
        
        /// <summary>
        /// Null means every invoice line at its full quantity.
        /// </summary>
        private void GeneratePZ()
        {
            this.GeneratePZ(null);
        }

        /// <summary>
        /// The map is line ID to quantity; null means all lines. Serial numbers are collected
        /// first, and cancelling that dialog creates nothing.
        /// </summary>
        private void GeneratePZ(Dictionary<int /* element ID*/, decimal> mapElementIdToAmount)
        {
            try
            {
                // Mapa artykułów z serialami na potrzeby uzupełnienia serial numberów przed wystawieniem PZ.
                Dictionary<int /* artID */, decimal /* ilość */> mapArticleIdToAmount = new Dictionary<int, decimal>();

                // The original argument, possibly null, is still what gets passed to the
                // generator; this copy only drives the serial-number pass.
                Dictionary<int /* element ID*/, decimal> elementAmounts = mapElementIdToAmount;
                if (elementAmounts == null)
                {
                    // Jeżeli argument jest pusty, generuję pozycje na podstawie pozycji na
                    // oryginalnym dokumencie.
                    elementAmounts = new Dictionary<int, decimal>();

                    foreach (DocumentElement invElement in InvDao.GetElements(DocID))
                        elementAmounts.Add(invElement.ID, invElement.Amount);
                }

                /// Pobieram towary wymagające serial numberów na podstawie pozycji z faktury.
                foreach (int elementID in elementAmounts.Keys)
                {
                    /// Pobieram ID artykułu, jeżeli wymaga serialów, to dodaje do wstępnie uzupełnianych
                    /// artykułów, na podstawie których tworzyłem PZta.
                    int artID = InvDao.GetElementArticleID(elementID);
                    if (SerialNumbersDAO.Instance.RequireSerials(artID))
                    {
                        // Quantities are summed per article, so two lines of one serialised
                        // article ask for one combined count.
                        DictUtils.AddOrIncrement(mapArticleIdToAmount, artID, elementAmounts[elementID]);
                    }
                }

                /// Jeżeli jakieś artykuły wymagają serialów, pokazuję okno uzupełniania serial numberów.
                Dictionary<int /* elementID */, List<String> /* listaSerial */> mapElementIdToSerials = null;
                if (mapArticleIdToAmount.Count > 0)
                {
                    // Mam pozycje z serial numberami. Otwieram okno uzupełnienia serialów.
                    frmSerialNumbersPZ serialsForm = new frmSerialNumbersPZ(
                        RRM.Dostawa, DateTime.Now, -1, -1,
                        mapArticleIdToAmount, 1);
                    // Cancel aborts the whole generation before any receipt is written.
                    if (serialsForm.ShowDialog(this) == DialogResult.OK)
                    {
                        mapElementIdToSerials = serialsForm.SerialNumbers;
                    }
                    else
                    {
                        // Okno zostało anulowane.
                        return;
                    }
                }

                // Generuję PZ-tę
                /* Facztura->dostawa */
                int dostawaID = InvDao.GenerateWarehouseTransferFromInvoice(
                    this.DocID, RRM.Dostawa, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, mapElementIdToAmount, mapElementIdToSerials);

                // DeleteIfCancel: the new receipt is removed if the user cancels its editor.
                Program.g_FormaGlowna.OtworzDokument(dostawaID, RRM.Dostawa, frmMain.OpenDocumentFlags.DeleteIfCancel);
                // Refresh warehouse movement views so the new receipt's stock shows.
                Magazyny.OdswiezDaneRuchowMagazynowych(this, this.DocType);
            }
            catch (Exception ex)
            {
                // Any failure, including from the serial dialog, is shown here instead of
                // propagating.
                MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Opens the existing correction for this invoice, or creates one and records its ID on the
        /// invoice.
        /// </summary>
        private void ctxGenerateFKZ_Click(object sender, EventArgs e)
        {
            if (!this.SaveData(true, false))
            {
                return;
            }
       
            try
            {
                // Sprawdzam, czy istnieje już korekta utworzona na podstawie bieżącego dokumentu.
                int relatedFkzDocId = this.InvDao.FindRelatedDocument(this.DocID, this.DocType, RRM.KorektaFakturyZakupowej);
                frmMain.OpenDocumentFlags openFlags = frmMain.OpenDocumentFlags.DeleteIfCancel;
                if (relatedFkzDocId != -1)
                {
                    openFlags = default(frmMain.OpenDocumentFlags);
                    if (MsgBox.ShowQuestion("Faktura korygująca utworzona na podstawie bieżacego dokumentu już istnieje. Czy chcesz ją otworzyć?")
                        != DialogResult.Yes)
                        return;
                }
                else
                {
                    // Tworzę fakturę korekty faktury zakupowej na podstawie faktury zakupowej.
                    relatedFkzDocId = InvDao.GenerateInvoiceCorrection(this.DocID, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                    // Marks this invoice as corrected; from now on line edits are blocked and no
                    // longer synced to the receipt.
                    m_invoice.CorrectionID = relatedFkzDocId;
                }

                Program.g_FormaGlowna.OtworzDokument(
                    relatedFkzDocId, RRM.KorektaFakturyZakupowej,
                    openFlags);
            }
            catch (Logika.Exceptions.DocumentNumberDuplicateException)
            {
                // A number clash is reported as retryable, separately from other errors.
                MsgBox.ShowWarning("Nie udało się utworzyć dokumentu - wystąpił konflikt numeracji dokumentów. Proszę spróbować ponownie.");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć korekty faktury: @1", ex.Message);
            }
        }
        
        /// <summary>
        /// -1 is the new-line marker; both cases pass the current purchase date.
        /// </summary>
        protected override frmInvoiceElementEdit GetElementEditForm(int elementID)
        {
            if (elementID == -1) // Nowa pozycja.
                return new frmPurchaseInvoiceElementEdit(this.DocType, this.DocID, this.DtpSellDateValue);
            else // Edycja istniejącej
                return new frmPurchaseInvoiceElementEdit(this.DocType, this.DocID, this.DtpSellDateValue, elementID);
        }
        #endregion
        #endregion
        /// <summary>
        /// Asked only for a newly saved invoice with no linked receipt yet.
        /// </summary>
        protected override void PostSaveGenerateDocuments()
        {
            if (this.IsNew && InvDao.FindRelatedDocument(DocID, DocType, RRM.Dostawa) == -1)
            {
                // A correction's lines are what it changes (-2 takes 2 off the stock), which a PZ, of
                // quantities not below 0, can't hold: its stock moves on a stock correction (K), signed
                // as its lines, as a sales correction's does.
                if (DocType == RRM.KorektaFakturyZakupowej)
                {
                    if (MsgBox.ShowQuestion("Czy chcesz utworzyć dokument Korekta Stanu Magazynu dla tego dokumentu?") == DialogResult.Yes)
                    {
                        try
                        {
                            int corrID = InvDao.GenerateCorrFromInvCorr(RRM.Korekta, DocID, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, null);
                            Program.g_FormaGlowna.OtworzDokument(corrID, RRM.Korekta, frmMain.OpenDocumentFlags.DeleteIfCancel);
                        }
                        catch (Exception ex)
                        {
                            MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
                        }
                    }
                }
                else if (MsgBox.ShowQuestion(
                    "Czy chcesz utworzyć dokument PZ dla tego dokumentu?")
                        == DialogResult.Yes)
                {
                    this.GeneratePZ();
                }
            }
        }
        
        /// <summary>
        /// The contractor kinds allowed come from the document type's settings.
        /// </summary>
        protected override void OnAddContractor(String defaultName)
        {
            var fEdit = new frmEdytujKontrahenta(doctype.get(DocType).AccSupplier, doctype.get(DocType).AccCustomer, doctype.get(DocType).AccWorker);
            if (defaultName != null)
                fEdit.AccountName = defaultName;
            if (fEdit.ShowDialog() == DialogResult.OK)
            {
                lormenexAccount.SelectedID = fEdit.AccountID;
            }
        }
        
        /// <summary>
        /// Number is trimmed, must be non-empty and at most 50 chars; a duplicate only warns, and
        /// the user may keep it.
        /// </summary>
        protected override bool VerifyDocumentNr()
        {
            string docNumber = txtNumber.Text.Trim();
            // Pole nie może być puste.
            if (Str.IsEmpty(docNumber))
            {
                string error = T.R("Pole nie może być puste");
                errorProvider.SetError(txtNumber, error);
                return false;
            }

            // Sprawdzam, czy nie przekroczono dopuszczalnej długości.
            const int NUMBERS_MAX_LENGTH = 50;
            if (docNumber.Length > NUMBERS_MAX_LENGTH)
            {
                string error = string.Format(T.R("Długość numeru dokumentu nie może przekroczyć {0} znaków."), NUMBERS_MAX_LENGTH);
                errorProvider.SetError(txtNumber, error);
                return false;
            }

            // Sprawdzam, czy numer dokumentu nie pojawił się już w tabeli dokumenty.
            // Sprawdzam, tylko jeżeli zmienił się numer dokumentu.
            if (string.Compare(m_invoice.Number, docNumber) != 0 && InvDao.FindDocumentByNameExcludeID(docNumber, DocID) != -1)
            {
                if (MsgBox.ShowQuestion(
                    "Dokument o numerze @1 już istnieje. Czy na pewno chcesz zapisać fakturę z tym numerem?",
                    docNumber) == DialogResult.No)
                    return false;
            }

            return true;
        }

        #region na podstawie zmian ustawienie a pzetach
        #region zmiana ceny                                                                                   
        /// <summary>
        /// After a line is saved, optionally mirrors the change on the linked receipt; for a
        /// correction, the receipt of the corrected invoice is used.
        /// </summary>
        protected override void PostSaveElement(InvoiceElement element, PostSaveElementModes mode, int prevTopElementID)
        {
            base.PostSaveElement(element, mode, prevTopElementID);

            // Nie synchronizuję skorygowanych faktur zakupowych, ponieważ
            // wprowadzona korekta na skorygowanej fakturze, wpływa na zwiększenie
            // ilości towaru na magazynie - nie ma potrzeby modyfikować istniejącego PZ-ty.
            if (this.m_invoice.CorrectionID != -1)
                return;

            // Sprawdzam, czy istnieje PZ powiązane z tym dokumentem.
            int pzID = InvDao.FindRelatedDocument(DocID, DocType, RRM.Dostawa);
            // A correction has no receipt of its own, so the search falls back to the invoice it
            // corrects.
            if (pzID == -1 && DocType == RRM.KorektaFakturyZakupowej)
            {
                // Może ten dokument jest fakturą korekty zakupowej.
                // Pobieram ID korygowanej faktury zakupowej, podstawie której utworzono FKZ.
                // Na podstawie korygowanej FZ uzyskuję ID powiązanego PZ.
                int sourceFvID = InvDao.GetPrimaryCorrectedInvoice(DocID, DocType);
                if (sourceFvID != -1)
                    pzID = InvDao.FindRelatedDocument(sourceFvID, InvDao.GetDocumentType(sourceFvID), RRM.Dostawa);
            }

            if (pzID == -1)
                return; // Brak powiązanego PZ, przerywam metodę.

            // Pobieram numer dokumentu PZ.
            DocumentDAO pzDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            string pzNr = pzDAO.GetNumber(pzID);

            if (MsgBox.ShowQuestion(
                "Czy chcesz zaktualizować powiązany dokument @1?",
                pzNr) != DialogResult.Yes)
            {
                return;
            }

            // A null element means several lines were added at once; every line with an ID above
            // prevTopElementID is pushed to the receipt.
            if (element != null)
            {
                // Aktualizuję istniejący dokument PZ.
                UpdateRelatedPzElement(element, pzDAO, pzID, pzNr, mode);
            }
            else
            {
                // Aktualizuję PZ o pozycje faktury dodane po pozycji @MaxID.
                string qPZ = "SELECT IDInvoiceLine FROM InvoiceLines WHERE IDInvoiceLine > @MaxID AND IDInvoice = @ID";
                using (dbReader pzElements = new dbReader(dbReaderTypes.Query,
                    qPZ,
                    new SqlParameter("@MaxID", prevTopElementID),
                    new SqlParameter("@ID", this.DocID)))
                {
                    while (pzElements.Read())
                    {
                        int pzElementID = pzElements.ColumnInt("IDInvoiceLine");
                        element = (InvoiceElement)this.InvDao.GetElement(pzElementID);
                        UpdateRelatedPzElement(element, pzDAO, pzID, pzNr, mode);
                    }
                }
            }
        }

        /// <summary>
        /// A corrected purchase invoice is read-only for lines.
        /// </summary>
        protected override bool CanModifyElements()
        {
            if (!base.CanModifyElements())
                return false;

            if (this.m_invoice.CorrectionID != -1)
            {
                MsgBox.ShowWarning("Nie można modyfikować skorygowanej faktury zakupowej.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Zdarzenie DtpSellDateValue.ValueChanged.
        /// </summary>
        protected override void OnDtpSellDateValueChanged(object sender, EventArgs e)
        {
            // Blokuję zmianę daty wystawienia faktury, ponieważ chcę pracować na dacie operacji.
            // Kopiuję ją do zmiennej wystawienia.
            if (!this.m_initialized)
                return;

            // Issue date always follows the purchase date.
            this.DtpIssuedDateValue = this.DtpSellDateValue;
        }
        #endregion
        /// <summary>
        /// Applies one invoice line change to the receipt; returns false without changes when the
        /// matching row is missing or goods already issued block it.
        /// </summary>
        private bool UpdateRelatedPzElement(InvoiceElement element, DocumentDAO pzDAO, int pzID, String pzNr, PostSaveElementModes mode)
        {
            decimal invElementPrice = element.PriceNet;
            // Uses gross prices in gross mode and net otherwise, to match how receipt prices are
            // stored.
            if (Ustawienia.PricesMode == PricesModes.Brutto)
            {
                invElementPrice = element.PriceGross;
            }

            int pzElementId = -1;
            if (mode == PostSaveElementModes.Edit || mode == PostSaveElementModes.Delete)
            {
                Trace.TraceInformation(Str.FormatMessage("Szukam powiązanego wiersza na dokumencie @1 z towarem @2 w ilości @3 i cenie @4.",
                    pzID, element.ArticleID, element.Amount, invElementPrice));

                // Szukamy powiązanej pozycji w PZ-cie.
                pzElementId = pzDAO.FindElementID(pzID, element.ArticleID, element.Amount, invElementPrice);
                if (pzElementId == -1)
                {
                    Trace.TraceInformation("Nie udało się znaleźć odpowiadającego wiersza: " + db.LastError);
                    MsgBox.ShowWarning("Nie udało się znaleźć odpowiadającego wiersza na dokumencie @1.", pzNr);
                    return false;
                }
            }

            /// Pobieram ilość wydaną - jeżeli ilość wydana jest większa niż ilość na fakturze,
            /// nie akceptuję zmian.
            decimal pzEmittedQuantity = pzDAO.GetEmittedQuantity(pzElementId);

            try
            {
                if (mode == PostSaveElementModes.New)
                {

                    ImportManager.Instance.AddDocumentElement(
                        pzDAO,
                        RRM.Dostawa,
                        pzID,
                        element.ArticleID,
                        element.Amount,
                        invElementPrice,
                        element.PriceGross,
                        -1,
                        null,
                        -1,
                        db.ERROR_DATE,
                        -1,
                        null,
                        ImportContext.Empty);
                }
                else if (mode == PostSaveElementModes.Delete)
                {
                    // Any issued quantity blocks deleting the receipt row.
                    if (pzEmittedQuantity > 0)
                    {
                        MsgBox.ShowWarning("Towar z dokumentu @1 został już wydany. Korektę stanu magazynu należy wprowadzić ręcznie.", pzNr);
                        return false;
                    }
                    else
                    {
                        pzDAO.DeleteElement(pzElementId);
                    }
                }
                else if (mode == PostSaveElementModes.Edit) // Edycja bieżącej
                {
                    decimal pzElementAmount = pzDAO.GetElementAmount(pzElementId);
                    decimal pzElementPrice = pzDAO.GetElementPrice(pzElementId);

                    // Pobieram ceny z fv jeszcze raz, potrzebuje bieżących cen (zmiana
                    // ilości może spowodować zmianę cen na fv, a zmienna 
                    // element przechowuje poprzednie wartości).
                    element = (InvoiceElement)this.InvDao.GetElement(element.ID);
                    
                    invElementPrice = Ustawienia.PricesMode == PricesModes.Netto
                        ? element.PriceNet : element.PriceGross;

                    /// Jeżeli ilość na FZ różni się od tej na PZ-cie, muszę zweryfikować,
                    /// czy ta zmiana jest dopuszczalna. Jeżeli ilość wydana nie przekracza
                    /// ilości na FV, aktualizuję wartość w PZ-cie.
                    if (pzElementAmount != element.Amount)
                    {
                        // Lowering the quantity is allowed only down to what was already issued;
                        // for example, 10 on the receipt with 4 issued allows down to 4.
                        if (pzEmittedQuantity > element.Amount)
                        {
                            MsgBox.ShowWarning("Towar z dokumentu @1 został już wydany. Korektę stanu magazynu należy wprowadzić ręcznie.", pzNr);
                            return false;
                        }
                        else
                        {
                            pzDAO.UpdateElementAmount(pzElementId, element.Amount);
                        }
                    }
                    if (pzElementPrice != invElementPrice)
                    {
                        pzDAO.UpdateElementPrice(pzElementId, invElementPrice);
                        // Prices of issues already taken from this receipt row follow the new
                        // price.
                        pzDAO.UpdatePriceForIssues(pzElementId);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zaktualizować powiązanego dokumentu @1: @2", pzNr, ex.Message);
                return false;
            }

            return true;
        }

        protected override void OnLormenexAccountFocusLeave(HintTextBox lormenexAccount, bool supplier, bool receiver, bool worker)
        {
            // Only the supplier flag from settings is passed; receiver and worker are always
            // false.
            base.OnLormenexAccountFocusLeave(lormenexAccount, Ustawienia.KontrahenciDostawcy, false, false);
        }
        #endregion
    }
}
