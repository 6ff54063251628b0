/*
 * Builds a multi-tab search window over items, documents, accounts, deliveries and serial numbers.
 * It either browses freely or, in a select mode, is narrowed to one tab for picking a result.
 * Construction runs in a fixed order: the designer controls are created, filter controls for extra
 * item columns from DedicatedColumnsDAO are generated into a flow panel and kept in a dictionary
 * keyed by column name, grid column visibility is set from the settings and from that dictionary,
 * and only then are tabs prepared or removed. Those filter controls route their change events to
 * the articles-tab refresh. On load the form either restores the saved tab or runs the first
 * search for its select mode.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Documents;
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Properties;
using magazyn.Forms.Base;
using Timer = System.Windows.Forms.Timer;

namespace magazyn.Forms
{
	public partial class frmSearch : SelvaRioForm
	{
		#region Fields (28)

		public new event EventHandler ArticlesGridDataLoaded;
		protected Dictionary<string, object> m_dictAccountDC = new Dictionary<string, object>();
		protected bool m_canClose = true;
		protected frmMain m_frmMain;
		/// <summary>
		/// Maps a dedicated column name to its filter control, and the value type depends on the
		/// column type. Decimal and Expression get a KeyValuePair&lt;ComboBox, TextBox&gt;, Bool a
		/// CheckBox, Date a KeyValuePair&lt;DateTimePicker, ComboBox&gt; with the picker first,
		/// Combo and ComboDef a ComboBox, and anything else a TextBox. Readers must cast by column
		/// type. SetUpColumnsVisibility reads it, so PrepareDedicatedColumns must fill it first.
		/// </summary>
		protected Dictionary<string, object> m_dictDedicatedControls;
		protected bool m_isSNTabPrepared;
		protected bool m_isContractorsTabPrepared;
		protected bool m_isDocumentsTabPrepared;
		protected bool m_isArticlesTabPrepared;
		protected bool m_isDeliveriesTabPrepared;
		/// <summary>
		/// Set once in Construct; it decides which tabs survive, which select buttons show and
		/// which search runs on load.
		/// </summary>
		protected SearchFormSelectModes m_selectMode;
		private bool m_isResizeLoop;
		private int m_selectedElement;
		private List<int> m_selectedElements = new List<int>();
		/// <summary>
		/// Stays DocumentID.None until something assigns a selection.
		/// </summary>
		private DocumentID m_selectedDocumentID = DocumentID.None;
		private bool m_multiselect;
		private RRM m_defaultDocumentType;
		private bool m_onlyItemsOnStock;
		private bool m_blockAllWarehouses;
		private bool m_documentsReloadOnDeadlock;
		/// <summary>
		/// Defaults to the moment the form instance is created, not the moment it is shown.
		/// </summary>
		private DateTime m_onlyItemsOnStockDate = DateTime.Now;

		#endregion Fields

		#region Constructors (4)

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panelArticlesControls;
        
        
        private DynamicGridCtrl dgcArticles;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabArticles;
        private System.Windows.Forms.TabPage tabDocuments;
        private System.Windows.Forms.TabPage tabContractors;
        private System.Windows.Forms.TextBox txtArticleBarcode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.ComboBox cmbArticleOperator;
        protected System.Windows.Forms.TextBox txtArticleState;
        private System.Windows.Forms.Label label5;
        protected magazyn.Controls.TreeComboBox cmbArticleGroup;
        protected System.Windows.Forms.CheckBox chkArchive;
        protected System.Windows.Forms.CheckBox chkServices;
        protected System.Windows.Forms.CheckBox chkArticles;
        protected System.Windows.Forms.CheckBox chkMaxState;
        protected System.Windows.Forms.CheckBox chkArticleAllRepositories;
        protected System.Windows.Forms.CheckBox chkMinState;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DynamicGridCtrl dgcDocuments;
        private System.Windows.Forms.Panel pnlDocuments;
        private System.Windows.Forms.Label lblTowarDokumentu;
        private System.Windows.Forms.Label lblDocumentForContractor;
        private System.Windows.Forms.Label lblTypDokumentu;
        private System.Windows.Forms.ComboBox cmbDocumentType;
        private HintTextBoxNS.HintTextBox lormenexDocumentForContractor;
        private HintTextBoxNS.HintTextBox lormenexDocumentWithArticle;
        private HintTextBoxNS.HintTextBox lormenexDocumentText;
        private System.Windows.Forms.Label label3;
        protected System.Windows.Forms.CheckBox chkDocumentAllRepositories;
        private System.Windows.Forms.TextBox txtDocumentBarcode;
        private System.Windows.Forms.Label lblKodKreskowyDokumentu;
        private System.Windows.Forms.TextBox txtDocumentNotes;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel3;
        private DynamicGridCtrl dgcContractors;
        private HintTextBoxNS.HintTextBox lormenexContractorsText;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtContractorsNIP;
        private System.Windows.Forms.Label lblNIP;
        protected System.Windows.Forms.CheckBox chkEmployees;
        protected System.Windows.Forms.CheckBox chkSupliers;
        protected System.Windows.Forms.CheckBox chkRecipents;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private magazyn.GridToolbar.GridToolbarCtrl toolBarArticles;
        private System.Windows.Forms.ToolStripButton btnChange;
        private System.Windows.Forms.ToolStripButton btnLabelsEditor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private magazyn.GridToolbar.GridToolbarCtrl toolBarDocuments;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private magazyn.GridToolbar.GridToolbarCtrl toolBarContractors;
        private System.Windows.Forms.Button btnRefreshArticles;
        private System.Windows.Forms.Button btnRefreshDocuments;
        private System.Windows.Forms.Button btnRefreshContractors;
        private System.Windows.Forms.TextBox txtArticleName;
        protected System.Windows.Forms.CheckBox chkProducts;
        private System.Windows.Forms.Panel pnlAccountDC;
        private System.Windows.Forms.Panel pnlItemsButtons;
        private System.Windows.Forms.Button btnSelectItem;
        private System.Windows.Forms.Button btnSelectAllItems;
        private System.Windows.Forms.Panel pnlAccountsButtons;
        private System.Windows.Forms.Button btnSelectAllAccounts;
        private System.Windows.Forms.Button btnSelectAccount;
        private System.Windows.Forms.Panel pnlDocumentButtons;
        private System.Windows.Forms.Button btnSelectDocument;
        private System.Windows.Forms.TabPage tabDeliveries;
        private System.Windows.Forms.TableLayoutPanel tblDeliveries;
        private System.Windows.Forms.ToolStripContainer tscDeliveries;
        private DynamicGridCtrl dgcDeliveries;
        private GridToolbar.GridToolbarCtrl gtcDeliveries;
        private System.Windows.Forms.Panel pnlDeliveries;
        private System.Windows.Forms.Button btnRefreshDeliveries;
        private HintTextBoxNS.HintTextBox lormenexDeliveries;
        private System.Windows.Forms.Label label6;
        private HintTextBoxNS.HintTextBox lormenexDeliveriesSupplier;
        private HintTextBoxNS.HintTextBox lormenexDeliveriesItem;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private HintTextBoxNS.HintTextBox lormenexDlvLocations;
        private System.Windows.Forms.Label lblDlvLocation;
        protected System.Windows.Forms.ComboBox cmbDeliveriesItemGroup;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblDlvSeries;
        private System.Windows.Forms.TextBox txtDlvSeries;
        private HintTextBoxNS.HintTextBox lormenexDlvDocuments;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabSN;
        private System.Windows.Forms.TableLayoutPanel tlpSN;
        private System.Windows.Forms.Panel pnlSN;
        private System.Windows.Forms.ToolStripContainer tscSN;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgcSN;
        private magazyn.GridToolbar.GridToolbarCtrl gtSN;
        private magazyn.HintTextBoxNS.HintTextBox lormenexSNDoc;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblSNSeries;
        private System.Windows.Forms.TextBox txtSNSeries;
        private magazyn.HintTextBoxNS.HintTextBox lormenexSNLocation;
        private System.Windows.Forms.Label lblSNLocation;
        protected System.Windows.Forms.ComboBox cmbSNGroup;
        private System.Windows.Forms.Label label16;
        private magazyn.HintTextBoxNS.HintTextBox lormenexSNAccount;
        private magazyn.HintTextBoxNS.HintTextBox lormenexSNItem;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnSNRefresh;
        private magazyn.HintTextBoxNS.HintTextBox lormenexSN;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ToolStripButton tsbDeliveriesLabels;
        private System.Windows.Forms.ToolStripButton tsbSNLabels;
        private System.Windows.Forms.ToolStripButton btnCopyArticle;
        private System.Windows.Forms.FlowLayoutPanel pnlDedicatedColumns;
        protected System.Windows.Forms.CheckBox chkAccountArchive;
        protected System.Windows.Forms.CheckBox chkDocCurrentYear;
        private System.Windows.Forms.CheckBox chkOnStock;
        private System.Windows.Forms.ToolStripDropDownButton btnCreateDocument;
        private System.Windows.Forms.ToolStripDropDownButton btnCreateDocForAccount;
        private System.Windows.Forms.ToolStripButton btnItemComponents;
        protected System.Windows.Forms.CheckBox chkSNAllWarehouse;
        private System.Windows.Forms.ToolStripDropDownButton btnCreateDocForSerialNumbers;
        private System.Windows.Forms.ToolStripButton btnJoinItems;
        private System.Windows.Forms.ToolStripButton btnJoinAccounts;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbDocCompanyAccount;
        private System.Windows.Forms.ToolStripButton btnImport;
        private System.Windows.Forms.CheckBox chkHide;
        private System.Windows.Forms.Button btnClearArticles;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripDropDownButton btnCreateDocumentForDeliveries;
        private System.Windows.Forms.TextBox txtSeries;
        private System.Windows.Forms.Label lblSeries;
        private System.Windows.Forms.ToolStripButton btnUpdateSN;
        protected System.Windows.Forms.CheckBox chkDlvAllWarehouse;
        protected System.Windows.Forms.CheckBox chkDocCurrentMonth;
        private System.Windows.Forms.ToolStripButton btnAccountChange;

        /// <summary>
		/// Wybrany element
		/// </summary>
		public int SelectedElement
		{
			get
			{
				return m_selectedElement;
			}
			set
			{
				m_selectedElement = value;
			}
		}

		/// <summary>
		/// Lista wybranych elementow
		/// </summary>
		public List<int> SelectedElements
		{
			get
			{
				return m_selectedElements;
			}
			set
			{
				m_selectedElements = value;
			}
		}

		/// <summary>
		/// Wybrany dokument
		/// </summary>
		public DocumentID SelectedDocumentID
		{
			get
			{
				return m_selectedDocumentID;
			}
			set
			{
				m_selectedDocumentID = value;
			}
		}

		/// <summary>
		/// Wybrana nazwa towaru
		/// </summary>
		public string SelectedItemName { get; set; }

		/// <summary>
		/// Pozwala na wielokrotny wybór elementów listy
		/// </summary>
		public bool Multiselect
		{
			get
			{
				return m_multiselect;
			}
			set
			{
				m_multiselect = value;
				// Each select-all button belongs to one mode: Items toggles the items button and
				// Accounts the accounts button, while other modes only store the flag. The null
				// checks let the setter run when a button has not been created.
				if (m_selectMode == SearchFormSelectModes.Items && btnSelectAllItems != null)
				{
					btnSelectAllItems.Visible = value;
				}
				if (m_selectMode == SearchFormSelectModes.Accounts && btnSelectAllAccounts != null)
				{
					btnSelectAllAccounts.Visible = value;
				}
			}
		}

		/// <summary>
		/// Dokument domyślny
		/// </summary>
		public RRM DefaultDocumentType
		{
			get
			{
				return m_defaultDocumentType;
			}
			set
			{
				m_defaultDocumentType = value;
			}
		}

		/// <summary>
		/// Pozwala na wyświetlanie w gridzie tylko towarów oznaczonych jako produkty
		/// </summary>
		public bool OnlyProducts
		{
			set
			{
				// Write-only. True forces the products checkbox on and locks it so the user cannot
				// widen the list. False unlocks it but also clears it, so any earlier user choice
				// is lost.
				if (value)
				{
					chkProducts.Checked = true;
					chkProducts.Enabled = false;
				}
				else
				{
					chkProducts.Checked = false;
					chkProducts.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Czy pokazywać tylko towary na stanie
		/// </summary>
		public bool OnlyItemsOnStock
		{
			get
			{
				return m_onlyItemsOnStock;
			}
			set
			{
				m_onlyItemsOnStock = value;
			}
		}

		/// <summary>
		/// Określa, co na temat stanu magazynu wiemy na dany czas. Czas drukowany przy
		/// wartościach magazynu przy kolekcji rekordów.
		/// </summary>
		public DateTime OnlyItemsOnStockDate
		{
			get
			{
				return m_onlyItemsOnStockDate;
			}
			set
			{
				m_onlyItemsOnStockDate = value;
			}
		}

		/// <summary>
		/// Blokuje zaznaczenie opcji 'Uwzględniaj wszystkie magazyny'. Przydatne przy
		/// wyborze towaru z okna kreatora dokumentu.
		/// </summary>
		public bool BlockAllWarehouses
		{
			get
			{
				return m_blockAllWarehouses;
			}
			set
			{
				m_blockAllWarehouses = value;
				// Only enables or disables the two all-warehouses checkboxes and leaves their
				// Checked state alone, so a box that is already ticked stays ticked while blocked.
				if (chkArticleAllRepositories != null)
				{
					chkArticleAllRepositories.Enabled = !value;
				}
				if (chkDocumentAllRepositories != null)
				{
					chkDocumentAllRepositories.Enabled = !value;
				}
			}
		}

		/// <summary>
		/// Kontrolka przechowująca towary.
		/// </summary>
		public DynamicGridCtrl DgArticles
		{
			get
			{
				return dgcArticles;
			}
		}

		#endregion ArticlesGridDataLoaded

		#region Methods (11)

		/// <summary>
		/// Browsing form with no select mode, so every tab is prepared.
		/// </summary>
		public frmSearch(frmMain frmMain)
		{
			Construct(frmMain, SearchFormSelectModes.None);
		}

		public frmSearch(frmMain frmMain, SearchFormSelectModes selectMode)
		{
			Construct(frmMain, selectMode);
		}

		public frmSearch(frmMain frmMain, SearchFormSelectModes selectMode, RRM defaultDocType)
		{
			// Stored before Construct runs, so the default document type is already in place while
			// the tabs are prepared.
			m_defaultDocumentType = defaultDocType;
			Construct(frmMain, selectMode);
		}
		private void Construct(frmMain frmMain, SearchFormSelectModes selectMode)
		{
			m_selectMode = selectMode;
			m_frmMain = frmMain;
			// The designer controls must exist before any step below touches the grids, panels or
			// checkboxes.
			InitializeComponent();
			T.Translate(this, toolTip);
			try
			{
				// The wait cursor covers the database reads done during setup. The finally block
				// restores it even if a query throws, though the exception still leaves the
				// constructor.
				Cursor = Cursors.WaitCursor;

				#region Ladowanie dedykowanych kolumn

				// Must run before SetUpColumnsVisibility, which checks m_dictDedicatedControls to
				// decide which dedicated grid columns stay hidden.
				PrepareDedicatedColumns();

				#endregion

				SetUpColumnsVisibility();

				// Items and Documents modes skip this because PrepareTabs removes the contractors
				// tab for them anyway.
				if (m_selectMode == SearchFormSelectModes.None || m_selectMode == SearchFormSelectModes.Accounts)
				{
					SetUpContractorsVisibility();
				}

				// The chained assignments make each select button and its panel visible only in
				// the matching mode; in None mode all three stay hidden.
				btnSelectItem.Visible = pnlItemsButtons.Visible = selectMode == SearchFormSelectModes.Items;
				btnSelectAccount.Visible = pnlAccountsButtons.Visible = selectMode == SearchFormSelectModes.Accounts;
				btnSelectDocument.Visible = pnlDocumentButtons.Visible = selectMode == SearchFormSelectModes.Documents;

				// In any select mode, automatic linking of item and account columns is turned off
				// on every grid and on two lookup boxes.
				if (m_selectMode != SearchFormSelectModes.None)
				{
					lormenexDocumentText.AutoLinkItemAndAccountColumns =
					lormenexSN.AutoLinkItemAndAccountColumns =
					dgcSN.AutoLinkItemAndAccountColumns =
					dgcContractors.AutoLinkItemAndAccountColumns =
					dgcDocuments.AutoLinkItemAndAccountColumns =
					dgcArticles.AutoLinkItemAndAccountColumns =
					dgcDeliveries.AutoLinkItemAndAccountColumns = false;
				}

                // Subscribes the form to the settings, items, accounts and movements change
                // events. They are attached only after the controls have been set up.
                Ustawienia.ZmodyfikowanoDaneUstawienEvent += Ustawienia_ZmodyfikowanoDaneUstawienEvent;
                Magazyny.ZmodyfikowanoDaneTowarowEvent += Magazyny_ZmodyfikowanoDaneTowarowEvent;
                Magazyny.ZmodyfikowanoDaneKontrahentowEvent += Magazyny_ZmodyfikowanoDaneKontrahentowEvent;
                Magazyny.ZmodyfikowanoDaneRuchowEvent += Magazyny_ZmodyfikowanoDaneRuchowEvent;

				WidocznoscKontrolek.UstawDlaObiektu(this);

				btnItemComponents.Visible = Ustawienia.AllowItemComponents;

				// Only a result of exactly 1 shows the delete-row button on the documents toolbar;
				// any other value, including 0, hides it.
				int isAdmin = db.SqlInt(
					"Uzytkownik.CzyAdmin.sql",
					new SqlParameter("@IdUzytkownika", Ustawienia.IdUzytkownika));

				toolBarDocuments.ShowBtnDeleteRow = (isAdmin == 1);

				// Runs last, so tab preparation sees the final column visibility and control
				// setup.
				PrepareTabs();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Adds or removes the contractors tab to match the visibility setting, and checks Contains
		/// first so the page is never added twice or removed when it is absent. Each role checkbox
		/// takes both its visibility and its checked state from the same setting, so a hidden role
		/// is also unchecked. The contractor filter on the documents tab follows the visibility
		/// setting.
		/// </summary>
		private void SetUpContractorsVisibility()
		{
			if (!Ustawienia.WidocznoscKontrahentow && tabControl.TabPages.Contains(tabContractors))
			{
				tabControl.TabPages.Remove(tabContractors);
			}
			else if (Ustawienia.WidocznoscKontrahentow && !tabControl.TabPages.Contains(tabContractors))
			{
				tabControl.TabPages.Add(tabContractors);
			}
			chkRecipents.Visible = chkRecipents.Checked = Ustawienia.KontrahenciOdbiorcy;
			chkSupliers.Visible = chkSupliers.Checked = Ustawienia.KontrahenciDostawcy;
			chkEmployees.Visible = chkEmployees.Checked = Ustawienia.KontrahenciPracownicy;
			lblDocumentForContractor.Visible = Ustawienia.WidocznoscKontrahentow;
			lormenexDocumentForContractor.Visible = Ustawienia.WidocznoscKontrahentow;
		}

		/// <summary>
		/// When prices may be seen, the four price columns are shown and, in None mode only, the
		/// value column gets a summed total. Otherwise six price-related columns are hidden and the
		/// total is removed.
		/// </summary>
		private void SetUpColumnsVisibility()
		{
			// widoczność wartości i cen
			if (Ustawienia._WidocznoscCen())
			{
				dgcArticles.ShowColumn("Wartość");
				dgcArticles.ShowColumn("Cena Zakupu");
				dgcArticles.ShowColumn("Cena Sprzedaży");
				dgcArticles.ShowColumn("Sugerowana cena zakupu");

				if (m_selectMode == SearchFormSelectModes.None)
				{
					dgcArticles.AddSummedColumn("Wartość", T.R("Suma wartości magazynu: "));
				}
			}
			else
			{
				dgcArticles.HideColumn("Wartość");
				dgcArticles.HideColumn("Cena Zakupu");
				dgcArticles.HideColumn("Cena Sprzedaży");
				dgcArticles.HideColumn("Sugerowana cena zakupu");
				dgcArticles.HideColumn("Domyślna marża");
				dgcArticles.HideColumn("Domyślny narzut");
				dgcArticles.RemoveSummedColumn("Wartość");
			}

			// widoczność cen zakupu
			if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
			{
				dgcArticles.HideColumn("Domyślny narzut");
				dgcArticles.HideColumn("Domyślna marża");
				dgcArticles.HideColumn("Cena Zakupu");
				dgcArticles.HideColumn("Sugerowana cena zakupu");
			}

			// kolumny dedykowane
			using (dbReader r = new dbReader("DedykowanaKolumna.Select.sql", new SqlParameter("@Tabela", "Towar")))
			{
				while (r.Read())
				{
					string column = r.Column("Kolumna");
					if (m_dictDedicatedControls.ContainsKey(column) && dgcArticles.ColumnsToHide.Contains(column))
					{
						dgcArticles.ColumnsToHide.Remove(column);
					}
					else if (!m_dictDedicatedControls.ContainsKey(column) && !dgcArticles.ColumnsToHide.Contains(column))
					{
						dgcArticles.ColumnsToHide.Add(column);
					}
				}
			}
		}

		/// <summary>
		/// Builds one row, 21 pixels high, per dedicated column into pnlDedicatedColumns and
		/// records each row's filter control in m_dictDedicatedControls. All labels share one
		/// width, the widest measured label plus the margin, so the inputs line up. Every row ends
		/// up labelLeft + 155 wide. For Decimal, Expression and Date the inner panel is 90 + 5 + 45
		/// = 140, for the other types the control is 140, and three margins of 5 are added to each.
		/// With a widest label of 80, every row is 235 wide.
		/// </summary>
		private void PrepareDedicatedColumns()
		{
			int controlWidth = 90;
			int operatorWidth = 45;
			int comboWidth = 140;
			int margin = 5; // odleglosc miedzy kontrolkami
			int knownHeight = 21; // wysokosc w pikselach, na ktora patrzymy
			int labelLeft = 0;
			int columnCount = 0;
			// Created before the early return, so an empty list still leaves an empty dictionary
			// for SetUpColumnsVisibility to query.
			m_dictDedicatedControls = new Dictionary<string, object>();
			List<Label> labels = new List<Label>();

			var lstDC = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true, (RRM)null, (string)null, Trilean.Unset, Trilean.True);
			if (lstDC.Count == 0)
			{
				return;
			}

			using (Graphics g = CreateGraphics())
			{
				foreach (var DC in lstDC)
				{
					// The measured width is truncated to int before the margin is added. A label
					// measuring 75.6 pixels gives 80, and the largest such value becomes
					// labelLeft.
					int width = (int)g.MeasureString(DC.Name + ":", Font).Width + margin;
					if (width > labelLeft)
					{
						labelLeft = width;
					}
				}
			}

			foreach (var DC in lstDC)
			{
				columnCount ++;
				Panel p = new Panel();
				p.Height = knownHeight;

				Label l = new Label();
				labels.Add(l);
				l.Text = DC.Name + ":";
				l.AutoSize = false;
				l.Width = labelLeft;
				l.Height = knownHeight;
				l.TextAlign = ContentAlignment.MiddleRight;
				l.Margin = new Padding(0);
				// Bool rows show the checkbox's own text instead, so their label is created but
				// left out of the panel.
				if (DC.Type != "Bool")
				{
					p.Controls.Add(l);
				}

				// Numeric filter: an operator combo 45 wide on the left and a right-aligned text
				// box starting at 50, both tagged with the column object.
				if (DC.Type == "Decimal" || DC.Type == "Expression")
				{
					Panel decimalPanel = new Panel();
					TextBox decimalTextbox = new TextBox();
					ComboBox decimalCombo = new ComboBox();
					decimalPanel.Width = controlWidth + margin + operatorWidth;
					decimalPanel.Margin = new Padding(0);
					decimalTextbox.Width = controlWidth;
					decimalTextbox.Left = operatorWidth + margin;
					decimalTextbox.Margin = new Padding(0);
					decimalTextbox.TextAlign = HorizontalAlignment.Right;
					decimalCombo.Width = operatorWidth;
					decimalCombo.Margin = new Padding(0);
					decimalTextbox.Tag = decimalCombo.Tag = DC;
					decimalTextbox.TextChanged += dedicatedColumnControl_Changed;
					decimalCombo.SelectedIndexChanged += dedicatedColumnControl_Changed;
					decimalPanel.Controls.Add(decimalCombo);
					decimalPanel.Controls.Add(decimalTextbox);
					decimalCombo.Items.AddRange(new object[] { ">=", ">", "=", "<", "<=" });
					// Setting the first operator fires the handler that is already attached, so an
					// articles refresh is requested while the form is still being built.
					decimalCombo.SelectedIndex = 0;
					decimalPanel.Left = l.Width + margin;
					p.Width = l.Width + decimalPanel.Width + 3 * margin;
					p.Controls.Add(decimalPanel);
					// Dictionary.Add throws if two dedicated columns share a column name.
					m_dictDedicatedControls.Add(DC.Column, new KeyValuePair<ComboBox, TextBox>(decimalCombo, decimalTextbox));
				}
				else if (DC.Type == "Bool")
				{
					CheckBox chk = new CheckBox();
					// Three states let the filter start in Indeterminate. That state is set before
					// the handler is attached, so this initial value raises no refresh.
					chk.ThreeState = true;
					chk.Tag = DC;
					chk.Text = DC.Name;
					chk.CheckState = CheckState.Indeterminate;
					chk.CheckStateChanged += dedicatedColumnControl_Changed;
					p.Controls.Add(chk);
					p.Width = labelLeft + comboWidth + 3 * margin;
					// Centres the checkbox in its row: a 100-pixel checkbox in a 235-pixel row
					// sits at (235 - 100) / 2 = 67.
					chk.Left = (p.Width - chk.Width) / 2;
					m_dictDedicatedControls.Add(DC.Column, chk);
				}
				else if (DC.Type == "Date")
				{
					Panel datePanel = new Panel();
					DateTimePicker dateControl = new DateTimePicker();
					ComboBox signControl = new ComboBox();
					datePanel.Width = controlWidth + margin + operatorWidth;
					datePanel.Margin = new Padding(0);
					dateControl.Width = controlWidth;
					dateControl.Left = operatorWidth + margin;
					dateControl.Margin = new Padding(0);
					dateControl.Format = DateTimePickerFormat.Custom;
					dateControl.CustomFormat = "yyyy-MM-dd HH:mm:ss";
					signControl.Width = operatorWidth;
					signControl.Margin = new Padding(0);
					// The date operator list starts with a "---" entry and cannot be edited, so
					// the user can only pick one of its six entries.
					signControl.DropDownStyle = ComboBoxStyle.DropDownList;
					dateControl.Tag = signControl.Tag = DC;
					dateControl.ValueChanged += dedicatedColumnControl_Changed;
					signControl.SelectedIndexChanged += ArticlesDCDateCombo_SelectedIndexChanged;
					datePanel.Controls.Add(signControl);
					datePanel.Controls.Add(dateControl);
					signControl.Items.AddRange(new object[] { "---", ">=", ">", "=", "<", "<=" });
					datePanel.Left = l.Width + margin;
					p.Width = l.Width + datePanel.Width + 3 * margin;
					p.Controls.Add(datePanel);
					// The picker is stored as Key and the combo as Value, the reverse of the
					// decimal pair; ArticlesDCDateCombo_SelectedIndexChanged casts with this
					// order.
					m_dictDedicatedControls.Add(DC.Column, new KeyValuePair<DateTimePicker, ComboBox>(dateControl, signControl));
					// Set last on purpose. The handler it fires looks up this entry in the
					// dictionary, which now exists, and because index 0 is "---" the picker starts
					// disabled.
					signControl.SelectedIndex = 0;
				}
				else if (DC.Type == "Combo" || DC.Type == "ComboDef")
				{
					ComboBox articlesDcCombo = new ComboBox();
					articlesDcCombo.Width = comboWidth;
					articlesDcCombo.Margin = new Padding(0);
					// Unlike the numeric, date and bool controls, combo and text controls carry
					// the column name string in Tag, not the column object.
					articlesDcCombo.Tag = DC.Column;
					articlesDcCombo.TextChanged += dedicatedColumnControl_Changed;
					// Filled with the values DedicatedColumnsDAO returns for the column. The
					// drop-down style is not restricted, so free text can also be typed, and it
					// raises TextChanged.
					List<string> lstItems = DedicatedColumnsDAO.Instance.GetColumnValues("Towar", DC);
					foreach (string item in lstItems)
					{
						articlesDcCombo.Items.Add(item);
					}
					articlesDcCombo.Left = l.Width + margin;
					p.Width = l.Width + articlesDcCombo.Width + 3 * margin;
					p.Controls.Add(articlesDcCombo);
					m_dictDedicatedControls.Add(DC.Column, articlesDcCombo);
				}
				else
					// Text
				{
					TextBox articlesDcText = new TextBox();
					articlesDcText.Width = comboWidth;
					articlesDcText.Margin = new Padding(0);
					articlesDcText.Tag = DC.Column;
					articlesDcText.TextChanged += dedicatedColumnControl_Changed;
					articlesDcText.Left = l.Width + margin;
					p.Width = l.Width + articlesDcText.Width + 3 * margin;
					p.Controls.Add(articlesDcText);
					m_dictDedicatedControls.Add(DC.Column, articlesDcText);
				}
				pnlDedicatedColumns.Controls.Add(p);
			}

			// The panel is sized to the bottom of its last row plus half a row: a last row ending
			// at 52 with height 21 gives 52 + 10 = 62 pixels.
			if (pnlDedicatedColumns.Controls.Count > 0)
			{
				Panel lastControl = (Panel)pnlDedicatedColumns.Controls[pnlDedicatedColumns.Controls.Count - 1];
				pnlDedicatedColumns.Height = lastControl.Bottom + lastControl.Height / 2;
				chkHide.Image = Resources.minus;
			}
			else
			{
				pnlDedicatedColumns.Height = 0;
				chkHide.Visible = false;
			}
		}

		/// <summary>
		/// Reacts to a date operator change. Choosing "---" disables the matching date picker and
		/// any other operator enables it, then the articles search is told its parameters changed.
		/// A combo without a DedicatedColumn tag returns at once; for a non-Date column or a
		/// missing dictionary entry only the refresh runs.
		/// </summary>
		private void ArticlesDCDateCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!(sender is ComboBox) || sender == null) return;

			// ten combo jest powiązany z datetimepickerem (tylko on ma referencję do dedykowanej kolumny)
			ComboBox combo = (ComboBox)sender;
			if (!(combo.Tag is DedicatedColumn) || combo.Tag == null) return;

			bool enabled = true;
			// SelectedItem is compared as a string. A combo with nothing selected gives null,
			// which is not "---", so the picker stays enabled.
			if ((string)combo.SelectedItem == "---")
				enabled = false;

			DedicatedColumn DC = (DedicatedColumn)combo.Tag;

			object dateControls;
			if (DC.Type == "Date" && m_dictDedicatedControls.TryGetValue(DC.Column, out dateControls))
			{
				((KeyValuePair<DateTimePicker, ComboBox>)dateControls).Key.Enabled = enabled;
			}

			OnArticlesTabParametersChanged();
		}

		/// <summary>
		/// Shared by every dedicated filter control except the date operator combos, so any edit
		/// asks the articles tab to refresh.
		/// </summary>
		private void dedicatedColumnControl_Changed(object sender, EventArgs e)
		{
			OnArticlesTabParametersChanged();
		}

		/// <summary>
		/// Recomputes the dedicated panel height with the same formula as PrepareDedicatedColumns,
		/// and does nothing when the panel has no rows.
		/// </summary>
		private void UpdateDedicatedColumnsPanel()
		{
			if (pnlDedicatedColumns.Controls.Count > 0)
			{
				Panel lastControl = (Panel)pnlDedicatedColumns.Controls[pnlDedicatedColumns.Controls.Count - 1];
				pnlDedicatedColumns.Height = lastControl.Bottom + lastControl.Height / 2;
				tableLayoutPanel.ResumeLayout();
			}
		}

		/// <summary>
		/// In a select mode only the matching tab is prepared and all the others are removed, so
		/// the user picks from one list. In None mode every tab is prepared, the serial-number tab
		/// only when serial numbers are enabled, and the elapsed time in seconds is written to the
		/// trace.
		/// </summary>
		private void PrepareTabs()
		{
			if (m_selectMode == SearchFormSelectModes.Items)
			{
				PrepareArticlesTab();
				tabControl.TabPages.Remove(tabContractors);
				tabControl.TabPages.Remove(tabDocuments);
				tabControl.TabPages.Remove(tabDeliveries);
				tabControl.TabPages.Remove(tabSN);
			}
			else if (m_selectMode == SearchFormSelectModes.Accounts)
			{
				PrepareContractorsTab();
				tabControl.TabPages.Remove(tabArticles);
				tabControl.TabPages.Remove(tabDocuments);
				tabControl.TabPages.Remove(tabDeliveries);
				tabControl.TabPages.Remove(tabSN);
			}
			else if (m_selectMode == SearchFormSelectModes.Documents)
			{
				PrepareDocumentsTab();
				tabControl.TabPages.Remove(tabArticles);
				tabControl.TabPages.Remove(tabContractors);
				tabControl.TabPages.Remove(tabDeliveries);
				tabControl.TabPages.Remove(tabSN);
			}
			else	// None
			{
				DateTime d = DateTime.Now;
				PrepareArticlesTab();
				PrepareDocumentsTab();
				PrepareContractorsTab();
				PrepareDeliveriesTab();
				if (Ustawienia.NumerySeryjne)
				{
					PrepareSNTab();
				}
				else
				{
					tabControl.TabPages.Remove(tabSN);
				}
				Trace.TraceInformation("Przygotowanie TABów w frmSearch: " + DateTime.Now.Subtract(d).TotalSeconds);
			}
		}

		/// <summary>
		/// In a select mode the first search runs at once; in Items mode the name box is pre-filled
		/// when an item name was passed in. In None mode the tab saved in the user settings is
		/// restored. LoadDefaultValues runs in every mode, after that first search.
		/// </summary>
		private void frmSearch_Load(object sender, EventArgs e)
		{
			if (m_selectMode == SearchFormSelectModes.Items)
			{
				if (!Str.IsEmpty(SelectedItemName))
				{
					txtArticleName.Text = SelectedItemName;
				}
				OnArticlesTabParametersChanged();
			}
			else if (m_selectMode == SearchFormSelectModes.Accounts)
			{
				OnContractorsTabParametersChanged();
			}
			else if (m_selectMode == SearchFormSelectModes.Documents)
			{
				OnDocumentsTabParametersChanged();
			}
			else if (m_selectMode == SearchFormSelectModes.None)
			{
				int tabIndex = Ustawienia.CurrentUser.UserSettings.SearchTabIndex;
				// The range check skips a saved index that no longer exists. For example, with the
				// serial-number tab removed and four tabs left, a saved index of 4 is ignored and
				// the selection is left unchanged.
				if (tabIndex >= 0 && tabIndex < tabControl.TabPages.Count)
				{
					tabControl.SelectedIndex = tabIndex;
				}
			}

			LoadDefaultValues();
		}
		#endregion Methods
	}
}
