/*
 * Runs the save path of the item editing form and keeps its layout in step with the program
 * settings. Loaders fill the group, unit, packaging, supplier and VAT lists and show the stock and
 * opening-balance fields. ZapiszDane validates the input, asks for confirmations, collects serial
 * numbers, stores the item, mirrors it to other warehouses and to a synchronized database, and
 * writes the opening balance. Visibility setters collapse hidden panels to zero height, so the
 * height and width methods can size the form from the panels that remain. Group and unit defaults
 * pass between saves through the NewItemDefaultGroup and NewItemDefaultUnit settings, which the
 * loaders read and the save writes.
 */
using magazyn.Commons.Utils;
using magazyn.Forms.SerialNumbers;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Modules;
using magazyn.Logika.Synchronization;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace magazyn
{
    public partial class frmEdycjaTowaru : magazyn.Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// Fills the opening-balance area only for a stored item that is not being treated as new;
        /// a new item keeps the editable empty fields.
        /// </summary>
        private void UstawWidocznoscStanow()
        {
            if (m_IDTowaru != 0 && !ActLikeNew)
            {
                // A positive result switches the box to read-only current figures; otherwise the
                // stored opening-balance quantity and price are shown for editing.
                if (db.SqlInt("Towar.CzyWidocznyBO.sql", new SqlParameter[] { new SqlParameter("@IDTowaru", m_IDTowaru) }) > 0)
                {
                    grpBO.Text = "";
                    lblStanPoczatkowy.Text = T.R("Aktualny stan:");
                    decimal lAktualnyStan = db.SqlDec("Towar.AktualnyStan.sql", new SqlParameter[] { new SqlParameter("@IDtowaru", m_IDTowaru) });

                    txtStanPoczatkowy.Text = lAktualnyStan.ToString(Fmt.FormatWartosci());
                    txtStanPoczatkowy.ReadOnly = true;

                    if (Ustawienia.WidocznoscCenZakupuWMagazynie)
                    {
                        lblCenaPoczatkowa.Text = T.R("Śr. cena zakupu:");
                        decimal lWartoscDlaIlosci = db.SqlDec("Towar.WartoscDlaIlosci.sql", new SqlParameter[] { new SqlParameter("@IDtowaru", m_IDTowaru),
                                                                                                                new SqlParameter("@ilosc", lAktualnyStan),
                                                                                                                new SqlParameter("@DataMax", DateTime.Now) });
                        // The average purchase price is the stock value divided by the current
                        // stock, e.g. value 100 over stock 4 gives 25; a stock of zero or below
                        // shows 0 to avoid dividing by zero.
                        txtCenaPoczatkowa.Value = (lAktualnyStan > 0m) ? lWartoscDlaIlosci / lAktualnyStan : 0m;
                        toolTip.SetToolTip(txtCenaPoczatkowa, Str.FormatMessage(T.R("Aktualna wartość: @1"), lWartoscDlaIlosci.ToString(Fmt.FormatWartosci())));

                        txtCenaPoczatkowa.ReadOnly = true;
                    }
                    else
                    {
                        // When purchase prices are hidden in the warehouse, the price row is
                        // hidden instead of being filled.
                        txtCenaPoczatkowa.Visible = lblCenaPoczatkowa.Visible = false;
                    }
                }
                else
                {
                    txtStanPoczatkowy.Text = db.SqlDec("ElementuRuchuMagazynowego.OpeningBalanceStock.sql", new SqlParameter[] { new SqlParameter("@ArticleID", m_IDTowaru) }).ToString(Fmt.FormatIlosci());
                    txtCenaPoczatkowa.Value = db.SqlDec("ElementuRuchuMagazynowego.OpeningBalancePrice.sql", new SqlParameter[] { new SqlParameter("@ArticleID", m_IDTowaru) });
                }
            }
        }

        /// <summary>
        /// Passing -1 to the group and unit loaders makes them pick the remembered defaults rather
        /// than a given ID.
        /// </summary>
        private void WczytajListyRozwijane()
        {
            WczytajGrupy(-1);
            WczytajJednostki(-1);
            db.BindCombo(cmbOpakowanie, @"Towar.Opakowania.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", m_IDMagazynu),
                                                                                      new SqlParameter("@Lang", T.Language));
            // Clearing the selection leaves a fresh form with no packaging chosen until the user
            // picks one.
            cmbOpakowanie.SelectedIndex = -1;
            lormenexDefaultSupplier.BindFromFile(@"Kontrahent.SelectSuppliers.sql", "IDKontrahenta", "Nazwa", new SqlParameter("@Lang", T.Language));

            if (Ustawienia.UseVat)
            {
                db.BindCombo(cmbVat, @"VatRates.SelectWithNull.sql", "IDVatRate", "Name", new SqlParameter("@Lang", T.Language));

                // Only a new item gets the default VAT rate; an existing one keeps whatever
                // selection the binding sets.
                if (m_isNew)
                {
                    cmbVat.SelectedValue = db.SqlInt(@"VatRates.Default.sql");
                }


                // If no rate could be selected, the first list entry is used, so the VAT field is
                // not left blank while rates exist.
                if ((cmbVat.SelectedValue == null) && (cmbVat.Items.Count > 0))
                {
                    cmbVat.SelectedIndex = 0;
                }

            }
        }

        /// <summary>
        /// Rebinds the group list and selects an item; -1 means use the group remembered from the
        /// last save (itself -1 when none was stored).
        /// </summary>
        private void WczytajGrupy(int selectedValue)
        {
            if (Ustawienia.HierarchicalItemGroups)
            {
                // With hierarchical groups, the combo is switched to a tree drop-down fed by
                // parent IDs for the current warehouse; the flat list uses the form's warehouse
                // ID.
                cmbGrupa.ActivateTreeViewDropDown();
                db.BindTreeCombo(cmbGrupa, "GrupyTowarow.TreeCombo.sql", "IDGrupyTowarow", "Nazwa", "IDRodzic", null, db.Par("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
            }
            else
            {
                db.BindCombo(cmbGrupa, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", new SqlParameter("@IDMagazynu", m_IDMagazynu));
            }

            if (selectedValue == -1)
            {
                cmbGrupa.SelectedValue = Ustawienia.ReadInt("NewItemDefaultGroup", -1);
            }
            else
            {
                cmbGrupa.SelectedValue = selectedValue;
            }
        }

        /// <summary>
        /// Rebinds the unit list and selects one; with -1, the fallback order is the DAO default
        /// unit, then the remembered unit, then the first entry.
        /// </summary>
        private void WczytajJednostki(int selectedValue)
        {
            db.BindCombo(cmbJednostka, @"JednostkaMiary.Select.sql", "IDJednostkiMiary", "Nazwa");

            if (selectedValue == -1)
            {
                cmbJednostka.SelectedValue = UnitOfMeasureDAO.Instance.GetDefaultUnitID();

                if (cmbJednostka.SelectedValue == null)
                {
                    cmbJednostka.SelectedValue = Ustawienia.ReadInt("NewItemDefaultUnit", -1);
                }

                if ((cmbJednostka.SelectedValue == null) && (cmbJednostka.Items.Count > 0))
                {
                    cmbJednostka.SelectedIndex = 0;
                }
            }
            else
            {
                cmbJednostka.SelectedValue = selectedValue;
            }
        }

        /// <summary>
        /// Returns true only when every field check passes, the barcode rule holds and the
        /// dedicated controls validate.
        /// </summary>
        private bool ValidateInput()
        {
            errProvider.Clear();

            // The single & does not short-circuit, so every check runs and marks its own field
            // with an error, not only the first failing one.
            if (
                SprawdzPustaNazwe() &
                SprawdzGrupe() &
                SprawdzJednostke() &
                SprawdzLiczbe(txtStanPoczatkowy, true) &
                SprawdzLiczbe(txtCenaPoczatkowa, true) &
                SprawdzLiczbe(txtCenaSprzedazy, true) &
                SprawdzLiczbe(txtCenaZakupu, true) &
                SprawdzLiczbe(txtDefExpiry, true)
                )
            {
                // A required barcode is checked only after the field checks pass; whitespace alone
                // counts as empty.
                if (Ustawienia.EnforceBarcodes && txtKod.Text.Trim() == "")
                {
                    errProvider.SetError(txtKod, T.R("Kod kreskowy nie może być pusty."));
                    return false;
                }

                if (!ValidateControls(errProvider))
                {
                    MsgBox.ShowWarning(@"Znaleziono błędy, które uniemożliwiają zapis.");
                    return false;
                }


                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Performs the whole save and returns false whenever validation, a confirmation, a dialog
        /// or a database step stops it; every exception is shown to the user and turned into false.
        /// </summary>
        private bool ZapiszDane()
        {
            if (!ValidateInput())
            {
                return false;
            }

            try
            {
                // Clearing the last error makes the general catch show only the database message
                // raised during this save.
                db.LastError = "";

                if (Ustawienia.ItemBarcodeUniqueness && !DoVerifyBarcodeUniqueness())
                {
                    return false;
                }

                // Uniqueness is checked for a new item, or for an existing one when
                // VerifyItemUniqueness asks for it; an existing item also goes through its own
                // check below.
                if ((m_IDTowaru == 0) || VerifyItemUniqueness)
                {
                    if (!DoVerifyItemUniqueness())
                    {
                        return false;
                    }
                }

                if (m_IDTowaru != 0)
                {
                    if (!DoVerifyExistingItemUniqueness())
                    {
                        return false;
                    }
                }

                if (!m_isNew)
                {
                    // The name, barcode and unit shown on documents are compared with the stored
                    // values; only a change to one of them triggers the warning about documents
                    // that already use the item.
                    if ((txtNazwa.Text != ArticlesDAO.Instance.GetArticleName(m_IDTowaru)) ||
                        (txtKod.Text != ArticlesDAO.Instance.GetBarcode(m_IDTowaru)) ||
                        (cmbJednostka.Text != ArticlesDAO.Instance.GetArticleUnit(m_IDTowaru)))
                    {
                        List<string> lDocs = ArticlesDAO.Instance.GetDocumentNamesForArticle(m_IDTowaru);
                        if (lDocs.Count > 0)
                        {
                            string lDocsNames = ListHelper.ToString(lDocs);
                            if (MsgBox.ShowQuestion("Modyfikowany towar został wykorzystany między innymi na dokumentach: \n\t@1\n\nCzy na pewno chcesz zmodyfikować ten towar?", lDocsNames) != DialogResult.Yes)
                            {
                                return false;
                            }
                        }
                    }
                }


                decimal ilosc = 0;
                decimal.TryParse(txtStanPoczatkowy.Text, out ilosc);
                // Serial-numbered items must have whole quantities, e.g. 2.5 is rejected; this
                // check comes first so the serial number dialog below only ever receives a whole
                // number.
                if (Ustawienia.NumerySeryjne && this.chkUseSerialNumbers.Checked && (ilosc != Math.Floor(ilosc)))
                {
                    MsgBox.ShowWarning("Edytowany towar obsługuje numery seryjne, a zatem ilość nie może być wartością ułamkową!");
                    return false;
                }
                if (IsStanPoczatkowyEnabled)
                {
                    // Even without serial numbers, a fractional opening quantity is rejected when
                    // the selected unit counts whole pieces.
                    if ((ilosc != Math.Floor(ilosc)) && UnitOfMeasureDAO.Instance.IsWholeNumber(ComboHelper.GetSelectedValueInt(cmbJednostka)))
                    {
                        MsgBox.ShowWarning("Ilość nie może być liczbą ułamkową.");
                        return false;
                    }
                }

                List<int> dedicatedRowsIDs = new List<int>();
                List<string> serialNumbers = null;
                // Serial numbers are collected before anything is written, so cancelling the
                // dialog leaves the database untouched; the (int) cast is exact because the check
                // above already rejected fractions.
                if (IsStanPoczatkowyEnabled && Ustawienia.NumerySeryjne && this.chkUseSerialNumbers.Checked && (ilosc > 0))
                {
                    int elementID = -1;
                    if (!m_isNew)
                    {
                        // An existing item passes its stock element, so the dialog can work with
                        // that element; a new item passes -1.
                        elementID = m_dao.GetElementID(m_IDTowaru, Magazyny.AktualnyMagazyn.Id);
                    }

                    frmSerialNumbersPZ frm = new frmSerialNumbersPZ(RRM.BilansOtwarcia, DateTime.Now, elementID, m_IDTowaru, (int)ilosc);
                    DialogResult frmResult = frm.ShowDialog();
                    // Cancel aborts the save; a result other than OK or Cancel continues with no
                    // serial numbers, which leaves serialNumbers null.
                    if (frmResult == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else if (frmResult == DialogResult.OK)
                    {
                        serialNumbers = frm.SerialNumbers[m_IDTowaru];
                        dedicatedRowsIDs = frm.DedicatedRowsIDs;
                    }
                }

                // A change of the service flag is written before the main save, and the dependent
                // data is then rebuilt or cleared; if that fails, the save stops.
                if (!m_isNew && chkUsluga.Checked != ArticlesDAO.Instance.IsService(m_IDTowaru))
                {
                    ArticlesDAO.Instance.SetService(m_IDTowaru, chkUsluga.Checked);
                    if (!UpdateDependienciesOnServiceChanged(chkUsluga.Checked))
                    {
                        ArticlesDAO.Instance.SetService(m_IDTowaru, chkUsluga.Checked);
                        return false;
                    }
                }

                decimal sellPrice, buyPrice;
                // In gross price mode with VAT, the gross fields are stored as the item prices;
                // otherwise the net fields are.
                if (Ustawienia.UseVat && Ustawienia.PricesMode == PricesModes.Brutto)
                {
                    //ceny brutto
                    sellPrice = txtSellPriceGross.DecValue;
                    buyPrice = txtBuyPriceGross.DecValue;
                }
                else
                {
                    //ceny netto
                    sellPrice = txtCenaSprzedazy.DecValue;
                    buyPrice = txtCenaZakupu.DecValue;
                }

                Dictionary<int, int> mapWarehouseToItemID = null;
                // The map of existing copies is built only for a stored item and before saving,
                // from its current ID; for a new item it stays null and is not read, because the
                // copy step takes the new-item branch.
                if (!m_isNew && chkAllWarehouses.Checked)
                {
                    mapWarehouseToItemID = PrepareWarehouseToItemMap();
                }

                // Saves the bound form controls together with the explicit ID, warehouse and
                // prices; a result of -1 is treated as a failed save.
                int newItemID = MyBinding.Save(this, "IDTowaru", m_IDTowaru,
                        "IDMagazynu", m_IDMagazynu.ToString(),
                        "CenaZakupu", SqlUtils.ToSQLString(buyPrice),
                        "CenaSprzedazy", SqlUtils.ToSQLString(sellPrice));
                
                if (newItemID == -1)
                {
                    return false;
                }

                m_synchronizedItem.Synchronize(newItemID);
                // m_isNew still holds its value from before the save at this point, which decides
                // whether copies are created or updated.
                if (chkAllWarehouses.Checked)
                {
                    CopyItemToOtherWarehouses(newItemID, mapWarehouseToItemID);
                }

                if (IsStanPoczatkowyEnabled)
                {
                    // The opening balance is written locally first; with synchronization on, it is
                    // repeated on the remote database only when the item has a remote ID.
                    if (db.SqlNonQuery("Towar.UtworzBO.sql", new SqlParameter("@ID", newItemID), new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)))
                    {
                        if (SynchronizationHelper.Instance.IsON)
                        {
                            LMSynchronizedItem synItem = new LMSynchronizedItem(newItemID);
                            if (synItem.RemoteID != -1)
                            {
                                if (!synItem.RemoteDB.SqlNonQuery("Towar.UtworzBO.sql", new SqlParameter("@ID", synItem.RemoteID), new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)))
                                {
                                    // A remote failure is only reported; the local save still
                                    // counts as successful.
                                    SynchronizationHelper.Instance.NotifyError(Str.FormatMessage(T.R("Modyfikacja bilansu otwarcia na synchronizowanej bazie danych nie powiodła się: @1"), SynchronizationHelper.Instance.LastError));
                                }
                            }
                        }
                    }

                    int elementID = m_dao.GetElementID(newItemID, Magazyny.AktualnyMagazyn.Id);
                    if (elementID != -1)
                    {
                        // For an existing item, the stored serial numbers of the element are
                        // removed whenever the opening balance is rewritten, and new ones are
                        // saved only when the dialog returned them.
                        if (!m_isNew)
                        {
                            m_serialsDAO.DeleteSerialNumbers(elementID);
                        }

                        if (serialNumbers != null)
                        {
                            m_serialsDAO.SaveSerialNumbers(elementID, serialNumbers, SerialNumberStockRelation.NotPresent);
                            // Rows picked in the dialog are then linked to the saved item ID.
                            SerialNumbersDAO.Instance.UpdateItemForDedicatedRows(dedicatedRowsIDs, newItemID);
                        }
                    }
                }

                // The refresh is told whether the item was new before m_IDTowaru is overwritten
                // with the saved ID; the order of these lines matters.
                Magazyny.OdswiezDaneTowarow(this, (m_IDTowaru == 0), newItemID);
                m_IDTowaru = newItemID;
                m_isNew = false;

                // The group and unit are remembered so the next new item starts with them through
                // WczytajGrupy and WczytajJednostki.
                Ustawienia.Write("NewItemDefaultGroup", (cmbGrupa.SelectedValue == null) ? -1 : cmbGrupa.SelectedValue);
                if (cmbJednostka.SelectedValue != null)
                {
                    Ustawienia.Write("NewItemDefaultUnit", cmbJednostka.SelectedValue);
                }
                // Pending attachments are forgotten only after a successful save.
                m_notSavedAttachments.Clear();
            }
            catch (LMBindingException ex)
            {
                // A binding error moves to the tab that holds the faulty control, marks the
                // control and gives it focus, so the user sees the field at once.
                TabPage tpage = GetTabForControl(ex.Control);
                if (tpage != null)
                {
                    tabControl.SelectedTab = tpage;
                }
                if (ex.Control != null)
                {
                    errProvider.SetError(ex.Control, ex.Message);
                    ex.Control.Focus();
                }
                MsgBox.ShowWarning("Błąd przy zapisie danych: @1", ex.Message);
                return false;
            }
            catch (LMImageCurruptedException)
            {
                MsgBox.ShowWarning("To zdjęcie jest uszkodzone. Otwórz do edycji i zapisz to zdjęcie ponownie jako nowy plik jpg.");
                return false;
            }
            catch (LMLogicException ex)
            {
                MsgBox.ShowWarning(ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd przy zapisie danych: @1 \r\n Komunikat z bazy danych: @2", ex.Message, db.LastError);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks up the parent chain until a TabPage is found; a control that is not on any tab, or
        /// is null, gives null.
        /// </summary>
        private TabPage GetTabForControl(Control control)
        {
            if (control == null || control.Parent == null)
            {
                return null;
            }
            if (control.Parent is TabPage)
            {
                return (TabPage)control.Parent;
            }
            return GetTabForControl(control.Parent);
        }

        /// <summary>
        /// Copies the saved item to every other warehouse of the user; the current warehouse is
        /// skipped.
        /// </summary>
        private void CopyItemToOtherWarehouses(int newItemID, Dictionary<int, int> mapWarehouseToItemID)
        {
            if (!chkAllWarehouses.Checked)
            {
                return;
            }

            List<int> warehousesForUser = SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika);

            foreach (int warehouse in warehousesForUser)
            {
                if (warehouse == Magazyny.AktualnyMagazyn.Id)
                {
                    continue;
                }

                //New item, create a copy of it
                if (m_isNew)
                {
                    // A new item is copied only into warehouses that have no copy yet, so saving
                    // twice does not create duplicates.
                    if (ArticlesDAO.Instance.GetItemIdInWarehouse(newItemID, warehouse) == 0)
                    {
                        ArticlesDAO.Instance.CreateCopyInWarehouse(newItemID, warehouse);
                    }
                }
                //Existing item, just copy the data
                else if (mapWarehouseToItemID.ContainsKey(warehouse))
                {
                    ArticlesDAO.Instance.CopyItemFields(newItemID, mapWarehouseToItemID[warehouse], warehouse);
                }
            }
        }

        /// <summary>
        /// Maps each other warehouse of the user to the ID of this item's copy there; warehouses
        /// with no copy (ID 0 or less) are left out.
        /// </summary>
        private Dictionary<int, int> PrepareWarehouseToItemMap()
        {
            Dictionary<int, int> map = new Dictionary<int, int>();
            List<int> warehousesForUser = SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika);

            foreach (int warehouse in warehousesForUser)
            {
                if (warehouse == Magazyny.AktualnyMagazyn.Id)
                {
                    continue;
                }

                int itemID = ArticlesDAO.Instance.GetItemIdInWarehouse(m_IDTowaru, warehouse);
                if (itemID > 0)
                {
                    map[warehouse] = itemID;
                }
            }

            return map;
        }

        /// <summary>
        /// With VAT on, the net and gross prices are read from the stored article so that both sets
        /// of fields show the saved values; without VAT, nothing is changed.
        /// </summary>
        private void ReadPrices()
        {
            if (!Ustawienia.UseVat)
            {
                return;
            }

            Article article = ArticlesDAO.Instance.GetArticle(m_IDTowaru);

            txtCenaZakupu.Value = article.PurchasePriceNet;
            txtBuyPriceGross.Value = article.PurchasePriceGross;
            txtCenaSprzedazy.Value = article.SellPriceNet;
            txtSellPriceGross.Value = article.SellPriceGross;
        }

        /// <summary>
        /// Checks and updates dependent data when the service flag changes; on any refusal or
        /// failure, the checkbox is set back to its previous state and false is returned.
        /// </summary>
        private bool UpdateDependienciesOnServiceChanged(bool willBeService)
        {
            if (willBeService)
            {
                // An item that requires serial numbers cannot become a service.
                if (SerialNumbersDAO.Instance.RequireSerials(m_IDTowaru))
                {
                    chkUsluga.Checked = false;
                    MsgBox.ShowWarning(@"Towaru nie można zmienić na usługę gdyż towar ten ma przypisane numery seryjne.");
                    return false;
                }

                if (!db.SqlNonQuery(@"Naprawa.ClearDependiencies.sql", new SqlParameter("@ItemID", m_IDTowaru)))
                {
                    chkUsluga.Checked = false;
                    MsgBox.ShowWarning(@"Błąd podczas usuwania zależności dla towaru: @1", db.LastError);
                    return false;
                }
            }
            else
            {
                // A string result from the repairability query blocks turning the service back
                // into an item.
                if (db.SqlObject(@"Naprawa.IsArticleRepairable.sql", new SqlParameter("@ArticleID", m_IDTowaru)) is string)
                {
                    chkUsluga.Checked = true;
                    MsgBox.ShowWarning(@"Tej usługi nie można zmienić na towar - ilość wydań przekracza ilość dostarczaną.");
                    return false;
                }

                if (!ArticlesDAO.Instance.RebuildDependiencies(m_IDTowaru))
                {
                    chkUsluga.Checked = true;
                    MsgBox.ShowWarning(@"Nieoczekiwany wyjątek podczas naprawiania towaru: @1", db.LastError);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Closes the form without saving anything.
        /// </summary>
        public void AnulujZapis()
        {
            Close();
        }

        /// <summary>
        /// Shows or hides the price, minimum price, packaging and VAT controls according to the
        /// settings; hidden sections get zero or reduced height, so UpdateFormHeight sums only what
        /// is visible.
        /// </summary>
        private void UstawWidocznoscCen()
        {
            grpSugerowaneCeny.Visible = Ustawienia._WidocznoscCen();
            txtCenaPoczatkowa.Visible = Ustawienia._WidocznoscCen();
            lblCenaPoczatkowa.Visible = Ustawienia._WidocznoscCen();

            if (Ustawienia._WidocznoscCen())
            {

                lblBuyPriceNet.Visible = lblBuyPriceGross.Visible = txtBuyPriceGross.Visible = Ustawienia.UseVat;
                lblSellPriceNet.Visible = lblSellPriceGross.Visible = txtSellPriceGross.Visible = Ustawienia.UseVat;

                // With the warehouse module active and purchase prices hidden, the purchase price,
                // markup and margin controls are hidden even though other prices are shown.
                if (ModuleManager.IsWarehouseActive() && !Ustawienia.WidocznoscCenZakupuWMagazynie)
                {
                    //ukrywanie wybranych rzeczy
                    lblCenaZakupu.Visible = txtCenaZakupu.Visible = lblBuyPriceNet.Visible = txtBuyPriceGross.Visible = lblBuyPriceGross.Visible =
                        txtDomylsnyNarzut.Visible = lblDomyslnyNarzut.Visible = lblNarzutProc.Visible =
                        txtDomyslnaMarza.Visible = lblDomyslnaMarza.Visible = lblMarzaProc.Visible = false;
                }
            }
            else
            {
                grpSugerowaneCeny.Height = 0;
            }

            lblMinSellPrice.Visible = txtMinSellPrice.Visible = Ustawienia.UseMinSellPrice;
            if (!Ustawienia.UseMinSellPrice)
            {
                // Removing the minimum sell price row shrinks the stock panel by 20 pixels.
                pnlStock.Height -= 20;
            }

            lblOpakowanie.Visible = Ustawienia.ObslugaOpakowan;
            cmbOpakowanie.Visible = Ustawienia.ObslugaOpakowan;

            if (!Ustawienia.ObslugaOpakowan)
            {
                pnlContainer.Height = 0;
            }

            lblVat.Visible = cmbVat.Visible = btnVAT.Visible = Ustawienia.UseVat;
            if (!Ustawienia.UseVat)
            {
                pnlVat.Height = 0;
            }
        }

        /// <summary>
        /// Lets the user pick an image and shows it; returns true whenever a file was confirmed,
        /// even if loading failed and only a warning was shown, and false on cancel.
        /// </summary>
        bool WybierzZdjecie()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image File (*.jpg;*.jpeg;*.gif;*.png;*.bmp;*.tif)|*.jpg;*.jpeg;*.gif;*.png;*.bmp;*.tif";
            openFileDialog.Multiselect = false;
            openFileDialog.Title = T.R("Wybierz plik");

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Image image = Image.FromFile(openFileDialog.FileName);


                    // A BMP is re-encoded to JPEG in memory before it is shown.
                    if (openFileDialog.FileName.EndsWith("bmp", StringComparison.OrdinalIgnoreCase))
                    {
                        System.IO.MemoryStream ms = new MemoryStream();
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                        image = Image.FromStream(ms);
                    }

                    // Only an image larger than MAX_ROZMIAR on either side is shrunk; smaller ones
                    // are kept as loaded.
                    if (image.Width > MAX_ROZMIAR || image.Height > MAX_ROZMIAR)
                    {
                        image = ResizeImageFile(image, MAX_ROZMIAR);
                    }

                    picZdjecie.Image = image;
                }
                catch
                {
                    MsgBox.ShowWarning("Nie udało się wczytać zdjecia z powodu nieobsługiwanego formatu pliku.");
                }

                return true;
            }
            return false;
        }


        /// Resize the image so that its longer side has the target size.
        /// <param name="original">The original img to fix</param>
        /// <param name="targetSize">The size of the target image</param>
        public static Image ResizeImageFile(Image original, int targetSize)
        {
            // The longer side becomes targetSize and the other keeps the aspect ratio, e.g.
            // 1600x1200 to 800 gives 800x600; a square image takes the width branch.
            int newWidth;
            int newHeight;
            if (original.Height > original.Width)
            {
                newHeight = targetSize;
                newWidth = (int)(original.Width * (targetSize / (float)original.Height));
            }
            else
            {
                newWidth = targetSize;
                newHeight = (int)(original.Height * (targetSize / (float)original.Width));
            }

            // The result is always a 24-bit RGB bitmap at 72 dpi, drawn with high-quality bicubic
            // scaling.
            Bitmap newImage = new Bitmap(newWidth, newHeight, PixelFormat.Format24bppRgb);
            newImage.SetResolution(72, 72);
            Graphics graphics = Graphics.FromImage(newImage);
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            graphics.DrawImage(original, new Rectangle(0, 0, newWidth, newHeight), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel);
            MemoryStream stream = new MemoryStream();
            newImage.Save(stream, ImageFormat.Jpeg);

            // The original image is disposed here, so the caller must not use it after this call.
            original.Dispose();
            newImage.Dispose();
            graphics.Dispose();
            // The stream is not closed, because an image loaded with Image.FromStream needs its
            // stream for as long as the image lives.
            return Image.FromStream(stream);
        }

        /// <summary>
        /// Uses the last scale factor stored by ScaleControl.
        /// </summary>
        private void UpdateFormHeight()
        {
            UpdateFormHeight(m_latestScaleFactor.Height);
        }

        /// <summary>
        /// Adds up the heights of all panels below the tabs, plus a 64-pixel allowance scaled by
        /// factorY and the vertical margins, to get the client height.
        /// </summary>
        private void UpdateFormHeight(float factorY)
        {
            int height = tabMain.Top;

            height += pnlName.Height;
            height += pnlStock.Height;
            height += grpBO.Height;
            height += pnlOptions.Height;
            height += pnlContainer.Height;
            height += grpSugerowaneCeny.Height;
            height += pnlVat.Height;
            height += pnlRemarks.Height;
            height += pnlDefaultSupplier.Height;
            height += (int)(64 * factorY);
            height += tlpMain.Margin.Vertical * 9; // ilość wszystkich margin pionowych

            // A maximized window keeps its tab size; only a normal window has the tab control
            // resized.
            if (WindowState != FormWindowState.Maximized)
            {
                tabControl.Height = height;
            }

            // Room for two button heights is added, and then the window frame (outer height minus
            // client height), so the window fits the computed client area.
            height += btnAnuluj.Height * 2;
            int frameHeight = this.Height - this.ClientSize.Height;
            this.Height = height + frameHeight;
        }

        private void UpdateFormWidth()
        {
            UpdateFormWidth(m_latestScaleFactor.Width);
        }

        /// <summary>
        /// Picks the wide width when there are dedicated columns for items or a picture, and the
        /// normal width otherwise, both scaled by factorX.
        /// </summary>
        private void UpdateFormWidth(float factorX)
        {
            bool hasColumns = DedicatedColumnsDAO.Instance.ExistForTable("Towar");
            bool hasImage = picZdjecie.Image != null;
            bool showColumns = hasColumns || hasImage;

            if (showColumns)
            {
                this.Width = (int)(WideWidth * factorX);
            }
            else
            {
                this.Width = (int)(NormalWidth * factorX);
            }

            if (showColumns)
            {
                // Each half of the split view is collapsed when it has nothing to show.
                splitContainer.Panel1Collapsed = !hasColumns;
                splitContainer.Panel2Collapsed = picZdjecie.Image == null;
                if ((!splitContainer.Panel1Collapsed) && (!splitContainer.Panel2Collapsed))
                {
                    // With both halves visible, the dedicated fields get their natural height but
                    // at most three quarters of the container, e.g. a 400-pixel container caps a
                    // 350-pixel request at 300.
                    int maxHeight = 3 * splitContainer.Height / 4;
                    int dedicatedHeight = uxDedicatedFields.GetDedicatedHeight();
                    if (dedicatedHeight > maxHeight)
                    {
                        dedicatedHeight = maxHeight;
                    }

                    splitContainer.SplitterDistance = dedicatedHeight;
                }
            }
        }

        /// <summary>
        /// Stores the scale factor so the parameterless height and width methods can reuse it
        /// later.
        /// </summary>
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            m_latestScaleFactor = factor;

            UpdateFormWidth(factor.Width);
        }

        /// <summary>
        /// Offers to create a group name that does not exist yet; it always returns true, so the
        /// group never blocks the save.
        /// </summary>
        bool SprawdzGrupe()
        {
            if (cmbGrupa.Text != "" && db.SqlInt("GrupyTowarow.Exists.sql", new SqlParameter("@Nazwa", cmbGrupa.Text),
                                                                     new SqlParameter("@IDMagazynu", m_IDMagazynu)) == 0)
            {
                if (MsgBox.ShowQuestion("Podana grupa towarowa @1 nie istnieje w bazie. Czy chcesz ją dodać?", cmbGrupa.Text) == DialogResult.Yes)
                {
                    int id = db.SqlInt("GrupyTowarow.Insert.sql", new SqlParameter("@Nazwa", cmbGrupa.Text), new SqlParameter("@IDMagazynu", m_IDMagazynu));

                    // Reloading with the new ID selects the group that was just created.
                    WczytajGrupy(id);
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts a known unit; an unknown name is an error when empty, and otherwise the user is
        /// asked to add it, and declining leaves an error.
        /// </summary>
        bool SprawdzJednostke()
        {
            errProvider.SetError(cmbJednostka, "");

            if (db.SqlInt("JednostkaMiary.Exists.sql", new SqlParameter("@Nazwa", cmbJednostka.Text)) == 0)
            {
                if (cmbJednostka.Text == "")
                {
                    errProvider.SetError(cmbJednostka, T.R("Nie podano jednostki towaru"));
                    return false;
                }
                if (MsgBox.ShowQuestion("Jednostka miary @1 nie istnieje w bazie. Czy chcesz ją dodać?", cmbJednostka.Text) == DialogResult.Yes)
                {
                    int id = db.SqlInt("JednostkaMiary.Insert.sql", new SqlParameter("@Nazwa", cmbJednostka.Text));

                    // Reloading with the new ID selects the unit that was just created.
                    WczytajJednostki(id);
                    return true;
                }
                else
                {
                    errProvider.SetError(cmbJednostka, T.R("Nie wybrano jednostki towaru"));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true for empty or disabled fields without touching their error marker; otherwise
        /// it clears the marker, then flags text that is not a number or, when required, a negative
        /// value such as -5.
        /// </summary>
        bool SprawdzLiczbe(TextBox t, bool maBycNieujemna)
        {
            if (t.Text == "")
            {
                return true;
            }

            if (!t.Enabled)
            {
                return true;
            }

            errProvider.SetError(t, "");
            decimal d;
            if (decimal.TryParse(t.Text, out d))
            {
                if (maBycNieujemna && (d < 0))
                {
                    errProvider.SetError(t, T.R("Wprowadź nieujemną liczbę"));
                }
                else
                {
                    return true;
                }
            }
            else
            {
                errProvider.SetError(t, T.R("Podaj prawidłową wartość numeryczną!"));
            }
            return false;
        }
    }
}
