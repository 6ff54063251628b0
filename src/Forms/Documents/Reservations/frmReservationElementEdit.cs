/*
 * Edits one line of a reservation document: a new line when built with element ID -1, otherwise
 * the stored line. The constructor reads the document date and end date, which every stock,
 * reservation and delivery query then uses. Choosing an article fills the barcode, stock and
 * reserved figures, and may show the deliveries panel. OK runs ValidateInput, which includes the
 * stock and reservation checks, then SaveData. SaveData can collect serial numbers, saves the line
 * through MyBinding and then writes its delivery and serial relations; for a library (negative ID)
 * it instead saves one line per library element. The quantity box and deliveries panel keep each
 * other in step, guarded by m_blockDeliveriesUpdate.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers.Documents;
using magazyn.Commons.Utils;
using magazyn.Forms.SerialNumbers;
using System.Collections.Generic;
using magazyn.Logika.Helpers;
using magazyn.Forms.Utils;
using magazyn.Logika.Modules;
using magazyn.Logika.DAO;
using magazyn.Logika.Managers;
using magazyn.Logika.Binding;
using magazyn.Logika.Model.Elements;
using MsgBox = magazyn.MsgBox;
using magazyn.Logika.Accelerators;


namespace magazyn.Forms.Documents.Reservations
{
    public class frmReservationElementEdit : frmDocumentElementEdit
    {
        /// <summary>
        /// True when the form was opened with element ID -1. It chooses the article query, the load
        /// path, and whether the line's stored quantity is subtracted in the reservation check.
        /// </summary>
        bool m_isNew;
        ReservationsDAO m_dao;
        ReservationManager m_manager;
        /// <summary>
        /// Stays ERROR_DATE until the constructor reads it; it then serves as the date for every
        /// stock, reservation and delivery lookup.
        /// </summary>
        DateTime m_docDate = db.ERROR_DATE;
        /// <summary>
        /// While this still equals ERROR_DATE, reservation sums run up to DateTime.MaxValue
        /// instead.
        /// </summary>
        DateTime m_endDate = db.ERROR_DATE;
        /// <summary>
        /// Set only while uxDeliveries_AmountChanged writes the quantity, so
        /// txtQuantity_TextChanged does not push that value straight back into the panel.
        /// </summary>
        bool m_blockDeliveriesUpdate;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grpArticle;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Button btnSelectArticle;
        private System.Windows.Forms.TextBox txtBarcode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlRemarks;
        protected System.Windows.Forms.RichTextBox txtRemarks;
        private System.Windows.Forms.Panel pnlStock;
        private System.Windows.Forms.Panel pnlQuantity;
        private magazyn.Controls.LMTextBox txtReserved;
        private System.Windows.Forms.Label lblAvailable;
        private magazyn.Controls.LMTextBox txtOnStock;
        private magazyn.Controls.LMTextBox txtQuantity;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields ucDedFields;
        private magazyn.Controls.DocUtils.ucDeliveries uxDeliveries;
        private System.Windows.Forms.Button btnSerials;
        private System.Windows.Forms.CheckBox chkShowDeliveries;

        public frmReservationElementEdit(int docID, int elementID)
        {
            // DocumentID is assigned before the date lookups below that depend on it.
            DocumentID = docID;
            ElementID = elementID;
            m_isNew = elementID == -1;
            m_dao = (ReservationsDAO)DocumentDAOFactory.CreateDAO(RRM.Rezerwacja);
            m_manager = (ReservationManager)DocumentManagerFactory.CreateManager(RRM.Rezerwacja);
            m_docDate = m_dao.GetDocumentDate(DocumentID);
            m_endDate = m_dao.GetEndDate(m_documentID);
            DocType = RRM.Rezerwacja;
            InitializeComponent();
            T.Translate(this);

            // Set after InitializeComponent, which creates the control and leaves its DocumentType
            // null.
            ucDedFields.DocumentType = DocType;

        }


        #region Events

        private void frmReservationElementEdit_Load(object sender, EventArgs e)
        {
            this.Text = (m_isNew ? T.R("Dodaj") : T.R("Edytuj")) + " " + T.R(DocumentTypeManager.Instance[RRM.Rezerwacja].Name);
            this.Icon = Commons.Utils.ResourcesUtils.GetIconForDocumentType(RRM.Rezerwacja);
            uxDeliveries.DocType = DocType;
            ReloadArticles();
            // Checking the toggle fires chkShowDeliveries_CheckedChanged, which shows the panel
            // and so loads deliveries; hiding the toggle keeps the panel on for good.
            if (Ustawienia.AlwaysReserveDeliveriesOnRZ)
            {
                chkShowDeliveries.Checked = true;
                chkShowDeliveries.Visible = false;
            }
	        
            if (m_isNew)
            {
                txtQuantity.Value = (decimal)Ustawienia.DomyslnaIlosc;
		        if(Ustawienia.KursorWPoluKodu)
                {
			        this.ActiveControl = txtBarcode;
                }
	        }
            else {
                // Existing line: the fields are filled by binding on the line ID, and the article
                // group is locked so only quantity, remarks and relations can change.
                MyBinding.Read(this, "IDReservationLine=" + m_elementID.ToString());
                grpArticle.Enabled = false;
		        this.ActiveControl=txtQuantity;
                // Shows the deliveries panel whenever the line already has delivery relations, so
                // they can be seen and kept.
                if (m_dao.ExistDeliveriesRelations(m_elementID))
                {
                    chkShowDeliveries.Checked = true;
                }
            }
	        WidocznoscKontrolek.UstawDlaObiektu(this);
        }


        protected override void AfterLoadInitialization()
        {
            // Presets apply only to new lines; -1 and decimal.MinusOne mean no preset. Setting
            // SelectedID raises SelectedItemChanged, which fills the stock fields.
            if (m_isNew)
            {
                if (InitialItemID != -1)
                {
                    lormenexArticles.SelectedID = InitialItemID;
                }
                if (InitialQty != decimal.MinusOne)
                {
                    txtQuantity.Value = InitialQty;
                }
            }
        }

        private void ReloadArticles()
        {
            // New lines use a query that admits non-stock products and takes the language; edited
            // lines use the no-archive article list. Both take the document date and current
            // warehouse.
            if (m_isNew)
            {
                lormenexArticles.BindFromFile("Towar.LORMENEXComboBibliotekaFV.sql",
                    "IDTowaru", "Nazwa", new SqlParameter[] {new SqlParameter("@AllowNonStockProducts", true),
                                                             new SqlParameter("@Date", m_docDate),
                                                         new SqlParameter("@Lang", T.Language),
                                                         new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id)});
            }
            else
            {
                lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchiveFV.sql",
                "IDTowaru", "Nazwa", new SqlParameter[] {new SqlParameter("@Date", m_docDate),
                                                             new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id)});
            }

        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveData(false);
        }


        /// <summary>
        /// popSN is true only from the serials button, and forces the serial dialog even when the
        /// line has no stored serials.
        /// </summary>
        private void SaveData(bool popSN)
        {
            try
            {
                if (!ValidateInput())
                {
                    return;
                }

                int itemID = lormenexArticles.SelectedID;

                List<string> serials = null;
                Dictionary<int, decimal> deliveries = null;

                // A positive ID is an article; otherwise it is a library whose ID is the negated
                // value.
                if (itemID > 0)
                {
                    bool lossMode = false;

                    if (art.UseSN(itemID))
                    {
                        if (popSN || m_dao.ExistSerialNumbers(m_elementID))
                        {
                            frmSerialNumbersRZ frmSN;

                            // With the deliveries panel shown, the dialog works from the panel's
                            // deliveries; otherwise it works from the quantity. The count is cast
                            // to int, and ValidateInput has already rejected fractions for
                            // serial-numbered articles.
                            if (uxDeliveries.Visible) frmSN = new frmSerialNumbersRZ(uxDeliveries.Deliveries, m_elementID, itemID, m_docDate);
                            else frmSN = new frmSerialNumbersRZ(m_elementID, itemID, m_docDate, txtQuantity.DecValue);

                            frmSN.AllowLooseMode = true;
                            frmSN.Amount = (int)txtQuantity.DecValue;

                            // Cancelling the dialog abandons the save and keeps the form open.
                            if (frmSN.ShowDialog(this) != DialogResult.OK) return;

                            // Serials, delivery mapping and loose mode are taken only if the
                            // dialog returned an entry for this article; otherwise serials and
                            // deliveries stay null.
                            if (frmSN.SerialNumbers.ContainsKey(itemID))
                            {
                                serials = frmSN.SerialNumbers[itemID];
                                deliveries = frmSN.MapItemsToDeliveries[itemID];
                                lossMode = frmSN.LooseMode;
                            }
                        }
                    }
                    
                    // -1 means the save failed, and the form stays open. Otherwise the returned ID
                    // replaces m_elementID, so a new line's relations attach to its real ID rather
                    // than -1.
                    int savedID = MyBinding.Save(this, "IDReservationLine", m_elementID, "IDReservation", DocumentID.ToString());
                    if (savedID == -1)
                    {
                        return;
                    }
                    m_elementID = savedID;

                    // Deliveries come first from the visible panel unless loose mode was chosen,
                    // then from the dialog's mapping; with neither, existing delivery relations
                    // are cleared.
                    if (uxDeliveries.Visible && !lossMode)
                    {
                        m_dao.SaveDeliveries(m_elementID, uxDeliveries.DeliveriesMap);
                    }
                    else if (deliveries != null)
                    {
                        m_dao.SaveDeliveries(m_elementID, deliveries);

                    }
                    else
                    {
                        m_dao.ClearDeliveries(m_elementID);
                    }
                    // Stored serials are cleared only for serial-numbered articles when none were
                    // chosen.
                    if (serials != null)
                    {

                        m_dao.SaveSerialNumbers(m_elementID, serials);
                    }
                    else if (art.UseSN(itemID))
                    {
                        m_dao.ClearSerialNumbers(m_elementID);
                    }
                }
                else //library
                {
                    LibraryDAO.Instance.GetLibrary(-itemID);

                    var libraryElements = LibraryDAO.Instance.GetLibraryElements(-itemID);

                    // Each library element becomes its own reservation line with the remarks
                    // copied. Its amount is the element amount times the entered quantity: element
                    // amount 2 with quantity 3 saves 6. No line is bound for the library itself.
                    foreach (var libraryElement in libraryElements)
                    {
                        var elem = new ReservationElement
                        {
                            ArticleID = libraryElement.ArticleID,
                            Amount = libraryElement.Amount * txtQuantity.DecValue,
                            Comment = txtRemarks.Text,
                            DocumentID = m_documentID
                        };

                        m_dao.SaveElement(elem);
                    }
                }


                // Reached only after every save above succeeds; any exception below shows the
                // message and leaves the form open.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }


        /// <summary>
        /// Performs input validation
        /// </summary>
        /// <returns>True if input is correct, false otherwise</returns>
        bool ValidateInput()
        {
            // Checks run in a fixed order and the first failure stops validation, so later checks
            // can rely on a selected article and a positive quantity.
            errorProvider.Clear();

            int itemID = lormenexArticles.SelectedID;


            // int.MinValue is the picker's empty value, which is also its designer default.
            if (itemID == int.MinValue)
            {
                string msg = T.R("Proszę wybrać towar.");
                errorProvider.SetError(lormenexArticles, msg);
                MsgBox.ShowWarningT(msg);
                return false;
            }

            if (txtQuantity.DecValue <= 0)
            {
                string msg = T.R("Proszę podać ilość.");
                errorProvider.SetError(txtQuantity, msg);
                MsgBox.ShowWarningT(msg);
                return false;
            }

            if (!ValidateQuantity(lormenexArticles.SelectedID, txtQuantity))
            {
                return false;
            }

            // May show dialogs and even create rental return documents, so it runs only after the
            // cheaper field checks pass.
            if (!ValidateStockAndOtherReservations(itemID, txtQuantity.DecValue))
            {
                return false;
            }

            // While the panel is shown, its total must match the quantity: deliveries totalling 5
            // against a quantity of 4 are rejected.
            if (uxDeliveries.Visible && uxDeliveries.Amount != txtQuantity.DecValue)
            {
                string msg = T.R("Różna ilość");
                errorProvider.SetError(txtQuantity, msg);
                errorProvider.SetError(uxDeliveries, msg);
                MsgBox.ShowWarning(msg);
                return false;
            }
            // A fractional quantity such as 2.5 is refused for serial-numbered articles, since the
            // serial dialog counts whole units.
            if (art.UseSN(itemID) && Csharp.IsFloating(txtQuantity.DecValue))
            {
                MsgBox.ShowWarning("Ze względu na obsługę numerów seryjnych, ilość nie może być liczbą ułamkową.");
                return false;
            }
            return true;
        }
        
        private bool ValidateStockAndOtherReservations(int itemID, decimal qty)
        {
            decimal onStock;

            // For a library, each element is checked recursively at its amount times qty, and the
            // first element that fails stops the loop.
            if (itemID < 0) // biblioteka
            {
                var elements = LibraryDAO.Instance.GetLibraryElements(-itemID);

                foreach (var e in elements)
                {
                    if (!ValidateStockAndOtherReservations(e.ArticleID, e.Amount * qty))
                    {
                        return false;
                    }
                }

                return true;
            }
            else
            {
                // Stock is taken at the document date. The branches below are exclusive: a
                // shortage skips the check against other reservations.
                onStock = ArticlesHelper.Instance.OnStock(itemID, m_docDate);
                var rentMgr = (RentalDocumentManager)DocumentManagerFactory.CreateManager(RRM.Wypozyczenie);

                // Jezeli brakj towaru na stanie ale trwa wypożyczenie to będzie dowiązanie wypozyczenie - zwrot wypożyczenia i nastąpi zwiększenie stanu
                if (onStock < qty && ModuleManager.IsRentalActive() && rentMgr.ExistRentalsToBeReturned(itemID, m_docDate))
                {
                    // Lists overdue rentals of this article and offers four results: 1 returns the
                    // selected rental, 2 returns all listed ones, 3 continues without returning,
                    // and 4 cancels.
                    MsgBoxDgc box = new MsgBoxDgc(MsgBoxDgcTypes.Warning,
                        Str.Fmt(T.R("Rezerwowana ilość towaru @1 przekracza aktualny stan @2. \n Program wykrył niezwrócone wypożyczenia których deklarowana data zwrotu minęła. Możesz zwiększyć aktualny stan dokonując ich zwrotu:"), qty, Fmt.Qty(onStock)),
                        T.R("Brak stanu"),
                        "RentalDocuments.NotReturnedRentals.sql", "IDRuchuMagazynowego",
                        new SqlParameter[] {new SqlParameter("@Date", m_docDate),
                                            new SqlParameter("@ItemID", itemID)});
                    box.AddCustomButton(T.R("Zwróć wybrane"), 1);
                    box.AddCustomButton(T.R("Zwróć wszystkie"), 2);
                    box.AddCustomButton(T.R("Kontynuuj bez zwracania"), 3);
                    box.AddCustomButton(T.R("Anuluj"), 4);
                    box.BtnOKVisible = false;

                    box.GTC.ShowBtnOpen = true;
                    // Lets the user open the selected rental modally before deciding.
                    box.GTC.BtnOpenClicked += delegate
                    {
                        int rentId = box.DGC.GetSelectedRowID();
                        if (rentId != -1)
                        {
                            Program.g_FormaGlowna.OtworzDokument(rentId, RRM.Wypozyczenie, frmMain.OpenDocumentFlags.Modal);
                        }
                    };

                    box.ShowDialog(this);

                    try
                    {
                        List<int> regainedRZ = new List<int>();

                        if (box.Result == 3) return true;
                        else if (box.Result == 4) return false;
                        else if (box.Result == 1)
                        {
                            int rentId = box.DGC.GetSelectedRowID();
                            if (rentId != -1)
                            {
                                // GenerateRentalReturnDocument yields the return document's ID,
                                // collected for the summary message.
                                regainedRZ.Add(rentMgr.RentDAO.GenerateRentalReturnDocument(rentId, itemID));
                            }
                        }
                        else if (box.Result == 2)
                        {
                            foreach (int rentId in box.DGC.GetVisibleRowsIDsInt())
                            {
                                regainedRZ.Add(rentMgr.RentDAO.GenerateRentalReturnDocument(rentId, itemID));
                            }
                        }

                        if (regainedRZ.Count > 0)
                        {
                            MsgBox.ShowInfo("Poprawnie dokonano zwrotu towaru @1 następującymi dokumentami: \n @2", art.Name(itemID), doc.IDsToStr(regainedRZ, RRM.ZwrotWypozyczenia));
                        }

                        // After returns, validation passes without stock being read again.
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // A failure while generating returns blocks the save.
                        MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
                        return false;
                    }
                }
                else if (onStock < qty)
                {
                    // Plain shortage with no overdue rental path: the user may confirm and reserve
                    // beyond stock.
                    var result = MonitQ(txtQuantity, T.R("Rezerwowana ilość towaru @1 przekracza aktualny stan @2. Czy kontunuować?"),
                        ArticlesDAO.Instance.GetArticleName(itemID), Fmt.Qty(onStock));

                    if (result == DialogResult.No)
                    {
                        return false;
                    }
                }
                else
                {
                    // Adds qty to the reservations over the document's period, and when editing
                    // subtracts this line's stored quantity so only the change counts. Stock 10,
                    // sum 7, stored 3, new 4 gives 8 and passes; new 7 gives 11 and asks.
                    decimal reserved = ArticlesHelper.Instance.CalculateReservation(itemID, m_docDate, m_endDate != db.ERROR_DATE ? m_endDate : DateTime.MaxValue);
                    reserved += qty;
                    if (!m_isNew)
                    {
                        reserved -= m_dao.GetElementQty(m_elementID);
                    }

                    if (reserved > onStock)
                    {
                        var result = MonitQ(txtQuantity, T.R("Łączna ilość istniejących rezerwacji towaru @1: @2 przekracza aktualny stan @3. Czy kontunuować?"),
                            ArticlesDAO.Instance.GetArticleName(itemID), Fmt.Qty(reserved), Fmt.Qty(onStock));

                        if (result == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Formats the message, marks the given control with it, and returns the user's Yes/No
        /// answer. The mark remains after Yes until the next ValidateInput clears it.
        /// </summary>
        DialogResult MonitQ(Control ctrl, string txt, params object[] parameters)
        {
            var msg = Str.Fmt(txt, parameters);
            errorProvider.SetError(ctrl, msg);
            return MsgBox.ShowQuestion(msg);
        }

        private void btnSelectArticle_Click(object sender, EventArgs e)
        {
            // SelectArticle starts from the typed text; -1 means nothing was chosen and the
            // selection is left as it was.
            int newItemID = SelectArticle(lormenexArticles.Text);
            if (newItemID != -1)
            {
                lormenexArticles.SelectedID = newItemID;
            }
        }

        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            int itemID = lormenexArticles.SelectedID;
            // int.MinValue means the selection was cleared, and the displayed figures are left as
            // they were.
            if (itemID == int.MinValue)
            {
                return;
            }

            if (itemID > 0)
            {
                txtBarcode.Text = ArticlesDAO.Instance.GetBarcode(itemID);
                txtOnStock.Value = ArticlesHelper.Instance.OnStock(itemID, m_docDate);
                // This reservation figure uses no end date, unlike the sum checked in
                // ValidateStockAndOtherReservations.
                txtReserved.Value = ArticlesHelper.Instance.CalculateReservation(itemID, m_docDate);
                chkShowDeliveries.Visible = !Ustawienia.AlwaysReserveDeliveriesOnRZ;
                btnSerials.Visible = art.UseSN(itemID);

                if (Ustawienia.AlwaysReserveDeliveriesOnRZ)
                {
                    uxDeliveries.Visible = true;
                    ReloadDeliveries();
                }
            }
            else
            {
                // Libraries show their own code, available amount and reserved amount. Deliveries
                // and serials are hidden because a library saves as separate element lines.
                var lib = LibraryDAO.Instance.GetLibrary(-itemID);
                txtBarcode.Text = lib.Code;
                txtOnStock.Value = LibraryDAO.Instance.GetAvailableAmount(lib.ID, m_docDate);
                txtReserved.Value = LibraryDAO.Instance.GetReservedAmount(lib.ID, m_docDate, m_endDate != db.ERROR_DATE ? m_endDate : DateTime.MaxValue);
                chkShowDeliveries.Visible = false;
                btnSerials.Visible = false;
                
                if (Ustawienia.AlwaysReserveDeliveriesOnRZ)
                {
                    uxDeliveries.Visible = false;
                }
            }
            txtQuantity.Focus();
        }

        private bool FindByBarcode(bool autoSave)
        {
            // A blank barcode does nothing and returns false. FindByBarcode returns 0 when no
            // article matches.
            if (txtBarcode.Text.Trim() != "")
            {
                int id = ArticlesDAO.Instance.FindByBarcode(txtBarcode.Text);
                if (id != 0)
                {
                    lormenexArticles.SelectedID = id;
                    // With auto-confirm on, a scan saves the line at once via the OK button's
                    // normal path.
                    if (autoSave && Ustawienia.AutoConfirmQuantity)
                    {
                        btnOK.PerformClick();
                    }
                    return true;
                }
                else
                {
                    // A missing article can be created only by users allowed to add articles. The
                    // list is then rebound so the new article is selectable. Even so, the method
                    // returns false.
                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj Towar", Ustawienia.IdUzytkownika)
                        && MsgBox.ShowQuestion("Brak towaru o kodzie kreskowym: @1 \r\n Czy dodać do programu brakujący towar?", txtBarcode.Text) == DialogResult.Yes)
                    {
                        var frmArticle = new frmEdycjaTowaru(txtBarcode.Text, txtBarcode.Text);
                        frmArticle.ShowDialog();
                        ReloadArticles();
                        lormenexArticles.SelectedID = frmArticle.m_IDTowaru;
                    }
                }
            }
            return false;
        }

        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the lookup with auto-save, and focus moves to the quantity only when an
            // article was found.
            if (e.KeyChar == '\r' && FindByBarcode(true))
            {
                txtQuantity.Focus();
            }
        }

        private void chkShowDeliveries_CheckedChanged(object sender, EventArgs e)
        {
            // Whenever the panel is under 100 pixels tall on a toggle, the form grows by 100
            // pixels to make room.
            uxDeliveries.Visible = chkShowDeliveries.Checked;
            if (uxDeliveries.Height < 100)
            {
                this.Height += 100;
            }
        }

        private void btnSerials_Click(object sender, EventArgs e)
        {
                // Opens the serial dialog through a full save, so confirming it also saves the
                // line and closes the form.
                SaveData(true);
        }

        private void uxDeliveries_VisibleChanged(object sender, EventArgs e)
        {
            ReloadDeliveries();
        }

        private void ReloadDeliveries()
        {
            // Does nothing while hidden. Otherwise it binds the deliveries for the selected
            // article up to the document date, plus this line's relations (none yet for -1), and
            // then sets the panel's amount to the quantity.
            if (uxDeliveries.Visible)
            {
                uxDeliveries.Bind("ReservationsDeliveriesRelations.Select.sql", m_docDate, db.Pars(
                    "@DataMax", m_docDate, "@IDTowaru", lormenexArticles.SelectedID, "@IDElementuRuchuMagazynowego", m_elementID));
                
                uxDeliveries.Amount = txtQuantity.DecValue;
            }
        }

        private void uxDeliveries_AmountChanged(object sender, EventArgs e)
        {
            // The flag blocks the echo from txtQuantity_TextChanged while the panel's total
            // becomes the quantity.
            m_blockDeliveriesUpdate = true;
            txtQuantity.Value = uxDeliveries.Amount;
            m_blockDeliveriesUpdate = false;
        }

        private void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            if (!m_blockDeliveriesUpdate)
            {
                // Typing a quantity pushes it into the deliveries panel, unless the change came
                // from the panel itself.
                uxDeliveries.Amount = txtQuantity.DecValue;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The picker starts at int.MinValue, the empty
        /// value tested elsewhere, and uxDeliveries starts hidden so deliveries load only once it
        /// is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblBarcode;
            System.Windows.Forms.Label lblArticle;
            System.Windows.Forms.Label lblRemarks;
            System.Windows.Forms.Label lblAmount;
            System.Windows.Forms.Label lblQuantity;
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlRemarks = new System.Windows.Forms.Panel();
            this.txtRemarks = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSerials = new System.Windows.Forms.Button();
            this.chkShowDeliveries = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpArticle = new System.Windows.Forms.GroupBox();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnSelectArticle = new System.Windows.Forms.Button();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.pnlStock = new System.Windows.Forms.Panel();
            this.txtReserved = new magazyn.Controls.LMTextBox();
            this.lblAvailable = new System.Windows.Forms.Label();
            this.txtOnStock = new magazyn.Controls.LMTextBox();
            this.pnlQuantity = new System.Windows.Forms.Panel();
            this.txtQuantity = new magazyn.Controls.LMTextBox();
            this.ucDedFields = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.uxDeliveries = new magazyn.Controls.DocUtils.ucDeliveries();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            lblBarcode = new System.Windows.Forms.Label();
            lblArticle = new System.Windows.Forms.Label();
            lblRemarks = new System.Windows.Forms.Label();
            lblAmount = new System.Windows.Forms.Label();
            lblQuantity = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlRemarks.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpArticle.SuspendLayout();
            this.pnlStock.SuspendLayout();
            this.pnlQuantity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBarcode
            // 
            lblBarcode.Location = new System.Drawing.Point(6, 51);
            lblBarcode.Name = "lblBarcode";
            lblBarcode.Size = new System.Drawing.Size(77, 13);
            lblBarcode.TabIndex = 3;
            lblBarcode.Text = "&Kod kreskowy:";
            lblBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArticle
            // 
            lblArticle.Location = new System.Drawing.Point(6, 19);
            lblArticle.Name = "lblArticle";
            lblArticle.Size = new System.Drawing.Size(77, 13);
            lblArticle.TabIndex = 0;
            lblArticle.Text = "&Towar:";
            lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRemarks
            // 
            lblRemarks.Location = new System.Drawing.Point(3, 3);
            lblRemarks.Name = "lblRemarks";
            lblRemarks.Size = new System.Drawing.Size(80, 13);
            lblRemarks.TabIndex = 0;
            lblRemarks.Text = "&Uwagi:";
            lblRemarks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAmount
            // 
            lblAmount.Location = new System.Drawing.Point(3, 16);
            lblAmount.Name = "lblAmount";
            lblAmount.Size = new System.Drawing.Size(80, 13);
            lblAmount.TabIndex = 161;
            lblAmount.Text = "Aktualny stan:";
            lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQuantity
            // 
            lblQuantity.Location = new System.Drawing.Point(3, 12);
            lblQuantity.Name = "label2";
            lblQuantity.Size = new System.Drawing.Size(80, 13);
            lblQuantity.TabIndex = 161;
            lblQuantity.Text = "&Ilość:";
            lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlRemarks, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.grpArticle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlStock, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlQuantity, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.ucDedFields, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.uxDeliveries, 0, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(419, 357);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlRemarks
            // 
            this.pnlRemarks.Controls.Add(this.txtRemarks);
            this.pnlRemarks.Controls.Add(lblRemarks);
            this.pnlRemarks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRemarks.Location = new System.Drawing.Point(3, 180);
            this.pnlRemarks.Name = "pnlRemarks";
            this.pnlRemarks.Size = new System.Drawing.Size(413, 80);
            this.pnlRemarks.TabIndex = 3;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(89, 3);
            this.txtRemarks.MaxLength = 1999;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtRemarks.Size = new System.Drawing.Size(282, 73);
            this.txtRemarks.TabIndex = 0;
            this.txtRemarks.Tag = "Remarks";
            this.txtRemarks.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSerials);
            this.panel1.Controls.Add(this.chkShowDeliveries);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 314);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(413, 40);
            this.panel1.TabIndex = 4;
            // 
            // btnSerials
            // 
            this.btnSerials.Location = new System.Drawing.Point(89, 8);
            this.btnSerials.Name = "btnSerials";
            this.btnSerials.Size = new System.Drawing.Size(100, 23);
            this.btnSerials.TabIndex = 3;
            this.btnSerials.Text = "Numery seryjne";
            this.btnSerials.UseVisualStyleBackColor = true;
            this.btnSerials.Click += new System.EventHandler(this.btnSerials_Click);
            // 
            // chkShowDeliveries
            // 
            this.chkShowDeliveries.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowDeliveries.Location = new System.Drawing.Point(9, 7);
            this.chkShowDeliveries.Name = "chkShowDeliveries";
            this.chkShowDeliveries.Size = new System.Drawing.Size(74, 24);
            this.chkShowDeliveries.TabIndex = 2;
            this.chkShowDeliveries.Text = "Dostawy";
            this.chkShowDeliveries.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkShowDeliveries.UseVisualStyleBackColor = true;
            this.chkShowDeliveries.CheckedChanged += new System.EventHandler(this.chkShowDeliveries_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(329, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(248, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpArticle
            // 
            this.grpArticle.Controls.Add(this.lormenexArticles);
            this.grpArticle.Controls.Add(this.btnSelectArticle);
            this.grpArticle.Controls.Add(lblBarcode);
            this.grpArticle.Controls.Add(lblArticle);
            this.grpArticle.Controls.Add(this.txtBarcode);
            this.grpArticle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpArticle.Location = new System.Drawing.Point(3, 3);
            this.grpArticle.Name = "grpArticle";
            this.grpArticle.Size = new System.Drawing.Size(413, 79);
            this.grpArticle.TabIndex = 0;
            this.grpArticle.TabStop = false;
            this.grpArticle.Tag = "10";
            this.grpArticle.Text = "Wybór towaru";
            // 
            // lormenexArticles
            // 
            this.lormenexArticles.AutoLinkItemAndAccountColumns = false;
            this.lormenexArticles.BindIfNotEnabled = true;
            this.lormenexArticles.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexArticles.CustomBinder = null;
            this.lormenexArticles.DynamicGrid = null;
            this.lormenexArticles.FiltersTable = "Filters";
            this.lormenexArticles.GridSettingsTable = "GridSettings";
            this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexArticles.IdColumn = null;
            this.lormenexArticles.Location = new System.Drawing.Point(89, 17);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = -2147483648;
            this.lormenexArticles.Size = new System.Drawing.Size(282, 20);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 0;
            this.lormenexArticles.Tag = "IDItem";
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            // 
            // btnSelectArticle
            // 
            this.btnSelectArticle.Location = new System.Drawing.Point(377, 14);
            this.btnSelectArticle.Name = "btnSelectArticle";
            this.btnSelectArticle.Size = new System.Drawing.Size(29, 23);
            this.btnSelectArticle.TabIndex = 1;
            this.btnSelectArticle.Text = "...";
            this.btnSelectArticle.UseVisualStyleBackColor = true;
            this.btnSelectArticle.Click += new System.EventHandler(this.btnSelectArticle_Click);
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(89, 48);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(282, 20);
            this.txtBarcode.TabIndex = 2;
            this.txtBarcode.Tag = "";
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            // 
            // pnlStock
            // 
            this.pnlStock.Controls.Add(this.txtReserved);
            this.pnlStock.Controls.Add(this.lblAvailable);
            this.pnlStock.Controls.Add(this.txtOnStock);
            this.pnlStock.Controls.Add(lblAmount);
            this.pnlStock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStock.Location = new System.Drawing.Point(3, 88);
            this.pnlStock.Name = "pnlStock";
            this.pnlStock.Size = new System.Drawing.Size(413, 40);
            this.pnlStock.TabIndex = 1;
            // 
            // txtReserved
            // 
            this.txtReserved.BackColor = System.Drawing.SystemColors.Control;
            this.txtReserved.BindIfNotEnabled = true;
            this.txtReserved.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.txtReserved.CustomBinder = null;
            this.txtReserved.FormatError = false;
            this.txtReserved.Location = new System.Drawing.Point(296, 13);
            this.txtReserved.Mandatory = false;
            this.txtReserved.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtReserved.MinValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.txtReserved.Name = "txtReserved";
            this.txtReserved.Precision = 0;
            this.txtReserved.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtReserved.ReadOnly = true;
            this.txtReserved.Size = new System.Drawing.Size(75, 20);
            this.txtReserved.TabIndex = 1;
            this.txtReserved.TabStop = false;
            this.txtReserved.Text = "0,00";
            this.txtReserved.ToolTip = null;
            this.txtReserved.ToolTipDuration = 3000;
            this.txtReserved.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtReserved.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // lblAvailable
            // 
            this.lblAvailable.Location = new System.Drawing.Point(186, 16);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(104, 13);
            this.lblAvailable.TabIndex = 164;
            this.lblAvailable.Text = "Zarezerwowano:";
            this.lblAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOnStock
            // 
            this.txtOnStock.BackColor = System.Drawing.SystemColors.Control;
            this.txtOnStock.BindIfNotEnabled = true;
            this.txtOnStock.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.txtOnStock.CustomBinder = null;
            this.txtOnStock.FormatError = false;
            this.txtOnStock.Location = new System.Drawing.Point(89, 13);
            this.txtOnStock.Mandatory = false;
            this.txtOnStock.MaxValue = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.txtOnStock.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtOnStock.Name = "txtOnStock";
            this.txtOnStock.Precision = 0;
            this.txtOnStock.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtOnStock.ReadOnly = true;
            this.txtOnStock.Size = new System.Drawing.Size(75, 20);
            this.txtOnStock.TabIndex = 0;
            this.txtOnStock.TabStop = false;
            this.txtOnStock.Tag = "";
            this.txtOnStock.ToolTip = null;
            this.txtOnStock.ToolTipDuration = 3000;
            this.txtOnStock.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtOnStock.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // pnlQuantity
            // 
            this.pnlQuantity.Controls.Add(this.txtQuantity);
            this.pnlQuantity.Controls.Add(lblQuantity);
            this.pnlQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuantity.Location = new System.Drawing.Point(3, 134);
            this.pnlQuantity.Name = "pnlQuantity";
            this.pnlQuantity.Size = new System.Drawing.Size(413, 40);
            this.pnlQuantity.TabIndex = 2;
            // 
            // txtQuantity
            // 
            this.txtQuantity.BackColor = System.Drawing.SystemColors.Window;
            this.txtQuantity.BindIfNotEnabled = true;
            this.txtQuantity.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtQuantity.CustomBinder = null;
            this.txtQuantity.FormatError = false;
            this.txtQuantity.Location = new System.Drawing.Point(89, 9);
            this.txtQuantity.Mandatory = false;
            this.txtQuantity.MaxValue = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.txtQuantity.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Precision = 0;
            this.txtQuantity.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtQuantity.Size = new System.Drawing.Size(75, 20);
            this.txtQuantity.TabIndex = 0;
            this.txtQuantity.Tag = "Quantity";
            this.txtQuantity.ToolTip = null;
            this.txtQuantity.ToolTipDuration = 3000;
            this.txtQuantity.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtQuantity.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtQuantity.TextChanged += new System.EventHandler(this.txtQuantity_TextChanged);
            // 
            // ucDedFields
            // 
            this.ucDedFields.AllowMoveToTab = false;
            this.ucDedFields.AllowResizeParentWindow = true;
            this.ucDedFields.AutoLayoutParentForm = true;
            this.ucDedFields.AutoScroll = true;
            this.ucDedFields.AutoScrollLayoutPanel = false;
            this.ucDedFields.AutoSpan = true;
            this.ucDedFields.BackColor = System.Drawing.SystemColors.Control;
            this.ucDedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDedFields.DocumentType = null;
            this.ucDedFields.IsDedFieldsTabbed = false;
            this.ucDedFields.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.ucDedFields.ItemGroup = null;
            this.ucDedFields.Label = null;
            this.ucDedFields.Location = new System.Drawing.Point(3, 266);
            this.ucDedFields.MinLabelWidth = 0;
            this.ucDedFields.Name = "ucDedFields";
            this.ucDedFields.RowID = -1;
            this.ucDedFields.Size = new System.Drawing.Size(413, 2);
            this.ucDedFields.TabIndex = 5;
            this.ucDedFields.Table = "ReservationLines";
            this.ucDedFields.UseTableLayout = false;
            // 
            // uxDeliveries
            // 
            this.uxDeliveries.Amount = new decimal(new int[] { 0, 0, 0, 0 });
            this.uxDeliveries.Date = new System.DateTime(2024, 8, 17, 23, 17, 23, 65);
            this.uxDeliveries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxDeliveries.Location = new System.Drawing.Point(3, 274);
            this.uxDeliveries.Name = "uxDeliveries";
            this.uxDeliveries.RecalculateWindowsHeight = true;
            this.uxDeliveries.ShowDeliveriesExclamation = false;
            this.uxDeliveries.Size = new System.Drawing.Size(413, 34);
            this.uxDeliveries.TabIndex = 6;
            this.uxDeliveries.Title = "Dostawy";
            this.uxDeliveries.Visible = false;
            this.uxDeliveries.AmountChanged += new System.EventHandler<System.EventArgs>(this.uxDeliveries_AmountChanged);
            this.uxDeliveries.VisibleChanged += new System.EventHandler(this.uxDeliveries_VisibleChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmReservationElementEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(419, 357);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReservationElementEdit";
            this.Tag = "ReservationLines";
            this.Load += new System.EventHandler(this.frmReservationElementEdit_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlRemarks.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.grpArticle.ResumeLayout(false);
            this.grpArticle.PerformLayout();
            this.pnlStock.ResumeLayout(false);
            this.pnlStock.PerformLayout();
            this.pnlQuantity.ResumeLayout(false);
            this.pnlQuantity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
