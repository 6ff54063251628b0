/*
 * Edits one repricing line: source article, amount and purchase price, plus the new price and,
 * optionally, a different destination article. Editing loads the source element and the
 * destination element found through GetElementForParentID; the destination article follows the
 * source while chkOtherArticle is unchecked. The source price is recalculated from a stock-value
 * query whenever the source article is picked or the amount field is left. OK checks the articles,
 * the amount against stock on the document date and both prices, then saves both elements in one
 * SaveElement call and keeps the returned ID.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Forms.Documents;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Elements;

namespace magazyn.Formy.EdycjaElementów
{
    /// <summary>
    /// Pozycja przeceny: ilość towaru zdejmowana ze stanu po cenie zakupu i przyjmowana po nowej
    /// cenie, na ten sam albo inny towar. Zapis idzie przez DiscountDocumentDAO.SaveElement jako
    /// para elementów (źródłowy i powiązany z nim docelowy).
    /// </summary>
    public partial class frmEdycjaElementuPrzeceny : frmDocumentElementEdit
    {
        /// <summary>
        /// The factory result is cast to DiscountDocumentDAO, so the factory must return that type
        /// for RRM.Przecena.
        /// </summary>
        private readonly DiscountDocumentDAO m_dao;
        private readonly DateTime m_documentDate;
        /// <summary>
        /// -1 means no article chosen; OK refuses to save while either ID is -1.
        /// </summary>
        private int m_srcArticleID = -1;
        private int m_dstArticleID = -1;

        public frmEdycjaElementuPrzeceny(int docID, DateTime docDate)
            : this(docID, docDate, -1)
        {
        }

        /// <summary>
        /// elementID -1 adds a new line; otherwise the source element of the line is edited.
        /// </summary>
        public frmEdycjaElementuPrzeceny(int docID, DateTime docDate, int elementID)
        {
            m_dao = (DiscountDocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Przecena);
            m_documentID = docID;
            m_documentDate = docDate;
            // Document and element IDs are assigned before InitializeComponent and the optional
            // LoadElement.
            m_elementID = elementID;
            DocType = RRM.Przecena;

            InitializeComponent();
            T.Translate(this);

            // The default amount stays only for a new line; LoadElement overwrites it.
            txtAmount.Text = Ustawienia.DomyslnaIlosc.ToString();
            Text = T.R(elementID == -1 ? "Dodaj" : "Edytuj") + " " + T.R("pozycję przeceny");

            if (elementID != -1)
                LoadElement();
        }

        private void LoadElement()
        {
            DocumentElement src = m_dao.GetElement(m_elementID);
            if (src == null)
                return;

            SetSrcArticle(src.ArticleID);
            // The stored amount may be negative, so it is shown as a positive number.
            txtAmount.Text = Math.Abs(src.Amount).ToString();
            txtSrcPrice.Text = src.Price.ToString(Fmt.FormatCeny());
            txtComment.Text = src.Comment;

            // -1 means no linked destination element, which leaves the destination price empty.
            int dstElementID = m_dao.GetElementForParentID(m_elementID);
            DocumentElement dst = dstElementID == -1 ? null : m_dao.GetElement(dstElementID);
            if (dst != null)
            {
                // Checking the box here raises CheckedChanged, which enables the destination
                // button; the destination already set from the source is then replaced.
                if (dst.ArticleID != src.ArticleID)
                {
                    chkOtherArticle.Checked = true;
                    SetDstArticle(dst.ArticleID);
                }
                txtDstPrice.Text = dst.Price.ToString(Fmt.FormatCeny());
            }
        }

        private void SetSrcArticle(int articleID)
        {
            m_srcArticleID = articleID;
            txtSrcArticle.Text = ArticlesDAO.Instance.GetArticleName(articleID);
            // While the box is unchecked the destination article follows the source.
            if (!chkOtherArticle.Checked)
                SetDstArticle(articleID);
        }

        private void SetDstArticle(int articleID)
        {
            m_dstArticleID = articleID;
            txtDstArticle.Text = ArticlesDAO.Instance.GetArticleName(articleID);
        }

        /// <summary>
        /// Unit purchase price of the quantity taken off stock before the document date, the same
        /// valuation an issue uses. Errors are traced and leave the price at 0.
        /// </summary>
        private void RecalculateSrcPrice()
        {
            decimal amount;
            // Skips when no article is chosen, the amount does not parse or is zero, which also
            // avoids dividing by zero.
            if (m_srcArticleID == -1 || !decimal.TryParse(txtAmount.Text, out amount) || amount == 0)
                return;

            try
            {
                // Stock value for the amount divided by the amount gives a unit price; for example
                // a value of 150 for an amount of 3 gives 50. The query only sees stock up to one
                // second before the document date.
                decimal price = db.SqlDec("Towar.WartoscDlaIlosci.sql",
                    new SqlParameter("@IDTowaru", m_srcArticleID),
                    new SqlParameter("@Ilosc", amount),
                    new SqlParameter("@DataMax", m_documentDate.AddSeconds(-1))) / amount;
                txtSrcPrice.Text = price.ToString(Fmt.FormatCeny());
            }
            catch (Exception ex)
            {
                // On failure the price field keeps whatever text it held.
                Trace.TraceWarning("Błąd podczas liczenia ceny przecenianego towaru (ignoruję): " + ex);
            }
        }

        private void btnSrcArticle_Click(object sender, EventArgs e)
        {
            // -1 means the selection was cancelled.
            int articleID = SelectArticle();
            if (articleID == -1)
                return;

            SetSrcArticle(articleID);
            RecalculateSrcPrice();
        }

        private void btnDstArticle_Click(object sender, EventArgs e)
        {
            int articleID = SelectArticle();
            if (articleID != -1)
                SetDstArticle(articleID);
        }

        private void chkOtherArticle_CheckedChanged(object sender, EventArgs e)
        {
            btnDstArticle.Enabled = chkOtherArticle.Checked;
            // Back to the same article: the destination follows the source again.
            if (!chkOtherArticle.Checked && m_srcArticleID != -1)
                SetDstArticle(m_srcArticleID);
        }

        private void txtAmount_Leave(object sender, EventArgs e)
        {
            RecalculateSrcPrice();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Old errors are cleared; each check returns at its first failure, so only one error
            // is shown.
            errorP.Clear();

            if (m_srcArticleID == -1)
            {
                errorP.SetError(txtSrcArticle, T.R("Wybierz towar"));
                return;
            }
            if (m_dstArticleID == -1)
            {
                errorP.SetError(txtDstArticle, T.R("Wybierz towar"));
                return;
            }

            decimal amount, srcPrice, dstPrice;
            if (!decimal.TryParse(txtAmount.Text, out amount) || amount <= 0)
            {
                errorP.SetError(txtAmount, T.R("Ilość powinna być liczbą dodatnią"));
                return;
            }
            if (!ValidateQuantity(m_srcArticleID, txtAmount, errorP))
                return;
            // The repriced amount is taken off the source item's stock on the document date; an
            // edited line of another destination item has already taken its own amount.
            decimal onStock = ArticlesDAO.Instance.OnStock(m_srcArticleID, m_documentDate);
            // For example, with 10 on stock and an edited line that had taken 4, up to 14 is
            // accepted.
            if (m_elementID != -1 && m_dstArticleID != m_srcArticleID)
                onStock += Math.Abs(m_dao.GetElement(m_elementID).Amount);
            if (amount > onStock)
            {
                errorP.SetError(txtAmount, T.R("Nie możesz wydać takiej ilości, ponieważ w dniu") + " " + m_documentDate + " " +
                    T.R("na stanie jest tylko") + " " + onStock.InteliFormat(Ustawienia.MiejscaIlosci));
                return;
            }
            if (!decimal.TryParse(txtSrcPrice.Text, out srcPrice))
            {
                errorP.SetError(txtSrcPrice, T.R("Niepoprawna cena"));
                return;
            }
            // Only the new price must be non-negative; the source price only has to parse.
            if (!decimal.TryParse(txtDstPrice.Text, out dstPrice) || dstPrice < 0)
            {
                errorP.SetError(txtDstPrice, T.R("Niepoprawna cena"));
                return;
            }

            try
            {
                // The same amount is passed for source and destination; the returned ID replaces
                // m_elementID.
                m_elementID = m_dao.SaveElement(m_documentID, m_elementID, m_srcArticleID, amount, srcPrice,
                    m_dstArticleID, amount, dstPrice, txtComment.Text, null, -1);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with the entered values.
                MsgBox.ShowError(ex, "Nie udało się zapisać pozycji przeceny: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
