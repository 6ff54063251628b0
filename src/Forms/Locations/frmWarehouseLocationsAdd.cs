using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Logika.DAO;

namespace magazyn.Locations
{
    /// <summary>
    /// Dodawanie i edycja lokalizacji magazynowej. Po zapisie m_IDWarehouseLocation wskazuje
    /// zapisaną lokalizację.
    /// </summary>
    public partial class frmWarehouseLocationsAdd : SelvaRioForm
    {
        /// <summary>
        /// -1 until a new location is saved; the edited location's ID when editing.
        /// </summary>
        public int m_IDWarehouseLocation = -1;

        private int m_warehouse = Magazyny.AktualnyMagazyn.Id;

        /// <summary>
        /// Warehouse the new location is added to; the current warehouse unless a caller sets it.
        /// </summary>
        public int Warehouse
        {
            get { return m_warehouse; }
            set { m_warehouse = value; }
        }

        public frmWarehouseLocationsAdd()
        {
            InitializeComponent();
            T.Translate(this);
            Text = T.R("Dodaj lokalizację");
        }

        public frmWarehouseLocationsAdd(int idWarehouseLocation)
            : this()
        {
            m_IDWarehouseLocation = idWarehouseLocation;
            Text = T.R("Edytuj lokalizację");

            txtCode.Text = LocationDAO.Instance.GetLocationCode(idWarehouseLocation);
            txtName.Text = db.SqlStringQ("SELECT LocationName FROM dbo.WarehouseLocations WHERE IDWarehouseLocation = @ID", new SqlParameter("@ID", idWarehouseLocation));
            txtPriority.Text = db.SqlStringQ("SELECT Prio FROM dbo.WarehouseLocations WHERE IDWarehouseLocation = @ID", new SqlParameter("@ID", idWarehouseLocation));
            // The code identifies the location on documents and imports, so it is not changed here.
            txtCode.ReadOnly = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int prio = -1;
            if (txtPriority.Text.Trim() != "" && !int.TryParse(txtPriority.Text.Trim(), out prio))
            {
                MsgBox.ShowWarning("Priorytet musi być liczbą całkowitą.");
                return;
            }

            try
            {
                if (m_IDWarehouseLocation == -1)
                    m_IDWarehouseLocation = LocationDAO.Instance.AddLocation(txtCode.Text.Trim(), txtName.Text.Trim(), m_warehouse, prio);
                else
                    LocationDAO.Instance.UpdateLocation(m_IDWarehouseLocation, txtName.Text.Trim(), prio);

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać lokalizacji: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
