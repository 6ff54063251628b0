/*
 * Shows per-item stock totals as of a chosen date and time, across the warehouses checked in the
 * list. The constructor fills the unit combo and the warehouse list with every entry checked,
 * binds the goods-group combo, then sets the time and date. Load enables refreshing and runs the
 * first query. Every filter change ends in OdswiezWyniki, which writes the selected warehouse IDs
 * into the SQL text and rebinds the grid. m_blockRefreshing suppresses refreshes while the group
 * combo is rebound or the whole list is toggled.
 */
#region Using directives
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.DalnoZa.Utils;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
#endregion

namespace magazyn
{
    public partial class frmStanyMagazynowWDniu : SelvaRioReportForm
    {
        private DateTime m_data = DateTime.Now;
        /// <summary>
        /// Stays false until Load, so OdswiezWyniki does nothing while the constructor's events
        /// fire.
        /// </summary>
        private bool m_zdarzenia = false;
        /// <summary>
        /// Set at the end of the constructor. Until then the ItemCheck events raised while loading
        /// warehouses do not rebind the group combo.
        /// </summary>
        private bool m_isInitialized = false;
        private bool m_blockRefreshing = false;

        /// <summary>
        /// Kept in step inside chlWarehouses_ItemCheck. CheckedItems alone would miss the click
        /// being processed.
        /// </summary>
        private List<int> m_selectedWarehouses = new List<int>();

        // Inicjalizuje obsługę, ustawiając poczatkowe wartości parametrów wyszukiwania
        public frmStanyMagazynowWDniu()
        {
            InitializeComponent();
            T.Translate(this);

            db.BindComboAll(cmbJednostka, "JednostkaMiary.Combo.sql", "IDJednostkiMiary", "Nazwa", " " + T.R("Wszystkie jednostki"));

            chlWarehouses.Items.Clear();
            // Each warehouse is added checked, matching chkSelectAll's default. SetItemChecked
            // raises ItemCheck, but nothing refreshes yet because m_zdarzenia and m_isInitialized
            // are both false.
            using (dbReader reader = new dbReader("Magazyn.Combo.sql", new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)))
            {
                while (reader.Read())
                {
                    int idx = chlWarehouses.Items.Add(
                        new ComboItem(
                            reader.Column("Nazwa"),
                            reader.ColumnInt("IDMagazynu")));

                    if (idx >= 0) chlWarehouses.SetItemChecked(idx, true);
                }
            }

            // No earlier selection exists, so false skips restoring the group by name.
            RebindCombo(false);

            cmbGrupa.SelectedValue = 0;

            // The time text must be set before the date. Setting dtpData raises ValueChanged, and
            // OdswiezDate parses this text to build m_data.
            txtGodzina.Text = DateTime.Now.ToLongTimeString();
            dtpData.Value = DateTime.Now;

            // Re-read from CheckedItems once every item is added and checked.
            m_selectedWarehouses = GetSelectedWarehouses();
            m_isInitialized = true;
        }

        private void frmStanyMagazynowWDniu_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);
            // Must be set before the call, or OdswiezWyniki returns without binding.
            m_zdarzenia = true;
            OdswiezWyniki();
        }
        
        
        #region Combo box filters
        private void cmbGrupa_SelectedIndexChanged(object sender, EventArgs e)
        {
            // RebindCombo swaps the combo's data source, which raises this event. The flag skips
            // that refresh.
            if (m_blockRefreshing) return;

            OdswiezWyniki();
        }

        private void cmbJednostka_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so CheckedItems still shows the old state and
        /// the clicked ID is applied from e.NewValue. Example: A and B are checked and B is
        /// unchecked. The list reads [A,B], then B is removed, leaving [A].
        /// </summary>
        private void chlWarehouses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            m_selectedWarehouses = GetSelectedWarehouses();
            int clickedWarehouseId = ((ComboItem)chlWarehouses.Items[e.Index]).Value;
            if (e.NewValue == CheckState.Checked && !m_selectedWarehouses.Contains(clickedWarehouseId))
            {
                m_selectedWarehouses.Add(clickedWarehouseId);
            }

            if (e.NewValue == CheckState.Unchecked && m_selectedWarehouses.Contains(clickedWarehouseId))
            {
                m_selectedWarehouses.Remove(clickedWarehouseId);
            }

            // While chkSelectAll loops over items the flag is set. Per-item rebinds are skipped,
            // and the OdswiezWyniki below returns at once.
            if (m_isInitialized && !m_blockRefreshing)
            {
                RebindCombo(true);
            }

            OdswiezWyniki();
        }

        /// <summary>
        /// Reloads the goods groups for the selected warehouses. When isBinded is true, it
        /// reselects the previously chosen group by its Nazwa text. If no row matches, the
        /// selection left by the bind stays.
        /// </summary>
        private void RebindCombo(bool isBinded)
        {
            try
            {
                m_blockRefreshing = true;

                string lastWarehouseName = null;
                if (isBinded && cmbGrupa.SelectedItem != null)
                {
                    lastWarehouseName = ((DataRowView)cmbGrupa.SelectedItem).Row["Nazwa"].ToString();
                }

                string query = db.R("GrupyTowarow.ComboAllMags.sql");
                // The IDs are spliced into the query text in place of @MagIDs, not passed as a
                // parameter. An empty selection becomes the literal NULL.
                string ids = ListHelper.ToString(m_selectedWarehouses);
                if (string.IsNullOrEmpty(ids)) ids = "NULL";
                query = query.Replace("@MagIDs", ids);

                db.BindComboAllQ(cmbGrupa, query, "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"),
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

                if (!string.IsNullOrEmpty(lastWarehouseName))
                {
                    foreach (object item in cmbGrupa.Items)
                    {
                        if (((DataRowView)item).Row["Nazwa"].ToString() == lastWarehouseName)
                        {
                            cmbGrupa.SelectedItem = item;
                            // Returning inside try still runs the finally block, so the flag is
                            // cleared.
                            return;
                        }
                    }
                }
            }
            finally
            {
                m_blockRefreshing = false;
            }
        }
        #endregion Combo box filters

        private void dtpData_ValueChanged(object sender, EventArgs e)
        {
            OdswiezDate();
        }

        private void txtGodzina_Validated(object sender, EventArgs e)
        {
            OdswiezDate();
        }

        private void frmStanyMagazynowWDniu_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mnuResults != null && !mnuResults.IsDisposed)
                mnuResults.Dispose();
        }

        private void grdResults_Resize(object sender, EventArgs e)
        {
            if (grdResults.IsBinded)
                grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Raised so each SetItemCheckState call's ItemCheck neither rebinds nor refreshes. One
            // rebind and one refresh follow the loop.
            m_blockRefreshing = true;
            for (int i = 0; i < chlWarehouses.Items.Count; i++)
            {
                chlWarehouses.SetItemCheckState(i, chkSelectAll.Checked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked);
            }
            m_blockRefreshing = false;
            if (m_isInitialized)
            {
                RebindCombo(true);
            }
            OdswiezWyniki();
        }

        private void OdswiezDate()
        {
            DateTime dt;
            // Only the hour, minute and second of the parsed text are used; the day comes from the
            // picker. Example: picker day plus "14:30:05" gives that day at 14:30:05.
            if (DateTime.TryParse(txtGodzina.Text, Thread.CurrentThread.CurrentCulture.DateTimeFormat, DateTimeStyles.AllowInnerWhite, out dt))
            {
                m_data = new DateTime(dtpData.Value.Year, dtpData.Value.Month, dtpData.Value.Day, dt.Hour, dt.Minute, dt.Second);
                OdswiezWyniki();
            }
            else
            {
                // On bad input m_data keeps its previous value and no refresh runs. The text box
                // is reset to the current time.
                MsgBox.ShowWarning("Nieprawidłowy format czasu. Popraw wartość w polu godzina.");
                txtGodzina.Text = DateTime.Now.ToLongTimeString();
            }
        }

        // Odswiezenie wyników zapytania
        private void OdswiezWyniki()
        {
            if (m_blockRefreshing) return;

            if (m_zdarzenia == true)
            {
                mnuResults.ShowHintTextBox("Nazwa", 100);
                grdResults.AddSummedColumn("ilość", T.R("Ilość razem:"));

                // When prices are hidden, the price and value columns are hidden instead of
                // summed.
                if (Ustawienia._WidocznoscCen())
                {
                    grdResults.AddSummedColumn("Wartość", T.R("Wartość razem:"));
                }
                else
                {
                    grdResults.HideColumn("Cena jednostkowa");
                    grdResults.HideColumn("Wartość");
                }

                string query = db.R("Raporty.StanyMagazynowWDniu.sql");

                string ids = ListHelper.ToString(m_selectedWarehouses);
                if (string.IsNullOrEmpty(ids)) ids = "NULL";
                query = query.Replace("@MagIDs", ids);

                grdResults.Session.KeyMode = SessionKeyModes.Strong;

                string groupName = null;
                // The group is sent by name, and only when a positive int value is selected.
                // Otherwise @GroupName gets the nullable wrapper of null.
                if (cmbGrupa.SelectedValue is int && (int)cmbGrupa.SelectedValue > 0)
                {
                    groupName = ((DataRowView)cmbGrupa.SelectedItem).Row["Nazwa"].ToString();
                }

                // IDTowaru is passed as the grid's key column. The checkboxes and the archive
                // button are sent as booleans.
                grdResults.Bind(query, "IDTowaru",
                    new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika),
                    new SqlParameter("@GroupName", SqlUtils.Nullable(groupName)),
                    new SqlParameter("@IDJednostkiMiary", cmbJednostka.SelectedValue),
                    new SqlParameter("@DataMax", m_data),
                    new SqlParameter("@StanMin", chkMinState.Checked),
                    new SqlParameter("@StanMax", chkMaxState.Checked),
                    new SqlParameter("@IncArchive", btnIncludeArchive.Checked));
                this.Text = T.R("Suma stanów we wszystkich magazynach na dzień") + " " + m_data.ToShortDateString();
                // Tag is rebuilt on each refresh from the group and unit selections. With no group
                // chosen, ?. yields an empty string, so the unit part starts with spaces.
                this.Tag = null;
                if (cmbGrupa.SelectedValue != null && cmbGrupa.SelectedValue.ToString() != "0")
                    this.Tag = T.R("Grupa:") + cmbGrupa.Text;
                if (cmbJednostka.SelectedValue.ToString() != "0")
                    this.Tag = this.Tag?.ToString() + "   " + T.R("Jednostka:") + cmbJednostka.Text;
            }
        }

        /// <summary>
        /// Reads CheckedItems. Inside ItemCheck this still reflects the state before the current
        /// click.
        /// </summary>
        private List<int> GetSelectedWarehouses()
        {
            List<int> result = new List<int>();
            foreach (object item in chlWarehouses.CheckedItems)
            {
                result.Add(((ComboItem)item).Value);
            }

            return result;
        }
        
        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }

        private void frmStanyMagazynowWDniu_RefreshView(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        /// <summary>
        /// Returns label/value pairs for the group, unit and date, using the combos' displayed text
        /// and m_data's short date.
        /// </summary>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            Dictionary<string, string> result = new Dictionary<string, string>
            {
                { T.R("Grupa"), cmbGrupa.Text },
                { T.R("Jednostka"), cmbJednostka.Text },
                { T.R("Data"), m_data.ToShortDateString() }
            };
            return result;
        }

        private void chkMinState_CheckedChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void chkMaxState_CheckedChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }

        private void btnIncludeArchive_Click(object sender, System.EventArgs e)
        {
            OdswiezWyniki();
        }
    }
}
