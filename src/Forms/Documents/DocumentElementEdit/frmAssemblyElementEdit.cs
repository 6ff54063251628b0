/*
 * Dialog that adds or edits one element of an assembly document. The user picks an article from
 * the combo, the search dialog or a barcode, then enters an amount and a comment. The form
 * computes the element's value and loads the deliveries the amount is drawn from. Article IDs
 * carry three meanings: int.MinValue means nothing is selected, a negative ID is a library article
 * passed negated to LibraryDAO, and a positive ID is a stock article. The amount flows both ways
 * between txtAmount and uxDeliveries, with m_blockReloading stopping the echo. On OK the
 * deliveries are verified, the input is validated and copied into m_element, and the element is
 * saved together with the delivery map.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;

using System.Windows.Forms;

using magazyn.Logika;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Documents;

using magazyn.HintTextBoxNS;
using magazyn.HintTextBoxNS.Model.DAO;

using magazyn.Controls.DocUtils;

namespace magazyn.Forms.Documents.DocumentElementEdit
{
	public class frmAssemblyElementEdit : Form
	{
		#region kontrolki

		private IContainer components;
		private GroupBox grpTowar;
		private HintTextBox lormenexArticles;
		private Button btnSelectArticle;
		private TextBox txtBarcode;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		private Button btnOK;
		private Button btnCancel;
		private GroupBox groupBox1;
		protected TextBox txtAmount;
		private Label lblMeasure;
		protected TextBox txtComment;
		protected TextBox txtValue;
		private Label lblValue;
		private ucDeliveries uxDeliveries;
		private ErrorProvider errorP;
		protected TextBox txtPrice;
		private Label lblPrice;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			Label lblKodKreskowy;
			Label lblTowar;
			Label lblAmount;
			Label lblUwagi;
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAssemblyElementEdit));
			grpTowar = new GroupBox();
			lormenexArticles = new HintTextBox();
			btnSelectArticle = new Button();
			txtBarcode = new TextBox();
			tableLayoutPanel1 = new TableLayoutPanel();
			panel1 = new Panel();
			btnOK = new Button();
			btnCancel = new Button();
			groupBox1 = new GroupBox();
			txtPrice = new TextBox();
			lblPrice = new Label();
			txtValue = new TextBox();
			lblValue = new Label();
			txtComment = new TextBox();
			txtAmount = new TextBox();
			lblMeasure = new Label();
			uxDeliveries = new ucDeliveries();
			errorP = new ErrorProvider(components);
			lblKodKreskowy = new Label();
			lblTowar = new Label();
			lblAmount = new Label();
			lblUwagi = new Label();
			grpTowar.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			panel1.SuspendLayout();
			groupBox1.SuspendLayout();
			((ISupportInitialize)errorP).BeginInit();
			SuspendLayout();
			// 
			// lblKodKreskowy
			// 
			lblKodKreskowy.Location = new Point(3, 54);
			lblKodKreskowy.Name = "lblKodKreskowy";
			lblKodKreskowy.Size = new Size(77, 13);
			lblKodKreskowy.TabIndex = 50;
			lblKodKreskowy.Text = "&Kod kreskowy:";
			lblKodKreskowy.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblTowar
			// 
			lblTowar.Location = new Point(9, 22);
			lblTowar.Name = "lblTowar";
			lblTowar.Size = new Size(71, 13);
			lblTowar.TabIndex = 20;
			lblTowar.Text = "&Towar:";
			lblTowar.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblAmount
			// 
			lblAmount.Location = new Point(9, 16);
			lblAmount.Name = "lblAmount";
			lblAmount.Size = new Size(71, 13);
			lblAmount.TabIndex = 131;
			lblAmount.Text = "&Ilość:";
			lblAmount.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblUwagi
			// 
			lblUwagi.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			lblUwagi.Location = new Point(12, 69);
			lblUwagi.Name = "lblUwagi";
			lblUwagi.Size = new Size(68, 13);
			lblUwagi.TabIndex = 171;
			lblUwagi.Text = "&Uwagi:";
			lblUwagi.TextAlign = ContentAlignment.MiddleRight;
			// 
			// grpTowar
			// 
			grpTowar.Controls.Add(lormenexArticles);
			grpTowar.Controls.Add(btnSelectArticle);
			grpTowar.Controls.Add(lblKodKreskowy);
			grpTowar.Controls.Add(lblTowar);
			grpTowar.Controls.Add(txtBarcode);
			grpTowar.Dock = DockStyle.Fill;
			grpTowar.Location = new Point(3, 3);
			grpTowar.Name = "grpTowar";
			grpTowar.Size = new Size(396, 84);
			grpTowar.TabIndex = 0;
			grpTowar.TabStop = false;
			grpTowar.Text = "Wybór towaru";
			// 
			// lormenexArticles
			// 
			lormenexArticles.DynamicGrid = null;
			lormenexArticles.FiltersTable = "Filters";
			lormenexArticles.GridSettingsTable = "GridSettings";
			lormenexArticles.HintTextBoxMode = HintTextBoxModes.ComboBox;
			lormenexArticles.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowNone;
			lormenexArticles.IdColumn = null;
			lormenexArticles.Location = new Point(86, 19);
			lormenexArticles.Name = "lormenexArticles";
			lormenexArticles.NameColumn = null;
			lormenexArticles.ReadOnly = false;
			lormenexArticles.SearchAlgorithm = LORMENEXSearchAlgorithms.All;
			lormenexArticles.SelectedID = int.MinValue;
			lormenexArticles.Size = new Size(263, 21);
			lormenexArticles.SqlConnectionString = null;
			lormenexArticles.SqlParameters = null;
			lormenexArticles.SqlQuery = null;
			lormenexArticles.TabIndex = 0;
			lormenexArticles.Tag = "IDTowaru";
			lormenexArticles.SelectedItemChanged += new EventHandler<EventArgs>(lormenexArticles_SelectedItemChanged);
			// 
			// btnSelectArticle
			// 
			btnSelectArticle.Location = new Point(355, 17);
			btnSelectArticle.Name = "btnSelectArticle";
			btnSelectArticle.Size = new Size(29, 23);
			btnSelectArticle.TabIndex = 1;
			btnSelectArticle.Text = "...";
			btnSelectArticle.UseVisualStyleBackColor = true;
			btnSelectArticle.Click += new EventHandler(btnSelectArticle_Click);
			// 
			// txtBarcode
			// 
			txtBarcode.Location = new Point(86, 51);
			txtBarcode.Name = "txtBarcode";
			txtBarcode.Size = new Size(263, 20);
			txtBarcode.TabIndex = 2;
			txtBarcode.Leave += new EventHandler(txtBarcode_Leave);
			txtBarcode.KeyPress += new KeyPressEventHandler(txtBarcode_KeyPress);
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(grpTowar, 0, 0);
			tableLayoutPanel1.Controls.Add(panel1, 0, 3);
			tableLayoutPanel1.Controls.Add(groupBox1, 0, 1);
			tableLayoutPanel1.Controls.Add(uxDeliveries, 0, 2);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 4;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 144F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanel1.Size = new Size(402, 385);
			tableLayoutPanel1.TabIndex = 12;
			// 
			// panel1
			// 
			panel1.Controls.Add(btnOK);
			panel1.Controls.Add(btnCancel);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(3, 353);
			panel1.Name = "panel1";
			panel1.Size = new Size(396, 29);
			panel1.TabIndex = 3;
			// 
			// btnOK
			// 
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Location = new Point(228, 3);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(80, 23);
			btnOK.TabIndex = 0;
			btnOK.Text = "&OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			// 
			// btnCancel
			// 
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(314, 3);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(80, 23);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "&Anuluj";
			btnCancel.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(txtPrice);
			groupBox1.Controls.Add(lblPrice);
			groupBox1.Controls.Add(txtValue);
			groupBox1.Controls.Add(lblValue);
			groupBox1.Controls.Add(txtComment);
			groupBox1.Controls.Add(lblUwagi);
			groupBox1.Controls.Add(txtAmount);
			groupBox1.Controls.Add(lblAmount);
			groupBox1.Controls.Add(lblMeasure);
			groupBox1.Dock = DockStyle.Fill;
			groupBox1.Location = new Point(3, 93);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(396, 110);
			groupBox1.TabIndex = 1;
			groupBox1.TabStop = false;
			// 
			// txtPrice
			// 
			txtPrice.Location = new Point(278, 40);
			txtPrice.Name = "txtPrice";
			txtPrice.ReadOnly = true;
			txtPrice.Size = new Size(71, 20);
			txtPrice.TabIndex = 174;
			txtPrice.Text = "0";
			txtPrice.TextAlign = HorizontalAlignment.Right;
			txtPrice.TextChanged += new EventHandler(txtPrice_TextChanged);
			// 
			// lblPrice
			// 
			lblPrice.Location = new Point(205, 43);
			lblPrice.Name = "lblPrice";
			lblPrice.Size = new Size(70, 13);
			lblPrice.TabIndex = 175;
			lblPrice.Text = "&Cena:";
			lblPrice.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtValue
			// 
			txtValue.Location = new Point(278, 13);
			txtValue.Name = "txtValue";
			txtValue.ReadOnly = true;
			txtValue.Size = new Size(71, 20);
			txtValue.TabIndex = 1;
			txtValue.Text = "0";
			txtValue.TextAlign = HorizontalAlignment.Right;
			// 
			// lblValue
			// 
			lblValue.Location = new Point(202, 16);
			lblValue.Name = "lblValue";
			lblValue.Size = new Size(73, 13);
			lblValue.TabIndex = 173;
			lblValue.Text = "&Wartość:";
			lblValue.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtComment
			// 
			txtComment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			txtComment.Location = new Point(86, 66);
			txtComment.Multiline = true;
			txtComment.Name = "txtComment";
			txtComment.ScrollBars = ScrollBars.Vertical;
			txtComment.Size = new Size(263, 35);
			txtComment.TabIndex = 2;
			txtComment.Tag = "Uwagi";
			// 
			// txtAmount
			// 
			txtAmount.Location = new Point(86, 13);
			txtAmount.Name = "txtAmount";
			txtAmount.Size = new Size(63, 20);
			txtAmount.TabIndex = 0;
			txtAmount.Tag = "Ilosc";
			txtAmount.Text = "0";
			txtAmount.TextAlign = HorizontalAlignment.Right;
			txtAmount.TextChanged += new EventHandler(txtAmount_TextChanged);
			txtAmount.KeyPress += new KeyPressEventHandler(txtAmount_KeyPress);
			// 
			// lblMeasure
			// 
			lblMeasure.Location = new Point(152, 16);
			lblMeasure.Name = "lblMeasure";
			lblMeasure.Size = new Size(41, 13);
			lblMeasure.TabIndex = 133;
			lblMeasure.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// uxDeliveries
			// 
			uxDeliveries.Amount = 0m;
			uxDeliveries.Date = new DateTime(2013, 4, 23, 22, 40, 39, 125);
			uxDeliveries.Dock = DockStyle.Fill;
			uxDeliveries.Location = new Point(3, 209);
			uxDeliveries.Name = "uxDeliveries";
			uxDeliveries.Size = new Size(396, 138);
			uxDeliveries.TabIndex = 2;
			// 
			// errorP
			// 
			errorP.ContainerControl = this;
			// 
			// frmAssemblyElementEdit
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new Size(402, 385);
			Controls.Add(tableLayoutPanel1);
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "frmAssemblyElementEdit";
			Text = "element kompletacji";
			grpTowar.ResumeLayout(false);
			grpTowar.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			panel1.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((ISupportInitialize)errorP).EndInit();
			ResumeLayout(false);
		}
		#endregion

		#region zmienne sk³adowe


		//ASSEMBLY
		Assembly m_assembly;
		/// <summary>
		/// Data object edited by the form; filled from the database for an existing element and
		/// written back only by VerifyInputAndFillDataObject.
		/// </summary>
		AssemblyElement m_element;
		AssemblyDAO m_dao;

		//nowy element czy edytujemy istniej¹cy.
		bool m_isNew = true;

		/// <summary>
		/// Ogranicznik iloœci, sk³ada siê z dostêpnej iloœci danego towaru
		/// </summary>
		decimal m_amountLimit = -1;
		
		/// <summary>
		/// Blokuje przekazywanie iloœci do dostaw w momencie, gdy iloœæ jest ustawiana z kodu
		/// </summary>
		bool m_blockReloading = false;

		/// <summary>
		/// Cena zakupu wybranego towaru.
		/// </summary>
		decimal m_selectedArticlePrice = -1;
		#endregion

		#region KONSTRUKTOR

		/// <summary>
		/// An elementID of -1 creates a new element; any other value loads that element through
		/// FillElement and switches the form to edit mode.
		/// </summary>
		public frmAssemblyElementEdit(Assembly assembly, int elementID)
		{
			m_assembly = assembly;
			m_dao = (AssemblyDAO)DocumentDAOFactory.CreateDAO(RodzajRuchowMagazynowych.Kompletacja);
			m_element = new AssemblyElement();
			m_element.ID = elementID;
			if (elementID != -1)
			{
				m_dao.FillElement(m_element);
				m_isNew = false;
			}
			// Set after FillElement so the element always points at the assembly passed in,
			// whatever was loaded.
			m_element.Document = m_assembly;

			InitializeComponent();
			T.Translate(this);

			lormenexArticles.HintTextBoxMode = HintTextBoxModes.ComboBox;

			if (m_isNew)
				Text = T.R("Dodaj") + " " + Text;
			else
			{
				Text = T.R("Edytuj") + " " + Text;
				// When editing, the article cannot be changed; only the amount and the comment
				// remain editable.
				txtBarcode.Enabled = false;
				lormenexArticles.Enabled = false;
				btnSelectArticle.Enabled = false;
			}

			// BindControls must come first. It gives lormenexArticles its query before FillControls
			// sets SelectedID, and it hooks AmountChanged before deliveries can be loaded.
			BindControls();
			FillControls();

			// A setting decides whether the cursor starts in the barcode field or in the article
			// combo.
			if (Ustawienia.KursorWPoluKodu)
				ActiveControl = txtBarcode;
			else
				ActiveControl = lormenexArticles;
		}

		//wype³nij kontorolki danymi z DataObject
		void FillControls()
		{
			// The article is set before the amount so that txtAmount_TextChanged, which returns
			// early on int.MinValue, sees the selected article.
			lormenexArticles.SelectedID = m_element.ArticleID;
			
			// The amount is set from code here, so it must not be pushed into uxDeliveries as if
			// the user had typed it.
			m_blockReloading = true;
			if (m_isNew)
				txtAmount.Text = Ustawienia.DomyslnaIlosc.ToString(Formatowanie.FormatIlosci());
			else
				txtAmount.Text = m_element.Amount.ToString(Formatowanie.FormatIlosci());
			
			m_blockReloading = false;

			txtComment.Text = m_element.Comment;
			lblMeasure.Text = m_element.Measure;
			txtPrice.Text = m_element.Price.ToString(Formatowanie.FormatCeny());
		}

		void BindControls()
		{
			// Combo rows come from an SQL file filtered by the current warehouse and language;
			// IDTowaru is the id column and Nazwa the displayed text.
			lormenexArticles.BindFromFile("Towar.LORMENEXComboBiblioteka.sql",
				"IDTowaru", "Nazwa", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
				new SqlParameter("@Lang",T.Language));

			uxDeliveries.AmountChanged += uxDeliveries_AmountChanged;
		}
		#endregion

		#region akcje na kontrolkach
		/// <summary>
		/// Runs when the amount changes in the deliveries control. The flag stops
		/// txtAmount_TextChanged from writing the amount back to uxDeliveries, which would start a
		/// loop. The value is still recalculated, because only that assignment is guarded.
		/// </summary>
		void uxDeliveries_AmountChanged(object sender, EventArgs e)
		{
			m_blockReloading = true;
			decimal amount = uxDeliveries.Amount;
			txtAmount.Text = amount.ToString(Formatowanie.FormatIlosci());
			m_blockReloading = false;
		}

		/// <summary>
		/// If reading SelectedID back gives int.MinValue, the chosen article is not in this
		/// warehouse's list. The user may then copy its record into the current warehouse and
		/// select the copy's new ID.
		/// </summary>
		private void btnSelectArticle_Click(object sender, EventArgs e)
		{
			frmSearch form = new frmSearch((MdiParent as frmMain), SearchFormSelectModes.Items);
			if (form.ShowDialog() == DialogResult.OK)
			{
				lormenexArticles.SelectedID = form.SelectedElement;
				if (lormenexArticles.SelectedID == int.MinValue) //jeœli mamy towar którego nie ma jeszcze w tym magazynie to skopij jego kartotekê - tylko dla towarów
				{
					if (MsgBox.ShowQuestion("Podany towar nie istnieje jeszcze w tym magazynie. Czy chcesz skopiować kartotekę towaru?") == DialogResult.Yes)
					{
						int ID = db.SqlInt("Towar.KopiujTowar.sql",
							new SqlParameter("@IDStaregoTowaru", form.SelectedElement),
							new SqlParameter("@IDMagazynuDocelowego", Magazyny.AktualnyMagazyn.Id));
						lormenexArticles.SelectedID = ID;
					}
				}
			}
		}

		/// <summary>
		/// Runs only for a new element (the field is disabled when editing) and only with a
		/// non-empty code. FindByBarcode returns 0 when nothing matches. With AutoConfirmQuantity
		/// set, the element is saved at once with the current amount.
		/// </summary>
		private void txtBarcode_Leave(object sender, EventArgs e)
		{
			if (!txtBarcode.Enabled || string.IsNullOrEmpty(txtBarcode.Text))
				return;
			int id = ArticlesDAO.Instance.FindByBarcode(txtBarcode.Text);
			if (id != 0)
			{
				lormenexArticles.SelectedID = id;
				if (Ustawienia.AutoConfirmQuantity)
					btnOK_Click(this, new EventArgs());
			}
			else
				MsgBox.ShowInfo("Brak towaru o kodzie @1", txtBarcode.Text);
		}

		/// <summary>
		/// Enter moves focus to the amount field; leaving the barcode field raises
		/// txtBarcode_Leave, which does the lookup.
		/// </summary>
		private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				txtAmount.Focus();
		}

		/// <summary>
		/// Enter in the amount field submits the element as if OK were clicked.
		/// </summary>
		private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				btnOK_Click(this, new EventArgs());
		}
		
		/// <summary>
		/// Recomputes the value whenever the amount text changes. GetAmount returns -1 for invalid
		/// input, and the value then shows 0. A service uses its editable price; for example,
		/// amount 3 at price 2.50 gives 7.50. A stock article first forwards the amount to
		/// uxDeliveries, unless the change came from code.
		/// </summary>
		private void txtAmount_TextChanged(object sender, EventArgs e)
		{
			//reagujemy wy³¹cznie, gdy towar jest ustawiony
			int articleID = lormenexArticles.SelectedID;
			if (articleID == int.MinValue)
				return;

			decimal value = 0;
			decimal amount = GetAmount();
			if (amount >= 0)
			{
				//liczenie wartoœci - us³ugi
				if (ArticlesDAO.Instance.IsService(articleID)) //us³uga
				{
					decimal price = 0;
					decimal.TryParse(txtPrice.Text, out price);
					value = price * amount;
					txtValue.Text = value.ToString(Formatowanie.FormatWartosci());
				}
				else //zwyk³y towar
				{
					if (m_blockReloading == false)
						uxDeliveries.Amount = amount;

					// A negative ID is a library article: LibraryDAO gets the positive ID and
					// computes the value itself. Otherwise the value is the deliveries' price
					// times the amount.
					if (articleID < 0) //liczenie wartoœci - towar z biblioteki
					{
						value = LibraryDAO.Instance.GetValue(-articleID, amount);
						txtValue.Text = value.ToString(Formatowanie.FormatWartosci());
					}
					else //liczenie wartoœci - towar ze stanu
					{
						value = uxDeliveries.Price * amount;
						txtValue.Text = value.ToString(Formatowanie.FormatWartosci());	    
					}
				}
			}
			else
				txtValue.Text = "0";
		}

		/// <summary>
		/// Only a service has an editable price. Its value is recomputed as price times amount, and
		/// only while the amount is valid and above zero.
		/// </summary>
		private void txtPrice_TextChanged(object sender, EventArgs e)
		{
			if (txtPrice.ReadOnly) //przeliczamy wartoœæ tylko gdy mo¿na zmieniaæ cenê (us³uga)
				return;
			//reagujemy wy³¹cznie, gdy towar jest ustawiony
			int articleID = lormenexArticles.SelectedID;
			if (articleID == int.MinValue)
				return;

			decimal amount = GetAmount();
			if (amount > 0)
			{
				decimal unitPrice = 0;
				decimal.TryParse(txtPrice.Text, out unitPrice);
				decimal value = unitPrice * amount;
				txtValue.Text = value.ToString(Formatowanie.FormatWartosci());
			}
		}
		#endregion

		#region BTN_OK

		/// <summary>
		/// With no article selected, OK does nothing. VerifyDeliveries runs before validation, and
		/// any exception from it or from saving is logged and shown together with db.LastError. In
		/// that case the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				int articleID = lormenexArticles.SelectedID;
				if (articleID == int.MinValue)
					return;

				//w przypadku towaru ze stanu magazynowego sprawdzamy dostêpn¹ liczbê na dostawach, aby móc zwróciæ
				//u¿ytkownikowi k³opotliwy towar wraz z dostawami przed zapisem i defacto b³êdem.

				m_dao.VerifyDeliveries(RodzajRuchowMagazynowych.Kompletacja,
					articleID, m_element.ID, m_assembly.Date, uxDeliveries.Deliveries);

				if (VerifyInputAndFillDataObject())
				{
					// Saves the element together with the quantities taken from each delivery; the
					// dialog closes only after a successful save.
					m_dao.SaveElement(m_element, uxDeliveries.DeliveriesMap);
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.TraceError("Wyjątek podczas zapisywania elementu kompletacji. " +
					"DB.LastError: [" + db.LastError + "] EX: " + ex);
				MsgBox.ShowError("Nie udało się zapisać elementu kompletacji: @1. Komunikat z bazy danych: @2",
					ex.Message, db.LastError);
			}
		}
		#endregion

		#region METODY

		/// <summary>
		/// Resets the form for the newly selected article. The price always returns to read-only
		/// first, and only the service branch unlocks it again.
		/// </summary>
		private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
		{
			txtPrice.ReadOnly = true;

			int articleID = lormenexArticles.SelectedID;
			bool isService = ArticlesDAO.Instance.IsService(articleID);

			if (articleID == int.MinValue)
			{
				// With no selection, both the limit and the remembered price return to -1, meaning
				// no limit and no price.
				m_amountLimit = m_selectedArticlePrice = -1;
				uxDeliveries.Clear();
				return;
			}

			if (isService) //dla us³ug wszystko ustawiamy na sztywno...
			{
				m_amountLimit = -1;
				// A service has no stock limit and no deliveries; setting the amount to 1 raises
				// txtAmount_TextChanged, which computes its value.
				txtAmount.Text = "1";
				txtPrice.ReadOnly = false;
				uxDeliveries.Visible = false;
				uxDeliveries.Clear();

				return;
			}
			
			decimal amount = GetAmount();
			
			if (articleID < 0) //towar z biblioteki
			{
				uxDeliveries.Visible = false;
				uxDeliveries.Clear();
				txtBarcode.Text = LibraryDAO.Instance.GetBarcode(-articleID);
				// The library branch reads its barcode and available amount with the negated ID
				// and does not use deliveries.
				m_amountLimit = LibraryDAO.Instance.GetAvailableAmount(-articleID);
			}
			else if (articleID > 0) //towar ze stanu magazynowego
			{
				//get basic info:
				txtBarcode.Text = ArticlesDAO.Instance.GetBarcode(articleID);
				lblMeasure.Text = ArticlesDAO.Instance.GetMeasure(articleID);
				m_selectedArticlePrice = ArticlesHelper.Instance.GetArticlePrice(articleID, PriceTypes.Buy, m_assembly.Date);
				txtPrice.Text = m_selectedArticlePrice.ToString(Formatowanie.FormatCeny());
				//get available amount:
				m_amountLimit = ArticlesHelper.Instance.GetAvailableAmount(articleID, m_assembly.Date);
				// An existing element already consumes stock, so its own amount is added back. For
				// example, 5 available plus the element's 3 gives a limit of 8.
				if (m_isNew == false)
					m_amountLimit += m_element.Amount; //don't forget to add current amount

				try
				{
					uxDeliveries.Visible = true;
					uxDeliveries.Bind("Raporty.DeliveriesForAssembly.sql", articleID, m_assembly.Date, m_element.ID , m_assembly.ID);
					// The current amount is pushed into the deliveries only for a new element,
					// because an existing element's deliveries are loaded by the query with its
					// ID.
					if (amount > 0 && m_isNew)
						uxDeliveries.Amount = amount;
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.TraceError("Problem podczas pobierania informacji o dostawach: " + ex);
					MsgBox.ShowError("Błąd podczas pobierania informacji o dostawach", ex);
				}
			}
		}
		#endregion

		#region METODY private

		/// <summary>
		/// Pobiera aktualnie wpisan¹ wartoœæ, wyœwietlaj¹c odpowiednie komunikaty.
		/// </summary>
		decimal GetAmount()
		{
			// Clears the previous error first. A non-numeric or non-positive amount returns -1. A
			// limit of 4 with an amount of 5 shows the maximum and returns -1.
			errorP.SetError(txtAmount, "");

			if (txtAmount.ReadOnly)
				return decimal.Parse(txtAmount.Text);

			decimal amount;
			if (decimal.TryParse(txtAmount.Text, out amount) == false || amount <= 0)
			{
				errorP.SetError(txtAmount, T.R("Ilość powinna być liczbą dodatnią"));
				return -1;
			}

			// A limit of -1 means no limit applies. This happens with no article or with a service.
			if (m_amountLimit > 0 && amount > m_amountLimit) //wyœwietlaj tylko tam,gdzie ograniczenie wiêksze od 0...
			{
				errorP.SetError(txtAmount, T.R("Maksymalna ilość to:") + " " + m_amountLimit.ToString(Formatowanie.FormatIlosci()));
				return -1;
			}

			// A zero limit means the article has no stock at all, so every amount is rejected.
			if (m_amountLimit == 0) //wyœwietlamy komunikat dla 0 stanu
			{
				errorP.SetError(txtAmount,  T.R("Brak wystarczającej ilości towaru na stanie"));
				return -1;
			}

			return amount;
		}

		/// <summary>
		/// Sprawdza poprawnoœæ wpisania wszystkich danych
		/// </summary>
		bool VerifyInputAndFillDataObject()
		{
			// Every check runs before m_element is touched, so a failed check leaves the data
			// object unchanged.
			errorP.SetError(txtAmount, "");
			errorP.SetError(this.lormenexArticles, "");

			decimal amount = GetAmount();

			if (amount < 0)
				return false;

			int id = lormenexArticles.SelectedID;
			if (id == int.MinValue)
			{
				errorP.SetError(lormenexArticles, T.R("Wybierz towar"));
				return false;
			}

			// The default price is the buy price at the assembly date. For a service the typed
			// price replaces it, and it must be zero or more.
			decimal artPrice = ArticlesHelper.Instance.GetArticlePrice(id, PriceTypes.Buy, m_assembly.Date);
			//cena uslug musi sie mieciæ w przedziale 0 - INF
			if (ArticlesDAO.Instance.IsService(id))
				if (decimal.TryParse(txtPrice.Text, out artPrice) == false || artPrice < 0)
				{
					errorP.SetError(txtPrice, T.R("Cena powinna być liczbą dodatnią"));
					return false;
				}

			//sprawdzamy czy mamy nie mieæ do czynienia z numerami seryjnymi
			if (SerialNumbersDAO.Instance.RequireSerials(id))
			{
				// Serial-numbered articles are refused, because assemblies do not handle serial
				// numbers.
				errorP.SetError(lormenexArticles, T.R("Kompletacja nie obsługuje towarów z numerami seryjnymi"));
				return false;
			}

			//wszystko OK - mo¿emy wpisaæ dane do DataObject
			m_element.Amount = amount;
			m_element.Comment = txtComment.Text;
			m_element.ArticleID = id;
			m_element.Price = artPrice;

			return true;
		}
		
		#endregion

	}
}
