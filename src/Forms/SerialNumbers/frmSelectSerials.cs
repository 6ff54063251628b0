using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Logika.DAO;

namespace magazyn.Forms.SerialNumbers
{
    /// <summary>
    /// Wybór numerów seryjnych. Dla jednego towaru lista pokazuje numery tego towaru na stanie
    /// w dniu dokumentu; dla wielu towarów numery wpisuje się (lub skanuje) w polu numeru, a przy
    /// zwrocie wypożyczenia z kontrahentem lista pokazuje jego niezwrócone numery.
    /// </summary>
    public partial class frmSelectSerials : SelvaRioForm
    {
        private readonly SelectSerialsModes m_mode;
        private readonly RRM m_docType;
        private readonly DateTime m_docDate;

        /// <summary>
        /// Warehouse the serials are issued from; -1 means the current warehouse.
        /// </summary>
        public int SrcWarehouseID { get; set; } = -1;

        public string SubTitle
        {
            get { return lblSubTitle.Text; }
            set { lblSubTitle.Text = value; }
        }

        /// <summary>
        /// The checked serials. Setting it checks the given serials, adding those not yet listed.
        /// </summary>
        public List<string> SerialNumbers
        {
            get
            {
                List<string> result = new List<string>();
                foreach (object sn in clbSerials.CheckedItems)
                    result.Add((string)sn);
                return result;
            }
            set
            {
                if (value == null)
                    return;
                foreach (string sn in value)
                    AddSerial(sn);
            }
        }

        /// <summary>
        /// Serials of many articles, typed or scanned one by one.
        /// </summary>
        public frmSelectSerials(RRM docType, DateTime docDate)
        {
            InitializeComponent();
            T.Translate(this);
            m_mode = SelectSerialsModes.MultipleItems;
            m_docType = docType;
            m_docDate = docDate;
            lblSubTitle.Text = T.R("Wprowadź numery seryjne:");
        }

        /// <summary>
        /// Return of rented items: the contractor's rented, not yet returned serials are listed.
        /// </summary>
        public frmSelectSerials(RRM docType, DateTime docDate, int accountID)
            : this(docType, docDate)
        {
            foreach (string sn in SerialNumbersDAO.Instance.GetRentedNotReturnedSerials(docDate, accountID))
                clbSerials.Items.Add(sn, false);
        }

        /// <summary>
        /// Serials of one article on stock at the document date.
        /// </summary>
        public frmSelectSerials(int articleID, DateTime docDate, RRM docType)
        {
            InitializeComponent();
            T.Translate(this);
            m_mode = SelectSerialsModes.SingleItem;
            m_docType = docType;
            m_docDate = docDate;
            lblSubTitle.Text = T.R("Zaznacz numery seryjne towaru") + " " + ArticlesDAO.Instance.GetArticleName(articleID) + ":";

            foreach (string sn in SerialNumbersDAO.Instance.GetSerialNumbersForArticle(articleID, docDate))
                clbSerials.Items.Add(sn, false);
        }

        /// <summary>
        /// Checks the serial, adding it to the list first when it is not there.
        /// </summary>
        private void AddSerial(string sn)
        {
            int index = clbSerials.Items.IndexOf(sn);
            if (index == -1)
                index = clbSerials.Items.Add(sn);
            clbSerials.SetItemChecked(index, true);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string sn = txtSerial.Text.Trim();
            if (sn == "")
                return;

            // For one article only its own serials on stock can be picked.
            if (m_mode == SelectSerialsModes.SingleItem && clbSerials.Items.IndexOf(sn) == -1)
            {
                MsgBox.ShowWarning("Numer seryjny @1 nie występuje na stanie dla tego towaru.", sn);
                txtSerial.SelectAll();
                return;
            }

            // Serials issued from a warehouse must be on stock there at the document date.
            if (m_mode == SelectSerialsModes.MultipleItems && !m_docType.IsPositiveType()
                && !SerialNumbersDAO.Instance.IsSerialNumberOnStock(sn, m_docDate, SrcWarehouseID == -1 ? Magazyny.AktualnyMagazyn.Id : SrcWarehouseID))
            {
                MsgBox.ShowWarning("Numer seryjny @1 nie występuje na stanie magazynu.", sn);
                txtSerial.SelectAll();
                return;
            }

            AddSerial(sn);
            txtSerial.Clear();
            txtSerial.Focus();
        }

        private void txtSerial_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                btnAdd_Click(sender, e);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
