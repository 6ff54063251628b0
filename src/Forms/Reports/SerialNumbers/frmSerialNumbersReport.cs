/*
 * Builds a filterable report of serial-number movements. The constructor fills the combo filters
 * from SQL files, and the Load handler binds the grid and the three hint boxes. Every filter
 * control, the refresh button and the date tree call SelectedIndexChanged, which leads to
 * ReloadData. ReloadData rebuilds the whole parameter array from GetSqlParams and reloads the
 * first page, but only after Load has bound the grid. Double-clicking a row opens the document
 * that owns that row, and GenerateFieldsMap supplies the filter summary for printouts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.HintTextBoxNS;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.Logika.Modules;
using magazyn.Properties;

namespace magazyn.Forms.Reports.SerialNumbers
{
	public class frmSerialNumbersReport : SelvaRioReportForm
	{
		private System.ComponentModel.IContainer components;
		private Button btnRefresh;
		private Panel pnlLeftFilters;
		private ComboBox cmbGrupyKosztow;
		private ComboBox cmbGrupa;
		private ComboBox cmbDocumentTypes;
		private Panel pnlFilters;
		private Label lblIndex;
		private System.Windows.Forms.TextBox txtIndex;
		private ComboBox cmbWarehouses;
		private GroupBox grpWyniki;
		private DynamicGridCtrl dynamicGrid;
		private GridToolbar.GridToolbarCtrl mnuSerialNumbersReport;
		private Controls.TreeDateSelectors.ucDrzewoDat treDates;
		private TableLayoutPanel pnlLayout;
		private HintTextBox lormenexSerials;
		private Label label1;
		private HintTextBox lormenexArticles;
		private Label label2;
		private HintTextBox lormenexCustomers;
		private Label label3;
		private System.Windows.Forms.TextBox txtDocNo;
		private Label lblDocNo;

		public frmSerialNumbersReport()
		{
			this.InitializeComponent();
			T.Translate(this);

			db.BindComboT(cmbDocumentTypes, "RodzajuRuchuMagazynowego.ComboNull.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
			ModuleManager.SetUpDocumentsComboBox(cmbDocumentTypes);
			// Each BindComboAll call adds an "all" entry whose label starts with a space. The
			// warehouse list is filtered by the current user, and the cost groups by the active
			// warehouse.
			db.BindComboAll(cmbWarehouses, "Magazyn.Combo.sql", "IDMagazynu", "Nazwa", " " + T.R("Wszystkie magazyny"), new SqlParameter("IDUzytkownika",Ustawienia.IdUzytkownika));
			db.BindComboAll(cmbGrupyKosztow, "GrupyKosztow.Combo.sql", "IDGrupyKosztow", "Nazwa", " " + T.R("Wszystkie koszty"),new SqlParameter("@IDMagazynu",Magazyny.AktualnyMagazyn.Id));
			db.BindComboAll(cmbGrupa, "GrupyTowarow.ComboNazwa.sql", "NazwaGrupy",  "NazwaGrupy", " " + T.R("Wszystkie grupy"));
			// Selects the all-groups entry using the same label text passed to BindComboAll above.
			this.cmbGrupa.SelectedValue = " " + T.R("Wszystkie grupy");
		}

		/// <summary>
		/// One shared handler for all combo and hint-box changes, hint-box clears, the refresh
		/// button and date selection in the tree.
		/// </summary>
		private void SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ReloadData();
		}

		private void frmSerialNumbersReport_Load(object sender, EventArgs e)
		{
			PreparePrintoutButtons(this.mnuSerialNumbersReport);

			// The stored connection string holds an encrypted password, so each consumer here gets
			// a decrypted copy.
			this.dynamicGrid.ConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
			this.dynamicGrid.UserID = Ustawienia.IdUzytkownika;
			this.dynamicGrid.SortedColumn = "Data";

			if (!Ustawienia.WarehouseLocations)
			{
				this.dynamicGrid.HideColumn("Lokalizacja");
			}

			if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
			{
				this.dynamicGrid.HideColumn("Cena Zakupu");
			}

			// ReloadData checks IsBinded, so filter events raised before this bind do not reload
			// anything.
			this.dynamicGrid.BindFromFile("Raporty.SerialNumbersDetailed.sql", "ID", GetSqlParams());

			lormenexSerials.SqlConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
			lormenexSerials.UserID = Ustawienia.IdUzytkownika;
			lormenexSerials.HintTextBoxMode = HintTextBoxModes.ComboBox;
			lormenexSerials.BindFromFile("SerialNumbers.SelectDistinct.sql", "ID", "number");

			lormenexArticles.SqlConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
			lormenexArticles.UserID = Ustawienia.IdUzytkownika;
			lormenexArticles.HintTextBoxMode = HintTextBoxModes.ComboBox;
			// Articles are grouped by name and keep the highest ID, so each name appears once.
			// GetSqlParams sends the article name, not this ID.
			lormenexArticles.Bind("SELECT max(IDTowaru) AS ID, Nazwa FROM Towar group by Nazwa", "ID", "Nazwa");

			lormenexCustomers.SqlConnectionString = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
			lormenexCustomers.UserID = Ustawienia.IdUzytkownika;
			lormenexCustomers.HintTextBoxMode = HintTextBoxModes.ComboBox;
			lormenexCustomers.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");
		}

		/// <summary>
		/// Escape reaches this handler even when a child control has focus, because KeyPreview is
		/// set to true in InitializeComponent.
		/// </summary>
		private void frmSerialNumbersReport_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				this.Close();
			}
		}

		private void ReloadData()
		{
			if (this.dynamicGrid.IsBinded)
			{
				this.dynamicGrid.SqlParameters = GetSqlParams();
				this.dynamicGrid.ReloadData(ReloadDataType.LoadFirstPage);
			}
		}

		/// <summary>
		/// A hint box with nothing selected reports SelectedID as Int32.MinValue, and that maps to
		/// DBNull. The customer filter sends its ID, while the article and serial filters send
		/// their text. The two text boxes are wrapped in %, so "ABC" becomes "%ABC%" and an empty
		/// box becomes "%%".
		/// </summary>
		public SqlParameter[] GetSqlParams()
		{
			List<SqlParameter> par = new List<SqlParameter> { 
				new SqlParameter("@DataOd", this.treDates.DataOd),
				new SqlParameter("@DataDo", this.treDates.DataDo),
				new SqlParameter("@IDMagazynu", this.cmbWarehouses.SelectedValue),
				new SqlParameter("@IDRodzajuRuchuMagazynowego", (this.cmbDocumentTypes.SelectedItem as ComboItem).Value) 
			};
			par.Add(new SqlParameter("@IDKontrahenta", lormenexCustomers.SelectedID == Int32.MinValue ? DBNull.Value : (object)lormenexCustomers.SelectedID));
			par.Add(new SqlParameter("@NazwaGrupy", this.cmbGrupa.SelectedValue));
			par.Add(new SqlParameter("@Nazwa", lormenexArticles.SelectedID != Int32.MinValue ? lormenexArticles.Text : (object)DBNull.Value));
			par.Add(new SqlParameter("@KodKreskowy", "%" + this.txtIndex.Text + "%"));
			par.Add(new SqlParameter("@NrDokumentu", "%" + this.txtDocNo.Text + "%"));
			par.Add(new SqlParameter("@IDGrupyKosztow", this.cmbGrupyKosztow.SelectedValue));

			par.Add(new SqlParameter("@SerialNumber", lormenexSerials.SelectedID != Int32.MinValue ? lormenexSerials.Text : (object)DBNull.Value));

			par.Add(new SqlParameter("@Lang", T.Language));
			return par.ToArray();
		}

		private void frmSerialNumbersReport_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (this.mnuSerialNumbersReport != null && !this.mnuSerialNumbersReport.IsDisposed)
			{
				this.mnuSerialNumbersReport.Dispose();
			}
		}

		private void dynamicGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// The grid's ID column holds an element of a stock movement, so it is first mapped to
			// its parent movement ID. A document opens only when that result is non-negative.
			Dictionary<string, object> selectedRow = dynamicGrid.GetFirstSelectedRow();

			if (selectedRow.ContainsKey("ID"))
			{
				int docId = (int)selectedRow["ID"];
				int realDocId = db.SqlIntQ("SELECT IDRuchuMagazynowego FROM dbo.ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @IDElementu", new SqlParameter("@IDElementu", docId));
				if (realDocId >= 0)
				{
					Program.g_FormaGlowna.OtworzDokument(realDocId);
				}
			}
		}

		/// <summary>
		/// The base handler runs first, and the form closes only when e.Serverd is set.
		/// </summary>
		private void dynamicGrid_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
		{
			OnSelvaRioException(sender, e);

			if (e.Serverd)
			{
				Close();
			}
		}

		private void frmSerialNumbersReport_RefreshView(object sender, EventArgs e)
		{
			ReloadData();
		}

		protected override Dictionary<string, string> GenerateFieldsMap()
		{
			// Empty hint-box text is replaced with a translated "all" label. Combos and dates are
			// shown as displayed.
			var dev = new Dictionary<string, string>()
				{
					 {T.R("Kontrahent"), string.IsNullOrEmpty(lormenexCustomers.Text) ? T.R("Wszyscy kontrahenci") : lormenexCustomers.Text},
					 {T.R("Towar"), string.IsNullOrEmpty(lormenexArticles.Text) ? T.R("Wszystkie towary") : lormenexArticles.Text},
					 {T.R("Magazyn"), cmbWarehouses.Text},
					 {T.R("Data od"), treDates.DataOd.ToShortDateString()},
					 {T.R("Data do"), treDates.DataDo.ToShortDateString()},
					 {T.R("Numer seryjny"), string.IsNullOrEmpty(lormenexSerials.Text) ? T.R("Wszystkie numery") : lormenexSerials.Text},
					 {T.R("Grupa"), cmbGrupa.Text},
					 {T.R("Grupa kosztów"), cmbGrupyKosztow.Text},
					 {T.R("Rodzaj dokumentu"), cmbDocumentTypes.Text}
				};
			return dev;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container. The grid toolbar is disposed separately in the
			// FormClosed handler.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a two-column table with a fixed 175-pixel left column that holds the
		/// left filters and the date tree. The wider right column holds the other filters and the
		/// results group. The Escape shortcut relies on KeyPreview being true.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSerialNumbersReport));
			DalnoZa.Utils.Session session1 = new DalnoZa.Utils.Session();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.pnlLeftFilters = new System.Windows.Forms.Panel();
			this.cmbGrupyKosztow = new System.Windows.Forms.ComboBox();
			this.cmbGrupa = new System.Windows.Forms.ComboBox();
			this.cmbDocumentTypes = new System.Windows.Forms.ComboBox();
			this.pnlFilters = new System.Windows.Forms.Panel();
			this.txtDocNo = new System.Windows.Forms.TextBox();
			this.lblDocNo = new System.Windows.Forms.Label();
			this.lormenexCustomers = new magazyn.HintTextBoxNS.HintTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lormenexSerials = new magazyn.HintTextBoxNS.HintTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblIndex = new System.Windows.Forms.Label();
			this.txtIndex = new System.Windows.Forms.TextBox();
			this.cmbWarehouses = new System.Windows.Forms.ComboBox();
			this.grpWyniki = new System.Windows.Forms.GroupBox();
			this.dynamicGrid = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
			this.mnuSerialNumbersReport = new magazyn.GridToolbar.GridToolbarCtrl();
			this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
			this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
			this.pnlLeftFilters.SuspendLayout();
			this.pnlFilters.SuspendLayout();
			this.grpWyniki.SuspendLayout();
			this.pnlLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRefresh
			// 
			this.btnRefresh.Image = global::magazyn.Properties.Resources.arrow_refresh;
			this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnRefresh.Location = new System.Drawing.Point(604, 36);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(24, 24);
			this.btnRefresh.TabIndex = 18;
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// pnlLeftFilters
			// 
			this.pnlLeftFilters.Controls.Add(this.cmbGrupyKosztow);
			this.pnlLeftFilters.Controls.Add(this.cmbGrupa);
			this.pnlLeftFilters.Controls.Add(this.cmbDocumentTypes);
			this.pnlLeftFilters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeftFilters.Location = new System.Drawing.Point(3, 3);
			this.pnlLeftFilters.Name = "pnlLeftFilters";
			this.pnlLeftFilters.Size = new System.Drawing.Size(169, 80);
			this.pnlLeftFilters.TabIndex = 15;
			// 
			// cmbGrupyKosztow
			// 
			this.cmbGrupyKosztow.FormattingEnabled = true;
			this.cmbGrupyKosztow.Location = new System.Drawing.Point(0, 49);
			this.cmbGrupyKosztow.Name = "cmbGrupyKosztow";
			this.cmbGrupyKosztow.Size = new System.Drawing.Size(169, 21);
			this.cmbGrupyKosztow.TabIndex = 11;
			this.cmbGrupyKosztow.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// cmbGrupa
			// 
			this.cmbGrupa.FormattingEnabled = true;
			this.cmbGrupa.Location = new System.Drawing.Point(0, 25);
			this.cmbGrupa.Name = "cmbGrupa";
			this.cmbGrupa.Size = new System.Drawing.Size(169, 21);
			this.cmbGrupa.TabIndex = 10;
			this.cmbGrupa.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// cmbDocumentTypes
			// 
			this.cmbDocumentTypes.FormattingEnabled = true;
			this.cmbDocumentTypes.Location = new System.Drawing.Point(0, 0);
			this.cmbDocumentTypes.Name = "cmbDocumentTypes";
			this.cmbDocumentTypes.Size = new System.Drawing.Size(169, 21);
			this.cmbDocumentTypes.TabIndex = 9;
			this.cmbDocumentTypes.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// pnlFilters
			// 
			this.pnlFilters.Controls.Add(this.txtDocNo);
			this.pnlFilters.Controls.Add(this.lblDocNo);
			this.pnlFilters.Controls.Add(this.lormenexCustomers);
			this.pnlFilters.Controls.Add(this.label3);
			this.pnlFilters.Controls.Add(this.lormenexArticles);
			this.pnlFilters.Controls.Add(this.label2);
			this.pnlFilters.Controls.Add(this.lormenexSerials);
			this.pnlFilters.Controls.Add(this.label1);
			this.pnlFilters.Controls.Add(this.btnRefresh);
			this.pnlFilters.Controls.Add(this.lblIndex);
			this.pnlFilters.Controls.Add(this.txtIndex);
			this.pnlFilters.Controls.Add(this.cmbWarehouses);
			this.pnlFilters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFilters.Location = new System.Drawing.Point(178, 3);
			this.pnlFilters.Name = "pnlFilters";
			this.pnlFilters.Size = new System.Drawing.Size(631, 80);
			this.pnlFilters.TabIndex = 14;
			// 
			// txtDocNo
			// 
			this.txtDocNo.Location = new System.Drawing.Point(451, 52);
			this.txtDocNo.Name = "txtDocNo";
			this.txtDocNo.Size = new System.Drawing.Size(147, 20);
			this.txtDocNo.TabIndex = 27;
			// 
			// lblDocNo
			// 
			this.lblDocNo.Location = new System.Drawing.Point(366, 55);
			this.lblDocNo.Name = "lblDocNo";
			this.lblDocNo.Size = new System.Drawing.Size(81, 13);
			this.lblDocNo.TabIndex = 26;
			this.lblDocNo.Text = "Nr dokumentu";
			this.lblDocNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lormenexCustomers
			// 
			this.lormenexCustomers.AutoLinkItemAndAccountColumns = false;
			this.lormenexCustomers.BindIfNotEnabled = true;
			this.lormenexCustomers.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
			this.lormenexCustomers.CustomBinder = null;
			this.lormenexCustomers.DynamicGrid = null;
			this.lormenexCustomers.FiltersTable = "Filters";
			this.lormenexCustomers.GridSettingsTable = "GridSettings";
			this.lormenexCustomers.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
			this.lormenexCustomers.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
			this.lormenexCustomers.IdColumn = null;
			this.lormenexCustomers.Location = new System.Drawing.Point(88, 1);
			this.lormenexCustomers.Mandatory = false;
			this.lormenexCustomers.Name = "lormenexCustomers";
			this.lormenexCustomers.NameColumn = null;
			this.lormenexCustomers.ReadOnly = false;
			this.lormenexCustomers.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
			this.lormenexCustomers.SelectedID = int.MinValue;
			this.lormenexCustomers.Size = new System.Drawing.Size(275, 20);
			this.lormenexCustomers.SqlConnectionString = null;
			this.lormenexCustomers.SqlParameters = null;
			this.lormenexCustomers.SqlQuery = null;
			this.lormenexCustomers.TabIndex = 25;
			this.lormenexCustomers.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
			this.lormenexCustomers.TextBoxCleared += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 13);
			this.label3.TabIndex = 24;
			this.label3.Text = "Kontrahent";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lormenexArticles
			// 
			this.lormenexArticles.AutoLinkItemAndAccountColumns = false;
			this.lormenexArticles.BindIfNotEnabled = true;
			this.lormenexArticles.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
			this.lormenexArticles.CustomBinder = null;
			this.lormenexArticles.DynamicGrid = null;
			this.lormenexArticles.FiltersTable = "Filters";
			this.lormenexArticles.GridSettingsTable = "GridSettings";
			this.lormenexArticles.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
			this.lormenexArticles.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
			this.lormenexArticles.IdColumn = null;
			this.lormenexArticles.Location = new System.Drawing.Point(88, 26);
			this.lormenexArticles.Mandatory = false;
			this.lormenexArticles.Name = "lormenexArticles";
			this.lormenexArticles.NameColumn = null;
			this.lormenexArticles.ReadOnly = false;
			this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
			this.lormenexArticles.SelectedID = int.MinValue;
			this.lormenexArticles.Size = new System.Drawing.Size(275, 20);
			this.lormenexArticles.SqlConnectionString = null;
			this.lormenexArticles.SqlParameters = null;
			this.lormenexArticles.SqlQuery = null;
			this.lormenexArticles.TabIndex = 23;
			this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
			this.lormenexArticles.TextBoxCleared += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 13);
			this.label2.TabIndex = 22;
			this.label2.Text = "Towar";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lormenexSerials
			// 
			this.lormenexSerials.AutoLinkItemAndAccountColumns = false;
			this.lormenexSerials.BindIfNotEnabled = true;
			this.lormenexSerials.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
			this.lormenexSerials.CustomBinder = null;
			this.lormenexSerials.DynamicGrid = null;
			this.lormenexSerials.FiltersTable = "Filters";
			this.lormenexSerials.GridSettingsTable = "GridSettings";
			this.lormenexSerials.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
			this.lormenexSerials.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
			this.lormenexSerials.IdColumn = null;
			this.lormenexSerials.Location = new System.Drawing.Point(88, 52);
			this.lormenexSerials.Mandatory = false;
			this.lormenexSerials.Name = "lormenexSerials";
			this.lormenexSerials.NameColumn = null;
			this.lormenexSerials.ReadOnly = false;
			this.lormenexSerials.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
			this.lormenexSerials.SelectedID = int.MinValue;
			this.lormenexSerials.Size = new System.Drawing.Size(275, 20);
			this.lormenexSerials.SqlConnectionString = null;
			this.lormenexSerials.SqlParameters = null;
			this.lormenexSerials.SqlQuery = null;
			this.lormenexSerials.TabIndex = 21;
			this.lormenexSerials.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
			this.lormenexSerials.TextBoxCleared += new System.EventHandler<System.EventArgs>(this.SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(79, 13);
			this.label1.TabIndex = 20;
			this.label1.Text = "Numer seryjny";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIndex
			// 
			this.lblIndex.Location = new System.Drawing.Point(369, 30);
			this.lblIndex.Name = "lblIndex";
			this.lblIndex.Size = new System.Drawing.Size(78, 13);
			this.lblIndex.TabIndex = 17;
			this.lblIndex.Text = "Kod kreskowy";
			this.lblIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtIndex
			// 
			this.txtIndex.Location = new System.Drawing.Point(451, 26);
			this.txtIndex.Name = "txtIndex";
			this.txtIndex.Size = new System.Drawing.Size(147, 20);
			this.txtIndex.TabIndex = 16;
			// 
			// cmbWarehouses
			// 
			this.cmbWarehouses.FormattingEnabled = true;
			this.cmbWarehouses.Location = new System.Drawing.Point(369, 0);
			this.cmbWarehouses.Name = "cmbWarehouses";
			this.cmbWarehouses.Size = new System.Drawing.Size(259, 21);
			this.cmbWarehouses.TabIndex = 8;
			this.cmbWarehouses.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// grpWyniki
			// 
			this.grpWyniki.Controls.Add(this.dynamicGrid);
			this.grpWyniki.Controls.Add(this.mnuSerialNumbersReport);
			this.grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpWyniki.Location = new System.Drawing.Point(178, 89);
			this.grpWyniki.Name = "grpWyniki";
			this.grpWyniki.Size = new System.Drawing.Size(631, 481);
			this.grpWyniki.TabIndex = 17;
			this.grpWyniki.TabStop = false;
			this.grpWyniki.Text = "Wyniki:";
			// 
			// dynamicGrid
			// 
			this.dynamicGrid.AllowDescriptionRows = false;
			this.dynamicGrid.AllowUpDownItemsOrdering = false;
			this.dynamicGrid.AutoLinkItemAndAccountColumns = true;
			this.dynamicGrid.BackColor = System.Drawing.SystemColors.Window;
			this.dynamicGrid.BlockDataReloading = false;
			this.dynamicGrid.BlockRowManipulation = false;
			this.dynamicGrid.BlockSaveSettings = false;
			this.dynamicGrid.BoldColumn = null;
			this.dynamicGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dynamicGrid.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dynamicGrid.ColumnsToHide")));
			this.dynamicGrid.ConnectionString = null;
			this.dynamicGrid.DescRowNrColumn = null;
			this.dynamicGrid.DescRowsNullColumn = null;
			this.dynamicGrid.DescRowTextColumn = null;
			this.dynamicGrid.DescRowTextMaxLength = 100;
			this.dynamicGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dynamicGrid.FiltersTable = "Filters";
			this.dynamicGrid.GridSettingsTable = "GridSettings";
			this.dynamicGrid.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dynamicGrid.HeavyColumns")));
			this.dynamicGrid.HiddenColumnsThreshold = 10;
			this.dynamicGrid.IsBinded = false;
			this.dynamicGrid.IsWarehouseIndependent = false;
			this.dynamicGrid.LinkAccountIDColumn = "IDKontrahenta";
			this.dynamicGrid.LinkAccountNameColumn = "Kontrahent";
			this.dynamicGrid.LinkItemIdColumn = "IDTowaru";
			this.dynamicGrid.LinkItemNameColumn = "Nazwa";
			this.dynamicGrid.Location = new System.Drawing.Point(3, 41);
			this.dynamicGrid.MultiSelect = false;
			this.dynamicGrid.Name = "dynamicGrid";
			this.dynamicGrid.NoLock = false;
			this.dynamicGrid.NoRowsLabel = "Brak pasujących wierszy";
			this.dynamicGrid.NoSelectionAtFirstLoad = false;
			this.dynamicGrid.PagingMode = false;
			this.dynamicGrid.PagingModeSwithingEnabled = true;
			this.dynamicGrid.ResizeAllRows = true;
			session1.Key = "_DynamicGridCtrl";
			session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
			session1.UserID = -1;
			this.dynamicGrid.Session = session1;
			this.dynamicGrid.SettingsLoaded = false;
			this.dynamicGrid.ShowCloseButton = false;
			this.dynamicGrid.Size = new System.Drawing.Size(625, 437);
			this.dynamicGrid.SortAscending = true;
			this.dynamicGrid.SortedColumn = null;
			this.dynamicGrid.SqlParameters = null;
			this.dynamicGrid.SqlQuery = null;
			this.dynamicGrid.TabIndex = 1;
			this.dynamicGrid.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dynamicGrid_CellMouseDoubleClick);
			this.dynamicGrid.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dynamicGrid_SelvaRioExceptionEventHandler);
			// 
			// mnuSerialNumbersReport
			// 
			this.mnuSerialNumbersReport.BtnAddRowName = "&Dodaj";
			this.mnuSerialNumbersReport.BtnDeleteRowRowName = "&Usuń";
			this.mnuSerialNumbersReport.BtnEditRowName = "&Edytuj";
			this.mnuSerialNumbersReport.BtnExportToExcelName = "Eksport do E&xcela";
			this.mnuSerialNumbersReport.BtnHistoryName = "&Historia";
			this.mnuSerialNumbersReport.BtnOpenName = "&Otwórz";
			this.mnuSerialNumbersReport.BtnPrintName = "D&rukuj";
			this.mnuSerialNumbersReport.ClipboardSupport = false;
			this.mnuSerialNumbersReport.DeleteRowDelegateMethod = null;
			this.mnuSerialNumbersReport.DynamicGrid = this.dynamicGrid;
			this.mnuSerialNumbersReport.EditOnDblClick = true;
			this.mnuSerialNumbersReport.IsPermissionsDesignMode = false;
			this.mnuSerialNumbersReport.Location = new System.Drawing.Point(3, 16);
			this.mnuSerialNumbersReport.Name = "mnuSerialNumbersReport";
			this.mnuSerialNumbersReport.ShowBtnAddRow = false;
			this.mnuSerialNumbersReport.ShowBtnDeleteRow = false;
			this.mnuSerialNumbersReport.ShowBtnDropDownPrint = false;
			this.mnuSerialNumbersReport.ShowBtnEditRow = false;
			this.mnuSerialNumbersReport.ShowBtnExportToExcel = true;
			this.mnuSerialNumbersReport.ShowBtnHistory = false;
			this.mnuSerialNumbersReport.ShowBtnOpen = false;
			this.mnuSerialNumbersReport.ShowBtnPrint = true;
			this.mnuSerialNumbersReport.Size = new System.Drawing.Size(625, 25);
			this.mnuSerialNumbersReport.TabIndex = 0;
			this.mnuSerialNumbersReport.Text = "gridToolbarCtrl1";
			// 
			// treDates
			// 
			this.treDates.CenturyNodeVisible = true;
			this.treDates.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
			this.treDates.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
			this.treDates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treDates.Location = new System.Drawing.Point(3, 89);
			this.treDates.Name = "treDates";
			this.treDates.Size = new System.Drawing.Size(169, 481);
			this.treDates.TabIndex = 16;
			this.treDates.WybranoDaty += new System.EventHandler(this.SelectedIndexChanged);
			// 
			// pnlLayout
			// 
			this.pnlLayout.ColumnCount = 2;
			this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
			this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlLayout.Controls.Add(this.grpWyniki, 1, 1);
			this.pnlLayout.Controls.Add(this.treDates, 0, 1);
			this.pnlLayout.Controls.Add(this.pnlFilters, 1, 0);
			this.pnlLayout.Controls.Add(this.pnlLeftFilters, 0, 0);
			this.pnlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLayout.Location = new System.Drawing.Point(0, 0);
			this.pnlLayout.Name = "pnlLayout";
			this.pnlLayout.RowCount = 2;
			this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
			this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.pnlLayout.Size = new System.Drawing.Size(812, 573);
			this.pnlLayout.TabIndex = 3;
			// 
			// frmSerialNumbersReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(812, 573);
			this.Controls.Add(this.pnlLayout);
			this.DynamicGrid = this.dynamicGrid;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmSerialNumbersReport";
			this.ReportName = "Szczegółowy raport numerów seryjnych";
			this.Text = "Szczegółowy raport numerów seryjnych";
			this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmSerialNumbersReport_RefreshView);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSerialNumbersReport_FormClosed);
			this.Load += new System.EventHandler(this.frmSerialNumbersReport_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmSerialNumbersReport_KeyUp);
			this.pnlLeftFilters.ResumeLayout(false);
			this.pnlFilters.ResumeLayout(false);
			this.pnlFilters.PerformLayout();
			this.grpWyniki.ResumeLayout(false);
			this.grpWyniki.PerformLayout();
			this.pnlLayout.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
