/*
 * Edits one line of a rental document. On load it binds the VAT, rent-unit and article lists, then
 * either fills the fields from the stored element or preselects the default rent unit for a new
 * one. Picking an article copies its rent prices, deposits, VAT rate and unit into the fields.
 * Leaving a net or gross field, or changing the VAT rate, recomputes the paired value. The shared
 * m_recalculating flag mutes these handlers while code fills fields itself, and OK validates,
 * collects serial numbers when required and saves through the rental DAO.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.SerialNumbers;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;

namespace magazyn.Forms.Documents.RentalDocuments
{
    /// <summary>
    /// Edycja pozycji wypożyczenia: towar, ilość, cena za jednostkę rozliczeniową, stawka VAT,
    /// jednostka rozliczeniowa, kaucja i uwagi. Towar z numerami seryjnymi wymaga ich wyboru.
    /// elementID 0 lub -1 dodaje pozycję; po OK ElementID wskazuje zapisaną pozycję.
    /// </summary>
    public partial class frmRentalElementEdit : frmDocumentElementEdit
    {
        /// <summary>
        /// m_document supplies the date handed to the serial-number dialog; m_dao is cast to
        /// RentalDocDAO, so a document type that maps to another DAO throws InvalidCastException
        /// here.
        /// </summary>
        private readonly RentalDocument m_document;
        private readonly RentalDocDAO m_dao;
        /// <summary>
        /// True while code writes field values itself, so the article and recalculation handlers
        /// return early instead of overwriting those values.
        /// </summary>
        private bool m_recalculating;

        public frmRentalElementEdit(RentalDocument document, int elementID)
        {
            InitializeComponent();
            m_document = document;
            m_documentID = document.ID;
            m_documentType = document.Type;
            m_elementID = elementID;
            m_dao = (RentalDocDAO)DocumentDAOFactory.CreateDAO(document.Type);
        }

        /// <summary>
        /// Any ID of zero or below counts as a new element, covering both 0 and -1.
        /// </summary>
        private bool IsNew
        {
            get { return m_elementID <= 0; }
        }

        private void frmRentalElementEdit_Load(object sender, EventArgs e)
        {
            if (IsPermissionsDesignMode)
                return;
            try
            {
                T.Translate(this);
                Text = IsNew ? T.R("Nowa pozycja") : T.R("Edycja pozycji");
                db.BindCombo(cmbVat, "VatRates.Select.sql", "IDVatRate", "Name");
                db.BindCombo(cmbRentUnit, "RentalDocuments.SelectUnits.sql", "IDRentalUnit", "Name");
                lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

                // The combos and article list are bound first so that the SelectedValue and
                // SelectedID set below can match existing entries; the article is then locked,
                // since only its terms may change.
                if (!IsNew)
                {
                    RentalDocumentElement el = (RentalDocumentElement)m_dao.CreateDocumentElement();
                    el.ID = m_elementID;
                    m_dao.FillElement(el);
                    // Held during filling so that setting cmbVat does not recompute one stored
                    // price from the other.
                    m_recalculating = true;
                    lormenexArticles.SelectedID = el.ArticleID;
                    lormenexArticles.Enabled = false;
                    txtAmount.Value = el.Amount;
                    txtPriceNet.Value = el.RentPriceNet;
                    txtPriceGross.Value = el.RentPriceGross;
                    txtDepositNet.Value = el.DepositNet;
                    txtDepositGross.Value = el.DepositGross;
                    // -1 means no stored value; the combo is then left as binding set it.
                    if (el.VatRateID != -1)
                        cmbVat.SelectedValue = el.VatRateID;
                    if (el.RentUnit != -1)
                        cmbRentUnit.SelectedValue = el.RentUnit;
                    txtRemarks.Text = el.Comment;
                    m_recalculating = false;
                }
                else
                {
                    // For a new element only the rent unit is preset; a result of -1 leaves the
                    // combo untouched.
                    int defUnit = db.SqlInt("RentalUnits.DefaultUnit.sql");
                    if (defUnit != -1)
                        cmbRentUnit.SelectedValue = defUnit;
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// Po wyborze towaru podpowiada jego warunki wypożyczenia z kartoteki.
        /// </summary>
        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            // int.MinValue means no article is selected.
            if (m_recalculating || lormenexArticles.SelectedID == int.MinValue)
                return;
            Article article = ArticlesDAO.Instance.GetArticle(lormenexArticles.SelectedID);
            if (article == null)
                return;
            m_recalculating = true;
            try
            {
                // The VAT rate comes from a separate query on dbo.Towar; -1 keeps the current
                // rate. Because the flag is set, changing cmbVat here recomputes nothing, so net
                // and gross are taken from the article as stored.
                int vatID = db.SqlIntQ("SELECT IDVatRate FROM dbo.Towar WHERE IDTowaru = @ID", new SqlParameter("@ID", article.ID));
                if (vatID != -1)
                    cmbVat.SelectedValue = vatID;
                txtPriceNet.Value = article.RentPriceNet;
                txtPriceGross.Value = article.RentPriceGross;
                txtDepositNet.Value = article.RentDepositNet;
                txtDepositGross.Value = article.RentDepositGross;
                if (article.RentUnitID != -1)
                    cmbRentUnit.SelectedValue = article.RentUnitID;
            }
            finally
            {
                // Cleared in finally so a failing query does not leave later edits without
                // recalculation.
                m_recalculating = false;
            }
        }

        /// <summary>
        /// Validated fires when focus leaves the field, so the paired value updates once per edit,
        /// not per keystroke; net feeds gross and gross feeds net.
        /// </summary>
        private void txtPriceNet_Validated(object sender, EventArgs e)
        {
            Recalculate(txtPriceNet, txtPriceGross, true);
        }

        private void txtPriceGross_Validated(object sender, EventArgs e)
        {
            Recalculate(txtPriceGross, txtPriceNet, false);
        }

        private void txtDepositNet_Validated(object sender, EventArgs e)
        {
            Recalculate(txtDepositNet, txtDepositGross, true);
        }

        private void txtDepositGross_Validated(object sender, EventArgs e)
        {
            Recalculate(txtDepositGross, txtDepositNet, false);
        }

        private void cmbVat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The side matching Ustawienia.PricesMode stays fixed for both price and deposit; e.g.
            // in Netto mode with net price 100, a new rate recomputes gross from 100 while net
            // stays 100.
            bool fromNet = Ustawienia.PricesMode == PricesModes.Netto;
            Recalculate(fromNet ? txtPriceNet : txtPriceGross, fromNet ? txtPriceGross : txtPriceNet, fromNet);
            Recalculate(fromNet ? txtDepositNet : txtDepositGross, fromNet ? txtDepositGross : txtDepositNet, fromNet);
        }

        private void Recalculate(magazyn.Controls.LMTextBox src, magazyn.Controls.LMTextBox dst, bool fromNet)
        {
            // Nothing is computed until the VAT combo holds an int ID.
            if (m_recalculating || cmbVat.SelectedValue == null || !(cmbVat.SelectedValue is int))
                return;
            // Writing dst under the flag stops any handler it triggers from recomputing src in
            // turn.
            m_recalculating = true;
            try
            {
                dst.Value = fromNet ? VatHelper.Instance.ToGrossByID(src.DecValue, cmbVat.SelectedValue)
                    : VatHelper.Instance.ToNettoByID(src.DecValue, cmbVat.SelectedValue);
            }
            finally
            {
                m_recalculating = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks stop at the first failure, so only one error is shown at a time.
            errorProvider.Clear();
            int itemID = lormenexArticles.SelectedID;
            if (itemID == int.MinValue)
            {
                errorProvider.SetError(lormenexArticles, T.R("Wybierz towar"));
                return;
            }
            if (cmbVat.SelectedValue == null)
            {
                errorProvider.SetError(cmbVat, T.R("Wybierz stawkę VAT"));
                return;
            }
            if (!ValidateQuantity(itemID, txtAmount, errorProvider))
                return;

            try
            {
                RentalDocumentElement el = (RentalDocumentElement)m_dao.CreateDocumentElement();
                // An existing element is reloaded first so values this form does not edit keep
                // their stored contents; a new one is marked with ID -1.
                if (!IsNew)
                {
                    el.ID = m_elementID;
                    m_dao.FillElement(el);
                }
                else
                    el.ID = -1;
                el.DocumentID = m_documentID;
                el.ArticleID = itemID;
                el.Amount = txtAmount.DecValue;
                el.RentPriceNet = txtPriceNet.DecValue;
                el.RentPriceGross = txtPriceGross.DecValue;
                el.DepositNet = txtDepositNet.DecValue;
                el.DepositGross = txtDepositGross.DecValue;
                el.VatRateID = (int)cmbVat.SelectedValue;
                // The rent unit is optional and stored as -1 when none is selected.
                el.RentUnit = cmbRentUnit.SelectedValue is int ? (int)cmbRentUnit.SelectedValue : -1;
                el.Comment = txtRemarks.Text;

                Dictionary<int, decimal> deliveries = null;
                List<string> serials = null;
                // Cancelling the serial-number dialog aborts the save and keeps this form open
                // with nothing written.
                if (SerialNumbersDAO.Instance.RequireSerials(itemID))
                {
                    // Wypożyczenie wydaje towar ze stanu: numery seryjne wybierane z dostaw.
                    frmSerialNumbersWZ frmSN = new frmSerialNumbersWZ(IsNew ? -1 : m_elementID, itemID, m_document.Date, el.Amount);
                    if (frmSN.ShowDialog(this) != DialogResult.OK)
                        return;
                    // The dialog's results are keyed by article ID; only this article's serials
                    // and delivery amounts go to SaveElement, and both stay null for articles
                    // without serial numbers.
                    serials = frmSN.SerialNumbers[itemID];
                    deliveries = frmSN.MapItemsToDeliveries[itemID];
                }

                // The saved ID replaces m_elementID, so a new element's 0 or -1 becomes its real
                // ID.
                m_elementID = m_dao.SaveElement(el, deliveries, serials);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On a failed save the dialog stays open with the entered values, so the user can
                // retry.
                MsgBox.ShowError(ex, "Nie udało się zapisać pozycji: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes without saving anything.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
