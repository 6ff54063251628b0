/*
 * Builds the settings form's list of per-document-type options, loads every settings section when
 * a usable database is available, and saves them all when OK is pressed. On load,
 * InitDocumentOptionsItems must run before the section loaders so that LoadDocumentSettings, the
 * last of them, finds the option list filled. On OK, the database sections are checked, then
 * written between the creation of m_dbWriter and its ExecuteStatements call, then network settings
 * are saved, and finally global settings are reloaded from the database. The click handlers keep
 * dependent or mutually exclusive options consistent, and the radio handlers enable the controls
 * of the chosen connection mode.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Logika.DbUtils;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Modules;
using magazyn.Logika.PEF;
using magazyn.Properties;

namespace magazyn
{
    public partial class frmUstawienia : Form
    {
        /// <summary>
        /// Fills m_documentOptionItems with one entry per option, each tied to the setting name it
        /// stores and to the document types it applies to. The types come either as explicit RRM
        /// values or as int collections from DocHlpr. The final order is set by the sort at the
        /// end, not by the order of the Add calls.
        /// </summary>
        private void InitDocumentOptionsItems()
        {
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Obsługa rabatu na dokumentach WZ"), "RabatNaWZ", false, new[] { RRM.Sprzedaz }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Zapis elementów z wielu dostaw jako osobne linie"), "SeparateLinesOnWZ", false, new[] { RRM.Sprzedaz, RRM.ZmianaLokalizacji, RRM.PrzesuniecieMM ,RRM.Kompletacja}));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Wybór rodzaju transportu na dokumentach"), "RodzajeTransportu", false, DocHlpr.GetWarehouseTransferTypes()));

            // One list variable is reused and reassigned for several options that combine type
            // groups, so each option gets its own array via ToArray.
            List<int> list; 

            // The List constructor copies the helper's types, so adding Wypozyczenie here leaves
            // the helper's result untouched; the option covers order/invoice types plus rentals.
            list = new List<int>(DocHlpr.GetOrderOrInvoiceType());
            list.Add((int)RRM.Wypozyczenie);
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Obsługa rabatów"), "UseDiscounts", false, list.ToArray()));

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatycznie wybieraj najkorzystniejszy rabat"), "SelectBestDiscount", false, DocHlpr.GetOrderOrInvoiceType()));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Ustaw status faktury na podstawie ewidencji płatności"), "UpdateFVStatusBasedOnKPDocs", true, DocHlpr.GetInvoiceTypes(true, true)));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatycznie wykrywaj luki w numeracji faktur"), "MonitorInvoiceNumerationLeaks", false, DocHlpr.GetInvoiceTypes(true, false)));

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Blokuj magazyn źródłowy na MM"), "BlockSrcWarehouseOnMM", false, new[] { RRM.PrzesuniecieMM }));
            // This option is added only when both the warehouse and invoice modules are active, so
            // otherwise it does not appear in the list at all.
            if (ModuleManager.IsWarehouseActive() && ModuleManager.IsInvoicesActive())
            {
                // Unlike the checkbox options, this overload takes an integer default (0) and the
                // AutoNeverAsk type instead of a bool.
                m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatyczne tworzenie WZ z paragonów i faktur"), "AutoGenerateWZ", 0, typeof(AutoNeverAsk), new[] { RRM.Sprzedaz, RRM.Faktura, RRM.Paragon, RRM.FakturaZaliczkowaKoncowa }));
            }

            // Union of order/invoice, warehouse transfer, rental and reservation types; a type
            // returned by more than one helper is added more than once.
            list = new List<int>();
            list.AddRange(DocHlpr.GetOrderOrInvoiceType());
            list.AddRange(DocHlpr.GetWarehouseTransferTypes());
            list.AddRange(DocHlpr.GetRentalTypes());
            list.AddRange(DocHlpr.GetReservationTypes());

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatycznie otwórz okno dodawania towaru"), "AddItemOnDocumentLoad", false, list.ToArray()));

            list = new List<int>();
            list.AddRange(DocHlpr.GetWarehouseTransferTypes());
            list.AddRange(DocHlpr.GetRentalTypes());

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Obsługa lokalizacji magazynowych"), "WarehouseLocations", false, list.ToArray()));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Pilnuj jednej lokalizacji na dokumentach magazynowych"), "KeepOneLocationOnDocuments", false, new[] { RRM.Sprzedaz, RRM.Dostawa, RRM.ZwrotDoDostawcy, RRM.ZwrotOdOdbiorcy, RRM.PrzychodWewnetrzny, RRM.RozchodWewnetrzny }));

            // ListHelper.Add returns the item it added, which lets the lot-number handler be
            // attached to its checkbox in the same statement.
            ListHelper.Add(
                m_documentOptionItems, new DocumentOptionItem(T.R("Obsługa numeru serii i daty ważności"), "Serie", false, DocHlpr.GetWarehouseTransferTypes()))
                .ChkBox.Click += ChkLotNr_Click;

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Obsługa grupowania towarów na wydrukach magazynowych"), "SumowanieNaDokumentach", false, DocHlpr.GetWarehouseTransferTypesWithKM()));

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Grupowanie towarów na fakturach i zamówieniach"), "ItemGroupingOnSellDocs", false, DocHlpr.GetOrderOrInvoiceType()));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Grupowanie towarów na dokumentach magazynowych"), "ItemGroupingOnWarehouseDocuments", false, new[] { RRM.Dostawa, RRM.PrzychodWewnetrzny, RRM.Sprzedaz, RRM.RozchodWewnetrzny, RRM.ZwrotDoDostawcy, RRM.ZwrotOdOdbiorcy, RRM.BilansOtwarcia, RRM.Kompletacja ,RRM.ArkuszSpisowy ,RRM.PrzesuniecieMM}));

            list = new List<int>();
            list.AddRange(DocHlpr.GetWarehouseTransferTypes());
            list.AddRange(DocHlpr.GetRentalTypes());
            
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Obsługa grup kosztów dla dokumentów"), "GrupyKosztow", false, list.ToArray()));

            // Here the types are passed as separate arguments rather than an array, so this
            // constructor takes a params list.
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Obsługa scalania towarów"), "AllowItemComponents", false, RRM.Dostawa, RRM.ZamowienieDoDostawcy, RRM.ZamowienieOdOdbiorcy, RRM.Oferta));

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Blokuj zamówione towary na ZO"), "BlockOrderedItems", false, new[] { RRM.ZamowienieOdOdbiorcy }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Pozwól na zmianę nazwy towaru na zamówieniach"), "AllowItemNameChangeOnOrders", false, DocHlpr.GetOrderTypes()));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Pozwól na zmianę nazwy towaru na fakturach"), "AllowItemNameChangeOnInvoices", false, DocHlpr.GetInvoiceTypes()));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Blokuj zmianę daty przy zaburzonej numeracji faktur"), "BlockWhenInvoiceNumberOrderIsViolated;" , false , DocHlpr.GetInvoiceTypes(true , false)));
            // documentOptionFieldItem is reused for items that need extra setup, such as Span or a
            // click handler, before being added.
            var documentOptionFieldItem = new DocumentOptionItem(T.R("Automatycznie dodawaj nowe towary przy tworzeniu dokumentów"), "AutoCreateItemsWhileAddingToOrders", false, DocHlpr.GetOrderTypes());
            documentOptionFieldItem.Span = true;
            m_documentOptionItems.Add(documentOptionFieldItem);
            documentOptionFieldItem = new DocumentOptionItem(T.R("Dokumenty PZ tworzą kartoteki towarów"), "AutoCreateItemsOnPZ", false, new[] { RRM.Dostawa });
            // The handler refuses this option while serial numbers are enabled; see
            // AutoCreateItemsOnPZCheckBox_Click.
            documentOptionFieldItem.ChkBox.Click += AutoCreateItemsOnPZCheckBox_Click;
            m_documentOptionItems.Add(documentOptionFieldItem);
            documentOptionFieldItem = new DocumentOptionItem(T.R("Blokuj usuwanie nowych dokumentów w przypadku braku uprawnień"), "BlockDeletingNewDocsIfNoPermissions", false, DocHlpr.GetAllTypes());
            documentOptionFieldItem.Span = true;
            m_documentOptionItems.Add(documentOptionFieldItem);

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Obliczaj koszty wypożyczeń"), "CalculateRentalCosts", true, DocHlpr.GetRentalTypes()));

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatycznie aktualizuj ceny na powiązanych WZ"), "AutoUpdateWZPricesAfterPZModification", false, new[] { RRM.Dostawa }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Blokuj towary na fakturach proforma"), "BlockItemsOnProformaInvoices", false, new[] { RRM.FakturaProforma }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatycznie aktualizuj cenę produktów"), "AutoCalculateProductsPriceOnAssembly", false, new[] { RRM.Kompletacja }));
            documentOptionFieldItem = new DocumentOptionItem(T.R("Automatycznie przeliczaj ceny po zmianie kursu waluty (waluta obca -> waluta bazowa)"), "AutoRecalculateCurrencyPricesOnInvoices", false, new[] { RRM.Faktura });
            documentOptionFieldItem.Span = true;
            m_documentOptionItems.Add(documentOptionFieldItem);
            documentOptionFieldItem = new DocumentOptionItem(T.R("Włącz wycofywanie/akceptowanie kompletacji"), "AllowRollbackAssemblyDocuments", false, new[] { RRM.Kompletacja });
            // This option and AllowTwoStepAssembly each get a handler that unchecks the other one,
            // so the two cannot be on together.
            documentOptionFieldItem.ChkBox.Click += AllowRollbackAssemblyDocuments_Click;
            m_documentOptionItems.Add(documentOptionFieldItem);

            documentOptionFieldItem = new DocumentOptionItem(T.R("Włącz dwuetapową kompletację"), "AllowTwoStepAssembly", false, new[] { RRM.Kompletacja });
            documentOptionFieldItem.ChkBox.Click += AllowTwoStepAssembly_Click;
            m_documentOptionItems.Add(documentOptionFieldItem);

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Włącz potwierdzanie przesunięcia w docelowym magazynie"), "AllowRollbackInterbranchTransfer", false, new[] { RRM.PrzesuniecieMM }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Proponuj tą samą lokalizację dla towarów"), "SuggestMajorityLocation", false, new[] { RRM.Dostawa ,RRM.PrzychodWewnetrzny}));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatyczne kompletowanie brakujących produktów"), "AutoAssemblyProducts", false, new[] { RRM.Sprzedaz }));
            // Shares its label with the previous entry but stores a different setting and applies
            // to invoices and receipts instead of WZ.
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatyczne kompletowanie brakujących produktów"), "AutoAssemblyProductsFV", false, new[] { RRM.Faktura , RRM.Paragon }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Pozwalaj na dodawanie niepełnych bibliotek surowców"), "AllowAddLackingLibrariesOnAssembly", false, new[] { RRM.Kompletacja }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatycznie aktualizuj sugerowane ceny zakupu"), "AutoUpdateSuggestedPurchasePriceOnPZ", false, new[] { RRM.Dostawa }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatycznie aktualizuj sugerowane ceny zakupu"), "AutoUpdateSuggestedPurchasePriceOnFVZ", false, new[] { RRM.FakturaZakupowa }));

            // AddDocumentOptionItem returns the new item so its checkbox can be wired up; checking
            // it also turns on WarehouseLocations.
            var item = AddDocumentOptionItem(T.R("Wymuszaj wprowadzanie lokalizacji"), "ForceLocationSpecifying", false, new[] { RRM.BilansOtwarcia, RRM.ArkuszSpisowy, RRM.Dostawa, RRM.PrzychodWewnetrzny, RRM.PrzesuniecieMM, RRM.ZwrotOdOdbiorcy, RRM.ZmianaLokalizacji });
            item.ChkBox.Click += ChkBox_ForceLocationSpecifying_Click;

            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Uwzględniaj przy liczeniu kolumny 'Zamówione'"), "IncludeProformaInOrderedItems", false, new[] { RRM.FakturaProforma }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Ograniczaj ilość surowca na podstawie definicji produktu"), "LimitMaterialQty", false, new[] { RRM.Kompletacja }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Pobieraj cenę produktu z surowców"), "SetProductPriceBasedOnMaterialPrice", false, new[] { RRM.Kompletacja }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Blokuj przeliczanie cen gdy WZ powiązany z zamówieniem"), "BlockPriceRecalcOnWzIfRelatedToZO", false, RRM.Sprzedaz));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Aktualizuj kurs waluty na wygenerowanych FV/WZ"), "AutoUpdateCurrencyRatesOnGeneratedDocs", false, new[] { RRM.ZamowienieOdOdbiorcy }));
            // Several statements share this line: after the MM price option, a numeric option for
            // orders to suppliers is built with three numeric arguments instead of a bool, marked
            // Span and added.
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Zmiana ceny w magazynie docelowym"), "PriceSupportOnInterbranchTransfer", false, new[] { RRM.PrzesuniecieMM })); documentOptionFieldItem = new DocumentOptionItem(T.R("Blokuj zmianę ceny na powiązanych PZ/FVZ o więcej niż (%):"), "BlockPriceChangeOnGeneratedDocsZD", 0, 500, 100, new[] { RRM.ZamowienieDoDostawcy }); documentOptionFieldItem.Span = true; m_documentOptionItems.Add(documentOptionFieldItem);
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Ostrzegaj jeśli wartości produktów i surowców są różne"), "AlertIfProductsAndMaterialsValsDiffer", false, new[] { RRM.Kompletacja }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Dedykowane kolumny elementu kopiuj z kartoteki towaru"), "CopyDedicatedFieldsFromItemToElement", false, new[] { RRM.Wypozyczenie }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Ceny sprzedaży takie same jak ceny zakupu"), "SalesPricesEqualToPurchasePrices", false, new[] { RRM.Sprzedaz }));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Wymagaj uzupełnienia pola 'Status faktury'"), "InvoiceStatusMandatory", false, DocHlpr.GetInvoiceTypes(true, true)));
            // The label's @1 placeholder is replaced with the default currency's short name, so
            // the displayed text depends on the configured currency.
            m_documentOptionItems.Add(new DocumentOptionItem(Str.Fmt(T.R("Podpowiadaj generowanie paragonów klientom biznesowym do kwoty [@1]"), Ustawienia.DefaultCurrency.ShortName ), "SuggestReceiptB2BGenerationValueLimit", 0, 10000, 400, new[] { RRM.Sprzedaz }) { Span = true });
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Obligatoryjna rezerwacja dostaw"), "AlwaysReserveDeliveriesOnRZ", false, RRM.Rezerwacja));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Włącz wycofywanie/akceptowanie wypożyczeń"), "AllowRollbackRentalDocuments", false, RRM.Wypozyczenie));
            m_documentOptionItems.Add(new DocumentOptionItem(T.R("Automatycznie generuj dokumenty kasowe (gotówka)"), "AutoGenerateCashDocuments", false, new[] { RRM.Faktura, RRM.Paragon, RRM.FakturaZaliczkowaKoncowa, RRM.FakturaZakupowa, RRM.KorektaFakturyZakupowej, RRM.KorektaFaktury, RRM.KorektaParagonu }));
            // Sorts by the displayed, translated label using string.Compare, so the order follows
            // the current language; List.Sort is unstable, so entries with equal labels keep no
            // guaranteed relative order.
            m_documentOptionItems.Sort((item1, item2) => string.Compare(item1.Name, item2.Name));
        }

        /// <summary>
        /// Creates an option from a bool default and RRM types, appends it to m_documentOptionItems
        /// and hands it back so the caller can attach handlers.
        /// </summary>
        private DocumentOptionItem AddDocumentOptionItem(string name, string settingName, bool defaultValue, params RRM[] types)
        {
            var item = new DocumentOptionItem(name, settingName, defaultValue, types);
            m_documentOptionItems.Add(item);
            return item;
        }

        /// <summary>
        /// Loads every settings section into the form's controls, then marks the form as
        /// initialized.
        /// </summary>
        private void frmUstawienia_Load(object sender, EventArgs e)
        {
            // Start time for the load-duration trace written at the end.
            var begin = DateTime.Now;

            // Jeżeli nie jest podłączony do bazy to nie ma co wczytywać ustawień.
            // Jeżeli jest to baza uszkodzona to tez nie wczytuj, bo wykorzysta to Logika.Ustawienia i się popsuje
            if (!UstawieniaSieci.IsConnectedToDB || UstawieniaSieci.IsMasterConnection() || Program.g_FormaGlowna.KontrolaWersji.LastResult == KontrolaWersji.AktualizujBazeDanychResults.DBUpdateFailure)
            {
                // This block only clears the flag; it never sets it to true, so its starting value
                // comes from elsewhere in the class.
                czyJestBaza = false;
            }

            // Database-backed sections are skipped entirely without a usable database, which
            // leaves their controls and the option list empty.
            if (czyJestBaza)
            {
                // Must precede LoadDocumentSettings, which comes last and reads the option list
                // built here.
                InitDocumentOptionsItems();
                WczytajUstawieniaKontrahentow();
                WczytajUstawieniaDokladnosci();
                WczytajUstawieniaMetodyLiczeniaWartosci();
                WczytajUstawieniaSortowanieNaDokumentach();
                WczytajUstawieniaFirmy();
                WczytajUstawieniaKolektora();
                WczytajUstawieniaEmail();
                WczytajUstawieniaArchiwizacji();
                WczytajUstawieniaWydruku();
                InitDedicatedColumnsTab();
                LoadVATSettings();
                LoadCurrencySettings();
                LoadGeneralSettings();
                LoadFiscalSettings();
                LoadItemSettings();
                LoadPefSettings();
                LoadKsefSettings();
                LoadDocumentSettings();
            }
            // Network settings are loaded in every case, so the connection can be configured even
            // when no database is available.
            WczytajUstawieniaSieciowe();

            // Writes the elapsed load time in seconds to the trace output.
            Trace.TraceInformation("Czas ładowania okna ustawień: " + DateTime.Now.Subtract(begin).TotalSeconds + " sek.");

            // Set only after all load steps, including the network one, have run.
            m_isInitialized = true;
        }

        /// <summary>
        /// Checks and saves all sections, then reloads global settings and closes the form; any
        /// early return keeps the form open with the user's edits.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Database sections are saved only with a usable database and when
                // m_ustawieniaSieci is false; otherwise only the network settings below are saved.
                if (czyJestBaza && !m_ustawieniaSieci)
                {
                    // On failure this returns without a message of its own here; any feedback
                    // comes from VerifyInputData.
                    if (!VerifyInputData())
                        return;

                    if (!VerifyDedicatedColumns())
                    {
                        // Switches to the dedicated-columns tab so the user sees the failed check.
                        tabMain.SelectedTab = tabKolumny;
                        return;
                    }

                    // Company settings are saved before the currency check, so when that check
                    // fails and returns, this save has already run.
                    ZapiszUstawieniaFirmy();

                    if (!VerifyAllCurrenciesAssignment())
                    {
                        return;
                    }

                    // A fresh writer is created for each OK press; the Save calls below run
                    // between its creation and ExecuteStatements, and it is cleared afterwards.
                    m_dbWriter = new DbCachedWriter();

                    SaveDocumentSettings();
                    ZapiszUstawieniaKontrahentow();
                    ZapiszUstawieniaDokladnosci();
                    ZapiszUstawieniaMetodyLiczeniaWartosci();
                    ZapiszUstawieniaSortowanieNaDokumentach();
                    SaveDedicatedColumns();
                    ZapiszUstawieniaKolektora();
                    ZapiszUstawieniaArchiwizacji();
                    ZapiszUstawieniaEmail();
                    ZapiszUstawieniaWydruku();
                    SaveVATSettings();
                    SaveCurrencySettings();
                    SaveGeneralSettings();
                    SaveFiscalSettings();
                    SaveItemSettings();
                    SavePefSettings();
                    SaveKsefSettings();

                    // The prompt appears only when m_closeAllWindows is set; answering No skips
                    // closing the MDI windows but the settings are still written.
                    if (m_closeAllWindows)
                    {
                        if(MsgBox.ShowQuestion("Wprowadzone zmiany do prawidłowego działania wymagają zamknięcia wszystkich otwartych okien. Czy kontynuować?") == DialogResult.Yes)
                        {
                            Program.g_FormaGlowna.ZamknijWszystkieFormyMDI();
                        }
                    }

                    // Runs the writer's statements only after every Save call and the window
                    // prompt have finished.
                    m_dbWriter.ExecuteStatements();
                    m_dbWriter = null;
                }

                // A false result keeps the form open, even though any database sections have
                // already been written above.
                if (!ZapiszUstawieniaSieciowe())
                    return;
            }
            catch (Exception ex)
            {
                // Any exception from the checks or saves is shown with its message, and the form
                // stays open.
                MsgBox.ShowError(ex, "Wystąpił błąd przy zapisie danych: @1", ex.Message);
                return;
            }

            // The reload and close only happen while connected; without a connection the form
            // stays open after a successful save.
            if (UstawieniaSieci.IsConnectedToDB)
            {
                // Settings, document event triggers and warehouse settings are reloaded only when
                // the program's tables exist in the database.
                if (DatabaseManager.ExistSelvaRioTables())
                {
                    Ustawienia.WczytajUstawieniaZBazy();            // wczytaj ustawienia na nowo
                    DocumentEventManager.Instance.ReloadTriggers(); // wczytaj eventy na nowo
                    Magazyny.WczytajUstawienia();
                    Ustawienia.OdswiezDaneUstawien();
                }
                // Closes with OK; the main form's controls are refreshed only when it exists and a
                // current warehouse is set.
                DialogResult = DialogResult.OK;
                Close();
                if (Program.g_FormaGlowna != null && Magazyny.AktualnyMagazyn != null)
                {
                    Program.g_FormaGlowna.UstawWidocznoscKontrolek();
                }
            }
        }

        /// <summary>
        /// Closes without saving; nothing in the form is written.
        /// </summary>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Turning this option on unchecks two-step assembly after a warning; turning it off leaves
        /// the other option as it is.
        /// </summary>
        private void AllowRollbackAssemblyDocuments_Click(object sender, EventArgs e)
        {
            if (sender is CheckBox && ((CheckBox)sender).Checked)
            {
                var item = GetDocumentOptionItem("AllowTwoStepAssembly");

                if (item.ChkBox.Checked)
                {
                    MsgBox.ShowWarning("Włączenie akceptacji/wycofywania kompletacji spowoduje wyłączenie opcji dwuetapowej kompletacji.");
                    item.ChkBox.Checked = false;
                }
            }
        }

        /// <summary>
        /// Mirror of AllowRollbackAssemblyDocuments_Click: turning two-step assembly on unchecks
        /// rollback/accept of assembly documents.
        /// </summary>
        private void AllowTwoStepAssembly_Click(object sender, EventArgs e)
        {
            if (sender is CheckBox && ((CheckBox)sender).Checked)
            {
                var item = GetDocumentOptionItem("AllowRollbackAssemblyDocuments");

                if (item.ChkBox.Checked)
                {
                    MsgBox.ShowWarning("Włączenie dwuetapowej kompletacji spowoduje wyłączenie opcji akceptacji/wycofywania kompletacji.");
                    item.ChkBox.Checked = false;
                }
            }
        }

        /// <summary>
        /// Only acts in one direction: checking this option switches warehouse locations on, while
        /// later unchecking locations is not blocked here.
        /// </summary>
        private void ChkBox_ForceLocationSpecifying_Click(object sender, EventArgs e)
        {
             if (sender is CheckBox && ((CheckBox)sender).Checked)
            {
                var item = GetDocumentOptionItem("WarehouseLocations");

                if (!item.ChkBox.Checked)
                {
                    MsgBox.ShowInfo("Włączenie tej opcji spowoduje również włączenie obsługi lokalizacji.");
                    item.ChkBox.Checked = true;
                }
            }
        }

        /// <summary>
        /// Refuses to leave this option checked while serial numbers are on: the box is unchecked
        /// first and the warning is shown afterwards.
        /// </summary>
        private void AutoCreateItemsOnPZCheckBox_Click(object sender, EventArgs e)
        {
            if ((sender is CheckBox) == false)
                return;

            var chk = (CheckBox)sender;

            if (chk.Checked && this.chkSerialNumbers.Checked)
            {
                chk.Checked = false;
                MsgBox.ShowWarning("Nie można aktywować tej opcji jeśli obsługa numerów seryjnych jest włączona.");
            }
        }

        /// <summary>
        /// Opens the folder holding the database files in the shell; it does nothing unless the
        /// network mode is LocalDB.
        /// </summary>
        private void btnOpenMdfFolder_Click(object sender, EventArgs e)
        {
            if (UstawieniaSieci.GetNetworkSettingsMode() != NetworkSettingsModes.LocalDB)
                return;

            //wyznaczam ścieżkę folderu, w którym znajduje się mdf
            //poniższy kod pozwala uniknąć sytuacji, w której
            //generycznie wyznaczona ścieżka do pliku jest wskazaniem się na virtualizowane pliki
            //w razie próby edycji pliku, system klonuje ten plik i edytuje właśnie tego klona, co oczywiście nie ma sensu,
            //bo taki klon nie będzie brał udziału w obsłudze bazy

            //sprawdzamy, czy ścieżka jest zwirtualizowana w wyniku działania UAC
            //dzięki temu pliki, które faktycznie są zwirtualizowane pomiędzy Virtual Store i Program Files wyświetlimy poprawnie
            //pliki niezwirtualizowane (nie podlegające działaniu UAC), a ktore np. leżą w dysku innym niż C nie zostaną poprawnie wyświetlone
            string mdfFilePath = FileUtils.GetUACVirtualizationFolder("Baza danych");

            //jeśli ścieżka jest pusta (nie jest zwirtualizowana), wyznaczamy ją generycznie
            if (string.IsNullOrEmpty(mdfFilePath))
                mdfFilePath = Program.g_SciezkaProgramu + @"\Baza danych";

            // The chosen path is traced before opening it, including when opening then fails.
            Trace.TraceInformation("lokalizacja bazy danych: " + mdfFilePath);

            try
            {
                // Starting a folder path opens it through the shell; any failure, such as a
                // missing folder, is shown to the user instead of being thrown.
                Process.Start(mdfFilePath);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się otworzyć katalogu @1: @2", mdfFilePath, ex.Message);
            }
        }

        /// <summary>
        /// Enables the LocalDB buttons only while single-computer mode is selected.
        /// </summary>
        private void rdoSingle_CheckedChanged(object sender, EventArgs e)
        {
            var c = rdoSingle.Checked;

            // Each radio's CheckedChanged also fires when it becomes unchecked, so switching modes
            // runs both the old and the new handler, each calling NetworkSettingsChanged.
            btnLocalDBInstance.Enabled = btnOpenMdfFolder.Enabled = c;

            NetworkSettingsChanged();
        }

        /// <summary>
        /// Enables the server name, instance and instance-search controls only while client mode is
        /// selected.
        /// </summary>
        private void rdoClient_CheckedChanged(object sender, EventArgs e)
        {
            var c = rdoClient.Checked;

            txtServerInst.Enabled = txtServer.Enabled = btnClinetInstances.Enabled = c;

            NetworkSettingsChanged();
        }

        /// <summary>
        /// Enables the local computer name, instance and server-info controls only while server
        /// mode is selected.
        /// </summary>
        private void rdoServer_CheckedChanged(object sender, EventArgs e)
        {
            var c = rdoServer.Checked;

            txtComputerInstance.Enabled = txtComputerName.Enabled = btnServerInstances.Enabled = btnServerInfo.Enabled = c;

            NetworkSettingsChanged();
        }

        /// <summary>
        /// Marks network settings as changed whenever the field loses focus, even if its text was
        /// not edited.
        /// </summary>
        private void txtServer_Leave(object sender, EventArgs e)
        {
            czyZmienionoUstawieniaSieci = true;
        }

        /// <summary>
        /// Runs the packaging-group SQL script, with the current language as a parameter, each time
        /// the box becomes checked, whether by the user or by code setting Checked; unchecking runs
        /// nothing.
        /// </summary>
        private void chkOpakowania_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOpakowania.Checked)
            {
                db.SqlNonQuery("GrupyTowarow.InsertOpakowania.sql", new SqlParameter("@Lang", T.Language));
            }
        }

        /// <summary>
        /// This handler and chkCenaJakoMarza_CheckedChanged keep exactly one price mode checked.
        /// For example, checking this box sets the margin box to false, and that handler then sets
        /// this box to true, which it already is, so the chain stops.
        /// </summary>
        private void chkCenaZKartoteki_CheckedChanged(object sender, EventArgs e)
        {
            chkCenaJakoMarza.Checked = !chkCenaZKartoteki.Checked;
        }

        /// <summary>
        /// Counterpart of chkCenaZKartoteki_CheckedChanged; each sets the other box to the inverse
        /// of its own state.
        /// </summary>
        private void chkCenaJakoMarza_CheckedChanged(object sender, EventArgs e)
        {
            chkCenaZKartoteki.Checked = !chkCenaJakoMarza.Checked;
        }

        /// <summary>
        /// When price visibility is allowed, enables or disables the price, total and quantity
        /// decimal fields and the price-mode boxes together with this checkbox.
        /// </summary>
        private void chkWidocznoscCen_CheckedChanged(object sender, EventArgs e)
        {
            // If price visibility is not allowed, the dependent controls keep their current
            // enabled state.
            if (!Ustawienia.WidocznoscCenAllowed())
                return;

            lblLiczbaMiejscCeny.Enabled = chkWidocznoscCen.Checked;
            txtLiczbaMiejscCeny.Enabled = chkWidocznoscCen.Checked;

            lblLiczbaMiejscSumy.Enabled = chkWidocznoscCen.Checked;
            txtLiczbaMiejscSumy.Enabled = chkWidocznoscCen.Checked;

            lblLiczbaMiejscIlosci.Enabled = chkWidocznoscCen.Checked;
            txtLiczbaMiejscIlosci.Enabled = chkWidocznoscCen.Checked;

            chkCenaJakoMarza.Enabled = chkWidocznoscCen.Checked;
            chkCenaZKartoteki.Enabled = chkWidocznoscCen.Checked;
            chkUseMinSellPrice.Enabled = chkWidocznoscCen.Checked;

            // Only possible when both boxes are unchecked, since the paired handlers otherwise
            // keep one on; margin mode is chosen, and its handler then unchecks the item-card
            // price box.
            bool anyPriceModeChecked = (chkCenaJakoMarza.Checked | chkCenaZKartoteki.Checked);
            if (anyPriceModeChecked == false)
            {
                chkCenaJakoMarza.Checked = true;
            }

        }
    }
}
