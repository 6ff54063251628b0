using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using magazyn.Logika.DAO;
using magazyn.Forms.Base;
using magazyn.Controls.DedicatedColumns;

namespace magazyn.Forms.SerialNumbers
{
    /// <summary>
    /// Formularz opisujący kolumny dedykowane dla numeru seryjnego towaru (tabela SerialNumbersDC)
    /// </summary>
    public partial class frmSerialNumbersDedCols : SelvaRioForm
    {
        /// <summary>
        /// ID of the SerialNumbersDC record; -1 while the serial has no record yet.
        /// </summary>
        public int ID
        {
            get { return m_ID; }
        }

        private readonly int m_itemID;
        private readonly string m_serialNumber;
        private int m_ID;

        public frmSerialNumbersDedCols(int itemID, string serialNumber)
        {
            m_itemID = itemID;
            m_serialNumber = serialNumber;
            m_ID = SerialNumbersDAO.Instance.GetDedicatedColumnID(itemID, serialNumber);
            InitializeComponent();
            T.Translate(this);
            this.Text += " " + serialNumber;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateControls(errorProvider))
                {
                    MsgBox.ShowWarning("Znaleziono błędy, które uniemożliwiają zapis.");
                    return;
                }

                // The row is created first with the item and the number as parameters, so the
                // binding only updates the dedicated columns.
                if (m_ID == -1)
                    m_ID = db.ThrowIf(db.SqlIntQ("INSERT INTO [dbo].[SerialNumbersDC] ([IDItem], [Number]) VALUES (@ItemID, @SN) SELECT CAST(SCOPE_IDENTITY() as int)",
                        new SqlParameter("@ItemID", m_itemID),
                        new SqlParameter("@SN", m_serialNumber)));

                if (Logika.Binding.MyBinding.Save(this, "IDSerialNumberDC", m_ID) != -1)
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Logika.Binding.Exceptions.LMBindingException le)
            {
                if (le.Control != null)
                    errorProvider.SetError(le.Control, le.Message);
            }
        }

        private void frmSerialNumbersDedCols_Load(object sender, EventArgs e)
        {
            Logika.Binding.MyBinding.Read(this, "IDSerialNumberDC=" + m_ID.ToString());
        }
    }
}
