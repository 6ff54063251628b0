/*
 * Holds the item editing form's pre-save uniqueness checks, its price arithmetic and the handlers
 * for its tabs. The uniqueness checks query the database for another item with a clashing name,
 * unit or barcode and let the user go on or stop. A setting can make the barcode check refuse
 * outright instead. Net, gross, markup and margin boxes are kept in step as the user types, using
 * the VAT rate chosen in the combo. The price list, materials, libraries and deliveries grids bind
 * on demand and reload after their dialogs close. Several actions call ZapiszDane first and stop
 * when it returns false, and attachments picked for an item without an ID are gathered in
 * m_notSavedAttachments and handed for deletion when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Libraries;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Properties;
namespace magazyn
{
    public partial class frmEdycjaTowaru
    {
        #region FORM EVENTS
        /// <summary>
        /// Verifies whether item record is unique.
        /// </summary>
        /// <returns>True or False.</returns>
        private bool DoVerifyItemUniqueness()
        {
            // Runs three lookups in order and stops at the first that finds a clash: name with
            // barcode and unit, then name with unit, then barcode alone. True means no clash was
            // found or the user chose to go on; false means the user declined. Each query gets the
            // current item's ID as @ExcludeID and the warehouse ID.
            int id = db.SqlInt("Towar.SprawdzCzyDuplikat.sql",
                new SqlParameter("@Nazwa", txtNazwa.Text),
                new SqlParameter("@ExcludeID", m_IDTowaru),
                new SqlParameter("@KodKreskowy", txtKod.Text),
                new SqlParameter("@Jednostka", cmbJednostka.Text),
                new SqlParameter("@IDMagazynu", m_IDMagazynu));

            // The first query yields -1 when nothing matches; any other value is taken as the ID
            // of the matching item.
            if (id != -1)
            {
                // Restoring is offered only while adding a new item (m_IDTowaru is 0), and only
                // when the matching record is archived.
                if (m_IDTowaru == 0 && ArticlesDAO.Instance.IsArchive(id))
                {
                    if (MsgBox.ShowQuestion("Towar o podanym kodzie, nazwie i jednostce znajduje się w archiwum. Czy chcesz go przywrócić?") == DialogResult.Yes)
                    {
                        // Accepting switches the form to the archived record. The ID and m_isNew
                        // are set before InicjalizujOkno reloads the window. The archive box is
                        // cleared after the reload, so it shows unarchived whatever the reload
                        // loaded.
                        m_IDTowaru = id;
                        m_isNew = false;
                        InicjalizujOkno();
                        chkArchiwum.Checked = false;
                        return true;
                    }
                }

                // Also reached when the user declined the restore, so declining still leaves the
                // choice of keeping a duplicate.
                if (MsgBox.ShowQuestion("Towar o podanym kodzie, nazwie i jednostce znajduje się już w tym magazynie. Czy utworzyć kolejny towar o tej samej nazwie i kodzie?") == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // Runs only when the full match found nothing; a count above zero means another item
            // in this warehouse shares the name and unit.
            if (db.SqlInt("Towar.SprawdzNazweIJednostke.sql",
                new SqlParameter("@Nazwa", txtNazwa.Text),
                new SqlParameter("@Jednostka", cmbJednostka.Text),
                new SqlParameter("@ExcludeID", m_IDTowaru),
                new SqlParameter("@IdMagazynu", m_IDMagazynu)) > 0)
            {
                if (MsgBox.ShowQuestion("Towar o podanej nazwie i jednostce znajduje się już w tym magazynie. Czy utworzyć kolejny towar o tej samej nazwie?") == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // The last lookup checks the barcode alone. It returns the clashing item's name, which
            // fills the @1 placeholder of the question.
            string nazwa = db.SqlString("Towar.SprawdzKod.sql",
                new SqlParameter("@kod", txtKod.Text),
                new SqlParameter("@ExcludeID", m_IDTowaru),
                new SqlParameter("@IdMagazynu", m_IDMagazynu));

            // An empty barcode box never prompts, even if the query returned a name.
            if (nazwa != "" && txtKod.Text != "")
            {
                if (MsgBox.ShowQuestion("Istnieje już towar @1 z takim samym kodem w tym magazynie. Czy utworzyć kolejny towar o tym samym kodzie?", nazwa) == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // None of the three lookups found a clash.
            return true;
        }

        /// <summary>
        /// Verifies whether item code is unique.
        /// </summary>
        /// <returns>True or False.</returns>
        private bool DoVerifyBarcodeUniqueness()
        {
            // This check applies only when Ustawienia.ItemBarcodeUniqueness is on. Unlike the
            // checks above it has no override: the user only gets a warning, and the method
            // returns false.
            if (!Ustawienia.ItemBarcodeUniqueness)
                return true;

            // An item without a barcode always passes, so any number of items may leave the code
            // empty.
            if (Str.IsEmpty(txtKod.Text))
                return true;

            // The DAO is given the code, the warehouse ID and the item ID; a false result is
            // reported as a barcode already used in this warehouse.
            if (!ArticlesDAO.Instance.VerifyBarcodeUniqueness(txtKod.Text, m_IDMagazynu, m_IDTowaru))
            {
                MsgBox.ShowWarning("Istnieje już towar z takim samym kodem w tym magazynie.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Verifies whether item record is unique.
        /// </summary>
        /// <returns>True or False.</returns>
        private bool DoVerifyExistingItemUniqueness()
        {
            // Applies only to items already stored; a new item with ID 0 passes at once.
            if (m_IDTowaru == 0)
                return true;

            // Loads the stored record so that a lookup runs only for a field the user changed;
            // keeping the old name or barcode never prompts.
            var article = ArticlesDAO.Instance.GetArticle(m_IDTowaru);

            // String.Compare with two strings is case-sensitive and culture-aware, so changing
            // only the letter case counts as a change and triggers the name lookup.
            if (0 != String.Compare(article.Name, txtNazwa.Text)
            && db.SqlInt("Towar.SprawdzNazwe.sql",
                new SqlParameter("@Nazwa", txtNazwa.Text),
                new SqlParameter("@ExcludeID", m_IDTowaru),
                new SqlParameter("@IdMagazynu", m_IDMagazynu)) > 0)
            {
                if (MsgBox.ShowQuestion("Towar o podanej nazwie znajduje się już w tym magazynie. Czy chcesz kontynuować?") == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // Same rule for the barcode: only an edited barcode is looked up.
            if (0 != String.Compare(article.Barcode, txtKod.Text))
            {
                string nazwa = db.SqlString("Towar.SprawdzKod.sql",
                    new SqlParameter("@kod", txtKod.Text),
                    new SqlParameter("@ExcludeID", m_IDTowaru),
                    new SqlParameter("@IdMagazynu", m_IDMagazynu));

                // As for new items, an empty barcode box or an empty result asks nothing.
                if (nazwa != "" && txtKod.Text != "")
                {
                    if (MsgBox.ShowQuestion("Istnieje już towar @1 z takim samym kodem w tym magazynie. Czy chcesz kontynuować?", nazwa) == DialogResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Verifies whether name is not empty.
        /// </summary>
        /// <returns>True or False.</returns>
        private bool SprawdzPustaNazwe()
        {
            // The error is cleared first, so a message left by an earlier failed attempt
            // disappears once a name is entered.
            errProvider.SetError(txtNazwa, "");
            // Only an exactly empty string fails; a name made only of spaces passes.
            if (txtNazwa.Text == "")
            {
                errProvider.SetError(txtNazwa, T.R("Nie podano nazwy towaru"));
                return false;
            }

            return true;
        }

        public void TEST_DodajTowar(string nazwa)
        {
            // Sets the name and saves through the same ZapiszDane path the form uses; the save
            // result is ignored.
            txtNazwa.Text = nazwa;
            ZapiszDane();
        }

        private void btnItemComponents_Click(object sender, EventArgs e)
        {
            // Saves the item first, and the click does nothing if that save fails.
            if (!ZapiszDane())
                return;

            // A non-product item that requires serial numbers cannot have components; products
            // skip this check.
            if (!IsProduct && SerialNumbersDAO.Instance.RequireSerials(m_IDTowaru))
            {
                MsgBox.ShowWarning("Towary obsługujące numery seryjne, nie mogą jednocześnie obsługiwać składowych towarów.");
                return;
            }

            // The components window opens as an MDI child of the main form for this item's ID.
            var dialog = new Forms.Articles.frmComposedItems(m_IDTowaru);
            Program.g_FormaGlowna.OtworzFormeMDI(dialog);
        }

        /// <summary>
        /// Przy zaznaczaniu lub odznaczaniu Produktu przełącza widocznośc tabu "Kompletacje".
        /// </summary>
        private void chkIsProduct_CheckedChanged(object sender, EventArgs e)
        {
            // The guard applies only after initialization and only to stored items that the
            // database still marks as products, when the box has just been cleared.
            if (m_isInitialized && !m_isNew)
            {
                if (ArticlesDAO.Instance.IsProduct(m_IDTowaru))
                {
                    if (!chkIsProduct.Checked)
                    {
                        try
                        {
                            Cursor = Cursors.WaitCursor;
                            // A product already used in a completion must stay a product. The box
                            // is ticked again, which raises this handler once more, and this call
                            // returns before the tab or library is touched.
                            if (ArticlesDAO.Instance.ExistsProductsForItem(m_IDTowaru))
                            {
                                chkIsProduct.Checked = true;
                                MsgBox.ShowWarning("Tego produktu nie można zmienić, gdyż został już wykorzystany jako produkt kompletacji.");
                                return;
                            }
                        }
                        finally
                        {
                            // The finally block restores the cursor on every exit, including the
                            // early return and a failing query.
                            Cursor = Cursors.Default;
                        }
                    }
                }
            }

            // The materials tab is shown or hidden to follow the product state.
            if (IsProduct)
            {
                tabControl.TabPages.Add(tabMaterials);
            }
            else
            {
                tabControl.TabPages.Remove(tabMaterials);
                // When a stored item stops being a product, its material library is deleted only
                // if it has no elements. The item's link is reset to -1 either way, so a library
                // that still has elements survives unlinked.
                if (m_IDTowaru > 0)
                {
                    int libraryID = ArticlesDAO.Instance.GetMaterialLibID(m_IDTowaru);
                    if (libraryID != -1)
                    {
                        if (LibraryDAO.Instance.GetElementsCount(libraryID) == 0)
                        {
                            LibraryDAO.Instance.DeleteLibrary(libraryID);
                        }
                    }
                    ArticlesDAO.Instance.SetMaterialLibID(m_IDTowaru, -1);
                }
            }
        }

        private void cmbVat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only after initialization, with VAT enabled and an int value selected.
            if (!Ustawienia.UseVat || !(cmbVat.SelectedValue is int) || !m_isInitialized)
                return;

            int vatID = (int)cmbVat.SelectedValue;

            // The prices mode decides which side is the source. In net mode gross prices follow
            // the net ones; otherwise net prices follow the gross ones, for both sale and
            // purchase.
            if (Ustawienia.PricesMode == PricesModes.Netto)
            {
                txtSellPriceGross.Value = VatHelper.Instance.ToGrossByID(txtCenaSprzedazy.DecValue, vatID);
                txtBuyPriceGross.Value = VatHelper.Instance.ToGrossByID(txtCenaZakupu.DecValue, vatID);
            }
            else
            {
                txtCenaSprzedazy.Value = VatHelper.Instance.ToNettoByID(txtSellPriceGross.DecValue, vatID);
                txtCenaZakupu.Value = VatHelper.Instance.ToNettoByID(txtBuyPriceGross.DecValue, vatID);
            }
        }

        private void txtCenaZakupu_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys that KeysHelper.IsTextChangableKey rejects leave every price untouched; the
            // same filter guards the other purchase, sale, markup and margin key handlers.
            if (!KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                return;
            }

            // The gross purchase price follows the typed net price, and then markup and margin are
            // recomputed from the net prices.
            txtBuyPriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtCenaZakupu.DecValue, GetSelectedVatRateID());

            RecalculateMarkupAndMargin();
        }

        private void txtCenaSprzedazy_KeyUp(object sender, KeyEventArgs e)
        {
            if (!KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                return;
            }

            txtSellPriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtCenaSprzedazy.DecValue, GetSelectedVatRateID());

            RecalculateMarkupAndMargin();
        }

        private void txtSellPriceGross_KeyUp(object sender, KeyEventArgs e)
        {
            if (!KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                return;
            }

            // This is the reverse direction: the typed gross sale price updates the net sale
            // price, and the net values then drive markup and margin.
            txtCenaSprzedazy.Value = VatHelper.Instance.ToNettoByIDAcc(txtSellPriceGross.DecValue, GetSelectedVatRateID());

            RecalculateMarkupAndMargin();
        }

        private void txtBuyPriceGross_KeyUp(object sender, KeyEventArgs e)
        {
            if (!KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                return;
            }

            txtCenaZakupu.Value = VatHelper.Instance.ToNettoByIDAcc(txtBuyPriceGross.DecValue, GetSelectedVatRateID());

            RecalculateMarkupAndMargin();
        }

        /// <summary>
        /// Returns -1 when VAT is off or the combo holds no int value; otherwise it returns the
        /// selected ID, widened to decimal.
        /// </summary>
        private decimal GetSelectedVatRateID()
        {
            if (!Ustawienia.UseVat || !(cmbVat.SelectedValue is int))
                return -1;

            return (int)cmbVat.SelectedValue;
        }

        /// <summary>
        /// Both percentages use the net prices and fall back to 0 when their divisor is zero. For
        /// example, purchase 80 and sale 100 give markup 100 × 20 / 80 = 25 and margin 100 × 20 /
        /// 100 = 20.
        /// </summary>
        private void RecalculateMarkupAndMargin()
        {
            //narzut (marza) = (cena sp. - cena zak.) / cena zak. * 100%
            if (txtCenaZakupu.DecValue != 0)
            {
                txtDomylsnyNarzut.Value = 100 * (txtCenaSprzedazy.DecValue - txtCenaZakupu.DecValue) / (txtCenaZakupu.DecValue);
            }
            else
            {
                txtDomylsnyNarzut.Value = 0;
            }

            //marza (netto) = (cena netto - cena zakupu) / cena netto * 100%
            if (txtCenaSprzedazy.DecValue != 0)
            {
                txtDomyslnaMarza.Value = 100 * (txtCenaSprzedazy.DecValue - txtCenaZakupu.DecValue) / (txtCenaSprzedazy.DecValue);
            }
            else
            {
                txtDomyslnaMarza.Value = 0;
            }
        }

        private void txtDomylsnyNarzut_KeyUp(object sender, KeyEventArgs e)
        {
            if (!KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                return;
            }

            //przelicz marze 
            decimal narzut = txtDomylsnyNarzut.DecValue;
            // Markup is clamped above -100 %, because markup/(markup+1) would divide by zero at
            // exactly -100 %. The box is rewritten with -99.99.
            if (narzut <= -100)
                txtDomylsnyNarzut.Value = narzut = -99.99m;
            narzut /= 100;
            // Markup converts to margin as m/(m+1): 25 % gives 0.25 / 1.25, which is 20 % margin.
            txtDomyslnaMarza.Value = (narzut / (narzut + 1)) * 100;

            // The sale price is recalculated only when a purchase price exists. For example,
            // purchase 80 with markup 25 gives a net sale price of 80 × 1.25 = 100, and the gross
            // price is derived from that.
            if (txtCenaZakupu.DecValue != 0)
            {
                txtCenaSprzedazy.Value = txtCenaZakupu.DecValue * (txtDomylsnyNarzut.DecValue / 100 + 1);
                txtSellPriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtCenaSprzedazy.DecValue, GetSelectedVatRateID());
            }
        }

        private void txtDomyslnaMarza_KeyUp(object sender, KeyEventArgs e)
        {
            if (!KeysHelper.IsTextChangableKey(e.KeyCode))
            {
                return;
            }

            //przelicz narzut
            decimal marza = txtDomyslnaMarza.DecValue;
            // Margin is capped below 100 %, because 1 - margin would be zero at 100 %. The box
            // shows 99.99 instead.
            if (marza >= 100)
                txtDomyslnaMarza.Value = marza = 99.99m;
            marza /= 100;
            // Margin converts to markup as m/(1-m): 20 % gives 0.2 / 0.8, which is 25 % markup,
            // and the sale price follows from that markup. With a purchase price of 0 the sale
            // price becomes 0.
            txtDomylsnyNarzut.Value = (marza / (1 - marza)) * 100;

            //przelicz cene sprzedazy
            txtCenaSprzedazy.Value = txtCenaZakupu.DecValue * (txtDomylsnyNarzut.DecValue / 100 + 1);
            txtSellPriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtCenaSprzedazy.DecValue, GetSelectedVatRateID());
        }

        private void txtRentPriceNet_KeyUp(object sender, KeyEventArgs e)
        {
            // Rent prices and deposits convert between net and gross on every key, with no key
            // filter and no VAT setting check, using the combo value read through ComboHelper.
            int vatRateID = ComboHelper.GetSelectedValueInt(cmbVat);
            txtRentPriceGross.Value = VatHelper.Instance.ToGrossByID(txtRentPriceNet.DecValue, vatRateID);
        }

        private void txtRentPriceGross_KeyUp(object sender, KeyEventArgs e)
        {
            int vatRateID = ComboHelper.GetSelectedValueInt(cmbVat);
            txtRentPriceNet.Value = VatHelper.Instance.ToNettoByID(txtRentPriceGross.DecValue, vatRateID);
        }

        private void txtRentDepositNet_KeyUp(object sender, KeyEventArgs e)
        {
            int vatRateID = ComboHelper.GetSelectedValueInt(cmbVat);
            txtRentDepositGross.Value = VatHelper.Instance.ToGrossByID(txtRentDepositNet.DecValue, vatRateID);
        }

        private void txtRentDepositGross_KeyUp(object sender, KeyEventArgs e)
        {
            int vatRateID = ComboHelper.GetSelectedValueInt(cmbVat);
            txtRentDepositNet.Value = VatHelper.Instance.ToNettoByID(txtRentDepositGross.DecValue, vatRateID);
        }
        #endregion

        #region ITEM PRICE LISTS

        /// <summary>
        /// Opens Item Price List editing for selected position.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void gridToolbar_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Does nothing without a selected row. The row supplies both the price list ID and the
            // position, and the position is preselected in the editor.
            var row = dgPriceList.GetFirstSelectedRow();
            if (row != null)
            {
                int idListy = (int)row["IDPriceList"];
                int idPoz = (int)row["IDPriceListItem"];

                var dialog = new Forms.PriceLists.frmPriceListEdit(idListy);
                dialog.SelectedID = idPoz;
                // When this form is shown modally, the editor opens as a modal dialog owned by it;
                // otherwise it opens in the main window as an MDI child.
                if (Modal)
                {
                    dialog.ShowDialog(this);
                }
                else
                {
                    Program.g_FormaGlowna.OtworzFormeMDI(dialog);
                }
            }
        }

        /// <summary>
        /// Adds new position to item price list.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Passing -1 opens the editor for a new price list. The grid reloads, keeping its page
            // and selection, only when the editor closes with OK.
            var dialog = new Forms.PriceLists.frmPriceListEdit(-1);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                dgPriceList.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the frmEdycjaTowaru control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        /// <br />
        /// <relatedWiki page="Attachment_column" />
        /// <relatedWiki page="Dedicated_column_editors#Column_types" />
        /// <relatedWiki page="Dedicated_columns" />
        private void frmEdycjaTowaru_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden and detached from its parent before the attachment cleanup.
            this.Hide();
            this.Parent = null;

            // Delete not used attachments
            if (m_notSavedAttachments.Count > 0)
            {
                // m_notSavedAttachments holds attachment values gathered while the item had no ID,
                // and the whole list is passed for deletion.
                DedicatedColumnHelper.DeleteUnusedAttachments(m_notSavedAttachments);
            }
        }

        /// <summary>
        /// Fills the purchase and sale prices with the initial price when both are empty, and recalculates gross prices, markup and margin.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void txtCenaPoczatkowa_Leave(object sender, EventArgs e)
        {
            // Acts only when both the purchase and sale boxes are empty, so prices the user typed
            // are never overwritten.
            if (Str.IsEmpty(txtCenaZakupu.Text) && Str.IsEmpty(txtCenaSprzedazy.Text))
            {
                // In net mode the initial price becomes both net prices and the gross prices are
                // derived; in gross mode it becomes both gross prices and the net prices are
                // derived. Since purchase then equals sale, markup and margin both come out 0.
                if (Ustawienia.PricesMode == PricesModes.Netto)
                {
                    txtCenaZakupu.Value = txtCenaSprzedazy.Value = txtCenaPoczatkowa.DecValue;
                    txtSellPriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtCenaSprzedazy.DecValue, GetSelectedVatRateID());
                    txtBuyPriceGross.Value = VatHelper.Instance.ToGrossByIDAcc(txtCenaZakupu.DecValue, GetSelectedVatRateID());
                }
                else
                {
                    txtSellPriceGross.Value = txtBuyPriceGross.Value = txtCenaPoczatkowa.DecValue;
                    txtCenaZakupu.Value = VatHelper.Instance.ToNettoByIDAcc(txtBuyPriceGross.DecValue, GetSelectedVatRateID());
                    txtCenaSprzedazy.Value = VatHelper.Instance.ToNettoByIDAcc(txtSellPriceGross.DecValue, GetSelectedVatRateID());
                }
                RecalculateMarkupAndMargin();
            }
        }

        /// <summary>
        /// Handles the DedicatedColumnValueChanged event of the uxDedicatedFields control.
        /// </summary>
        /// <remarks>This event is required to save changes into database as soon as new value is selected. It cannot be automated by databinding mechanism, because editing logic is dynamically composed at run-time.</remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="magazyn.Controls.DedicatedColumns.DedicatedColumnValueChangedEventArgs"/> instance containing the event data.</param>
        /// <br />
        /// <relatedWiki page="Attachment_column" />
        /// <relatedWiki page="Dedicated_column_editors#Column_types" />
        /// <relatedWiki page="Dedicated_columns" />
        private void uxDedicatedFields_DedicatedColumnValueChanged(object sender, magazyn.Controls.DedicatedColumns.DedicatedColumnValueChangedEventArgs e)
        {
            // For a stored item the new value is written to its column at once, passed through
            // SqlUtils.NullableObj.
            if (this.m_IDTowaru > 0)
            {
                ArticlesDAO.Instance.Update(e.Column.Column, this.m_IDTowaru, SqlUtils.NullableObj(e.Value));
            }
            else
            {
                // Without an item ID nothing is written. Only attachment values are remembered,
                // with a null value kept as an empty string, for the cleanup when the form closes.
                if (e.Column.Type == "Attachment")
                    m_notSavedAttachments.Add(e.Value?.ToString() ?? string.Empty);
            }
        }

        private void btnAddDefaultSupplier_Click(object sender, EventArgs e)
        {
            // After a new account is saved with OK, it becomes the selected default supplier.
            var dialog = new frmEdytujKontrahenta(true, false, false);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                lormenexDefaultSupplier.SelectedID = dialog.AccountID;
            }
        }

        private void btnAddItemGroup_Click(object sender, EventArgs e)
        {
            // Add & Refresh combo box with the new data
            var dialog = new Forms.Utils.frmComboItemsEdit(
                T.R("Grupy towarów"), // Bilingual title
                T.R("Grupa towarów"), // Bilingual name
                "GrupyTowarow", // Table name
                100, // Max length
                "IDGrupyTowarow", // ID Column
                "Nazwa", // Value Column
                null, // Additional Columns
                "IDMagazynu", // Unique by
                Resources.GrupyTowarow) // Image
            {
                PostSave = Program.g_FormaGlowna.ItemGroupPostSave, // After save
                DeleteChecker = Program.g_FormaGlowna.ItemGroupDeleteCheck // Before delete
            };
            dialog.ShowDialog(this);

            // The group combo is reloaded whatever the dialog returned. The ID selected before is
            // passed to WczytajGrupy so the selection can be restored.
            int prevID = ComboHelper.GetSelectedValueInt(cmbGrupa);
            WczytajGrupy(prevID);
        }

        private void frmEdycjaTowaru_RefreshView(object sender, RefreshViewEventArgs e)
        {
            // Only the grid on the visible tab reloads, and only if it was already bound.
            if (tabControl.SelectedTab == tabPriceLists)
            {
                if (dgPriceList.IsBinded)
                {
                    dgPriceList.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                }
            }
            else if (tabControl.SelectedTab == tabMaterials)
            {
                if (dgMaterials.IsBinded)
                {
                    dgMaterials.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                }
            }
        }

        private void gtMaterials_BtnAddRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // PreAddMaterial saves the item and makes sure a material library exists before the
            // element dialog opens on that library.
            if (!PreAddMaterial())
                return;

            var dialog = new frmLibraryElement(ArticlesDAO.Instance.GetMaterialLibID(m_IDTowaru));
            dialog.ShowDialog(this);

            // When the product itself is chosen as its own material, the element is deleted again.
            // The check compares the element's item ID with the product's ID.
            if (dialog.Element.ArticleID == m_IDTowaru)
            {
                MsgBox.ShowWarning("Nie można dodawać bieżącego produktu jako surowca.");
                LibraryDAO.Instance.DeleteElement(dialog.Element.ID);
            }
            // The grid reloads after every close of the dialog.
            dgMaterials.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private int CreateMaterialLibrary()
        {
            // Returns the new library's ID; PreAddMaterial treats -1 as a failed creation.
            return LibraryDAO.Instance.CreateMaterialLibrary(m_IDTowaru);
        }

        private void gtMaterials_BtnDeleteRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Deleting works only for products and only after confirmation. Each selected ID is
            // removed with its own DAO call.
            if (!IsProduct)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;

            foreach (var id in e.SelectedRowsIDs)
            {
                LibraryDAO.Instance.DeleteElement((int)id);
            }

            dgMaterials.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void gtMaterials_BtnEditRowClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // Without a linked library (-1), editing does nothing.
            int idLibrary = ArticlesDAO.Instance.GetMaterialLibID(m_IDTowaru);
            if (idLibrary == -1)
                return;

            var dialog = new frmLibraryElement(idLibrary, e.SelectedRowID);
            dialog.ShowDialog(this);
            dgMaterials.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void ReloadMaterials()
        {
            // Binds only for stored products that have a linked library, with IDElementuBiblioteki
            // as the key column, and refreshes the group caption at the same time.
            if (!IsProduct)
                return;

            if (m_IDTowaru <= 0)
                return;

            int libraryID = ArticlesDAO.Instance.GetMaterialLibID(m_IDTowaru);
            if (libraryID != -1)
            {
                dgMaterials.BindFromFile("ElementBiblioteki.SelectMaterials.sql", "IDElementuBiblioteki", new SqlParameter("@IDBiblioteki", libraryID));
                RefreshMaterialLibraryLabel();
            }
        }

        private void btnLinkWithMaterialLibrary_Click(object sender, EventArgs e)
        {
            // The item is saved first, and the picker is not shown if that save fails.
            if (!ZapiszDane())
                return;

            var dialog = new frmLibraries(true);
            dialog.StartPosition = FormStartPosition.CenterParent;
            // The picker is shown again after each rejected choice. The loop ends when the user
            // cancels, or when a library passes the check; that library is then linked and the
            // caption and grid refresh.
            while (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // A true result is treated as the library already being tied to another product,
                // and the user must pick again.
                if (LibraryDAO.Instance.IsMaterialLibrary(dialog.SelectedLibraryID, m_IDTowaru))
                {
                    MsgBox.ShowWarning("Biblioteka jest już powiązana z innym produktem. Proszę wybrać inną bibliotekę.");
                    continue;
                }

                ArticlesDAO.Instance.SetMaterialLibID(m_IDTowaru, dialog.SelectedLibraryID);
                RefreshMaterialLibraryLabel();
                ReloadMaterials();
                break;
            }
        }

        private void RefreshMaterialLibraryLabel()
        {
            // For items without an ID the group box keeps its current caption.
            if (m_IDTowaru <= 0)
                return;

            // The caption shows the linked library's name, or the translated <brak> text when the
            // link is -1.
            string label = T.R("<brak>");
            int materialBibliotekaID = ArticlesDAO.Instance.GetMaterialLibID(m_IDTowaru);
            if (materialBibliotekaID != -1)
            {
                label = LibraryDAO.Instance.GetName(materialBibliotekaID);
            }
            grpMaterials.Text = T.R("Biblioteka surowców:") + " " + label;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (!PreAddMaterial())
                return;

            // The import dialog works on the library that PreAddMaterial made sure of, and the
            // grid is rebound after it closes.
            var dialog = new frmLibraryImport(ArticlesDAO.Instance.GetMaterialLibID(m_IDTowaru));
            dialog.ShowDialog();
            ReloadMaterials();
        }

        private bool PreAddMaterial()
        {
            // The steps run in order: the product check, then the save, then the library. A failed
            // save switches to the main tab and stops.
            if (!IsProduct)
                return false;

            if (!ZapiszDane())
            {
                tabControl.SelectedTab = tabMain;
                return false;
            }

            int materialBibliotekaID = ArticlesDAO.Instance.GetMaterialLibID(m_IDTowaru);
            // A missing library is created on demand. The second -1 test catches a failed creation
            // and shows db.LastError.
            if (materialBibliotekaID == -1)
            {
                materialBibliotekaID = CreateMaterialLibrary();
                RefreshMaterialLibraryLabel();
            }

            if (materialBibliotekaID == -1)
            {
                MsgBox.ShowWarning("Nie udało się utworzyć biblioteki surowców: @1", db.LastError);
                return false;
            }

            // The grid is bound here if it has not been bound yet, now that the library exists.
            if (!dgMaterials.IsBinded)
            {
                ReloadMaterials();
            }

            return true;
        }
        #endregion

        #region LIBRARIES

        private void gtLibraries_BtnOpenClicked(object sender, GridToolbar.UI.GridToolbarEventArgs e)
        {
            // -1 means no row is selected.
            int id = dgLibraries.GetSelectedRowID();
            if (id != -1)
            {
                Program.g_FormaGlowna.OtworzFormeMDI(new frmLibraryEdit(id));
            }
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each grid binds on the first visit of its tab and is not rebound on later visits.
            if (tabControl.SelectedTab == tabLibraries)
            {
                if (!dgLibraries.IsBinded)
                {
                    dgLibraries.BindFromFile("Biblioteka.SelectForItem.sql", "IDBiblioteki", db.Par("@ItemID", m_IDTowaru));
                }
            }
            else if (tabControl.SelectedTab == tabDeliveries)
            {
                if (!dgDeliveries.IsBinded)
                {
                    // Columns are hidden before the first bind, following the location, series and
                    // price-visibility settings.
                    if (!Ustawienia.WarehouseLocations)
                        dgDeliveries.HideColumns("Kod lokalizacji", "Nazwa lokalizacji");
                    if (!Ustawienia.Serie)
                        dgDeliveries.HideColumn("Numer serii");
                    if (!Ustawienia._WidocznoscCen())
                        dgDeliveries.HideColumns("Cena jednostkowa", "Wartość", "Cena sprzedaży", "Cena sprzedaży brutto");
                    
                    dgDeliveries.BindFromFile("Towar.DeliveiesOnStockForItem.sql",
                        "IDElementuPZ", db.Par("@ArticleID", m_IDTowaru));
                }
            }
        }

        /// <summary>
        /// Handles the RefreshControl event of the uxDedicatedFields control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> that is e source event.</param>
        private void uxDedicatedFields_RefreshControl(object sender, EventArgs e)
        {
            // Nothing is re-read when the save fails. Otherwise MyBinding.Read reloads the
            // controls that share the sender's parent from the record with this IDTowaru.
            if (sender is Control && ZapiszDane())
            {
                MyBinding.Read(this, "IDTowaru=" + m_IDTowaru, true, ((Control)sender).Parent.Controls);
            }
        }

        private void txtNazwa_TextChanged(object sender, EventArgs e)
        {
            // The tooltip mirrors the whole name as it is typed.
            toolTip.SetToolTip(txtNazwa, txtNazwa.Text);
        }

        private void chkUserSerialNumbers_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made before the form finishes initializing are ignored.
            if (!m_isInitialized)
                return;

            bool exists = false;

            // Enabling needs work only when the stored item does not use serial numbers yet. A
            // query result of 1 leads to the question about generating numbers for past movements;
            // any other result leaves the box ticked and does nothing more here.
            if (chkUseSerialNumbers.Checked)
            {
                if (!ArticlesDAO.Instance.UseSerialNumbers(m_IDTowaru))
                {
                    exists = db.SqlInt("SerialNumbers.ExistNonSnWarehouseTransfers.sql", db.Par("@ID", m_IDTowaru)) == 1;

                    if (exists)
                    {
                        if (MsgBox.ShowQuestion("Czy włączyć obsługę numerów seryjnych dla towaru oraz wygenerować numery seryjne dla historycznych ruchów magazynowych?") == DialogResult.Yes)
                        {
                            try
                            {
                                Cursor = Cursors.WaitCursor;
                                // On success the cursor is reset and the serial numbers button's
                                // click is triggered.
                                SerialNumbersDAO.Instance.EnableSerialNumbers(m_IDTowaru);
                                Cursor = Cursors.Default;
                                
                                // Kontynuuj 
                                btnSerialNumbers.PerformClick();
                            }
                            catch (LMLogicException exc)
                            {
                                // On either kind of failure the cursor is reset and the box is set
                                // back to the stored state.
                                Cursor = Cursors.Default;
                                MsgBox.ShowWarning("Nie udało się włączyć obsługi numerów seryjnych: @1", exc.Message);
                                chkUseSerialNumbers.Checked = ArticlesDAO.Instance.UseSerialNumbers(m_IDTowaru);
                            }
                            catch (Exception ex)
                            {
                                Cursor = Cursors.Default;
                                MsgBox.ShowError(ex, "Błąd: @1", ex.Message); 
                                chkUseSerialNumbers.Checked = ArticlesDAO.Instance.UseSerialNumbers(m_IDTowaru);
                            }
                        }
                        else
                        {
                            // Declining unticks the box. That raises this handler again, which
                            // finds the stored state already off and does nothing.
                            chkUseSerialNumbers.Checked = false;
                            return;
                        }
                    }
                }
            }
            else if (!chkUseSerialNumbers.Checked)
            {
                if (ArticlesDAO.Instance.UseSerialNumbers(m_IDTowaru))
                {
                    // Disabling is refused when the query counts anything for this item. Ticking
                    // the box again raises this handler once more, which finds serial numbers
                    // already stored as used and stops.
                    exists = db.SqlInt("SerialNumbers.CheckRequiredForArticle.sql", db.Par("@ArticleID", m_IDTowaru)) > 0;

                    if (exists)
                    {
                        chkUseSerialNumbers.Checked = true;
                        MsgBox.ShowWarning("Nie można wyłączyć obsługi numerów seryjnych dla towaru posiadającego ruchy magazynowe.");
                    }
                }
            }
        }
        #endregion
    }
}
