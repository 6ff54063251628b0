using System;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Warehouses
{
    /// <summary>
    /// Creates a warehouse or renames one: its name and symbol, both unique among warehouses.
    /// </summary>
    public partial class frmWarehouseEdit : magazyn.Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// Zero for a new warehouse.
        /// </summary>
        private int m_warehouseID;

        public frmWarehouseEdit()
            : this(0)
        {
        }

        public frmWarehouseEdit(int warehouseID)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            m_warehouseID = warehouseID;
            if (m_warehouseID > 0)
            {
                txtName.Text = SelvaRioDAO.Instance.GetWarehouseName(m_warehouseID);
                txtSymbol.Text = SelvaRioDAO.Instance.GetWarehouseSymbol(m_warehouseID);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            string symbol = txtSymbol.Text.Trim();

            if (name == "" || symbol == "")
            {
                MsgBox.ShowWarning("Podaj nazwę i symbol magazynu.");
                return;
            }

            // -1 means no warehouse has that name or symbol; the edited one may keep its own.
            int other = SelvaRioDAO.Instance.FindWarehouseByName(name);
            if (other != -1 && other != m_warehouseID)
            {
                MsgBox.ShowWarning("Magazyn o nazwie @1 już istnieje.", name);
                return;
            }

            other = SelvaRioDAO.Instance.FindWarehouseBySymbol(symbol);
            if (other != -1 && other != m_warehouseID)
            {
                MsgBox.ShowWarning("Magazyn o symbolu @1 już istnieje.", symbol);
                return;
            }

            try
            {
                if (m_warehouseID > 0)
                {
                    SelvaRioDAO.Instance.UpdateWarehouse(m_warehouseID, name, symbol);
                }
                else
                {
                    m_warehouseID = SelvaRioDAO.Instance.CreateWarehouse(name, symbol);
                    if (m_warehouseID == -1)
                        throw new Exception(db.LastError);
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać magazynu: @1", ex.Message);
            }
        }
    }
}
