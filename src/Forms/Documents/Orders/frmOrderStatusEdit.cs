/*
 * Dialog that creates or edits one row of dbo.OrderStatus. The constructor loads an existing row
 * through MyBinding and two direct queries, then decodes the SetUpAction bitmask into the action
 * checkboxes and the Flags value into the two flag checkboxes. Each action checkbox holds its bit
 * value in Tag, and m_checks lists them so GetActionValue and SetActionValue can loop over them.
 * Save checks that the name is non-empty and unique and that the action does not clash with
 * another status, then writes the row with the action and flags rebuilt from the checkboxes.
 * m_initialized keeps the document-type checks quiet until loading has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Controls;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Binding;
using magazyn.Logika.Model.Documents;

namespace magazyn.Forms.Documents.Orders
{
	public class frmOrderStatusEdit : Form
	{
        private int m_statusID;
        /// <summary>
        /// Set to true only as the constructor's last step, so VerifyExistingDocuments ignores
        /// checkbox changes made while the form is being built and loaded.
        /// </summary>
        private bool m_initialized = false;

        private IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtValue;
        private Label lblName;
        private GroupBox grpAction;
        private LMCheckBox chkFullRealized;
        private LMCheckBox chkPartialyRealized;
        private LMCheckBox chkDefault;
        private LMCheckBox chkNone;
        private LMCheckBox chkNotRealized;
        private LMCheckBox chkGeneratedRW;
        private LMCheckBox chkGeneratedPW;
        private LMCheckBox chkGeneratedFV;
        private LMCheckBox chkOrderFromOffer;
        private LMCheckBox chkCanceled;
        private GroupBox groupBox1;
        private CheckBox chkUseOnZO;
        private CheckBox chkUseOnOF;
        private CheckBox chkUseOnZD;
        private LMCheckBox chkTransportNrSet;
        private CheckBox chkIsArchive;
        private GroupBox groupBox2;
        private LMCheckBox chkPaid;
        private LMCheckBox chkBlockingFlag;
        private LMCheckBox chkGeneratedZD;

        /// <summary>
        /// Used here only for the order-number lookup in VerifyExistingDocuments.
        /// </summary>
        private OrderDAO m_dao = new OrderDAO();
        /// <summary>
        /// The action checkboxes whose Tag values are combined into the SetUpAction bitmask.
        /// chkNone has Tag 0, so it never adds a bit.
        /// </summary>
        private List<CheckBox> m_checks = new List<CheckBox>();

        public frmOrderStatusEdit(int statusID)
        {
            m_statusID = statusID;

			InitializeComponent();
            T.Translate(this);

            // This must come after InitializeComponent, which creates the controls, and before
            // SetActionValue, which loops over this list.
            m_checks.Add(chkDefault);
            m_checks.Add(chkNone);

            m_checks.Add(chkFullRealized);
            m_checks.Add(chkPartialyRealized);
            m_checks.Add(chkNotRealized);

            m_checks.Add(chkGeneratedPW);
            m_checks.Add(chkGeneratedRW);
            m_checks.Add(chkOrderFromOffer);
            m_checks.Add(chkGeneratedFV);

            m_checks.Add(chkCanceled);

            m_checks.Add(chkTransportNrSet);
            m_checks.Add(chkGeneratedZD);

            if (statusID == 0)
            {
                this.Text = T.R("Nowy status zamówienia");
                chkNone.Checked = true;
            }
            else
            {
                this.Text = T.R("Edycja statusu zamówienia");

                // SetUpAction and Flags are read separately below because their checkboxes use
                // BindingMode None.
                MyBinding.Read(this, "IDOrderStatus = " + statusID);

                SetActionValue(db.SqlIntQ("SELECT SetUpAction FROM dbo.OrderStatus WHERE IDOrderStatus = " + statusID));
                // isnull turns a NULL Flags column into 0, which clears both flag checkboxes.
                SetFlagsValue(db.SqlIntQ("SELECT isnull(Flags, 0) FROM dbo.OrderStatus WHERE IDOrderStatus = " + statusID));
            }

            // Makes sure the default and realization boxes are cleared whenever Brak ends up
            // checked after loading.
            RefreshCheckes();

            m_initialized = true;
        }

		private void btnOK_Click(object sender, EventArgs e)
        {
            Save();
        }

		/// <summary>
		/// '\r' is the Enter key, so pressing Enter in the name box saves the same way OK does.
		/// </summary>
		private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Save();
            }
        }

        private void Save()
        {
            if (string.IsNullOrEmpty(txtValue.Text))
            {
                MsgBox.ShowWarning("Wprowadź niepustą nazwę statusu.");
                return;
            }

            // A result of 0 from the name script is treated as a clash with another status's name.
            if (db.SqlInt("OrderStatus.TestStatusNameUnique.sql", new SqlParameter("@ID", m_statusID), new SqlParameter("@Name", txtValue.Text)) == 0)
            {
                MsgBox.ShowWarning("Status o nazwie '@1' już istnieje. Proszę podać inną nazwę.", txtValue.Text);
                return;
            }

            int action = GetActionValue();
            // A non-empty result is the name of an existing status whose action overlaps this one.
            string tmpStatus = db.SqlString("OrderStatus.TestStatusActionUnique.sql", new SqlParameter("@ID", m_statusID), new SqlParameter("@Action", action));

            if (!string.IsNullOrEmpty(tmpStatus))
            {
                // A clash on Default or FireIfCanceled can be accepted by the user. Each accepted
                // bit is then removed from the local copy, so only the remaining bits decide. For
                // example, if only Default is checked and the user confirms, action becomes 0 and
                // the save goes ahead.
                if ((action & (int)Logika.Model.Documents.OrderStatusSetUpActions.Default) > 0)
                {
                    if (MsgBox.ShowQuestion("Uwaga: domyślny status już istnieje: @1. Czy na pewno chcesz kontynuować?", tmpStatus) != DialogResult.Yes)
                        return;

                    action = action & ~ (int) Logika.Model.Documents.OrderStatusSetUpActions.Default;
                }
                if ((action & (int)Logika.Model.Documents.OrderStatusSetUpActions.FireIfCanceled) > 0)
                {
                    if (MsgBox.ShowQuestion("Uwaga: status z flagą 'anulowano' już istnieje: @1. Czy na pewno chcesz kontynuować?", tmpStatus) != DialogResult.Yes)
                        return;

                    action &= ~(int)Logika.Model.Documents.OrderStatusSetUpActions.FireIfCanceled;
                }

                // Any bit still set after the accepted ones are removed blocks the save.
                if (action != 0)
                {
                    MsgBox.ShowWarning("W bazie danych już istnieje status o podanej akcji: @1", tmpStatus);
                    return;
                }
            }

            // GetActionValue is called again here, so bits the user accepted above are still
            // stored.
            int savedID = MyBinding.Save(this, "IDOrderStatus", m_statusID, "SetUpAction", GetActionValue().ToString(), "Flags", GetFlagsValue().ToString());

            // A result of -1 means the save did not succeed, so the dialog stays open.
            if (savedID != -1)
            {
                m_statusID = savedID;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

		private void chkNone_CheckedChanged(object sender, EventArgs e)
        {
            RefreshCheckes();
        }

        /// <summary>
        /// Checking Brak clears Default and the three realization boxes. The other action boxes
        /// keep their state.
        /// </summary>
        private void RefreshCheckes()
        {
            if (chkNone.Checked)
                chkDefault.Checked = chkPartialyRealized.Checked = chkFullRealized.Checked = chkNotRealized.Checked = false;
        }

        /// <summary>
        /// ORs the enum bit of each checked flag box. With neither box checked the result is 0.
        /// </summary>
        private int GetFlagsValue()
        {
            int value = 0;

            if (chkPaid.Checked)
                value |= (int)OrderStatusFlags.Paid;

            if (chkBlockingFlag.Checked)
                value |= (int)OrderStatusFlags.BlockOrder;

            return value;
        }

        private void SetFlagsValue(int flags)
        {
            chkPaid.Checked = (flags & (int)OrderStatusFlags.Paid) > 0;
            chkBlockingFlag.Checked = (flags & (int)OrderStatusFlags.BlockOrder) > 0;
        }

		/// <summary>
		/// ORs the Tag of every box that is both enabled and checked. For example, Default (Tag 1)
		/// plus FullRealized (Tag 4) gives 5. A box that is checked but disabled adds nothing.
		/// </summary>
		private int GetActionValue()
        {
            int value = 0;

            foreach (CheckBox tmpChk in m_checks)
            {
                if (tmpChk.Enabled && tmpChk.Checked)
                {
                    value |= int.Parse(tmpChk.Tag + "");
                }
            }

            return value;
        }

		/// <summary>
		/// Both 0 and -1 just check Brak. Any other value sets each box to whether its Tag bit is
		/// present. For example, 6 checks PartialyRealized (2) and FullRealized (4), and chkNone
		/// (Tag 0) ends up unchecked.
		/// </summary>
		private void SetActionValue(int action)
        {
            if (action == 0 || action == -1)
            {
                this.chkNone.Checked = true;
                return;
            }
            else
            {
                foreach (CheckBox tmpChk in m_checks)
                {
                    tmpChk.Checked = (int.Parse(tmpChk.Tag + "") & action) != 0;
                }
            }
        }

		/// <summary>
		/// Checking any action box clears Brak. Unchecking one does not turn Brak back on.
		/// </summary>
		private void allChecksButEmpty_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
                chkNone.Checked = false;
        }

		private void chkUseOnZD_CheckedChanged(object sender, EventArgs e)
        {
            VerifyExistingDocuments((CheckBox)sender, RRM.ZamowienieDoDostawcy);
        }

		private void chkUseOnOF_CheckedChanged(object sender, EventArgs e)
        {
            VerifyExistingDocuments((CheckBox)sender, RRM.Oferta);
        }

		private void chkUseOnZO_CheckedChanged(object sender, EventArgs e)
        {
            VerifyExistingDocuments((CheckBox)sender, RRM.ZamowienieOdOdbiorcy);
        }

        /// <summary>
        /// Runs only when a box is unchecked after loading. It fetches up to ten order numbers of
        /// this type that use this status. If any exist, it warns and checks the box again. That
        /// re-check raises the event once more, but the handler then returns because the box is
        /// checked.
        /// </summary>
        private void VerifyExistingDocuments(CheckBox checkBox, RRM docType)
        {
            if (!m_initialized)
                return;

            if (checkBox.Checked)
                return;

            List<string> numbers = m_dao.SelectStringList("SELECT TOP 10 Number FROM Orders WHERE IDOrderStatus = @Status AND IDOrderType = @Type", "Number",
                new SqlParameter("@Status", m_statusID), new SqlParameter("@Type", docType));

            if (numbers.Count > 0)
            {
                MsgBox.ShowWarning("Nie można wyłączyć typu dokumentu ze względu na istniejące dokumenty wykorzysujące wskazany status: @1", ListHelper.ToString(numbers));
                checkBox.Checked = true;
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The numeric Tags on the action and flag boxes are the bit values read by GetActionValue
        /// and SetActionValue.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOrderStatusEdit));
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.txtValue = new TextBox();
            this.lblName = new Label();
            this.grpAction = new GroupBox();
            this.chkTransportNrSet = new LMCheckBox();
            this.chkCanceled = new LMCheckBox();
            this.chkGeneratedFV = new LMCheckBox();
            this.chkOrderFromOffer = new LMCheckBox();
            this.chkGeneratedRW = new LMCheckBox();
            this.chkGeneratedPW = new LMCheckBox();
            this.chkNotRealized = new LMCheckBox();
            this.chkFullRealized = new LMCheckBox();
            this.chkPartialyRealized = new LMCheckBox();
            this.chkDefault = new LMCheckBox();
            this.chkNone = new LMCheckBox();
            this.groupBox1 = new GroupBox();
            this.chkUseOnZO = new CheckBox();
            this.chkUseOnOF = new CheckBox();
            this.chkUseOnZD = new CheckBox();
            this.chkIsArchive = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.chkBlockingFlag = new LMCheckBox();
            this.chkPaid = new LMCheckBox();
            this.chkGeneratedZD = new LMCheckBox();
            this.grpAction.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(361, 521);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(442, 521);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtValue
            // 
            this.txtValue.Location = new Point(102, 9);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(413, 20);
            this.txtValue.TabIndex = 1;
            this.txtValue.Tag = "Name";
            this.txtValue.KeyPress += new KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // lblName
            // 
            this.lblName.Location = new Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(81, 20);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Nazwa";
            this.lblName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grpAction
            // 
            this.grpAction.Controls.Add(this.chkGeneratedZD);
            this.grpAction.Controls.Add(this.chkTransportNrSet);
            this.grpAction.Controls.Add(this.chkCanceled);
            this.grpAction.Controls.Add(this.chkGeneratedFV);
            this.grpAction.Controls.Add(this.chkOrderFromOffer);
            this.grpAction.Controls.Add(this.chkGeneratedRW);
            this.grpAction.Controls.Add(this.chkGeneratedPW);
            this.grpAction.Controls.Add(this.chkNotRealized);
            this.grpAction.Controls.Add(this.chkFullRealized);
            this.grpAction.Controls.Add(this.chkPartialyRealized);
            this.grpAction.Controls.Add(this.chkDefault);
            this.grpAction.Controls.Add(this.chkNone);
            this.grpAction.Location = new Point(15, 53);
            this.grpAction.Name = "grpAction";
            this.grpAction.Size = new Size(500, 295);
            this.grpAction.TabIndex = 2;
            this.grpAction.TabStop = false;
            this.grpAction.Text = "Akcja wyzwalająca";
            // 
            // chkTransportNrSet
            // 
            this.chkTransportNrSet.AutoSize = true;
            this.chkTransportNrSet.BindIfNotEnabled = true;
            this.chkTransportNrSet.BindingMode = BindingModes.None;
            this.chkTransportNrSet.CustomBinder = null;
            this.chkTransportNrSet.Location = new Point(6, 247);
            this.chkTransportNrSet.Mandatory = false;
            this.chkTransportNrSet.Name = "chkTransportNrSet";
            this.chkTransportNrSet.Size = new Size(227, 17);
            this.chkTransportNrSet.TabIndex = 13;
            this.chkTransportNrSet.Tag = "512";
            this.chkTransportNrSet.Text = "Ustaw gdy wprowadzono numer transportu";
            this.chkTransportNrSet.UseVisualStyleBackColor = true;
            // 
            // chkCanceled
            // 
            this.chkCanceled.AutoSize = true;
            this.chkCanceled.BindIfNotEnabled = true;
            this.chkCanceled.BindingMode = BindingModes.None;
            this.chkCanceled.CustomBinder = null;
            this.chkCanceled.Location = new Point(6, 132);
            this.chkCanceled.Mandatory = false;
            this.chkCanceled.Name = "chkCanceled";
            this.chkCanceled.Size = new Size(227, 17);
            this.chkCanceled.TabIndex = 8;
            this.chkCanceled.Tag = "256";
            this.chkCanceled.Text = "Ustaw gdy zamówienie zostało anulowane";
            this.chkCanceled.UseVisualStyleBackColor = true;
            this.chkCanceled.CheckedChanged += new EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkGeneratedFV
            // 
            this.chkGeneratedFV.AutoSize = true;
            this.chkGeneratedFV.BindIfNotEnabled = true;
            this.chkGeneratedFV.BindingMode = BindingModes.None;
            this.chkGeneratedFV.CustomBinder = null;
            this.chkGeneratedFV.Location = new Point(6, 224);
            this.chkGeneratedFV.Mandatory = false;
            this.chkGeneratedFV.Name = "chkGeneratedFV";
            this.chkGeneratedFV.Size = new Size(311, 17);
            this.chkGeneratedFV.TabIndex = 12;
            this.chkGeneratedFV.Tag = "64";
            this.chkGeneratedFV.Text = "Ustaw gdy na podstawie zamówienia wygenerowano fakturę";
            this.chkGeneratedFV.UseVisualStyleBackColor = true;
            // 
            // chkOrderFromOffer
            // 
            this.chkOrderFromOffer.AutoSize = true;
            this.chkOrderFromOffer.BindIfNotEnabled = true;
            this.chkOrderFromOffer.BindingMode = BindingModes.None;
            this.chkOrderFromOffer.CustomBinder = null;
            this.chkOrderFromOffer.Location = new Point(6, 201);
            this.chkOrderFromOffer.Mandatory = false;
            this.chkOrderFromOffer.Name = "chkOrderFromOffer";
            this.chkOrderFromOffer.Size = new Size(304, 17);
            this.chkOrderFromOffer.TabIndex = 11;
            this.chkOrderFromOffer.Tag = "128";
            this.chkOrderFromOffer.Text = "Ustaw gdy na podstawie oferty wygenerowano zamówienie";
            this.chkOrderFromOffer.UseVisualStyleBackColor = true;
            // 
            // chkGeneratedRW
            // 
            this.chkGeneratedRW.AutoSize = true;
            this.chkGeneratedRW.BindIfNotEnabled = true;
            this.chkGeneratedRW.BindingMode = BindingModes.None;
            this.chkGeneratedRW.CustomBinder = null;
            this.chkGeneratedRW.Location = new Point(6, 178);
            this.chkGeneratedRW.Mandatory = false;
            this.chkGeneratedRW.Name = "chkGeneratedRW";
            this.chkGeneratedRW.Size = new Size(347, 17);
            this.chkGeneratedRW.TabIndex = 10;
            this.chkGeneratedRW.Tag = "32";
            this.chkGeneratedRW.Text = "Ustaw gdy na podstawie zamówienia wygenerowano dokument RW";
            this.chkGeneratedRW.UseVisualStyleBackColor = true;
            this.chkGeneratedRW.CheckedChanged += new EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkGeneratedPW
            // 
            this.chkGeneratedPW.AutoSize = true;
            this.chkGeneratedPW.BindIfNotEnabled = true;
            this.chkGeneratedPW.BindingMode = BindingModes.None;
            this.chkGeneratedPW.CustomBinder = null;
            this.chkGeneratedPW.Location = new Point(6, 155);
            this.chkGeneratedPW.Mandatory = false;
            this.chkGeneratedPW.Name = "chkGeneratedPW";
            this.chkGeneratedPW.Size = new Size(346, 17);
            this.chkGeneratedPW.TabIndex = 9;
            this.chkGeneratedPW.Tag = "16";
            this.chkGeneratedPW.Text = "Ustaw gdy na podstawie zamówienia wygenerowano dokument PW";
            this.chkGeneratedPW.UseVisualStyleBackColor = true;
            this.chkGeneratedPW.CheckedChanged += new EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkNotRealized
            // 
            this.chkNotRealized.AutoSize = true;
            this.chkNotRealized.BindIfNotEnabled = true;
            this.chkNotRealized.BindingMode = BindingModes.None;
            this.chkNotRealized.CustomBinder = null;
            this.chkNotRealized.Location = new Point(6, 65);
            this.chkNotRealized.Mandatory = false;
            this.chkNotRealized.Name = "chkNotRealized";
            this.chkNotRealized.Size = new Size(226, 17);
            this.chkNotRealized.TabIndex = 5;
            this.chkNotRealized.Tag = "8";
            this.chkNotRealized.Text = "Ustaw gdy zamówienie zrealizowane w 0%";
            this.chkNotRealized.UseVisualStyleBackColor = true;
            this.chkNotRealized.CheckedChanged += new EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkFullRealized
            // 
            this.chkFullRealized.AutoSize = true;
            this.chkFullRealized.BindIfNotEnabled = true;
            this.chkFullRealized.BindingMode = BindingModes.None;
            this.chkFullRealized.CustomBinder = null;
            this.chkFullRealized.Location = new Point(6, 111);
            this.chkFullRealized.Mandatory = false;
            this.chkFullRealized.Name = "chkFullRealized";
            this.chkFullRealized.Size = new Size(238, 17);
            this.chkFullRealized.TabIndex = 7;
            this.chkFullRealized.Tag = "4";
            this.chkFullRealized.Text = "Ustaw gdy zamówienie zrealizowane w 100%";
            this.chkFullRealized.UseVisualStyleBackColor = true;
            this.chkFullRealized.CheckedChanged += new EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkPartialyRealized
            // 
            this.chkPartialyRealized.AutoSize = true;
            this.chkPartialyRealized.BindIfNotEnabled = true;
            this.chkPartialyRealized.BindingMode = BindingModes.None;
            this.chkPartialyRealized.CustomBinder = null;
            this.chkPartialyRealized.Location = new Point(6, 88);
            this.chkPartialyRealized.Mandatory = false;
            this.chkPartialyRealized.Name = "chkPartialyRealized";
            this.chkPartialyRealized.Size = new Size(251, 17);
            this.chkPartialyRealized.TabIndex = 6;
            this.chkPartialyRealized.Tag = "2";
            this.chkPartialyRealized.Text = "Ustaw gdy zamówienie częściowo zrealizowane";
            this.chkPartialyRealized.UseVisualStyleBackColor = true;
            this.chkPartialyRealized.CheckedChanged += new EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkDefault
            // 
            this.chkDefault.AutoSize = true;
            this.chkDefault.BindIfNotEnabled = true;
            this.chkDefault.BindingMode = BindingModes.None;
            this.chkDefault.CustomBinder = null;
            this.chkDefault.Location = new Point(6, 42);
            this.chkDefault.Mandatory = false;
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Size = new Size(113, 17);
            this.chkDefault.TabIndex = 4;
            this.chkDefault.Tag = "1";
            this.chkDefault.Text = "Wartość domyślna";
            this.chkDefault.UseVisualStyleBackColor = true;
            this.chkDefault.CheckedChanged += new EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkNone
            // 
            this.chkNone.AutoSize = true;
            this.chkNone.BindIfNotEnabled = true;
            this.chkNone.BindingMode = BindingModes.None;
            this.chkNone.CustomBinder = null;
            this.chkNone.Location = new Point(6, 19);
            this.chkNone.Mandatory = false;
            this.chkNone.Name = "chkNone";
            this.chkNone.Size = new Size(48, 17);
            this.chkNone.TabIndex = 3;
            this.chkNone.Tag = "0";
            this.chkNone.Text = "Brak";
            this.chkNone.UseVisualStyleBackColor = true;
            this.chkNone.CheckedChanged += new EventHandler(this.chkNone_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkUseOnZO);
            this.groupBox1.Controls.Add(this.chkUseOnOF);
            this.groupBox1.Controls.Add(this.chkUseOnZD);
            this.groupBox1.Location = new Point(15, 425);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(500, 90);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Widoczne na dokumentach:";
            // 
            // chkUseOnZO
            // 
            this.chkUseOnZO.AutoSize = true;
            this.chkUseOnZO.Checked = true;
            this.chkUseOnZO.CheckState = CheckState.Checked;
            this.chkUseOnZO.Location = new Point(6, 65);
            this.chkUseOnZO.Name = "chkUseOnZO";
            this.chkUseOnZO.Size = new Size(150, 17);
            this.chkUseOnZO.TabIndex = 2;
            this.chkUseOnZO.Tag = "UseOnZO";
            this.chkUseOnZO.Text = "Zamówienia od odbiorców";
            this.chkUseOnZO.UseVisualStyleBackColor = true;
            this.chkUseOnZO.CheckedChanged += new EventHandler(this.chkUseOnZO_CheckedChanged);
            // 
            // chkUseOnOF
            // 
            this.chkUseOnOF.AutoSize = true;
            this.chkUseOnOF.Checked = true;
            this.chkUseOnOF.CheckState = CheckState.Checked;
            this.chkUseOnOF.Location = new Point(6, 42);
            this.chkUseOnOF.Name = "chkUseOnOF";
            this.chkUseOnOF.Size = new Size(54, 17);
            this.chkUseOnOF.TabIndex = 1;
            this.chkUseOnOF.Tag = "UseOnOF";
            this.chkUseOnOF.Text = "Oferty";
            this.chkUseOnOF.UseVisualStyleBackColor = true;
            this.chkUseOnOF.CheckedChanged += new EventHandler(this.chkUseOnOF_CheckedChanged);
            // 
            // chkUseOnZD
            // 
            this.chkUseOnZD.AutoSize = true;
            this.chkUseOnZD.Checked = true;
            this.chkUseOnZD.CheckState = CheckState.Checked;
            this.chkUseOnZD.Location = new Point(6, 19);
            this.chkUseOnZD.Name = "chkUseOnZD";
            this.chkUseOnZD.Size = new Size(155, 17);
            this.chkUseOnZD.TabIndex = 0;
            this.chkUseOnZD.Tag = "UseOnZD";
            this.chkUseOnZD.Text = "Zamówienia do dostawców";
            this.chkUseOnZD.UseVisualStyleBackColor = true;
            this.chkUseOnZD.CheckedChanged += new EventHandler(this.chkUseOnZD_CheckedChanged);
            // 
            // chkIsArchive
            // 
            this.chkIsArchive.AutoSize = true;
            this.chkIsArchive.Location = new Point(102, 35);
            this.chkIsArchive.Name = "chkIsArchive";
            this.chkIsArchive.Size = new Size(109, 17);
            this.chkIsArchive.TabIndex = 5;
            this.chkIsArchive.Tag = "IsArchive";
            this.chkIsArchive.Text = "Status archiwalny";
            this.chkIsArchive.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkBlockingFlag);
            this.groupBox2.Controls.Add(this.chkPaid);
            this.groupBox2.Location = new Point(15, 354);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(500, 65);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Pozostałe flagi";
            // 
            // chkBlockingFlag
            // 
            this.chkBlockingFlag.AutoSize = true;
            this.chkBlockingFlag.BindIfNotEnabled = true;
            this.chkBlockingFlag.BindingMode = BindingModes.None;
            this.chkBlockingFlag.CustomBinder = null;
            this.chkBlockingFlag.Location = new Point(6, 42);
            this.chkBlockingFlag.Mandatory = false;
            this.chkBlockingFlag.Name = "chkBlockingFlag";
            this.chkBlockingFlag.Size = new Size(151, 17);
            this.chkBlockingFlag.TabIndex = 1;
            this.chkBlockingFlag.Tag = "2";
            this.chkBlockingFlag.Text = "Blokuje edycję dokumentu";
            this.chkBlockingFlag.UseVisualStyleBackColor = true;
            // 
            // chkPaid
            // 
            this.chkPaid.AutoSize = true;
            this.chkPaid.BindIfNotEnabled = true;
            this.chkPaid.BindingMode = BindingModes.None;
            this.chkPaid.CustomBinder = null;
            this.chkPaid.Location = new Point(6, 19);
            this.chkPaid.Mandatory = false;
            this.chkPaid.Name = "chkPaid";
            this.chkPaid.Size = new Size(132, 17);
            this.chkPaid.TabIndex = 0;
            this.chkPaid.Tag = "1";
            this.chkPaid.Text = "Zamówienie opłacone";
            this.chkPaid.UseVisualStyleBackColor = true;
            // 
            // chkGeneratedZD
            // 
            this.chkGeneratedZD.AutoSize = true;
            this.chkGeneratedZD.BindIfNotEnabled = true;
            this.chkGeneratedZD.BindingMode = BindingModes.None;
            this.chkGeneratedZD.CustomBinder = null;
            this.chkGeneratedZD.Location = new Point(6, 272);
            this.chkGeneratedZD.Mandatory = false;
            this.chkGeneratedZD.Name = "chkGeneratedZD";
            this.chkGeneratedZD.Size = new Size(454, 17);
            this.chkGeneratedZD.TabIndex = 14;
            this.chkGeneratedZD.Tag = "1024";
            this.chkGeneratedZD.Text = "Ustaw gdy na podstawie zamówienia od odbiorcy wygenerowano zamówienie do dostawcy";
            this.chkGeneratedZD.UseVisualStyleBackColor = true;
            // 
            // frmOrderStatusEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(529, 556);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.chkIsArchive);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpAction);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOrderStatusEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Tag = "OrderStatus";
            this.Text = "Edycja statusu";
            this.grpAction.ResumeLayout(false);
            this.grpAction.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
