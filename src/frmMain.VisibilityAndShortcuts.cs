/*
 * Controls what the main window shows and what it reacts to. Menu and toolbar visibility is set in
 * three steps that always run in the same order: PreSetupButtonsVisibility, then the per-object
 * rules in WidocznoscKontrolek.UstawDlaObiektu(this), then PostSetupButtonsVisibility, which can
 * override what the middle step set. UstawWidocznoscKontrolek, the settings-changed handler and
 * the setup wizard all rerun these steps. Shortcut keys are read from the menu table, put onto
 * leaf menu items, and recorded for toolbar buttons in m_shortcuts and in the button tooltips. The
 * Enabled state of the menus and buttons that need a warehouse follows Magazyny.AktualnyMagazyn,
 * and the remaining handlers open document lists, reports and wizards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace magazyn
{
    partial class frmMain
    {
        #region Setup Visibility

        /// <summary>
        /// Rebuilds visibility from scratch. The three fixed steps run first, then the flag and
        /// module checks below. Almost every later block only sets Visible to false, so it can hide
        /// an item the earlier steps showed but never shows one again. The exception is the Optima
        /// export item, which is assigned its setting directly.
        /// </summary>
        public void UstawWidocznoscKontrolek()
        {
            PreSetupButtonsVisibility();
            // Runs between the two fixed steps on purpose: the post step comes after it so its
            // module and settings rules win over the per-object rules.
            WidocznoscKontrolek.UstawDlaObiektu(this);
            PostSetupButtonsVisibility();

            //Ukryj kontrolki związane z numerami seryjnymi zawsze wtedy gdy w programie są one niedostępne:
            if (!Ustawienia.NumerySeryjne)
            {
                raportNumerówSeryjnychNaStanieToolStripMenuItem.Visible = false;
                mnuSerialHistory.Visible = false;
                snReportToolStripMenuItem.Visible = false;
            }
            if (!Ustawienia.Serie)
            {
                mnuDatyWaznosci.Visible = false;
                btnDatyWaznosci.Visible = false;
            }
            if (!Ustawienia.WarehouseLocations)
            {
                mnuWarehouseLocations.Visible = false;
                mnuLocationChangeDocuments.Visible = false;
            }
            if (!Ustawienia.Serie)
            {
                mnuBatchNrChangeDocuments.Visible = false;
                mnuBatchNumbers.Visible = false;
            }
            if (!Ustawienia.RodzajeTransportu)
            {
                mnuRodzajeTransportu.Visible = false;
            }
            if (!Ustawienia.GrupyKosztow)
            {
                mnuGrupyKosztow.Visible = false;
            }
            if (!Ustawienia.UseDiscounts)
            {
                mnuDiscounts.Visible = false;
            }
            if (!Ustawienia.UseCurrencies)
            {
                mnuCurrencyRates.Visible = false;
            }
            if (!Ustawienia.WidocznoscKontrahentow)
            {
                kontrahenciToolStripMenuItem.Visible = false;
            }
            else
            {
                // These three supplier, receiver and employee entries are checked only when the
                // contractors menu itself stays visible. When the whole menu is hidden their own
                // flags are not looked at.
                if (!Ustawienia.KontrahenciDostawcy) dostawcyToolStripMenuItem.Visible = false;
                if (!Ustawienia.KontrahenciOdbiorcy) odbiorcyToolStripMenuItem.Visible = false;
                if (!Ustawienia.KontrahenciPracownicy) pracownicyToolStripMenuItem.Visible = false;
            }

            mnuExportToOptimaBelbevik.Visible = Ustawienia.AllowExportToOptima;

            // In the foreign build, the whole JPK submenu and the integrator entry are hidden,
            // whatever the module checks below decide.
            if (Program.IsForeignVersion())
            {
                mnuGenerateJPK.Visible = false;
                mnuIntegratorSelvaRio.Visible = false;
            }
            if (!Logika.Modules.ModuleManager.IsInvoicesActive())
            {
                mnuGenerateJPKInvoices.Visible = false;
                mnuInvoiceSaleProfitReport.Visible = false;
            }
            if (!Logika.Modules.ModuleManager.IsWarehouseActive())
            {
                mnuGenerateJPKWarehouse.Visible = false;
            }
            // Available is used instead of Visible because Visible also depends on the parent menu
            // being shown. Available reports the item's own setting. For example, with invoices
            // and warehouse both inactive and the VAT entry hidden, all three report false and the
            // parent submenu is hidden too, so it never opens empty.
            if (!mnuGenerateJPKWarehouse.Available && !mnuGenerateJPKInvoices.Available && !mnuGenerateJPKVat.Available)
            {
                mnuGenerateJPK.Visible = false;
            }
            if (Program.IsForeignVersion() || !Logika.Modules.ModuleManager.IsInvoicesActive())
            {
                mnuImportInvoicesFromJPK.Visible = false;
            }

            // The rentals-to-invoice wizard needs both the invoices and the rental module; if
            // either one is inactive, it is hidden.
            if (!Logika.Modules.ModuleManager.IsInvoicesActive() || !Logika.Modules.ModuleManager.IsRentalActive())
                mnuInvoiceFromRentalsWizard.Visible = false;
            if (!Ustawienia.WarehouseLocations)
                mnuItemsOnLocatioonShiftDocs.Visible = false;
            if (!Ustawienia.UsePEF)
                mnuPefMessages.Visible = false;

            // Reordering runs last, after every visibility change above, so it works on the final
            // set of shown buttons.
            ReorderMainToolbar();
        }

        //Zamyka wszystkie formy, a jeżeli wykryje, że musi zamknąć, to zapyta użytkownika o to czy zamknąć
        private bool ZamknijWszystkieOknaMDI()
        {
            // The question is asked only when child windows are open. If the user answers anything
            // other than Yes, the method returns false and leaves the current warehouse untouched.
            // With no children, it goes straight on.
            if (MdiChildren.Length > 0)
            {
                DialogResult res = MsgBox.ShowQuestion("Aby otworzyć magazyn program musi zamknąć wszystkie okna. Czy chcesz kontynuować?");
                if (res == DialogResult.Yes)
                    ZamknijWszystkieFormyMDI();
                else
                    return false;
            }
            // Reached only when no child windows were open or the user agreed to close them; the
            // current warehouse is cleared before the caller opens another one.
            Magazyny.AktualnyMagazyn = null;
            return true;
        }

        public void ViewDocumentModal(int docID, RRM docType)
        {
            // The two flags are combined bitwise into one argument, so the document is opened with
            // both options at once.
            OtworzDokument(docID, docType, OpenDocumentFlags.LockId | OpenDocumentFlags.DocumentIdToRessurect);
        }

        /// <summary>
        /// Przygotowuje menu programu na podstawie skrótów zapisanych w BD. 
        /// Sterowane parametrami menu z rodzaju Zmienna.Visible
        /// </summary>
        public void PrepareMenuAndToolbarShortcuts()
        {
            // Loads all rows of the menu table whose variable ends in ".Visible", in one query. It
            // is keyed by the zmienna column, and the skrot column holds the shortcut value. The
            // lookups in the Prepare methods then read from this cache instead of querying once
            // per item.
            Logika.DbUtils.DbCachedReader cr = new Logika.DbUtils.DbCachedReader(
              "select * from menu where zmienna like '%.Visible'",
              "zmienna",
              "skrot");

            // The list of menu shortcut keys is rebuilt on every call. m_shortcuts is not reset
            // here; a button's entry in it is only removed when that button's stored key is zero.
            m_menuItemsShortcutKeys = new List<Keys>();

            PrepareItemsShortcuts(MainMenu.Items, cr);
            PrepareItemsShortcuts(mainToolbar.Items, cr);
        }

        /// <summary>
        /// Zwraca <c>True</c> jeśli przypisanie skrótu klawiszowego do menu <c>menu</c> się udało
        /// </summary>
        /// <param name="menu"></param>
        /// <returns></returns>
        public bool ShortcutKeyChanged(Logika.Model.MenuDataObject menu)
        {
            // A null menu or one without a name counts as nothing to change and is reported as
            // success.
            if (menu == null || String.IsNullOrEmpty(menu.Name)) return true;

            using (dbReader dbr = new dbReader("Menu.VariablesForName.sql", new SqlParameter[] { new SqlParameter("@Name", menu.Name) }))
            {
                while (dbr.Read())
                {
                    // Each row is one variable tied to the menu name. Its control name is the
                    // variable with ".Visible" stripped, for example "btnNowyPZ.Visible" becomes
                    // "btnNowyPZ".
                    string zmienna = dbr.Column("zmienna");
                    if (!String.IsNullOrEmpty(zmienna))
                    {
                        // Control names are recovered by removing ".Visible"; the menu item is looked up
                        // in the submenus too (Mono's Items.Find looks only under items of that name), a
                        // toolbar button only when exactly one is found, so missing names are skipped.
                        object item = WidocznoscKontrolek.FindControlWithName(MainMenu.Items, zmienna.Replace(".Visible", ""));
                        if (item is ToolStripMenuItem) {
                            // With a null store, the key is fetched from the DAO for this one
                            // item. A menu item with no stored key or an invalid key stops the
                            // loop and makes the whole call return false, even if later rows would
                            // have matched.
                            if (!PrepareMenuItemShortcut((ToolStripMenuItem)item, null))
                            {
                                return false;
                            }
                            // A matched menu item skips the toolbar lookup for the same row.
                            continue;
                        }
                        ToolStripItem[] objs = mainToolbar.Items.Find(zmienna.Replace(".Visible", ""), true);
                        if (objs != null && objs.Length == 1 && objs[0] is ToolStripButton)
                        {
                            // The button path has no result, so a matched button never makes the
                            // method return false.
                            PrepareButtonShortcut((ToolStripButton)objs[0], null);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Walks the tree recursively. Only leaf menu items get a shortcut; an item with drop-down
        /// children is descended into and gets none itself. Separators are skipped, and item types
        /// other than menu items and buttons are ignored.
        /// </summary>
        private void PrepareItemsShortcuts(ToolStripItemCollection items, Logika.DbUtils.DbCachedReader store)
        {
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripSeparator) continue;
                
                if (item is ToolStripMenuItem)
                {
                    if ((item as ToolStripMenuItem).DropDownItems != null && (item as ToolStripMenuItem).DropDownItems.Count > 0)
                    {
                        PrepareItemsShortcuts((item as ToolStripMenuItem).DropDownItems, store);
                    }
                    else
                    {
                        PrepareMenuItemShortcut(item as ToolStripMenuItem, store);
                    }
                }
                else if (item is ToolStripButton)
                {
                    PrepareButtonShortcut(item as ToolStripButton, store);
                }
            }
        }

        // Skrót litery button.Name.Visible
        private void PrepareButtonShortcut(ToolStripButton button, Logika.DbUtils.DbCachedReader store)
        {
            // The converter is used only to turn the key into readable text for the tooltip.
            Keys shortcutKey;
            KeysConverter shortcutKeysConverter = new KeysConverter();
            if (store != null)
            {
                // The stored integer is cast straight to Keys, and a missing name gives 0. For
                // example, Ctrl+N is stored as 131150, which is Control (131072) plus N (78).
                shortcutKey = (Keys)store.GetInt(button.Name + ".Visible", 0);
            }
            else
            {
                shortcutKey = magazyn.Logika.DAO.SelvaRioDAO.Instance.GetShortcutForButton(button.Name);
            }
            // A zero key means no shortcut: any previous entry for this button is forgotten and
            // the tooltip goes back to the plain button text.
            if (shortcutKey == 0)
            {
                if (m_shortcuts.ContainsKey(button.Name))
                {
                    m_shortcuts.Remove(button.Name);
                }
                button.ToolTipText = button.Text;
                return;
            }

            // The entry is overwritten by button name, so reloading replaces the old key instead
            // of adding a second one.
            m_shortcuts[button.Name] = shortcutKey;
            string toolTipHelpPre = button.ToolTipText;

            // Everything from the first "[" on is dropped, so a suffix added by an earlier call is
            // replaced instead of piling up. Any "[" in the original tooltip also cuts the text
            // there.
            if (button.ToolTipText.Contains("["))
            {
                toolTipHelpPre = button.ToolTipText.Substring(0, button.ToolTipText.IndexOf("["));
            }
            toolTipHelpPre = toolTipHelpPre.TrimEnd(' ', '\t');
            // For example, "Nowy PZ\t[Ctrl+N]" first becomes "Nowy PZ" and then gets the new key
            // appended after a tab, such as "Nowy PZ\t[Ctrl+Shift+P]".
            toolTipHelpPre = toolTipHelpPre + "\t[" + shortcutKeysConverter.ConvertToString(shortcutKey) + "]";

            button.ToolTipText = toolTipHelpPre;
        }

        /// <summary>
        /// Returns false when there is no stored key or the key is not accepted as a menu shortcut,
        /// and true only after the key has been assigned and recorded.
        /// </summary>
        private bool PrepareMenuItemShortcut(ToolStripMenuItem item, Logika.DbUtils.DbCachedReader store)
        {
            Keys shortcutKey;
            if (store != null)
            {
                shortcutKey = (Keys)store.GetInt(item.Name + ".Visible", 0);
            }
            else
            {
                shortcutKey = magazyn.Logika.DAO.SelvaRioDAO.Instance.GetShortcutForButton(item.Name);
            }
            if (shortcutKey == 0)
            {
                // A zero key returns without touching ShortcutKeys, so an item keeps any shortcut
                // it already had.
                return false;
            }
            try
            {
                // The setter throws InvalidEnumArgumentException for values that are not valid
                // menu shortcuts, such as a plain letter with no modifier. The key is then not
                // added to the list.
                item.ShortcutKeys = shortcutKey;
                m_menuItemsShortcutKeys.Add(shortcutKey);
            }
            catch (InvalidEnumArgumentException)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Shortcut events
        /// <summary>
        /// Only "EVENT.RefreshView" is handled here, and only an active child of type SelvaRioForm
        /// is refreshed; every other name returns false so the caller can handle it.
        /// </summary>
        private bool ProcessShortcutEvent(string var)
        {
            if (var == "EVENT.RefreshView")
            {
                if (ActiveMdiChild != null && ActiveMdiChild is magazyn.Forms.Base.SelvaRioForm)
                    (ActiveMdiChild as magazyn.Forms.Base.SelvaRioForm).FireRefreshView();

                // Returns true even when no matching child is active, so the refresh event still
                // counts as handled and goes no further.
                return true;
            }
            return false;
        }
        #endregion

        #region Session and authorization
        private void UserActivityMonitor_LockSession(object sender, EventArgs e)
        {
            LockSession();
        }

        private void ActivatorStub_ActivationDoneEventHandler(object sender, Logika.ActivatorEventArgs args)
        {
            // Only the Failure status shows a warning; any other activation result is ignored.
            if (args.Status == Logika.ActivationStatuses.Failure)
            {
                MsgBox.ShowWarning("Program wykrył nieautoryzowany klucz licencji. Prosimy o kontakt z producentem programu: www.vendor.example.");
            }
        }
        #endregion

        #region Skórki/Licencjonowanie

        /// <summary>
        /// Zmieniono język dla programu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void T_LanguageChanged(object sender, EventArgs e)
        {
            // Only the icons are reloaded when the language changes.
            ReloadIcons();
        }

        /// <summary>
        /// Do tej metody następuje wejście po każdym zdarzeniu Ustawienia.ZmienionoUzytkownika()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ustawienia_ZmienionoUzytkownikaEvent(object sender, EventArgs e)
        {
            // The language is read per user, so each login can switch the interface language.
            string szLanguage = db.SqlString("Uzytkownik.Language.sql", new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
            if (szLanguage != T.Language)
            {
                // An empty stored language falls back to "PL". The form's controls and the
                // customization context menu are then retranslated by separate calls.
                T.Language = szLanguage == "" ? "PL" : szLanguage; // Od tego czasu wszystke napisy są wyrzucane przez inną warstwę!
                T.Translate(this);
                T.TranslateMenuStrip(ctxCustomizeUI.Items);
            }
            // Login-related visibility, toolbar order and tabs are refreshed on every user change,
            // even when the language stayed the same.
            UstawWidocznoscLogowania();
            ReorderMainToolbar();
            RefreshTabBar();

            // The database cache is cleared as the last step, after the reads above.
            db.ClearCache();
        }

        private void Ustawienia_ZmodyfikowanoDaneUstawienEvent(object sender, EventArgs e)
        {
            // Clears the cache first, so the settings reads below run after it.
            db.ClearCache();
            // The user-changed handler is attached only when the check reports no subscriber, so a
            // repeated settings change does not hook it a second time.
            if (Ustawienia.isZmienionoUzytkownikaEventNull())
            {
                Ustawienia.ZmienionoUzytkownikaEvent += Ustawienia_ZmienionoUzytkownikaEvent;
            }

            // Backup and restore are disabled when the program runs as a network client and
            // enabled again in every other mode.
            if (UstawieniaSieci.GetNetworkSettingsMode() == NetworkSettingsModes.Client)
            {
                utwórzkopięDanychToolStripMenuItem.Enabled = false;
                przywróćBackupToolStripMenuItem.Enabled = false;
            }
            else
            {
                utwórzkopięDanychToolStripMenuItem.Enabled = true;
                przywróćBackupToolStripMenuItem.Enabled = true;
            }

            // The three visibility steps rerun only while a warehouse is open. Otherwise they are
            // left for the next warehouse change.
            if (Magazyny.AktualnyMagazyn != null)
            {
                PreSetupButtonsVisibility();
                WidocznoscKontrolek.UstawDlaObiektu(this);
                PostSetupButtonsVisibility();
            }

            // Reset contextinfo map in db Dao
            db.ClearContextInfoMap();

            //e-Faktury:
            strpPEF.Visible = Ustawienia.UsePEF;
            FillStatusStripWithNotConsumedPefMessages();
            Logika.PEF.PefService.Instance.RefreshPefMessageListener();
            // The status-strip title shows whether the test server is in use, and its tooltip
            // shows the configured API address.
            sslblTitle.Text = Ustawienia.PefUseTestServer ? "e-Faktury TEST": "e-Faktury";
            sslblTitle.ToolTipText = Ustawienia.PefApiUrl;
            strpKsef.Visible = Ustawienia.UseKsef && Logika.DAO.PermissionsDAO.Instance.IsOperationAllowed("Wysyłanie faktur do KSeF");
        }
        #endregion

        #region UstawWidoczność

        /// <summary>
        /// Ustaw widoczność przycisków w części programu niezależnego od magazynu (kontrolki w toolbarki i paska menu)
        /// Metoda jest wywoływana przed wywołaniem widoczności kontrolek dla indywidualnych widoczności
        /// </summary>
        private void PreSetupButtonsVisibility()
        {
            //e-Faktury:
            strpPEF.Visible = Ustawienia.UsePEF;
            // A second permission check gates this strip, so the setting alone is not enough to
            // show it. The same two assignments are repeated in the settings-changed handler.
            strpKsef.Visible = Ustawienia.UseKsef && Logika.DAO.PermissionsDAO.Instance.IsOperationAllowed("Wysyłanie faktur do KSeF");
        }

        /// <summary>
        /// Ustaw widoczność przycisków w części programu niezależnego od magazynu (kontrolki w toolbarki i paska menu)
        /// Metoda wywovywana jest po wywołaniu widoczności kontrolek dla indywidualnych widoczności
        /// </summary>
        private void PostSetupButtonsVisibility()
        {
            // When invoices are active without the warehouse module, the sell-document wizard
            // button is hidden. In every other case the button is left as the earlier steps set
            // it.
            if (Logika.Modules.ModuleManager.IsActive(Logika.Modules.ModuleCodes.Invoices)
                && !Logika.Modules.ModuleManager.IsActive(Logika.Modules.ModuleCodes.Warehouse))
            {
                btnSellDocumentWizard.Visible = false;
            }

            mnuArticlesForTransport.Visible = Ustawienia.RodzajeTransportu;
            mnuRelationsFVWZReport.Visible = mnuRelationsWZFVReport.Visible = Logika.Modules.ModuleManager.IsActive(Logika.Modules.ModuleCodes.Invoices) && Logika.Modules.ModuleManager.IsActive(Logika.Modules.ModuleCodes.Warehouse);
            // This report is shown only when prices are visible under the current settings.
            mnuWarehouseValueChangeReport.Visible = Ustawienia._WidocznoscCen();

            mnuDocImport.Visible = Logika.Modules.ModuleManager.IsActive(Logika.Modules.ModuleCodes.Orders);
            // This repeats the assignment above with the same condition and ends with the same
            // value.
            mnuRelationsFVWZReport.Visible = Logika.Modules.ModuleManager.IsInvoicesActive() && Logika.Modules.ModuleManager.IsWarehouseActive();
            mnuRelationsWZFVReport.Visible = Logika.Modules.ModuleManager.IsInvoicesActive() && Logika.Modules.ModuleManager.IsWarehouseActive();
            mnuRelationsZOWZFVDetailed.Visible = Logika.Modules.ModuleManager.IsInvoicesActive() && Logika.Modules.ModuleManager.IsWarehouseActive() && Logika.Modules.ModuleManager.IsOrdersActive();
            mnuFvzPzWzRelationsReport.Visible = Logika.Modules.ModuleManager.IsInvoicesActive() && Logika.Modules.ModuleManager.IsWarehouseActive();
            mnuCashReport.Visible = Logika.Modules.ModuleManager.IsInvoicesActive();
            mnuNotRealizedItemsOnOrders.Visible = Logika.Modules.ModuleManager.IsOrdersActive() && Logika.Modules.ModuleManager.IsWarehouseActive();
            // A group of menu items is shown or hidden as a whole according to the IsGalbera
            // setting.
            ShowGalberaMenuItems(Ustawienia.IsGalbera);
            mnuObrerenAdvanceItemSearch.Visible = Ustawienia.IsOBREREN;

            mnuItemsOnLocatioonShiftDocs.Visible = Ustawienia.WarehouseLocations;

            mnuExportToOptimaBelbevik.Visible = Ustawienia.AllowExportToOptima;
            // Under BELBEVIK only the general Optima export is hidden; the invoice and document
            // export entries are left as they were.
            if (Ustawienia.BELBEVIK)
            {
                mnuExportToOptima.Visible = false;
            }
            else
            {
                // Outside BELBEVIK, the general export follows the foreign-build check, the
                // invoice export follows the invoices module, and the document export is always
                // hidden.
                mnuExportToOptima.Visible = !Program.IsForeignVersion();
                mnuExportInvoicesToOptima.Visible = Logika.Modules.ModuleManager.IsInvoicesActive();
                mnuExportDocumentsToOptima.Visible = false;
            }


            // Rental units are only ever hidden here, never shown again by this method.
            if (!Ustawienia.CalculateRentalCosts)
            {
                mnuRentalUnits.Visible = false;
            }

            if (!Logika.Modules.ModuleManager.IsIntegratorActive())
            {
                mnuIntegratorSelvaRio.Visible = false;
            }

            // In client mode, backup and restore are hidden here as well as disabled by the
            // settings handler.
            if (UstawieniaSieci.GetNetworkSettingsMode() == NetworkSettingsModes.Client)
            {
                utwórzkopięDanychToolStripMenuItem.Visible = przywróćBackupToolStripMenuItem.Visible = false;
            }

            // Runs after all visibility changes above, so duplicate separators are judged by the
            // final visible items of the toolbar and the menu.
            ClearDoubleMenuSeparators(mainToolbar.Items);
            ClearDoubleMenuSeparators(MainMenu.Items);

            // Set in both directions on every call, so the archiving entry follows the current
            // user's admin role.
            mnuArchivizeDocuments.Visible = Logika.DAO.UserDAO.Instance.IsAdminRole(Ustawienia.IdUzytkownika);
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Wykonywany po zmianie magazynu - wczytuje na nowo panel ustawień
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Magazyny_ZmianaAktualnegoMagazynu(object sender, EventArgs e)
        {
            // With no warehouse, the title goes back to the bare caption and every
            // warehouse-dependent menu and button is disabled. The payment and e-invoice items are
            // disabled too.
            if (Magazyny.AktualnyMagazyn == null)
            {
                Text = napisTytulowy;
                EnableMenuItem(magazynToolStripMenuItem, false);
                EnableMenuItem(raportyToolStripMenuItem, false);
                EnableMenuItem(towaryToolStripMenuItem, false);
                EnableMenuItem(użytkownicyToolStripMenuItem, false);
                EnableMenuItem(kontrahenciToolStripMenuItem, false);
                EnableMenuItem(mnuRental, false);
                EnableMenuItem(mnuReservations, false);

                btnNowyPZ.Enabled = false;
                btnNowyWZ.Enabled = false;
                btnNowaKWZ.Enabled = false;
                btnNowaKPZ.Enabled = false;
                btnNowaKorekta.Enabled = false;
                btnNowaPrzecena.Enabled = false;
                btnRemanent.Enabled = false;
                btnKartotekaTowarow.Enabled = false;
                btnStanMagazynu.Enabled = false;
                btnDatyWaznosci.Enabled = false;
                btnZysk.Enabled = false;
                btnWyszukiwanie.Enabled = false;
                btnNowyMM.Enabled = false;
                btnHistoriaTowaru.Enabled = false;
                btnNowyPW.Enabled = false;
                btnNowyRW.Enabled = false;
                btnNewRentalDocument.Enabled = false;
                btnNewRentRenturnDocument.Enabled = false;
                tsbOffer.Enabled = tsbRecOrder.Enabled = tsbSuppOrder.Enabled = false;
                btnNewInvoice.Enabled = btnNewInvoiceCorr.Enabled = btnNewProforma.Enabled = btnNewReceipt.Enabled = btnSellDocumentWizard.Enabled = false;
                btnNewReservation.Enabled = false;
                mnuPayments.Enabled = false;

                //e-Faktury:
                strpPEF.Enabled = false;
            }
            else
            {
                string nazwaUzytkownika = db.SqlString("Uzytkownik.NazwaUzytkownika.sql", new SqlParameter("@IdUzytkownika", Ustawienia.IdUzytkownika));
                // Builds the title from translated labels. For example, with a warehouse named
                // "Główny" and a user "admin", the caption "X" becomes "X - magazyn: Główny -
                // użytkownik: admin". A point-of-sale name is appended when one is active.
                Text = napisTytulowy + " - " + T.R("magazyn:") + " " + Magazyny.AktualnyMagazyn.Nazwa + " - " + T.R("użytkownik:") + " " + nazwaUzytkownika;
                if (Logika.Managers.PointOfSaleManager.Instance.IsActivePointOfSale)
                {
                    Text += " - " + T.R("punkt kasowy:") + " " + Logika.Managers.PointOfSaleManager.Instance.ActivePointOfSaleName;
                }

                EnableMenuItem(magazynToolStripMenuItem, true);
                EnableMenuItem(raportyToolStripMenuItem, true);
                EnableMenuItem(towaryToolStripMenuItem, true);
                EnableMenuItem(użytkownicyToolStripMenuItem, true);
                EnableMenuItem(kontrahenciToolStripMenuItem, true);
                EnableMenuItem(mnuRental, true);
                EnableMenuItem(mnuReservations, true);

                btnNowyPZ.Enabled = true;
                btnNowyWZ.Enabled = true;
                btnNowaKWZ.Enabled = true;
                btnNowaKPZ.Enabled = true;
                btnNowaKorekta.Enabled = true;
                btnNowaPrzecena.Enabled = true;
                btnRemanent.Enabled = true;
                btnKartotekaTowarow.Enabled = true;
                btnStanMagazynu.Enabled = true;
                btnDatyWaznosci.Enabled = true;
                // Profit and rounding reports are enabled only when prices are visible, not
                // unconditionally like the other items.
                btnZysk.Enabled = Ustawienia._WidocznoscCen();
                mnuRaportZaokraglen.Enabled = Ustawienia._WidocznoscCen();

                mnuZyskTowary.Enabled = Ustawienia._WidocznoscCen();
                mnuZyskDokumenty.Enabled = Ustawienia._WidocznoscCen();
                btnWyszukiwanie.Enabled = true;
                btnNowyMM.Enabled = true;
                btnHistoriaTowaru.Enabled = true;
                btnNowyPW.Enabled = true;
                btnNowyRW.Enabled = true;
                btnNewRentalDocument.Enabled = true;
                btnNewRentRenturnDocument.Enabled = true;
                tsbOffer.Enabled = tsbRecOrder.Enabled = tsbSuppOrder.Enabled = true;
                btnNewInvoice.Enabled = btnNewInvoiceCorr.Enabled = btnNewProforma.Enabled = btnNewReceipt.Enabled = btnSellDocumentWizard.Enabled = true;
                btnNewReservation.Enabled = true;
                mnuPayments.Enabled = true;

                //e-Faktury:
                strpPEF.Enabled = true;

                DateTime czas = DateTime.Now;
                // Settings are reloaded from the database every time a warehouse is opened, and
                // the time taken is written to the trace. Document event triggers are reloaded
                // after them.
                Ustawienia.WczytajUstawieniaZBazy();
                Trace.TraceInformation("Wczytywanie ustawień z bazy danych: " + DateTime.Now.Subtract(czas).TotalSeconds.ToString() + " [s]");
                Logika.DocumentEvents.DocumentEventManager.Instance.ReloadTriggers();

                db.SqlInt("Uzytkownik.CzyAdmin.sql", new SqlParameter("@IdUzytkownika", Ustawienia.IdUzytkownika));

                // The search window opens automatically only when the setting asks for it; its
                // opening time is traced too.
                if (Ustawienia.OpenFrmSearchAfterWarehouseOpended)
                {
                    czas = DateTime.Now;
                    OtworzFormeMDI(new Forms.frmSearch(this));
                    Trace.TraceInformation("Otwieranie frmSeach: " + DateTime.Now.Subtract(czas).TotalSeconds.ToString() + " [s]");
                    // Processes pending messages so the newly opened search window is drawn before
                    // the handler returns.
                    Application.DoEvents();
                }
            }
        }
        #endregion

        #region Events

        private void db_ConnectionErrorEventHandler(object sender, ConnectionErrorEventArgs e)
        {
            // Errors raised on a thread other than the UI thread are ignored entirely by this
            // handler.
            if (this.InvokeRequired) return;

            // Once the connection is marked as lost, later errors skip all handling, so only the
            // first failure shows the dialogs.
            if (!UstawieniaSieci.IsConnectedToDB) return;

            if (e.Exception != null && e.Exception is SqlException)
            {
                SqlException ex = (SqlException)e.Exception;
                // Only SqlExceptions with State 0 and Number -1 are treated as a broken
                // connection. Other SQL errors are only written to the trace as warnings, and
                // non-SQL exceptions are ignored.
                if (ex.State == 0 && ex.Number == -1)
                {
                    UstawieniaSieci.IsConnectedToDB = false;
                    SqlConnectionStringBuilder connInfo = new SqlConnectionStringBuilder(db.BuildConnectionString());
                    // The password is masked before the connection string is written to the trace.
                    if (!String.IsNullOrEmpty(connInfo.Password)) connInfo.Password = "*****";
                    Trace.TraceError("Błąd połączenia dla connection string: " + connInfo.ConnectionString);
                    MsgBox.ShowError(ex, "Połączenie z serwerem SQL zostało zerwane. Proszę zweryfikować poprawność połączenia lub zmienić ustawienia sieciowe programu.\nKomunikat: @1", ex.Message);
                    Forms.frmSqlConnCheckSplashScreen frmSqlConn = new Forms.frmSqlConnCheckSplashScreen();
                    // If the connection check dialog does not end with OK, all child windows are
                    // closed.
                    if (frmSqlConn.ShowDialog() != DialogResult.OK)
                    {
                        ZamknijWszystkieFormyMDI();
                        return;
                    }
                }
                else
                {
                    // Publish log to trace with as silent error
                    Trace.TraceWarning("Błąd połączenia z SQL serverem (silent): " + ex);
                }
            }
        }

        private void UstawieniaSieci_ConnectionStringChanged(object sender, EventArgs e)
        {
            // Order matters: the database is brought up to date first, then the dedicated report
            // menu is rebuilt, and finally the warehouse-change handler reruns to refresh the
            // title and Enabled states for the new connection.
            m_kontrolaWersji.AktualizujBazeDanych();
            ReloadDedicatedReportsMenuItems();
            Magazyny_ZmianaAktualnegoMagazynu(sender, e);
        }
        #endregion

        #region Eventy Controli
        #region Plik
        private void zakończToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion Plik

        #region Magazyn
        // widocznosc: magazyn,magazyn,Jeżeli użytkownik jest z co najmniej jednego magazynu -> widzi ten przycisk. Jeżeli użytkownik jest ze wszystkich magazynów, to widzi cały czas.
        private void otwórzMagazynToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The warehouse is opened only after the child windows are closed or none were open;
            // on refusal, nothing happens.
            if (ZamknijWszystkieOknaMDI())
                OpenWarehouse(true, false);
        }

        private void utwórzkopięDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UtworzBackup(false);
        }

        private void przywróćBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrzywrocBackup();
        }
        #endregion

        #region Menu Narzedzia
        private void ustawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmUstawienia ustawienia = new frmUstawienia(false);
            ustawienia.ShowDialog();
        }

        private void kreatorUstawieńToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forms.Wizard.frmWizard wizard = new Forms.Wizard.frmWizard(false);
            wizard.ShowDialog();

            // The wizard can change settings, so visibility is rebuilt afterwards, but only while
            // a warehouse is open.
            if (Magazyny.AktualnyMagazyn != null)
            {
                PreSetupButtonsVisibility();
                WidocznoscKontrolek.UstawDlaObiektu(this);
                PostSetupButtonsVisibility();
            }
        }

        private void mnuIntegratorSelvaRio_Click(object sender, EventArgs e)
        {
            // The module is checked again at click time, and the click does nothing while the
            // module is inactive.
            if (!Logika.Modules.ModuleManager.IsIntegratorActive()) return;

            try
            {
                // The executable is looked for in the program's main directory. A missing file
                // shows a warning instead of trying to start it.
                string executable = System.IO.Path.Combine(Commons.Utils.FileUtils.ZnajdzKatalogGlownyProgramu(), "IntegratorSelvaRio.exe");
                if (!System.IO.File.Exists(executable))
                {
                    MsgBox.ShowWarning("Brak pliku @1", executable);
                    return;
                }
                System.Diagnostics.Process.Start(executable);
            }
            catch (Exception ex)
            {
                // Any exception from starting the process is shown to the user instead of being
                // passed on.
                MsgBox.ShowError(ex, "Nie udało się uruchomić Integratora SelvaRio: @1", ex.Message);
            }
        }
        #endregion

        #region Magazyn - Dokumenty Magazynowe

        #region Pobranie/Zdjęcie

        // widocznosc: dokumentymagazynowe/dostawa
        private void dostawyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each handler in these regions opens the document list for one RRM document type; the
            // comment above each one names its visibility key.
            OtworzFormeRuchowMagazynowych(RRM.Dostawa);
        }
        // widocznosc: dokumentymagazynowe/przychodwewnętrzny
        private void przychódWewnętrznyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.PrzychodWewnetrzny);
        }

        // widocznosc: dokumentymagazynowe/rozchódwewnętrzny
        private void rozchódWewnętrznyRWToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.RozchodWewnetrzny);
        }
        // widocznosc: dokumentymagazynowe/sprzedaż
        private void sprzedażToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.Sprzedaz);
        }
        // widocznosc: dokumentymagazynowe/zwrotdodostawcy
        private void zwrotyDostawcówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.ZwrotDoDostawcy);
        }
        // widocznosc: dokumentymagazynowe/zwrotodbiorcy
        private void zwrotyOdbiorcówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.ZwrotOdOdbiorcy);
        }
        #endregion Pobranie/Zdjęcie

        #region Remanenty

        // widocznosc: dokumentymagazynowe/remanent
        private void remamentyArchiwalneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.Remanent);
        }

        // widocznosc: dokumentymagazynowe/arkuszspisowy
        private void arkuszeSpisoweToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.ArkuszSpisowy);
        }

        private void utwórzNowyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally with this form as owner. The inventory wizard menu item below opens
            // the same dialog.
            Forms.Documents.WarehouseTransfer.frmNewInventory inventory = new Forms.Documents.WarehouseTransfer.frmNewInventory(this);
            inventory.ShowDialog(this);
        }
        #endregion

        #region Przemieszczenia
        // widocznosc: dokumentymagazynowe/korekta
        private void korektyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.Korekta);
        }
        // widocznosc: dokumentymagazynowe/przecena
        private void przecenaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.Przecena);
        }
        // widocznosc: dokumentymagazynowe/przesunięciemm
        private void przesunięciemiędzymagazynoweMMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.PrzesuniecieMM);
        }
        // widocznosc: dokumentymagazynowe/kompletacjarw
        private void kompletacjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.Kompletacja);
        }
        #endregion

        #endregion

        #region Magazyn - Wizardy

        private void mnuInventoryWizard_Click(object sender, EventArgs e)
        {
            Forms.Documents.WarehouseTransfer.frmNewInventory inventory = new Forms.Documents.WarehouseTransfer.frmNewInventory(this);
            inventory.ShowDialog(this);
        }


        #endregion

        #region Sprzedaż

        private void mnuInvoices_Click(object sender, EventArgs e)
        {
            // The sales handlers use the same list form as the warehouse documents; only the RRM
            // type differs.
            OtworzFormeRuchowMagazynowych(RRM.Faktura);
        }

        private void mnuProforma_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.FakturaProforma);
        }

        private void mnuInvoiceCorrections_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.KorektaFaktury);
        }

        private void mnuReceipts_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.Paragon);
        }

        private void mnuReceiptCorrections_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.KorektaParagonu);
        }

        private void mnuReceiverOrders_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.ZamowienieOdOdbiorcy);
        }

        private void mnuSupplierOrders_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.ZamowienieDoDostawcy);
        }

        private void mnuOffers_Click(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.Oferta);
        }

        private void mnuOpeningBalances(object sender, EventArgs e)
        {
            OtworzFormeRuchowMagazynowych(RRM.BilansOtwarcia);
        }

        #endregion

        #region Raporty - Remanenty

        private void mnuEmptyInventorySheetsPrintout_Click(object sender, EventArgs e)
        {
            // Both reports open as MDI child windows of the main form.
            OtworzFormeMDI(new Forms.Reports.frmEmptySheetsReport());
        }

        private void mnuPhysicalInventoryReport_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new Forms.Reports.frmPhysicalInventoryReport());
        }
        #endregion

        #region Zamówienia do dostawcy - Wizard

        private void mnuWizardZD_Click(object sender, EventArgs e)
        {
            Forms.Documents.Orders.frmOrderToSupplierWizard wizard = new Forms.Documents.Orders.frmOrderToSupplierWizard();
            // Acts only on OK. Exactly one generated order opens directly, several open together
            // in one list window, and none shows a warning with the last database error.
            if (wizard.ShowDialog(this) == DialogResult.OK)
            {
                if (wizard.GeneratedDocuments.Count == 1)
                {
                    Program.g_FormaGlowna.OtworzDokument(wizard.GeneratedDocuments[0], RRM.ZamowienieDoDostawcy);
                }
                else if (wizard.GeneratedDocuments.Count > 1)
                {
                    Forms.Documents.Orders.frmOrders frm = new Forms.Documents.Orders.frmOrders(
                        wizard.GeneratedDocuments, T.R("Wygenerowane dokumenty ZD"), RRM.ZamowienieDoDostawcy);
                    Program.g_FormaGlowna.OtworzFormeMDI(frm);
                }
                else
                {
                    MsgBox.ShowWarning("Nie utworzono żadnych dokumentów: @1", db.LastError);
                }
            }
        }

        #endregion

        #endregion Event Handlers
    }
}
