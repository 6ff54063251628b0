/*
 * Runs a dialog that adds or edits one element of a library: an article from the current
 * warehouse, with an amount, a price and a purchase price. A constructor either creates a new
 * element or loads an existing one, and the Load handler fills the controls or closes the dialog
 * if loading failed. The article can be chosen in the list box, through the search dialog, or by
 * barcode, and each change of selection refreshes the barcode and the purchase price. Saving
 * copies the control values into m_element, validates them, and writes the element through
 * LibraryDAO and MyBinding before closing with OK.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn;
using magazyn.Logika;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Libraries;
using magazyn.Controls.DedicatedColumns;
using magazyn.Forms.Base;
using magazyn.HintTextBoxNS;

namespace magazyn.Forms.Libraries
{
	public class frmLibraryElement : SelvaRioForm
	{
		#region fields

	    /// <summary>
	    /// Shared DAO instance, used to load the element, check it for duplicates and save it.
	    /// </summary>
	    private readonly LibraryDAO m_dao = LibraryDAO.Instance;

	    /// <summary>
	    /// The element being edited. The Load handler treats null as a failed load from the edit
	    /// constructor.
	    /// </summary>
	    private LibraryElement m_element;

	    public LibraryElement Element
	    {
	        get { return m_element; }
	    }

	    /// <summary>
	    /// Pixel gap between the form's bottom edge and the dedicated fields panel, measured right
	    /// after layout so the ChangeHeight handler can keep that gap when the panel grows.
	    /// </summary>
	    private int m_bottomDistance;

		#endregion

		#region constructor

		/// <summary>
		/// New element for the given library; fields other than LibraryID keep the LibraryElement
		/// defaults until the user fills them in.
		/// </summary>
		public frmLibraryElement(int idBiblioteki)
		{
			InitializeComponent();
			T.Translate(this);

		    m_bottomDistance = Height - dedColsLibraryElements.Bottom;
            m_element = new LibraryElement();
            m_element.LibraryID = idBiblioteki;
		}

	    /// <summary>
	    /// Edit mode: the window title is changed and the element is loaded by its id. A failed
	    /// load is only reported later, in the Load handler.
	    /// </summary>
	    public frmLibraryElement(int idBiblioteki, int idElementBiblioteki)
        {
            InitializeComponent();
            T.Translate(this);
            Text = T.R("Edycja danych");

            m_bottomDistance = Height - dedColsLibraryElements.Bottom;
            m_element = m_dao.GetLibraryElement(idElementBiblioteki);
        }
        #endregion

        #region event handlers

        private void frmElementBiblioteki_Load(object sender, System.EventArgs e)
		{
		    // With nothing to edit, the dialog shows the database's last error and closes with
		    // Cancel, so the caller sees no change.
		    if (m_element == null)
		    {
                MsgBox.ShowError("Nie udało się wczytać elementu biblioteki: @1", db.LastError);
		        DialogResult = DialogResult.Cancel;
		        Close();
		        return;
		    }
            InicjalizujOkno();
		}
		/// <summary>
		/// Warehouse article data is refreshed and OK returned only when saving succeeded;
		/// otherwise the dialog stays open so the input can be corrected.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (ZapiszDane())
			{
				Magazyny.OdswiezDaneTowarow(this, true);
				DialogResult = DialogResult.OK;
                Close();
			}
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			AnulujZapis();
		}

		#endregion

		#region methods
		/// <summary>
		/// Price controls are shown only when library prices are enabled. An element with ID -1
		/// counts as new and gets no selected article and a default amount of 1; an existing one
		/// gets its article, amount and price, and MyBinding reads the bound controls for its
		/// record.
		/// </summary>
		private void InicjalizujOkno()
		{
		    lblPrice.Visible = txtPrice.Visible = Ustawienia.UsePricesOnLibraries;

            //Nowy element
            if (m_element.ID == -1)
            {
                WczytajTowary(-1);

                txtAmount.Text = "1";
            }
                //Edycja elementu
            else
            {
                WczytajTowary(m_element.ArticleID);
                txtAmount.Text = m_element.Amount.ToString(Fmt.FormatIlosci());
                txtPrice.Value = m_element.Price;
                MyBinding.Read(this, "IDElementuBiblioteki=" + m_element.ID);
            }

            if (Ustawienia.KursorWPoluKodu)
                ActiveControl = txtBarcode;
		}

		/// <summary>
		/// Binds the current warehouse's articles, with IDTowaru as id and Nazwa as text, then
		/// selects one. -1 is mapped to int.MinValue, the list's no-selection value. Any exception
		/// from setting SelectedID is swallowed so the form still opens.
		/// </summary>
		private void WczytajTowary(int selectedValue)
		{
			lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchiveStock.sql","IDTowaru","Nazwa",
				new SqlParameter[]{
									  new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id)
								  });

			try
			{
                if (selectedValue == -1)
                    lormenexArticles.SelectedID = int.MinValue;
                else
                {
                    lormenexArticles.SelectedID = selectedValue;
                }
			}
			catch{}
		}

		/// <summary>
		/// Checks run in order and stop at the first failure. They read m_element for price and
		/// duplicates, so ZapiszDane must copy the control values in first. A negative amount
		/// passes; only zero is rejected.
		/// </summary>
		private bool ValidateInput()
		{
			errProvider.Clear();

			// int.MinValue is the "nothing selected" value for lormenexArticles, and it is also the
			// designer default.
			if (lormenexArticles.SelectedID == int.MinValue) 
			{
				errProvider.SetError(lormenexArticles, T.R("Nie wybrano towaru"));
				return false;
			}

		    if (txtAmount.DecValue == 0)
		    {
		        errProvider.SetError(txtAmount, T.R("Wpisz prawidłową ilość towaru"));
		        return false;
		    }

		    if (Ustawienia.UsePricesOnLibraries)
		    {
                if (m_element.Price < 0)
                {
                    errProvider.SetError(txtPrice, T.R("Cena powinna być liczbą nieujemną"));
                    return false;
                }

                // Abs also covers negative amounts. Example: amount 1000 times price 100000000
                // gives 100000000000, which is above 99999999999, so the error is shown on the
                // amount field.
                if (Math.Abs(m_element.Amount * m_element.Price) > 99999999999m)
                {
                    string errMsg = T.R("Iloczyn ceny i ilości nie może być większy niż: ")
                        + 99999999999m.ToString();
                    errProvider.SetError(txtAmount, errMsg);
                    return false;
                }
            }

            // The duplicate query runs last, only after all local checks have passed.
            if (m_dao.IsDuplicate(m_element))
            {
                MsgBox.ShowWarning("Biblioteka zawiera już element dla podanego towaru. Proszę wybrać inny towar.");
                return false;
            }

		    return true;
		}

	    ///<summary>Zapisuje dane elementu w bazie i w obiekcie.</summary>
	    private bool ZapiszDane()
	    {
            //Zapis danych
            try
            {
                //Pobranie danych z pól formularza
                m_element.ArticleID = lormenexArticles.SelectedID;
                m_element.Amount = txtAmount.DecValue;
                m_element.Price = txtPrice.DecValue;

                // The purchase price is read only when the field is editable, which
                // UpdatePurchasePrice allows only for a service with IsGalbera set. Otherwise the
                // element keeps the purchase price it already had.
                if (txtPurchasePrice.Enabled)
                    m_element.PurchasePrice = txtPurchasePrice.DecValue;

                // Validation comes after the copy, so rejected input still stays in m_element
                // until the next save attempt.
                if (!ValidateInput())
                    return false;

                //Zapis w bazie danych
                m_dao.SaveLibraryElement(m_element);
                // Runs after SaveLibraryElement so the bound fields are saved under the element's
                // ID as it stands after that save. An exception from either call is shown and
                // returns false.
                MyBinding.Save(this, "IDElementuBiblioteki", m_element.ID);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się zapisać elementu biblioteki: @1", ex.Message);
		        return false;
		    }

	        return true;
	    }

		/// <summary>
		/// Closes without saving; btnCancel also carries DialogResult.Cancel from the designer.
		/// </summary>
		public void AnulujZapis()
		{
			Close();
		}
		#endregion

        #region help methods

        /// <summary>
        /// Purchase price is 0 when no article is selected or the amount is 0. A service takes its
        /// suggested purchase price, any other article its real purchase price, both as of now. The
        /// field is editable only for a service when IsGalbera is set, and ZapiszDane reads it only
        /// then.
        /// </summary>
        private void UpdatePurchasePrice()
        {
            int idArticle = lormenexArticles.SelectedID;

            bool isService = ArticlesDAO.Instance.IsService(idArticle);

            if (idArticle == int.MinValue || txtAmount.DecValue == 0)
                txtPurchasePrice.Value = (decimal) 0.0;
            else if (isService)
                txtPurchasePrice.Value = ArticlesHelper.Instance.GetArticlePrice(idArticle,
                    PriceTypes.SuggestedPurchasePrice, DateTime.Now);
            else
                txtPurchasePrice.Value = ArticlesHelper.Instance.GetArticlePrice(idArticle,
                    PriceTypes.RealPurchasePrice, DateTime.Now);

            txtPurchasePrice.Enabled = isService && Ustawienia.IsGalbera;
        }

        #endregion

        #region control event handlers

        private void btnSelectArticle_Click(object sender, EventArgs e)
        {
            SelectArticle();
        }

        /// <summary>
        /// With an article selected, its barcode is shown and the replacements button is visible
        /// only for non-services; when the selection is cleared both stay as they were. The
        /// purchase price is recalculated either way.
        /// </summary>
        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            int idArticle = lormenexArticles.SelectedID;
            if (idArticle != int.MinValue)
            {
                txtBarcode.Text = ArticlesDAO.Instance.GetBarcode(idArticle);
                btnReplacements.Visible = !idArticle.IsService();
            }

            UpdatePurchasePrice();
        }

        /// <summary>
        /// Enter looks the barcode up and moves focus to the amount only when an article was found.
        /// </summary>
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (FindByBarcode())
                    txtAmount.Focus();
            }
        }

        /// <summary>
        /// Leaving the box with typed text that matches no article lets a user allowed to "Dodaj
        /// Towar" create the article, prefilled with that text and the barcode. The list is then
        /// rebound and the new id selected. Otherwise the text is cleared.
        /// </summary>
        private void lormenexArticles_FocusLeave(object sender, EventArgs e)
        {
            if (lormenexArticles.SelectedID == int.MinValue && lormenexArticles.Text != "")
            {
                if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj Towar", Ustawienia.IdUzytkownika)
                    && MessageBox.Show(T.R("Towar") + " " + lormenexArticles.Text + " " + T.R("nie istnieje w tym magazynie. Czy dodać go do kartoteki towarów?"), "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Jak nie ma towaru w bazie wchodzi w formularz edycji towaru , gdzie przypisuje wstępnie nazwę w pole "Nazwa" w tym formularzu i wstępnie przypisuje do kodu kresk. kod "txtBarcode"
                    frmEdycjaTowaru rts = new frmEdycjaTowaru(lormenexArticles.Text, txtBarcode.Text);
                    rts.ShowDialog();
                    ReloadArticles();
                    lormenexArticles.SelectedID = rts.m_IDTowaru;
                }
                else
                    lormenexArticles.Text = "";
            }
        }

        /// <summary>
        /// The barcode is also looked up whenever focus leaves the field.
        /// </summary>
        private void txtBarcode_Leave(object sender, System.EventArgs e)
        {
            FindByBarcode();
        }

        #endregion

        #region more methods

        /// <summary>
        /// If the chosen article is not in this warehouse's list, SelectedID stays int.MinValue
        /// after the assignment. The user may then copy the article card into the current
        /// warehouse, and the copy is selected after a rebind.
        /// </summary>
        private void SelectArticle()
        {
            frmSearch wo = new frmSearch(this.MdiParent as frmMain, SearchFormSelectModes.Items);

            if (wo.ShowDialog() == DialogResult.OK)
            {
                lormenexArticles.SelectedID = wo.SelectedElement;
                if (lormenexArticles.SelectedID == int.MinValue
                    && MsgBox.ShowQuestion(
                    "Podany towar nie istnieje jeszcze w tym magazynie. Czy chcesz skopiować kartotekę towaru?") ==
                    DialogResult.Yes)
                {
                    int idNewArticle = ArticlesDAO.Instance.CreateCopyInWarehouse(wo.SelectedElement,
                        Magazyny.AktualnyMagazyn.Id);

                    ReloadArticles();

                    lormenexArticles.SelectedID = idNewArticle;
                }
            }
        }

        /// <summary>
        /// Searches the current warehouse by barcode, where 0 means not found. Returns true only on
        /// a match, so creating the missing article through the dialog returns false and focus does
        /// not move. Blank text does nothing.
        /// </summary>
        private bool FindByBarcode()
        {
            if (txtBarcode.Text.Trim() != "")
            {
                int id = db.SqlInt("Towar.ZnajdzPoKodzie.sql",
                                   new SqlParameter("@Kod", txtBarcode.Text),
                                   new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id)
                                   );
                if (id != 0)
                {
                    lormenexArticles.SelectedID = id;
                    return true;
                }
                else
                {
                    if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj Towar", Ustawienia.IdUzytkownika)
                        && MsgBox.ShowQuestion("Brak towaru o kodzie kreskowym: @1 \r\n Czy dodać do programu brakujący towar?", txtBarcode.Text) == System.Windows.Forms.DialogResult.Yes)
                    {
                        frmEdycjaTowaru r = new frmEdycjaTowaru(txtBarcode.Text, txtBarcode.Text);
                        r.ShowDialog();

                        ReloadArticles();

                        lormenexArticles.SelectedID = r.m_IDTowaru;
                    }
                }
            }
            return false;
        }
        #endregion

        #region propositions

        /// <summary>
        /// Same query as WczytajTowary; called after an article is created or copied so its new id
        /// can be selected.
        /// </summary>
        private void ReloadArticles()
        {
            lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchiveStock.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
        }

        #endregion

        /// <summary>
        /// Enter in the amount field saves, just like the Save button.
        /// </summary>
        private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                btnSave_Click(this, new EventArgs());
        }

	    /// <summary>
	    /// The purchase price depends on whether the amount is zero, so it is recalculated on every
	    /// change.
	    /// </summary>
	    private void txtAmount_TextChanged(object sender, EventArgs e)
	    {
	        UpdatePurchasePrice();
	    }

	    /// <summary>
	    /// Grows the form to keep m_bottomDistance below the dedicated fields panel; the form is
	    /// never shrunk here.
	    /// </summary>
	    private void dedColsLibraryElements_ChangeHeight(object sender, ChangeHeightEventArgs e)
        {
            int minHeight = dedColsLibraryElements.Bottom + m_bottomDistance;
            if (Height < minHeight)
                Height = minHeight;
        }

	    /// <summary>
	    /// Services have no replacements. The element is saved first so the replacements dialog
	    /// gets a stored element; if saving fails, that dialog is not opened.
	    /// </summary>
	    private void btnReplacements_Click(object sender, EventArgs e)
	    {
	        if (lormenexArticles.SelectedID.IsService()) return;

            // zapisz pozycję, bo inaczej nie zostanie dodane nowe zamienniki
	        if (!ZapiszDane()) return;

	        var frm = new frmLibReplacements(m_element);
	        frm.ShowDialog();
	    }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private magazyn.Controls.LMTextBox txtAmount;
        private System.Windows.Forms.Label lblIlosc;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ErrorProvider errProvider;
        private System.Windows.Forms.GroupBox grpArticle;
        private magazyn.HintTextBoxNS.HintTextBox lormenexArticles;
        private System.Windows.Forms.Button btnSelectArticle;
        private System.Windows.Forms.TextBox txtBarcode;
        private magazyn.Controls.LMTextBox txtPrice;
        private System.Windows.Forms.Label lblPrice;
        private magazyn.Controls.LMTextBox txtPurchasePrice;
        private System.Windows.Forms.Label label1;
        private magazyn.Controls.DedicatedColumns.ucDedicatedFields dedColsLibraryElements;
        private System.Windows.Forms.Button btnReplacements;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The article list starts at int.MinValue (nothing selected), the
        /// purchase price starts disabled, and btnCancel is the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblIlosc = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpArticle = new System.Windows.Forms.GroupBox();
            this.lormenexArticles = new magazyn.HintTextBoxNS.HintTextBox();
            this.btnSelectArticle = new System.Windows.Forms.Button();
            this.txtBarcode = new System.Windows.Forms.TextBox();
            this.lblPrice = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dedColsLibraryElements = new magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.txtPurchasePrice = new magazyn.Controls.LMTextBox();
            this.txtPrice = new magazyn.Controls.LMTextBox();
            this.txtAmount = new magazyn.Controls.LMTextBox();
            this.btnReplacements = new System.Windows.Forms.Button();
            System.Windows.Forms.Label lblBarcode = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblArticle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.grpArticle.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBarcode
            // 
            lblBarcode.Location = new System.Drawing.Point(6, 51);
            lblBarcode.Name = "lblBarcode";
            lblBarcode.Size = new System.Drawing.Size(77, 13);
            lblBarcode.TabIndex = 50;
            lblBarcode.Text = "&Kod kreskowy:";
            lblBarcode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblArticle
            // 
            lblArticle.Location = new System.Drawing.Point(6, 19);
            lblArticle.Name = "lblArticle";
            lblArticle.Size = new System.Drawing.Size(77, 13);
            lblArticle.TabIndex = 20;
            lblArticle.Text = "&Towar:";
            lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblIlosc
            // 
            this.lblIlosc.Location = new System.Drawing.Point(28, 104);
            this.lblIlosc.Name = "lblIlosc";
            this.lblIlosc.Size = new System.Drawing.Size(67, 13);
            this.lblIlosc.TabIndex = 30;
            this.lblIlosc.Text = "Ilość towaru:";
            this.lblIlosc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(316, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(222, 222);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "&Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // errProvider
            // 
            this.errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errProvider.ContainerControl = this;
            // 
            // grpArticle
            // 
            this.grpArticle.Controls.Add(this.lormenexArticles);
            this.grpArticle.Controls.Add(this.btnSelectArticle);
            this.grpArticle.Controls.Add(lblBarcode);
            this.grpArticle.Controls.Add(lblArticle);
            this.grpArticle.Controls.Add(this.txtBarcode);
            this.grpArticle.Location = new System.Drawing.Point(12, 12);
            this.grpArticle.Name = "grpArticle";
            this.grpArticle.Size = new System.Drawing.Size(391, 79);
            this.grpArticle.TabIndex = 0;
            this.grpArticle.TabStop = false;
            this.grpArticle.Tag = "10";
            this.grpArticle.Text = "Wybór towaru";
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
            this.lormenexArticles.Location = new System.Drawing.Point(89, 17);
            this.lormenexArticles.Mandatory = false;
            this.lormenexArticles.Name = "lormenexArticles";
            this.lormenexArticles.NameColumn = null;
            this.lormenexArticles.ReadOnly = false;
            this.lormenexArticles.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexArticles.SelectedID = int.MinValue;
            this.lormenexArticles.Size = new System.Drawing.Size(258, 20);
            this.lormenexArticles.SqlConnectionString = null;
            this.lormenexArticles.SqlParameters = null;
            this.lormenexArticles.SqlQuery = null;
            this.lormenexArticles.TabIndex = 0;
            this.lormenexArticles.Tag = "";
            this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
            this.lormenexArticles.FocusLeave += new System.EventHandler<System.EventArgs>(this.lormenexArticles_FocusLeave);
            // 
            // btnSelectArticle
            // 
            this.btnSelectArticle.Location = new System.Drawing.Point(353, 17);
            this.btnSelectArticle.Name = "btnSelectArticle";
            this.btnSelectArticle.Size = new System.Drawing.Size(29, 23);
            this.btnSelectArticle.TabIndex = 1;
            this.btnSelectArticle.Text = "...";
            this.btnSelectArticle.UseVisualStyleBackColor = true;
            this.btnSelectArticle.Click += new System.EventHandler(this.btnSelectArticle_Click);
            // 
            // txtBarcode
            // 
            this.txtBarcode.Location = new System.Drawing.Point(89, 48);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new System.Drawing.Size(258, 20);
            this.txtBarcode.TabIndex = 1;
            this.txtBarcode.Tag = "";
            this.txtBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcode_KeyPress);
            this.txtBarcode.Leave += new System.EventHandler(this.txtBarcode_Leave);
            // 
            // lblPrice
            // 
            this.lblPrice.Location = new System.Drawing.Point(28, 130);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(67, 13);
            this.lblPrice.TabIndex = 32;
            this.lblPrice.Text = "Cena:";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 156);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "Cena zakupu:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dedColsLibraryElements
            // 
            this.dedColsLibraryElements.AllowMoveToTab = false;
            this.dedColsLibraryElements.AllowResizeParentWindow = false;
            this.dedColsLibraryElements.AutoLayoutParentForm = false;
            this.dedColsLibraryElements.AutoScrollLayoutPanel = false;
            this.dedColsLibraryElements.AutoSpan = true;
            this.dedColsLibraryElements.BackColor = System.Drawing.SystemColors.Control;
            this.dedColsLibraryElements.DocumentType = null;
            this.dedColsLibraryElements.IsDedFieldsTabbed = false;
            this.dedColsLibraryElements.IsProduct = magazyn.Commons.Enums.Trilean.Unset;
            this.dedColsLibraryElements.ItemGroup = null;
            this.dedColsLibraryElements.Label = null;
            this.dedColsLibraryElements.Location = new System.Drawing.Point(12, 189);
            this.dedColsLibraryElements.MinLabelWidth = 0;
            this.dedColsLibraryElements.Name = "dedColsLibraryElements";
            this.dedColsLibraryElements.RowID = -1;
            this.dedColsLibraryElements.Size = new System.Drawing.Size(392, 10);
            this.dedColsLibraryElements.TabIndex = 35;
            this.dedColsLibraryElements.Table = "ElementBiblioteki";
            this.dedColsLibraryElements.UseTableLayout = false;
            this.dedColsLibraryElements.ChangeHeight += new System.EventHandler<magazyn.Controls.DedicatedColumns.ChangeHeightEventArgs>(this.dedColsLibraryElements_ChangeHeight);
            // 
            // txtPurchasePrice
            // 
            this.txtPurchasePrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPurchasePrice.BindIfNotEnabled = true;
            this.txtPurchasePrice.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPurchasePrice.CustomBinder = null;
            this.txtPurchasePrice.Enabled = false;
            this.txtPurchasePrice.FormatError = false;
            this.txtPurchasePrice.Location = new System.Drawing.Point(101, 154);
            this.txtPurchasePrice.Mandatory = false;
            this.txtPurchasePrice.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtPurchasePrice.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtPurchasePrice.Name = "txtPurchasePrice";
            this.txtPurchasePrice.Precision = 0;
            this.txtPurchasePrice.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPurchasePrice.Size = new System.Drawing.Size(72, 20);
            this.txtPurchasePrice.TabIndex = 3;
            this.txtPurchasePrice.ToolTip = null;
            this.txtPurchasePrice.ToolTipDuration = 3000;
            this.txtPurchasePrice.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtPurchasePrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // txtPrice
            // 
            this.txtPrice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrice.BindIfNotEnabled = true;
            this.txtPrice.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtPrice.CustomBinder = null;
            this.txtPrice.FormatError = false;
            this.txtPrice.Location = new System.Drawing.Point(101, 128);
            this.txtPrice.Mandatory = false;
            this.txtPrice.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtPrice.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Precision = 0;
            this.txtPrice.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtPrice.Size = new System.Drawing.Size(72, 20);
            this.txtPrice.TabIndex = 2;
            this.txtPrice.ToolTip = null;
            this.txtPrice.ToolTipDuration = 3000;
            this.txtPrice.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtPrice.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // txtAmount
            // 
            this.txtAmount.BackColor = System.Drawing.SystemColors.Window;
            this.txtAmount.BindIfNotEnabled = true;
            this.txtAmount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtAmount.CustomBinder = null;
            this.txtAmount.FormatError = false;
            this.txtAmount.Location = new System.Drawing.Point(101, 102);
            this.txtAmount.Mandatory = false;
            this.txtAmount.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.txtAmount.MinValue = new decimal(new int[] { -1, -1, -1, int.MinValue });
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Precision = 0;
            this.txtAmount.PrecisionType = magazyn.Controls.PrecisionTypes.Amount;
            this.txtAmount.Size = new System.Drawing.Size(72, 20);
            this.txtAmount.TabIndex = 1;
            this.txtAmount.ToolTip = null;
            this.txtAmount.ToolTipDuration = 3000;
            this.txtAmount.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtAmount.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtAmount.TextChanged += new System.EventHandler(this.txtAmount_TextChanged);
            this.txtAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmount_KeyPress);
            // 
            // btnReplacements
            // 
            this.btnReplacements.Location = new System.Drawing.Point(15, 222);
            this.btnReplacements.Name = "btnReplacements";
            this.btnReplacements.Size = new System.Drawing.Size(75, 23);
            this.btnReplacements.TabIndex = 36;
            this.btnReplacements.Text = "Zamienniki";
            this.btnReplacements.UseVisualStyleBackColor = true;
            this.btnReplacements.Click += new System.EventHandler(this.btnReplacements_Click);
            // 
            // frmLibraryElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(422, 257);
            this.Controls.Add(this.btnReplacements);
            this.Controls.Add(this.dedColsLibraryElements);
            this.Controls.Add(this.txtPurchasePrice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.grpArticle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblIlosc);
            this.Name = "frmLibraryElement";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "ElementBiblioteki";
            this.Text = "Dodawanie nowego elementu biblioteki";
            this.Load += new System.EventHandler(this.frmElementBiblioteki_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.grpArticle.ResumeLayout(false);
            this.grpArticle.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
