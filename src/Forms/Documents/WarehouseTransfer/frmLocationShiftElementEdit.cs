/*
 * Adapts the inherited transfer element editor to moves between locations within one warehouse.
 * Both warehouse IDs resolve to the current warehouse, and the warehouse pickers are hidden. Both
 * constructors run the same layout step, which shifts the remaining controls up. The Load handler
 * then fills and enables the location picker.
 */
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using System;
using System.Windows.Forms;
using magazyn.Forms;
using magazyn.Forms.Base;
using System.Data.SqlClient;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DAO.Documents;
using magazyn.Forms.Utils;

namespace magazyn.Forms.Documents.WarehouseTransfer
{
    public class frmLocationShiftElementEdit : frmEdycjaElementuPrzesunieciaMM
    {
		/// <summary>
		/// Source and destination both return the current warehouse, so an element can only move
		/// between locations of that warehouse.
		/// </summary>
		protected override int SrcWarehouseID { get { return Magazyny.AktualnyMagazyn.Id; } }
		protected override int DstWarehouseID { get { return Magazyny.AktualnyMagazyn.Id; } }

		public frmLocationShiftElementEdit(
			DocumentType rodzajRuchu,
			int idRuchuMagazynowego)
			: base(rodzajRuchu, idRuchuMagazynowego)
		{
			// Both constructors share this layout step so that new and edited elements look the
			// same.
			Construct();
		}

		public frmLocationShiftElementEdit(
			DocumentType rodzajRuchu,
			int idRuchuMagazynowego,
			int idElementuRuchuMagazynowego)
			: base(rodzajRuchu, idRuchuMagazynowego, idElementuRuchuMagazynowego)
		{
			Construct();
		}

		private void Construct()
		{
			Load += new EventHandler(frmLocationShiftElementEdit_Load);
			lblZMagazynu.Visible = lblDoMagazynu.Visible = false;
			lormenexSrcWarehouse.Visible = lormenexDstWarehouse.Visible = false;

			// The vertical gap between the location row and the hidden warehouse row, e.g. 60 - 30
			// = 30 pixels; every control below is raised by that amount to close the empty space.
			var ta = lormenexLocation.Top - lormenexSrcWarehouse.Top;
			lblLocation.Top -= ta;
			lormenexLocation.Top -= ta;
			btnAddLocation.Top -= ta;

			lblUwagi.Top -= ta;
			txtUwagi.Top -= ta;
			// The group box shrinks by the same gap so no blank band is left at its bottom.
			groupBox1.Height -= ta;
			groupBox1.Text = "";
		}

		void frmLocationShiftElementEdit_Load(object sender, EventArgs e)
		{
			// Enabled here rather than in the constructor so the picker becomes usable only once
			// the form is loading.
			lormenexLocation.Enabled = true;

			//aktywuj pole lokaizcja po załadowaniu kontrolek z bazy danych.
			ReloadLocations(Magazyny.AktualnyMagazyn.Id);
		}

    }
}
