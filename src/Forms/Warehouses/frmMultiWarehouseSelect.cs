using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Warehouses
{
    /// <summary>
    /// Lets the user tick any number of the warehouses he has access to.
    /// </summary>
    public partial class frmMultiWarehouseSelect : magazyn.Forms.Base.SelvaRioForm
    {
        private List<int> m_selectedWarehouses = new List<int>();

        /// <summary>
        /// IDs of the ticked warehouses, filled when OK is pressed.
        /// </summary>
        public List<int> SelectedWarehouses
        {
            get { return m_selectedWarehouses; }
        }

        public frmMultiWarehouseSelect(string message)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            lblInfo.Text = message;
            foreach (int id in SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika))
            {
                clbWarehouses.Items.Add(new ComboItem(SelvaRioDAO.Instance.GetWarehouseName(id), id));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_selectedWarehouses.Clear();
            foreach (ComboItem item in clbWarehouses.CheckedItems)
            {
                m_selectedWarehouses.Add(item.Value);
            }
        }
    }
}
