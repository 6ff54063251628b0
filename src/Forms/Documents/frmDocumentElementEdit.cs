/*
 * Holds the context an item editor needs, namely the element ID, document ID, document type,
 * related document and flags the caller sets before showing it. SelectArticle runs the search
 * dialog and makes sure the chosen article has a card in the current warehouse. When the article
 * belongs to another warehouse, it copies the card if the user agrees. ValidateQuantity hands the
 * entered quantity to the DocumentManager for DocType and reports a rejection either beside the
 * field or in a message box. OnLoad calls AfterLoadInitialization after the base load, giving
 * subclasses a hook.
 */
using System;
using System.Windows.Forms;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DAO;
using magazyn.Forms.Base;

namespace magazyn.Forms.Documents
{
    /// <summary>
    /// Klasa bazowa dla wszystkich formularzy dodawania i edycji pozycji na dokumencie
    /// </summary>
    public class frmDocumentElementEdit : SelvaRioForm
    {
        protected int m_elementID;

        public virtual int ElementID
        {
            get { return m_elementID; }
            set {
                m_elementID = value;
            }
        }                

        /// <summary>
        /// -1 until a caller sets it; the value is passed unchanged to the manager's quantity
        /// check.
        /// </summary>
        protected int m_documentID = -1;

        public virtual int DocumentID
        {
            get { return m_documentID; }
            set { m_documentID = value; }
        }

        /// <summary>
        /// Chooses which DocumentManager ValidateQuantity creates.
        /// </summary>
        protected RRM m_documentType = RRM.PrzychodWewnetrzny;

        public virtual RRM DocType
        {
            get { return m_documentType; }
            set { m_documentType = value; }
        }

        protected DocumentID m_relatedDocumentID = null;

        public DocumentID RelatedDocumentID
        {
            get { return m_relatedDocumentID; }
            set { m_relatedDocumentID = value; }
        }

        private bool m_saveAndPrintClicked = false;

        public bool SaveAndPrintClicked
        {
            get { return m_saveAndPrintClicked; }
            set { m_saveAndPrintClicked = value; }
        }

        public bool SaveAndPrintLablesClicked { get; set; }

        public bool IsOrderCompleting { get; set; }

        public ErrorProvider ErrProvider { get; set; }

        /// <summary>
        /// These default to -1 until a caller sets them; nothing in this class reads them.
        /// </summary>
        internal int InitialItemID { get; set; } = -1;
        internal decimal InitialQty { get; set; } = -1m;
        internal decimal InitialPriceNet { get; set; } = -1m;
        internal decimal InitialPriceGross { get; set; } = -1m;

        protected virtual int SelectArticle()
        {
            return SelectArticle("");
        }

        /// <summary>
        /// Returns the article ID to use, or -1 when the search is cancelled, the ID does not
        /// exist, or the user declines the copy.
        /// </summary>
        protected virtual int SelectArticle(string selectedText)
        {
            var search = new frmSearch(MdiParent as frmMain, SearchFormSelectModes.Items) { SelectedItemName = selectedText };
            if (search.ShowDialog() != DialogResult.OK)
                return -1;


            int itemID = search.SelectedElement;

            if (!ArticlesDAO.Instance.Exists(itemID))
                return -1;

            // The article belongs to another warehouse; with consent a copy is created here, and
            // the copy's ID is returned instead of itemID.
            if (ArticlesDAO.Instance.GetArticleWarehouseID(itemID) != Magazyny.AktualnyMagazyn.Id)
            {
                if (MsgBox.ShowQuestion("Podany towar nie istnieje jeszcze w tym magazynie. Czy chcesz skopiować kartotekę towaru?") == DialogResult.Yes)
                {
                    return ArticlesDAO.Instance.CreateCopyInWarehouse(search.SelectedElement, Magazyny.AktualnyMagazyn.Id);
                }
                else
                    return -1;

            }

            return itemID;
        }

        protected virtual bool ValidateQuantity(int itemID, TextBox txtQty)
        {
            return ValidateQuantity(itemID, txtQty, null);
        }

        /// <summary>
        /// Returns false only for an LMValidationException from the manager; any other exception
        /// propagates.
        /// </summary>
        protected virtual bool ValidateQuantity(int itemID, TextBox txtQty, ErrorProvider errorP)
        {
            decimal qty;

            // A decimal-typed LMTextBox supplies DecValue directly; any other text box goes
            // through decimal.Parse, which throws on text that is not a number.
            if (txtQty is Controls.LMTextBox && (((Controls.LMTextBox)txtQty).ValueType == magazyn.Controls.ValueTypes.Decimal))
                qty = ((Controls.LMTextBox)txtQty).DecValue;
            else
                qty = decimal.Parse(txtQty.Text);


            // A new manager is created per call from the current DocType, so changing DocType
            // changes the rules applied.
            DocumentManager manager = DocumentManagerFactory.CreateManager(DocType);

            try
            {
                manager.ValidateQuantity(qty, itemID, m_elementID, m_documentID);
            }
            catch (LMValidationException es)
            {
                // With an ErrorProvider the message is shown next to the quantity box; without one
                // it appears as a warning dialog.
                if (errorP != null)
                {
                    errorP.SetError(txtQty, es.Message);
                }
                else
                    MsgBox.ShowWarning(es.Message);

                return false;
            }

            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first so the form is fully loaded before the subclass hook runs.
            base.OnLoad(e);

            AfterLoadInitialization();
        }

        /// <summary>
        /// Empty by default; subclasses override it to run setup after load.
        /// </summary>
        protected virtual void AfterLoadInitialization()
        {
        }
    }
}
