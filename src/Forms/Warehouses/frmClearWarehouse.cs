/*
 * Dialog that empties one warehouse of its documents after first capturing its current stock in a
 * new opening-balance document. The button handler stops when more than one connection is counted.
 * Otherwise it numbers and creates the opening balance, passes that ID with the warehouse ID to
 * the ClearWarehouse stored procedure, and then approves the opening balance. Logging is switched
 * off for the whole run and restored in a finally block, while two step labels are highlighted in
 * turn to show progress.
 */
using System;


using System.ComponentModel;


using System.Data.SqlClient;

using System.Drawing;



using System.Windows.Forms;

using magazyn.Forms.Utils;

using magazyn.Logika.DAO;

using magazyn.Logika.DAO.Documents;

using magazyn.Logika.Model.Documents;

using magazyn.Logika.NumberGenerators.DocumentNumeration;



namespace magazyn.Forms.Warehouses

{
    public partial class frmClearWarehouse : Form

    {

        /// <summary>
        /// magID picks the warehouse that the warning label names and that btnClear_Click later
        /// clears.
        /// </summary>
        public frmClearWarehouse(int magID)

        {

            this.m_magID = magID;

            this.InitializeComponent();

            T.Translate(this);

            this.lblInfo.Text = string.Format(T.R("UWAGA: wszystkie dokumenty magazynowe zostaną usunięte z magazynu {0}!"), SelvaRioDAO.Instance.GetWarehouseName(this.m_magID));

        }



        private void btnClear_Click(object sender, EventArgs e)

        {

            // A count above one means other sessions are active, so the user gets a warning with a
            // query listing the logged-in users, and the handler stops before touching any data.
            if (db.SqlInt("AktywnaLicencja.IloscPolaczen.sql", new SqlParameter[0]) > 1)

            {

                MsgBoxDgc.ShowWarning(T.R("Do programu zalogowanych jest więcej niż jeden użytkownik. Przed przystąpieniem do czyszczenia magazynu, należy wylogować pozostałych użytkowników."), "AktywnaLicencja.ListaUzytkownikow.sql", "IDAktywnejLicencji", new SqlParameter[0]);

                return;

            }

            InventoryDAO inventoryDAO = (InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent);

            // The previous value is kept so the finally block can restore both the in-memory flag
            // and the saved setting, even when clearing fails.
            bool logging = Ustawienia.Logging;

            Ustawienia.Logging = false;

            Ustawienia.ZapiszUstawienie(false, "Logging");

            try

            {

                this.Cursor = Cursors.WaitCursor;

                this.ActivateLabel(this.lblBO, true);

                // DoEvents lets the bold label repaint before the long blocking calls that follow
                // on the UI thread.
                Application.DoEvents();

                string number = DocumentNumberManager.Instance.GenerateNumberMCA(RRM.BilansOtwarcia, this.m_magID);

                // The opening balance is built from current stock before anything is deleted, and
                // its ID is handed to the stored procedure as @BOID.
                int openingBalanceID = inventoryDAO.CreateActualStateBasedInventory(RRM.BilansOtwarcia, this.m_magID, DateTime.Now, number, true, false);

                this.ActivateLabel(this.lblBO, false);

                this.ActivateLabel(this.lblClearing, true);

                Application.DoEvents();

                // Raised timeout for the single stored procedure call that removes the warehouse's
                // documents.
                int commandTimeout = 3600;

                if (!db.SqlNonQueryQ("EXEC dbo.ClearWarehouse @MagID, @BOID", commandTimeout, new SqlParameter[]

                {

                    new SqlParameter("@MagID", this.m_magID),

                    new SqlParameter("@BOID", openingBalanceID)

                }))

                {

                    // A false result becomes an exception, so the catch block reports db.LastError
                    // and the opening balance is never approved.
                    throw new Exception(db.LastError);

                }

                OpeningBalanceDAO openingBalanceDAO = new OpeningBalanceDAO();

                // Approval runs only after the clearing procedure succeeded, and the dialog then
                // closes with OK.
                openingBalanceDAO.Approve(openingBalanceDAO.GetDocument(new DocumentID(openingBalanceID, RRM.BilansOtwarcia)));

                base.DialogResult = DialogResult.OK;

                base.Close();

                return;

            }

            catch (Exception ex)

            {

                this.Cursor = Cursors.Default;

                MsgBox.ShowError(ex, "Błąd podczas czyszczenia magazynu: @1", new object[]

                {

                    ex.Message

                });

            }

            finally

            {

                this.Cursor = Cursors.Default;

                this.ActivateLabel(this.lblClearing, false);

                Ustawienia.Logging = logging;

                Ustawienia.ZapiszUstawienie(logging, "Logging");

            }

        }



        /// <summary>
        /// An active step shows bold in ControlText, and an inactive one shows regular in GrayText,
        /// which matches the labels' designer colour.
        /// </summary>
        private void ActivateLabel(Label lbl, bool activate)

        {

            lbl.ForeColor = (activate ? SystemColors.ControlText : SystemColors.GrayText);

            if (activate)

            {

                lbl.Font = new Font(lbl.Font, FontStyle.Bold);

                return;

            }

            lbl.Font = new Font(lbl.Font, FontStyle.Regular);

        }



        protected override void Dispose(bool disposing)

        {

            if (disposing && this.components != null)

            {

                this.components.Dispose();

            }

            base.Dispose(disposing);

        }



        private void InitializeComponent()

        {

            this.lblInfo = new Label();

            this.btnCancel = new Button();

            this.btnClear = new Button();

            this.lblBO = new Label();

            this.lblClearing = new Label();

            base.SuspendLayout();

            this.lblInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);

            this.lblInfo.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);

            this.lblInfo.Location = new Point(12, 9);

            this.lblInfo.Name = "lblInfo";

            this.lblInfo.Size = new Size(426, 60);

            this.lblInfo.TabIndex = 0;

            this.lblInfo.Text = "...";

            this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.btnCancel.Location = new Point(363, 230);

            this.btnCancel.Name = "btnCancel";

            this.btnCancel.Size = new Size(75, 23);

            this.btnCancel.TabIndex = 1;

            this.btnCancel.Text = "&Anuluj";

            this.btnCancel.UseVisualStyleBackColor = true;

            this.btnClear.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

            this.btnClear.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);

            this.btnClear.Location = new Point(185, 230);

            this.btnClear.Name = "btnClear";

            this.btnClear.Size = new Size(172, 23);

            this.btnClear.TabIndex = 2;

            this.btnClear.Text = "Wyczyść magazyn";

            this.btnClear.UseVisualStyleBackColor = true;

            this.btnClear.Click += new EventHandler(this.btnClear_Click);

            this.lblBO.AutoSize = true;

            this.lblBO.ForeColor = SystemColors.GrayText;

            this.lblBO.Location = new Point(131, 106);

            this.lblBO.Name = "lblBO";

            this.lblBO.Size = new Size(159, 13);

            this.lblBO.TabIndex = 3;

            this.lblBO.Text = "1. Tworzenie Bilansu Otwarcia...";

            this.lblClearing.AutoSize = true;

            this.lblClearing.ForeColor = SystemColors.GrayText;

            this.lblClearing.Location = new Point(131, 129);

            this.lblClearing.Name = "lblClearing";

            this.lblClearing.Size = new Size(139, 13);

            this.lblClearing.TabIndex = 4;

            this.lblClearing.Text = "2. Usuwanie dokumentów...";

            base.AutoScaleDimensions = new SizeF(6f, 13f);

            base.AutoScaleMode = AutoScaleMode.Font;

            base.CancelButton = this.btnCancel;

            base.ClientSize = new Size(450, 265);

            base.Controls.Add(this.lblClearing);

            base.Controls.Add(this.lblBO);

            base.Controls.Add(this.btnClear);

            base.Controls.Add(this.btnCancel);

            base.Controls.Add(this.lblInfo);

            base.Name = "frmClearWarehouse";

            base.StartPosition = FormStartPosition.CenterScreen;

            this.Text = "Czyszczenie magazynu";

            base.ResumeLayout(false);

            base.PerformLayout();

        }



        private int m_magID;



        private IContainer components;



        private Label lblInfo;



        private Button btnCancel;



        private Button btnClear;



        private Label lblBO;



        private Label lblClearing;

    }

}
