/*
 * A three-step Windows Forms wizard builds one invoice from several rental documents. ucWizard1
 * hosts pnlAccounts, pnlDocuments and pnlRentalService as steps one to three. Its step-change
 * event calls LoadPanelData, and its Next event runs VerifyInputData before advancing. Finish, on
 * the last step, validates again, collects the ticked rental ids and asks the rental DAO to
 * generate the invoice. The account and dates picked on step one feed the query that fills step
 * two's list, so that list is rebuilt whenever step two becomes active and earlier ticks are lost.
 * On success the new invoice opens in the main form and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Wizard;
using magazyn.Logika.DAO.Documents;

namespace magazyn.Forms.Documents.Orders
{
    public class frmInvoiceFromRentalsWizard : System.Windows.Forms.Form
    {

        #region Fields
        /// <summary>
        /// Created once in the constructor. LoadPanelData uses it to list candidate rentals, read
        /// their numbers and test whether they are fully returned.
        /// </summary>
        private RentalDocDAO m_rentalDAO;
        private int m_generatedDocument = -1;
        private IContainer components;
        private ucWizard ucWizard1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlParent;
        private Panel pnlAccounts;
        private Label label5;
        private Panel panel2;
        private PictureBox pictureBox2;
        private Label lblTitle2;
        private Panel pnlDocuments;
        private Button btnDeselectAllDocs;
        private Button btnSelectAllDocs;
        private CheckedListBox lbDocuments;
        private Label label3;
        private Panel pnlTitle3;
        private PictureBox pictureBox3;
        private Label lblTitle3;
        private Label label1;
        protected HintTextBoxNS.HintTextBox lormenexAccount;
        private Label lblContractor;
        private DateTimePicker dtpDate;
        private TextBox txtRemarks;
        private Label label2;
        private Panel pnlRentalService;
        private RadioButton rbDedicatedServiceName;
        private RadioButton rbStandardServiceName;
        private Label label8;
        private Panel panel3;
        private PictureBox pictureBox1;
        private Label label9;
        private TextBox txtServiceName;
        private Label label6;
        private DateTimePicker dtpStartDate;
        private Label label4;
        #endregion Fields


        #region Properties

        public int GeneratedDocument
        {
            get { return m_generatedDocument; }
            set { m_generatedDocument = value; }
        }
        #endregion

        #region Constructor
        public frmInvoiceFromRentalsWizard()
        {
            // The factory result is cast to RentalDocDAO, so a different returned type throws
            // InvalidCastException before any control exists.
            m_rentalDAO = (RentalDocDAO) Logika.DAO.Documents.DocumentDAOFactory.CreateDAO(RRM.Wypozyczenie);
            InitializeComponent();
            // Translate
            T.Translate(this);
        }
        #endregion


        /// <summary>
        /// Sets the invoice date to now and the start date one month earlier, so invoicing on 15
        /// May lists rentals from 15 April. The forced RegenerateRemarks overwrites the remarks
        /// whatever their text is. The account combo lists only what the recipients setting allows,
        /// with suppliers and employees off and no account preselected.
        /// </summary>
        private void frmInvoiceFromRentalsWizard_Load(object sender, System.EventArgs e)
        {
            dtpDate.Value = DateTime.Now;
            dtpStartDate.Value = DateTime.Now.AddMonths(-1);
            RegenerateRemarks(true);
            ucWizard1.NrKroku = 1;
            lormenexAccount.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
                new System.Data.SqlClient.SqlParameter("@Odbiorcy", Ustawienia.KontrahenciOdbiorcy),
                new System.Data.SqlClient.SqlParameter("@Dostawcy", false),
                new System.Data.SqlClient.SqlParameter("@Pracownicy", false),
                new System.Data.SqlClient.SqlParameter("@SelectedAccountID", System.DBNull.Value),
                new System.Data.SqlClient.SqlParameter("@Lang", T.Language));
        }


        /// <summary>
        /// An exception while loading a step is traced and shown, not rethrown, so the step stays
        /// visible with whatever it had loaded before the failure.
        /// </summary>
        private void ucWizard1_ZmienionoNrKroku(object sender, System.EventArgs e)
        {
            try
            {
                LoadPanelData();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Wyjątek podczas ładowania panelu: " + ex);
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Only the active panel is validated. Its values stay in its controls and are read from
        /// there later, so nothing has to be copied between steps.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, System.EventArgs e)
        {
            try
            {
                if (VerifyInputData())
                {
                    SavePanelData();
                    ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 1);
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Wyjątek podczas zapisywania danych panelu: " + ex);
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas uruchamiania aplikacji: @1", ex.Message);
            }
        }

        /// <summary>
        /// Going back skips validation, so a step left invalid is caught again on the next Next.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, System.EventArgs e)
        {
            ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
        }

        /// <summary>
        /// Finish does anything only on the service-name step. There VerifyInputData checks just
        /// the service name, because the earlier steps were checked when the user left them with
        /// Next.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
        {
            if (ucWizard1.ActivePanel != pnlRentalService) return;
            if (!VerifyInputData()) return;
            // ok, let's try to generate documents!
            try
            {
                // collect document numbers
                List<int> numbers = new List<int>();

                // Only ComboItem entries count. Their Value is the rental document id that
                // LoadPanelData stored with each listed number.
                foreach (object o in lbDocuments.CheckedItems)
                {
                    if (o is ComboItem)
                    {
                        numbers.Add((o as ComboItem).Value);
                    }
                }

                // Stays null when the standard option is chosen. Only the dedicated option passes
                // the typed text to the generator.
                string serviceName = null;
                // standard procedure
                if (rbDedicatedServiceName.Checked)
                    serviceName = txtServiceName.Text;
                // Passes the invoice type, chosen account, invoice date, ticked ids and service
                // name. The returned id is used for the remarks and to open the document.
                int invoiceId = ((RentalDocDAO)DocumentDAOFactory.CreateDAO(RRM.Wypozyczenie)).GenerateInvoiceFromRentalDocuments(RRM.Faktura, lormenexAccount.SelectedID, this.dtpDate.Value, numbers, serviceName);
                // Remarks are written in a second call, only when non-empty. If this call throws,
                // the invoice already exists while the form stays open showing the error.
                if (!Str.IsEmpty(txtRemarks.Text))
                    ((InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura)).SetDocumentRemarks(invoiceId, txtRemarks.Text);
                // show invoice
                Program.g_FormaGlowna.OtworzDokument(invoiceId, RRM.Faktura);

                // OK is set before Close so the caller can tell a generated invoice from a
                // cancelled wizard.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", ex.Message);
            }
        }


        /// <summary>
        /// On the documents step, fetches the rental ids for the chosen account and the current
        /// warehouse, bounded by the start and invoice dates. A fully returned rental is checked
        /// against existing invoices: -1 aborts the whole load with db.LastError, 1 means already
        /// invoiced and skips it. Rentals not fully returned are listed without that check. Every
        /// listed item shows the document number and starts ticked.
        /// </summary>
        private void LoadPanelData()
        {
            if (ucWizard1.ActivePanel == pnlDocuments)
            {
                // documents combo:
                lbDocuments.Items.Clear();

                foreach (int id in m_rentalDAO.SelectIntList(db.R("RentalDocuments.RentalsForInvoicing.sql"), "IDRuchuMagazynowego",
                                                 db.Par("@Date", this.dtpDate.Value),
                                                 db.Par("@AccountID", lormenexAccount.SelectedID),
                                                 db.Par("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                                                 db.Par("@StartDate", this.dtpStartDate.Value)))
                {
                    // Only fully returned rentals reach the invoicing check.
                    if (m_rentalDAO.IsFullyReturned(id))
                    {
                        int nRet = db.SqlInt("RentalDocuments.ValidateRentalForInvoicing.sql",
                                             db.Par("@InvoiceType", RRM.Faktura),
                                             db.Par("@WyId", id));
                        if (nRet == -1)
                            throw new Exception("Error validating rental for invoicing: " + db.LastError);
                        if (nRet == 1)  // already invoiced -> drop!
                            continue;
                    }
                    // Add returns the new item's index, which is needed to tick exactly that
                    // entry.
                    int addedIdx = lbDocuments.Items.Add(new ComboItem(m_rentalDAO.GetNumber(id), id));
                    lbDocuments.SetItemChecked(addedIdx, true);
                }
            }
            else if (ucWizard1.ActivePanel == pnlRentalService)
            {
                // Syncs the text box to the radio state on entering the step, as the radio
                // handlers do on each change.
                txtServiceName.Enabled = rbDedicatedServiceName.Checked;        
            }
        }

        private void SavePanelData()
        {
        }

        /// <summary>
        /// Checks only the active panel and returns true for any panel without rules, so Finish on
        /// a step with no rules passes straight through.
        /// </summary>
        private bool VerifyInputData()
        {
            if (ucWizard1.ActivePanel == pnlDocuments)
            {
                // An empty list, for example when no rental matched the dates, also blocks Next.
                if (this.lbDocuments.CheckedItems.Count == 0)
                {
                    MsgBox.ShowWarning("Należy zaznaczyć przy najmniej jeden dokument źródłowy.");
                    return false;
                }
            }
            else if (ucWizard1.ActivePanel == pnlAccounts)
            {
                // int.MinValue is the designer's "nothing selected" value for lormenexAccount.
                if (this.lormenexAccount.SelectedID == int.MinValue)
                {
                    MsgBox.ShowWarning("Proszę wybrać kontrahenta.");
                    return false;
                }
                // The invoice date may not be in the future. For example, tomorrow fails while now
                // passes.
                if (this.dtpDate.Value > DateTime.Now)
                {
                    MsgBox.ShowWarning("Data nie może być późniejsza niż @1.", DateTime.Now.ToString());
                    return false;
                }
                // The start must not fall after the invoice date. An invoice on 1 March with start
                // 5 March is rejected.
                if (this.dtpDate.Value < this.dtpStartDate.Value)
                {
                    MsgBox.ShowWarning("Data początkowa nie może być późniejsza niż data fakturowania.");
                    return false;
                }

            }
            else if (ucWizard1.ActivePanel == pnlRentalService)
            {
                // Trim rejects a name made only of spaces. Nothing is required when the standard
                // option is chosen.
                if (rbDedicatedServiceName.Checked && Str.IsEmpty(txtServiceName.Text.Trim()))
                {
                    MsgBox.ShowWarning("Nazwa usługi nie może być pusta.");
                    return false;
                }
            }
            return true;
        }

        private void btnSelectAllDocs_Click(object sender, EventArgs e)
        {
            SetAllItemsChecked(lbDocuments, true);
        }

        private void btnDeselectAllDocs_Click(object sender, EventArgs e)
        {
            SetAllItemsChecked(lbDocuments, false);
        }

        /// <summary>
        /// Walks the items by index. An empty list is a no-op.
        /// </summary>
        private void SetAllItemsChecked(CheckedListBox lb, bool chk)
        {
            for (int i = 0; i < lb.Items.Count; ++i)
            {
                lb.SetItemChecked(i, chk);
            }
        }

        /// <summary>
        /// Unless forced, replaces the remarks only while they still begin with the translated
        /// default prefix. Text the user wrote survives date changes, while the generated default
        /// follows the new invoice date.
        /// </summary>
        private void RegenerateRemarks(bool force)
        {
            if (force || txtRemarks.Text.StartsWith(T.R("Rozliczenie wypożyczeń na dzień")))
                txtRemarks.Text = Str.FormatMessage(T.R("Rozliczenie wypożyczeń na dzień @1"), dtpDate.Value.ToString());
        }

        /// <summary>
        /// Unforced, so remarks the user has edited are kept.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            RegenerateRemarks(false);
        }

        /// <summary>
        /// Both radio handlers do the same thing, because either button raises CheckedChanged when
        /// the choice flips.
        /// </summary>
        private void rbStandardServiceName_CheckedChanged(object sender, EventArgs e)
        {
            txtServiceName.Enabled = rbDedicatedServiceName.Checked;        
        }

        private void rbDedicatedServiceName_CheckedChanged(object sender, EventArgs e)
        {
            txtServiceName.Enabled = rbDedicatedServiceName.Checked;       
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created disposables. It is null when none were created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInvoiceFromRentalsWizard));
            tableLayoutPanel1 = new TableLayoutPanel();
            this.ucWizard1 = new magazyn.Forms.Wizard.ucWizard();
            pnlAccounts = new Panel();
            label6 = new Label();
            dtpStartDate = new DateTimePicker();
            label4 = new Label();
            txtRemarks = new TextBox();
            label2 = new Label();
            dtpDate = new DateTimePicker();
            label1 = new Label();
            lormenexAccount = new HintTextBoxNS.HintTextBox();
            lblContractor = new Label();
            label5 = new Label();
            panel2 = new Panel();
            pictureBox2 = new PictureBox();
            lblTitle2 = new Label();
            pnlDocuments = new Panel();
            btnDeselectAllDocs = new Button();
            btnSelectAllDocs = new Button();
            lbDocuments = new CheckedListBox();
            label3 = new Label();
            pnlTitle3 = new Panel();
            pictureBox3 = new PictureBox();
            lblTitle3 = new Label();
            pnlRentalService = new Panel();
            txtServiceName = new TextBox();
            rbDedicatedServiceName = new RadioButton();
            rbStandardServiceName = new RadioButton();
            label8 = new Label();
            panel3 = new Panel();
            pictureBox1 = new PictureBox();
            label9 = new Label();
            tableLayoutPanel1.SuspendLayout();
            pnlAccounts.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
            pnlDocuments.SuspendLayout();
            pnlTitle3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox3).BeginInit();
            pnlRentalService.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            pnlParent = new Panel();
            pnlParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(this.ucWizard1, 0, 1);
            tableLayoutPanel1.Controls.Add(pnlParent, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(580, 420);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // ucWizard1
            // 
            this.ucWizard1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.ucWizard1.BtnFinishAlwaysEnabled = false;
            this.ucWizard1.FinishButtonText = "Generuj dokument";
            this.ucWizard1.Location = new System.Drawing.Point(211, 386);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.NrKroku = 1;
            this.ucWizard1.Panel1 = this.pnlAccounts;
            this.ucWizard1.Panel2 = this.pnlDocuments;
            this.ucWizard1.Panel3 = this.pnlRentalService;
            this.ucWizard1.Panel4 = null;
            this.ucWizard1.Panel5 = null;
            this.ucWizard1.Panel6 = null;
            this.ucWizard1.Panel7 = null;
            this.ucWizard1.Panel8 = null;
            this.ucWizard1.Panel9 = null;
            this.ucWizard1.Size = new System.Drawing.Size(366, 31);
            this.ucWizard1.TabIndex = 0;
            this.ucWizard1.NaciscietoPrzyciskDalej += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskDalej);
            this.ucWizard1.NaciscietoPrzyciskWstecz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskWstecz);
            this.ucWizard1.NaciscietoPrzyciskZakoncz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskZakoncz);
            this.ucWizard1.ZmienionoNrKroku += new System.EventHandler(this.ucWizard1_ZmienionoNrKroku);
            // 
            // pnlAccounts
            // 
            pnlAccounts.Controls.Add(this.label6);
            pnlAccounts.Controls.Add(this.dtpStartDate);
            pnlAccounts.Controls.Add(this.label4);
            pnlAccounts.Controls.Add(this.txtRemarks);
            pnlAccounts.Controls.Add(this.label2);
            pnlAccounts.Controls.Add(this.dtpDate);
            pnlAccounts.Controls.Add(this.label1);
            pnlAccounts.Controls.Add(this.lormenexAccount);
            pnlAccounts.Controls.Add(this.lblContractor);
            pnlAccounts.Controls.Add(this.label5);
            pnlAccounts.Controls.Add(this.panel2);
            pnlAccounts.Dock = DockStyle.Fill;
            pnlAccounts.Location = new System.Drawing.Point(0, 0);
            pnlAccounts.Name = "pnlAccounts";
            pnlAccounts.Size = new System.Drawing.Size(574, 377);
            pnlAccounts.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.label6.Location = new System.Drawing.Point(12, 308);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(322, 13);
            this.label6.TabIndex = 41;
            this.label6.Text = "Proszę wskazać początkową datę okresu fakturowania:";
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(155, 335);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(189, 20);
            this.dtpStartDate.TabIndex = 40;
            this.dtpStartDate.Tag = "InvoiceDate";
            this.dtpStartDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(31, 338);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(118, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "Data początkowa:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(155, 220);
            this.txtRemarks.MaxLength = 2000;
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(281, 52);
            this.txtRemarks.TabIndex = 38;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(54, 223);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 37;
            this.label2.Text = "Uwagi faktury:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "dd MMMM yyyy HH:mm:ss";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(155, 176);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(189, 20);
            this.dtpDate.TabIndex = 36;
            this.dtpDate.Tag = "InvoiceDate";
            this.dtpDate.Value = new System.DateTime(2008, 3, 7, 0, 0, 0, 0);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(54, 179);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Data faktury:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexAccount
            // 
            this.lormenexAccount.AutoLinkItemAndAccountColumns = false;
            this.lormenexAccount.BindIfNotEnabled = true;
            this.lormenexAccount.BindingMode = Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexAccount.CustomBinder = null;
            this.lormenexAccount.DynamicGrid = null;
            this.lormenexAccount.FiltersTable = "Filters";
            this.lormenexAccount.GridSettingsTable = "GridSettings";
            this.lormenexAccount.HintTextBoxMode = HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexAccount.HintTextBoxOnEmptyOperation = HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexAccount.IdColumn = null;

            this.lormenexAccount.Location = new System.Drawing.Point(155, 128);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = int.MinValue;
            this.lormenexAccount.Size = new System.Drawing.Size(281, 20);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 33;
            this.lormenexAccount.Tag = "IDAccount";
            // 
            // lblContractor
            // 
            this.lblContractor.Location = new System.Drawing.Point(54, 131);
            this.lblContractor.Name = "lblContractor";
            this.lblContractor.Size = new System.Drawing.Size(95, 13);
            this.lblContractor.TabIndex = 34;
            this.lblContractor.Text = "Kontrahent";
            this.lblContractor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.label5.Location = new System.Drawing.Point(12, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(506, 40);
            this.label5.TabIndex = 1;
            this.label5.Text = "Proszę wybrać kontrahenta dla którego ma zostać wygenerowana faktura oraz wskazać jej datę:";
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(this.pictureBox2);
            panel2.Controls.Add(this.lblTitle2);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(574, 62);
            panel2.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.pictureBox2.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox2.Location = new System.Drawing.Point(474, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 62);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // lblTitle2
            // 
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblTitle2.Location = new System.Drawing.Point(12, 23);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(348, 18);
            this.lblTitle2.TabIndex = 0;
            this.lblTitle2.Text = "Generowanie faktury zbiorczej z wypożyczeń";
            // 
            // pnlDocuments
            // 
            pnlDocuments.Controls.Add(this.btnDeselectAllDocs);
            pnlDocuments.Controls.Add(this.btnSelectAllDocs);
            pnlDocuments.Controls.Add(this.lbDocuments);
            pnlDocuments.Controls.Add(this.label3);
            pnlDocuments.Controls.Add(this.pnlTitle3);
            pnlDocuments.Location = new System.Drawing.Point(1000, 1000);
            pnlDocuments.Name = "pnlDocuments";
            pnlDocuments.Size = new System.Drawing.Size(574, 377);
            pnlDocuments.TabIndex = 8;
            // 
            // btnDeselectAllDocs
            // 
            this.btnDeselectAllDocs.Location = new System.Drawing.Point(289, 310);
            this.btnDeselectAllDocs.Name = "btnDeselectAllDocs";
            this.btnDeselectAllDocs.Size = new System.Drawing.Size(130, 23);
            this.btnDeselectAllDocs.TabIndex = 4;
            this.btnDeselectAllDocs.Text = "Odznacz wszystkie";
            this.btnDeselectAllDocs.UseVisualStyleBackColor = true;
            this.btnDeselectAllDocs.Click += new System.EventHandler(this.btnDeselectAllDocs_Click);
            // 
            // btnSelectAllDocs
            // 
            this.btnSelectAllDocs.Location = new System.Drawing.Point(63, 310);
            this.btnSelectAllDocs.Name = "btnSelectAllDocs";
            this.btnSelectAllDocs.Size = new System.Drawing.Size(127, 23);
            this.btnSelectAllDocs.TabIndex = 3;
            this.btnSelectAllDocs.Text = "Zaznacz wszystkie";
            this.btnSelectAllDocs.UseVisualStyleBackColor = true;
            this.btnSelectAllDocs.Click += new System.EventHandler(this.btnSelectAllDocs_Click);
            // 
            // lbDocuments
            // 
            this.lbDocuments.CheckOnClick = true;
            this.lbDocuments.FormattingEnabled = true;
            this.lbDocuments.Location = new System.Drawing.Point(63, 135);
            this.lbDocuments.Name = "lbDocuments";
            this.lbDocuments.Size = new System.Drawing.Size(356, 169);
            this.lbDocuments.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.label3.Location = new System.Drawing.Point(12, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(506, 40);
            this.label3.TabIndex = 1;
            this.label3.Text = "Proszę wybrać dokumenty dla których będzie wygenerowana faktura:";
            // 
            // pnlTitle3
            // 
            pnlTitle3.BackColor = System.Drawing.Color.White;
            pnlTitle3.Controls.Add(this.pictureBox3);
            pnlTitle3.Controls.Add(this.lblTitle3);
            pnlTitle3.Dock = DockStyle.Top;
            pnlTitle3.Location = new System.Drawing.Point(0, 0);
            pnlTitle3.Name = "pnlTitle3";
            pnlTitle3.Size = new System.Drawing.Size(574, 62);
            pnlTitle3.TabIndex = 0;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.pictureBox3.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox3.Location = new System.Drawing.Point(474, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(100, 62);
            this.pictureBox3.TabIndex = 1;
            this.pictureBox3.TabStop = false;
            // 
            // lblTitle3
            // 
            this.lblTitle3.AutoSize = true;
            this.lblTitle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblTitle3.Location = new System.Drawing.Point(12, 23);
            this.lblTitle3.Name = "lblTitle3";
            this.lblTitle3.Size = new System.Drawing.Size(348, 18);
            this.lblTitle3.TabIndex = 0;
            this.lblTitle3.Text = "Generowanie faktury zbiorczej z wypożyczeń";
            // 
            // pnlRentalService
            // 
            pnlRentalService.Controls.Add(this.txtServiceName);
            pnlRentalService.Controls.Add(this.rbDedicatedServiceName);
            pnlRentalService.Controls.Add(this.rbStandardServiceName);
            pnlRentalService.Controls.Add(this.label8);
            pnlRentalService.Controls.Add(this.panel3);
            pnlRentalService.Location = new System.Drawing.Point(1000, 1000);
            pnlRentalService.Name = "pnlRentalService";
            pnlRentalService.Size = new System.Drawing.Size(574, 377);
            pnlRentalService.TabIndex = 9;
            // 
            // txtServiceName
            // 
            this.txtServiceName.Location = new System.Drawing.Point(114, 246);
            this.txtServiceName.MaxLength = 255;
            this.txtServiceName.Name = "txtServiceName";
            this.txtServiceName.Size = new System.Drawing.Size(357, 20);
            this.txtServiceName.TabIndex = 4;
            // 
            // rbDedicatedServiceName
            // 
            this.rbDedicatedServiceName.Location = new System.Drawing.Point(79, 194);
            this.rbDedicatedServiceName.Name = "rbDedicatedServiceName";
            this.rbDedicatedServiceName.Size = new System.Drawing.Size(418, 46);
            this.rbDedicatedServiceName.TabIndex = 3;
            this.rbDedicatedServiceName.Text = "Inna nazwa usługi (użyj frazy @Towar w miejscu w którym ma się pojawić nazwa rozl" +
                "iczanego towaru):";
            this.rbDedicatedServiceName.UseVisualStyleBackColor = true;
            this.rbDedicatedServiceName.CheckedChanged += new System.EventHandler(this.rbDedicatedServiceName_CheckedChanged);
            // 
            // rbStandardServiceName
            // 
            this.rbStandardServiceName.Checked = true;
            this.rbStandardServiceName.Location = new System.Drawing.Point(79, 145);
            this.rbStandardServiceName.Name = "rbStandardServiceName";
            this.rbStandardServiceName.Size = new System.Drawing.Size(418, 43);
            this.rbStandardServiceName.TabIndex = 2;
            this.rbStandardServiceName.TabStop = true;
            this.rbStandardServiceName.Text = "Pobieraj z kartoteki towarów \"nazwa usługi na fakturze\" lub jeśli pusta użyj \"usłu" +
                "ga wypożyczenia\" (domyślne działanie programu)";
            this.rbStandardServiceName.UseVisualStyleBackColor = true;
            this.rbStandardServiceName.CheckedChanged += new System.EventHandler(this.rbStandardServiceName_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.label8.Location = new System.Drawing.Point(12, 80);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(506, 40);
            this.label8.TabIndex = 1;
            this.label8.Text = "Nazwy usług na fakturze rozliczającej wypożyczenie towarów:";
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.White;
            panel3.Controls.Add(this.pictureBox1);
            panel3.Controls.Add(this.label9);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new System.Drawing.Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(574, 62);
            panel3.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(474, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 62);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.label9.Location = new System.Drawing.Point(12, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(348, 18);
            this.label9.TabIndex = 0;
            this.label9.Text = "Generowanie faktury zbiorczej z wypożyczeń";
            // 
            // pnlParent
            // 
            pnlParent.Controls.Add(this.pnlRentalService);
            pnlParent.Controls.Add(this.pnlDocuments);
            pnlParent.Controls.Add(this.pnlAccounts);
            pnlParent.Dock = DockStyle.Fill;
            pnlParent.Location = new System.Drawing.Point(3, 3);
            pnlParent.Name = "pnlParent";
            pnlParent.Size = new System.Drawing.Size(574, 377);
            pnlParent.TabIndex = 1;

            // 
            // frmInvoiceFromRentalsWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 420);
            this.Controls.Add(tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInvoiceFromRentalsWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generowanie faktury zbiorczej z wypożyczeń";
            this.Load += new System.EventHandler(this.frmInvoiceFromRentalsWizard_Load);
            tableLayoutPanel1.ResumeLayout(false);
            pnlAccounts.ResumeLayout(false);
            pnlAccounts.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
            pnlDocuments.ResumeLayout(false);
            pnlTitle3.ResumeLayout(false);
            pnlTitle3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox3).EndInit();
            pnlRentalService.ResumeLayout(false);
            pnlRentalService.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            pnlParent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
