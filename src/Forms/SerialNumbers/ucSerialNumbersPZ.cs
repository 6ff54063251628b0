/*
 * A WinForms control for entering the serial numbers of one article on one document line, with the
 * count tied to a positive whole-number amount. The constructor checks the amount and loads the
 * serials already stored for the element (unless in passive mode), then adds one list column per
 * dedicated column. Serials are added by typing (Enter or Tab also adds) or by generating one or
 * all. Each candidate must be absent from the list and pass the caller's IsSerialNumberUnique
 * delegate. After every list change UpdateControls refreshes the label and buttons, and add,
 * delete and generate-all raise AmountToEnterValueChanged so the host can recount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Properties;

namespace magazyn.Forms.SerialNumbers
{
	public class ucSerialNumbersPZ : UserControl
	{
		private int m_articleID = -1;
		private int m_elementID = -1;
		/// <summary>
		/// Holds the truncated integer amount once Construct has run; -1 only before that.
		/// </summary>
		private int m_amount = -1;
		private DateTime m_documentDate = DateTime.Now;
		private RRM m_documentType;
		private SerialNumbersDAO m_serialsDao;
		private ArticlesDAO m_articlesDao;
		/// <summary>
		/// Assigning this removes matching rows from the list at that moment; rows added later are
		/// not filtered against it.
		/// </summary>
		private List<string> m_hiddenSerials;
		/// <summary>
		/// Seed for the next generated serial; set by a manual add or by generate-all, and empty
		/// until then.
		/// </summary>
		private string m_recentlyAddedSerialNumber = "";
		/// <summary>
		/// Collects the ID returned each time the dedicated-columns dialog closes with OK, so the
		/// same ID can appear more than once.
		/// </summary>
		private List<int> m_dedicatedRowsIDs = new List<int>();
		private TabPage m_tabPage;

		public IsSerialNumberUniqueDelegate IsSerialNumberUnique;

		public event EventHandler<EventArgs> AmountToEnterValueChanged;

		public List<string> HiddenSerials
		{
			get
			{
				return m_hiddenSerials;
			}
			set
			{
				m_hiddenSerials = value;
				if (m_hiddenSerials != null)
				{
					foreach (string hs in m_hiddenSerials)
					{
						ListViewItem li = FindItemWithSN(hs);
						if (li != null)
							lvSerialNumbers.Items.Remove(li);
					}
					UpdateControls();
				}
			}
		}

		/// <summary>
		/// Linear scan with exact, case-sensitive text comparison; returns the first match or null.
		/// </summary>
		private ListViewItem FindItemWithSN(string sn)
		{
			foreach (ListViewItem li in lvSerialNumbers.Items)
				if (li.Text == sn)
					return li;

			return null;
		}

		/// <summary>
		/// Can go negative: with an amount of 5 and 7 rows loaded it returns -2.
		/// </summary>
		public int AmountToEnter
		{
			get
			{
				if (DesignMode)
					return 0;

				return m_amount - lvSerialNumbers.Items.Count;
			}
		}

		public List<string> SerialNumbers
		{
			get
			{
				if (DesignMode)
					return null;

				List<string> sns = new List<string>();
				foreach (ListViewItem li in lvSerialNumbers.Items)
					sns.Add(li.Text);

				return sns;
			}
		}

		public List<int> DedicatedRowsIDs
		{
			get
			{
				return m_dedicatedRowsIDs;
			}
			set
			{
				m_dedicatedRowsIDs = value;
			}
		}

		public TabPage TabPage
		{
			get
			{
				return m_tabPage;
			}
			set
			{
				// Subscribes so that entering the tab puts the cursor in the serial text box.
				m_tabPage = value;
				if (m_tabPage != null)
					m_tabPage.Enter += TabPage_Enter;
			}
		}

		public ucSerialNumbersPZ(RRM docType, int articleID, DateTime docDate, int elementID, decimal amount, IsSerialNumberUniqueDelegate isSerialNumberUnique)
		{
			Construct(docType, articleID, docDate, elementID, amount, isSerialNumberUnique, false);
		}

		public ucSerialNumbersPZ(RRM docType, int articleID, DateTime docDate, int elementID, decimal amount, IsSerialNumberUniqueDelegate isSerialNumberUnique, bool passiveMode)
		{
			Construct(docType, articleID, docDate, elementID, amount, isSerialNumberUnique, passiveMode);
		}

		/// <summary>
		/// Whole-number check: 3.0 passes and becomes 3, while 2.5, 0 or -1 throw before any field
		/// is set. InitializeComponent must run before BindListBox and UpdateControls because both
		/// touch the child controls.
		/// </summary>
		private void Construct(RRM docType, int articleID, DateTime docDate, int elementID, decimal amount, IsSerialNumberUniqueDelegate isSerialNumberUnique, bool passiveMode)
		{
			if (isSerialNumberUnique == null)
				throw new ArgumentNullException("isSerialNumberUnique");

			if (Math.Floor(amount) != amount || amount <= 0)
				throw new Exception(T.R("Numery Seryjne obsługiwane są tylko w przypadku towarów o ilości nieułamkowej i dodatniej!"));

			m_documentType = docType;
			m_articleID = articleID;
			m_elementID = elementID;
			m_amount = (int)amount;
			m_documentDate = docDate;
			m_serialsDao = SerialNumbersDAO.Instance;
			m_articlesDao = ArticlesDAO.Instance;
			IsSerialNumberUnique = isSerialNumberUnique;

			InitializeComponent();
			T.Translate(Controls, toolTip1);

			if (!passiveMode)
				BindListBox();

			UpdateControls();
			// Places the article name 3 pixels right of the prefix label, whose width depends on
			// its text.
			lblArticle.Left = lblArticlePrefix.Right + 3;
			lblArticle.Text = m_articlesDao.GetArticleName(articleID);

			btnDedCols.Visible = DedicatedColumnsDAO.Instance.ExistForTable("SerialNumbersDC");
			foreach (DedicatedColumn dc in DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true))
				lvSerialNumbers.Columns.Add(dc.Column, dc.Name, 100);
		}

		/// <summary>
		/// Fetches the dedicated-column list once and reuses it for every stored serial instead of
		/// querying it per row.
		/// </summary>
		private void BindListBox()
		{
			List<DedicatedColumn> cols = DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true);
			foreach (string sn in m_serialsDao.GetSerialNumbers(m_elementID))
				FillDedicatedColumns(lvSerialNumbers.Items.Add(sn), cols);
		}

		private void ucSerialNumbersPZ_Load(object sender, EventArgs e)
		{
			pbtnGenerate.PrepareButton();
		}

		private void txtSerialNumber_TextChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Rejects input when the list is already full or the trimmed text is empty; a duplicate
		/// shows a warning and leaves the text box as is.
		/// </summary>
		private void btnAddSerialNumber_Click(object sender, EventArgs e)
		{
			if (m_amount <= lvSerialNumbers.Items.Count)
				return;

			string sn = txtSerialNumber.Text.Trim();
			if (string.IsNullOrEmpty(sn))
				return;

			if (FindItemWithSN(sn) != null || !IsSerialNumberUnique(m_articleID, sn, m_elementID))
			{
				MsgBox.ShowWarning("Numer seryjny '@1' już istnieje. Podaj inny numer.", sn);
				return;
			}

			// Inserting at index 0 and selecting the row keeps the newest serial on top and
			// highlighted.
			lvSerialNumbers.Items.Insert(0, txtSerialNumber.Text).Selected = true;
			m_recentlyAddedSerialNumber = txtSerialNumber.Text;
			txtSerialNumber.Text = "";

			UpdateControls();

			if (AmountToEnterValueChanged != null)
				AmountToEnterValueChanged(this, new EventArgs());
		}

		private void lvSerialNumbers_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// All or nothing: the first selected serial used on a later-dated document stops the loop
		/// before anything is removed. The later-document check is skipped for RRM.Remanent
		/// documents.
		/// </summary>
		private void btnDeleteSelectedSN_Click(object sender, EventArgs e)
		{
			List<ListViewItem> itemsToDel = new List<ListViewItem>();
			foreach (ListViewItem li in lvSerialNumbers.SelectedItems)
			{
				string docInfo;
				itemsToDel.Add(li);
				if (m_documentType != RRM.Remanent && m_serialsDao.IsSerialNumberUsedInFutureDocuments(m_articleID, li.Text, m_documentDate, out docInfo))
				{
					MsgBox.ShowWarning("Nie można usunąć numeru seryjnego @1 gdyż jest on używany na dokumencie @2", li.Text, docInfo);
					return;
				}
			}

			foreach (ListViewItem li in itemsToDel)
				lvSerialNumbers.Items.Remove(li);

			UpdateControls();

			if (AmountToEnterValueChanged != null)
				AmountToEnterValueChanged(this, new EventArgs());
		}

		private void txtSerialNumber_KeyDown(object sender, KeyEventArgs e)
		{

		}

		private void TabPage_Enter(object sender, EventArgs e)
		{
			txtSerialNumber.Focus();
		}

		/// <summary>
		/// Example: amount 5 with 2 rows gives toAdd 3 and the remaining-count text; 6 rows gives
		/// -1 and the too-many text showing 1.
		/// </summary>
		private void UpdateControls()
		{	
			int toAdd = m_amount - lvSerialNumbers.Items.Count;
			if (toAdd == 0)
			{
				lblAmount.Visible = false;
				btnAddSerialNumber.Enabled = false;
			}	
			else
			{
				lblAmount.Visible = true;
				btnAddSerialNumber.Enabled = true;
				if (toAdd > 0)
					lblAmount.Text = T.R("Pozostało numerów seryjnych do wprowadzenia:") + " " + toAdd;
				else
					lblAmount.Text = T.R("Za dużo numerów seryjnych. Usuń:") + " " + Math.Abs(toAdd);
			}
			// Overrides the add-button state set above, enabling it only when there is text and
			// toAdd is not zero.
			if (string.IsNullOrEmpty(txtSerialNumber.Text) || toAdd == 0)
				btnAddSerialNumber.Enabled = false;
			else
				btnAddSerialNumber.Enabled = true;

			btnDeleteSelectedSN.Enabled = lvSerialNumbers.SelectedItems.Count > 0;

			// The dedicated-columns dialog works on a single serial, so it needs exactly one
			// selected row.
			btnDedCols.Enabled = lvSerialNumbers.SelectedItems.Count == 1;
		}

		public void FocusTextBox()
		{
			txtSerialNumber.Focus();
		}

		/// <summary>
		/// On OK, records the dialog's ID and reloads that row's dedicated-column cells with a
		/// fresh column list.
		/// </summary>
		private void btnDedCols_Click(object sender, EventArgs e)
		{
			if (lvSerialNumbers.SelectedItems.Count == 0)
			{
				MsgBox.ShowWarning("Proszę zaznaczyć numer seryjny.");
				return;
			}

			frmSerialNumbersDedCols sc = new frmSerialNumbersDedCols(m_articleID, lvSerialNumbers.SelectedItems[0].Text);
			if (sc.ShowDialog(this) == DialogResult.OK)
			{
				m_dedicatedRowsIDs.Add(sc.ID);
				txtSerialNumber.Focus();
				FillDedicatedColumns(lvSerialNumbers.SelectedItems[0], null);
			}
		}

		/// <summary>
		/// Runs only when the table has dedicated columns. It checks each mandatory column against
		/// every row and reports the first serial missing a value.
		/// </summary>
		public bool ValidateInput()
		{
			if (btnDedCols.Visible)
			{
				foreach (DedicatedColumn dc in DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true))
				{
					string sn;
					if (dc.Mandatory && !CheckDedicatedColumnSet(dc, out sn))
					{
						MsgBox.ShowWarning("Brak ustawionej wartości kolumny dedykowanej '@1' dla numeru seryjnego '@2' towaru '@3'.", dc.Name, sn, ArticlesDAO.Instance.GetArticleName(m_articleID));
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Fails on the first row that has no dedicated record (ID -1) or a null/DBNull value,
		/// returning that serial in sn; an empty list passes with sn null.
		/// </summary>
		private bool CheckDedicatedColumnSet(DedicatedColumn dc, out string sn)
		{
			foreach (ListViewItem li in lvSerialNumbers.Items)
			{
				sn = li.Text;
				int ID = SerialNumbersDAO.Instance.GetDedicatedColumnID(m_articleID, sn);

				if (ID == -1)
					return false;

				object val = DedicatedColumnsDAO.Instance.GetColumnValue("SerialNumbersDC", "IDSerialNumberDC", dc.Column, ID);
				if ((val is DBNull) || val == null)
					return false;
			}

			sn = null;
			return true;
		}

		/// <summary>
		/// An empty result from the generator counts as failure, and the error text is taken from
		/// db.LastError.
		/// </summary>
		private void mnuGenerate_Click(object sender, EventArgs e)
		{
			string generatedSN = GenerateSN(m_recentlyAddedSerialNumber);
			if (generatedSN != "")
				txtSerialNumber.Text = generatedSN;
			else
				MsgBox.ShowError("Błąd podczas generowania numeru: @1", db.LastError);
		}

		/// <summary>
		/// Loops until the row count reaches the amount. A candidate already in the list or
		/// rejected by the delegate is skipped but still seeds the next call, so generation keeps
		/// moving. New rows are appended without dedicated-column cells, and the finally block
		/// restores the cursor even if generation throws.
		/// </summary>
		private void mnuGenerateMany_Click(object sender, EventArgs e)
		{
			string sn = m_recentlyAddedSerialNumber;
			try
			{
				Cursor = Cursors.WaitCursor;
				while (m_amount > lvSerialNumbers.Items.Count)
				{
					sn = GenerateSN(sn);
					if (FindItemWithSN(sn) == null && IsSerialNumberUnique(m_articleID, sn, m_elementID))
					{
						lvSerialNumbers.Items.Add(sn);
						m_recentlyAddedSerialNumber = sn;
					}
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			txtSerialNumber.Text = "";

			UpdateControls();

			if (AmountToEnterValueChanged != null)
				AmountToEnterValueChanged(this, new EventArgs());
		}

		/// <summary>
		/// The previous serial is passed as initialString only when it parses as a decimal and is
		/// exactly 13 characters long, e.g. "1234567890123"; "ABC-1" passes an empty string. The
		/// current warehouse ID is also passed.
		/// </summary>
		private string GenerateSN(string recentlyAddedSerialNumber)
		{
			string initialString = "";
			decimal d;
			if (decimal.TryParse(recentlyAddedSerialNumber, out d) && recentlyAddedSerialNumber.Length == 13)
				initialString = recentlyAddedSerialNumber;
			return SerialNumbersManager.Instance.GenerateSerialNumber(recentlyAddedSerialNumber, initialString, Magazyny.AktualnyMagazyn.Id);
		}

		private void btnSortAsc_Click(object sender, EventArgs e)
		{
			Sort(true);
		}

		private void btnSortDesc_Click(object sender, EventArgs e)
		{
			Sort(false);
		}

		/// <summary>
		/// Uses culture-aware text order, not numeric order, so "10" sorts before "9". Descending
		/// is the reversed ascending list, and rows are re-added as the same objects, keeping their
		/// cells.
		/// </summary>
		private void Sort(bool asc)
		{
			List<ListViewItem> lis = new List<ListViewItem>();
			foreach (ListViewItem li in lvSerialNumbers.Items)
				lis.Add(li);

			lis.Sort(delegate(ListViewItem l1, ListViewItem l2) { return string.Compare(l1.Text, l2.Text); });

			if (!asc)
				lis.Reverse();

			lvSerialNumbers.Items.Clear();
			lvSerialNumbers.Items.AddRange(lis.ToArray());
		}

		private void txtSerialNumber_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void txtSerialNumber_Leave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Enter or Tab with text adds the serial. Setting IsInputKey makes the text box treat the
		/// key as input rather than a navigation key.
		/// </summary>
		private void txtSerialNumber_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (!Str.IsEmpty(txtSerialNumber.Text))
				if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
				{
					btnAddSerialNumber_Click(this, new EventArgs());
					e.IsInputKey = true;
				}
		}

		/// <summary>
		/// Looks up the dedicated record by article and serial; if none exists (-1) the row is left
		/// unchanged. Otherwise each column's cell is updated by name or appended, with a null
		/// value shown as empty text.
		/// </summary>
		private void FillDedicatedColumns(ListViewItem item, List<DedicatedColumn> cols)
		{
			if (cols == null)
				cols = DedicatedColumnsDAO.Instance.GetDedicatedColumns("SerialNumbersDC", true);


			int ID = SerialNumbersDAO.Instance.GetDedicatedColumnID(m_articleID, item.Text);
			if (ID != -1)
				foreach (DedicatedColumn dc in cols)
				{
					if (item.SubItems.ContainsKey(dc.Column))
						item.SubItems[dc.Column].Text = (DedicatedColumnsDAO.Instance.GetColumnValue("SerialNumbersDC", dc.Column, ID) ?? "").ToString();
					else
						item.SubItems.Add(new ListViewItem.ListViewSubItem() { Name = dc.Column, Text = (DedicatedColumnsDAO.Instance.GetColumnValue("SerialNumbersDC", dc.Column, ID) ?? "").ToString() });
				}
		}

		#region Component Designer generated code

		private IContainer components;
		private Panel panel1;
		private Label label1;
		private Label label3;
		private Label label4;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panel2;
		private Button btnDeleteSelectedSN;
		private Panel panel3;
		private Label lblAmount;
		private Button btnAddSerialNumber;
		private TextBox txtSerialNumber;
		private Label label6;
		private Label label7;
		private Label lblArticlePrefix;
		private Label lblArticle;
		private Panel panel4;
		private Button btnDedCols;
		private PopupButton pbtnGenerate;
		private ContextMenuStrip ctxMenuGenerate;
		private ToolStripMenuItem mnuGenerate;
		private ToolStripMenuItem mnuGenerateMany;
		private Button btnSortDesc;
		private ToolTip toolTip1;
		private Button btnSortAsc;
		private ListView lvSerialNumbers;
		private ColumnHeader colSN;

		/// <summary>
		/// Releases the components container, which owns the context menu and the tooltip.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a three-row table: a 126-pixel entry area on top, the serial list filling the
		/// middle and a 35-pixel button bar at the bottom.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			panel1 = new Panel();
			label1 = new Label();
			label3 = new Label();
			label4 = new Label();
			tableLayoutPanel1 = new TableLayoutPanel();
			panel4 = new Panel();
			lvSerialNumbers = new ListView();
			colSN = new ColumnHeader();
			panel2 = new Panel();
			btnSortDesc = new Button();
			btnSortAsc = new Button();
			btnDedCols = new Button();
			btnDeleteSelectedSN = new Button();
			panel3 = new Panel();
			ctxMenuGenerate = new ContextMenuStrip(components);
			mnuGenerate = new ToolStripMenuItem();
			mnuGenerateMany = new ToolStripMenuItem();
			lblArticle = new Label();
			lblArticlePrefix = new Label();
			lblAmount = new Label();
			btnAddSerialNumber = new Button();
			txtSerialNumber = new TextBox();
			label6 = new Label();
			label7 = new Label();
			toolTip1 = new ToolTip(components);
			pbtnGenerate = new PopupButton();
			panel1.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			panel4.SuspendLayout();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			ctxMenuGenerate.SuspendLayout();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(label1);
			panel1.Controls.Add(label3);
			panel1.Controls.Add(label4);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(3, 3);
			panel1.Name = "panel1";
			panel1.Size = new Size(432, 104);
			panel1.TabIndex = 0;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
			label1.Location = new Point(3, 13);
			label1.Name = "label1";
			label1.Size = new Size(299, 16);
			label1.TabIndex = 0;
			label1.Text = "Pozostało numerów seryjnych do wprowadzenia:";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new Point(3, 89);
			label3.Name = "label3";
			label3.Size = new Size(204, 13);
			label3.TabIndex = 22;
			label3.Text = "Numery seryjne dla bieżącego dokumentu";
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new Point(3, 38);
			label4.Name = "label4";
			label4.Size = new Size(73, 13);
			label4.TabIndex = 21;
			label4.Text = "Numer seryjny";
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(panel4, 0, 1);
			tableLayoutPanel1.Controls.Add(panel2, 0, 2);
			tableLayoutPanel1.Controls.Add(panel3, 0, 0);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 3;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 126F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			tableLayoutPanel1.Size = new Size(440, 397);
			tableLayoutPanel1.TabIndex = 28;
			// 
			// panel4
			// 
			panel4.Controls.Add(lvSerialNumbers);
			panel4.Dock = DockStyle.Fill;
			panel4.Location = new Point(3, 129);
			panel4.Name = "panel4";
			panel4.Size = new Size(434, 230);
			panel4.TabIndex = 27;
			// 
			// lvSerialNumbers
			// 
			lvSerialNumbers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lvSerialNumbers.Columns.AddRange(new ColumnHeader[] { colSN });
			lvSerialNumbers.FullRowSelect = true;
			lvSerialNumbers.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			lvSerialNumbers.HideSelection = false;
			lvSerialNumbers.Location = new Point(0, 3);
			lvSerialNumbers.Name = "lvSerialNumbers";
			lvSerialNumbers.Size = new Size(429, 209);
			lvSerialNumbers.TabIndex = 1;
			lvSerialNumbers.UseCompatibleStateImageBehavior = false;
			lvSerialNumbers.View = View.Details;
			lvSerialNumbers.SelectedIndexChanged += lvSerialNumbers_SelectedIndexChanged;
			// 
			// colSN
			// 
			colSN.Text = "Numer";
			colSN.Width = 200;
			// 
			// panel2
			// 
			panel2.Controls.Add(btnSortDesc);
			panel2.Controls.Add(btnSortAsc);
			panel2.Controls.Add(btnDedCols);
			panel2.Controls.Add(btnDeleteSelectedSN);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(3, 365);
			panel2.Name = "panel2";
			panel2.Size = new Size(434, 29);
			panel2.TabIndex = 28;
			// 
			// btnSortDesc
			// 
			btnSortDesc.Image = Resources.buttonUp_Image;
			btnSortDesc.Location = new Point(178, 3);
			btnSortDesc.Name = "btnSortDesc";
			btnSortDesc.Size = new Size(26, 23);
			btnSortDesc.TabIndex = 3;
			toolTip1.SetToolTip(btnSortDesc, "Sortuj malejąco");
			btnSortDesc.UseVisualStyleBackColor = true;
			btnSortDesc.Click += btnSortDesc_Click;
			// 
			// btnSortAsc
			// 
			btnSortAsc.Image = Resources.buttonDown_Image;
			btnSortAsc.Location = new Point(146, 3);
			btnSortAsc.Name = "btnSortAsc";
			btnSortAsc.Size = new Size(26, 23);
			btnSortAsc.TabIndex = 2;
			toolTip1.SetToolTip(btnSortAsc, "Sortuj rosnąco");
			btnSortAsc.UseVisualStyleBackColor = true;
			btnSortAsc.Click += btnSortAsc_Click;
			// 
			// btnDedCols
			// 
			btnDedCols.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnDedCols.Location = new Point(280, 3);
			btnDedCols.Name = "btnDedCols";
			btnDedCols.Size = new Size(149, 23);
			btnDedCols.TabIndex = 1;
			btnDedCols.Text = "Kolumny dedykowane";
			btnDedCols.UseVisualStyleBackColor = true;
			btnDedCols.Click += btnDedCols_Click;
			// 
			// btnDeleteSelectedSN
			// 
			btnDeleteSelectedSN.Image = Resources.Delete;
			btnDeleteSelectedSN.Location = new Point(6, 3);
			btnDeleteSelectedSN.Name = "btnDeleteSelectedSN";
			btnDeleteSelectedSN.Size = new Size(134, 23);
			btnDeleteSelectedSN.TabIndex = 0;
			btnDeleteSelectedSN.Text = "&Usuń zaznaczone";
			btnDeleteSelectedSN.TextImageRelation = TextImageRelation.ImageBeforeText;
			btnDeleteSelectedSN.UseVisualStyleBackColor = true;
			btnDeleteSelectedSN.Click += btnDeleteSelectedSN_Click;
			// 
			// panel3
			// 
			panel3.Controls.Add(pbtnGenerate);
			panel3.Controls.Add(lblArticle);
			panel3.Controls.Add(lblArticlePrefix);
			panel3.Controls.Add(lblAmount);
			panel3.Controls.Add(btnAddSerialNumber);
			panel3.Controls.Add(txtSerialNumber);
			panel3.Controls.Add(label6);
			panel3.Controls.Add(label7);
			panel3.Dock = DockStyle.Fill;
			panel3.Location = new Point(3, 3);
			panel3.Name = "panel3";
			panel3.Size = new Size(434, 120);
			panel3.TabIndex = 0;
			// 
			// ctxMenuGenerate
			// 
			ctxMenuGenerate.Items.AddRange(new ToolStripItem[] { mnuGenerate, mnuGenerateMany });
			ctxMenuGenerate.Name = "ctxMenuGenerate";
			ctxMenuGenerate.Size = new Size(168, 48);
			// 
			// mnuGenerate
			// 
			mnuGenerate.Checked = true;
			mnuGenerate.CheckState = CheckState.Checked;
			mnuGenerate.Name = "mnuGenerate";
			mnuGenerate.Size = new Size(167, 22);
			mnuGenerate.Text = "Generuj";
			mnuGenerate.Click += mnuGenerate_Click;
			// 
			// mnuGenerateMany
			// 
			mnuGenerateMany.Name = "mnuGenerateMany";
			mnuGenerateMany.Size = new Size(167, 22);
			mnuGenerateMany.Tag = "";
			mnuGenerateMany.Text = "Generuj wszystkie";
			mnuGenerateMany.Click += mnuGenerateMany_Click;
			// 
			// lblArticle
			// 
			lblArticle.AutoSize = true;
			lblArticle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
			lblArticle.Location = new Point(178, 15);
			lblArticle.Name = "lblArticle";
			lblArticle.Size = new Size(20, 16);
			lblArticle.TabIndex = 27;
			lblArticle.Text = "...";
			// 
			// lblArticlePrefix
			// 
			lblArticlePrefix.AutoSize = true;
			lblArticlePrefix.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
			lblArticlePrefix.Location = new Point(3, 15);
			lblArticlePrefix.Name = "lblArticlePrefix";
			lblArticlePrefix.Size = new Size(169, 16);
			lblArticlePrefix.TabIndex = 26;
			lblArticlePrefix.Text = "Numery seryjne dla towaru ";
			// 
			// lblAmount
			// 
			lblAmount.AutoSize = true;
			lblAmount.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 238);
			lblAmount.ForeColor = Color.FromArgb(192, 0, 0);
			lblAmount.Location = new Point(3, 35);
			lblAmount.Name = "lblAmount";
			lblAmount.Size = new Size(343, 16);
			lblAmount.TabIndex = 0;
			lblAmount.Text = "Pozostało numerów seryjnych do wprowadzenia:";
			// 
			// btnAddSerialNumber
			// 
			btnAddSerialNumber.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnAddSerialNumber.Image = Resources.Dodaj;
			btnAddSerialNumber.Location = new Point(243, 74);
			btnAddSerialNumber.Name = "btnAddSerialNumber";
			btnAddSerialNumber.Size = new Size(60, 23);
			btnAddSerialNumber.TabIndex = 1;
			btnAddSerialNumber.Text = "&Dodaj";
			btnAddSerialNumber.TextImageRelation = TextImageRelation.ImageBeforeText;
			btnAddSerialNumber.UseVisualStyleBackColor = true;
			btnAddSerialNumber.Click += btnAddSerialNumber_Click;
			// 
			// txtSerialNumber
			// 
			txtSerialNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtSerialNumber.Location = new Point(6, 77);
			txtSerialNumber.Name = "txtSerialNumber";
			txtSerialNumber.Size = new Size(231, 20);
			txtSerialNumber.TabIndex = 0;
			txtSerialNumber.TextChanged += txtSerialNumber_TextChanged;
			txtSerialNumber.KeyDown += txtSerialNumber_KeyDown;
			txtSerialNumber.KeyPress += txtSerialNumber_KeyPress;
			txtSerialNumber.Leave += txtSerialNumber_Leave;
			txtSerialNumber.PreviewKeyDown += txtSerialNumber_PreviewKeyDown;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new Point(3, 100);
			label6.Name = "label6";
			label6.Size = new Size(183, 13);
			label6.TabIndex = 22;
			label6.Text = "Numery seryjne dla bieżącego towaru";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new Point(3, 61);
			label7.Name = "label7";
			label7.Size = new Size(73, 13);
			label7.TabIndex = 21;
			label7.Text = "Numer seryjny";
			// 
			// pbtnGenerate
			// 
			pbtnGenerate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			pbtnGenerate.ButtonText = "Generuj";
			pbtnGenerate.ButtonTextAlwaysVisisble = false;
			pbtnGenerate.ContextMenuStrip = ctxMenuGenerate;
			pbtnGenerate.Image = null;
			pbtnGenerate.IsTextVisible = true;
			pbtnGenerate.Location = new Point(309, 74);
			pbtnGenerate.Name = "pbtnGenerate";
			pbtnGenerate.PersistLastSelectedItem = true;
			pbtnGenerate.Size = new Size(122, 23);
			pbtnGenerate.TabIndex = 29;
			// 
			// ucSerialNumbersPZ
			// 
			Controls.Add(tableLayoutPanel1);
			Name = "ucSerialNumbersPZ";
			Size = new Size(440, 397);
			Load += ucSerialNumbersPZ_Load;
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			panel4.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			ctxMenuGenerate.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
