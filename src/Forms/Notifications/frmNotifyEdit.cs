/*
 * Dialog for creating or editing one notification definition: the trigger type, the document type,
 * the warehouse, the item group, the e-mail recipients and subject, and the item fields listed in
 * the message body. The constructor fills the lists that do not depend on the record. Load binds
 * the database combos and, for an existing record, reads the bound controls by ID, then sets the
 * radio buttons and checkboxes that binding does not cover. OK validates the input, turns the
 * radio selections into extra column values for MyBinding.Save and reloads the document event
 * triggers. m_ID of -1 marks a new record throughout.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Forms.Base;
using magazyn.Logika;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Notifications;
using magazyn.Logika.Notifications;
using System.Linq;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Model.DedicatedColumns;

#endregion

namespace magazyn.Forms.Notifications
{
    /// <summary>
    /// SelvaRio - logistyka magazynu - edycja definicji powiadomienia o zdarzeniu
    /// </summary>
    public class frmNotifyEdit : SelvaRioForm
    {
        /// <summary>
        /// ID edytowanego obiektu
        /// </summary>
        private Int32 m_ID = -1;
        /// <summary>
        /// Czy jest nowy?
        /// </summary>
        private bool m_isNew = true;
        #region GUI components

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private RadioButton rbMinimalStock;
        private RadioButton rbRWEmission;
        private GroupBox groupBox2;
        private RadioButton rbSelectedWarehouse;
        private RadioButton rbAllWarehouses;
        /// <summary>
        /// Bound through its Tag "IDWarehouse"; a SelectedID of Int32.MinValue is treated
        /// everywhere in this form as no warehouse chosen.
        /// </summary>
        private magazyn.HintTextBoxNS.HintTextBox lormenexWarehouse;
        private GroupBox grpEmail;
        private Label label1;
        private TextBox txtSubject;
        private Label label2;
        private TextBox txtRecipients;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox grpDocTypes;
        private LMComboBox cmbDocTypes;
        private RadioButton rbSelectedDocType;
        private RadioButton rbAllDocTypes;
        private RadioButton rbAvailableMinimum;
        /// <summary>
        /// Holds the checkboxes created at runtime by AddItemFieldCheckBox; each one carries its
        /// column key in Tag.
        /// </summary>
        private FlowLayoutPanel pnlItemFields;
        private Label label3;
        private GroupBox grpItemGroup;
        private RadioButton rbSelectedGroup;
        private RadioButton rbAllGroups;
        private LMComboBox cmbGroup;
        private RadioButton rbAvailableLessAssemblyMinimum;
        private RadioButton rbMaxStockForGroup;
        /// <summary>
        /// Bound to "DecParam1", but only while the max-stock-for-group type is selected (see
        /// notifyTypeRadioButton_CheckedChanged).
        /// </summary>
        private LMTextBox txtMaxStock;
        private GroupBox grpOptions;
        private LMCheckBox chkSendNotifyOnce;
        private Label lblLimitItemColumns;
        /// <summary>
        /// First entry is the standard minimum-stock column, followed by decimal dedicated item
        /// columns; bound to "LimitItemColumn".
        /// </summary>
        private LMComboBox cmbLimitItemColumn;
        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// KONSTRUKTOR
        /// </summary>
        public frmNotifyEdit(int id)
        {
            m_ID = id;
            // An id of -1 means a new definition; btnOK_Click later passes 0 to Save in that case.
            m_isNew = id == -1;

            // nie wczytujemy zapisanych rozmiarow okna, bo okno lączy ze sobą odczyt/zapis szerokości i wysokości

            this.SizePersistenceFlags |= SizePersistencyFlags.DontLoadSize;

            // Must run before translation and before the item field checkboxes are added, because
            // it creates the controls they work on.
            InitializeComponent();

            T.Translate(this);

            foreach (string name in Notification.NotifyCustomFields.Keys)
            {
                // The dictionary value becomes the visible label and the key becomes the Tag,
                // which is what GetItemFieldsString saves and FillItemFields matches.
                AddItemFieldCheckBox(Notification.NotifyCustomFields[name], name);
            }

            // combo z nazwami grup
            cmbGroup.Items.AddRange(
                db.SelectStringListQ(
                    "SELECT DISTINCT [Nazwa] FROM [dbo].[GrupyTowarow]",
                    "Nazwa").ToArray());

            // combo z kolumnami towaru określającymi wartość graniczną
            cmbLimitItemColumn.Items.Add(new ComboItem<string>(T.R("Stan minimalny"), "StanMinimalny"));

            // Dedicated columns of the item table; only those typed as decimal are offered below
            // as the limit column.
            var dedicatedColumns =
                DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true);

            foreach (DedicatedColumn column in dedicatedColumns)
            {
                if (column.Type == "Decimal")
                {
                    cmbLimitItemColumn.Items.Add(new ComboItem<string>(column.Name, column.Column));
                }
            }

            // Selects "StanMinimalny" by default; for an existing record the bound read in Load
            // can replace this choice.
            cmbLimitItemColumn.SelectedIndex = 0;
        }

        #endregion

        /// <summary>
        /// Działanie przy wczytaniu okna
        /// </summary>
        private void frmNotifyEdit_Load(object sender, EventArgs e)
        {
            // The warehouse list is filtered by the logged-in user's ID.
            lormenexWarehouse.BindFromFile(@"Magazyn.ComboLORMENEX.sql", "IDMagazynu", "Nazwa",
                new System.Data.SqlClient.SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
            db.BindCombo(cmbDocTypes, @"RodzajuRuchuMagazynowego.ComboEmissions.sql",
                "IDRodzajuRuchuMagazynowego", "Nazwa");

            // A new definition keeps the designer defaults: minimal stock, all warehouses, all
            // document types and all groups.
            if (!m_isNew)
            {
                // załadowanie edytowanego powiadomienia                
                MyBinding.Read(this, "[IDNotification] = " + m_ID.ToString());

                // uzupełnienie kontrolek tam gdzie wartość pobieramy ręcznie

                if (lormenexWarehouse.SelectedID != Int32.MinValue)
                {
                    // Binding has restored the stored warehouse ID, so a real ID means a specific
                    // warehouse was saved and the matching radio must be checked.
                    rbSelectedWarehouse.Checked = true;
                }

                // cmbGroup only reads through binding, so the stored group name is fetched and
                // selected by hand; an empty name leaves "all groups" checked.
                string groupName = NotifyDAO.Instance.GetItemGroup(m_ID);
                if (!Str.IsEmpty(groupName))
                {
                    cmbGroup.SelectedItem = groupName;
                    rbSelectedGroup.Checked = true;
                }

                // Maps the stored type back to its radio button; any value outside the five known
                // types raises a soft exception instead of silently defaulting.
                NotifyTypes type = NotifyDAO.Instance.GetNotifyType(m_ID);
                if (type == NotifyTypes.MinimalStock)
                {
                    rbMinimalStock.Checked = true;
                }
                else if (type == NotifyTypes.RWEmission)
                {
                    rbRWEmission.Checked = true;
                }
                else if (type == NotifyTypes.AvailibilityMinimumReached)
                {
                    rbAvailableMinimum.Checked = true;
                }
                else if (type == NotifyTypes.AvailibilityLessAssemblyReservedMinimumReached)
                {
                    rbAvailableLessAssemblyMinimum.Checked = true;
                }
                else if (type == NotifyTypes.MaxStockForItemGroup)
                {
                    rbMaxStockForGroup.Checked = true;
                }
                else
                {
                    ExceptionHelper.ThrowLMExceptionSoft("Unknown type of notification: " + type.ToString());
                }

                // -1 stands for all document types, matching the NULL that btnOK_Click writes when
                // the value is -1.
                int documentTypeID = NotifyDAO.Instance.GetDocTypeInt(m_ID);
                ComboHelper.SelectItemWithValue(cmbDocTypes, documentTypeID);
                if (documentTypeID == -1)
                {
                    rbAllDocTypes.Checked = true;
                }
                else
                {
                    rbSelectedDocType.Checked = true;
                }

                // Ticks the checkboxes whose column keys occur in the stored body field string.
                FillItemFields(NotifyDAO.Instance.GetMessageBodyFields(m_ID));
            }

            // Syncs the enabled state of the warehouse and group pickers with the radios that were
            // just set.
            UpdateCtrl();

            // Called directly because setting Checked in the designer happens before the handlers
            // are attached, so without these calls the dependent controls would not match the
            // initial selection.
            notifyTypeRadioButton_CheckedChanged(this, EventArgs.Empty);
            rbSelectedDocType_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Akceptacja okna
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidateInput()) return;

                // Clears any warehouse picked earlier so that the bound IDWarehouse value reflects
                // the "all warehouses" choice.
                if (rbAllWarehouses.Checked)
                {
                    lormenexWarehouse.SelectedID = Int32.MinValue;
                }

                // An empty string is saved when the definition applies to all groups.
                string itemGroup = "";
                if (rbSelectedGroup.Checked)
                {
                    itemGroup = cmbGroup.SelectedItem.ToString();
                }

                // -1 means all document types and is saved as NULL below.
                int docType = -1;
                if (rbSelectedDocType.Checked)
                {
                    docType = ComboHelper.GetSelectedValueInt(cmbDocTypes);
                }

                // ustalenie typu powiadomienia

                NotifyTypes notifyType = NotifyTypes.MinimalStock;

                // The RW emission type overrides the document type with internal issue, whatever
                // the document type radios show.
                if (rbRWEmission.Checked)
                {
                    notifyType = NotifyTypes.RWEmission;
                    docType = (int)RRM.RozchodWewnetrzny;
                }
                else if (rbAvailableMinimum.Checked)
                {
                    notifyType = NotifyTypes.AvailibilityMinimumReached;
                }
                else if (rbAvailableLessAssemblyMinimum.Checked)
                {
                    notifyType = NotifyTypes.AvailibilityLessAssemblyReservedMinimumReached;
                }
                else if (rbMaxStockForGroup.Checked)
                {
                    notifyType = NotifyTypes.MaxStockForItemGroup;
                }

                // Saves the bound controls plus these column and value pairs, written as SQL
                // literals, keyed by IDNotification (0 for a new row); it returns the saved ID, or
                // -1 when nothing was saved.
                int savedID = MyBinding.Save(this, "IDNotification", m_isNew ? 0 : m_ID, new string[]
                {
                    "Type", ((int)notifyType).ToString(),
                    "IDDocumentType", docType == -1 ? "NULL" : docType.ToString(),
                    "MessageBodyFields", SqlUtils.ToSQLString(GetItemFieldsString()),
                    "ItemGroup", SqlUtils.ToSQLString(itemGroup)
                });

                // On -1 the dialog stays open so the user can correct the input and retry.
                if (savedID != -1)
                {
                    m_ID = savedID;
                    // The trigger set is reloaded so the changed definition is picked up without a
                    // restart.
                    DocumentEventManager.Instance.ReloadTriggers();

                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and the dialog stays open.
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// Walidacja danych wejściowych
        /// </summary>
        private bool ValidateInput()
        {
            if (rbSelectedWarehouse.Checked && lormenexWarehouse.SelectedID == Int32.MinValue)
            {
                MsgBox.ShowWarning("Proszę wybrać magazyn.");
                return false; 
            }
            // The max-stock-for-group type sums stock over one group, so it requires a specific
            // group to be chosen.
            if ((rbSelectedGroup.Checked && cmbGroup.SelectedItem == null) || (rbMaxStockForGroup.Checked && rbAllGroups.Checked))
            {
                MsgBox.ShowWarning("Proszę wybrać grupę towarową.");
                return false;
            }
            // The only recipient check is that the text is non-empty and contains at least one
            // "@"; for example, "a@b, c" passes.
            if (Str.IsEmpty(txtRecipients.Text) || !txtRecipients.Text.Contains("@"))
            {
                MsgBox.ShowWarning("Proszę wpisać listę adresatów. Kolejne adresy e-mail proszę rozdzielić przecinkiem.");
                return false;
            }
            if (Str.IsEmpty(txtSubject.Text))
            {
                MsgBox.ShowWarning("Proszę wpisać tytuł wiadomości e-mail.");
                return false;
            }
            // Enabled on a child control is false while its group box is disabled, so this check
            // is skipped for the RW emission and max-stock types.
            if (cmbDocTypes.Enabled && ComboHelper.GetSelectedValueInt(cmbDocTypes) == -1)
            {
                MsgBox.ShowWarning("Proszę wybrać rodzaj dokumentu.");
                return false;
            }

            // The max-stock limit must be strictly positive; 0 is rejected.
            if (rbMaxStockForGroup.Checked && txtMaxStock.DecValue <= 0)
            {
                MsgBox.ShowWarning("Proszę wprowadzić poprawną wartość limitu maksymalnego stanu.");
                return false;
            }

            return true;
        }

        private void rbAllWarehouses_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCtrl();
        }

        private void rbSelectedWarehouse_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCtrl();
        }

        /// <summary>
        /// Only the picker belonging to a "selected" radio is enabled.
        /// </summary>
        private void UpdateCtrl()
        {
            lormenexWarehouse.Enabled = rbSelectedWarehouse.Checked;

            cmbGroup.Enabled = rbSelectedGroup.Checked;
        }

        private void rbAllDocTypes_CheckedChanged(object sender, EventArgs e)
        {
            cmbDocTypes.Enabled = rbSelectedDocType.Checked;
        }

        private void rbSelectedDocType_CheckedChanged(object sender, EventArgs e)
        {
            cmbDocTypes.Enabled = rbSelectedDocType.Checked;
        }

        /// <summary>
        /// Shared handler for all five trigger type radios.
        /// </summary>
        private void notifyTypeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // dla powiadomienia o emisji magazynowej nie używamy pola Rodzaj dokumentu

            grpDocTypes.Enabled = !rbRWEmission.Checked && !rbMaxStockForGroup.Checked;

            txtMaxStock.Enabled = rbMaxStockForGroup.Checked;
            // Switching the binding mode to None keeps DecParam1 out of both Read and Save for the
            // other types.
            txtMaxStock.BindingMode = txtMaxStock.Enabled ? BindingModes.ReadAndWrite : BindingModes.None;

            grpOptions.Enabled = !rbRWEmission.Checked && !rbMaxStockForGroup.Checked;

            // dla innych niż minimal stock nieaktywne
            chkSendNotifyOnce.Enabled = rbMinimalStock.Checked;

        }

        private void AddItemFieldCheckBox(string name, string col)
        {
            LMCheckBox chk = new LMCheckBox();
            chk.Text = name;
            chk.Tag = col;
            chk.AutoSize = true;
            // Excluded from binding because the checked set is stored together through the
            // MessageBodyFields column.
            chk.BindingMode = BindingModes.None;

            this.pnlItemFields.Controls.Add(chk);
        }

        /// <summary>
        /// Matches each checkbox's Tag against the stored string with a substring test and only
        /// ever checks boxes; it never unchecks them.
        /// </summary>
        private void FillItemFields(string fields)
        {
            foreach (Control ctrl in this.pnlItemFields.Controls)
            {
                if (ctrl is CheckBox && ctrl.Tag is string)
                {
                    string col = (string)(ctrl as CheckBox).Tag;
                    if (fields.Contains(col))
                    {
                        (ctrl as CheckBox).Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the Tags of the checked boxes in panel order and joins them with
        /// ListHelper.ToString; no checked box gives an empty list.
        /// </summary>
        private string GetItemFieldsString()
        {
            List<string> checkedFields = new List<string>();

            foreach (Control ctrl in this.pnlItemFields.Controls)
            {
                if (ctrl is CheckBox && ctrl.Tag is string && (ctrl as CheckBox).Checked)
                {
                    checkedFields.Add((string)(ctrl as CheckBox).Tag);
                }
            }

            return ListHelper.ToString(checkedFields);
        }

        private void rbAllGroups_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCtrl();
        }

        private void rbSelectedGroup_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCtrl();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNotifyEdit));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMaxStock = new magazyn.Controls.LMTextBox();
            this.rbMaxStockForGroup = new System.Windows.Forms.RadioButton();
            this.rbAvailableLessAssemblyMinimum = new System.Windows.Forms.RadioButton();
            this.rbAvailableMinimum = new System.Windows.Forms.RadioButton();
            this.rbRWEmission = new System.Windows.Forms.RadioButton();
            this.rbMinimalStock = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lormenexWarehouse = new magazyn.HintTextBoxNS.HintTextBox();
            this.rbSelectedWarehouse = new System.Windows.Forms.RadioButton();
            this.rbAllWarehouses = new System.Windows.Forms.RadioButton();
            this.grpEmail = new System.Windows.Forms.GroupBox();
            this.pnlItemFields = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtRecipients = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpDocTypes = new System.Windows.Forms.GroupBox();
            this.cmbDocTypes = new magazyn.Controls.LMComboBox();
            this.rbSelectedDocType = new System.Windows.Forms.RadioButton();
            this.rbAllDocTypes = new System.Windows.Forms.RadioButton();
            this.grpItemGroup = new System.Windows.Forms.GroupBox();
            this.cmbGroup = new magazyn.Controls.LMComboBox();
            this.rbSelectedGroup = new System.Windows.Forms.RadioButton();
            this.rbAllGroups = new System.Windows.Forms.RadioButton();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.chkSendNotifyOnce = new magazyn.Controls.LMCheckBox();
            this.lblLimitItemColumns = new System.Windows.Forms.Label();
            this.cmbLimitItemColumn = new magazyn.Controls.LMComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpEmail.SuspendLayout();
            this.grpDocTypes.SuspendLayout();
            this.grpItemGroup.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMaxStock);
            this.groupBox1.Controls.Add(this.rbMaxStockForGroup);
            this.groupBox1.Controls.Add(this.rbAvailableLessAssemblyMinimum);
            this.groupBox1.Controls.Add(this.rbAvailableMinimum);
            this.groupBox1.Controls.Add(this.rbRWEmission);
            this.groupBox1.Controls.Add(this.rbMinimalStock);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(391, 173);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Akcja wyzwalająca";
            // 
            // txtMaxStock
            // 
            this.txtMaxStock.BackColor = System.Drawing.SystemColors.Window;
            this.txtMaxStock.BindIfNotEnabled = true;
            this.txtMaxStock.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtMaxStock.CustomBinder = null;
            this.txtMaxStock.FormatError = false;
            this.txtMaxStock.Location = new System.Drawing.Point(282, 131);
            this.txtMaxStock.Mandatory = false;
            this.txtMaxStock.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtMaxStock.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtMaxStock.Name = "txtMaxStock";
            this.txtMaxStock.Precision = 0;
            this.txtMaxStock.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtMaxStock.Size = new System.Drawing.Size(100, 20);
            this.txtMaxStock.TabIndex = 5;
            this.txtMaxStock.Tag = "DecParam1";
            this.txtMaxStock.Text = "100";
            this.txtMaxStock.ToolTip = null;
            this.txtMaxStock.ToolTipDuration = 3000;
            this.txtMaxStock.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtMaxStock.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // rbMaxStockForGroup
            // 
            this.rbMaxStockForGroup.Location = new System.Drawing.Point(27, 124);
            this.rbMaxStockForGroup.Name = "rbMaxStockForGroup";
            this.rbMaxStockForGroup.Size = new System.Drawing.Size(249, 32);
            this.rbMaxStockForGroup.TabIndex = 4;
            this.rbMaxStockForGroup.TabStop = true;
            this.rbMaxStockForGroup.Text = "osiągnięcie określonego stanu łącznie przez wszystkie towary z danej grupy:";
            this.rbMaxStockForGroup.UseVisualStyleBackColor = true;
            this.rbMaxStockForGroup.CheckedChanged += new System.EventHandler(this.notifyTypeRadioButton_CheckedChanged);
            // 
            // rbAvailableLessAssemblyMinimum
            // 
            this.rbAvailableLessAssemblyMinimum.Location = new System.Drawing.Point(27, 88);
            this.rbAvailableLessAssemblyMinimum.Name = "rbAvailableLessAssemblyMinimum";
            this.rbAvailableLessAssemblyMinimum.Size = new System.Drawing.Size(347, 30);
            this.rbAvailableLessAssemblyMinimum.TabIndex = 3;
            this.rbAvailableLessAssemblyMinimum.TabStop = true;
            this.rbAvailableLessAssemblyMinimum.Text = "osiągnięcie stanu minimalnego przez dostępną ilość towaru (uwzględnia rezerwacje k" +
                "ompletacji)";
            this.rbAvailableLessAssemblyMinimum.UseVisualStyleBackColor = true;
            this.rbAvailableLessAssemblyMinimum.CheckedChanged += new System.EventHandler(this.notifyTypeRadioButton_CheckedChanged);
            // 
            // rbAvailableMinimum
            // 
            this.rbAvailableMinimum.AutoSize = true;
            this.rbAvailableMinimum.Location = new System.Drawing.Point(27, 65);
            this.rbAvailableMinimum.Name = "rbAvailableMinimum";
            this.rbAvailableMinimum.Size = new System.Drawing.Size(302, 17);
            this.rbAvailableMinimum.TabIndex = 2;
            this.rbAvailableMinimum.TabStop = true;
            this.rbAvailableMinimum.Text = "osiągnięcie stanu minimalnego przez dostępną ilość towaru";
            this.rbAvailableMinimum.UseVisualStyleBackColor = true;
            this.rbAvailableMinimum.CheckedChanged += new System.EventHandler(this.notifyTypeRadioButton_CheckedChanged);
            // 
            // rbRWEmission
            // 
            this.rbRWEmission.AutoSize = true;
            this.rbRWEmission.Location = new System.Drawing.Point(27, 42);
            this.rbRWEmission.Name = "rbRWEmission";
            this.rbRWEmission.Size = new System.Drawing.Size(271, 17);
            this.rbRWEmission.TabIndex = 1;
            this.rbRWEmission.TabStop = true;
            this.rbRWEmission.Text = "wydanie towaru dokumentem Rozchód Wewnętrzny";
            this.rbRWEmission.UseVisualStyleBackColor = true;
            this.rbRWEmission.CheckedChanged += new System.EventHandler(this.notifyTypeRadioButton_CheckedChanged);
            // 
            // rbMinimalStock
            // 
            this.rbMinimalStock.AutoSize = true;
            this.rbMinimalStock.Checked = true;
            this.rbMinimalStock.Location = new System.Drawing.Point(27, 19);
            this.rbMinimalStock.Name = "rbMinimalStock";
            this.rbMinimalStock.Size = new System.Drawing.Size(168, 17);
            this.rbMinimalStock.TabIndex = 0;
            this.rbMinimalStock.TabStop = true;
            this.rbMinimalStock.Text = "osiągnięcie stanu minimalnego";
            this.rbMinimalStock.UseVisualStyleBackColor = true;
            this.rbMinimalStock.CheckedChanged += new System.EventHandler(this.notifyTypeRadioButton_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lormenexWarehouse);
            this.groupBox2.Controls.Add(this.rbSelectedWarehouse);
            this.groupBox2.Controls.Add(this.rbAllWarehouses);
            this.groupBox2.Location = new System.Drawing.Point(12, 290);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(391, 94);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Magazyn";
            // 
            // lormenexWarehouse
            // 
            this.lormenexWarehouse.AutoLinkItemAndAccountColumns = false;
            this.lormenexWarehouse.BindIfNotEnabled = true;
            this.lormenexWarehouse.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexWarehouse.CustomBinder = null;
            this.lormenexWarehouse.DynamicGrid = null;
            this.lormenexWarehouse.FiltersTable = "Filters";
            this.lormenexWarehouse.GridSettingsTable = "GridSettings";
            this.lormenexWarehouse.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexWarehouse.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexWarehouse.IdColumn = null;
            this.lormenexWarehouse.Location = new System.Drawing.Point(27, 65);
            this.lormenexWarehouse.Mandatory = false;
            this.lormenexWarehouse.Name = "lormenexWarehouse";
            this.lormenexWarehouse.NameColumn = null;
            this.lormenexWarehouse.ReadOnly = false;
            this.lormenexWarehouse.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexWarehouse.SelectedID = int.MinValue;
            this.lormenexWarehouse.Size = new System.Drawing.Size(347, 20);
            this.lormenexWarehouse.SqlConnectionString = null;
            this.lormenexWarehouse.SqlParameters = null;
            this.lormenexWarehouse.SqlQuery = null;
            this.lormenexWarehouse.TabIndex = 3;
            this.lormenexWarehouse.Tag = "IDWarehouse";
            // 
            // rbSelectedWarehouse
            // 
            this.rbSelectedWarehouse.AutoSize = true;
            this.rbSelectedWarehouse.Location = new System.Drawing.Point(27, 42);
            this.rbSelectedWarehouse.Name = "rbSelectedWarehouse";
            this.rbSelectedWarehouse.Size = new System.Drawing.Size(112, 17);
            this.rbSelectedWarehouse.TabIndex = 2;
            this.rbSelectedWarehouse.TabStop = true;
            this.rbSelectedWarehouse.Text = "wybrany magazyn:";
            this.rbSelectedWarehouse.UseVisualStyleBackColor = true;
            this.rbSelectedWarehouse.CheckedChanged += new System.EventHandler(this.rbSelectedWarehouse_CheckedChanged);
            // 
            // rbAllWarehouses
            // 
            this.rbAllWarehouses.AutoSize = true;
            this.rbAllWarehouses.Checked = true;
            this.rbAllWarehouses.Location = new System.Drawing.Point(27, 19);
            this.rbAllWarehouses.Name = "rbAllWarehouses";
            this.rbAllWarehouses.Size = new System.Drawing.Size(120, 17);
            this.rbAllWarehouses.TabIndex = 1;
            this.rbAllWarehouses.TabStop = true;
            this.rbAllWarehouses.Text = "wszystkie magazyny";
            this.rbAllWarehouses.UseVisualStyleBackColor = true;
            this.rbAllWarehouses.CheckedChanged += new System.EventHandler(this.rbAllWarehouses_CheckedChanged);
            // 
            // grpEmail
            // 
            this.grpEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpEmail.Controls.Add(this.pnlItemFields);
            this.grpEmail.Controls.Add(this.label3);
            this.grpEmail.Controls.Add(this.txtSubject);
            this.grpEmail.Controls.Add(this.label2);
            this.grpEmail.Controls.Add(this.txtRecipients);
            this.grpEmail.Controls.Add(this.label1);
            this.grpEmail.Location = new System.Drawing.Point(409, 111);
            this.grpEmail.Name = "grpEmail";
            this.grpEmail.Size = new System.Drawing.Size(391, 314);
            this.grpEmail.TabIndex = 5;
            this.grpEmail.TabStop = false;
            this.grpEmail.Text = "Powiadomienie e-mail";
            // 
            // pnlItemFields
            // 
            this.pnlItemFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlItemFields.AutoScroll = true;
            this.pnlItemFields.Location = new System.Drawing.Point(18, 224);
            this.pnlItemFields.Name = "pnlItemFields";
            this.pnlItemFields.Size = new System.Drawing.Size(364, 70);
            this.pnlItemFields.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 208);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(347, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Wybierz właściwości towaru które mają się znaleźć w wiadomości e-mail";
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubject.Location = new System.Drawing.Point(18, 134);
            this.txtSubject.Multiline = true;
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(364, 70);
            this.txtSubject.TabIndex = 1;
            this.txtSubject.Tag = "Subject";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(367, 27);
            this.label2.TabIndex = 2;
            this.label2.Text = "Tytuł wiadomości (użyj @Towar w miejscu w którym ma się pojawić nazwa towaru):";
            // 
            // txtRecipients
            // 
            this.txtRecipients.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecipients.Location = new System.Drawing.Point(18, 32);
            this.txtRecipients.Multiline = true;
            this.txtRecipients.Name = "txtRecipients";
            this.txtRecipients.Size = new System.Drawing.Size(364, 70);
            this.txtRecipients.TabIndex = 0;
            this.txtRecipients.Tag = "Recipients";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(246, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Odbiorcy (różne adresy e-mail oddziel przecinkiem):";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(720, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(639, 462);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpDocTypes
            // 
            this.grpDocTypes.Controls.Add(this.cmbDocTypes);
            this.grpDocTypes.Controls.Add(this.rbSelectedDocType);
            this.grpDocTypes.Controls.Add(this.rbAllDocTypes);
            this.grpDocTypes.Location = new System.Drawing.Point(12, 188);
            this.grpDocTypes.Name = "grpDocTypes";
            this.grpDocTypes.Size = new System.Drawing.Size(391, 96);
            this.grpDocTypes.TabIndex = 1;
            this.grpDocTypes.TabStop = false;
            this.grpDocTypes.Text = "Rodzaj dokumentu";
            // 
            // cmbDocTypes
            // 
            this.cmbDocTypes.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDocTypes.BindIfNotEnabled = true;
            this.cmbDocTypes.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.cmbDocTypes.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbDocTypes.CustomBinder = null;
            this.cmbDocTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDocTypes.FormattingEnabled = true;
            this.cmbDocTypes.Location = new System.Drawing.Point(27, 65);
            this.cmbDocTypes.Mandatory = false;
            this.cmbDocTypes.Name = "cmbDocTypes";
            this.cmbDocTypes.OldValue = null;
            this.cmbDocTypes.Size = new System.Drawing.Size(347, 21);
            this.cmbDocTypes.TabIndex = 6;
            // 
            // rbSelectedDocType
            // 
            this.rbSelectedDocType.AutoSize = true;
            this.rbSelectedDocType.Location = new System.Drawing.Point(27, 42);
            this.rbSelectedDocType.Name = "rbSelectedDocType";
            this.rbSelectedDocType.Size = new System.Drawing.Size(98, 17);
            this.rbSelectedDocType.TabIndex = 5;
            this.rbSelectedDocType.TabStop = true;
            this.rbSelectedDocType.Text = "wybrany rodzaj:";
            this.rbSelectedDocType.UseVisualStyleBackColor = true;
            this.rbSelectedDocType.CheckedChanged += new System.EventHandler(this.rbSelectedDocType_CheckedChanged);
            // 
            // rbAllDocTypes
            // 
            this.rbAllDocTypes.AutoSize = true;
            this.rbAllDocTypes.Checked = true;
            this.rbAllDocTypes.Location = new System.Drawing.Point(27, 19);
            this.rbAllDocTypes.Name = "rbAllDocTypes";
            this.rbAllDocTypes.Size = new System.Drawing.Size(107, 17);
            this.rbAllDocTypes.TabIndex = 4;
            this.rbAllDocTypes.TabStop = true;
            this.rbAllDocTypes.Text = "wszystkie rodzaje";
            this.rbAllDocTypes.UseVisualStyleBackColor = true;
            this.rbAllDocTypes.CheckedChanged += new System.EventHandler(this.rbAllDocTypes_CheckedChanged);
            // 
            // grpItemGroup
            // 
            this.grpItemGroup.Controls.Add(this.cmbGroup);
            this.grpItemGroup.Controls.Add(this.rbSelectedGroup);
            this.grpItemGroup.Controls.Add(this.rbAllGroups);
            this.grpItemGroup.Location = new System.Drawing.Point(12, 390);
            this.grpItemGroup.Name = "grpItemGroup";
            this.grpItemGroup.Size = new System.Drawing.Size(391, 94);
            this.grpItemGroup.TabIndex = 3;
            this.grpItemGroup.TabStop = false;
            this.grpItemGroup.Text = "Grupa towarowa";
            // 
            // cmbGroup
            // 
            this.cmbGroup.BackColor = System.Drawing.SystemColors.Window;
            this.cmbGroup.BindIfNotEnabled = true;
            this.cmbGroup.BindingMode = magazyn.Logika.Binding.BindingModes.OnlyRead;
            this.cmbGroup.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbGroup.CustomBinder = null;
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(27, 65);
            this.cmbGroup.Mandatory = false;
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.OldValue = null;
            this.cmbGroup.Size = new System.Drawing.Size(347, 21);
            this.cmbGroup.TabIndex = 7;
            // 
            // rbSelectedGroup
            // 
            this.rbSelectedGroup.AutoSize = true;
            this.rbSelectedGroup.Location = new System.Drawing.Point(27, 42);
            this.rbSelectedGroup.Name = "rbSelectedGroup";
            this.rbSelectedGroup.Size = new System.Drawing.Size(98, 17);
            this.rbSelectedGroup.TabIndex = 2;
            this.rbSelectedGroup.TabStop = true;
            this.rbSelectedGroup.Text = "wybrana grupa:";
            this.rbSelectedGroup.UseVisualStyleBackColor = true;
            this.rbSelectedGroup.CheckedChanged += new System.EventHandler(this.rbSelectedGroup_CheckedChanged);
            // 
            // rbAllGroups
            // 
            this.rbAllGroups.AutoSize = true;
            this.rbAllGroups.Checked = true;
            this.rbAllGroups.Location = new System.Drawing.Point(27, 19);
            this.rbAllGroups.Name = "rbAllGroups";
            this.rbAllGroups.Size = new System.Drawing.Size(99, 17);
            this.rbAllGroups.TabIndex = 1;
            this.rbAllGroups.TabStop = true;
            this.rbAllGroups.Text = "wszystkie grupy";
            this.rbAllGroups.UseVisualStyleBackColor = true;
            this.rbAllGroups.CheckedChanged += new System.EventHandler(this.rbAllGroups_CheckedChanged);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkSendNotifyOnce);
            this.grpOptions.Controls.Add(this.lblLimitItemColumns);
            this.grpOptions.Controls.Add(this.cmbLimitItemColumn);
            this.grpOptions.Location = new System.Drawing.Point(409, 12);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(391, 93);
            this.grpOptions.TabIndex = 4;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Opcje powiadomienia";
            // 
            // chkSendNotifyOnce
            // 
            this.chkSendNotifyOnce.BindIfNotEnabled = false;
            this.chkSendNotifyOnce.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.chkSendNotifyOnce.CustomBinder = null;
            this.chkSendNotifyOnce.Location = new System.Drawing.Point(18, 54);
            this.chkSendNotifyOnce.Mandatory = false;
            this.chkSendNotifyOnce.Name = "chkSendNotifyOnce";
            this.chkSendNotifyOnce.Size = new System.Drawing.Size(323, 33);
            this.chkSendNotifyOnce.TabIndex = 2;
            this.chkSendNotifyOnce.Tag = "SendOnce";
            this.chkSendNotifyOnce.Text = "nie wysyłaj powiadomienia przy kolejnym wystąpieniu tego samego zdarzenia";
            this.chkSendNotifyOnce.UseVisualStyleBackColor = true;
            // 
            // lblLimitItemColumns
            // 
            this.lblLimitItemColumns.AutoSize = true;
            this.lblLimitItemColumns.Location = new System.Drawing.Point(15, 26);
            this.lblLimitItemColumns.Name = "lblLimitItemColumns";
            this.lblLimitItemColumns.Size = new System.Drawing.Size(212, 13);
            this.lblLimitItemColumns.TabIndex = 1;
            this.lblLimitItemColumns.Text = "Pole towaru określające wartość graniczną:";
            // 
            // cmbLimitItemColumn
            // 
            this.cmbLimitItemColumn.BackColor = System.Drawing.SystemColors.Window;
            this.cmbLimitItemColumn.BindIfNotEnabled = false;
            this.cmbLimitItemColumn.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbLimitItemColumn.ComboValueType = magazyn.Controls.ComboValueTypes.String;
            this.cmbLimitItemColumn.CustomBinder = null;
            this.cmbLimitItemColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLimitItemColumn.FormattingEnabled = true;
            this.cmbLimitItemColumn.Location = new System.Drawing.Point(233, 23);
            this.cmbLimitItemColumn.Mandatory = false;
            this.cmbLimitItemColumn.Name = "cmbLimitItemColumn";
            this.cmbLimitItemColumn.OldValue = null;
            this.cmbLimitItemColumn.Size = new System.Drawing.Size(149, 21);
            this.cmbLimitItemColumn.TabIndex = 0;
            this.cmbLimitItemColumn.Tag = "LimitItemColumn";
            // 
            // frmNotifyEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(807, 497);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.grpItemGroup);
            this.Controls.Add(this.grpDocTypes);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpEmail);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNotifyEdit";
            this.Tag = "Notifications";
            this.Text = "Definiowanie powiadomienia";
            this.Load += new System.EventHandler(this.frmNotifyEdit_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpEmail.ResumeLayout(false);
            this.grpEmail.PerformLayout();
            this.grpDocTypes.ResumeLayout(false);
            this.grpDocTypes.PerformLayout();
            this.grpItemGroup.ResumeLayout(false);
            this.grpItemGroup.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

}
