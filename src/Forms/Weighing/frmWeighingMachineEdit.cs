using System;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Weighing
{
    /// <summary>
    /// Adds or edits one weighing machine: its name, network address, the command port and the
    /// optional live port, the unit of the weighed items and the factor the reading is divided by.
    /// The fields are bound to the WeighingMachines table by their Tag.
    /// </summary>
    public partial class frmWeighingMachineEdit : SelvaRioForm
    {
        /// <summary>
        /// -1 for a new machine until it is saved; then the ID of the saved row.
        /// </summary>
        private int m_id = -1;

        public int Id
        {
            get { return m_id; }
        }

        public frmWeighingMachineEdit(int id)
        {
            InitializeComponent();
            T.Translate(this);

            m_id = id;
            db.BindCombo(cmbUnit, "JednostkaMiary.Select.sql", "IDJednostkiMiary", "Nazwa");
            if (m_id > 0)
            {
                MyBinding.Read(this, "IDWeighingMachine=" + m_id);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateControls(errorProvider))
                return;

            // The scale divides each reading by the factor, so a zero factor cannot be saved.
            if (txtFactor.DecValue == decimal.Zero)
            {
                MsgBox.ShowWarning("Współczynnik nie może być równy 0.");
                return;
            }

            try
            {
                if (WeighingMachineDAO.Instance.Exists(txtName.Text.Trim(), m_id))
                {
                    MsgBox.ShowWarning("Urządzenie wagowe o podanej nazwie już istnieje.");
                    return;
                }

                int id = MyBinding.Save(this, "IDWeighingMachine", m_id);
                // Save reports its own error and gives -1; the dialog then stays open.
                if (id == -1)
                    return;

                m_id = id;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać urządzenia wagowego: @1", ex.Message);
            }
        }
    }
}
