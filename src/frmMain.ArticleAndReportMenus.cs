/*
 * Menu click handlers of the main MDI window for documents, articles, dictionaries, contractors,
 * reports, rentals, reservations and payments. Most of them only build a form and pass it to
 * OtworzFormeMDI, or pass an RRM value to OtworzFormeRuchowMagazynowych. Wizards and a few editors
 * are shown modally with ShowDialog instead, and the JPK wizards then open their output folder.
 * The item group handler builds a barcode pattern column with a validator. In flat list mode it
 * also hooks ItemGroupDeleteCheck and ItemGroupPostSave into the editor, so group names used by
 * dedicated-column visibility limits are confirmed before deletion and kept in step after renames.
 * Dedicated report entries are found by the clicked menu item's text, and the report management
 * handlers rebuild those menu entries afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using magazyn.Forms.Articles;
using magazyn.Forms.Libraries;
using magazyn.Logika.DAO;
using magazyn.Forms.Utils;
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Forms.Utils.Optima;
using Newtonsoft.Json.Linq;
using magazyn.Logika.Exceptions;
using magazyn.Forms.Base;
using System.Diagnostics;
using magazyn.Forms.Documents;
using magazyn.Forms.BatchNumbers;
using magazyn.Forms.VatRates;
using magazyn.Forms.Currencies;
using magazyn.Forms.Discounts;
using magazyn.Locations;
using magazyn.Forms.Reports;
using magazyn.Forms.Reports.Relations;
using magazyn.Forms.Accounts;
using magazyn.Forms.Documents.Orders;

namespace magazyn
{
    public partial class frmMain : SelvaRioForm
    {
	    private void mnuAdvanceInvoices_Click(object sender, EventArgs e)
	    {
            // Advance invoices open through the shared movement-document form. The other
            // OtworzFormeRuchowMagazynowych handlers in this file also make a single call and
            // differ only in the RRM value they pass.
            OtworzFormeRuchowMagazynowych(RRM.FakturaZaliczkowa);
	    }

	    #region Optima

	    private void mnuExportToOptimaBelbevik_Click(object sender, EventArgs e) {
            // Modal wizard owned by this window; nothing is read back from it after it closes.
            var wizard = new frmExportToOptimaBelbevikWizard();
            wizard.ShowDialog(this);
        }

        private void mnuGenerateJPKWarehouse_Click(object sender, EventArgs e)
        {
            var wzrd = new Forms.JPK.frmJPKWizard();
            // The folder is opened only after OK and only if DstDirectory exists on disk.
            // Directory.Exists is false for a missing, empty or null path, so a cancelled wizard
            // or a missing folder starts no process. Process.Start with a directory path opens
            // that folder in the shell's file browser.
            if (wzrd.ShowDialog(Program.g_FormaGlowna) == DialogResult.OK && Directory.Exists(wzrd.DstDirectory))
            {
                System.Diagnostics.Process.Start(wzrd.DstDirectory);
            }
        }

        private void mnuGenerateJPKInvoices_Click(object sender, EventArgs e)
        {
            var wzrd = new Forms.JPK.frmJPKInvoicesWizard();
            // Same OK-and-existing-folder guard as the warehouse JPK wizard above, with the main
            // form as owner.
            if (wzrd.ShowDialog(Program.g_FormaGlowna) == DialogResult.OK && Directory.Exists(wzrd.DstDirectory))
            {
                System.Diagnostics.Process.Start(wzrd.DstDirectory);
            }
        }

        private void mnuGenerateJPKVat_Click(object sender, EventArgs e)
        {
            // This notice appears on every click, before the wizard opens. It tells the user the
            // JPK_VAT file only helps move data into accounting programs and must not be used to
            // settle VAT with the tax office.
            MsgBox.ShowInfo("Uwaga: generowany plik JPK_VAT ma charakter pomocniczy podczas eksportowania danych SelvaRio do różnych programów księgowych. NIE NALEŻY wykorzystywać go w celu rozliczania się z podatku VAT z Urzędem Skarbowym.");

            var wzrd = new Forms.JPK.frmJPKVatWizard();
            // Same OK-and-existing-folder guard as the other JPK wizards.
            if (wzrd.ShowDialog(Program.g_FormaGlowna) == DialogResult.OK && Directory.Exists(wzrd.DstDirectory))
            {
                System.Diagnostics.Process.Start(wzrd.DstDirectory);
            }
        }

        private void mnuDocImport_Click(object sender, EventArgs e)
        {
            // Shown modally without an owner window, unlike most wizards in this file, which pass
            // this form or Program.g_FormaGlowna.
            var import = new Forms.Documents.Import.frmDataImportWizard();
            import.ShowDialog();
        }

        private void mnuExportInvoicesToOptima_Click(object sender, EventArgs e) {
            var wizard = new frmExportToOptimaWizard();
            wizard.ShowDialog(this);
        }
        #endregion

        #region Dokumenty

	    private void mnuPurchaseInvoices_Click(object sender, EventArgs e) {
            OtworzFormeRuchowMagazynowych(RRM.FakturaZakupowa);
        }

	    private void mnuPurchaseInvoiceCorrections_Click(object sender, EventArgs e) {
            OtworzFormeRuchowMagazynowych(RRM.KorektaFakturyZakupowej);
        }

        #region RozliczeniePartiiProdukcji

        private void mnuImportInvoicesFromJPK_Click(object sender, EventArgs e) {
            // Modal wizard owned by this window; nothing is done after it closes.
            var wizard = new magazyn.Forms.Documents.Invoices.frmImportInvoicesFromJPK();
            wizard.ShowDialog(this);
        }
        #endregion
        #endregion

        #region Partie i daty ważności

        private void mnuBatchNrChangeDocuments_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.ZmianaNrSerii);
        }

        private void mnuBatchNumbers_Click(object sender, EventArgs e) {
            // When Ustawienia.Serie is off, the click does nothing and no batch number window is
            // created.
            if (Ustawienia.Serie) {
                OtworzFormeMDI(new frmBatchNumbers());
            }
        }
        #endregion

	    #region Kwity wagowe

        private void mnuWeightDocuments_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.KwitWagowy);
        }
	    #endregion

        private void mnuLocationChangeDocuments_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.ZmianaLokalizacji);
        }

        #region Towary

        private void kartotekaTowarówToolStripMenuItem_Click(object sender, EventArgs e) {
            // Scans the open MDI children first. If an frmArticles window is already there, it is
            // brought to the front and the handler returns, so a click while one is open does not
            // create a second one.
            foreach (Form f in MdiChildren) {
                if (f is frmArticles) {
                    f.Activate();
                    return;
                }
            }
            OtworzFormeMDI(new frmArticles());
        }

        private void importujTowaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmCopyArticles());
        }

        private void znajdźTowarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The search form receives this main window in its constructor.
            OtworzFormeMDI(new Forms.frmSearch(this));
        }

        private void grupyToolStripMenuItem_Click(object sender, EventArgs e) {

            // Validator attached to the barcode pattern column. It returns normally to accept a
            // value and throws LMLogicException with a translated message to reject it. Null
            // becomes an empty string, and an empty string is accepted, so the pattern may be left
            // blank.
            ComboItemsEditColumnData.ValidatorDelegate validator = (object val) => {
                string vStr = val?.ToString()??"";
                if(vStr.IsEmpty()) {
                    return;
                }

                // A non-empty pattern needs at least one $ character.
                if (!vStr.Contains("$"))
                {
                    throw new LMLogicException(T.R("Wzorzec numeracji musi zawierać przynajmniej jedno wystąpienie znaku $ - oznaczającego iterowaną wartość numeryczną."));
                }

                // Counts the $ signs by comparing the length before and after removing them, and
                // rejects more than 28. Example: "AB$$$" has length 5 and length 2 after removal;
                // 5 - 28 = -23 is not greater than 2, so it passes. Thirty $ signs give 2 > 0 and
                // are rejected, while exactly 28 give 0 > 0 and pass.
                if (vStr.Length - 28 > vStr.Replace("$", "").Length)
                {
                    throw new LMLogicException(T.R("Wzorzec numeracji nie może zawierać więcej niż 28 znaków $."));
                }
            };

            // A single column definition, limited to 100 characters and carrying the validator, is
            // used by both branches below. The hierarchical editor and the flat group editor
            // therefore check patterns the same way.
            var patternColumn =
                new ComboItemsEditColumnData("WzorzecKodu", T.R("Wzorzec numeracji kodu kreskowego"),
                    ComboItemsEditColumnDataTypes.String)
                {
                    MaxLength = 100,
                    Validator = validator
                };

            // Jeżeli program działa w trybie hierarchicznego opisu grup to wyświetlamy frmHierarchicalItemGroups
            if (Ustawienia.HierarchicalItemGroups) {
                // In hierarchical mode the pattern column is handed over through
                // PatternColumnData. The delete and rename hooks further down are attached only in
                // the flat list branch.
                var ig = new frmHierarchicalItemGroups();
                ig.PatternColumnData = patternColumn;
                OtworzFormeMDI(ig);
            }
            else {
                // Flat dictionary editor over GrupyTowarow. Compared with the unit editor, the two
                // slots after Nazwa are swapped: null comes first and IDMagazynu second.
                var igList = new frmComboItemsEdit(T.R("Grupy towarów"), T.R("Grupa towarów"), "GrupyTowarow", 100,
                    "IDGrupyTowarow", "Nazwa", null, "IDMagazynu", Properties.Resources.GrupyTowarow);

                // PostSave is given the row id with its old and new value, and DeleteChecker is
                // given the group id and returns whether deletion may proceed. Both are methods of
                // this form, defined below.
                igList.PostSave = ItemGroupPostSave;
                igList.DeleteChecker = ItemGroupDeleteCheck;

                // The shared barcode pattern column is added next to the columns named in the
                // constructor.
                igList.AdditionalColumns.Add(patternColumn);
                OtworzFormeMDI(igList);
            }
        }

        /// <summary>
        /// Sprawdza czy można usunąć pozycję z listy grup towarów. Zwraca false w przypadku gdy nazwa jednej z grup
        /// na liście wykorzystywana jest w opcji "Ogranicz zakres kolumn dedykowanych towarów->Grupy towarów->Spośród towarów".
        /// Użytkownik jest o tym informowany przez odpowieni komunikat dialogowy.
        /// </summary>
        /// <param name="id">ID grupy towarów</param>
        /// <returns></returns>
        public bool ItemGroupDeleteCheck(int id) {
            // Visibility limits are looked up by group name rather than by id, so the id is first
            // turned into the stored name.
            var title = ItemGroupsDAO.Instance.GetGroupName(id);

            if (DedicatedColumnsDAO.Instance.ExistLimitForGroupName(title)) {
                // The user is asked only when some limit refers to this name.
                var ok = MsgBox.ShowQuestion(
                    "Grupa @1 jest wykorzystywana przy ograniczaniu widoczności kolumn dedykowanych towarów. Czy na pewno chcesz ją usunąć?",
                    title);
                // Only an explicit Yes allows the deletion; any other answer returns false and
                // keeps the group.
                return ok == DialogResult.Yes;
            }

            // Groups not named in any limit are allowed without a prompt.
            return true;
        }

        /// <summary>
        /// Sprawdza czy zmieniono nazwę grupy, która jest używana w systemie do ograniczania widoczności kolumn dedykowanych
        /// towarów. W takim wypadku pyta użytkownika czy aktualizować ją we wskazanych miejscach. W przypadku zaakceptowania
        /// aktualizuje wystąpienia nazwy. 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        public void ItemGroupPostSave(int id, object oldValue, object newValue) {
            // With no old value there is no previous name to search for, so the method returns
            // before touching the limits.
            if (oldValue == null) return;

            // Both values are turned into strings, with null becoming empty, because the limits
            // are matched by name text.
            var oldName = oldValue?.ToString() ?? "";
            var newName = newValue?.ToString() ?? "";

            // The check uses the old name, because limits created before the rename still hold
            // that name.
            if (DedicatedColumnsDAO.Instance.ExistLimitForGroupName(oldName)) {
                var ok = MsgBox.ShowQuestion(
                    "Uwaga: nazwa grupy '@1' jest wykorzystywana przy ograniczaniu widoczności kolumn dedykowanych towarów. Czy zaktualizować również i tę nazwę na '@2'?", oldName, newName);

                if (ok == DialogResult.Yes) {
                    // UpdateItemGroupName returns false when rewriting the limits fails, and the
                    // user then sees db.LastError. This method does not revert the group rename.
                    // If the user answers No, the limits keep the old name.
                    if (!DedicatedColumnsDAO.Instance.UpdateItemGroupName(oldName, newName)) {
                        MsgBox.ShowWarning("Nie udało się zaktualizować nazwy w sekcji ograniczania widoczności kolumn dedykowanych towarów: @1", db.LastError);
                    }
                }
            }
        }

        private void historiaTowaruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fArtHistory = new Forms.Articles.frmArticlesHistory();
            OtworzFormeMDI(fArtHistory);
        }

        private void bibliotekiKomponentówToolStripMenuItem_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new frmLibraries());
        }

        private void importujZExcelaToolStripMenuItem_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Articles.frmImportArticlesWizard());
        }

        private void mnuImportArticlesWithStock_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new Forms.Articles.frmImportArticlesWithStock());
        }

        private void jednostkiToolStripMenuItem_Click(object sender, EventArgs e) {
            // Unit dictionary that passes CzyDomyslna in the slot that the group and cost group
            // editors leave null.
            var units = new frmComboItemsEdit(T.R("Jednostki miary"), T.R("Jednostka miary"), "JednostkaMiary", 20, "IDJednostkiMiary", "Nazwa", "CzyDomyslna", null,  Properties.Resources.JednostkiMiary);
            // Adds a Bool column, IsWholeNumber, next to the columns named in the constructor.
            units.AdditionalColumns.Add(new ComboItemsEditColumnData("IsWholeNumber", T.R("Tylko wartości całkowite"), ComboItemsEditColumnDataTypes.Bool));
            OtworzFormeMDI(units);
        }

        private void mnuGrupyKosztow_Click(object sender, EventArgs e) {
            var groups = new frmComboItemsEdit(T.R("Grupy kosztów"), T.R("Grupa kosztów"), "GrupyKosztow", 100, "IDGrupyKosztow", "Nazwa", null, "IDMagazynu", Properties.Resources.GrupyKosztow);
            OtworzFormeMDI(groups);
        }

        private void mnuRodzajeTransportu_Click(object sender, EventArgs e) {
            var types = new frmComboItemsEdit(T.R("Rodzaje transportu"), T.R("Rodzaj transportu"), "RodzajTransportu", 100, "IDRodzajuTransportu", "Nazwa", null, null, Properties.Resources.RodzajTransportu);
            // Of the dictionary editors in this file, only transport types set ArchiveColumn, here
            // to Archiwalny.
            types.ArchiveColumn = "Archiwalny";
            OtworzFormeMDI(types);
        }

        private void mnuWarehouseLocations_Click(object sender, EventArgs e) {
            var locs = new Locations.frmWarehouseLocations(false);
            OtworzFormeMDI(locs);
        }

        private void mnuVatRates_Click(object sender, EventArgs e) {
            var rates = new frmVatRates();
            OtworzFormeMDI(rates);
        }

        private void mnuDiscounts_Click(object sender, EventArgs e) {
            // When discounts are disabled in Ustawienia the click is ignored and no window opens.
            if (!Ustawienia.UseDiscounts) {
                return;
            }

            var discounts = new frmDiscounts();
            OtworzFormeMDI(discounts);
        }

        private void mnuCurrencyRates_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new frmCurrencyRates());
        }

        private void mnuObrerenAdvanceItemSearch_Click(object sender, EventArgs e) {
            // Runs a procedure object directly, with this form passed in, instead of opening a
            // window here.
            new Dedicated.OBREREN.ObrerenImprovedItemSearchDedicatedProcedure(this).Execute();
        }

        private void mnuNotifications_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Notifications.frmNotifications());
        }

        private void mnuPriceLists_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.PriceLists.frmPriceLists());
        }

        #endregion

        #region Kontrahenci

        private void dostawcyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The three contractor handlers all use frmAccounts and differ only in which of its
            // three flags is true. This one sets the second flag, odbiorcy sets the first and
            // pracownicy sets the third.
            var fDostawcy = new frmAccounts(false, true, false);
            OtworzFormeMDI(fDostawcy);
        }

        private void odbiorcyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fOdbiorcy = new frmAccounts(true, false, false);
            OtworzFormeMDI(fOdbiorcy);
        }

        private void pracownicyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fPracownicy = new frmAccounts(false, false, true);
            OtworzFormeMDI(fPracownicy);
        }

        private void historiakontrahentówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fKontrahenciHistory = new frmAccountsHistory();
            OtworzFormeMDI(fKontrahenciHistory);
        }

        private void importZExcelaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The import form is driven by the template returned from
            // SzablonyImportu.Kontrahenci().
            OtworzFormeMDI(new frmImport(SzablonyImportu.Kontrahenci()));
        }
        #endregion

        private void stanMagazynuToolStripMenuItem_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new frmStanMagazynuWDniu());
        }

        private void wynikiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the same report form as mnuZyskTowary_Click.
            OtworzFormeMDI(new frmZyskZeSprzedazy());
        }

        private void stanyMagazynówToolStripMenuItem_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new frmStanyMagazynowWDniu());
        }

        private void snReportToolStripMenuItem_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.SerialNumbers.frmSerialNumbersReport());
        }

        private void raportNumerówSeryjnychNaStanieToolStripMenuItem_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.SerialNumbers.frmSerialNumbersOnStockReport());
        }

        private void szczegółowyRaportPrzesunięćToolStripMenuItem_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new frmSzczegolowyRaportPrzesuniec());
        }

        private void zestawienieIlościowePrzesunięćToolStripMenuItem_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new frmTowaryDlaTypuIGrupy());
        }

        private void towaryDlaKonrahentaToolStripMenuItem_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new frmTowaryDlaKontrahenta());
        }

        private void mnuIloscIwartosc_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmObrotTowarami());
        }

        #region Towary

        private void mnuInactiveArticles_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new Forms.Reports.Items.frmInactiveArticles());
        }

        #endregion

        private void dokumentyZWszystkichMagazynówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmDokumentyWszystkieMagazyny());
        }

        private void mnuSerialHistory_Click(object sender, EventArgs e)
        {
            var sHistory = new frmSerialHistory();
            OtworzFormeMDI(sHistory);
        }

        private void dokumentyWTymMagazynieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmDokumentyAktywnyMagazyn());
        }

        private void mnuZyskDokumenty_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmZyskDlaDokumentow());
        }

        private void mnuZyskTowary_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmZyskZeSprzedazy());
        }

        private void mnuInvoiceSaleProfitReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new magazyn.Forms.Reports.Invoices.frmInvoicesSaleProfitReport());
        }

        private void stanySzczegolowoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmStanSzczegolowo());
        }

        private void mnuBilansKontrahenta_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmBilansKontrahenta());
        }

        private void tsmAssemblyReport_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new Forms.Reports.frmAssemblyReport());
        }

        private void mnuDatyWaznosci_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new frmDatyWaznosci());
        }

        private void mnuWarehouseValueChangeReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.frmWarehouseValueReport());
        }

        private void mnuReceivedIssuedReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Relations.frmReceivedIssuedReport());
        }

        private void mnuRaportZaokraglen_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Relations.frmReceivedIssuedReport());
        }

        private void mnuArticlesForOrders_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Orders.frmArticlesForOrders());
        }

        private void mnuArticlesForTransport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Items.frmArticlesForTransport());
        }

        private void mnuArticlesOnInvoices_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Invoices.frmArticlesOnInvoices());
        }

        private void mnuInvoiceSellReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Invoices.frmInvoiceSellReport());
        }

        private void mnuReceivedIssuedDetailedReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Relations.frmReceivedIssuedDetailedReport());
        }

        private void mnuManageDedicatedReports_Click(object sender, EventArgs e) {
            // After the modal manager closes, whatever its result, the dedicated report menu
            // entries are rebuilt and control visibility is applied again. Reports added, removed
            // or renamed in the manager therefore show up at once.
            var frm = new magazyn.Forms.DedicatedReports.frmReportsMgmt();
            frm.ShowDialog(this);
            ReloadDedicatedReportsMenuItems();
            UstawWidocznoscKontrolek();
        }

        private void mnuDedicatedReportWizard_Click(object sender, EventArgs e) {
            var frm = new magazyn.Forms.DedicatedReports.frmDedicatedReportWizard();

            // Menus are refreshed only when the wizard ends with OK. If its OpenReport flag is
            // also set, frm.Report is opened as an MDI child through Program.g_FormaGlowna.
            if (frm.ShowDialog() == DialogResult.OK) {
                ReloadDedicatedReportsMenuItems();
                UstawWidocznoscKontrolek();

                if (frm.OpenReport) {
                    var frmReport = new magazyn.Forms.DedicatedReports.frmDedicatedReport(frm.Report);
                    Program.g_FormaGlowna.OtworzFormeMDI(frmReport);
                }
            }
        }

        private void DedicatedReportItem_Click(object sender, EventArgs e) {
            // Bierzemy nazwę raportu z klikniętego przycisku menu i przekazujemy do frmDedicatedReport
            if (sender != null && sender is ToolStripMenuItem) {
                var reportName = ((ToolStripMenuItem)sender).Text;
                // GetReport looks the report up by that caption, so the menu text has to match the
                // stored report name.
                var report = Logika.DAO.DedicatedReportsDAO.Instance.GetReport(reportName);

                // A null result produces a warning naming the caption, and no window opens.
                if (report == null) {
                    MsgBox.ShowWarning("Brak raportu o nazwie: @1", reportName);
                    return;
                }

                var frmReport = new magazyn.Forms.DedicatedReports.frmDedicatedReport(report);
                OtworzFormeMDI(frmReport);
            }
        }

        private void mnuRelationsWZFVReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Relations.frmWZFVRelations());
        }

        private void mnuRelationsFVWZ_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Relations.frmFVWZRelations());
        }

        private void mnuRelationsZOWZFVDetailed_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Relations.frmZOWZFVDetailedRelations());
        }

        private void mnuFvzPzWzRelationsReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Relations.frmFvzPzWzDetailedRelations());
        }

        private void mnuNumerationLeaks_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Documents.frmDocNumerationLeaks(false));
        }

        private void mnuOrdersAnalysis_Click(object sender, EventArgs e) {
            var frmAnalysis = new magazyn.Forms.Reports.Orders.frmOrderAnalysis();
            OtworzFormeMDI(frmAnalysis);
        }

        private void mnuNotRealizedItemsOnOrders_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.Orders.frmNotRealizedItemsOnOrders());
        }

        private void mnuRevenueReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.frmRevenueReport());
        }

        private void mnuDemandReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.frmDemandReport());
        }

        private void mnuItemsOnLocatioonShiftDocs_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.frmItemsOnLocatioonShiftDocs());
        }

        private void mnuGalberaReportZaladunki_Click(object sender, EventArgs e) {
            var frm = new Galbera.Forms.frmGalberaReportZaladunki();
            OtworzFormeMDI(frm);
        }

        private void mnuGalberaRaportAkordu_Click(object sender, EventArgs e) {
            var frm = new frmGalberaRaportAkordu();
            OtworzFormeMDI(frm);
        }

        private void mnuGalberaIntrastat_Click(object sender, EventArgs e) {
            var frm = new magazyn.Forms.DedicatedReports.frmGalberaRaportIntrastat();
            OtworzFormeMDI(frm);
        }

        private void mnuRentalDocs_Click(object sender, EventArgs e) {
            OtworzFormeRuchowMagazynowych(RRM.Wypozyczenie);
        }

        private void mnuRentReturnDocs_Click(object sender, EventArgs e) {
            OtworzFormeRuchowMagazynowych(RRM.ZwrotWypozyczenia);
        }

        private void mnuStatuses_Click(object sender, EventArgs e) {
            // Status editor built for the RentalDocument type, with its window title replaced by a
            // translated one, and shown modally.
            var frm = new Forms.Documents.frmComplexStatuses(Forms.Documents.ComplexStatusTypes.RentalDocument);
            frm.Text = T.R("Statusy wypożyczeń");
            frm.ShowDialog(this);
        }

        private void mnuRentalUnits_Click(object sender, EventArgs e) {
            // Rental unit dictionary, shown modally rather than as an MDI child, with a
            // default-flag column IsDefault.
            var frm = new frmComboItemsEdit(T.R("Jednostki rozliczeniowe wypożyczalni"), T.R("Jednostka rozliczeniowa"), "RentalUnits", 100, "IDRentalUnit", "Name", "IsDefault", null, Properties.Resources.JednostkiRozliczeniowe);
            var mColData = new ComboItemsEditColumnData("Minutes", T.R("Liczba Minut"), ComboItemsEditColumnDataTypes.Int);
            // Minutes is an Int column capped at 100000 through MaxValue.
            mColData.MaxValue = 100000;
            frm.AdditionalColumns.Add(mColData);
            frm.AdditionalColumns.Add(new ComboItemsEditColumnData("FullUnits", T.R("Tylko pełne jednostki"), ComboItemsEditColumnDataTypes.Bool));
            // The two working-day flags pass the same fourth argument, Dni robocze, which the
            // other Bool columns here leave out.
            frm.AdditionalColumns.Add(new ComboItemsEditColumnData("WorkingDaysOnly", T.R("Tylko dni robocze (Pn-Pt)"), ComboItemsEditColumnDataTypes.Bool, "Dni robocze"));
            frm.AdditionalColumns.Add(new ComboItemsEditColumnData("WorkingDaysWithSaturday", T.R("Tylko dni robocze + soboty (Pn-Sb)"), ComboItemsEditColumnDataTypes.Bool, "Dni robocze"));
            frm.ShowDialog(this);
        }

        private void mnuRentedItemsReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.RentalReports.frmRentedItemsReport());
        }

        private void mnuReturnedItemsReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.frmReturnedItemsReport());
        }

        private void mnuOnStockRentalReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.RentalReports.frmOnStockRentalReport());
        }

        private void mnuRentalRelations_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.RentalReports.frmRentalRelations());
        }

        private void mnuRentalHistoryReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.RentalReports.frmRentalHistoryReport());
        }

        private void mnuInvoiceFromRentalsWizard_Click(object sender, EventArgs e) {
            // Modal wizard owned by this window; nothing is done after it closes.
            var frm = new magazyn.Forms.Documents.Orders.frmInvoiceFromRentalsWizard();
            frm.ShowDialog(this);
        }

        private void mnuRentalInvoicingDetailsReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.RentalReports.frmRentalInvoicingDetailsReport());
        }

        private void btnNewReservation_Click(object sender, EventArgs e) {
            // The editor is given -1 as its id instead of the id of an existing reservation.
            OtworzFormeMDI(new Forms.Documents.Reservations.frmReservationEdit(-1));
        }

        private void mnuReservationDocuments_Click(object sender, EventArgs e) {
            // The reservation list is built for RRM.Rezerwacja.
            OtworzFormeMDI(new Forms.Documents.Reservations.frmReservations(RRM.Rezerwacja));
        }

        private void mnuReservedItemsReport_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Reports.frmReservedItemsReport());
        }

        private void mnuPaymentRecords_Click(object sender, EventArgs e) {
            var frmP = new magazyn.Forms.Documents.Payments.frmPaymentRecords();
            OtworzFormeMDI(frmP);
        }

        private void mnuCashDocuments_Click(object sender, EventArgs e) {
            // The cash and bank handlers from here on all use frmCashDocuments and differ only in
            // the RRM value passed.
            OtworzFormeMDI(new Forms.Documents.Payments.frmCashDocuments(RRM.KasaPrzyjmie));
        }

        private void mnuCashPayments_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Documents.Payments.frmCashDocuments(RRM.KasaWyda));
        }

        private void mnuBankReceipt_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Documents.Payments.frmCashDocuments(RRM.BankPrzyjmie));
        }
    }
}
