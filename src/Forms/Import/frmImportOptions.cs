using System;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;

namespace magazyn.Forms.Import
{
    /// <summary>
    /// Options of an Excel import: how rows find their item (by name and barcode, or by the value
    /// of one item dedicated column) and the switches the calling import offers.
    /// </summary>
    public partial class frmImportOptions : Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// Null means items are found by name and barcode.
        /// </summary>
        public DedicatedColumn CustomIdentColumn { get; private set; }

        public bool ShowOption_OmitZeroQty { get; set; }
        public bool ShowOption_LocationsSeparateLines { get; set; }
        public bool ShowOption_UpdateExistingRows { get; set; }

        public bool OmitZeroQty { get; set; }
        public bool IsLocationsSeparateLines { get; set; }
        public bool UpdateExistingRows { get; set; }

        public frmImportOptions(DedicatedColumn customIdentColumn)
        {
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
            T.Translate(this);

            CustomIdentColumn = customIdentColumn;
        }

        private void frmImportOptions_Load(object sender, EventArgs e)
        {
            cmbIdentColumn.Items.Add(new ComboItem<DedicatedColumn>(T.R("Nazwa i kod kreskowy"), null));
            cmbIdentColumn.SelectedIndex = 0;
            foreach (DedicatedColumn dc in DedicatedColumnsDAO.Instance.GetDedicatedColumns(DedicatedColumnTables.Towar, true))
            {
                int index = cmbIdentColumn.Items.Add(new ComboItem<DedicatedColumn>(dc.Name, dc));
                if (CustomIdentColumn != null && CustomIdentColumn.Column == dc.Column)
                    cmbIdentColumn.SelectedIndex = index;
            }

            // The switches are placed by the caller's Show flags, in the order they appear.
            int top = chkOmitZeroQty.Top;
            top = PlaceOption(chkOmitZeroQty, ShowOption_OmitZeroQty, OmitZeroQty, top);
            top = PlaceOption(chkLocationsSeparateLines, ShowOption_LocationsSeparateLines, IsLocationsSeparateLines, top);
            PlaceOption(chkUpdateExistingRows, ShowOption_UpdateExistingRows, UpdateExistingRows, top);
        }

        private int PlaceOption(CheckBox chk, bool visible, bool value, int top)
        {
            chk.Visible = visible;
            chk.Checked = value;
            if (!visible)
                return top;
            chk.Top = top;
            return top + 23;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CustomIdentColumn = (cmbIdentColumn.SelectedItem as ComboItem<DedicatedColumn>)?.Value;
            OmitZeroQty = chkOmitZeroQty.Checked;
            IsLocationsSeparateLines = chkLocationsSeparateLines.Checked;
            UpdateExistingRows = chkUpdateExistingRows.Checked;
        }
    }
}
