/*
 * Builds the generate drop-down menu on the document edit form and carries out the actions behind
 * its items. The actions are approving or rolling back an opening balance, approving an inventory
 * document, and generating orders, RW/WZ documents and invoices from the current document. The
 * item set depends on DocType, active modules, Ustawienia flags and named operation permissions.
 * Most generation methods share one sequence: save with SaveData(true, false), check
 * ValidateDocumentGeneration, look for a related document with FindRelatedDocument, where -1 means
 * none, ask whether to open it or generate again, and then open the result with DeleteIfCancel.
 * Approval and rollback call RefreshGenerateButton again so the menu reflects the new state. The
 * m_frmProgress field is shared state that DisposeProgressForm releases.
 */
using magazyn.Logika.Managers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Controls;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Utils;
using magazyn.Logika;
using magazyn.Logika.Accelerators;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Commons.Utils;
using Document = magazyn.Logika.Model.Documents.Document;
using magazyn.Forms.Base;
using magazyn.Logika.Modules;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.Managers.Documents;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    /// <summary>
    /// Edycja dokumentu dostawa.
    /// </summary>
    public partial class frmDocumentEdit : SelvaRioWarehouseTransferDocForm
	{
	    /// <summary>
	    /// Rebuilds the whole menu on each call. RRM.Remanent and RRM.BilansOtwarcia get only their
	    /// approval item, and other types fall into a per-type if/else chain. The Sprzedaz and
	    /// PrzesuniecieMM blocks at the end run after that chain, outside it, so their items are
	    /// appended to whatever the chain added.
	    /// </summary>
	    private void RefreshGenerateButton()
        {
            // Clearing first lets the method run repeatedly, as ApproveOpeningBalance and
            // RollbackOpeningBalance do, without duplicating items.
            ctxMenuGenerate.Items.Clear();

            // A Remanent document offers only ctxApproveInventory, whatever the user's
            // permissions, so its button is never hidden.
            if (DocType == RRM.Remanent)
            {
                ctxMenuGenerate.Items.Add(ctxApproveInventory);
            }

            else if (DocType == RRM.BilansOtwarcia)
            {
                // The opening balance uses one item for both approving and rolling back. Only its
                // label changes, and the label depends on the state stored for DocID.
                ctxMenuGenerate.Items.Add(ctxApproveOB);

                // The DAO for DocID is created through the factory and cast to OpeningBalanceDAO.
                // IsApproved decides which of the two labels the item carries.
                if (((OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(DocID)).IsApproved(DocID))
                {
                    // Tag and Text receive the same string, so the Tag always matches the label
                    // the user sees.
                    ctxApproveOB.Tag = ctxApproveOB.Text = T.R("Wycofaj BO");
                }
                else
                {
                    ctxApproveOB.Tag = ctxApproveOB.Text = T.R("Zatwierdź BO");
                }

            }
            else
            {
                // FV and PAR items exist only for Sprzedaz and RozchodWewnetrzny, and only while
                // the invoices module is active. Each item then also needs its own named
                // permission.
                if ((DocType == RRM.Sprzedaz || DocType == RRM.RozchodWewnetrzny)
                    && ModuleManager.IsActive(ModuleCodes.Invoices))
                {

                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj FV"))
                    {
                        // This whole-document FV item and the selected-rows FV item below share
                        // the target RRM.Faktura and differ only in their click handler.
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.Faktura, ctxGenerateDocument_Click);

                        // dodanie opcji generowania FV z zaznaczonych rekordów
                        var ctxGenFVMenuItem = AddGenerateMenuItem(ctxMenuGenerate, RRM.Faktura, ctxGenerateFVSelectedRows_Click);
                        // The default text set by AddGenerateMenuItem is replaced. The "⇶" on the
                        // short text marks the selected-rows variant on the button.
                        ctxGenFVMenuItem.Text = T.R("Generuj FV (wybrane pozycje)");
                        ctxGenFVMenuItem.ShortText = T.R("Generuj FV") + " ⇶";

                        // sprawdzenie, czy magazyn użytkownika ma ustawiony flagę `Cena jako Marża`
                        if (Ustawienia.CenaJakoMarza && DocType == RRM.Sprzedaz)
                        {
                            // The raised-price FV variant needs both Ustawienia.CenaJakoMarza and
                            // a Sprzedaz document, so an RW never gets it even with the flag set.
                            var ctxGenFVmMenuItem = AddGenerateMenuItem(ctxMenuGenerate, RRM.Faktura, ctxGenerateFVWithRaisedPrices_Click);
                            ctxGenFVmMenuItem.Text = T.R("Generuj FV (cena FV = cena WZ + marża/narzut)");
                            ctxGenFVmMenuItem.ShortText = T.R("Generuj FV") + " ↑";
                        }
                    }

                    // PAR is gated only by its own permission and is independent of the FV
                    // permission check above.
                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj PAR"))
                    {
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.Paragon, ctxGenerateDocument_Click);
                    }
                }

                // This second chain is separate from the FV/PAR block. PrzychodWewnetrzny and
                // ZwrotOdOdbiorcy get only MM, Dostawa gets the widest set, and ZmianaLokalizacji
                // gets KM plus WZ/RW. A Sprzedaz document adds nothing here.
                if (DocType == RRM.PrzychodWewnetrzny || DocType == RRM.ZwrotOdOdbiorcy)
                {
                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj MM"))
                    {
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.PrzesuniecieMM, ctxGenerateDocument_Click);
                    }
                }
                else if (DocType == RRM.Dostawa)
                {
                    // Each Dostawa item below is checked on its own, so a user holding only some
                    // permissions sees only those items.
                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj RW"))
                    {
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.RozchodWewnetrzny, ctxGenerateDocument_Click);
                    }

                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj WZ"))
                    {
                        // The plain WZ item comes first, and the sales-price variant follows it
                        // only when allowed.
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.Sprzedaz, ctxGenerateDocument_Click);

                        // The second WZ item, with its own handler and the "w cenach sprzedaży"
                        // suffix, is added only when Ustawienia.SalesPricesEqualToPurchasePrices
                        // is false.
                        if (!Ustawienia.SalesPricesEqualToPurchasePrices)
                        {
                            AddGenerateMenuItem(ctxMenuGenerate, RRM.Sprzedaz, ctxGenerateDocumentWZSellPrices_Click, true,
                                T.R("w cenach sprzedaży"));
                        }
                    }

                    // The FVZ items need ModuleManager.IsInvoicesActive() plus the "Dodaj FVZ"
                    // permission. Both the whole-document and the selected-rows FVZ items depend
                    // on this one check.
                    if (ModuleManager.IsInvoicesActive() && PermissionsDAO.Instance.IsOperationAllowed("Dodaj FVZ"))
                    {
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.FakturaZakupowa, ctxGenerateDocument_Click);

                        // dodanie opcji generowania FV z zaznaczonych rekordów
                        var ctxGenFVZMenuItem = AddGenerateMenuItem(ctxMenuGenerate, RRM.FakturaZakupowa,
                            ctxGenerateFVZfromSelectedRows_Click);
                        // Text and ShortText are extended rather than replaced, so the default
                        // label from AddGenerateMenuItem stays as the prefix.
                        ctxGenFVZMenuItem.Text = ctxGenFVZMenuItem.Text + " - " + T.R("wybrane pozycje");
                        ctxGenFVZMenuItem.ShortText = ctxGenFVZMenuItem.ShortText + " ⇶";
                    }
                    // ZD and ZO are offered only while the orders module is active. Each one then
                    // has its own permission.
                    if (ModuleManager.IsOrdersActive())
                    {
                        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj ZD"))
                        {
                            AddGenerateMenuItem(ctxMenuGenerate, RRM.ZamowienieDoDostawcy, ctxGenerateDocument_Click);
                        }

                        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj ZO"))
                        {
                            AddGenerateMenuItem(ctxMenuGenerate, RRM.ZamowienieOdOdbiorcy, ctxGenerateDocument_Click);
                        }
                    }

                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj kPZ"))
                    {
                        // The quantity-correction item targets RRM.ZwrotDoDostawcy. Its handler,
                        // ctxGeneratePZCorrection_Click, is shared with the price-correction item
                        // below.
                        var kpzc = AddGenerateMenuItem(ctxMenuGenerate, RRM.ZwrotDoDostawcy,
                            ctxGeneratePZCorrection_Click);
                        kpzc.Text = T.R("Generuj korektę ilości (zwrot do dostawcy)");
                        kpzc.ShortText = T.R("Generuj PZk");
                    }

                    //przecena
                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj Przecenę"))
                    {
                        // This item reuses the name kpzc and the same handler as the quantity
                        // correction. The two items differ only in the target type RRM.Przecena
                        // and in their texts.
                        var kpzc = AddGenerateMenuItem(ctxMenuGenerate, RRM.Przecena, ctxGeneratePZCorrection_Click);
                        kpzc.Text = T.R("Generuj korektę cen (przecena)");
                        kpzc.ShortText = T.R("Gen. Przecenę");
                    }

                    // MM is offered for Dostawa under the same "Dodaj MM" permission as in the
                    // PrzychodWewnetrzny branch.
                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj MM"))
                    {
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.PrzesuniecieMM, ctxGenerateDocument_Click);
                    }

                    // ZL needs Ustawienia.WarehouseLocations, and ZNS below needs
                    // Ustawienia.Serie. Without the setting, the item is absent even for a user
                    // with the permission.
                    if (Ustawienia.WarehouseLocations && PermissionsDAO.Instance.IsOperationAllowed("Dodaj ZL"))
                    {
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.ZmianaLokalizacji, ctxGenerateDocument_Click);
                    }

                    if (Ustawienia.Serie && PermissionsDAO.Instance.IsOperationAllowed("Dodaj ZNS"))
                    {
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.ZmianaNrSerii, ctxGenerateDocument_Click);
                    }

                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj KM"))
                    {
                        // KM is offered for both Dostawa and ZmianaLokalizacji under the same
                        // "Dodaj KM" permission.
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.Kompletacja, ctxGenerateDocument_Click);
                    }
                }
                else if (DocType == RRM.ZmianaLokalizacji)
                {
                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj KM"))
                    {
                        AddGenerateMenuItem(ctxMenuGenerate, RRM.Kompletacja, ctxGenerateDocument_Click);
                    }

                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj WZ"))
                    {
                        // The WZ and RW items here both route to
                        // ctxGenerateDocumentWzRwFromZl_Click and are added together under the
                        // single "Dodaj WZ" permission.
                        var wzItem = AddGenerateMenuItem(ctxMenuGenerate, RRM.Sprzedaz, ctxGenerateDocumentWzRwFromZl_Click);
                        // ShortText is copied before the suffix is appended, so the button keeps
                        // the short default label while the menu shows the longer one. Swapping
                        // these two lines would put the suffix on both.
                        wzItem.ShortText = wzItem.Text;
                        wzItem.Text += " " + T.R("tylko z wybranych dostaw");

                        var rwItem = AddGenerateMenuItem(ctxMenuGenerate, RRM.RozchodWewnetrzny,
                            ctxGenerateDocumentWzRwFromZl_Click);
                        rwItem.ShortText = rwItem.Text;
                        rwItem.Text += " " + T.R("tylko z wybranych dostaw");
                    }
                }
            }

            // generowanie dokumentu RW / WZ
            if (DocType == RRM.Sprzedaz)
            {
                // Every Sprzedaz document gets a type-change item to RW, with no permission check.
                // The WZ change item is added only when DocType.IsBasicType() is false.
                LMToolStripMenuItem ctxType = AddGenerateMenuItem(ctxMenuGenerate, RRM.RozchodWewnetrzny, ctxChangeTypeToRWWZ_Click);
                ctxType.Text = ctxType.ShortText = T.R("Zmień na RW");
                if (!DocType.IsBasicType())
                {
                    ctxType = AddGenerateMenuItem(ctxMenuGenerate, RRM.Sprzedaz, ctxChangeTypeToRWWZ_Click);
                    ctxType.Text = ctxType.ShortText = T.R("Zmień na WZ");
                }

                // Generating a PZ from a sale is gated by the "Dodaj PZ" permission.
                if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj PZ"))
                {
                    AddGenerateMenuItem(ctxMenuGenerate, RRM.Dostawa, ctxGenerateDocument_Click);
                }
            }

            // dla dokumentu MM (przesunięcie) oraz flag 'Lokalizacje' i 'czy powstaje w magazynie docelowym'
            if (DocType == RRM.PrzesuniecieMM &&
                Ustawienia.WarehouseLocations &&
                PermissionsDAO.Instance.IsOperationAllowed("Dodaj ZL") &&
                (Manager as ArticleShiftManager).IsInboundArticleShift(DocID))
            {
                // Evaluation of && stops at the first false condition. The cast of Manager to
                // ArticleShiftManager and the IsInboundArticleShift lookup therefore run only for
                // an MM document with locations enabled and the ZL permission granted.
                AddGenerateMenuItem(ctxMenuGenerate, RRM.ZmianaLokalizacji, ctxGenerateDocument_Click);
            }

            // The button is hidden when no item qualified. For example, a Dostawa opened by a user
            // with none of the permissions and the modules off yields zero items.
            pbtnGenerate.Visible = ctxMenuGenerate.Items.Count > 0;

		    // PrepareButton is called only after the item set and visibility are final.
		    pbtnGenerate.PrepareButton();

            // The default item is chosen last, after every item has been added, so it can point at
            // any of them.
            SuggestReceiptOrInvoiceGenerationBasedOnDocValue();
        }

        /// <summary>
        /// Acts only for Sprzedaz, and Ustawienia.SuggestReceiptGenerationValueLimit equal to -1
        /// turns it off. A B2B contractor whose document gross value exceeds the limit gets FV as
        /// the default. Every other case gets PAR, including a non-B2B contractor with any value.
        /// </summary>
        private void SuggestReceiptOrInvoiceGenerationBasedOnDocValue()
        {
            if (this.DocType == RRM.Sprzedaz && Ustawienia.SuggestReceiptGenerationValueLimit != -1)
            {
                // jeśli sprzedaż nie dotyczy listy wyłączeń (-1) oraz wpisany kontrahent jest typu B2B, to sprawdzamy,
                // czy łączna wartość brutto dokumentu jest większa niż ustawiona w Ustawieniach wartość graniczna.
                // jeśli tak, to wybieramy generację FV, w przeciwnym wypadku - generacja PAR

                if (Logika.Accelerators.acc.IsB2B(this.cmbContractor.SelectedID))
                {
                    // The comparison is strict. With a limit of 1000, a B2B sale of 1200 gross
                    // defaults to RRM.Faktura, while exactly 1000 falls through to RRM.Paragon.
                    if (this.Dao.GetGrossValue(DocID) > (decimal)Ustawienia.SuggestReceiptGenerationValueLimit)
                    {
                        this.pbtnGenerate.SetDefaultItemWithTag(RRM.Faktura);
                        // The return keeps the Paragon default below from overwriting the FV
                        // choice.
                        return;
                    }

                    this.pbtnGenerate.SetDefaultItemWithTag(RRM.Paragon);
                }
                else
                {
                    this.pbtnGenerate.SetDefaultItemWithTag(RRM.Paragon);
                }
            }
        }

        /// <summary>
        /// Zatwierdza bilans otwarcia
        /// </summary>
        private void ApproveOpeningBalance()
        {
            // The steps run in this order: save, confirm, check that no later stock-changing
            // documents exist, optionally add the missing stocked articles, approve, and refresh
            // the menu. A failure or refusal at any step stops before Approve.
            try
            {
                // SaveData(true, false) returning false aborts. The approval that follows works on
                // DocID and m_doc, so unsaved edits would otherwise be left out.
                if (!SaveData(true, false))
                {
                    return;
                }

                if (MsgBox.ShowQuestion("Czy na pewno chcesz zatwierdzić Bilans Otwarcia? Ta operacja spowoduje zmianę stanów magazynowych.") != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }

                var obDao = (OpeningBalanceDAO)Dao;

                List<string> nextERMs;
                // IsApprovable returns false when documents with a later date change stock, and it
                // fills nextERMs with their numbers for the warning.
                if (!obDao.IsApprovable(m_doc, out nextERMs))
                {
                    MsgBox.ShowWarning("Nie można zaakceptować bilansu otwarcia gdyż istnieją dokumenty zmieniające stan magazynu z datą przyszłą: @1", ListHelper.ToString<string>(nextERMs));
                    return;
                }

                // Counts the articles currently in stock that the document does not include. Zero
                // skips the whole dialog and goes straight to approval.
                int remainingItemsCount = Dao.GetRemainingArticlesCount(DocID);

                if (remainingItemsCount > 0)
                {
                    var invDAO = new InventoryDAO();

                    // The dialog has four outcomes. Cancel aborts. Retry opens the list of missing
                    // articles and aborts without approving. Yes adds the missing articles as
                    // positive quantities only, and OK also adds negative ones; both then reload.
                    // Any other result proceeds to approval without adding anything.
                    var retDialogResult = frmApproveDocumentQuestion.ShowQuestion("Aktualny dokument nie uwzględnia @1 towarów, które są aktualnie na stanie. Czy dodać do dokumentu brakujące towary?", remainingItemsCount);

                    if (retDialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (retDialogResult == System.Windows.Forms.DialogResult.Retry)
                    {
                        // 'Zobacz listę'
                        // Wyświetl formę z listą towarów, które nie zostały uwzględnione.

                        var form = new magazyn.Forms.Articles.frmArticles(T.R("Lista brakujących towarów"), db.R("ElementuRuchuMagazynowego.RemainingArticles.sql"), "IDTowaru",
                            new SqlParameter[] { new SqlParameter("@date", m_documentDate), new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@DocID", DocID) });
                        // The list opens as an MDI child, and approval is not performed, so the
                        // user has to start the approval again after reviewing the list.
                        Program.g_FormaGlowna.OtworzFormeMDI(form);
                        return;
                    }
                    else if (retDialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        // 'Zatwierdz i akceptuj wszystkie'
                        invDAO.AddRemainingArticles(DocID, false);
                        // The reload after adding articles brings the form up to date with the
                        // added articles before Approve runs.
                        ReloadData();
                    }
                    else if (retDialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // 'Dodaj towary również ujemnie'
                        invDAO.AddRemainingArticles(DocID, true);
                        ReloadData();
                    }
                }

                // Approve runs only after every earlier check passed or the remaining articles
                // were handled.
                obDao.Approve(m_doc);

                // After a successful approval, IsApproved is now true, so this refresh switches
                // ctxApproveOB to its rollback label.
                RefreshGenerateButton();

                MsgBox.ShowInfo("Pomyślnie zaakceptowano bilans otwarcia.");
            }
            catch (Exception ex)
            {
                DisposeProgressForm();
                MsgBox.ShowError(ex, "Nie udało się zaakceptować bilansu otwarcia: @1", ex.Message);
            }
            finally
            {
                // The finally block also runs on the early returns above, so any progress form
                // left open is closed on every exit path.
                DisposeProgressForm();
            }
        }

        /// <summary>
        /// Wycofuje zatwierdzenie bilansu otwarcia
        /// </summary>
        private void RollbackOpeningBalance()
        {
            // Rollback saves first and then applies the same IsApprovable check as approval. Later
            // stock-changing documents block undoing an opening balance just as they block
            // approving one.
            try
            {
                if (!SaveData(true, false))
                {
                    return;
                }

                var opDao = (OpeningBalanceDAO)Dao;

                List<string> nextERMs;
                if (!opDao.IsApprovable(m_doc, out nextERMs))
                {
                    MsgBox.ShowWarning("Nie można wycofać bilansu otwarcia gdyż istnieją dokumenty zmieniające stan magazynu z datą przyszłą: @1", ListHelper.ToString<string>(nextERMs));
                    return;
                }

                opDao.Rollback(m_doc);
                // The refresh switches the shared opening-balance item back to its approve label.
                RefreshGenerateButton();
                MsgBox.ShowInfo("Pomyślnie wycofano bilans otwarcia.");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się wycofać bilansu otwarcia: @1", ex.Message);
            }
        }

        /// <summary>
        /// Generuje zamówienie z dokumentu magazynowego.
        /// </summary>
        private void GenerateOrder(RRM dstDocType)
        {
            // zapisujemy
            if (!SaveData(true, false))
            {
                return;
            }

            // Validation runs after saving, so it sees the stored document. A false result aborts
            // silently here, without a message in this method.
            if (!ValidateDocumentGeneration(DocID, DocType, dstDocType))
            {
                return;
            }

            // The order DAO is created for the target type and is used here only to read the
            // number of an existing related order.
            var dao = (OrderDAO)DocumentDAOFactory.CreateDAO(dstDocType);

            int relatedOrderID = Dao.FindRelatedDocument(DocID, DocType, dstDocType);
            // An existing related order always ends the method, whether or not the user opens it,
            // so a second order is never generated from the same document.
            if (relatedOrderID != -1)
            {
                if (MsgBox.ShowQuestion("Powiązany dokument @1 już istnieje. Czy chcesz go otworzyć?",
                    dao.GetNumber(relatedOrderID)) == DialogResult.Yes)
                {
                    Program.g_FormaGlowna.OtworzDokument(relatedOrderID, dstDocType);
                }

                return;
            }

            try
            {
                // A new order is opened with DeleteIfCancel, whereas an existing related order is
                // opened without that flag.
                relatedOrderID = Dao.GenerateOrder(DocID, DocType, dstDocType);
                Program.g_FormaGlowna.OtworzDokument(relatedOrderID, dstDocType, frmMain.OpenDocumentFlags.DeleteIfCancel);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Generuje wydanie zewnętrzne.
        /// </summary>
        private void GenerateRWWZ(int srcDocID, RRM dstDocType)
        {
            // Delegates with no extra flags. The overload below can still add
            // GenerateForUngeneratedElements when the user chooses to generate again.
            GenerateRWWZ(srcDocID, dstDocType, DocumentDAO.GenerateWTFromWTDocumentFlags.None);
        }

        /// <summary>
        /// Generuje wydanie zewnętrzne.
        /// </summary>
        private void GenerateRWWZ(int srcDocID, RRM dstDocType, DocumentDAO.GenerateWTFromWTDocumentFlags flags)
        {
            // zapisujemy
            if (!SaveData(true, false))
            {
                return;
            }

            if (!ValidateDocumentGeneration(DocID, DocType, dstDocType))
            {
                return;
            }

            // The related-document lookup and the generation use srcDocID, while saving and
            // validation above act on the form's own DocID.
            int relatedDocID = Dao.FindRelatedDocument(srcDocID, DocType, dstDocType);
            DialogResult res = DialogResult.None;
            if (relatedDocID != -1)
            {
                // The three-button dialog has three outcomes. Otwórz opens the existing document
                // and stops. Generuj continues with the remaining elements. Anuluj, or closing the
                // dialog, stops.
                res = MsgBox.ShowQuestionCB(
                   Str.FormatMessage(
                       T.R("Powiązany dokument juz istnieje: @1. Naciśnij 'Otwórz' jeśli chcesz go otworzyć. Naciśnij 'Generuj' jeśli chcesz utworzyć nowy dokument z pozostałych elementów."),
                       Dao.GetNumber(relatedDocID)),
                   MsgBox.CustomButtonData.Button(T.R("Otwórz"), DialogResult.Yes),
                   MsgBox.CustomButtonData.Button(T.R("Generuj"), DialogResult.Retry),
                   MsgBox.CustomButtonData.Button(T.R("Anuluj"), DialogResult.No)).DialogResult;

                if (res == DialogResult.Yes)
                {
                    Program.g_FormaGlowna.OtworzDokument(relatedDocID);
                    return;
                }
                else if (res == DialogResult.Retry)
                {
                    // The bitwise OR keeps any flags the caller passed and adds
                    // GenerateForUngeneratedElements.
                    flags |= DocumentDAO.GenerateWTFromWTDocumentFlags.GenerateForUngeneratedElements;
                }
                else
                {
                    return;
                }
            }

            try
            {
                // Stock is checked as of DateTime.Now for the source document. Listed items are
                // left off the new document, and continuing means accepting that.
                List<int> itemsExceedingStock = Dao.GetItemsExceedingStock(srcDocID, DateTime.Now, false);
                // jeśli isntieje artykuł, który wywołałby ujemny stan magazynowy
                if (itemsExceedingStock.Count > 0)
                {
                    // to wyświetlamy ostrzeżenie, czy na pewno chcemy wygenerować dokument, gdyż wymienione artykuły nie zostaną uwzględnione w nowym wygenerowanym dokumencie

                    if (MsgBox.ShowQuestion("UWAGA: Na wygenerowanym dokumencie nie zostaną dodane poniższe towary z powodu braku stanów magazynowych. Czy chcesz kontynuować? \n\n@1",
                        ArticlesHelper.Instance.GetItemNamesAsString(itemsExceedingStock)) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // The new document's ID replaces relatedDocID and is opened with DeleteIfCancel.
                relatedDocID = Dao.GenerateWTFromWTDocument(srcDocID, DocType, dstDocType, flags);
                Program.g_FormaGlowna.OtworzDokument(relatedDocID, dstDocType, frmMain.OpenDocumentFlags.DeleteIfCancel);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", ex.Message);
            }
        }

        private void GenerateFVZ(bool selectedRows)
        {
            // PreGenerateDocument(false, RRM.FakturaZakupowa) is the only gate. A false result
            // ends the method without generating.
            if(!PreGenerateDocument(false, RRM.FakturaZakupowa))
            {
                return;
            }

            try
            {
                string num = null;

                // A number is produced up front only when the FVZ document type has a non-empty
                // NumberTemplate. Otherwise num stays null and is passed as null.
                if(!Str.IsEmpty(DocumentTypeManager.Instance[RRM.FakturaZakupowa].NumberTemplate))
                {
                    num = DocumentNumberManager.Instance.GenerateNumberMCA(RRM.FakturaZakupowa, Magazyny.AktualnyMagazyn.Id);
                }

                // With selectedRows set, the IDs of the selected grid rows go to the DAO.
                // Otherwise null is passed in their place.
                var newID = Dao.GenerateInvoiceFromWarehouseTransfer(this.DocID, DocType, RRM.FakturaZakupowa, num, Ustawienia.GetInvoiceAlgorithm(false), selectedRows ? dgElements.GetSelectedRowsIDsInt() : null );

                Program.g_FormaGlowna.OtworzDokument(newID, RRM.FakturaZakupowa, frmMain.OpenDocumentFlags.DeleteIfCancel);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", ex.Message);
            }
        }

        private void GenerateFV(RRM dstDoc)
        {
            // The short overload covers whole-document generation at the document's own prices.
            GenerateFV(dstDoc, false, false);
        }

        /// <summary>
        /// Generuje FV z WZ
        /// </summary>
        private void GenerateFV(RRM dstDoc, bool useRaisedPrices, bool selectedRows)
        {
            // Saving and validation run before any related-document check, for both the Sprzedaz
            // and RozchodWewnetrzny branches.
            if (!SaveData(true, false))
            {
                return;
            }

            if (!ValidateDocumentGeneration(DocID, DocType, dstDoc))
            {
                return;
            }

            // Only Sprzedaz and RozchodWewnetrzny generate anything. For any other DocType, the
            // method ends after saving and validating.
            if (DocType == RRM.Sprzedaz)
            {
                try
                {
                    var invDAO = new InvoiceDAO();
                    // invDAO is used only for reading document numbers. Generation goes through
                    // the InvoiceManager that the factory creates for dstDoc.
                    var invMngr = (InvoiceManager) DocumentManagerFactory.CreateManager(dstDoc);

                    DialogResult res = DialogResult.None;

                    // szukamy, czy istnieje już powiązany dokument
                    int relatedDocID = Dao.FindRelatedDocument(DocID, DocType, dstDoc);
                    if (relatedDocID != -1)
                    {
                        // The Generuj option is offered only while uninvoiced elements remain and
                        // raised prices are not requested. Otherwise a plain yes/no question
                        // appears, and only Yes, which opens the existing document, can follow.
                        if (Dao.ExistUninvoicedElements(DocID, RRM.Faktura) && !useRaisedPrices)
                        {
                            res =
                                MsgBox.ShowQuestionCB(
                                    Str.FormatMessage(
                                        T.R("Powiązany dokument sprzedaży juz istnieje: @1. Naciśnij 'Otwórz' jeśli chcesz go otworzyć. Naciśnij 'Generuj' jeśli chcesz utworzyć nowy dokument sprzedaży z niezafakturowanych elementów."),
                                        invDAO.GetNumber(relatedDocID)),
                                    MsgBox.CustomButtonData.Button(T.R("Otwórz"), DialogResult.Yes),
                                    MsgBox.CustomButtonData.Button(T.R("Generuj"), DialogResult.Retry),
                                    MsgBox.CustomButtonData.Button(T.R("Anuluj"), DialogResult.No))
                                        .DialogResult;
                        }
                        else
                        {
                            res = MsgBox.ShowQuestion(
                                    "Dokument sprzedaży juz istnieje - @1. Czy chcesz otworzyć teraz ten dokument?",
                                    invDAO.GetNumber(relatedDocID));
                        }

                        // Any result other than Yes or Retry, including closing the dialog,
                        // stops generation.
                        if (res == DialogResult.Yes)
                        {
                            Program.g_FormaGlowna.OtworzDokument(relatedDocID, dstDoc);
                            return;
                        }
                        if (res != DialogResult.Retry)
                        {
                            return;
                        }
                    }

                    // res stays None when no related document exists, so the flag is false. It
                    // becomes true only when the user pressed Generuj on an existing invoice.
                    bool addOnlyNonInvoicedElements = (res == DialogResult.Retry);
                    // The source is passed as a one-element array holding DocID. Selected row IDs
                    // are passed only in selected-rows mode, and null is passed otherwise.
                    relatedDocID = invMngr.GenerateInvoiceFromWZ(dstDoc, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika,
                        addOnlyNonInvoicedElements, useRaisedPrices, new int[] { DocID }, selectedRows? dgElements.GetSelectedRowsIDsInt().ToArray():null);
                    // A result of -1 means no invoice was created, and nothing is opened.
                    if (relatedDocID != -1)
                    {
                        Program.g_FormaGlowna.OtworzDokument(relatedDocID, dstDoc, frmMain.OpenDocumentFlags.DeleteIfCancel);
                    }
                }
                catch (DocumentNumberDuplicateException)
                {
                    // numer duplikatu dokumentu
                    MsgBox.ShowWarning(
                        "Nie udało się utworzyć dokumentu - wystąpił konflikt numeracji dokumentów. Proszę spróbować ponownie.");
                }
                catch (Exception ex)
                {
                    // The numbering-conflict case is caught first and shown as a warning. Every
                    // other exception ends here as an error.
                    MsgBox.ShowError(ex, "Wystapił błąd podczas generowania dokumentu sprzedaży: @1", ex.Message);
                }
            }
            else if (DocType == RRM.RozchodWewnetrzny)
            {
                // generacja FV z RW
                try
                {
                    // For RW there is no regenerate path. A new invoice is generated only when no
                    // related document exists, and otherwise the user can only open the existing
                    // one.
                    var invDAO = new InvoiceDAO();

                    // szukamy, czy istnieje już powiązany dokument
                    int relatedDocID = Dao.FindRelatedDocument(DocID, DocType, dstDoc);
                    if (relatedDocID == -1)
                    {
                        // jeśli nie istnieje powiązany dokument, to generujemy nowy
                        relatedDocID = invDAO.GenerateInvoiceFromWT(DocID, DocType, dstDoc, Magazyny.AktualnyMagazyn.Id,
                            Ustawienia.IdUzytkownika);
                        // As with WZ, -1 from GenerateInvoiceFromWT means nothing was generated,
                        // and nothing is opened.
                        if (relatedDocID != -1)
                        {
                            Program.g_FormaGlowna.OtworzDokument(relatedDocID, dstDoc, frmMain.OpenDocumentFlags.DeleteIfCancel);
                        }
                    }
                    else
                    {
                        if (MsgBox.ShowQuestion("Powiązany dokument @1 już istnieje. Czy chcesz go otworzyć?",
                            invDAO.GetNumber(relatedDocID)) == DialogResult.Yes)
                        {
                            Program.g_FormaGlowna.OtworzDokument(relatedDocID, dstDoc);
                        }
                    }
                }
                catch (DocumentNumberDuplicateException)
                {
                    // numer duplikatu dokumentu
                    MsgBox.ShowWarning(
                        "Nie udało się utworzyć dokumentu - wystąpił konflikt numeracji dokumentów. Proszę spróbować ponownie.");
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Wystapił błąd podczas generowania dokumentu sprzedaży: @1", ex.Message);
                }
            }
        }

        /// <summary>
        /// Funkcja od razu wykonuje korektę. Jest używana w remanencie
        /// W przypadku zatwierdzenia od razu dodaje elementy.
        /// </summary>
        private void ApproveInventory()
        {
            // sprawdzamy czy istnieje dokument korekty powiązany z remanentem
            var invDAO = (InventoryDAO)Dao;
            // A value of -1 means no correction was generated from this inventory before, and the
            // check below is skipped.
            var relatedCorrID = invDAO.GetGeneratedCorrectionID(DocID);
            if (relatedCorrID != -1)
            {
                // jeżeli znalazłżeśmy powiązaną korektę - na wszelki wypadek sprawdzamy czy nie została ona wykorzystana w innych dokumentach (może nastąpić wtedy usunięcie elementów)
                if (invDAO.VerifyDocumentEmissions(relatedCorrID, out List<string> nextDocs) == false)
                {
                    // Re-approval is blocked while documents issue goods from the earlier
                    // correction. nextDocs lists their numbers.
                    MsgBox.ShowWarning(
                        "Nie można ponownie zaakceptować remanentu, gdyż istnieją dokumenty które z utworzonej wcześniej korekty (@1) wydają towary (@2).",
                        invDAO.GetNumber(relatedCorrID), ListHelper.ToString(nextDocs));

                    return;
                }
            }

            // The method acts only on a Remanent document with at least one grid row. The unbraced
            // if on the row count governs the whole confirmation block, so an empty inventory does
            // nothing without a message.
            if (this.DocType == RRM.Remanent)
            {
                // jeśli liczba elementów jest niezerowa

                if (dgElements.DataGridView.Rows.Count > 0)

                    //jeżeli facet mówi TAK, to generuj
                    if (
                        MsgBox.ShowQuestion(
                            "Czy na pewno chcesz zatwierdzić remanent? Ta operacja spowoduje korektę stanów magazynowych") ==
                        System.Windows.Forms.DialogResult.Yes)
                    {
                        try
                        {
                            db.LastError = "";
                            // The missing-articles flow matches the opening balance flow. Here the
                            // overload also takes DocType, the document date and the
                            // AddRemainingArticlesStep callback, and it reports progress.
                            var remainingItems = ((InventoryDAO) Dao).GetRemainingArticlesCount(DocID);
                            if (remainingItems > 0)
                            {
                                var retDialogResult = frmApproveDocumentQuestion.ShowQuestion("Aktualny dokument nie uwzględnia @1 towarów, które są aktualnie na stanie. Czy dodać do dokumentu brakujące towary?", remainingItems);
                                if (retDialogResult == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    return;
                                }
                                else if (retDialogResult == System.Windows.Forms.DialogResult.Retry)
                                {
                                    // 'Zobacz listę'
                                    // Wyświetl formę z listą towarów, które nie zostały uwzględnione.

                                    var form =
                                        new Articles.frmArticles(T.R("Lista brakujących towarów"),
                                            db.R("ElementuRuchuMagazynowego.RemainingArticles.sql"), "IDTowaru",
                                            new SqlParameter[]
                                            {
                                                new SqlParameter("@date", this.m_documentDate),
                                                new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
                                                new SqlParameter("@DocID", this.DocID)
                                            });
                                    Program.g_FormaGlowna.OtworzFormeMDI(form);
                                    return;
                                }
                                else if (retDialogResult == System.Windows.Forms.DialogResult.Yes)
                                {
                                    // The progress form is shown modelessly over this form and
                                    // closed right after AddRemainingArticles. If that call
                                    // throws, the catch and finally blocks close it instead.
                                    m_frmProgress = new Forms.Utils.frmProgress(T.R("Dodawanie towarów do dokumentu. Proszę czekać"), 0);
                                    m_frmProgress.Show(this);
                                    ((InventoryDAO)Dao).AddRemainingArticles(DocID, DocType, this.m_documentDate, false, AddRemainingArticlesStep);
                                    DisposeProgressForm();
                                    // 'Zatwierdz i akceptuj wszystkie'
                                    ReloadData();
                                }
                                else if (retDialogResult == System.Windows.Forms.DialogResult.OK)
                                {
                                    m_frmProgress = new Forms.Utils.frmProgress(T.R("Dodawanie towarów do dokumentu. Proszę czekać"), 0);
                                    m_frmProgress.Show(this);
                                    ((InventoryDAO)Dao).AddRemainingArticles(DocID, DocType, this.m_documentDate, true, AddRemainingArticlesStep);
                                    DisposeProgressForm();
                                    // 'Dodaj towary również ujemnie'
                                    ReloadData();
                                }
                            }

                            // The wait cursor covers ApproveInventory. Both catch blocks reset it,
                            // because an exception skips the reset below.
                            this.Cursor = Cursors.WaitCursor;

                            // The correction is created first, and its number is generated
                            // afterwards for RRM.Korekta. That number is based on the company
                            // selected in cmbCompany and is stored with SetDocumentName.
                            var correctionID = ((InventoryDAO) Dao).ApproveInventory(DocID);

                            this.Cursor = Cursors.Default;

                            Trace.TraceInformation("Remanent o ID = " + DocID + " utworzył korektę o ID = " +
                                                   correctionID);

                            var correctionDocNumber =
                                DocumentNumberManager.Instance.GenerateNumber(RRM.Korekta,
                                    ComboHelper.GetSelectedValueInt(cmbCompany));

                            Dao.SetDocumentName(correctionID, correctionDocNumber);

                            MsgBox.ShowInfo("Stany magazynowe zostały zmienione przez dokument Korekta @1",
                                correctionDocNumber);

                            // The report receives both the inventory ID and the new correction ID
                            // and opens non-modally.
                            var reportForm = new magazyn.Forms.Reports.frmInventoryReport(DocID, correctionID);
                            reportForm.Show(this);
                        }
                        catch (StockException ex)
                        {
                            this.Cursor = Cursors.Default;
                            // For a StockException, the ExistFutureERMforItem query is run for the
                            // failing item, the document date and relatedCorrID. A positive result
                            // selects the message about later issues of that item. Otherwise the
                            // general negative-stock message is shown.
                            if (db.SqlInt("ElementuRuchuMagazynowego.ExistFutureERMforItem.sql",
                                new SqlParameter("@ItemID", ex.ItemID),
                                new SqlParameter("@DocDate", m_documentDate),
                                new SqlParameter("@CorrectionID", relatedCorrID)) > 0)
                            {
                                MsgBox.ShowWarning(
                                    "UWAGA: Towar @1 był rozchodowany na dokumentach z późniejszą datą niż remanent. Nie można zatwierdzić remanentu ponieważ spowoduje to powstanie ujemnych stanów magazynowych.",
                                    ex.ItemName);
                            }
                            else
                            {
                                MsgBox.ShowWarning(
                                    "Nie można zatwierdzić remanentu ponieważ spowoduje to powstanie ujemnych stanów magazynowych dla towaru @1.",
                                    ex.ItemName);
                            }
                        }
                        catch (Exception ex)
                        {
                            this.Cursor = Cursors.Default;
                            DisposeProgressForm();
                            // The full exception is traced before the message, which shows
                            // ex.Message next to db.LastError.
                            Trace.TraceError("Wyjątek podczas zatwierdzania remanentu. " + ex);
                            MsgBox.ShowError(ex,
                                "Wystąpił błąd podczas zatwierdzania remanentu: @1 \r\n (Komunikat z bazy danych: @2)",
                                ex.Message, db.LastError);
                        }
                        finally
                        {
                            DisposeProgressForm();
                        }
                    }
            }
        }

        /// <summary>
        /// Closes the shared progress form and clears the field. The null check makes every call
        /// after the first do nothing, so it can run from both catch and finally.
        /// </summary>
        private void DisposeProgressForm()
        {
            if (m_frmProgress != null)
            {
                m_frmProgress.Close();
                m_frmProgress = null;
            }
        }


    }
}
