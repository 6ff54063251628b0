/*
 * Validation and helper routines for a warehouse document edit form: they check serial-number
 * counts, contractor selection, document number and date before saving. They also delete new or
 * empty documents, pick default prices by document type, and block quantity cuts on elements
 * already used elsewhere. Further routines build the subqueries handed to print templates and copy
 * lines from another document through ImportManager. Most methods read DocID, DocType and form
 * controls, report problems via MsgBox or errorProvider, and return false to stop the caller.
 * VerifyDate keeps the last successfully verified date in m_lastVerifiedDocumentDate, so
 * rechecking an unchanged date skips the database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using magazyn.Commons;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms;
using magazyn.Forms.Base;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.Model.DAO;

namespace magazyn.Forms.Documents.WarehouseTransfer {
    /// <summary>
    /// Displays form for warehousetransfer document.
    /// </summary>
    public partial class frmDocumentEdit : SelvaRioWarehouseTransferDocForm {
        /// <summary>
        /// Returns true at once when serial numbers are disabled or the document holds no items
        /// that need them. Otherwise each non-zero element whose article uses serial numbers must
        /// have exactly as many serials as its absolute amount. Example: amount -3 with 2 serials
        /// recorded shows a warning and returns false at that first mismatch.
        /// </summary>
        private bool VerifySerialNumbers() {
            if (!Ustawienia.NumerySeryjne)
                return true;

            // Cheap pre-check so the element list is only loaded when at least one item needs
            // serial numbers.
            if (!this.Dao.ContainsItemsThatRequireSN(DocID))
                return true;

            foreach (DocumentElement element in this.Dao.GetElements(DocID)) {
                // Zero-amount lines are skipped, so they never need serial numbers.
                if (element.Amount != 0 && ArticlesDAO.Instance.UseSerialNumbers(element.ArticleID)) {
                    int snCount = SerialNumbersDAO.Instance.GetSerialNumbersCount( element.ID );
                    // Amount can be negative, so the absolute value is compared; -3 and 3 both
                    // require three serial numbers.
                    if( snCount != Math.Abs(element.Amount) ) {
                        MsgBox.ShowWarning( "Niewłaściwa ilość numerów seryjnych (@1) dla towaru @2.", snCount, ArticlesDAO.Instance.GetArticleName( element.ArticleID ) );
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The overload taking the contractor ID runs first; its failure ends the check. After
        /// that, the selection is required only for document types whose DAO marks the account as
        /// mandatory.
        /// </summary>
        private bool VerifyAccount() {
            if( !VerifyAccount( cmbContractor.SelectedID ) )
                return false;
            if( Dao.IsAccountMandatory( DocType ) ) {
                // int.MinValue is the "nothing selected" value. When the combo is hidden, the
                // missing selection is not reported and the method returns true.
                if( cmbContractor.Visible && cmbContractor.SelectedID == int.MinValue ) {
                    errorProvider.SetError( cmbContractor, T.R( "Proszę wybrać kontrahenta." ) );
                    MsgBox.ShowWarning( "Proszę wybrać kontrahenta." );
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes the document.
        /// </summary>
        /// <returns><see langword="true"/> if deletion succeeded, <see langword="false"/> otherwise</returns>
        private bool DeleteDocument() {
            // Passes ask = true, so deleting a document that already has elements asks the user
            // first.
            return DeleteDocument( true );
        }

        /// <summary>
        /// Deletes only unprinted documents that are new, flagged DeleteIfCancel, or have no
        /// elements. Returns false only when the user declines deleting a document with elements.
        /// Every other path returns true, including the paths where nothing is deleted: printed,
        /// permission-blocked, or an empty document the user chose to keep.
        /// </summary>
        private bool DeleteDocument( bool ask ) {
            int count = db.SqlInt("ElementuRuchuMagazynowego.LiczbaElementow.sql", new SqlParameter("@IDRuchuMagazynowego", DocID) );
            if((IsNew || this.DeleteIfCancel || count == 0) && !this.IsPrinted) {
                // Empty document: an existing document outside viewer mode needs confirmation,
                // while a new one or one in viewer mode is deleted without asking.
                if( count <= 0 ) { //if no elements
                    if( !IsNew && !ViewerMode && MsgBox.ShowQuestion( "Dokument jest pusty. Czy chcesz go usunąć?" ) != DialogResult.Yes ) {
                        return true;
                    }

                    // The lock is released before the row is deleted. DocID = -1 then marks the
                    // form as no longer bound to a stored document.
                    LocksDAO.Instance.ReleaseLock( DocType, DocID );
                    Dao.DeleteDocument( DocID );
                    DocID = -1;
                }
                else {
                    // With this setting on and no delete permission for this document type, a new
                    // document with elements is kept and true is returned.
                    if( Ustawienia.BlockDeletingNewDocsIfNoPermissions && !PermissionsDAO.Instance.IsOperationAllowed( OperationNames.GetDeleteDocumentOperationName( DocType ) ) )
                        return true;

                    // When ask is false the document and its elements are deleted without a
                    // prompt.
                    if( !ask || MsgBox.ShowQuestion( "Czy usunąć dokument wraz z dodanymi towarami?" ) == DialogResult.Yes ) {
                        LocksDAO.Instance.ReleaseLock( DocType, DocID );
                        Dao.DeleteDocument( DocID );
                        DocID = -1;
                    } else {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Quantity-dependent purchase price for the article, taken from the SQL resource; no
        /// document date is involved.
        /// </summary>
        private decimal PurchasePriceForAmount(int id, decimal ilosc) {
            return db.SqlDec( "Towar.CenaZakupuDlaIlosci.sql", new SqlParameter( "@IDTowaru", id ), new SqlParameter( "@Ilosc", ilosc ) );
        }

        private decimal SellPriceForAmount(int id, decimal ilosc) {
            // The sell price is looked up as of the document date stored in the database for
            // DocID, passed as @DataMax.
            DateTime docDate = db.SqlDate("RuchMagazynowy.Data.sql", new SqlParameter("@IDRuchuMagazynowego", DocID) );
            return db.SqlDec( "Towar.CenaSprzedazyDlaIlosci.sql", new SqlParameter( "@IDTowaru", id ),
                new SqlParameter( "@Ilosc", ilosc ), new SqlParameter( "@DataMax", docDate ) );
        }
        /// <summary>
        /// Same date lookup as the sell price, but queries the article value for the given
        /// quantity.
        /// </summary>
        private decimal ArticleValueForAmount(int id, decimal ilosc) {
            DateTime docDate = db.SqlDate( "RuchMagazynowy.Data.sql", new SqlParameter( "@IDRuchuMagazynowego", DocID ) );
            return db.SqlDec( "Towar.WartoscDlaIlosci.sql", new SqlParameter( "@IDTowaru", id ),
                new SqlParameter( "@Ilosc", ilosc ), new SqlParameter( "@DataMax", docDate ) );
        }

        /// <summary>
        /// Returns an empty string when the file does not exist. The reader is created with BOM
        /// detection on, so a byte-order mark overrides Encoding.Default.
        /// </summary>
        private string ReadLogFile(string logFile) {
            string ret = "";
            if (File.Exists(logFile)) {
                StreamReader reader = new StreamReader(logFile, System.Text.Encoding.Default, true);
                ret = reader.ReadToEnd();
                reader.Close();
                reader.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Returns default price for item with given ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public decimal DefaultPrice(int id, decimal ilosc) {
            // Delivery and return-to-supplier documents use the purchase price. Sale and
            // return-from-customer use the sell price unless SalesPricesEqualToPurchasePrices is
            // set. In that case, as for every other type, the article value query is used, not the
            // purchase price.
            if (DocType == RRM.Dostawa || DocType == RRM.ZwrotDoDostawcy) {
                return PurchasePriceForAmount(id, ilosc);
            }
            else if( DocType == RRM.Sprzedaz || DocType == RRM.ZwrotOdOdbiorcy ) {
                if (!Ustawienia.SalesPricesEqualToPurchasePrices) {
                    return SellPriceForAmount(id, ilosc);
                }
            }

            return ArticleValueForAmount(id, ilosc);
        }

        /// <summary>
        /// Returns false with a warning when the element has already been consumed by another
        /// document, meaning its quantity may not be reduced. The first query yields that
        /// document's number, or an empty value when there is none.
        /// </summary>
        private bool CheckRelations(int elementID) {
            string shiftDocNr = db.SqlString("ElementuRuchuMagazynowego.CheckRelations.sql",
                new SqlParameter("@IDElementuRuchuMagazynowego", elementID)
            );
            if(string.IsNullOrEmpty(shiftDocNr) && DocHlpr.In(DocType, RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji, RRM.ZmianaNrSerii)) {
                // sprawdzamy czy poprzedni i wychodzący dokument nie zostały juz wykorzystane
                ArticleShiftDAO dao = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO( DocType );
                string articleName = (string)db.SqlObjectQ("SELECT t.Nazwa FROM ElementRuchuMagazynowego e INNER JOIN Towar t on t.IDTowaru = e.IDTowaru WHERE e.IDElementuRuchuMagazynowego = @ElementID", new SqlParameter("@ElementID", elementID));

                // Looks in the paired destination document of this shift for relation rows whose
                // issuing element has an article with the same name as this element. The number of
                // the document holding that issue becomes shiftDocNr.
                int docID = dao.GetDestinationShiftDocument( DocID );
                shiftDocNr = (string)db.SqlObjectQ("SELECT rwz.NrDokumentu FROM ZaleznosciPZWZ z INNER JOIN ElementRuchuMagazynowego e ON e.IDElementuRuchuMagazynowego = z.IDElementuPZ INNER JOIN ElementRuchuMagazynowego ewz ON ewz.IDElementuRuchuMagazynowego = z.IDElementuWZ INNER JOIN RuchMagazynowy rwz ON rwz.IDRuchuMagazynowego = ewz.IDRuchuMagazynowego INNER JOIN Towar t ON t.IDTowaru = ewz.IDTowaru WHERE t.Nazwa = @ArticleName AND e.IDRuchuMagazynowego = @DocID", new SqlParameter("@ArticleName", articleName), new SqlParameter("@DocID", docID) );
            }

            // A number from either lookup blocks the change; the article name shown comes from a
            // separate query.
            if (!string.IsNullOrEmpty(shiftDocNr)) {
                string art = db.SqlString("ElementuRuchuMagazynowego.NazwaTowaru.sql",
                    new SqlParameter("@IDElementuRuchuMagazynowego", elementID));
                MsgBox.ShowWarning(
                    "UWAGA: Nie można zmniejszyć ilości towaru @1 ponieważ został wykorzystany na dokumencie @2",
                    art, shiftDocNr);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A number over 50 characters only sets an errorProvider message and fails. Already saved
        /// documents skip the uniqueness check. For a duplicate, declining the prompt keeps the
        /// typed number and still returns true; accepting replaces it with a fresh number for the
        /// document type and selected company.
        /// </summary>
        bool VerifyDocumentNr() {
            // validate document number
            if (txtNumber.Text.Length > 50) {
                string message = string.Format( T.R( "Długość numeru dokumentu nie może przekroczyć {0} znaków." ), 50 );
                errorProvider.SetError( txtNumber, message );
                return false;
            }
            if(IsSaved)
                return true;

            string number = txtNumber.Text;
            if (!Dao.VerifyDocumentNumber( number, DocID) ) {
                if (MsgBox.ShowQuestion( "Dokument o numerze @1 już istnieje w bazie. Czy zapisać z kolejnym numerem dokumentu?", number)
                        != DialogResult.Yes) {
                    return true;
                }
                txtNumber.Text = DocumentNumberManager.Instance.GenerateNumber
                    (DocType, ComboHelper.GetSelectedValueInt( cmbCompany ));
            }

            return true;
        }
        /// <summary>
        /// Memoises success only: a verified date is cached, so calling again with the same
        /// DtpDateValue returns true with no queries. A failed check leaves the cache unchanged, so
        /// the next call verifies again.
        /// </summary>
        bool VerifyDate() {
            if( m_lastVerifiedDocumentDate == DtpDateValue ) {
                return true;
            }
            bool ret = VerifyDateInternal();
            if( ret ) {
                m_lastVerifiedDocumentDate = DtpDateValue;
            }
            return ret;
        }
        /// <summary>
        /// The base-class rule check runs first. The DAO check reports failure by throwing; for
        /// shift types the paired destination document (id -1 when none) must also accept the same
        /// date. Any exception becomes an error box and false.
        /// </summary>
        bool VerifyDateInternal() {
            if( !VerifyDocumentDate( DocType, DtpDateValue ) )
                return false;

            try {
                Dao.VerifyDocumentDate( DocType, DocID, DtpDateValue );
                if( DocType == RRM.PrzesuniecieMM || DocType == RRM.ZmianaLokalizacji || DocType == RRM.ZmianaNrSerii ) {
                    int docShiftId = ((ArticleShiftDAO)Dao).GetDestinationShiftDocument( DocID );
                    if( docShiftId != -1 ) {
                        Dao.VerifyDocumentDate( DocType, docShiftId, DtpDateValue );
                    }
                }
                return true;
            }
            catch( Exception ex ) {
                MsgBox.ShowError( ex, "Niepoprawna data dokumentu: @1", ex.Message );
            }
            return false;
        }

        /// <summary>
        /// Builds the subqueries handed to print templates. First comes the element query, picked
        /// by document type and adjusted by the grid filter, sort order and price visibility.
        /// Serial numbers are added only when enabled. Then come grouped, component, raw-material,
        /// summed and related-document queries.
        /// </summary>
        SubQuery[] GetSubQueries( TemplateSettings templateSettings ) {
            List<SubQuery> queries = new List<SubQuery>();
            
            string query;
            if (DocType == RRM.PrzesuniecieMM || DocType == RRM.ZmianaLokalizacji) {
                query = db.R( "Szablony.3.DokumentyPozycjeMM.sql" );
            }
            else if (DocType == RRM.ZmianaNrSerii) {
                query = db.R( "Szablony.3.DokumentyPozycjeZNS.sql" );
            }
            else if( DocType == RRM.Sprzedaz ) {
                query = db.R("Szablony.3.DokumentyPozycjeWZ.sql");
            }
            else if (DocType == RRM.Przecena) {
                // The current warehouse ID is written straight into the SQL text by string
                // replacement, not passed as a parameter.
                query = db.R("Szablony.3.DokumentyPozycjePrzecena.sql").Replace("@IDMagazynu", Magazyny.AktualnyMagazyn.Id.ToString());
            }
            else if (DocType == RRM.Remanent) {
                query = db.R("Szablony.3.DokumentyPozycjeREM.sql"); 
            }
            else {
                query = db.R( "Szablony.3.DokumentyPozycje.sql" );
            }

            // When summing is checked, the summed query replaces whichever type-specific query was
            // chosen above.
            if( chkSumDocuments.Checked ) {
                query = db.R( "Szablony.3.DokumentyPozycjeSuma.sql" );
            }

            SubQuery subQuery = new SubQuery( "Pozycje dokumentu", query );
            // The grid filter is applied to the subquery, and the filtered columns are stored in
            // the template settings under the subquery name.
            if( !dgElements.Filter.IsEmpty() ) {
                templateSettings.SetFilteredColumns( subQuery.Name,
                    TemplatesHelper.FilterSubquery( subQuery, dgElements.Filter ) );
            }

            // Grid sort order is applied only to the unsummed element query.
            if( !chkSumDocuments.Checked ) {
                subQuery.Query = TemplatesHelper.SetQueryOrderBy(
                    subQuery.Query,
                    dgElements.SortingInfo,
                    ArrayUtils.Join( subQuery.SqlParamsNames, "@ID" ) );
            }
            // With prices hidden, all four price and value columns are removed from the element
            // subquery.
            if( !Ustawienia._WidocznoscCen() ) {
                subQuery.HideColumn( "Cena jednostkowa");
                subQuery.HideColumn( "Wartość");
                subQuery.HideColumn( "Domyślna cena sprzedaży" );
                subQuery.HideColumn( "Domyślna wartość sprzedaży" );
            }

            queries.Add( subQuery );

            // The serial-number subquery exists only when serial numbers are enabled; it hides its
            // own two price columns.
            if( Ustawienia.NumerySeryjne) {
                query = db.R( "Szablony.3.DokumentyPozycjeSN.sql" );
                subQuery = new SubQuery( "Numery seryjne", query );
                if( !Ustawienia._WidocznoscCen() ) {
                    subQuery.HideColumn( "Cena jednostkowa" );
                    subQuery.HideColumn( "Wartość" );
                }
                queries.Add( subQuery ); 
            }
            queries.Add( new SubQuery( T.R("Pozycje grupowane po grupie towarów"),
                    db.R( "Szablony.3.DokumentyPozycjeGrupy.sql" ) ) );
            queries.Add( new SubQuery( T.R("Pozycje grupowane po nr serii"), 
                    db.R( "Szablony.3.DokumentyPozycjeBatchGrp.sql" ) ) );
            subQuery = new SubQuery(T.R("Składowe pozycji dokumentu"),
                    db.R( "Szablony.3.DokumentySkladowePozycji.sql" ) );
            // The components and raw-materials subqueries also receive the grid filter, using the
            // extra arguments null and false.
            if( !dgElements.Filter.IsEmpty() ) {
                templateSettings.SetFilteredColumns( subQuery.Name,
                    TemplatesHelper.FilterSubquery( subQuery, dgElements.Filter, null, false ) );
            }
            queries.Add( subQuery );

            subQuery = new SubQuery( T.R( "Surowce pozycji dokumentu" ),
                    db.R( "Szablony.3.DokumentySurowcePozycji.sql" ) );
            if( !dgElements.Filter.IsEmpty() ) {
                templateSettings.SetFilteredColumns( subQuery.Name,
                    TemplatesHelper.FilterSubquery( subQuery, dgElements.Filter, null, false ) );
            }
            queries.Add( subQuery );

            subQuery = new SubQuery( T.R( "Pogrupowane pozycje dokumentu" ), db.R( "Szablony.3.DokumentyPozycjeSuma.sql" ) );
            queries.Add( subQuery );
            // The numeric document type is inlined into the related-documents SQL by text
            // replacement.
            subQuery = new SubQuery( T.R("Dokumenty powiązane"), 
                    db.R( "Szablony.3.DokumentyPowiazane.sql" ).Replace("@TypeID", ((int)DocType).ToString()) );
            queries.Add( subQuery );

            return queries.ToArray();
        }
        /// <summary>
        /// Runs the print button's click handler as if the user had pressed it.
        /// </summary>
        public void FirePrintDocument() {
            btnPrint.PerformClick();
        }

        /// <summary>
        /// Passes -1 as the currency when the currency combo is hidden or its value is not an int.
        /// </summary>
        void ReloadCompanyAccounts() {
            int selectedCurrencyID = -1;
            if( cmbCurrencies.Visible && cmbCurrencies.SelectedValue is int ) {
                selectedCurrencyID = (int)cmbCurrencies.SelectedValue;
            }
            ReloadCompanyAccounts( m_doc.CompanyID, cmbCompany, lblCompany, selectedCurrencyID );
        }

        /// <summary>
        /// Copies each element of the source document into this document (DocID) through
        /// ImportManager. Lines are skipped for other-warehouse articles, serial-count mismatches,
        /// and supplier-return lines already fully issued. Any exception shows an error and returns
        /// false; breaking out of the loop still returns true.
        /// </summary>
        bool CopyDocumentLines(DocumentID srcDoc) {
            try {
                DocumentDAO srcDao = (DocumentDAO)DocumentDAOFactory.CreateDAO(srcDoc.Type);
                Document srcDocument = new Document(srcDoc.ID);
                srcDao.FillDocument(srcDocument);

                List<string> NoReplaceEmptySN = new List<string>();
                // For return-to-supplier targets, source lines whose amount times the source
                // operator is negative are skipped; e.g. operator -1 with amount 5 gives -5 and
                // the line is skipped.
                bool omitNegativeAmount = (DocType == RRM.ZwrotDoDostawcy);

                foreach (DocumentElement element in srcDao.GetElements(srcDocument.ID)) {
                    ImportContext context = new ImportContext();
                    if (omitNegativeAmount && (element.Amount * srcDocument.Operator) < 0)
                            continue;     

                    Article article = ArticlesDAO.Instance.GetArticle(element.ArticleID);
                    if(article == null)
                        throw new Exception("No item with ID: " + element.ArticleID);
                    
                    // For an article from another warehouse on a shift source, the element is
                    // switched to the other article of the shift pair. The warehouse is then
                    // checked again, and the line is skipped only if that article is also foreign.
                    if (article.WarehouseID != Magazyny.AktualnyMagazyn.Id) {
                        ArticleShiftElement articleShiftElement;

                        // Jeśli kopiujemy dokument z którego wynika zmiana nr serii towaru, to pobiramy oryginalny towar z tej pozycji
                        // (w kopiowanym dokumencie jest już ten nowy towar)
                        if (srcDoc.Type == RRM.PrzesuniecieMM) {
                            articleShiftElement = element as ArticleShiftElement;
                            if (articleShiftElement != null) {
                                article = ArticlesDAO.Instance.GetArticle(element.ArticleID == articleShiftElement.SrcArticleID ? articleShiftElement.DstArticleID : articleShiftElement.SrcArticleID);
                                element.ArticleID = article.ID;
                            }
                        }

                        if (article.WarehouseID != Magazyny.AktualnyMagazyn.Id) {
                            MsgBox.ShowInfo("Pomijam kopiowanie towaru @1, gdyż pochodzi z innego magazynu.", article.Name);
                            continue;
                        }
                    }

                    // The source DAO is asked for the operator of this document's DocID. When it
                    // is negative, location, validity date and series are cleared so the copy does
                    // not carry the source's values.
                    if (srcDao.GetDocumentOperator(DocID) < 0) {
                        element.Location = -1;
                        element.ValidityDate = db.ERROR_DATE;
                        element.Series = null;
                    }

                    // Serial path: the element must have exactly as many serials as its absolute
                    // amount. The row is imported with them, rejected serials are reported, and an
                    // IgnoreAll status stops copying the remaining elements.
                    if (SerialNumbersDAO.Instance.RequireSerials(element.ArticleID)) {
                        ImportDataRow importDataRow = new ImportDataRow( element.ArticleID, Math.Abs( element.Amount ), element.Price, element.Comment, element.Location, element.ValidityDate );
                        List<string> sns = SerialNumbersDAO.Instance.GetSerialNumbers( element.ID );
                        if( sns.Count != Math.Abs( element.Amount ) ) {
                            MsgBox.ShowWarning( "Niewłaściwa ilość numerów seryjnych @1 dla elementu @2. Towar pominięto.", sns.Count, ArticlesDAO.Instance.GetArticleName( element.ArticleID ) );
                            continue;
                        }

                        importDataRow.Serials.AddRange( sns );
                        string rejected = "";
                        context.OptimalizedSNPresenceCheck = false;
                        ImportManager.ImportRowStatus status = ImportManager.Instance.ImportRowWithSerials( DocID, DocType, m_documentDate, -1, importDataRow, ref rejected, context );
                        if( !string.IsNullOrEmpty( rejected ) ) {
                            MsgBox.ShowWarning( "Ze względu na kontrolę unikalności numery seryjne {@1} nie zostały dodane do dokumentu.", rejected );
                        }
                        if( status == ImportManager.ImportRowStatus.IgnoreAll )
                            break;
                    } else {
                        // Non-serial path: on outgoing documents the amount is capped at stock on
                        // m_documentDate after confirmation. E.g. stock 3 and amount 5 gives 3 on
                        // Yes; No breaks out of the loop.
                        decimal amount = Math.Abs(element.Amount);
                        if (srcDao.GetDocumentOperator(DocID) < 0) {
                            decimal onStock = ArticlesHelper.Instance.OnStock(element.ArticleID, m_documentDate);
                            if (onStock < amount) {
                                if (MsgBox.ShowQuestion("Brak wystarczającej ilości towaru @1: na stanie jest @2, ilość w pliku Excel to @3.\r\n Naciśnij 'Tak' aby kontynuować z ilością zmniejszoną do aktualnego stanu lub 'Nie' aby przerwać import.",
                                    article.Name,
                                    onStock.ToString("n2"), amount.ToString("n2")) == DialogResult.No)
                                    break;
                                amount = onStock;
                            }
                        }
                        decimal price = element.Price;
                        // Returns from a customer take the purchase price for the emission. With
                        // series or locations enabled, the line is split into one element per
                        // query row, each with its own quantity, price, location, validity date
                        // and series.
                        if (DocType == RRM.ZwrotOdOdbiorcy) {
                            price = srcDao.PurchasePriceForEmission(element.ArticleID, srcDoc, amount);
                            if (Ustawienia.Serie || Ustawienia.WarehouseLocations) // trzeba rozbic pozycje z ZwrotOdOdbiorcy na zrodlowe pozycje WZ
                            {
                                using (dbReader read = new dbReader("ZaleznosciPZWZ.PurchaseElementsForEmission2.sql",
                                    db.Par("@EmissionID", element.ID))) {
                                    while (read.Read()) {
                                        ImportManager.Instance.AddDocumentElement( Dao, DocType, DocID, element.ArticleID, read.ColumnDec("ilosc"),
                                            read.ColumnDec("CenaJednostkowa"), read.ColumnDec("CenaJednostkowa"),
                                            -1, element.Comment, read.ColumnInt("IDWarehouseLocation"),
                                            read.ColumnDate("DataWaznosci"), -1, read.Column("NumerSerii"), context );
                                    }
                                    // continue skips both the single-element add and the
                                    // dedicated-field copy below; leaving the using block disposes
                                    // the reader.
                                    continue;
                                }
                            }
                        }
                        else if (DocType == RRM.ZwrotDoDostawcy) {
                            // Supplier returns are limited to what is still unissued from the
                            // delivery line: a limit of 0 skips the article, and a smaller limit
                            // lowers the amount. EmissionMap then links the source element ID to
                            // that amount.
                            decimal limit = DeliveryUtils.AmountLimitFromDelivery(element.ID, -1, amount);
                            if (limit == 0) {
                                MsgBox.ShowWarning("Pomijam towar @1 gdyż został już wydany na innym dokumencie.", article.Name);
                                continue;
                            }
                            if (limit < amount) {
                                MsgBox.ShowWarning("Ilość dla towaru @1 została zmniejszona, gdyż część została już wydana na innym dokumencie.", article.Name);
                                amount = limit;
                            }
                            context.EmissionMap = new Dictionary<int, decimal>();
                            context.EmissionMap.Add(element.ID, amount);
                        }
                        ImportManager.Instance.AddDocumentElement( Dao, DocType, DocID, element.ArticleID, amount, price, price,
                            -1, element.Comment, element.Location,
                            element.ValidityDate, -1, element.Series, context );
                    }
                    // Dedicated fields are copied from the source element to the first imported
                    // element only.
                    if( context.ImportedElementsIDs.Count > 0 ) {
                        // dedkolumny
                        DedicatedColumnsDAO.Instance.CopyDedicatedFields(
                            "ElementRuchuMagazynowego", "IDElementuRuchuMagazynowego", element.ID,
                            "ElementRuchuMagazynowego", "IDElementuRuchuMagazynowego", context.ImportedElementsIDs[0]);
                    }
                }
                
                if( NoReplaceEmptySN.Count > 0 ) {
                    MsgBox.ShowWarning("Następujące towary ze względu na obsługę numerów seryjnych zostały dodane do dokumentu ze stanem 0:\n\n@1", ListHelper.ToString(NoReplaceEmptySN) ); 
                }

             }
            catch(Exception ex) {
                MsgBox.ShowError(ex, "Nie udało się skopiować dokumentu: @1", ex.Message);
                return false;
            }
            return true;
        }
    }
}
