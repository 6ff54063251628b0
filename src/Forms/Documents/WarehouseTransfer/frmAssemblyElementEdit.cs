/*
 * Lets the user add or edit one line of an assembly document, either a product line (m_isProduct)
 * or a material line taken from stock. The constructor loads a stored line when given an ID other
 * than -1, binds the article and location pickers to SQL lists chosen by line kind and settings,
 * and then fills the controls. Choosing an article loads its barcode, unit, price, stock limit and
 * deliveries, and amount or price edits recompute the line value through GetAmount. OK runs
 * delivery checks, VerifyInputAndFillDataObject, the optional serial number dialogs and
 * SaveElement, fires the line-saved event and closes with DialogResult.OK. The handlers share
 * m_amountLimit, which is set on article selection and read by GetAmount, and m_blockReloading,
 * which keeps txtAmount and uxDeliveries from writing amounts back into each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Controls;
using magazyn.Controls.DocUtils;
using magazyn.Forms;
using magazyn.Forms.SerialNumbers;
using magazyn.Forms.Utils;
using magazyn.HintTextBoxNS;
using magazyn.Logika;
using magazyn.Logika.Binding;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Libraries;
using magazyn.Logika.Modules;
using magazyn.Commons.Utils;
using magazyn.Logika.NumberGenerators.LotNumbers;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    public partial class frmAssemblyElementEdit: frmDocumentElementEdit
    {
        #region private fields
        /// <summary>
        /// The document this line belongs to. Its Date drives the price, stock, reservation and
        /// delivery lookups, and its ID and Type go to the DAO, the serial number dialogs and the
        /// line-saved event.
        /// </summary>
        protected Assembly m_assembly;
        /// <summary>
        /// Holds the stored values when editing. VerifyInputAndFillDataObject overwrites its fields
        /// just before saving, so btnOK_Click clones it first.
        /// </summary>
        protected AssemblyElement m_element;
        protected AssemblyDAO m_dao;
        protected AssemblyManager m_manager;
        /// <summary>
        /// Stays true unless the constructor gets an element ID other than -1. It decides the
        /// window title, whether the article can still be changed, which article list is bound, and
        /// whether -1 or the real ID goes to the serial number forms.
        /// </summary>
        bool m_isNew = true;
        /// <summary>
        /// Recomputed on every article selection and read by GetAmount: a positive value caps the
        /// amount and 0 rejects every amount. For a material article it is the stock at the
        /// document date plus, when editing, the line's own amount, e.g. 5 on stock and 2 already
        /// on the line gives 7.
        /// </summary>
        decimal m_amountLimit = -1; // -1 - limit nieustawiony
        /// <summary>
        /// True while code writes txtAmount itself, so that txtAmount_TextChanged still recomputes
        /// the value but does not push the amount back into uxDeliveries.
        /// </summary>
        bool m_blockReloading = false;
        /// <summary>
        /// Product lines get an editable price, no deliveries, and optional location and series
        /// fields. Material lines are checked against stock, reservations and deliveries.
        /// </summary>
        bool m_isProduct = false;
        /// <summary>
        /// Set only when the user picks "Dodaj mimo to" in the library shortage dialog. SaveElement
        /// then adds SaveLackingLibs to the save flags.
        /// </summary>
        bool m_addLackingLibrary = false;
        /// <summary>
        /// Filled from the IDs that m_manager.SaveElement returns. ElementID exposes the last one.
        /// </summary>
        private List<int> m_elementsIDs = new List<int>();

        #endregion

        #region constructor
        public frmAssemblyElementEdit(Assembly assembly, int elementID, bool isProduct)
        {
            m_isProduct = isProduct;
            m_assembly = assembly;
            m_dao = (AssemblyDAO)DocumentDAOFactory.CreateDAO(RRM.Kompletacja);
            m_manager = (AssemblyManager)DocumentManagerFactory.CreateManager(RRM.Kompletacja);

            DocType = RRM.Kompletacja;

            m_element = new AssemblyElement();
            m_element.ID = elementID;
            m_element.AssemblyID = assembly.AssemblyID;
            // An ID of -1 marks a new line. Any other ID loads the stored line and switches the
            // form to edit mode.
            if (elementID != -1)
            {
                FillElement();
                m_isNew = false;
            }
            // Set after FillElement, so from here on the line refers to the assembly object passed
            // in.
            m_element.Document = m_assembly;

            // Controls exist only after this call, so every step below that touches a control has
            // to come after it.
            InitializeComponent();
            T.Translate(this, toolTip1);

            lormenexArticles.HintTextBoxMode = HintTextBoxModes.ComboBox;

            if (m_isNew)
            {
                Text = T.R("Dodaj") + " " + Text;
            }
            else
            {
                Text = T.R("Edytuj") + " " + Text;
                // przy edycji nie mozna wybierac towaru
                txtBarcode.Enabled = false;
                lormenexArticles.Enabled = false;
                btnSelectArticle.Enabled = false;
            }

            // The location and series groups are shown only for product lines and only when their
            // settings are on. The lot number button also needs GenerateLotNumbers.
            grpLocation.Visible = m_isProduct && Ustawienia.WarehouseLocations;
            grpSeries.Visible = m_isProduct && Ustawienia.Serie;
            btnGenerateLotNr.Visible = m_isProduct && Ustawienia.Serie && Ustawienia.GenerateLotNumbers;

            // Configures the dedicated fields for the line table, the document type and the line
            // kind. This replaces the Unset kind left by the designer before any values are read
            // in Load.
            uxDedicatedFields.Table = "ElementRuchuMagazynowego";
            uxDedicatedFields.DocumentType = m_assembly.Type;
            uxDedicatedFields.IsProduct = m_isProduct ? Commons.Enums.Trilean.True : Commons.Enums.Trilean.False;
            
            // BindControls must run before FillControls. Setting lormenexArticles.SelectedID needs the
            // bound list, and its SelectedItemChanged loads price, barcode and deliveries.
            WidocznoscKontrolek.UstawDlaObiektu(this);
            BindControls();
            FillControls();
            // KursorWPoluKodu chooses whether typing starts in the barcode field or in the article
            // picker.
            if (Ustawienia.KursorWPoluKodu) this.ActiveControl = txtBarcode;
            else this.ActiveControl = lormenexArticles;
        }

        #endregion

        #region constructor auxiliaries
        /// <summary>
        /// Reads the dedicated column values stored for an existing line, filtered by its element
        /// ID. New lines have no row to read. Called from the Load handler.
        /// </summary>
        protected virtual void FillDedicatedFields()
        {
            if (!m_isNew)
                MyBinding.Read(this,"[IDElementuRuchuMagazynowego] = "+m_element.ID.ToString());
        }

        /// <summary>
        /// Virtual, so a derived form can load the line differently. Runs before
        /// InitializeComponent and needs only the DAO.
        /// </summary>
        protected virtual void FillElement()
        {
            m_dao.FillElement(m_element);
        }

        /// <summary>
        /// Copies m_element into the controls. The article is set first, so whatever its selection
        /// handler computes (amount 1 for products and services, price, limits) is then overwritten
        /// by the stored or default amount and the stored price.
        /// </summary>
        private void FillControls()
        {
            lormenexArticles.SelectedID = m_element.ArticleID;
            // The amount written here still recalculates the value in txtAmount_TextChanged, but
            // the flag stops it from re-querying the deliveries.
            m_blockReloading = true;
            if (m_isNew)
                txtAmount.Text = Ustawienia.DomyslnaIlosc.ToString(Fmt.FormatIlosci());
            else
                txtAmount.Text = m_element.Amount.ToString(Fmt.FormatIlosci());
            m_blockReloading = false;
            txtComment.Text = m_element.Comment;
            lblMeasure.Text = m_element.Measure;

            // Written last, so the stored price replaces any price that the article selection or
            // the amount change computed above.
            txtPrice.Value = m_element.Price;
            
            // A location of -1 means none. The picker is only set when warehouse locations are
            // enabled.
            if (Ustawienia.WarehouseLocations && m_element.Location != -1)
            {
                lormenexLocation.SelectedID = m_element.Location;
            }

            if (Ustawienia.Serie)
            {
                txtSeries.Text = m_element.Series;
                if (m_isNew)
                {
                    // A new line starts with today as its expiry date.
                    // lormenexArticles_SelectedItemChanged may replace it with the article's default.
                    m_element.ValidityDate = DateTime.Now;
                }
                // db.ERROR_DATE marks a line with no expiry date. The picker is cleared and the
                // checkbox unchecked, and through chkExpiryDate_CheckedChanged that also disables
                // the picker. A new line never gets here, because its date was set to now just
                // above.
                if (m_element.ValidityDate == db.ERROR_DATE)
                {
                    dtpExpiryDate.NullableValue = null;
                    chkExpiryDate.Checked = false;
                }
                else
                {
                    dtpExpiryDate.Value = m_element.ValidityDate;
                }
            }
        }

        private void BindControls()
        {
            if (m_isProduct)
            {
                lormenexArticles.BindFromFile("Towar.Products.sql", "IDTowaru","Nazwa",db.Par("@IDMagazynu", Magazyny.CurrentWarehouseID),
                    db.Par("@IncludeLibs", m_isNew));
                if (Ustawienia.WarehouseLocations)
                {
                    lormenexLocation.BindFromFile("WarehouseLocations.Select.sql", 
                        "IDWarehouseLocation", 
                        "Kod lokalizacji",
                        new SqlParameter("@IDMagazynu", Magazyny.CurrentWarehouseID),
                        new SqlParameter("@IsArchive", false));
                }
            }
            else
            {
                // Checked before m_isNew, so with AutoCreateItemsOnPZ on, adding and editing use
                // the same list.
                if (Ustawienia.AutoCreateItemsOnPZ)
                {
                    lormenexArticles.BindFromFile("Towar.LORMENEXArticlesAutoCreatedWZ.sql", "IDTowaru","Nazwa",new SqlParameter("@IDMagazynu", Magazyny.CurrentWarehouseID),
                        new SqlParameter("@Date", m_assembly.Date),
                        new SqlParameter("@Lang", T.Language));
                }
                else if(m_isNew)
                {
                    lormenexArticles.BindFromFile("Towar.LORMENEXComboBibliotekaKM.sql", "IDTowaru","Nazwa",
                        new SqlParameter("@IDMagazynu", Magazyny.CurrentWarehouseID),
                        new SqlParameter("@Date", m_assembly.Date),
                        new SqlParameter("@Lang", T.Language));
                }
                else
                {
                    lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchiveKM.sql", "IDTowaru","Nazwa", 
                        new SqlParameter("@Date", m_assembly.Date),
                        new SqlParameter("@IDMagazynu", Magazyny.CurrentWarehouseID));
                }
                // gdy zmieni sie ilosc, ktora sie chce kompletowac
                // lub gdy dostaniemy decyzje na dostawach co do ilosci

                uxDeliveries.AmountChanged += new EventHandler<EventArgs>(uxDeliveries_AmountChanged);
            }
        }

        /// <summary>
        /// Runs when the deliveries control settles on an amount. It copies that amount into
        /// txtAmount and sets the value to the deliveries price times the amount, e.g. 3 units at
        /// 12.50 gives 37.50. m_blockReloading keeps txtAmount_TextChanged from writing the amount
        /// back into uxDeliveries, and the finally block clears the flag even after an error.
        /// </summary>
        void uxDeliveries_AmountChanged(object sender, EventArgs e)
        {
            try
            {
                // Guard only: BindControls subscribes this handler just for material lines.
                if (m_isProduct)
                {
                    return;
                }

                m_blockReloading = true;
                decimal a = uxDeliveries.Amount;
                txtAmount.Value = a;
                txtValue.Value = uxDeliveries.Price * a;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Błąd w uxDeliveries_AmountChanged: " + ex);
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
            finally
            {
                m_blockReloading = false;
            }

        }
        #endregion

        #region event handlers
        /// <summary>
        /// Opens the search form. Product lines are limited to products, and material lines to
        /// items on stock at the document date.
        /// </summary>
        private void btnSelectArticle_Click(object sender, EventArgs e)
        {
            frmSearch frm = new frmSearch(MdiParent as frmMain, SearchFormSelectModes.Items);
            frm.OnlyProducts = m_isProduct;
            if (!m_isProduct)
            {
                frm.OnlyItemsOnStock = true;
                frm.OnlyItemsOnStockDate = m_assembly.Date;
            }
            if (frm.ShowDialog() == DialogResult.OK)
            {
                lormenexArticles.SelectedID = frm.SelectedElement;
                // If the chosen ID is still int.MinValue after assignment, it is not in the bound
                // list. When the article belongs to another warehouse, the user may copy its card
                // into the current warehouse, and the copy is selected. If the user declines,
                // nothing is selected.
                if (lormenexArticles.SelectedID == int.MinValue)
                {
                    int articleWarehouseID = ArticlesDAO.Instance.GetArticleWarehouseID(frm.SelectedElement);
                    if (articleWarehouseID != Magazyny.CurrentWarehouseID)
                    {
                        if (MsgBox.ShowQuestion("Podany towar nie istnieje jeszcze w tym magazynie. Czy chcesz skopiować kartotekę towaru?") == DialogResult.Yes)
                        {
                            int newArticleId = ArticlesDAO.Instance.CreateCopyInWarehouse(frm.SelectedElement,
                                Magazyny.CurrentWarehouseID);
                            lormenexArticles.SelectedID = newArticleId;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the field is disabled (edit mode) or empty. A lookup result of 0 means
        /// no article has this code. With AutoConfirmQuantity on, a found article is saved at once
        /// with the current amount through btnOK_Click.
        /// </summary>
        private void txtBarcode_Leave(object sender, EventArgs e)
        {
            if (!txtBarcode.Enabled ||
                string.IsNullOrEmpty(txtBarcode.Text))
            {
                return;
            }

            int id = ArticlesDAO.Instance.FindByBarcode(txtBarcode.Text);
            if (id != 0)
            {
                lormenexArticles.SelectedID = id;
                if (Ustawienia.AutoConfirmQuantity)
                {
                    btnOK_Click(this, new EventArgs());
                }
            }
            else
            {
                MsgBox.ShowInfo("Brak towaru o kodzie @1", txtBarcode.Text);
            }
        }

        /// <summary>
        /// Enter moves focus to the amount, and leaving the barcode field runs the lookup in
        /// txtBarcode_Leave.
        /// </summary>
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                txtAmount.Focus();
            }
        }

        /// <summary>
        /// Enter in the amount field saves the line through the same path as the OK button.
        /// </summary>
        private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnOK_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Recomputes the line value whenever the amount text changes. Services and products use
        /// price times amount, e.g. 4.00 × 2.5 = 10.00. Material articles use the deliveries price,
        /// and libraries use LibraryDAO. An invalid amount, for which GetAmount returns -1 and
        /// shows the error, sets the value to 0.
        /// </summary>
        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
            int artId = lormenexArticles.SelectedID;
            if (artId == int.MinValue)
                return;

            decimal amount = GetAmount();
            if (amount >= 0)
            {
                // zaktualizuj wartość wiersza
                if (ArticlesDAO.Instance.IsService(artId) || m_isProduct)
                {
                    // On a material line a service keeps the price the user typed, because
                    // RecalculateProductPrice returns at once unless the line is a product.
                    RecalculateProductPrice();
                    txtValue.Value = txtPrice.DecValue * amount;
                }
                else
                {
                    // Skipped while the amount is being written from uxDeliveries or FillControls,
                    // so the deliveries are not queried again for an amount they supplied
                    // themselves.
                    if (!m_blockReloading)
                    {
                        // znajdz dostawy
                        uxDeliveries.Amount = amount;
                    }
                    if (artId < 0) // biblioteka
                    {
                        txtValue.Value = LibraryDAO.Instance.GetValue(-artId, amount);
                    }
                    else
                    {
                        txtValue.Value = uxDeliveries.Price * amount;
                    }
                }
            }
            else
            {
                txtValue.Value = 0;
            }
        }

        /// <summary>
        /// The value is updated only for an amount above zero. With an invalid amount the last
        /// value stays.
        /// </summary>
        private void txtPrice_TextChanged(object sender, EventArgs e)
        {
            if (lormenexArticles.SelectedID == int.MinValue)
                return;

            decimal amount = GetAmount();
            if (amount > 0)
                txtValue.Value = txtPrice.DecValue * amount;
        }

        /// <summary>
        /// Save path in order: return silently when no article is chosen, clone the stored line,
        /// verify deliveries for material lines, validate and fill m_element, collect serial
        /// numbers, save, offer to update issue prices, fire the line-saved event, close. Each
        /// exception type is reported differently, and the form stays open in every catch.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                int articleID = lormenexArticles.SelectedID;
                if (articleID == int.MinValue)
                    return;

                AssemblyElement oldElement = null;
                // The clone keeps the stored values before VerifyInputAndFillDataObject overwrites
                // them. It is used for the price comparison below and passed to DocumentLineSaved,
                // and it is null for a new line.
                if (!m_isNew)
                    oldElement = (AssemblyElement) m_element.Clone();

                // weryfikacja dokumentow
                if (!m_isProduct)
                {
                    m_dao.VerifyDeliveries(m_element.Document.Type, articleID, m_element.ID, m_assembly.Date, uxDeliveries.Deliveries);
                }

                if (VerifyInputAndFillDataObject())
                {
                    SerialNumbersInfo snInfo = null;
                    if (AllowSerialNumbers(articleID)) // w przypadku biblioteki podejmij decyzje, czy dalej proponowac sn forme
                    {
                        snInfo = GetSerialNumbers(articleID, txtAmount.DecValue);
                    }
                    SaveElement(snInfo);

                    // zapisz aktualizację cen zakupu na powiązanych wydaniach
                    if (!m_isNew && m_isProduct && oldElement != null && oldElement.Price != m_element.Price)
                    {
                        if (m_dao.ExistEmissionsToBeUpdated(m_element.ID))
                        {
                            if (
                                MsgBox.ShowQuestion("Czy zaktualizować cenę zakupu na powiązanych dokumentach wydań?") ==
                                DialogResult.Yes)
                            {
                                try
                                {
                                    m_dao.UpdatePriceForIssues(m_element.ID);
                                }
                                catch (Exception ex)
                                {
                                    MsgBox.ShowError(ex, "Nie udało się zaktualizować cen zakupu: @1", ex.Message);
                                }
                            }
                        }
                    }

                    DocumentEventManager.Instance.DocumentLineSaved(m_assembly.ID, m_assembly.Type, oldElement, m_element, articleID);

                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (LMReservationsException ex)
            {
                // Reservations block the save: the warning shows the item name, the reserved
                // quantity at the document date and the item's unit.
                Trace.TraceWarning("Wyjątek LMReservationsException podczas zapisywania elementu kompletacji. DB.LastError: [" + db.LastError + "] EX: " + ex.Message);
                // bind reservation exception
                MsgBox.ShowWarning("Nie udało się zapisać elementu ze względu na istniejące rezerwacje towaru @1 na @2 @3.", ex.ItemName, ArticlesHelper.Instance.CalculateReservation(ex.ItemID, m_assembly.Date).ToString(Fmt.FormatIlosci()),
                    ArticlesDAO.Instance.GetArticleUnit(ex.ItemID));
            }
            catch (LMBindingException ex)
            {
                // A binding error marks the offending control with the error icon instead of
                // showing a message box.
                if (ex.Control != null)
                    errorProvider.SetError(ex.Control, ex.Message);
            }
            catch (CancelException)
            {
            }
            catch (Exception ex)
            {
                Trace.TraceError("Wyjątek podczas zapisywania elementu kompletacji. DB.LastError: [" + db.LastError + "] EX: " + ex);
                MsgBox.ShowError(ex, "Nie udało się zapisać elementu kompletacji: @1. Komunikat z bazy danych: @2", ex.Message, db.LastError);
            }
        }

        /// <summary>
        /// False when serial numbers are off. For a library, true if any of its items allows
        /// serials. For an article, the article's own setting decides.
        /// </summary>
        private bool AllowSerialNumbers(int itemID)
        {
            if (!Ustawienia.NumerySeryjne)
                return false;

            if (itemID < 0) // biblioteka
                return LibraryDAO.Instance.ContainsItemsThatAllowSN(-itemID);

            return SerialNumbersDAO.Instance.AllowSerials(itemID);
        }

        /// <summary>
        /// Builds the serial number choices for SaveElement and relies on m_element.ArticleID
        /// already being set by VerifyInputAndFillDataObject. A product line with serials and a
        /// whole amount opens the receiving dialog. Everything else opens the issuing dialog over
        /// the line's deliveries. A CancelException from either dialog aborts the save, and a null
        /// result means the line is saved without serial numbers.
        /// </summary>
        protected virtual SerialNumbersInfo GetSerialNumbers(int itemID, decimal amount)
        {
            SerialNumbersInfo snInfo = new SerialNumbersInfo();
            
            List<Delivery> deliveries = null;
            // obsluga numerow seryjnych
            if (Ustawienia.NumerySeryjne)
            {
                // The amount must be whole, e.g. 3.0 passes and 2.5 falls to the delivery branch,
                // so the (int) casts below lose nothing.
                if (m_isProduct && SerialNumbersDAO.Instance.AllowSerials(m_element.ArticleID) && amount == Math.Floor(amount))
                {
                    // produkt kompletacji
                    frmSerialNumbersPZ frmSN;
                    if (itemID < 0)
                    {
                        int libId = -itemID;
                        // Maps each library component that is a product and requires serials to
                        // its amount in the library. Only these components are asked for serial
                        // numbers.
                        Dictionary<int, decimal> map = new Dictionary<int, decimal>();
                        foreach (LibraryElement lel in LibraryDAO.Instance.GetLibraryElements(libId))
                        {
                            if (ArticlesDAO.Instance.IsProduct(lel.ArticleID) && SerialNumbersDAO.Instance.RequireSerials(lel.ArticleID))
                            {
                                map.Add(lel.ArticleID, lel.Amount);
                            }
                        }
                        // jeśli nie ma po nich SN, to znaczy, że skomponowany był bez ich użycia - brak nr. seryjnych
                        if (map.Count == 0)
                            return null;
                        // A new line passes -1 as its element ID.
                        frmSN = new frmSerialNumbersPZ(m_assembly.Type, m_assembly.Date, m_isNew? -1 : m_element.ID, libId, map, (int)amount);
                    }
                    else
                    {
                        frmSN = new frmSerialNumbersPZ(m_assembly.Type, m_assembly.Date, m_isNew ? -1 : m_element.ID, m_element.ArticleID, (int)amount);
                    }
                    if (frmSN.ShowDialog() == DialogResult.Cancel)
                    {
                        throw new CancelException();
                    }
                    snInfo.MapItemsToSn = frmSN.SerialNumbers;
                }
                else
                {
                    if (m_element.ArticleID > 0 && SerialNumbersDAO.Instance.AllowSerials(m_element.ArticleID))
                    {
                        // towar
                        deliveries = uxDeliveries.Deliveries;
                    }
                    else if (m_element.ArticleID < 0)
                    {
                        // biblioteka
                        deliveries = DeliveryUtils.FromLibrary(-m_element.ArticleID, amount, m_assembly.Date);
                    }
                    if (deliveries != null && deliveries.Count > 0)
                    {
                        List<Delivery> deliveriesForSn = deliveries;
                        // Starts as the whole part of the amount, e.g. 3.7 gives 3. For a library,
                        // SubsetWithSNSupport replaces both the delivery list and this count
                        // through the out argument.
                        int arg = (int)amount;
                        if (m_element.ArticleID < 0) // biblioteka
                            deliveriesForSn = DeliveryUtils.SubsetWithSNSupport(deliveriesForSn, out arg);

                        frmSerialNumbersWZ frmSN = new frmSerialNumbersWZ(deliveriesForSn, m_isNew ? -1 : m_element.ID, m_element.ArticleID, m_assembly.Date);
                        frmSN.AllowLooseMode = m_element.ArticleID > 0; // dla biblioteki nie ma mozliwosci podejrzenia towaru wchodzacego w jej sklad i numeru seryjnego
                        frmSN.Amount = arg;
                        // The dialog may be skipped, but its SerialNumbers are read either way.
                        if (frmSN.NeedToShowDialog())
                        {
                            if (frmSN.ShowDialog() == DialogResult.Cancel)
                            {
                                throw new CancelException();
                            }
                        }
                        snInfo.MapItemsToSn = frmSN.SerialNumbers;
                        if (frmSN.LooseMode)
                        {
                            snInfo.MapItemsToDeliveries = frmSN.MapItemsToDeliveries;
                            // tryb luźny - przekaż te dostawy jako właściwe dostawy
                            snInfo.LooseMode = true;
                        }
                    }
                }
            }
            return snInfo;
        }

        /// <summary>
        /// Verifies every chosen serial number against stock before saving. Product serials must
        /// not be on stock yet, and material serials must be. Deliveries come from the serial
        /// dialog's mapping in loose mode and from uxDeliveries otherwise. One save can yield
        /// several line IDs, and the dedicated field values are written under each of them.
        /// </summary>
        protected virtual void SaveElement(SerialNumbersInfo snInfo)
        {
            SerialNumberStockRelation relationToStock = m_isProduct ? SerialNumberStockRelation.NotPresent : SerialNumberStockRelation.Present;

            // weryfikacja numerów seryjnych
            if (snInfo != null)
            {
                // snInfo is null when serials were not asked for or a library had no components
                // needing them, and then nothing is verified.
                foreach (int itemID in snInfo.MapItemsToSn.Keys)
                {
                    SerialNumbersDAO.Instance.VerifySerialNumbersPresence(
                        m_element.ID,
                        itemID,
                        snInfo.MapItemsToSn[itemID],
                        relationToStock,
                        Magazyny.CurrentWarehouseID,
                        m_assembly.Date);
                }
            }

            AssemblyDAO.SaveAssemblyElementFlags flags = AssemblyDAO.SaveAssemblyElementFlags.None;
            if(m_addLackingLibrary)
                flags |= AssemblyDAO.SaveAssemblyElementFlags.SaveLackingLibs;

            ElementsIDs = m_manager.SaveElement(m_element,
                (snInfo != null && snInfo.LooseMode) ? snInfo.MapItemsToDeliveries[m_element.ArticleID] : uxDeliveries.DeliveriesMap, 
                m_isProduct,
                snInfo != null? snInfo.MapItemsToSn : null, // nie trzeba filtrować po tym czy SN dla towaru są właczone
                flags
            );

            foreach (int i in ElementsIDs)
            {
                Logika.Binding.MyBinding.Save(this, "IDElementuRuchuMagazynowego", i);
            }
        }

        /// <summary>
        /// Resets the form for a newly chosen article. It clears the limit and locks the price, and
        /// with no selection it empties the deliveries and stops. Then it branches on services and
        /// products, libraries and stock articles.
        /// </summary>
        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            txtPrice.ReadOnly = true;

            int artId = lormenexArticles.SelectedID;
            bool isService = ArticlesDAO.Instance.IsService(artId);
            if (artId == int.MinValue)
            {
                m_amountLimit = -1;
                uxDeliveries.Clear();
                return;
            }

            m_amountLimit = -1;

            if (isService || m_isProduct)
            {
                // Products and services start at amount 1 with an editable price. Setting the
                // amount raises txtAmount_TextChanged, which recomputes the value.
                txtAmount.Value = 1;
                txtPrice.ReadOnly = false;
                txtPrice.BackColor = SystemColors.Window;
                uxDeliveries.Visible = false;
                uxDeliveries.Clear();
            }

            decimal amount = GetAmount();

            // biblioteka
            if (artId < 0)
            {
                uxDeliveries.Visible = false;
                uxDeliveries.Clear();
                txtBarcode.Text = LibraryDAO.Instance.GetBarcode(-artId);
                if (!m_isProduct)
                {
                    // Material libraries are capped at the amount available at the document date.
                    // Product libraries have no cap.
                    m_amountLimit = LibraryDAO.Instance.GetAvailableAmount(-artId, m_assembly.Date);
                }
                else
                {
                    m_amountLimit = -1;
                }
            }
            else if (artId > 0 && !isService)
            {
                txtBarcode.Text = ArticlesDAO.Instance.GetBarcode(artId);
                lblMeasure.Text = ArticlesDAO.Instance.GetMeasure(artId);
                if (m_isProduct)
                {
                    if (Ustawienia.Serie)
                    {
                        int daysToAdd = ArticlesDAO.Instance.GetDefaultExpireDays(artId);
                        // Expiry defaults to today plus the article's default days, e.g. 30 gives
                        // today + 30, held below the picker's MaxDate by AddDaysSafe. Zero or
                        // fewer days gives today.
                        dtpExpiryDate.Value = daysToAdd > 0 ? DateUtils.AddDaysSafe(DateTime.Now, daysToAdd, dtpExpiryDate.MaxDate) : DateTime.Now;
                    }
                    RecalculateProductPrice();
                    // produkt - koszt wytworzenia
                }
                else
                {
                    // element ruchu - towar
                    txtPrice.Value = ArticlesHelper.Instance.GetAverageFiloLifoPrice(artId, m_assembly.Date, amount);

                    // czy przekracza stan
                    m_amountLimit = ArticlesHelper.Instance.OnStock(artId, m_assembly.Date);
                    // When editing, the line's own amount is added back, because it is already
                    // taken from stock.
                    if (!m_isNew)
                        m_amountLimit += m_element.Amount;

                    uxDeliveries.Visible = true;
                    uxDeliveries.Bind("Raporty.DeliveriesForAssembly.sql", artId, m_assembly.Date, m_element.ID, m_assembly.ID);
                    // Only a new line gets its deliveries prefilled with the amount. An edited
                    // line keeps the deliveries bound to it.
                    if (amount > 0 && m_isNew)
                        uxDeliveries.Amount = amount;
                }
            }
        }

        /// <summary>
        /// Product lines only. When SetProductPriceBasedOnMaterialPrice is on and the DAO returns a
        /// material price other than -1, that price is used. Otherwise the unit price is the
        /// default product value divided by the amount, e.g. 120 / 4 = 30, and a zero amount or a
        /// sum of 0 or less gives 0.
        /// </summary>
        private void RecalculateProductPrice()
        {
            if (!m_isProduct)
                return;

            decimal price = m_dao.GetMaterialPrice(m_assembly.ID, lormenexArticles.SelectedID);
            if (price != -1 && Ustawienia.SetProductPriceBasedOnMaterialPrice)
            {
                txtPrice.Value = price;
            }
            else
            {
                decimal sum = m_manager.DefaultValueForProduct(m_assembly, m_element.ID);
                if (txtAmount.DecValue == 0 || sum <= 0)
                    txtPrice.Value = 0;
                else
                    txtPrice.Value = sum / txtAmount.DecValue;
            }
        }

        // -1 jeżeli jest zła wartość
        private decimal GetAmount()
        {
            // The old error is cleared first so it disappears once the amount becomes valid. Every
            // failed check below sets a new message and returns -1.
            errorP.SetError(txtAmount, "");
            if (txtAmount.ReadOnly) // do odczytu w edycji
                return decimal.Parse(txtAmount.Text);

            decimal amount;
            if (!decimal.TryParse(txtAmount.Text, out amount) || amount <= 0m)
            {
                errorP.SetError(txtAmount, T.R("Ilość powinna być liczbą dodatnią"));
                return decimal.MinusOne;
            }
            else if (m_amountLimit > 0 && amount > m_amountLimit)
            {
                errorP.SetError(txtAmount, T.R("Maksymalna ilość to:") + " " + m_amountLimit.ToString(Fmt.FormatIlosci()));
                return decimal.MinusOne;
            }
            else if (m_amountLimit == 0)
            {
                errorP.SetError(txtAmount, T.R("Brak wystarczającej ilości towaru na stanie"));
                return decimal.MinusOne;
            }

            int artId = lormenexArticles.SelectedID;
            // weryfikacj rezerwacja
            if (!m_isProduct && ModuleManager.IsReservationsActive() && m_amountLimit >= 0 && artId != int.MinValue)
            {
                decimal toReserve = 0;
                if (artId > 0)
                {
                    toReserve = ArticlesHelper.Instance.CalculateReservation(artId, m_assembly.Date);
                }
                else if (artId < 0)
                {
                    toReserve = LibraryDAO.Instance.GetReservedAmount(-artId, m_assembly.Date);
                }
                if (m_amountLimit - toReserve < txtAmount.DecValue)
                {
                    string msg = Str.FormatMessage(T.R("Nie możesz wydać takiej ilości, ze względu istniejące rezerwacje na @1 @2"), Fmt.Qty(toReserve), lblMeasure.Text);
                    errorP.SetError(txtAmount, msg);
                    return decimal.MinusOne;
                }
            }
            // A product line cannot drop below what was already issued from it: with 3 issued, an
            // amount of 2 is rejected.
            if (m_isProduct && m_element.Emitted > amount)
            {
                errorP.SetError(txtAmount, T.R("Nie możesz zmniejszyć ilości, ponieważ rozchodowano z tej pozycji") + " " + m_element.Emitted.ToString() + " " 
                    + ArticlesDAO.Instance.GetArticleUnit(m_element.ArticleID));
                return decimal.MinusOne;
            }

            // With LimitMaterialQty on, material articles (not libraries, not services) are capped
            // by the quantity that the manager derives from the assembly's library declarations.
            if (Ustawienia.LimitMaterialQty && artId > 0 && !m_isProduct && !ArticlesDAO.Instance.IsService(artId))
            {
                decimal maxAmount = m_manager.GetMaterialQtyLimit(m_assembly, artId, m_element.ID);
                if (maxAmount < txtAmount.DecValue)
                {
                    errorP.SetError(txtAmount, Str.FormatMessage(T.R("Przekroczono ilość wynikającą z deklaracji w bibliotekach surowców: @1"), Fmt.Qty(maxAmount)));
                    return decimal.MinusOne;
                }
            }

            return amount;
        }

        /// <summary>
        /// Returns false and leaves the form open on the first failed check. Only after every check
        /// passes does it copy the amount, comment, article, price and, for product lines, the
        /// series, expiry and location into m_element.
        /// </summary>
        private bool VerifyInputAndFillDataObject()
        {
            errorP.SetError(txtAmount, "");
            errorP.SetError(lormenexArticles, "");

            int artId = lormenexArticles.SelectedID;
            if (artId == int.MinValue)
            {
                errorP.SetError(lormenexArticles, T.R("Wybierz towar"));
                return false;
            }

            decimal amount = GetAmount();

            // The base form's quantity check runs after GetAmount, so the error icon set by
            // GetAmount stays in place.
            if (!ValidateQuantity(artId, txtAmount))
                return false;

            // limity bibliotek na stanie
            if (artId < 0 && amount == decimal.MinusOne && artId < 0 && m_amountLimit >= 0 && m_amountLimit < txtAmount.DecValue)
            {
                MsgBoxDgc dgc = new MsgBoxDgc(MsgBoxDgcTypes.Warning, T.R("Brak wystarczającej ilości surowców."), T.R("Pytanie"),
                    "ElementBiblioteki.LibStockExceededReport.sql", "IDTowaru",
                    new SqlParameter("@Date", m_assembly.Date), new SqlParameter("@LibID", -artId), new SqlParameter("@ElementAmount", txtAmount.DecValue));
                if (Ustawienia.AllowAddLackingLibrariesOnAssembly && !m_isProduct && !LibraryDAO.Instance.ContainsItemsThatRequireSN(-artId))
                {
                    dgc.AddCustomButton(T.R("Dodaj mimo to"), 1);
                }
                dgc.ShowDialog(this);
                if (dgc.Result == 1) // użytkownik zgodził się z ryzykiem
                {
                    m_addLackingLibrary = true;
                    amount = txtAmount.DecValue;
                }
                else
                {
                    return false;
                }
            }
            if (amount == decimal.MinusOne)
                return false;

            // Deliveries are shown only for material articles, and the amount cannot exceed what
            // they can supply.
            if (uxDeliveries.Visible && amount > uxDeliveries.MaxAmount)
            {
                errorP.SetError(txtAmount, T.R("Maksymalna ilość to:") + " " + uxDeliveries.MaxAmount.ToString(Fmt.FormatIlosci()));
                return false;
            }

            // Material lines store the suggested purchase price at the document date. Services and
            // products replace it with the typed price, which must parse and be 0 or more.
            decimal price = ArticlesHelper.Instance.GetArticlePrice(artId, PriceTypes.SuggestedPurchasePrice, m_assembly.Date);
            if(ArticlesDAO.Instance.IsService(artId) || m_isProduct)
            {
                if (!decimal.TryParse(txtPrice.Text, out price) || price < 0m)
                {
                    errorP.SetError(txtPrice, T.R("Cena powinna być liczbą dodatnią"));
                    return false;
                }
            }

            // weryfikacja NS - brak UŁAMKÓW - obsługiwane, gdy taka biblioteka jest dodawana na produkcję komplet. SN
            if (Ustawienia.NumerySeryjne && SerialNumbersDAO.Instance.RequireSerials(artId))
            {
                // Articles that require serial numbers need whole amounts, e.g. 2.5 is rejected.
                if(amount != Math.Floor(amount))
                {
                    errorP.SetError(txtAmount, T.R("Ze względu na obsługę numerów seryjnych, ilość nie może być liczbą ułamkową."));
                    return false;
                }
            }

            // data obiektu
            m_element.Amount = amount;
            m_element.Comment = txtComment.Text;
            m_element.ArticleID = artId;
            m_element.Price = price;
            if(Ustawienia.Serie && m_isProduct)
            {
                // An unchecked expiry date is stored as db.ERROR_DATE, the same marker
                // FillControls turns back into an unchecked box.
                if (dtpExpiryDate.NullableValue == null)
                    m_element.ValidityDate = db.ERROR_DATE;
                else
                    m_element.ValidityDate = dtpExpiryDate.Value;
                m_element.Series = txtSeries.Text;
            }
            if (Ustawienia.WarehouseLocations && m_isProduct)
            {
                int selectedID = lormenexLocation.SelectedID;
                // No selection is stored as -1, the marker FillControls tests for.
                if (selectedID == int.MinValue)
                {
                    m_element.Location = -1;
                }
                else
                {
                    m_element.Location = selectedID;
                }
            }


            return true;
        }
        /// <summary>
        /// Checking the box copies the shown date into NullableValue, and unchecking clears it.
        /// VerifyInputAndFillDataObject reads NullableValue to decide whether a date is stored.
        /// </summary>
        private void chkExpiryDate_CheckedChanged(object sender, EventArgs e)
        {
            dtpExpiryDate.Enabled = chkExpiryDate.Checked;
            if (chkExpiryDate.Checked)
            {
                dtpExpiryDate.NullableValue = dtpExpiryDate.Value;
            }
            else
            {
                dtpExpiryDate.NullableValue = null;
            }
        }

        /// <summary>
        /// Opens the add-location dialog, and on OK selects the new location.
        /// </summary>
        private void btnAddLocation_Click(object sender, EventArgs e)
        {
            magazyn.Locations.frmWarehouseLocationsAdd frm = new magazyn.Locations.frmWarehouseLocationsAdd();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                lormenexLocation.SelectedID = frm.m_IDWarehouseLocation;
            }
        }

        private void btnDeliveriesSettings_Click(object sender, EventArgs e)
        {
            try
            {
                uxDeliveries.ConfigureGrid();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Existing lines read their dedicated field values here, after the constructor has
        /// configured the control.
        /// </summary>
        private void frmAssemblyElementEdit_Load(object sender, EventArgs e)
        {
            if (!m_isNew)
                FillDedicatedFields();
        }

        /// <summary>
        /// Carries the serial number choices from GetSerialNumbers to SaveElement.
        /// </summary>
        protected class SerialNumbersInfo
        {
            // jeżeli nie wszystkie towary prezentowane na liście numerów seryjnych, to w aparacie kompletacji pojawi się pytanie, czy dodać mimo to, 
            // pozostałe towary zostamają dobrane
            // jeżeli odpowiedź będzie twierdząca to będą dodane bez numerów seryjnych w przypadku produkcji, korzystającej z bibliotek - zostanie pokazany stosowny komunikat
            // tryb luźny odnosi się do towarów kompletowanych, korzystających z bibliotek
            // identyfikatory towarów: [towar, [sn]] <= mapy 1:1
            internal Dictionary<int, List<string>> MapItemsToSn;
            // tryb luźny
            internal bool LooseMode;
            // [biblioteka.towar, [dostawa, ilość]]
            internal Dictionary<int, Dictionary<int, decimal>> MapItemsToDeliveries;
        }

        /// <summary>
        /// Sets the print flag and then saves through OK. With nothing selected it presses Cancel
        /// instead, and the flag stays set.
        /// </summary>
        private void btnSaveAndPrint_Click(object sender, EventArgs e)
        {
            SaveAndPrintClicked = true;
            if (lormenexArticles.SelectedID == int.MinValue)
            {
                btnCancel.PerformClick();
            }
            else
            {
                btnOK.PerformClick();
            }
        }

        private void btnSaveAndPrintLabels_Click(object sender, EventArgs e)
        {
            // Same as btnSaveAndPrint_Click, except that it sets the label printing flag.
            SaveAndPrintLablesClicked = true;
            if (lormenexArticles.SelectedID == int.MinValue)
            {
                btnCancel.PerformClick();
            }
            else
            {
                btnOK.PerformClick();
            }
        }

        public List<int> ElementsIDs
        {
            get { return m_elementsIDs; }
            set { m_elementsIDs = value; }
        }

        /// <summary>
        /// The last ID returned by the most recent save, or 0 before any save.
        /// </summary>
        public int ElementID
        {
            get
            {
                if (ElementsIDs.Count > 0)
                    return ElementsIDs[ElementsIDs.Count - 1];
                return 0;
            }
        }

        private bool IsAssemblyLinesProduct
        {
            get
            {
                if (m_assembly == null)
                    return false;
                // True only for a product line of a two-step assembly that is not yet finished.
                return m_assembly.IsTwoStepAssembly && !m_assembly.IsFinished && m_isProduct;
            }
        }

        private void btnGenerateLotNr_Click(object sender, EventArgs e)
        {
            // Builds a lot number from the assembly ID and document type, replacing any text
            // already in the series field.
            LotNrGenerator generator = new LotNrGenerator(this.m_assembly.ID, this.m_documentType);
            txtSeries.Text = generator.Generate();
        }

        /// <summary>
        /// Hands this form's tooltip component to the base form.
        /// </summary>
        protected override ToolTip ToolTipCtrl
        {
            get { return toolTip1; }
        }
    }
}
