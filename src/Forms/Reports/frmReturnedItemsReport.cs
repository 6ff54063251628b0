/*
 * Shows a report grid of items, filtered by a date range, checked warehouses, one item and one
 * item group. The constructor fills the item picker, the group combo and the warehouse list, with
 * every warehouse checked, then caches the checked warehouse IDs. ReloadData builds the query from
 * that cache and the filter values and binds the grid. The change handlers reload only once the
 * grid is bound, so the first load comes from the Load event.
 */
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Forms.Reports
{
	public partial class frmReturnedItemsReport : SelvaRioForm
	{
		/// <summary>
		/// Warehouse IDs spliced into the query text by ReloadData; ItemCheck keeps them in step
		/// with the checklist.
		/// </summary>
		private List<int> m_selectedWarehouses = new List<int>(); 

		public frmReturnedItemsReport()
		{
			InitializeComponent();
			T.Translate(this);
			lormenexItem.BindFromFile("Towar.LORMENEXArticles.sql", "IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
			db.BindCombo(cmbGroup, "GrupyTowarow.ComboEmpty.sql", "IDGrupyTowarow", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

			chlWarehouses.Items.Clear();
			using (dbReader r = new dbReader("Magazyn.Combo.sql", new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)))
			{
				while (r.Read())
				{
					int index = chlWarehouses.Items.Add(new ComboItem(r.Column("Nazwa"), r.ColumnInt("IDMagazynu")));
					if (index >= 0)
						chlWarehouses.SetItemChecked(index, true);
				}
			}
			m_selectedWarehouses = GetSelectedWarehouses();
		}

		// Events

		private void frmReturnedItemsReport_Load(object sender, EventArgs e)
		{
			ReloadData();
		}

		private void ReloadData()
		{
			string query = db.R("Raporty.ReturnedItemsReport.sql");
			// The IDs go into the SQL as text, not as a parameter. An empty selection becomes the
			// literal NULL instead of empty text.
			string warehouseIDs = ListHelper.ToString(m_selectedWarehouses);
			if (string.IsNullOrEmpty(warehouseIDs))
				warehouseIDs = "NULL";
			query = query.Replace("@MagIDs", warehouseIDs);
			dgElements.AddSummedColumn("Ilość jednostek", T.R("Ilość jednostek łącznie") + ": ");
			dgElements.AddSummedColumn("Suma brutto", T.R("Suma brutto łącznie") + ": ");

			int itemID = lormenexItem.SelectedID;
			string itemName = null;
			string barcode = null;
			string itemUnit = null;
			// SelectedID stays Int32.MinValue when no item is chosen; the item name, barcode and
			// unit then stay null and are passed as nullable parameters.
			if (itemID != Int32.MinValue)
			{
				itemName = ArticlesDAO.Instance.GetArticleName(itemID);
				barcode = ArticlesDAO.Instance.GetBarcode(itemID);
				itemUnit = ArticlesDAO.Instance.GetArticleUnit(itemID);
			}
			int groupID = ComboHelper.GetSelectedValueInt(cmbGroup);
			string groupName = null;
			// -1 means no group is selected, so no group name is looked up.
			if (groupID != -1)
				groupName = ItemGroupsDAO.Instance.GetGroupName(groupID);
			dgElements.Bind(query, "IDTowaru", false,
				new SqlParameter("@DateFrom", treDates.DataOd), new SqlParameter("@DateTo", treDates.DataDo),
				new SqlParameter("@ItemID", SqlUtils.NullableLORMENEX(itemID)),
				new SqlParameter("@ItemName", SqlUtils.Nullable(itemName)),
				new SqlParameter("@ItemCode", SqlUtils.Nullable(barcode)),
				new SqlParameter("@ItemUnit", SqlUtils.Nullable(itemUnit)),
				new SqlParameter("@GroupName", SqlUtils.Nullable(groupName)));
		}

		private List<int> GetSelectedWarehouses()
		{
			List<int> warehouses = new List<int>();
			foreach (object checkedItem in chlWarehouses.CheckedItems)
			{
				warehouses.Add(((ComboItem)checkedItem).Value);
			}
			return warehouses;
		}

		private void ctrl_ValueChanged(object sender, EventArgs e)
		{
			if (dgElements.IsBinded) ReloadData();
		}

		private void chlWarehouses_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (!dgElements.IsBinded)
				return;
			// ItemCheck is raised before the check state changes, so CheckedItems still shows the
			// old state; the lines below apply e.NewValue by hand.
			m_selectedWarehouses = GetSelectedWarehouses();
			ComboItem item = ((ComboItem)chlWarehouses.Items[e.Index]);
			if (e.NewValue == CheckState.Checked && !m_selectedWarehouses.Contains(item.Value))
			{
				m_selectedWarehouses.Add(item.Value);
			}
			if (e.NewValue == CheckState.Unchecked && m_selectedWarehouses.Contains(item.Value))
			{
				m_selectedWarehouses.Remove(item.Value);
			}
			ReloadData();
		}

		/// <summary>
		/// Each SetItemCheckState raises ItemCheck, so with a bound grid the data reloads once per
		/// warehouse.
		/// </summary>
		private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < chlWarehouses.Items.Count; i++)
				chlWarehouses.SetItemCheckState(i, chkSelectAll.Checked ? CheckState.Checked : CheckState.Unchecked);
		}

		private void dgElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
		{
			base.OnSelvaRioException(sender, e);
			// Once the base class has handled the error, the form closes when e.Serverd is set.
			if (e.Serverd)
			{
				this.Close();
			}
		}

		private void frmReturnedItemsReport_RefreshView(object sender, EventArgs e)
		{
			this.ReloadData();
		}
	}
}
