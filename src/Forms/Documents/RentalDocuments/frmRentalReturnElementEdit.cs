/*
 * Edits one element of a rental-return document: the article, the amount, remarks, and the
 * contractor's open rental lines the goods come back from. Load fills the article picker. For an
 * existing element it also loads the stored values while m_loading is set, then rebuilds the
 * rental list once. ReloadRentals stores each rental line's ID and outstanding amount in the list
 * item's Tag. On OK, SelectRentals splits the amount over those lines, serial numbers are
 * collected if the article needs them, and the element is saved with the per-rental map.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.SerialNumbers;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;

namespace magazyn.Forms.Documents.RentalDocuments
{
    /// <summary>
    /// Edycja pozycji zwrotu wypożyczenia: towar, ilość i uwagi oraz wypożyczone pozycje
    /// kontrahenta, z których towar wraca. Ilość jest rozdzielana po kolei na zaznaczone pozycje
    /// (bez zaznaczenia: na wszystkie); warunki zwrotu pochodzą z zamykanych wypożyczeń.
    /// </summary>
    public partial class frmRentalReturnElementEdit : frmDocumentElementEdit
    {
        /// <summary>
        /// Its date and contractor filter the rental query, and its date goes to the serial number
        /// dialog.
        /// </summary>
        private readonly RentalDocument m_document;
        private readonly RentalDocDAO m_dao;
        /// <summary>
        /// True while Load sets controls for an existing element, so SelectedItemChanged does not
        /// reload the list before all fields are set.
        /// </summary>
        private bool m_loading;

        public frmRentalReturnElementEdit(RentalDocument document, int elementID)
        {
            InitializeComponent();
            m_document = document;
            m_documentID = document.ID;
            m_documentType = document.Type;
            m_elementID = elementID;
            // The cast throws InvalidCastException if the factory returns a DAO of another class
            // for this document type.
            m_dao = (RentalDocDAO)DocumentDAOFactory.CreateDAO(document.Type);
        }

        private bool IsNew
        {
            // IDs of zero or below mean a new element, which is saved with ID -1.
            get { return m_elementID <= 0; }
        }

        private void frmRentalReturnElementEdit_Load(object sender, EventArgs e)
        {
            if (IsPermissionsDesignMode)
                return;
            try
            {
                T.Translate(this);
                Text = IsNew ? T.R("Nowa pozycja") : T.R("Edycja pozycji");
                // Checkboxes are turned on here; checked items limit which lines SelectRentals
                // uses.
                lvRentals.CheckBoxes = true;
                lvRentals.Columns.Add(T.R("Wypożyczenie"), 200);
                lvRentals.Columns.Add(T.R("Ilość do zwrotu"), 100);
                // Only articles of the current warehouse are offered.
                lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

                if (!IsNew)
                {
                    RentalDocumentElement el = (RentalDocumentElement)m_dao.CreateDocumentElement();
                    el.ID = m_elementID;
                    m_dao.FillElement(el);
                    m_loading = true;
                    lormenexArticles.SelectedID = el.ArticleID;
                    lormenexArticles.Enabled = false;
                    txtAmount.Value = el.Amount;
                    txtRemarks.Text = el.Comment;
                    m_loading = false;
                    // Called directly because the picker's change event was suppressed while
                    // loading.
                    ReloadRentals();
                }
            }
            catch (Exception ex)
            {
                // A load error is only shown; the form stays open with whatever was filled.
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!m_loading)
                ReloadRentals();
        }

        /// <summary>
        /// Wypożyczone i niezwrócone pozycje towaru u kontrahenta dokumentu na dzień dokumentu.
        /// </summary>
        private void ReloadRentals()
        {
            lvRentals.Items.Clear();
            int itemID = lormenexArticles.SelectedID;
            // int.MinValue means no article is selected, so the list stays empty.
            if (itemID == int.MinValue)
                return;

            using (dbReader reader = new dbReader("RentalDocuments.RentalSelection2.sql",
                new SqlParameter("@Date", m_document.Date),
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@AccountID", SqlUtils.Nullable(m_document.ContractorID)),
                new SqlParameter("@ElementID", IsNew ? -1 : m_elementID)))
            {
                while (reader.Read())
                {
                    int rentElementID = reader.ColumnInt("ID");
                    decimal amount = reader.ColumnDec("Ilość");
                    // The first column shows the number of the rental document that owns the line,
                    // looked up with two DAO calls per row.
                    ListViewItem item = new ListViewItem(m_dao.GetNumber(m_dao.GetDocumentIDForElementID(rentElementID)));
                    item.SubItems.Add(amount.ToString(Fmt.FormatIlosci()));
                    // SelectRentals reads this pair of rental element ID and outstanding amount.
                    // The list order is the allocation order.
                    item.Tag = new KeyValuePair<int, decimal>(rentElementID, amount);
                    lvRentals.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Rozdziela ilość po kolei na zaznaczone pozycje wypożyczeń (bez zaznaczenia: na
        /// wszystkie); null, gdy wypożyczonej ilości nie wystarcza.
        /// </summary>
        private List<Delivery> SelectRentals(decimal amount)
        {
            List<Delivery> rentals = new List<Delivery>();
            // With nothing checked, every listed line takes part.
            bool anyChecked = lvRentals.CheckedItems.Count > 0;
            foreach (ListViewItem item in lvRentals.Items)
            {
                // Stops once the amount is covered. A zero or negative amount gives an empty list,
                // not null.
                if (amount <= 0)
                    break;
                if (anyChecked && !item.Checked)
                    continue;
                KeyValuePair<int, decimal> rental = (KeyValuePair<int, decimal>)item.Tag;
                // For example, 5 against lines of 3 and 4 gives 3 to the first line and 2 to the
                // second, leaving 0.
                decimal part = Math.Min(amount, rental.Value);
                rentals.Add(new Delivery() { Id = rental.Key, Amount = part, AvailableAmount = rental.Value, DocumentNumber = item.Text,
                    DocumentDate = m_dao.GetDocumentDate(m_dao.GetDocumentIDForElementID(rental.Key)) });
                amount -= part;
            }
            // Null when lines run out first. For example, 8 against 3 and 4 leaves 1.
            return amount > 0 ? null : rentals;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Clears marks left by an earlier attempt.
            errorProvider.Clear();
            int itemID = lormenexArticles.SelectedID;
            if (itemID == int.MinValue)
            {
                errorProvider.SetError(lormenexArticles, T.R("Wybierz towar"));
                return;
            }
            decimal amount = txtAmount.DecValue;
            List<Delivery> rentals = SelectRentals(amount);
            if (rentals == null)
            {
                errorProvider.SetError(txtAmount, T.R("Ilość zwracana przekracza ilość wypożyczoną"));
                return;
            }

            try
            {
                // An existing element is loaded first, so fields not set below keep their stored
                // values.
                RentalDocumentElement el = (RentalDocumentElement)m_dao.CreateDocumentElement();
                if (!IsNew)
                {
                    el.ID = m_elementID;
                    m_dao.FillElement(el);
                }
                else
                    el.ID = -1;
                el.DocumentID = m_documentID;
                el.ArticleID = itemID;
                el.Amount = amount;
                el.Comment = txtRemarks.Text;

                // Maps each rental element ID to the amount returned from it, for SaveElement.
                Dictionary<int, decimal> map = new Dictionary<int, decimal>();
                foreach (Delivery rental in rentals)
                    map[rental.Id] = rental.Amount;

                List<string> serials = null;
                // The serial dialog gets the same allocation. Closing it without OK returns
                // without saving, and the form stays open.
                if (SerialNumbersDAO.Instance.RequireSerials(itemID))
                {
                    frmSerialNumbersRR frmSN = new frmSerialNumbersRR(rentals, IsNew ? -1 : m_elementID, itemID, m_document.Date, (int)amount) { AllowLooseMode = false };
                    if (frmSN.ShowDialog(this) != DialogResult.OK)
                        return;
                    serials = frmSN.SerialNumbers[itemID];
                }

                // The returned ID is kept before the dialog closes with OK.
                m_elementID = m_dao.SaveElement(el, map, serials);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać pozycji: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
