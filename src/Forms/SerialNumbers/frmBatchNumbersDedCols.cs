/*
 * Dialog that edits the dedicated column values stored in BatchNumbersDC for one document element.
 * The constructor looks up the record ID by element ID, Load fills the bound controls from that
 * record through MyBinding.Read, and OK validates and then saves through MyBinding.Save, keeping
 * the ID it returns. Value changes reported by the dedicated fields control are written straight
 * to the record's column as they happen, apart from the OK save.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

using magazyn.Logika.DAO;
using magazyn.Forms.Base;
using magazyn.Logika.Binding;
using magazyn.Controls.DedicatedColumns;

namespace magazyn.Forms.SerialNumbers
{
    /// <summary>
    /// Formularz opisujący kolumny dedykowane dla numeru serii
    /// </summary>
    public partial class frmBatchNumbersDedCols : SelvaRioForm
    {
        /// <summary>
        /// ID of the BatchNumberDC record
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        private int m_relatedElementID;
        private int m_ID;

        /// <summary>
        /// Zwraca nową instancję okna formularza
        /// </summary>
        public frmBatchNumbersDedCols(int elementID, string nrSerii)
        {
            m_relatedElementID = elementID;
            // The record is found by its element ID, and the serial number passed in is appended
            // to the caption.
            m_ID = db.SqlIntQ(@"select [IDBatchNumberDC] from [dbo].[BatchNumbersDC] where [IDDocumentElement] = @ElementID",
                new SqlParameter[]{
                    new SqlParameter("@ElementID",elementID),
                });
            InitializeComponent();
            T.Translate(this);
            this.Text += " " + nrSerii;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // -1 is passed to Save as 0. If Save returns -1, the dialog stays open.
            if (m_ID == -1)
                m_ID = 0;

            try
            {
                if (!ValidateControls(errorProvider))
                {
                    MsgBox.ShowWarning("Znaleziono błędy, które uniemożliwiają zapis.");
                    return;
                }
                    
                int savedID = Logika.Binding.MyBinding.Save(this, "IDBatchNumberDC", m_ID, new String[] { "IDDocumentElement", m_relatedElementID.ToString() });
                if (savedID != -1)
                {
                    this.m_ID = savedID;
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Logika.Binding.Exceptions.LMBindingException le)
            {
                // A binding error that names a control is shown next to that control. Any other
                // binding error is caught without a message.
                if (le.Control != null)
                    errorProvider.SetError(le.Control, le.Message);
            }
        }

        private void frmBatchNumbersDedCols_Load(object sender, EventArgs e)
        {
            Logika.Binding.MyBinding.Read(this, "IDBatchNumberDC=" + m_ID.ToString());
        }

        private void uxDedicatedColumns_DedicatedColumnValueChanged(object sender, DedicatedColumnValueChangedEventArgs e)
        {
            string column = e.Column?.ToString() ?? "";
            // The column name goes inside square brackets with each ] doubled, so it stays a
            // single bracketed identifier. The value and ID are passed as parameters, and a failed
            // update throws.
            if (!db.SqlNonQueryQ(@"update dbo.BatchNumbersDC set [" + column.Replace("]", "]]") + @"] = @Value WHERE IDBatchNumberDC = @ID",
                new System.Data.SqlClient.SqlParameter[]
                {
                    db.Par("@Value", e.Value),
                    db.Par("@ID", m_ID)
                }))
                throw new Exception(T.R("Nie udało się zapisać załącznika"));
        }
    }
}
