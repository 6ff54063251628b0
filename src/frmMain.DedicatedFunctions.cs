/*
 * Handles the main window's menu and toolbar commands. Most of them open an MDI editor for one
 * document kind, and a typed command switch toggles stored settings or runs maintenance routines.
 * The file also holds the startup path: OpenWarehouse checks the connection, updates the database
 * structure, calls PerformLogin, chooses the warehouse and finally sets control visibility.
 * CheckIfCreateBackup turns the archive settings into a three-state backup decision.
 * ClearDoubleMenuSeparators tidies menus after items have been hidden. The state they share lives
 * in static settings such as Ustawienia.IdUzytkownika and Magazyny.AktualnyMagazyn.
 */
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Dedicated.Commons;
using magazyn.Forms;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.Invoices;
using magazyn.Forms.Documents.Orders;
using magazyn.Forms.Documents.RentalDocuments;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Forms.Mails;
using magazyn.Forms.Reports;
using magazyn.Forms.Settings;
using magazyn.Forms.Users;
using magazyn.Forms.Utils;
using magazyn.Forms.Warehouses;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Modules;
using NetworkSettingsModes = magazyn.NetworkSettingsModes;

namespace magazyn
{
    public partial class frmMain : SelvaRioForm
    {
        #region Operacje na użytkownikach

        /// <summary>
        /// Wyświetla edytor ról
        /// </summary>
        private void roleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmRole());
        }

        /// <summary>
        /// Loguje aktualnego użytkownika.
        /// </summary>
        private void zalogujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Logging in again requires every MDI window to close; if one refuses, nothing
            // changes.
            if (!ZamknijWszystkieOknaMDI())
                return;
            // The user is reset to -1, and login and warehouse selection rerun, only when no
            // warehouse is current. Otherwise the call just closes the windows.
            if (Magazyny.AktualnyMagazyn == null)
            {
                Ustawienia.IdUzytkownika = -1;
                OpenWarehouse(false, true);
            }
        }

        /// <summary>
        /// Wylogowuje użytkownika - tak naprawdę wywołuje
        /// zalogujToolStripMenuItem_Click
        /// </summary>
        private void wylogujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Logout takes the same path as login: it closes the windows and, when no warehouse is
            // current, forces a new login.
            zalogujToolStripMenuItem_Click(this, new EventArgs());
        }

        /// <summary>
        /// Tworzy nowego użytkownika.
        /// </summary>
        private void utwórzNowegoUżytkownikaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passing -1 opens the user editor for a new user; it is shown modally, not as an MDI
            // child.
            var ef = new Forms.Users.frmEditUser(-1);
            ef.ShowDialog();
        }

        private void mnuAktywniUzytkownicy_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmActiveUsers());
        }

        private void mnuLocks_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmLocks());
        }

        private void mnuSentMails_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmMails());
        }

        private void mnuLogs_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmLogs());
        }

        #endregion
        #region Wydarzenia na panelu funkcji dedykowanych

        /// <summary>
        /// Uruchamia oprogramowanie dedykowane.
        /// </summary>
        private void mnuFunkcjeDedykowane_Click(object sender, EventArgs e)
        {
            try
            {
                // The entered text must match a case label exactly, including case and spaces;
                // anything else reaches the default message. The outer catch shows any exception
                // from the chosen function as an error, so a failing command never escapes this
                // handler.
                frmTextInput frm = new frmTextInput(T.R("Ta opcja służy do uruchamiania funkcji dedykowanych."), T.R("Podaj nazwę funkcji:"), "", percentHeight: 100);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string option = (string)frm.Result;
                    switch (option)
                    {
                        case "evvato":
                            frmUstawieniaEVVATO frmEvvato = new frmUstawieniaEVVATO();
                            frmEvvato.ShowDialog(this);
                            break;
                        case "telvonia":
                            frmUstawieniaTelvonia frmTelvonia = new frmUstawieniaTelvonia();
                            frmTelvonia.ShowDialog(this);
                            break;
                        case "sql":
                            OtworzFormeMDI(new frmSQL(), false);
                            break;
                        case "usuń hasło": //reset hasła administratora
                            db.SqlNonQuery("Uzytkownik.ResetHasla.sql");
                            MsgBox.ShowInfo("Hasło administratora zostało usunięte. Nowe dane do logowania administratora to pusty login i puste hasło.");
                            break;
                        case "naprawa": //otwiera ekran prostych napraw
                            new frmRepair().Show(this);
                            break;
                        case "napraw uprawnienia":
                            // A false result from the repair script shows the warning with
                            // LastError instead of the success message.
                            if (db.SqlNonQuery("Naprawa.NaprawUprawnienia.sql"))
                                MsgBox.ShowInfo("Uprawnienia zostały pomyślnie naprawione.");
                            else
                                MsgBox.ShowWarning("Nie udało się naprawić uprawnień: @1", db.LastError);
                            break;
                        case "napraw ns":
                            new RepairSNDedicatedProcedure(this).Execute();
                            break;
                        case "usuń numery seryjne":
                            var frmSearch = new frmSearch(this, SearchFormSelectModes.Items);
                            DialogResult res = frmSearch.ShowDialog(this);
                            // Nothing is deleted when the search is cancelled or the answer is not
                            // Yes. The selected element is named in the question and is then
                            // passed as @ItemID to the delete script.
                            if (res != DialogResult.OK || (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć wszystkie numery seryjne dla towaru @1 i towarów z nim powiązanych?",
                                ArticlesDAO.Instance.GetArticleName(frmSearch.SelectedElement)) != DialogResult.Yes)) break;

                            if (!db.SqlNonQuery("SerialNumbers.DeleteSerialNumbersForArticle.sql",
                                new SqlParameter("@ItemID", frmSearch.SelectedElement)))
                            {
                                MsgBox.ShowWarning("Nie udało się usunąć numerów seryjnych dla towaru @1: @2",
                                    ArticlesDAO.Instance.GetArticleName(frmSearch.SelectedElement),
                                    db.LastError);
                                break;
                            }
                            MsgBox.ShowInfo("Usunięto numery seryjne dla towaru: @1.", ArticlesDAO.Instance.GetArticleName(frmSearch.SelectedElement));
                            break;
                        case "belbevik":
                            // Most cases below follow this toggle pattern. The new value is the
                            // negation of the current setting; it is announced, assigned in memory
                            // and saved under a key with the same name.
                            bool newValueBelbevik = !Ustawienia.BELBEVIK;
                            if (newValueBelbevik) MsgBox.ShowInfo("Funkcje dedykowane BELBEVIK - włączone.");
                            else MsgBox.ShowInfo("Funkcje dedykowane BELBEVIK - wyłączone.");
                            Ustawienia.BELBEVIK = newValueBelbevik;
                            Ustawienia.ZapiszUstawienie(newValueBelbevik, "BELBEVIK");
                            break;
                        case "obreren":
                            bool newValueObreren = !Ustawienia.IsOBREREN;
                            if (newValueObreren) MsgBox.ShowInfoT("Funkcje dedykowane OBREREN - włączone.");
                            else MsgBox.ShowInfoT("Funkcje dedykowane OBREREN - wyłączone.");
                            Ustawienia.IsOBREREN = newValueObreren;
                            Ustawienia.ZapiszUstawienie(newValueObreren, "IsOBREREN");
                            // Besides the toggle, the related search menu item is shown or hidden
                            // at once, so the menu follows the new value.
                            this.mnuObrerenAdvanceItemSearch.Visible = Ustawienia.IsOBREREN;
                            break;
                        case "mpi":
                            bool newValueMpi = !Ustawienia.IsMPI;
                            if (newValueMpi) MsgBox.ShowInfoT("Funkcje dedykowane MPI - włączone.");
                            else MsgBox.ShowInfoT("Funkcje dedykowane MPI - wyłączone.");
                            Ustawienia.IsMPI = newValueMpi;
                            Ustawienia.ZapiszUstawienie(newValueMpi, "IsMPI");
                            break;
                        case "telrifen":
                            Ustawienia.IsTelrifen = !Ustawienia.IsTelrifen;
                            Ustawienia.ZapiszUstawienie(Ustawienia.IsTelrifen, "IsTelrifen");
                            if (Ustawienia.IsTelrifen) MsgBox.ShowInfo("Funkcje dedykowane TELRIFEN - włączone.");
                            else MsgBox.ShowInfo("Funkcje dedykowane TELRIFEN - wyłączone.");
                            break;
                        case "galbera":
                            bool newValueGalbera = !Ustawienia.IsGalbera;
                            if (newValueGalbera) MsgBox.ShowInfo("Funkcje dedykowane GALBERA - włączone.");
                            else MsgBox.ShowInfo("Funkcje dedykowane GALBERA - wyłączone.");
                            Ustawienia.IsGalbera = newValueGalbera;
                            Ustawienia.ZapiszUstawienie(newValueGalbera, "IsGalbera");
                            // Also shows or hides the related menu items through
                            // ShowGalberaMenuItems.
                            ShowGalberaMenuItems(Ustawienia.IsGalbera);
                            break;
                        case "zmiana towaru WZ":
                            // Here the setting is flipped and saved before the message, which then
                            // reads the new value. True means the item may be changed on existing
                            // WZ lines, so the message reports the block as switched off.
                            Ustawienia.AllowItemChangeOnExistingWZ = !Ustawienia.AllowItemChangeOnExistingWZ;
                            Ustawienia.ZapiszUstawienie(Ustawienia.AllowItemChangeOnExistingWZ, "AllowItemChangeOnExistingWZ");
                            if (Ustawienia.AllowItemChangeOnExistingWZ) MsgBox.ShowInfo("Blokada zmiany towaru na istniejących elementach WZ - wyłączona.");
                            else MsgBox.ShowInfo("Blokada zmiany towaru na istniejących elementach WZ - włączona.");
                            break;
                        case "ignore verification":
                            // Unlike the neighbouring toggles, this one changes only the in-memory
                            // value; nothing is written with ZapiszUstawienie.
                            Ustawienia.IgnoreVerification = !Ustawienia.IgnoreVerification;
                            if (Ustawienia.IgnoreVerification)
                                MsgBox.ShowInfo("Weryfikacja wyłączona");
                            else
                                MsgBox.ShowInfo("Weryfikacja włączona");
                            break;
                        case "innova":
                            Ustawienia.Innova = !Ustawienia.Innova;
                            Ustawienia.ZapiszUstawienie(Ustawienia.Innova, "Innova");
                            if (Ustawienia.Innova) MsgBox.ShowInfo("Obsługa drukarek INNOVA - włączona.");
                            else MsgBox.ShowInfo("Obsługa drukarek INNOVA - wyłączona.");
                            break;
                        case "selvivik":
                            Ustawienia.SelviVik = !Ustawienia.SelviVik;
                            Ustawienia.ZapiszUstawienie(Ustawienia.SelviVik, "SelviVik");
                            if (Ustawienia.SelviVik) MsgBox.ShowInfo("Funkcje dedykowane SelviVik - włączone.");
                            else MsgBox.ShowInfo("Funkcje dedykowane SelviVik - wyłączone.");
                            break;
                        case "optima":
                            // This case only switches the option on and makes its menu item
                            // available; entering it again does not switch it off.
                            Ustawienia.AllowExportToOptima = true;
                            this.mnuExportToOptimaBelbevik.Available = true;
                            MsgBox.ShowInfo("Opcja 'Eksportowanie danych do Optima' włączona.");
                            break;
                        case "glimport":
                            ImportBrareRelXls();
                            break;
                        case "usuń MM":
                            DeleteZombieMM();
                            break;
                        case "invoice2":
                            // The three invoice cases differ only in the number of decimal places
                            // passed.
                            SetInvoicePrecision(2);
                            break;
                        case "invoice3":
                            SetInvoicePrecision(3);
                            break;
                        case "invoice4":
                            SetInvoicePrecision(4);
                            break;
                        case "zmiana wartości fv":
                            Ustawienia.AllowInvoiceValueChange = !Ustawienia.AllowInvoiceValueChange;
                            Ustawienia.ZapiszUstawienie(Ustawienia.AllowInvoiceValueChange, "AllowInvoiceValueChange");
                            if (Ustawienia.AllowInvoiceValueChange)
                                MsgBox.ShowInfo("Aktywowano możliwość edycji wartości faktur zakupowych");
                            else
                                MsgBox.ShowInfo("Wyłączono możliwość edycji wartości faktur zakupowych");
                            break;
                        case "log":
                            EnableLogging();
                            break;
                        case "config_des":
                            EncrytpConfigPwdWithDES();
                            MsgBox.ShowInfo("Zmieniono plik konfiguracyjny.");
                            break;
                        case "stany ujemne":
                            AllowNegativeStock();
                            break;
                        case "CenyWZ=PZ":
                            UstawCenyWZnaCenyZakupu();
                            break;
                        case "bririren":
                            OtworzFormeMDI(new frmReportBRIRIREN(), false);
                            break;
                        case "napraw korekty":
                            FixFKvsCorrMismatchProblems();
                            break;
                        case "napraw dodatnie wydania":
                            FixPositiveIssuesProblem();
                            break;
                        case "tracking":
                            // This only turns tracking on; no case here turns it off.
                            db.EnableTracking = true;
                            MsgBox.ShowInfo("Uruchomiono śledzenie wywołań SQL.");
                            break;
                        case "cybevio stan minimalny":
                            CybeVioCalculateMinStock();
                            break;
                        case "napraw narzut":
                            RepairItemsOverhead();
                            break;
                        case "wyloguj":
                            LogoutAllUsers();
                            break;
                        case "kopiowanie zamówień":
                            EntalpiaOrdersCopying();
                            break;
                        case "SuspendNetGrossValidation":
                            Ustawienia.SuspendNetGrossValidation = !Ustawienia.SuspendNetGrossValidation;
                            Ustawienia.ZapiszUstawienie(Ustawienia.SuspendNetGrossValidation, "SuspendNetGrossValidation");
                            // The message reports the state after the flip: true means validation
                            // is suspended, so it shows "WYŁĄCZONA".
                            MsgBox.ShowInfo("Walidacja cen netto/brutto na fakturach została @1", Ustawienia.SuspendNetGrossValidation ? T.R("WYŁĄCZONA") : T.R("WŁĄCZONA"));
                            break;
                        case "test uprawnienia edycji kolumn":
                            // Only displays the result of the permission check; nothing is
                            // changed.
                            MsgBox.ShowInfo("Test uprawnień edycji kolumn DGC: @1", PermissionsDAO.Instance.IsSettingAllowed("AllowEditDGCColumnSettings"));
                            break;
                        case "grid monit":
                            Ustawienia.MonitAlteredDgcSettingsOnSave = !Ustawienia.MonitAlteredDgcSettingsOnSave;
                            Ustawienia.ZapiszUstawienie(Ustawienia.MonitAlteredDgcSettingsOnSave, "MonitAlteredDgcSettingsOnSave");
                            MsgBox.ShowInfo("Monit przy zapisie zmienionych ustawień grida: @1", 
                                Ustawienia.MonitAlteredDgcSettingsOnSave ? T.R("AKTYWOWANO") : T.R("WYŁĄCZONO"));
                            break;
                        case "unikalne kody":
                            MakeItemsBarcodesUnique();
                            break;
                        case "ignore RequireLotNr":
                            Ustawienia.IgnoreRequireLotNrForSNItems = !Ustawienia.IgnoreRequireLotNrForSNItems;
                            Ustawienia.ZapiszUstawienie(Ustawienia.IgnoreRequireLotNrForSNItems, "IgnoreRequireLotNrForSNItems");
                            MsgBox.ShowInfo("Wyłączenie towarów obsługujących S/N z weryfikacji nr serii: @1", Ustawienia.IgnoreRequireLotNrForSNItems ? "AKTYWNE" : "NIEAKTYWNE");
                            break;
                        default:
                            MsgBox.ShowInfo("Nieprawidłowa nazwa funkcji. Nazwę dedykowanej funkcji otrzymujesz od producenta programu na specjalne zamówienie.");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void EnableLogging()
        {
            FileTraceListener fileTraceListener = null;
            bool found = false;
            string logfile = FileUtils.GetLogFilePath();
            // The first FileTraceListener already registered is re-enabled, and the method returns
            // at once. Only when none exists is a new listener created for the log file path and
            // added. AutoFlush makes each trace write reach the file immediately.
            foreach (TraceListener tl in Trace.Listeners)
            {
                if (tl is FileTraceListener)
                {
                    fileTraceListener = (FileTraceListener)tl;
                    fileTraceListener.Enabled = true;
                    found = true;
                    MsgBox.ShowInfo("Logowanie do pliku @1 włączone.", logfile);
                    return;
                }
            }
            if (!found)
            {
                fileTraceListener = new FileTraceListener(logfile);
                fileTraceListener.Enabled = true;
                Trace.Listeners.Add(fileTraceListener);
                Trace.AutoFlush = true;
                MsgBox.ShowInfo("Rozpoczynam logowanie do pliku @1", logfile);
            }
        }

        /// <summary>
        /// The price decimal places and the invoice precision are always set to the same value. For
        /// "invoice3", both become 3 and both are saved as the text "3".
        /// </summary>
        private void SetInvoicePrecision(int precision)
        {
            Ustawienia.MiejscaCeny = precision;
            Ustawienia.InvoicePrecision = precision;
            Ustawienia.ZapiszUstawienie(precision.ToString(), "MiejscaCeny");
            Ustawienia.ZapiszUstawienie(precision.ToString(), "InvoicePrecision");
            MsgBox.ShowInfo("Dokładność cen dla faktur została ustawiona na @1 miejsc po przecinku.", precision.ToString());
        }

        private void btnNowyPZ_Click(object sender, EventArgs e)
        {
            // Each of these buttons opens an editor for a new document of the RRM kind passed in.
            // Only the two return buttons below search for a related document first.
            OtworzFormeMDI(new frmDocumentEdit(RRM.Dostawa));
        }

        private void btnNowyWZ_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmDocumentEdit(RRM.Sprzedaz));
        }

        private void btnNowaKPZ_Click(object sender, EventArgs e)
        {
            // rdi stays null when the search is cancelled, and the return editor then opens
            // without a related document instead of stopping.
            DocumentID rdi = null;
            frmSearch frmSearch = new frmSearch(this, SearchFormSelectModes.Documents, RRM.Dostawa);
            frmSearch.StartPosition = FormStartPosition.CenterParent;
            frmSearch.Text = T.R("Wybór dokumentu korygowanego");
            frmSearch.BlockAllWarehouses = true;
            if (frmSearch.ShowDialog(this) == DialogResult.OK)
            {
                rdi = frmSearch.SelectedDocumentID;
                // A purchase return may correct a delivery, an internal receipt or a price change.
                // Anything else, or a null selection, ends the handler.
                if(rdi == null || !DocHlpr.In(rdi.Type, RRM.Dostawa, RRM.PrzychodWewnetrzny, RRM.Przecena))
                {
                    MsgBox.ShowWarning("Wybrano dokument niewłaściwego typu. Należy wybrać dokument typu: PZ, PW lub Przecena");
                    return;
                }
                // Types other than a delivery are accepted, but only after an explicit Yes.
                if(rdi.Type != RRM.Dostawa && MsgBox.ShowQuestion("Wybrałeś dokument inny niż Dostawa - czy na pewno chcesz kontynuować?") != DialogResult.Yes)
                {
                    return;
                }                 
            }
            frmDocumentEdit frm = new frmDocumentEdit(RRM.ZwrotDoDostawcy);
            if (rdi != null) frm.RelatedDocumentID = rdi;
            OtworzFormeMDI(frm);
        }

        private void btnNowaKWZ_Click(object sender, EventArgs e)
        {
            DocumentID rdi = null;
            frmSearch frmSearch = new frmSearch(this, SearchFormSelectModes.Documents, RRM.Sprzedaz);
            frmSearch.StartPosition = FormStartPosition.CenterParent;
            frmSearch.Text = T.R("Wybór dokumentu korygowanego");
            frmSearch.BlockAllWarehouses = true;
            if (frmSearch.ShowDialog(this) == DialogResult.OK)
            {
                rdi = frmSearch.SelectedDocumentID;
                // A sales return accepts only a sale as the corrected document; the warning takes
                // the sale type's name from DocumentTypeManager.
                if (rdi == null || rdi.Type != RRM.Sprzedaz)
                {
                    MsgBox.ShowWarning("Wybrano dokument niewłaściwego typu. Należy wybrać dokument typu: @1", DocumentTypeManager.Instance[RRM.Sprzedaz].Name);
                    return;
                }
            }
            frmDocumentEdit frm = new frmDocumentEdit(RRM.ZwrotOdOdbiorcy);
            if (rdi != null) frm.RelatedDocumentID = rdi;
            OtworzFormeMDI(frm);
        }

        private void btnNowaKorekta_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmDocumentEdit(RRM.Korekta));
        }

        private void btnNowaPrzecena_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmDocumentEdit(RRM.Przecena));
        }

        private void btnNowyMM_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmDocumentEdit(RRM.PrzesuniecieMM));
        }

        private void btnNowyPW_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmDocumentEdit(RRM.PrzychodWewnetrzny));
        }

        private void btnNowyRW_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmDocumentEdit(RRM.RozchodWewnetrzny));
        }

        #endregion
        #region Eventy menu 'Ustawienia'

        private void btnAssembly_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmAssembly(RRM.Kompletacja));
        }

        /// <summary>
        /// Wyświetla ekran ustawień.
        /// </summary>
        private void btnUstawienia_Click(object sender, EventArgs e)
        {
            // The settings window is modal, not an MDI child.
            frmUstawienia frmUstawienia = new frmUstawienia(false);
            frmUstawienia.ShowDialog();
        }

        #endregion
        #region Eventy przycisków 'Nowa faktura'

        /// <summary>
        /// Tworzy nową fakturę.
        /// </summary>
        private void btnNewInvoice_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmInvoiceEdit(RRM.Faktura));
        }

        private void btnNewReceipt_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmInvoiceEdit(RRM.Paragon));
        }

        private void btnNewProforma_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmInvoiceEdit(RRM.FakturaProforma));
        }

        private void btnNewInvoiceCorr_Click(object sender, EventArgs e)
        {
            try
            {
                // The manager is created for the invoice correction kind and cast to
                // InvoiceManager. The invoice list is limited by the InvoicesCorrectable query.
                InvoiceManager invMan = (InvoiceManager)DocumentManagerFactory.CreateManager(RRM.KorektaFaktury);
                frmInvoices frmInv = new frmInvoices(RRM.Faktura, true);
                frmInv.SearchQuery = db.R("Invoices.InvoicesCorrectable.sql");
                // A correction is created only on OK with a positive selected ID.
                // CreateInvoiceCorrection returns the new document's ID and whether to open it for
                // editing. The document type is read back for that ID before the main form opens
                // the document.
                if(frmInv.ShowDialog() == DialogResult.OK && frmInv.SelectedID > 0)
                {
                    bool openForEdit;
                    int id = invMan.CreateInvoiceCorrection(frmInv.SelectedID, out openForEdit);
                    Program.g_FormaGlowna.OtworzDokument(id, invMan.InvDAO.GetDocumentType(id), openForEdit ? OpenDocumentFlags.OpenForEdit : OpenDocumentFlags.None);
                }
            }
            catch (Logika.Exceptions.DocumentNumberDuplicateException)
            {
                // This exception is caught before the general handler, so a numbering conflict
                // gets a retry hint instead of the generic error.
                MsgBox.ShowWarning("Nie udało się utworzyć dokumentu - wystąpił konflikt numeracji dokumentów. Proszę spróbować ponownie.");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się utworzyć korekty faktury: @1", ex.Message);
            }
        }

        #endregion
        #region Eventy przycisków 'Nowe zamówienia'

        /// <summary>
        /// Tworzy nowe zamówienie do dostawcy.
        /// </summary>
        private void tsbSuppOrder_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmOrderEdit(RRM.ZamowienieDoDostawcy));
        }

        /// <summary>
        /// Tworzy nowe zamówienie od odbiorcy.
        /// </summary>
        private void tsbRecOrder_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmOrderEdit(RRM.ZamowienieOdOdbiorcy));
        }

        /// <summary>
        /// Tworzy nową ofertę.
        /// </summary>
        private void tsbOffer_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmOrderEdit(RRM.Oferta));
        }

        #endregion
        #region Eventy przycisków 'Assembly'
        private void btnSellDocumentWizard_Click(object sender, EventArgs e)
        {
            // The wizard is given Ustawienia.UseVat when it is constructed.
            frmNewSellDocument frmNewSDWizard = new frmNewSellDocument(Ustawienia.UseVat);
            frmNewSDWizard.ShowDialog();
        }

        #endregion
        #region Eventy toolstrip'a "Narzędzia"
        private void mnuInvoiceWizard_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button open the same wizard.
            btnSellDocumentWizard_Click(sender, e);
        }
        private void btnDatyWaznosci_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmDatyWaznosci());
        }

        #endregion
        #region Eventy menu 'Dokumenty wewnętrzne'
        /// <summary>
        /// Tworzy nowy dokument wewnętrzny - wypożyczenie.
        /// </summary>
        private void btnNewRentalDocument_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmRentalDocEdit(RRM.Wypozyczenie));
        }

        /// <summary>
        /// Tworzy nowy dokument wewnętrzny - zwrot wypożyczenia.
        /// </summary>
        private void btnNewRentRenturnDocument_Click(object sender, EventArgs e)
        {
            OtworzFormeMDI(new frmRentalDocEdit(RRM.ZwrotWypozyczenia));
        }
        #endregion
        #region Logika metod eventów
        /// <summary>
        /// Usuwa podwójne separatory z menu
        /// </summary>
        private void ClearDoubleMenuSeparators(ToolStripItemCollection items)
        {
            // firstIsSep stays true until the first available item is seen. lastIsSep tells
            // whether the previous visible item was a separator. lastNotSep holds the last
            // available item, which, despite its name, can be a separator.
            bool firstIsSep = true;
            bool lastIsSep = false;
            ToolStripItem lastNotSep = null;
            foreach (ToolStripItem item in items)
            {
                //rekurencyjna metoda
                if (item is ToolStripMenuItem && (item as ToolStripMenuItem).DropDownItems != null && (item as ToolStripMenuItem).DropDownItems.Count > 0)
                {
                    // Submenus are cleaned first, each with its own local state, before this level
                    // is judged.
                    ClearDoubleMenuSeparators((item as ToolStripMenuItem).DropDownItems);
                }
                //sprawdza, czy nie występują dwa separatory po sobie
                if(lastIsSep && item.Available && !(item is ToolStripSeparator))
                {
                    lastIsSep = false;
                }
                if(item is ToolStripSeparator)
                {
                    // Each separator is first made visible again, so one hidden by an earlier pass
                    // can come back when its neighbours change. It is then hidden if it follows
                    // another separator or comes before any available item.
                    item.Visible = true;
                    if (!lastIsSep)
                        lastIsSep = true;
                    else
                        item.Visible = false;
                    //chowa separator, jesli jest pierwszym elementem
                    if (firstIsSep)
                    {
                        item.Visible = false;
                        continue;
                    }
                }
                // Setting Visible to false also clears Available, so separators hidden above are
                // not recorded as the last item.
                if(item.Available)
                {
                    firstIsSep = false;
                    lastNotSep = item;
                }
            }
            // A trailing separator is hidden last. For [sep, A, sep, sep, B, sep], the first
            // separator is hidden as leading, the fourth as a repeat and the sixth here, which
            // leaves A, sep, B.
            if(lastNotSep is ToolStripSeparator)
            {
                lastNotSep.Visible = false;
            }
        }

        /// <summary>
        /// Shows the error and returns false instead of throwing, so callers only need to test the
        /// result.
        /// </summary>
        private static bool TestujPolaczenie()
        {
            try
            {
                UstawieniaSieci.CheckDBConnection(false);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd przy próbie połączenia z bazą danych: @1", ex.Message);
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Returns False when this station runs in client network mode, when the backup operation
        /// is not permitted, or when no backup is due. When a backup is due, it returns Unset for
        /// the remind option and True for the automatic one. strDays always gets the text saying
        /// how long ago the last backup was taken.
        /// </summary>
        private Trilean CheckIfCreateBackup(out string strDays)
        {
            strDays = "";
            if (UstawieniaSieci.GetNetworkSettingsMode() == NetworkSettingsModes.Client) return Trilean.False;
            
            if (!PermissionsDAO.Instance.IsOperationAllowed("Archiwizacja (utworzenie kopii zapasowej)"))
                return Trilean.False;
            
            string opcja = Ustawienia.WczytajUstawienie("ArchiwizacjaOpcja");
            string katalog = Ustawienia.WczytajUstawienie("ArchiwizacjaKatalog");
            string czestotliwosc = Ustawienia.WczytajUstawienie("ArchiwizacjaCzestotliwosc");
            string czas = Ustawienia.WczytajUstawienie("ArchiwizacjaPoUplywie");
            DateTime data = db.FromString(Ustawienia.WczytajUstawienie("DataArchiwizacji"));

            // The interval in hours is 24 by default, 168 for weekly and 720 for monthly (30
            // days); a custom value is read as hours. If the custom text does not parse, TryParse
            // leaves 0, so any past backup date counts as due.
            int odstepGodzin = 24;
            if (czestotliwosc == "rdoCoTydzien")
                odstepGodzin = 24 * 7;
            if (czestotliwosc == "rdoCoMiesiac")
                odstepGodzin = 24 * 30;
            if (czestotliwosc == "rdoPoUplywie")
                int.TryParse(czas, out odstepGodzin);
            TimeSpan roznica = DateTime.Now.Subtract(data);
            string str_dni = T.R("nieznany czas temu.");
            // Over two days, the age is given in days; up to two days, it is given in whole hours.
            // For example, 5 days gives "5 dni temu." and 30 hours gives "30 godzin temu.". An age
            // of 1000 days or more keeps the unknown-time text.
            if(roznica.Days < 1000 && roznica.Days > 2)
                str_dni = roznica.Days.ToString() + " " + T.R("dni temu.") + " ";
            if(roznica.Days < 1000 && roznica.Days <= 2)
                str_dni = ((int)roznica.TotalHours).ToString() + " " + T.R("godzin temu.") + " ";
            strDays = str_dni;
            // A backup is due when the last backup plus the interval lies in the past. For
            // example, weekly with the last backup 5 days ago gives 120 < 168 hours, so it is not
            // due and False is returned.
            bool czas_minal = data.AddHours(odstepGodzin) < DateTime.Now;

            if (opcja == "rdoPrzypominaj")
            {
                if (czas_minal)
                    return Trilean.Unset;
            }
            if (opcja == "rdoAutomatycznie")
            {
                if (czas_minal)
                    return Trilean.True;
            }
            // Any other option value also ends here.
            return Trilean.False;
        }

        public void EnableLicenceRefresh(bool enable)
        {
            // Starts or stops the tmrOdswierzanieLicencji timer.
            tmrOdswierzanieLicencji.Enabled = enable;
        }

        /// <summary>
        /// Runs these steps in a fixed order, and each failure returns false: connection check,
        /// database structure update (any result other than OK stops), closing the splash screen,
        /// login when forced or when no user is set, warehouse choice, and finally control
        /// visibility.
        /// </summary>
        public bool OpenWarehouse(bool forceShowWarehouses, bool forceLogin)
        {
            try
            {
                UstawieniaSieci.CheckDBConnection(false);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd przy próbie połączenia z bazą danych: @1", ex.Message);
                return false;
            }

            //aktualizacja struktury bazy danych
            if (m_kontrolaWersji.AktualizujBazeDanych() != Logika.DbUtils.KontrolaWersji.AktualizujBazeDanychResults.OK)
                return false;

            // Closed after the checks and before the first dialog this method can show.
            Program.CloseSplashScreen();

            if (forceLogin || Ustawienia.IdUzytkownika < 0)
            {
                if (!PerformLogin(forceLogin))
                {
                    if (!ModuleManager.IsActive(ModuleCodes.Warehouse))//gdy trafiliśmy tutaj, to wybór magazynu tylko spowoduje zamknięcie aplikacji - nie ma sensu wyświetlać okna wyboru magazynu
                        this.Close();
                    return false;
                }
            }
            // A false result here only shows frmOProgramie; startup continues.
            if (!KA.CzyDopuscicUruchomienie())
                new frmOProgramie().ShowDialog();


            //wyświetlenie listy magazynów
            var frmMag = new frmWarehouses();
            // The selection window appears when forced or when frmWarehouses requires it;
            // otherwise its preselected warehouse becomes current without a dialog. The dialog
            // branch assigns nothing here, so the null check below reads whatever
            // Magazyny.AktualnyMagazyn holds after the dialog.
            if (forceShowWarehouses || frmMag.NeedToShowWindow())
            {
                if (frmMag.ShowDialog() != DialogResult.OK)
                    return false;
            }
            else
            {
                Magazyny.AktualnyMagazyn = frmMag.SelectedWarehouse;
            }

            // Without a current warehouse, false is returned before control visibility is set.
            if (Magazyny.AktualnyMagazyn == null)
                return false;



            // Only the time taken by UstawWidocznoscKontrolek is traced, in milliseconds.
            DateTime timeStart = DateTime.Now;
            UstawWidocznoscKontrolek();
            Trace.TraceInformation("Ustawianie widoczności kontrolek frmMain: " + (DateTime.Now.Subtract(timeStart).TotalMilliseconds).ToString() + " [ms]");
            return true;
        }

        /// <summary>
        /// Wykonuje logowanie użytkownika. W przypadku braku użytkowników nadal loguje użytkownikaautomatycznego. 
        /// </summary>
        /// <param name="forceLogin">Jeśli <b>true</b> wymusza pokazanie okna logowania.</param>
        /// <returns></returns>
        private bool PerformLogin(bool forceLogin)
        {
            //właczone logowanie...
            int id = -1;
            // The user count decides the path. More than one user always shows the login dialog,
            // and exactly one user with a password forces it. Otherwise, unless forceLogin was
            // passed, the first user is logged in automatically. For example, a single user with
            // an empty password and forceLogin false gets that user's ID without a dialog.
            int cnt = db.SqlIntQ("SELECT COUNT(*) FROM Uzytkownik");
            //...o ile jest aktywny jakiś użytkownik...
            if (cnt == 1)
            {
                int uid = db.SqlIntQ("SELECT TOP 1 IDUzytkownika FROM Uzytkownik");
                if (!String.IsNullOrEmpty(UserDAO.Instance.GetPassword(uid))) //...i ten użytkownik ma ustawione hasło...
                {
                    forceLogin = true; //wymagaj logowania
                }
            }

            if (forceLogin || cnt > 1)
            {
                //sprobuj zalogowac
                var f = new Forms.Users.frmLogin();
                // Cancelling returns false and leaves the current user unchanged.
                if (f.ShowDialog(this) != DialogResult.OK) //przerwano logowanie
                {
                    return false;
                }
                id = f.UserID;
            }
            else
            {
                //logowanie wyłączone, zaloguj użytkownika automatycznego
                id = db.SqlIntQ("SELECT TOP 1 IDUzytkownika FROM Uzytkownik");
                // The automatic user still gets the login dialog when it has a password.
                if (!String.IsNullOrEmpty(UserDAO.Instance.GetPassword(id))) //...i ten użytkownik ma ustawione hasło...
                {
                    var f2 = new Forms.Users.frmLogin();
                    if (f2.ShowDialog(this) != DialogResult.OK) //przerwano logowanie
                    {
                        return false;
                    }
                    id = f2.UserID;
                }
            }

            //zaloguj uzytkownika
            Ustawienia.IdUzytkownika = id;
            // Ustawienia.IdUzytkownika now holds the chosen ID, which LockSession later compares
            // with the ID of whoever logs in.
            return true;
        }

    }
    
}
