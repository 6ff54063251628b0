/*
 * Handles the main window's menu and toolbar actions: opening document lists from menu items, the
 * status strip for the electronic invoicing platform (PEF), the quick-access toolbar built from
 * user settings, the tab bar and KSEF status messages. Each PEF handler first re-invokes itself on
 * the UI thread through Invoke when it is called from another thread. The message-received handler
 * and the PEF click handlers all end by calling FillStatusStripWithNotConsumedPefMessages. That
 * method rebuilds both PEF drop-down buttons from the unconsumed messages held by PefMessagesDAO.
 * ReorderMainToolbar turns the saved button order into toolbar items, and falls back to
 * ResetMainToolbarToDefault when there is no user, no saved order, or an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Enums;
using magazyn.Forms.Base;
using magazyn.Forms.Plugins;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;

namespace magazyn
{
    public partial class frmMain : SelvaRioForm
    {
        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here, and only on an explicit
            // Dispose; the base class then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Okno główne

        private void UserDocumentTypeMenuItem_Click(object sender, EventArgs e) {
            // The menu item carries its DocumentType in Tag, so any other sender or any other Tag
            // is ignored.
            if (!(sender is ToolStripMenuItem) || !(((ToolStripMenuItem)sender).Tag is DocumentType))
                return;
            DocumentType docType = (DocumentType)((ToolStripMenuItem)sender).Tag;
            // Basic document types return here without opening anything.
            if (docType.IsBasicType())
                return;           
            // The checks run in this order and the first match wins, so a type matching several
            // helpers opens the invoice list. A type matching none of the four does nothing.
            if (DocHlpr.IsInvoiceType(docType)) {
                Forms.Documents.Invoices.frmInvoices frmInvoices = new Forms.Documents.Invoices.frmInvoices(docType.Type);
                OtworzFormeMDI(frmInvoices);
            }
            else if (DocHlpr.IsOrderType(docType)) {
                Forms.Documents.Orders.frmOrders frmOrders = new Forms.Documents.Orders.frmOrders(docType.Type);
                OtworzFormeMDI(frmOrders);
            }
            else if (DocHlpr.IsCustom(docType)) {
                Forms.Documents.Custom.frmCustomDocuments frmCustom = new Forms.Documents.Custom.frmCustomDocuments(docType.Type);
                OtworzFormeMDI(frmCustom);
            }
            else if (DocHlpr.IsWarehouseTransferType(docType)) {
                Forms.Documents.WarehouseTransfer.frmDocuments frmWarehouseTransfer = new Forms.Documents.WarehouseTransfer.frmDocuments(docType.Type);
                OtworzFormeMDI(frmWarehouseTransfer);
            }
        }        

        private void mnuPlugins_Click(object sender, EventArgs e) {
            frmManagePlugins frmPlugins = new frmManagePlugins();
            OtworzFormeMDI(frmPlugins);
        }

        #endregion

        #region Platforma Elektronicznego Fakturowania

		/// <summary>
		/// Platforma Elektronicznego Fakturowania odrzuciła wysłany dokument.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PefService_PefSentDocumentError(object sender, Logika.eFaktury.PEF.Model.EventArgs.PefSentDocumentErrorEventArgs e) {
			// PEF events may be raised off the UI thread. Invoke runs this same handler again on
			// the UI thread and blocks until it finishes; the return stops the original call from
			// touching controls.
			if (this.InvokeRequired) {
				this.Invoke(new EventHandler<Logika.eFaktury.PEF.Model.EventArgs.PefSentDocumentErrorEventArgs>(PefService_PefSentDocumentError), new Object[] { sender, e });
				return;
			}

			Logika.DAO.Documents.InvoiceDAO dao = new Logika.DAO.Documents.InvoiceDAO();
			// GetDocWithPefID returns -1 when no local document has this PEF id, which is the
			// value tested below.
			int documentId = dao.GetDocWithPefID(e.PefDocumentId);
			// The PEF id is the default label for the warning, so the message still names the
			// document when no local copy is found.
			string documentNumber = e.PefDocumentId;

			if (documentId != -1) {
				documentNumber = dao.GetNumber(documentId);
			}

			MsgBox.ShowWarning("Platforma Elektronicznego Fakturowania odrzuciła wysłany dokument @1: @2", documentNumber, e.ErrorMessage);

			if (documentId != -1) {
				// The PEF fields of the local document are overwritten with an empty string,
				// Unset, db.ERROR_DATE and -1. This runs after the warning and only when a local
				// document was found.
				dao.UpdatePefData(documentId, "", Trilean.Unset, db.ERROR_DATE, -1);
			}
		}

		/// <summary>
		/// Odebrano nowe wiadomości z PEF.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PefService_PefMessagesReceived(object sender, Logika.eFaktury.PEF.Model.EventArgs.PefMessagesReceivedEventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler<Logika.eFaktury.PEF.Model.EventArgs.PefMessagesReceivedEventArgs>(PefService_PefMessagesReceived), new Object[] { sender, e });
                return;
            }
            // The new messages are already stored, so the status strip is rebuilt from storage
            // instead of from the event arguments.
            FillStatusStripWithNotConsumedPefMessages();
        }

        /// <summary>
        /// Pobranie wiadomości jeszcze nie przeczytanych i wypełnienie nimi kontrolki SplitButton z wiadomościami.
        /// Niestety dla ToolStripSplitButton nie ma zdarzenia BeforeDropDown dlatego nie jest da nie opóźnionego wypełniania
        /// listy komunikatów. Kontrolka SplitButton z dokumentami ustawiana jest niewidoczna gdy nie ma nowych dokumentów.
        /// </summary>
        private void FillStatusStripWithNotConsumedPefMessages() {
            // With PEF turned off in settings, the strip controls are left exactly as they were.
            if (!Ustawienia.UsePEF) return;

            // Clearing the error label and its Tag undoes what PefMessagesLoopError set. A later
            // click on the label then finds no exception and does nothing.
            sslblError.Visible = false;
            sslblError.Tag = null;
            sslblDocuments.Visible = sslblMessage.Visible = true;
            
            ssbtnCheck.Visible = true;

            #region Komunikaty PEF
            // Wyczyszczenie aktualnych wiadomości
            FillPefStatusStripDropDownButton(ssbtnMessages, Logika.eFaktury.PEF.Model.PefMessageTypes.DocumentStatusChanged, ReadPefMessage_Click);
            // The count is read before the separator and the mark-all-read item are appended, so
            // it counts only messages. For example, three unconsumed messages give the text with
            // 3, hide sslblNoMessages and show the button.
            ssbtnMessages.Text = Commons.Utils.Str.FormatMessage(T.R("Masz nowe komunikaty: @1"), ssbtnMessages.DropDownItems.Count);
            sslblNoMessages.Visible = ssbtnMessages.DropDownItems.Count == 0;
            ssbtnMessages.Visible = ssbtnMessages.DropDownItems.Count > 0;
            // The separator and the shared ssmnuSetMessagesAsRead item are re-added after each
            // rebuild, because FillPefStatusStripDropDownButton clears the whole drop-down, these
            // included.
            ssbtnMessages.DropDownItems.Add(new ToolStripSeparator());
            ssbtnMessages.DropDownItems.Add(ssmnuSetMessagesAsRead);
            #endregion

            #region Dokumenty PEF
            // Wyczyszczenie aktualnych wiadomości
            FillPefStatusStripDropDownButton(ssbtnDocuments, Logika.eFaktury.PEF.Model.PefMessageTypes.DocumentReceived, GetPefDocument_Click);
            ssbtnDocuments.Text = Commons.Utils.Str.FormatMessage(T.R("Masz nowe dokumenty: @1"), ssbtnDocuments.DropDownItems.Count);
            sslblNoDocuments.Visible = ssbtnDocuments.DropDownItems.Count == 0;
            ssbtnDocuments.Visible = ssbtnDocuments.DropDownItems.Count > 0;
            ssbtnDocuments.DropDownItems.Add(new ToolStripSeparator());
            ssbtnDocuments.DropDownItems.Add(ssmnuGetAllDocuments);
            #endregion

            // The permission check runs after the fill, so without the right the documents button
            // and label are hidden whatever the count is.
            if (!Logika.DAO.PermissionsDAO.Instance.IsOperationAllowed("Odbieranie dokumentów z PEF")) {
                ssbtnDocuments.Visible = sslblDocuments.Visible = false;
            }

            sslblCheckTime.Text = Logika.PEF.PefService.Instance.LastCheckForNewPefMessagesTime.ToString();

            // The PEF strip works only with a logged-in user (id above 0) and a selected current
            // warehouse.
            strpPEF.Enabled = Ustawienia.IdUzytkownika > 0 && Magazyny.AktualnyMagazyn != null;
        }

        /// <summary>
        /// Wypełnienie pozycji dla komunikatu PEF
        /// </summary>
        /// <param name="ssDropDownButton"></param>
        /// <param name="msgType"></param>
        /// <param name="eventHandler"></param>
        private void FillPefStatusStripDropDownButton(ToolStripSplitButton ssDropDownButton, Logika.eFaktury.PEF.Model.PefMessageTypes msgType, EventHandler eventHandler) {
            // Clearing first makes each call a full rebuild, so calling it repeatedly never
            // duplicates items.
            ssDropDownButton.DropDownItems.Clear();
            foreach(Logika.eFaktury.PEF.Model.PefMessage msg in Logika.eFaktury.PEF.DAO.PefMessagesDAO.Instance.GetNotConsumedMessages(msgType)) {
                // Each item keeps its PefMessage in Tag; the click handlers read the message back
                // from there.
                int index = ssDropDownButton.DropDownItems.Add(new ToolStripMenuItem { Text = msg.Message, Tag = msg, Font = strpPEF.Font});
                // Add returns the new item's index, which is used here to attach the handler
                // passed in for this message type.
                ssDropDownButton.DropDownItems[index].Click += eventHandler;
            }
        }

        /// <summary>
        /// Wystąpił fatalny wyjątek podczas pobierania wiadomości z PEF. Jest to wyjątek kontrolowany i nie przerywa działania wątku.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PefService_PefMessagesLoopError(object sender, Logika.eFaktury.PEF.Model.EventArgs.PefMessagesLoopErrorEventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler<Logika.eFaktury.PEF.Model.EventArgs.PefMessagesLoopErrorEventArgs>(PefService_PefMessagesLoopError), new Object[] { sender, e });
                return;
            }

            // The error label replaces the whole PEF area. Every other PEF control is hidden below
            // until the next successful rebuild hides the label again.
            sslblError.Visible = true;

            if (e.Error is AggregateException) {
                // Wyciągnięcie wyjątków z agregatu
                AggregateException aggEx = (e.Error as AggregateException).Flatten();

                // InnerException of an aggregate is its first inner exception, so only that one is
                // kept for the click-to-details handler.
                sslblError.Tag = aggEx.InnerException;

                string errorText = "";
                foreach (Exception ex in aggEx.InnerExceptions) {
                    // The messages are joined with a trailing "; " each. Two errors "A" and "B"
                    // give "A; B; ".
                    errorText += ex.Message + "; ";
                }

                sslblError.Text = errorText;
            }
            else {
                sslblError.Tag = e.Error;
                sslblError.Text = e.Error.Message;
            }

            // Hiding the no-messages and no-documents labels too leaves only the error label and
            // the check time visible.
            this.sslblDocuments.Visible = this.sslblMessage.Visible = this.sslblNoDocuments.Visible = this.sslblNoMessages.Visible = this.ssbtnDocuments.Visible = this.ssbtnMessages.Visible = this.ssbtnCheck.Visible = false;

            // The last check time is shown even after an error.
            sslblCheckTime.Text = Logika.PEF.PefService.Instance.LastCheckForNewPefMessagesTime.ToString();
        }

        /// <summary>
        /// Wystąpił fatalny wyjątek podczas pobierania wiadomości z PEF.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PefService_PefMessagesLoopFatalError(object sender, Logika.eFaktury.PEF.Model.EventArgs.PefMessagesLoopErrorEventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler<Logika.eFaktury.PEF.Model.EventArgs.PefMessagesLoopErrorEventArgs>(PefService_PefMessagesLoopFatalError), new Object[] { sender, e });
                return;
            }
            // Unlike the loop error above, this one only shows a dialog and leaves the status
            // strip unchanged.
            MsgBox.ShowError("Podczas pobierania komunikatów z Platformy Elektronicznego Fakturowania wystąpił krytyczny wyjątek. Pobieranie komunikatów zostało przerwane. Szczegóły błędu: @1", e.Error.Message);
        }

        /// <summary>
        /// Kliknięcie w kontrolkę wyświetlającą wyjątek.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tslblError_Click(object sender, EventArgs e) {
            // Tag is null after a successful rebuild, so a click then does nothing.
            if (sslblError.Tag == null || !(sslblError.Tag is Exception)) return;

            Exception ex = (Exception)sslblError.Tag;

            // A PefException is shown as a warning with its message only. Any other exception goes
            // to the error dialog together with the exception object.
            if (ex is Logika.eFaktury.PEF.Exceptions.PefException) {
                MsgBox.ShowWarning("Błąd podczas pobierania komunikatów z Platformy Elektronicznego Fakturowania: @1", ex.Message);
            }
            else {
                MsgBox.ShowError(ex, "Błąd podczas pobierania komunikatów z Platformy Elektronicznego Fakturowania: @1", ex.Message);
            }
        }

        /// <summary>
        /// Odczytanie komunikatu PEF.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadPefMessage_Click(object sender, EventArgs e) {
            if (!(sender is ToolStripItem)) return;

            ToolStripItem toolStripItem = sender as ToolStripItem;

            if (toolStripItem.Tag is Logika.eFaktury.PEF.Model.PefMessage) {
                Logika.eFaktury.PEF.Model.PefMessage msg = toolStripItem.Tag as Logika.eFaktury.PEF.Model.PefMessage;
                // The message is marked consumed in storage first, so the rebuild that follows no
                // longer loads it.
                Logika.eFaktury.PEF.DAO.PefMessagesDAO.Instance.SetMessageAsConsumed(msg.Id);

                // Removing the item here and then rebuilding leaves the same list, and the counter
                // text is recomputed.
                ssbtnMessages.DropDownItems.Remove(toolStripItem);
                FillStatusStripWithNotConsumedPefMessages();
            }
        }

        /// <summary>
        /// Pobranie dokumentu z PEF.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void GetPefDocument_Click(object sender, EventArgs e) {
            // async void: exceptions from the awaited download are caught by the try below,
            // because nothing outside could observe them.
            if(!(sender is ToolStripItem)) return;

            try {
                Logika.DAO.Documents.InvoiceDAO dao = new Logika.DAO.Documents.InvoiceDAO();
                ToolStripItem toolStripItem = sender as ToolStripItem;

                if(toolStripItem.Tag is Logika.eFaktury.PEF.Model.PefMessage) {
                    Logika.eFaktury.PEF.Model.PefMessage msg = toolStripItem.Tag as Logika.eFaktury.PEF.Model.PefMessage;

                    int docId = dao.GetDocWithPefID(msg.PefDocumentId);
                    // A PEF document already linked to a local invoice is not downloaded again;
                    // the user is told its local number instead.
                    if (docId != -1) {
                        MsgBox.ShowWarning("Ten dokument już został pobrany: @1", dao.GetNumber(docId));
                        return;
                    }

                    Forms.Warehouses.frmWarehouseSelect dlg = new Forms.Warehouses.frmWarehouseSelect(false, true);
                    // Cancelling the warehouse choice aborts before anything is downloaded.
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;

                    // The downloaded invoice is stored under the chosen destination warehouse; its
                    // ID and Type are then used to open it.
                    Invoice invoice = await Logika.PEF.PefService.Instance.GetDocument(msg.PefDocumentId, dlg.DstWarehouseID);
                    OtworzDokument(invoice.ID, invoice.Type);
                    // The strip is rebuilt after the import, which refreshes the document counter.
                    FillStatusStripWithNotConsumedPefMessages();
                }
            }
            catch(Exception ex) {
                MsgBox.ShowError(ex, "Błąd podczas pobierania dokumentu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Oznaczenie wszystkich komunikatów jako przeczytanych.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ssmnuSetMessagesAsRead_Click(object sender, EventArgs e) {
            // The items are copied into an ArrayList first because removing from DropDownItems
            // while enumerating it directly would throw. Items whose Tag is not a PefMessage, such
            // as the separator, are left alone.
            foreach (ToolStripItem item in new System.Collections.ArrayList(ssbtnMessages.DropDownItems)) {
                if (item.Tag is Logika.eFaktury.PEF.Model.PefMessage) {
                    Logika.eFaktury.PEF.Model.PefMessage msg = item.Tag as Logika.eFaktury.PEF.Model.PefMessage;
                    Logika.eFaktury.PEF.DAO.PefMessagesDAO.Instance.SetMessageAsConsumed(msg.Id);
                    ssbtnMessages.DropDownItems.Remove(item);
                }
            }

            // The rebuild restores the separator and this menu item at the end of the list.
            FillStatusStripWithNotConsumedPefMessages();
        }

        /// <summary>
        /// Pobranie wszystkich nowych dokumentów z PEF.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ssmnuGetAllDocuments_Click(object sender, EventArgs e) {
            Logika.DAO.Documents.InvoiceDAO dao = new Logika.DAO.Documents.InvoiceDAO();
            List<int> ids = new List<int>();

            // One warehouse is chosen for the whole batch. Cancelling imports nothing and leaves
            // the strip unrebuilt.
            Forms.Warehouses.frmWarehouseSelect frmMag = new Forms.Warehouses.frmWarehouseSelect(false, true);
            if (frmMag.ShowDialog(this) != DialogResult.OK) return;
            
            // The items are iterated over a copy, like in ssmnuSetMessagesAsRead_Click, and only
            // message items are processed.
            foreach (ToolStripItem item in new System.Collections.ArrayList(ssbtnDocuments.DropDownItems)) {
                if (item.Tag is Logika.eFaktury.PEF.Model.PefMessage) {
                    Logika.eFaktury.PEF.Model.PefMessage msg = item.Tag as Logika.eFaktury.PEF.Model.PefMessage;

                    // Documents already linked to a local invoice are skipped without any message.
                    if (dao.GetDocWithPefID(msg.PefDocumentId) != -1) continue;

                    // Downloads run one after another. A failure is reported for that document
                    // only, and the loop goes on with the next one.
                    try {
                        Invoice invoice = await Logika.PEF.PefService.Instance.GetDocument(msg.PefDocumentId, frmMag.DstWarehouseID);
                        ids.Add(invoice.ID);
                    }
                    catch (Exception ex) {
                        MsgBox.ShowError(ex, "Nie udało się pobrać dokumentu @1: @2", msg.PefDocumentId, ex.Message);
                    }
                }
            }

            // The result list opens only when at least one document was imported. It runs the
            // Invoices.InvoicesDetailedForIDS.sql resource with @IDS replaced by the imported IDs,
            // and editing is turned off.
            if (ids.Count > 0) {
                Forms.Documents.Invoices.frmInvoices frmLista = new Forms.Documents.Invoices.frmInvoices(RRM.Faktura, true);
                frmLista.SearchQuery = db.R("Invoices.InvoicesDetailedForIDS.sql").Replace("@IDS", Logika.Helpers.ListHelper.ToString(ids));
                frmLista.Text = T.R("Dokumenty zaimportowane z Platformy Elektronicznego Fakturowania");
                frmLista.EnableModify = false;
                Program.g_FormaGlowna.OtworzFormeMDI(frmLista);
            }

            // The rebuild runs even when every download failed, so the counters always reflect
            // what is still unconsumed.
            FillStatusStripWithNotConsumedPefMessages();
        }

        /// <summary>
        ///  Komunikaty PEF - kliknięcie w ikonę
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ssbtnMessages_ButtonClick(object sender, EventArgs e) {
            // The frmPefMessages form is opened with true here, while mnuPefMessages_Click passes
            // false.
            OtworzFormeMDI(new Forms.PEF.frmPefMessages(true));
        }

        /// <summary>
        /// Odebrane dokumenty PEF - kliknięcie w ikonę
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ssbtnDocuments_ButtonClick(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.PEF.frmPefMessages(true));
        }

        /// <summary>
        /// Wymuszenie sprawdzenia nowych komunikatów.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ssbtnCheck_ButtonClick(object sender, EventArgs e) {
            // The shared PefService instance is only asked to interrupt its message thread. Any
            // strip update comes later through the PEF handlers above, not from this click.
            Logika.PEF.PefService.Instance.InterruptPefMessageThread();
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e) {
            // Wyłączenie wątku odczytującego komunikaty PEF
            if (Ustawienia.SuspendNetGrossValidation) {
                // A suspended net/gross validation is saved back as false when the main window
                // closes, so the suspension does not outlast the session.
                Ustawienia.ZapiszUstawienie(false, "SuspendNetGrossValidation");
            }
            // The PEF message thread is stopped when the main window has closed.
            Logika.PEF.PefService.Instance.KillPefMessageThread();
        }

        private void mnuPefMessages_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.PEF.frmPefMessages(false));
        }
        #endregion        
        
        #region Toolbar customization

        private void mainToolbar_MouseClick(object sender, MouseEventArgs e) {
            // Only the right button opens the customization menu. The click location is converted
            // from toolbar coordinates to screen coordinates so the menu appears at the cursor.
            if(e.Button == MouseButtons.Right
            ) ctxCustomizeUI.Show(mainToolbar.PointToScreen(e.Location));
        }

        /// <summary>
        /// Okno dostosowywania interfejsu użytkownika: paski narzędzi, menu.
        /// </summary>
        private void mnuCustomizeUI_Click(object sender, EventArgs e) {
            // Customization needs a logged-in user object, whose settings and id are passed to the
            // dialog.
            if(Ustawienia.CurrentUser == null) return;

            Forms.Settings.frmUICustomize frm = new Forms.Settings.frmUICustomize(Ustawienia.CurrentUser.UserSettings, Ustawienia.IdUzytkownika);
            if(frm.ShowDialog(this) == DialogResult.OK) {
                //Odśwież główne menu i paski narzędzi - odświeżanie zachowano tylko do tych obiektów
                ReorderMainToolbar();
                // Only the toolbar and the tab bar are rebuilt after the dialog is accepted; the
                // other parts of the window stay as they are.
                RefreshTabBar();
            }
        }

        #endregion

        #region Program obsługi magazynu
        // Przebudowa menu paska szybkiego dostępu wg. ustawień
        public void ReorderMainToolbar() {
            // An id of -1 is handled as no user: there are no user settings to read, so the fixed
            // default layout is used.
            if(Ustawienia.IdUzytkownika == -1) {
                ResetMainToolbarToDefault();
                return;
            }

            // A hidden toolbar is not rebuilt, and its items stay as they were. It shows only when
            // both the user's setting and the role's rights allow it.
            mainToolbar.Visible = Ustawienia.CurrentUser.UserSettings.ShowMainToolBar
                && Logika.DAO.PermissionsDAO.Instance.IsVariableVisible(mainToolbar.Name, "frmMain", Ustawienia.IdUzytkownika);
            if(!mainToolbar.Visible) return;

            List<string> tbOrder = Ustawienia.CurrentUser.UserSettings.MainToolbarButtonsOrder;
            // A missing or empty saved order also falls back to the defaults, so the toolbar is
            // never left empty by settings.
            if(tbOrder == null || tbOrder.Count == 0) {
                ResetMainToolbarToDefault();
                return;
            }

            try {
                mainToolbar.SuspendLayout();
                // The toolbar is cleared and then rebuilt in the exact saved order. Each entry is
                // handled as described below.
                mainToolbar.Items.Clear();
                foreach(string tb in tbOrder) {
                    int pos = -1;
                    // A "|" entry becomes a separator; separators get no permission check.
                    if(tb == "|") {
                        mainToolbar.Items.Add(new ToolStripSeparator());
                        continue;
                    }

                    ToolStripItem tsItem;
                    // A name is first searched for in the whole menu tree under
                    // magazynToolStripMenuItem; a menu item found there is copied into a new
                    // toolbar button.
                    if (MenuItemContainsKey(magazynToolStripMenuItem.DropDownItems, tb, out tsItem)) {
                        pos = ToolbarItemFromMenuItem(tsItem);
                    }
					else {
                        // A name not in that menu tree is looked up as a private instance field of
                        // this form by reflection.
                        System.Reflection.FieldInfo field = GetType().GetField(tb, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        if (field == null) {
                            // An unknown name is logged as a warning and skipped, so one stale
                            // entry does not stop the rest of the toolbar.
                            System.Diagnostics.Trace.TraceWarning("Brak przycisku menu: " + tb + ". Pomijam przycisk.");
                            continue;
                        }
                        object o = field.GetValue(this);
                        if(field.FieldType == typeof(ToolStripButton)) {
                            // A field that is already a ToolStripButton is added itself rather
                            // than copied; any other item type is wrapped like a menu item.
                            pos = mainToolbar.Items.Add((ToolStripButton)o);
                        }
						else
                        {
                            pos = ToolbarItemFromMenuItem((ToolStripItem)o);
                        }
                    }

                    // pos is -1 when the wrapped item was unavailable and no button was added. In
                    // that case there is nothing to apply the permission to.
                    if (pos >= 0) {
                        mainToolbar.Items[pos].Visible = Logika.DAO.PermissionsDAO.Instance.IsVariableVisible(mainToolbar.Items[pos].Name, "frmMain", Ustawienia.IdUzytkownika);
                    }
                }

                mainToolbar.ResumeLayout();
            }
            catch(Exception e) {
                // After an exception the error is shown and the whole toolbar falls back to the
                // defaults.
                MsgBox.ShowError(e, "Wystąpił błąd podczas inicjalizacji paska narzędzi: @1", e.Message);
                ResetMainToolbarToDefault();
            }
        }

        /// <summary>
        /// The search is depth-first: each item's own name is compared before its submenu is
        /// searched, so the first match in menu order is returned. On false, menuItem is null.
        /// </summary>
        private bool MenuItemContainsKey(ToolStripItemCollection dropDownItems, string name, out ToolStripItem menuItem) {
            menuItem = null;

            foreach(ToolStripItem tsItem in dropDownItems) {
                if(tsItem.Name == name) {
                    menuItem = tsItem;
                    return true;
                }

                ToolStripMenuItem mnuItem = tsItem as ToolStripMenuItem;
                // Only menu items with children are descended into. A match deep in the tree is
                // passed up through every level of the recursion.
                if(mnuItem != null && mnuItem.DropDownItems.Count > 0 && MenuItemContainsKey(mnuItem.DropDownItems, name, out ToolStripItem mnu)) {
                    menuItem = mnu;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a toolbar button that copies a menu item and forwards its clicks, and returns the
        /// new index in mainToolbar or -1.
        /// </summary>
        private int ToolbarItemFromMenuItem(ToolStripItem tsItem) {
            //Jeżeli przycisk nie ma widoczności - nie dodawaj go
            if (!tsItem.Available) {
                return -1;
            }

            ToolStripButton tsbtn = new ToolStripButton {
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                DoubleClickEnabled = true,
                Enabled = false, //Wymuszenie aktywacji poniżej, dzięki temu przyciski widoczne w ustawieniach jako wyłączone będą wyłączone
                Image = tsItem.Image != null ? tsItem.Image : Properties.Resources.klawisz,
                ImageTransparentColor = tsItem.ImageTransparentColor,
                Name = tsItem.Name,
                Size = new System.Drawing.Size(36, 36),
                Text = tsItem.Text.Replace("$", ""),
                ToolTipText = tsItem.ToolTipText
            };

            // The lambda captures the source item, so a toolbar click runs the menu item's own
            // Click handlers through PerformClick.
            tsbtn.Click += (s, e) => { tsItem.PerformClick(); };

            // Enabled is copied after the button is created, so the button starts in the menu
            // item's current enabled state.
            tsbtn.Enabled = tsItem.Enabled;

            return mainToolbar.Items.Add(tsbtn);
        }

        /// <summary>
        /// Ustawia domyślne pozycje paska narzędzi.
        /// </summary>
        private void ResetMainToolbarToDefault() {
            // The default layout is made of the designer's own toolbar items in a fixed order,
            // including the existing separators.
            ToolStripItem[] tsStandardMenuItems = new ToolStripItem[] {
                    btnOtworzMagazyn,                    
                    btnWyszukiwanie,
                    btnKartotekaTowarow,
                    toolStripSeparator1,
                    btnNowyPZ,
                    btnNowyWZ,
                    btnNowaKPZ,
                    btnNowaKWZ,
                    btnNowaKorekta,
                    btnNowyMM,
                    btnNowaPrzecena,
                    btnNowyPW,
                    btnNowyRW,
                    btnRemanent,
                    toolStripSeparator2,
                    tsbSuppOrder,
                    tsbOffer,
                    tsbRecOrder,
                    toolStripSeparator5,
                    btnNewProforma,
                    btnSellDocumentWizard,
                    btnNewInvoice,
                    btnNewInvoiceCorr,
                    btnNewReceipt,
                    toolStripSeparator7,
                    btnNewRentalDocument,
                    btnNewRentRenturnDocument,
                    toolStripSeparator10,
                    btnNewReservation,
                    toolStripSeparator14,
                    btnHistoriaTowaru,
                    btnStanMagazynu,
                    btnDatyWaznosci,
                    btnZysk,
                    btnUstawienia,
                };

            mainToolbar.SuspendLayout();
            mainToolbar.Items.Clear();
            mainToolbar.Items.AddRange(tsStandardMenuItems);

            // With no user (id -1) no permission check runs, and each default item keeps its
            // current Visible value.
            if (Ustawienia.IdUzytkownika != -1) {
                foreach (ToolStripItem tsItem in tsStandardMenuItems) {
                    tsItem.Visible = Logika.DAO.PermissionsDAO.Instance.IsVariableVisible(tsItem.Name, "frmMain", Ustawienia.IdUzytkownika);
                }
            }

            mainToolbar.ResumeLayout();
        }
        #endregion

        #region Tob bar

        /// <summary>
        /// Odświeżenie paska otwartych DOKUMENTÓW.
        /// </summary>
        private void RefreshTabBar() {
            if (Ustawienia.CurrentUser != null) {
                // The global setting is the default. A user value other than Unset overrides it,
                // so global true and user False hide the tab bar.
                bool showTab = Ustawienia.ShowTabBar;
                if (Ustawienia.CurrentUser.UserSettings.ShowTabBar != Trilean.Unset) showTab = Ustawienia.CurrentUser.UserSettings.ShowTabBar == Trilean.True;
                // Visibility and Enabled are set together, and both stay false where MDITabControl
                // reports no support, whatever the settings say.
                mdiTabControl.Visible = mdiTabControl.Enabled = showTab && magazyn.Controls.MDITab.MDITabControl.IsSupported;
                mdiTabControl.Invalidate();
            }
        }

        private void mnuImportProductsWithMaterials_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new Forms.Articles.frmImportProductsWithMaterials());
        }

        #endregion

        #region KSEF

        internal void InvoiceKsefStatusChanged(Invoice inv) {
            // The generic status-change text is used unless the new status is Accepted or
            // Rejected.
            string msg = Commons.Utils.Str.Fmt(T.R("Zmiana statusu KSEF faktury @1"), inv.Number);
            if (inv.KsefStatus == InvoiceKsefStatuses.Accepted) {
                msg = Commons.Utils.Str.Fmt(T.R("Faktura @1 została poprawnie zarejestrowana w KSEF: @2"), inv.Number, inv.KsefNumber);
            }
            else if (inv.KsefStatus == InvoiceKsefStatuses.Rejected) {
                // The KSEF error is passed through TrimLength with 100 before it goes into the
                // message text.
                msg = Commons.Utils.Str.Fmt(T.R("Faktura @1 została odrzucona przez KSEF: @2"), inv.Number, Commons.Utils.Str.TrimLength(inv.KsefError, 100));
            }

            // The invoice is stored with the message, so clicking it later can reach
            // KsefMessagesItemClicked with that invoice.
            strpKsef.AddMessage(msg, inv);

            // The tooltip is placed at the KSEF strip's position, moved right by
            // MessagesDropDownOffset, and stays for 5000 ms.
            ksefToolTip.Show(msg, this, strpKsef.Location.X + strpKsef.MessagesDropDownOffset, strpKsef.Location.Y, 5000);
        }

        internal void KsefMessagesItemClicked(Invoice inv) {
            // The invoice's type and ID choose which document form opens and which document it
            // shows.
            OtworzFormeRuchowMagazynowych(inv.Type, inv.ID);
        }

        private void mnuArticlesAging_Click(object sender, EventArgs e) {
            OtworzFormeMDI(new magazyn.Forms.Reports.Items.frmArticlesAging());
        }

        private void mnuArchivizeDocuments_Click(object sender, EventArgs e) {
            // Only users with the admin role can open the archiving dialog. It is modal and owned
            // by this window.
            if (!Logika.DAO.UserDAO.Instance.IsAdminRole(Ustawienia.IdUzytkownika)) return;
            new Forms.Documents.Archive.frmArchivizeDocuments().ShowDialog(this);
        }

        #endregion
    }
}
