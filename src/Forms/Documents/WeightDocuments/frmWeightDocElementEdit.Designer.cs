using magazyn.Controls;
using magazyn.HintTextBoxNS;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.Logika.Binding;
using System.ComponentModel;
using System.Windows.Forms;

namespace magazyn.Forms.Documents.WeightDocuments
{
  public partial class frmWeightDocElementEdit
  {
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private GroupBox grpArticle;
    private HintTextBox lormenexArticles;
    private Button btnSelectArticle;
    private TextBox txtBarcode;
    private Panel panel1;
    private Button btnCancel;
    private Button btnOK;
    private Panel pnlRemarks;
    protected RichTextBox txtRemarks;
    private Panel pnlStock;
    private LMTextBox txtPreviousWeight;
    private LMTextBox txtWeight;
    private ErrorProvider errorProvider;
    private LMTextBox txtCurrentWeight;
    private Label label1;
    private Button btnDoWeighing;
    private Label lblUnit;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      Label label1 = new Label();
      Label label2 = new Label();
      Label label3 = new Label();
      Label label4 = new Label();
      Label label5 = new Label();
      this.components = new Container();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.pnlRemarks = new Panel();
      this.txtRemarks = new RichTextBox();
      this.panel1 = new Panel();
      this.btnCancel = new Button();
      this.btnOK = new Button();
      this.grpArticle = new GroupBox();
      this.lormenexArticles = new HintTextBox();
      this.btnSelectArticle = new Button();
      this.txtBarcode = new TextBox();
      this.pnlStock = new Panel();
      this.lblUnit = new Label();
      this.btnDoWeighing = new Button();
      this.txtWeight = new LMTextBox();
      this.txtCurrentWeight = new LMTextBox();
      this.label1 = new Label();
      this.txtPreviousWeight = new LMTextBox();
      this.errorProvider = new ErrorProvider(this.components);
      this.tableLayoutPanel1.SuspendLayout();
      this.pnlRemarks.SuspendLayout();
      this.panel1.SuspendLayout();
      this.grpArticle.SuspendLayout();
      this.pnlStock.SuspendLayout();
      ((ISupportInitialize) this.errorProvider).BeginInit();
      this.SuspendLayout();
      label1.Location = new System.Drawing.Point(38, 51);
      label1.Name = "lblBarcode";
      label1.Size = new System.Drawing.Size(77, 13);
      label1.TabIndex = 3;
      label1.Text = "&Kod kreskowy:";
      label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      label2.Location = new System.Drawing.Point(38, 19);
      label2.Name = "lblArticle";
      label2.Size = new System.Drawing.Size(77, 13);
      label2.TabIndex = 0;
      label2.Text = "&Towar:";
      label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      label3.Location = new System.Drawing.Point(38, 3);
      label3.Name = "lblRemarks";
      label3.Size = new System.Drawing.Size(80, 13);
      label3.TabIndex = 0;
      label3.Text = "&Uwagi:";
      label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      label4.Location = new System.Drawing.Point(3, 12);
      label4.Name = "lblAmount";
      label4.Size = new System.Drawing.Size(115, 13);
      label4.TabIndex = 161;
      label4.Text = "Poprzednie ważenie:";
      label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      label5.Location = new System.Drawing.Point(38, 64);
      label5.Name = "label2";
      label5.Size = new System.Drawing.Size(80, 13);
      label5.TabIndex = 161;
      label5.Text = "Masa towaru:";
      label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.tableLayoutPanel1.Controls.Add((Control) this.pnlRemarks, 0, 3);
      this.tableLayoutPanel1.Controls.Add((Control) this.panel1, 0, 3);
      this.tableLayoutPanel1.Controls.Add((Control) this.grpArticle, 0, 0);
      this.tableLayoutPanel1.Controls.Add((Control) this.pnlStock, 0, 1);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(419, 285);
      this.tableLayoutPanel1.TabIndex = 0;
      this.pnlRemarks.Controls.Add((Control) this.txtRemarks);
      this.pnlRemarks.Controls.Add((Control) label3);
      this.pnlRemarks.Dock = DockStyle.Fill;
      this.pnlRemarks.Location = new System.Drawing.Point(3, 184);
      this.pnlRemarks.Name = "pnlRemarks";
      this.pnlRemarks.Size = new System.Drawing.Size(413, 50);
      this.pnlRemarks.TabIndex = 3;
      this.txtRemarks.Location = new System.Drawing.Point(124, 3);
      this.txtRemarks.MaxLength = 1999;
      this.txtRemarks.Name = "txtRemarks";
      this.txtRemarks.ScrollBars = RichTextBoxScrollBars.Vertical;
      this.txtRemarks.Size = new System.Drawing.Size(247, 44);
      this.txtRemarks.TabIndex = 0;
      this.txtRemarks.Tag = (object) "Remarks";
      this.txtRemarks.Text = "";
      this.panel1.Controls.Add((Control) this.btnCancel);
      this.panel1.Controls.Add((Control) this.btnOK);
      this.panel1.Dock = DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(3, 240);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(413, 42);
      this.panel1.TabIndex = 4;
      this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(329, 10);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "&Anuluj";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnOK.Location = new System.Drawing.Point(240, 10);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = "&OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      this.grpArticle.Controls.Add((Control) this.lormenexArticles);
      this.grpArticle.Controls.Add((Control) this.btnSelectArticle);
      this.grpArticle.Controls.Add((Control) label1);
      this.grpArticle.Controls.Add((Control) label2);
      this.grpArticle.Controls.Add((Control) this.txtBarcode);
      this.grpArticle.Dock = DockStyle.Fill;
      this.grpArticle.Location = new System.Drawing.Point(3, 3);
      this.grpArticle.Name = "grpArticle";
      this.grpArticle.Size = new System.Drawing.Size(413, 79);
      this.grpArticle.TabIndex = 0;
      this.grpArticle.TabStop = false;
      this.grpArticle.Tag = (object) "10";
      this.grpArticle.Text = "Wybór towaru";
      this.lormenexArticles.AutoLinkItemAndAccountColumns = false;
      this.lormenexArticles.BindIfNotEnabled = true;
      this.lormenexArticles.BindingMode = BindingModes.ReadAndWrite;
      this.lormenexArticles.CustomBinder = null;
      this.lormenexArticles.DynamicGrid = null;
      this.lormenexArticles.FiltersTable = "Filters";
      this.lormenexArticles.GridSettingsTable = "GridSettings";
      this.lormenexArticles.HintTextBoxMode = HintTextBoxModes.ComboBox;
      this.lormenexArticles.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowNone;
      this.lormenexArticles.IdColumn = null;
      this.lormenexArticles.Location = new System.Drawing.Point(124, 17);
      this.lormenexArticles.Mandatory = false;
      this.lormenexArticles.Name = "lormenexArticles";
      this.lormenexArticles.NameColumn = null;
      this.lormenexArticles.ReadOnly = false;
      this.lormenexArticles.SearchAlgorithm = LORMENEXSearchAlgorithms.All;
      this.lormenexArticles.SelectedID = int.MinValue;
      this.lormenexArticles.Size = new System.Drawing.Size(247, 20);
      this.lormenexArticles.SqlConnectionString = null;
      this.lormenexArticles.SqlParameters = null;
      this.lormenexArticles.SqlQuery = null;
      this.lormenexArticles.TabIndex = 0;
      this.lormenexArticles.Tag = (object) "IDItem";
      this.lormenexArticles.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexArticles_SelectedItemChanged);
      this.btnSelectArticle.Location = new System.Drawing.Point(377, 14);
      this.btnSelectArticle.Name = "btnSelectArticle";
      this.btnSelectArticle.Size = new System.Drawing.Size(29, 23);
      this.btnSelectArticle.TabIndex = 1;
      this.btnSelectArticle.Text = "...";
      this.btnSelectArticle.UseVisualStyleBackColor = true;
      this.btnSelectArticle.Click += new System.EventHandler(this.btnSelectArticle_Click);
      this.txtBarcode.Location = new System.Drawing.Point(124, 48);
      this.txtBarcode.Name = "txtBarcode";
      this.txtBarcode.Size = new System.Drawing.Size(247, 20);
      this.txtBarcode.TabIndex = 2;
      this.txtBarcode.Tag = (object) "";
      this.txtBarcode.KeyPress += new KeyPressEventHandler(this.txtBarcode_KeyPress);
      this.pnlStock.Controls.Add((Control) this.lblUnit);
      this.pnlStock.Controls.Add((Control) this.btnDoWeighing);
      this.pnlStock.Controls.Add((Control) this.txtWeight);
      this.pnlStock.Controls.Add((Control) label5);
      this.pnlStock.Controls.Add((Control) this.txtCurrentWeight);
      this.pnlStock.Controls.Add((Control) this.label1);
      this.pnlStock.Controls.Add((Control) this.txtPreviousWeight);
      this.pnlStock.Controls.Add((Control) label4);
      this.pnlStock.Dock = DockStyle.Fill;
      this.pnlStock.Location = new System.Drawing.Point(3, 88);
      this.pnlStock.Name = "pnlStock";
      this.pnlStock.Size = new System.Drawing.Size(413, 90);
      this.pnlStock.TabIndex = 1;
      this.lblUnit.AutoSize = true;
      this.lblUnit.Location = new System.Drawing.Point(273, 64);
      this.lblUnit.Name = "lblUnit";
      this.lblUnit.Size = new System.Drawing.Size(10, 13);
      this.lblUnit.TabIndex = 216;
      this.lblUnit.Text = ".";
      this.btnDoWeighing.AutoSize = true;
      this.btnDoWeighing.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.btnDoWeighing.Location = new System.Drawing.Point(273, 33);
      this.btnDoWeighing.Name = "btnDoWeighing";
      this.btnDoWeighing.Size = new System.Drawing.Size(41, 23);
      this.btnDoWeighing.TabIndex = 215;
      this.btnDoWeighing.Text = "zważ";
      this.btnDoWeighing.UseVisualStyleBackColor = true;
      this.btnDoWeighing.Click += new System.EventHandler(this.btnDoWeighing_Click);
      this.txtWeight.BackColor = System.Drawing.SystemColors.Window;
      this.txtWeight.BindIfNotEnabled = true;
      this.txtWeight.BindingMode = BindingModes.ReadAndWrite;
      this.txtWeight.CustomBinder = null;
      this.txtWeight.FormatError = false;
      this.txtWeight.Location = new System.Drawing.Point(124, 61);
      this.txtWeight.Mandatory = false;
      this.txtWeight.MaxValue = new decimal(new int[4]
      {
        1000000000,
        0,
        0,
        0
      });
      this.txtWeight.MinValue = new decimal(new int[4]);
      this.txtWeight.Name = "txtWeight";
      this.txtWeight.Precision = 0;
      this.txtWeight.PrecisionType = PrecisionTypes.Amount;
      this.txtWeight.Size = new System.Drawing.Size(143, 20);
      this.txtWeight.TabIndex = 0;
      this.txtWeight.Tag = (object) "Weight";
      this.txtWeight.ToolTip = null;
      this.txtWeight.ToolTipDuration = 3000;
      this.txtWeight.Value = (object) new decimal(new int[4]);
      this.txtWeight.ValueType = ValueTypes.Decimal;
      this.txtCurrentWeight.BackColor = System.Drawing.SystemColors.Control;
      this.txtCurrentWeight.BindIfNotEnabled = true;
      this.txtCurrentWeight.BindingMode = BindingModes.None;
      this.txtCurrentWeight.CustomBinder = null;
      this.txtCurrentWeight.FormatError = false;
      this.txtCurrentWeight.Location = new System.Drawing.Point(124, 35);
      this.txtCurrentWeight.Mandatory = false;
      this.txtCurrentWeight.MaxValue = new decimal(new int[4]
      {
        -1,
        -1,
        -1,
        0
      });
      this.txtCurrentWeight.MinValue = new decimal(new int[4]
      {
        -1,
        -1,
        -1,
        int.MinValue
      });
      this.txtCurrentWeight.Name = "txtCurrentWeight";
      this.txtCurrentWeight.Precision = 0;
      this.txtCurrentWeight.PrecisionType = PrecisionTypes.Amount;
      this.txtCurrentWeight.ReadOnly = true;
      this.txtCurrentWeight.Size = new System.Drawing.Size(143, 20);
      this.txtCurrentWeight.TabIndex = 165;
      this.txtCurrentWeight.TabStop = false;
      this.txtCurrentWeight.Text = "0,00";
      this.txtCurrentWeight.ToolTip = null;
      this.txtCurrentWeight.ToolTipDuration = 3000;
      this.txtCurrentWeight.Value = (object) new decimal(new int[4]);
      this.txtCurrentWeight.ValueType = ValueTypes.Decimal;
      this.txtCurrentWeight.TextChanged += new System.EventHandler(this.txtCurrentWeight_TextChanged);
      this.txtCurrentWeight.KeyUp += new KeyEventHandler(this.txtCurrentWeight_KeyUp);
      this.label1.Location = new System.Drawing.Point(14, 38);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(104, 13);
      this.label1.TabIndex = 166;
      this.label1.Text = "Bieżąca waga:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.txtPreviousWeight.BackColor = System.Drawing.SystemColors.Control;
      this.txtPreviousWeight.BindIfNotEnabled = true;
      this.txtPreviousWeight.BindingMode = BindingModes.None;
      this.txtPreviousWeight.CustomBinder = null;
      this.txtPreviousWeight.FormatError = false;
      this.txtPreviousWeight.Location = new System.Drawing.Point(124, 9);
      this.txtPreviousWeight.Mandatory = false;
      this.txtPreviousWeight.MaxValue = new decimal(new int[4]
      {
        1000000000,
        0,
        0,
        0
      });
      this.txtPreviousWeight.MinValue = new decimal(new int[4]);
      this.txtPreviousWeight.Name = "txtPreviousWeight";
      this.txtPreviousWeight.Precision = 0;
      this.txtPreviousWeight.PrecisionType = PrecisionTypes.Amount;
      this.txtPreviousWeight.ReadOnly = true;
      this.txtPreviousWeight.Size = new System.Drawing.Size(247, 20);
      this.txtPreviousWeight.TabIndex = 0;
      this.txtPreviousWeight.TabStop = false;
      this.txtPreviousWeight.Tag = (object) "";
      this.txtPreviousWeight.ToolTip = null;
      this.txtPreviousWeight.ToolTipDuration = 3000;
      this.txtPreviousWeight.Value = (object) new decimal(new int[4]);
      this.txtPreviousWeight.ValueType = ValueTypes.Decimal;
      this.errorProvider.ContainerControl = (ContainerControl) this;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = (IButtonControl) this.btnCancel;
      this.ClientSize = new System.Drawing.Size(419, 285);
      this.Controls.Add((Control) this.tableLayoutPanel1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmWeightDocElementEdit";
      this.Tag = (object) "WeightDocumentLines";
      this.Load += new System.EventHandler(this.frmWeightDocElementEdit_Load);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.pnlRemarks.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.grpArticle.ResumeLayout(false);
      this.grpArticle.PerformLayout();
      this.pnlStock.ResumeLayout(false);
      this.pnlStock.PerformLayout();
      ((ISupportInitialize) this.errorProvider).EndInit();
      this.ResumeLayout(false);
    }
  }
}
