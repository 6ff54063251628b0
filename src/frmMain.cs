/*
 * Turns a BrareRel-layout .xlsx sheet into sale documents in the current warehouse, and runs three
 * database clean-up scripts for orphaned relations, lines and MM documents. ImportBrareRelXls
 * reads the sheet into a DataTable and creates one document per data row. It then adds article
 * lines column by column, with barcodes taken from the first row. If anything fails after
 * documents exist, every document created so far is deleted, so the import takes effect fully or
 * not at all. SellPriceForAmount prices each line, and DeleteZombieMM logs each clean-up step and
 * reports the MM count in a dialog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataImport;
using magazyn.Logika.Helpers;
using magazyn.Logika.NumberGenerators;

namespace magazyn
{
    public partial class frmMain
        : SelvaRioForm
    {
        private bool m_isSessionLocked;
        /// <summary>
        /// 548 is 0x0224, the Win32 WM_MDINEXT message, which asks an MDI client window to activate
        /// the next or previous child; it is meant to be sent through SendMessage below.
        /// </summary>
        public const int WM_MDINEXT = 548;

        /// <summary>
        /// Control fields for the main menu, toolbar, status strips, dialogs and tab control of the
        /// main window; MainMenu and kontrahenciToolStripMenuItem are public, so code outside the
        /// form can reach them, while the rest stay private.
        /// </summary>
        private ToolStripMenuItem plikToolStripMenuItem;
        private ToolStripMenuItem otwórzMagazynToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem zakończToolStripMenuItem;
        private ToolStripMenuItem magazynToolStripMenuItem;
        private ToolStripMenuItem dostawyToolStripMenuItem;
        private ToolStripMenuItem sprzedażToolStripMenuItem;
        private ToolStripMenuItem zwrotyDostawcówToolStripMenuItem;
        private ToolStripMenuItem zwrotyOdbiorcówToolStripMenuItem;
        private ToolStripMenuItem raportyToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem remementToolStripMenuItem;
        private ToolStripMenuItem arkuszeSpisoweToolStripMenuItem;
        private ToolStripMenuItem korektyToolStripMenuItem;
        private ToolStripMenuItem przecenaToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem stanMagazynuToolStripMenuItem;
        private ToolStrip mainToolbar;
        private ToolStripButton btnOtworzMagazyn;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnNowyPZ;
        private ToolStripButton btnNowyWZ;
        private ToolStripButton btnNowaKWZ;
        private ToolStripButton btnNowaKPZ;
        private ToolStripButton btnNowaKorekta;
        private ToolStripButton btnNowaPrzecena;
        private ToolStripButton btnRemanent;
        private ToolStripButton btnKartotekaTowarow;
        private ToolStripButton btnStanMagazynu;
        private ToolStripButton btnZysk;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem utwórzkopięDanychToolStripMenuItem;
        private ToolStripMenuItem przywróćBackupToolStripMenuItem;
        private FolderBrowserDialog utworzBackupDialog;
        private FolderBrowserDialog przywrocBackupDialog;
        private ToolStripMenuItem pomocToolStripMenuItem;
        private ToolStripMenuItem oProgramieToolStripMenuItem;
        private ToolStripButton btnWyszukiwanie;
        private ToolStripMenuItem mnuLocationChangeDocuments;
        private ToolStripButton btnNowyMM;
        private ToolStripMenuItem ustawieniaToolStripMenuItem;
        private ToolStripMenuItem towaryToolStripMenuItem;
        private ToolStripMenuItem kartotekaTowarówToolStripMenuItem;
        private ToolStripMenuItem mnuGrupyTowarow;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem importujTowaryToolStripMenuItem;
        private ToolStripMenuItem znajdźTowarToolStripMenuItem;
        private ToolStripMenuItem dostawcyToolStripMenuItem;
        private ToolStripMenuItem odbiorcyToolStripMenuItem;
        private ToolStripMenuItem historiaTowaruToolStripMenuItem;
        private ToolStripButton btnHistoriaTowaru;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem historiakontrahentówToolStripMenuItem;
        private ToolStripMenuItem przychódWewnętrznyToolStripMenuItem;
        private ToolStripMenuItem rozchódWewnętrznyRWToolStripMenuItem;
        private Timer tmrOdswierzanieLicencji;
        private ToolStripMenuItem stanyMagazynówToolStripMenuItem;
        private ToolStripMenuItem pracownicyToolStripMenuItem;
        private ToolStripMenuItem użytkownicyToolStripMenuItem;
        private ToolStripMenuItem listaUżytkownikówToolStripMenuItem;
        private ToolStripMenuItem roleToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem wylogujToolStripMenuItem;
        private ToolStripMenuItem zalogujToolStripMenuItem;
        private ToolStripMenuItem utwórzNowegoUżytkownikaToolStripMenuItem;
        private ToolStripMenuItem edytujUżytkownikaToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem12;
        public MenuStrip MainMenu;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem szczegółowyRaportPrzesunięćToolStripMenuItem;
        private ToolStripButton btnNowyPW;
        private ToolStripButton btnNowyRW;
        public ToolStripMenuItem kontrahenciToolStripMenuItem;
        private ToolStripMenuItem zestawienieIlościowePrzesunięćToolStripMenuItem;
        private ToolStripMenuItem bibliotekiTowarowToolStripMenuItem;
        private ToolStripMenuItem importujZExcelaToolStripMenuItem;
        private ToolStripMenuItem towaryDlaKonrahentaToolStripMenuItem;
        private ToolStripMenuItem dokumentyZWszystkichMagazynówToolStripMenuItem;
        private ToolStripMenuItem importZExcelaToolStripMenuItem;
        private ToolStripMenuItem dokumentyWTymMagazynieToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuZyskDokumenty;
        private ToolStripMenuItem instrukcjaToolStripMenuItem;
        private ToolStripMenuItem pytaniaIOdpowiedziToolStripMenuItem;
        private ToolStripButton btnUstawienia;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem stanySzczegolowoToolStripMenuItem;
        private ToolStripMenuItem mnuZyskTowary;
        private ToolStripMenuItem mnuAktywniUzytkownicy;
        private ToolStripMenuItem mnuBilansKontrahenta;
        private ToolStripMenuItem mnuEdytorEtykiet;
        private ToolStripMenuItem mnuJednostkiMiary;
        private ToolStripMenuItem mnuGrupyKosztow;
        private ToolStripMenuItem mnuRodzajeTransportu;
        private ToolStripMenuItem mnuIloscIwartosc;
        private ToolStripMenuItem mnuRestorePrintLayouts;
        private ToolStripMenuItem mnuFunkcjeDedykowane;
        private ToolStripMenuItem mnuSerialHistory;
        private ToolStripMenuItem utworzNowyToolStripMenuItem;
        private ToolStripMenuItem remanentyCzęścioweToolStripMenuItem;
        private ToolStripMenuItem snReportToolStripMenuItem;
        private ToolStripMenuItem kontrolaINaprawaStanówTowarówToolStripMenuItem;
        private ToolStripMenuItem kompletacjaToolStripMenuItem;
        private ToolStripMenuItem tsmAssemblyReport;
        private ToolStripMenuItem mnuWarehouseLocations;
        private ToolStripMenuItem mnuDatyWaznosci;
        private ToolStripMenuItem mnuWizard;
        private ToolStripMenuItem raportNumerówSeryjnychNaStanieToolStripMenuItem;
        private ToolStripMenuItem mnuRaportZaokraglen;
        private ToolStripButton btnDatyWaznosci;
        private ToolStripButton tsbSuppOrder;
        private ToolStripButton tsbRecOrder;
        private ToolStripButton tsbOffer;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mnuVatRates;
        private ToolStripButton btnNewInvoice;
        private ToolStripButton btnNewProforma;
        private ToolStripButton btnNewInvoiceCorr;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuInvoices;
        private ToolStripMenuItem mnuProforma;
        private ToolStripMenuItem mnuInvoiceCorrections;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem mnuReceiverOrders;
        private ToolStripMenuItem mnuSupplierOrders;
        private ToolStripMenuItem mnuOffers;
        private ToolStripButton btnSellDocumentWizard;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem mnuShortcuts;
        private ToolStripMenuItem mnuDbOptimize;
        private ToolStripMenuItem mnuDiscounts;
        private ToolStripMenuItem mnuArticlesForOrders;
        private ToolStripMenuItem mnuArticlesForTransport;
        private ToolStripMenuItem mnuArticlesOnInvoices;
        private ToolStripMenuItem mnuInvoiceSellReport;
        private ToolStripMenuItem mnuReceivedIssuedDetailedReport;
        private ToolStripMenuItem remanentycałkowiteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem mnuDedicatedReports;
        private ToolStripMenuItem mnuManageDedicatedReports;
        private ToolStripSeparator toolStripSeparatorDedCols;
        private ToolStripMenuItem mnuCurrencyRates;
        private magazyn.Controls.MDITab.MDITabControl mdiTabControl;
        private ToolStripMenuItem mnuRelationsWZFVReport;
        private ToolStripMenuItem mnuWizardZD;
        private ToolStripMenuItem mnuLocks;
        private ToolStripMenuItem mnuInactiveArticles;
        private ToolStripMenuItem mnuWarehouseValueChangeReport;
        private ToolStripMenuItem mnuSentMails;
        private ToolStripMenuItem mnuInvoiceWizard;
        private ToolStripMenuItem mnuLogs;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem mnuDocImport;
        private ToolStripButton btnNewReceipt;
        private ToolStripMenuItem mnuReceipts;
        private ToolStripMenuItem mnuEmptyInventorySheetsPrintout;
        private ToolStripMenuItem mnuNumerationLeaks;
        private ToolStripMenuItem mnuSendDBToUs;
        private ToolStripMenuItem mnuAdvanceInvoices;
        private ToolStripMenuItem mnuOrdersAnalysis;
        private ToolStripMenuItem mnuDedicatedReportWizard;
        private ToolStripMenuItem mnuExportToOptimaBelbevik;
        private ToolStripMenuItem mnuGenerateJPK;
        private ToolStripMenuItem mnuGenerateJPKWarehouse;
        private ToolStripMenuItem mnuGenerateJPKInvoices;
        private ToolStripMenuItem mnuRelationsZOWZFVDetailed;
        private ToolStripMenuItem mnuRelationsFVWZReport;
        private ToolStripMenuItem mnuNotRealizedItemsOnOrders;
        private ToolStripMenuItem mnuRevenueReport;
        private ToolStripMenuItem mnuExportToOptima;
        private ToolStripMenuItem mnuExportInvoicesToOptima;
        private ToolStripMenuItem mnuExportDocumentsToOptima;
        private ToolStripMenuItem mnuObrerenAdvanceItemSearch;
        private ToolStripMenuItem mnuInvoiceSaleProfitReport;
        private ToolStripMenuItem mnuPhysicalInventoryReport;
        private ToolStripButton btnNewRentalDocument;
        private ToolStripButton btnNewRentRenturnDocument;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem mnuRental;
        private ToolStripMenuItem mnuRentalDocs;
        private ToolStripMenuItem mnuRentReturnDocs;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem mnuStatuses;
        private ToolStripMenuItem mnuRentalUnits;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem mnuRentedItemsReport;
        private ToolStripMenuItem mnuOnStockRentalReport;
        private ToolStripMenuItem mnuRentalRelations;
        private ToolStripMenuItem mnuPriceLists;
        private ToolStripMenuItem mnuImportArticlesWithStock;
        private ToolStripMenuItem mnuPurchaseInvoices;
        private ToolStripMenuItem mnuPurchaseInvoiceCorrections;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem mnuImportInvoicesFromJPK;
        private ToolStripMenuItem mnuTeamViewer;
        private ToolStripMenuItem mnuGalberaReportZaladunki;
        private ToolStripMenuItem mnuGalberaRaportAkordu;
        private ToolStripMenuItem przesunięciemiędzymagazynoweMMToolStripMenuItem;
        private ToolStripMenuItem mnuIntegratorSelvaRio;
        private ToolStripMenuItem mnuFvzPzWzRelationsReport;
        private ToolStripMenuItem mnuNotifications;
        private ToolStripMenuItem mnuGalberaIntrastat;
        private ToolStripButton btnNewReservation;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem mnuReservations;
        private ToolStripMenuItem mnuReservationDocuments;
        private ToolStripMenuItem mnuReservedItemsReport;
        private ToolStripMenuItem mnuReturnedItemsReport;
        private ToolStripMenuItem mnuDemandReport;
        private ToolStripMenuItem mnuRentalHistoryReport;
        private ToolStripMenuItem mnuGenerateJPKVat;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem mnuInvoiceFromRentalsWizard;
        private ToolStripMenuItem mnuPayments;
        private ToolStripMenuItem mnuCashDocuments;
        private ToolStripMenuItem mnuBankReceipt;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem mnuCashPayments;
        private ToolStripMenuItem mnuBankDisbursement;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem mnuCashReport;
        private ToolStripMenuItem mnuPaymentRecords;
        private ToolStripMenuItem mnuItemsOnLocatioonShiftDocs;
        private ToolStripMenuItem mnuImportMt940;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem mnuReceiptCorrections;
        private ToolStripMenuItem mnuRentalInvoicingDetailsReport;
        private ToolStripMenuItem mnuWeightDocuments;
        private ToolStripSeparator toolStripSeparator19;
        private StatusStrip strpPEF;
        private ToolStripStatusLabel sslblTitle;
        private ToolStripStatusLabel sslblMessage;
        private ToolStripStatusLabel sslblNoMessages;
        private ToolStripSplitButton ssbtnMessages;
        private ToolStripMenuItem ssmnuSetMessagesAsRead;
        private ToolStripStatusLabel sslblDocuments;
        private ToolStripStatusLabel sslblNoDocuments;
        private ToolStripSplitButton ssbtnDocuments;
        private ToolStripMenuItem ssmnuGetAllDocuments;
        private ToolStripStatusLabel sslblError;
        private ToolStripSplitButton ssbtnCheck;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripStatusLabel sslblCheckTime;
        private ToolStripMenuItem mnuPefMessages;
        private ToolStripStatusLabel sslblCheckTimeLabel;
        private ToolStripMenuItem mnuGalberaPurchaseReport;
        private ToolStripMenuItem mnuBatchNrChangeDocuments;
        private ToolStripMenuItem mnuBatchNumbers;
        private ContextMenuStrip ctxCustomizeUI;
        private ToolStripMenuItem mnuGustomizeUI;
        private ToolStripMenuItem mnuCustomizeUI;
        private ToolStripMenuItem mnuImportProductsWithMaterials;
        private magazyn.Controls.StatusStrips.KsefStatusStrip strpKsef;
        private ToolTip ksefToolTip;
        private ToolStripMenuItem mnuArticlesAging;
        private ToolStripMenuItem mnuArchivizeDocuments;

        /// <summary>
        /// P/Invoke declaration of the user32 SendMessage function; SuppressUnmanagedCodeSecurity
        /// skips the code-access security stack walk on each call, and CharSet.Auto picks the ANSI
        /// or Unicode entry point for the platform.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        #region Import XLS Brarerel
        /// <summary>
        /// Asks for a file, builds one sale document per sheet row, then fills them with quantities
        /// from article columns; on success it opens a document list limited to the new documents,
        /// on failure it deletes them all and shows why.
        /// </summary>
        private void ImportBrareRelXls()
        {
            // Declared outside the try so the null check after the catch can tell a successful
            // read from a cancelled or failed one.
            System.Data.DataTable tbl = null;

            try
            {
                var fileOpener = new OpenFileDialog
                {
                    Title = "Proszę wybrać plik XLS w formacie BrareRel",
                    Filter = "xlsx files (*.xlsx)|*.xlsx"
                };
                // Returning on cancel happens before any document is created, so there is nothing
                // to roll back.
                if (fileOpener.ShowDialog(this) != DialogResult.OK)
                    return;

                var importer = new XLSToDataTableImporter(fileOpener.FileName, XLSImportTypes.EDR_XLSX);
                tbl = importer.DoImport();
                // A null table from the importer is treated as nothing to import and ends the
                // method silently.
                if (tbl == null)
                    return;
            }
            catch (Exception ex)
            {
                // A read failure only warns; tbl stays null, so the check below returns without
                // touching the database.
                MsgBox.ShowWarning("Błąd poczas wczytywania pliku XLS: @1", ex.Message);
            }

            if (tbl == null)
                return;

            // The progress form is shown modeless, and DoEvents lets it paint before the
            // long-running loops start on the UI thread.
            var frm = new Forms.Utils.frmProgress("Importowanie danych z XLS. Proszę czekać...", tbl.Columns.Count - 13);
            frm.Show(this);
            Application.DoEvents();

            // Sheet layout used below: column 2 of each data row is that document's remarks, row 0
            // holds the article barcodes, and columns from index 14 on are articles; the other
            // leading columns are not read.
            int remarksColIdx = 2;
            int barcodeRowIdx = 0;
            var dao = (DocumentDAO) DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
            // Maps each DataTable row index to the document created for it; it is the only record
            // of created documents, used for both the rollback in the catch blocks and the final
            // document list.
            var docMap = new System.Collections.Generic.Dictionary<int, int>();

            db.SqlDate("RuchMagazynowy.MostRecentOBDate.sql", new SqlParameter("@Date", DateTime.Now), new SqlParameter("@WarID", Magazyny.AktualnyMagazyn.Id));

            try
            {
                // Row 0 holds the article barcodes and is read by the column loop through
                // barcodeRowIdx, so only rows from 1 on become documents. One sale document is
                // created per data row before any line is added, so every document exists even if
                // its row ends up with no quantities.
                for (int rIdx = 1; rIdx < tbl.Rows.Count; rIdx++)		// utworz dokumenty sprzedazy
                {
                    // Every document gets the current time, so all documents from one import share
                    // essentially the same date, which later drives stock checks and price
                    // lookups.
                    DateTime d = DateTime.Now;
                    string rem = Str.ToString(tbl.Rows[rIdx][remarksColIdx]);

                    // Documents are created in the currently selected warehouse under the
                    // logged-in user.
                    int id = dao.CreateDocument(RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                    dao.SetDocumentDate(id, d);
                    dao.SetDocumentRemarks(id, rem);
                    // Numbers are generated one per document in row order, so row 1 gets the first
                    // number issued in this run.
                    var num = Logika.NumberGenerators.DocumentNumeration.DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Sprzedaz);
                    dao.SetDocumentNumber(id, num);

                    // -1 means no main company account was found; the document is then left
                    // without an account rather than failing.
                    int acc_id = ContractorDAO.Instance.GetMainCompanyAccountID();
                    if (acc_id != -1)
                        dao.SetDocumentAccount(id, acc_id);

                    // Recording the ID only after all setters succeed means a document whose setup
                    // throws part-way is not listed for deletion.
                    docMap[rIdx] = id;
                }

                // Each column from index 14 is one article; rows are handled inside, so work
                // proceeds article by article across all documents.
                for (var colIdx = 14; colIdx < tbl.Columns.Count; colIdx++)
                {
                    // The progress step comes before the empty-barcode check, so skipped columns
                    // still advance the bar.
                    frm.DoStep();
                    Application.DoEvents();
                    
                    string headerExpr = tbl.Columns[colIdx].ColumnName;
                    var barcode = Str.ToString(tbl.Rows[barcodeRowIdx][colIdx]);

                    // A column with no barcode in row 0 is skipped entirely, even if its cells
                    // hold quantities.
                    if (string.IsNullOrEmpty(barcode))
                        continue;

                    headerExpr = headerExpr.Trim();
                    barcode = barcode.Trim();

                    int id = ArticlesDAO.Instance.FindByBarcode(barcode);

                    #region Walidacja danych
                    // 0 means no article with that barcode; a plain Exception is thrown, which the
                    // generic catch handles by deleting all documents and showing the error
                    // dialog.
                    if (id == 0)
                        throw new Exception("Brak towaru o kodzie " + barcode + " w bieżącym magazynie.");
                    #endregion

                    #region Import pojedynczych pozycji
                    // Iterates every created document, matching each to its own row, so one
                    // article can land on many documents.
                    foreach (var rIdx in docMap.Keys)
                    {
                        int docID = docMap[rIdx];

                        var val = tbl.Rows[rIdx][colIdx];
                        // The date is read back from the stored document, so the stock check uses
                        // the same date that SellPriceForAmount will use.
                        var docDate = dao.GetDocumentDate(docID);
                        // Null or DBNull cells mean the row does not take this article, and no
                        // line is added.
                        if (val != null && val != DBNull.Value)
                        {
                            decimal ilosc = 0;
                            // Text cells are parsed with the current culture, so "2,5" reads as
                            // 2.5 where the decimal separator is a comma; unparsable text cancels
                            // the whole import. Non-text cells go through Converter.AnyNumberTo.
                            if (val is string)
                            {
                                if (!decimal.TryParse((val as string).Trim(), out ilosc))
                                    throw new Logika.Exceptions.LMLogicException(string.Format("Błędny format ilości: '{0}' w wierszu {1} dla towaru {2}", val.ToString(), rIdx, ArticlesDAO.Instance.GetArticleName(id)));
                            }
                            else
                                ilosc = Converter.AnyNumberTo<decimal>(val);

                            // Zero or negative quantities add nothing and raise no error.
                            if (ilosc > 0)
                            {
                                // Stock is checked at the document date; for example, 5 on stock
                                // against an imported 7 throws, and the whole import is cancelled.
                                decimal maxStock = ArticlesHelper.Instance.OnStock(id, docDate);
                                if (maxStock < ilosc)
                                    throw new Logika.Exceptions.LMLogicException(string.Format("Brak wystarczającej ilości towaru {0}. Na stanie: {1}, importowana ilość: {2}."
                                        , ArticlesDAO.Instance.GetArticleName(id)
                                        , maxStock.ToString(Fmt.FormatIlosci())
                                        , ilosc.ToString(Fmt.FormatIlosci())
                                        ));

                                // The price is looked up for this exact quantity and document, so
                                // quantity-based prices apply per line.
                                decimal cenaSprzedaz = SellPriceForAmount(id, docID, ilosc);
                                int lineID = ImportManager.Instance.AddDocumentElement(dao, RRM.Sprzedaz, docID, id, ilosc, cenaSprzedaz, decimal.MinusOne, -1, "", -1, db.ERROR_DATE, -1, "", ImportContext.Empty);
                                // -1 signals that the line could not be added; a plain Exception
                                // carries db.LastError into the generic error dialog and rollback.
                                if (lineID == -1)
                                    throw new Exception("Błąd podczas dodawania towaru do dokumentu: " + db.LastError);
                            }
                        }
                    } // pojedyncze pozycje
                    #endregion
                }

                // Success path: the progress form is closed first so the summary dialog is not
                // hidden behind it.
                frm.Close();
                Application.DoEvents();

                // The count is the number of data rows, including documents that ended up with no
                // lines.
                MsgBox.ShowInfo("Pomyślnie utworzono @1 dokumentów.", docMap.Keys.Count);

                if (docMap.Keys.Count > 0)
                {
                    // Copies the document IDs into a list so ListHelper.ToString can render them
                    // for the query below.
                    var lst = new System.Collections.Generic.List<int>();
                    foreach (var s in docMap.Values)
                        lst.Add(s);
                    var frm1 = new Forms.Documents.WarehouseTransfer.frmDocuments(RRM.Sprzedaz);
                    // The ID list is substituted into the SQL text in place of @IDs, so the opened
                    // window shows only the documents from this import.
                    frm1.Query = db.R("RuchMagazynowy.DocumentsForIDs2.sql").Replace("@IDs", magazyn.Logika.Helpers.ListHelper.ToString(lst));
                    OtworzFormeMDI(frm1);
                }
            }
            catch (Logika.Exceptions.LMLogicException ex)
            {
                // Logic errors such as a bad quantity or too little stock close the progress form,
                // delete every created document and show a warning saying the import was cancelled
                // in full.
                frm.Close();
                Application.DoEvents();
                foreach (var i in docMap.Values)
                    dao.DeleteDocument(i);
                MsgBox.ShowWarning("Wystąpił błąd podczas importu: @1.\n Zlecenie importu zostaje w całości anulowane.", ex.Message);
            }
            catch (Exception ex)
            {
                // Any other failure, including an unknown barcode or a failed line insert, rolls
                // back the same way but shows an error dialog with the exception details; this
                // catch must follow the LMLogicException catch, since C# requires the more
                // specific type first.
                frm.Close();
                Application.DoEvents();
                foreach (var i in docMap.Values)
                    dao.DeleteDocument(i);
                MsgBox.ShowError(ex, "Wystąpił błąd podczas importu. Szczegóły błędu: @1", ex.Message);
            }
        }

        private decimal SellPriceForAmount(int itemID, int docID, decimal ilosc)
        {
            DateTime docDate = db.SqlDate("RuchMagazynowy.Data.sql", new SqlParameter("@IDRuchuMagazynowego", docID));
            return db.SqlDec("Towar.CenaSprzedazyDlaIlosci.sql"
                , new SqlParameter("@IDTowaru", itemID)
                , new SqlParameter("@Ilosc", ilosc)
                , new SqlParameter("@DataMax", docDate)
                );
        }
        #endregion

		/// <summary>
		/// Runs three clean-up scripts in a fixed order: orphaned ZaleznosciPZWZ relations,
		/// document lines pointing at missing articles, then MM documents of removed warehouses. A
		/// failing step is only logged, and the later steps still run.
		/// </summary>
		private void DeleteZombieMM()
		{
			Trace.TraceInformation("Usuwam puste powiązania z tabeli ZaleznosciPZWZ...");
			var deleted = db.SqlInt("ZaleznosciPZWZ.ClearZombieRelations.sql");
			// -1 is the failure marker; any other value is taken as the count of deleted rows.
			if (deleted == -1)
				Trace.TraceError("Błąd podczas usuwania zależności: " + db.LastError);
			else
				Trace.TraceInformation("Usunięto zależności: " + deleted);

            // This step runs whether or not the relation clean-up succeeded.
            Trace.TraceInformation("Usuwam linie dokumentów powiązane z nieistniejącymi towarami...");
            deleted = db.SqlInt("ElementuRuchuMagazynowego.ClearZombieLines.sql");
            if (deleted == -1)
                Trace.TraceWarning("Błąd podczas usuwania pustych linii: " + db.LastError);
            else
                Trace.TraceInformation("Usunięto linii: " + deleted);

            Trace.TraceInformation("Usuwam MM z usuniętych magazynów...");
			deleted = db.SqlInt("RuchMagazynowy.ClearZombieMM.sql");
			// Only this third step decides the dialog; on failure the user is told that nothing
			// was deleted, even if the earlier steps removed rows.
			if (deleted == -1)
			{
				Trace.TraceWarning("Błąd podczas usuwania pustych MM: " + db.LastError);
				MsgBox.ShowInfo("Nie usunięto żadnych dokumentów.");
			}
			else
			{
				Trace.TraceInformation("Usunięto dokumentów MM: " + deleted);
				// The count shown covers only the MM documents from this step, not the relations
				// or lines removed above.
				MsgBox.ShowInfo("Usunięto dokumentów: @1", deleted);
			}
		}
	}
}
