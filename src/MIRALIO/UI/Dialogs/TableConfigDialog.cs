/*
 * Lets the user edit a table item's columns (visible or hidden, order, name, alignment, width
 * weight, precision, summing, barcode coding, font style, date format), the summary word and the
 * header and table border flags. The constructor clones the item's column properties, and both
 * list boxes hold those same clone objects, so each editor handler writes straight into the column
 * selected in listBoxVisible. UpdateControls loads the selected column into the editors while
 * m_ignoreGUIHandlers is set, so some handlers skip their write-back. The OK click rebuilds the
 * column array and the border flags, and the caller reads them through the public properties;
 * nothing here writes back to the item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using magazyn.Logika.Helpers;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model.Items;
using magazyn.MIRALIO.Utils;
using magazyn.Properties;
using System.Diagnostics;

namespace magazyn.MIRALIO.UI.Dialogs
{
    public partial class TableConfigDialog : Form
    {
        /// <summary>
        /// Set by UpdateControls while it loads a column into the editors. Only the
        /// thousand-separator, font-style, barcode-height and date-format handlers check it; the
        /// other handlers still run and write the loaded values back into the column.
        /// </summary>
        private bool m_ignoreGUIHandlers;

        private MIRALIOTableItem m_item;
        /// <summary>
        /// Clones of the item's columns, not the item's own objects. Replaced by buttonOK_Click
        /// (visible columns first, then hidden) and by buttonDefault_Click.
        /// </summary>
        private ColumnProperties[] m_columnProperties;
        private string m_summedWord;
        private bool m_showSummedWord;

	    /// <summary>
	    /// Display texts for the alignment combo. The constructor replaces them with the T.R
	    /// result, and ToStringAlignment matches combo items against the replaced strings, so both
	    /// must go through the same call.
	    /// </summary>
	    private readonly string ALIGN_LEFT = "Do Lewej";
	    private readonly string ALIGN_CENTER = "Do Środka";
	    private readonly string ALIGN_RIGHT = "Do Prawej";
        
        public ColumnProperties[] ColumnProperties
        {
            get
            {
                return m_columnProperties;
            }
        }

        /// <summary>
        /// The setter only stores the value; it does not update textBoxSumWord.
        /// </summary>
        public string SummedWord
        {
            get
            {
                return m_summedWord;
            }
            set
            {
                m_summedWord = value;
            }
        }

        public bool ShowSummedWord
        {   
            get
            {
                return m_showSummedWord;
            }
            set
            {
                m_showSummedWord = value;
            }
        }

        /// <summary>
        /// The Tag of each box holds that border's bit as text (top 1, bottom 2, left 4, right 8,
        /// middle 16), which Initialize and buttonOK_Click read.
        /// </summary>
        private List<CheckBox> m_tableBorderChecks = new List<CheckBox>();
        private List<CheckBox> m_headerBorderChecks = new List<CheckBox>();

        private MIRALIOTableItem.Borders m_headerBorder = MIRALIOTableItem.Borders.All;
        public MIRALIOTableItem.Borders HeaderBorder
        {
            get
            {
                return this.m_headerBorder;
            }

            set
            {
                this.m_headerBorder = value;
            }
        }

        private MIRALIOTableItem.Borders m_tableBorder = MIRALIOTableItem.Borders.All;
        public MIRALIOTableItem.Borders TableBorder
        {
            get
            {
                return this.m_tableBorder;
            }

            set
            {
                this.m_tableBorder = value;
            }
        }

        public MIRALIOTableItem Item { get { return m_item; } }

        public TableConfigDialog(MIRALIOTableItem item)
        {
            // Checked before InitializeComponent, so a null item fails before any control is
            // created.
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            InitializeComponent();

            T.Translate(this, toolTip);

            ALIGN_LEFT = T.R(ALIGN_LEFT);
            ALIGN_CENTER = T.R(ALIGN_CENTER);
            ALIGN_RIGHT = T.R(ALIGN_RIGHT);

            m_item = item;
            // Setting Text raises textBoxSumWord_TextChanged, which copies it into m_summedWord;
            // setting Checked next raises checkBoxSumWord_CheckedChanged, which enables or
            // disables the text box.
            textBoxSumWord.Text = m_item.SummedWord;
            checkBoxSumWord.Checked = m_item.ShowSummedWord;
            // Each column is cloned, so edits made in the dialog leave the item's columns
            // untouched until the caller copies ColumnProperties back.
            m_columnProperties = new ColumnProperties[m_item.ColumnProperties.Length];
            for (int i = 0; i < m_columnProperties.Length; i++)
            {
                m_columnProperties[i] = m_item.ColumnProperties[i].Clone() as ColumnProperties;
            }

            m_headerBorder = item.HeaderBorder;
            m_tableBorder = item.TableBorder;

            // These lists must be filled before Initialize, which sets each box from the border
            // bits.
            m_tableBorderChecks.Add(this.chkTableBottomFrame);
            m_tableBorderChecks.Add(this.chkTableTopFrame);
            m_tableBorderChecks.Add(this.chkTableLeftFrame);
            m_tableBorderChecks.Add(this.chkTableRightFrame);
            m_tableBorderChecks.Add(this.chkTableMiddleFrame);

            m_headerBorderChecks.Add(this.chkHeaderBottomFrame);
            m_headerBorderChecks.Add(this.chkHeaderTopFrame);
            m_headerBorderChecks.Add(this.chkHeaderLeftFrame);
            m_headerBorderChecks.Add(this.chkHeaderRightFrame);
            m_headerBorderChecks.Add(this.chkHeaderMiddleFrame);


            Initialize();
        }

        private void Initialize()
        {
            
            // Clearing both lists also drops the selection, so CanUpdateProperty is false while
            // the combos below are rebound and their change handlers fire.
            listBoxVisible.Items.Clear();
            listBoxHidden.Items.Clear();

            foreach (ColumnProperties col in m_columnProperties)
            {
                if (col.Hidden)
                {
                    listBoxHidden.Items.Add(col);
                }
                else
                {
                    listBoxVisible.Items.Add(col);
                }
            }

            comboBoxAlign.Items.Clear();
            comboBoxAlign.Items.Add(ALIGN_LEFT);
            comboBoxAlign.Items.Add(ALIGN_CENTER);
            comboBoxAlign.Items.Add(ALIGN_RIGHT);

            List<CodingComboBoxItem> values = new List<CodingComboBoxItem>();
            values.Add(new CodingComboBoxItem(BARCODETYPE.UNSPECIFIED, T.R("Brak")));

            values.Add(new CodingComboBoxItem(BARCODETYPE.CODE128, @"Code 128"));
            values.Add(new CodingComboBoxItem(BARCODETYPE.CODE39, @"Code 39"));
            values.Add(new CodingComboBoxItem(BARCODETYPE.EAN13, @"EAN 13"));
            values.Add(new CodingComboBoxItem(BARCODETYPE.UPCA, @"UPCA"));
            values.Add(new CodingComboBoxItem(BARCODETYPE.QR_CODE, @"QR Code"));

            // DisplayMember and ValueMember make SelectedValue a BARCODETYPE, which
            // comboBoxCoding_SelectedIndexChanged casts and UpdateControls assigns.
            comboBoxCoding.DataSource = values;
            comboBoxCoding.DisplayMember = "Name";
            comboBoxCoding.ValueMember = "Coding";

            foreach (CheckBox cb in m_headerBorderChecks)
            {
                // A box is checked when its Tag bit is set in the flags; for example, header flags
                // of 5 (1 | 4) check only the top and left boxes. A null Tag is passed on as an
                // empty string.
                cb.Checked = (((int)m_headerBorder & TypeUtils.ToInt(cb.Tag?.ToString() ?? "")) != 0);
            }

            foreach (CheckBox cb in m_tableBorderChecks)
            {
                cb.Checked = (((int)m_tableBorder & TypeUtils.ToInt(cb.Tag?.ToString() ?? "")) != 0);
            }

            ComboHelper.BindFromEnum(cmbDateFormat, typeof(DateTimeFormat));

            UpdateControls();
        }

        private void listBoxVisible_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// True only for a selected plain column. Name, precision, summing, coding, thousand
        /// separator, barcode height and date format are written only under this check; alignment,
        /// width and font style are also written for complex columns.
        /// </summary>
        private bool CanUpdateProperty
        {
            get
            {
                return listBoxVisible.SelectedItem != null
                    && !(listBoxVisible.SelectedItem is ComplexColumnProperties);
            }
        }

        private void textBoxNazwa_TextChanged(object sender, EventArgs e)
        {
            if (CanUpdateProperty)
            {
                ((ColumnProperties)listBoxVisible.SelectedItem).ColumnOutputName = textBoxNazwa.Text;
            }
        }

        /// <summary>
        /// Only the list selection is checked, so complex columns get their alignment written too.
        /// Text that matches no alignment label gives Near.
        /// </summary>
        private void comboBoxAlign_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxVisible.SelectedItem != null)
            {
                ((ColumnProperties)listBoxVisible.SelectedItem).Alignment
                    = ToStringAlignment(comboBoxAlign.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// The label beside the box shows this column's share of all visible weights, and it is
        /// refreshed here each time the text is set, including when UpdateControls loads a column.
        /// </summary>
        private void textBoxWidth_TextChanged(object sender, EventArgs e)
        {
            if (listBoxVisible.SelectedItem != null)
            {
                ColumnProperties col = (ColumnProperties)listBoxVisible.SelectedItem;
                int width = 0;
                try
                {
                    // Non-numeric text, an empty box and values of zero or less all end in the
                    // same warning, and WidthWeight then keeps its previous value.
                    width = int.Parse(textBoxWidth.Text);
                    if (width <= 0)
                        throw new Exception("Width should be positive");
                    col.WidthWeight = width;
                    labelWidthWeight.Text = (this.CalculateWidthPercent(width)).ToString() + " %";
                }
                catch (Exception)
                {
                    MsgBox.ShowWarning("Wpisz liczbę całkowitą dodatnią");
                }
            }
        }

        private void textBoxPrec_TextChanged(object sender, EventArgs e)
        {
            // The Enabled check keeps the handler from parsing the empty text that UpdateControls
            // sets for columns without precision.
            if (CanUpdateProperty && textBoxPrec.Enabled)
            {
                ColumnProperties col = (ColumnProperties)listBoxVisible.SelectedItem;
                int prec = 0;
                try
                {
                    prec = int.Parse(textBoxPrec.Text);
                    if (prec < 0)
                        throw new Exception("Precision should be non-negative");
                    col.Precision = prec;
                }
                catch (Exception)
                {
                    MessageBox.Show(T.R("Wpisz liczbę całkowitą nieujemną"), T.R("Precyzja"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void checkBoxSum_CheckedChanged(object sender, EventArgs e)
        {
            if (CanUpdateProperty)
            {
                ((ColumnProperties)listBoxVisible.SelectedItem).Summed = checkBoxSum.Checked;
            }
            // Runs even without a plain column selected, so the summary-word controls always
            // follow whether any visible column is summed.
            UpdateSummedControls();
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            if (listBoxVisible.SelectedItem != null)
            {
                // Removing the item clears its selection, so it is selected again after
                // reinsertion; an item at index 2 moves to index 1, and the first item stays in
                // place.
                var selItem = listBoxVisible.SelectedItem;
                int index = listBoxVisible.Items.IndexOf(selItem);
                if (index > 0)
                {
                    listBoxVisible.Items.Remove(selItem);
                    listBoxVisible.Items.Insert(index - 1, selItem);
                    listBoxVisible.SelectedItem = selItem;
                }
            }
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            if (listBoxVisible.SelectedItem != null)
            {
                var selItem = listBoxVisible.SelectedItem;
                int index = listBoxVisible.Items.IndexOf(selItem);
                // The last item is left where it is.
                if (index < listBoxVisible.Items.Count - 1)
                {
                    listBoxVisible.Items.Remove(selItem);
                    listBoxVisible.Items.Insert(index + 1, selItem);
                    listBoxVisible.SelectedItem = selItem;
                }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // The Count check always leaves at least one visible column.
            if (listBoxVisible.SelectedItem != null && listBoxVisible.Items.Count > 1)
            {
                // umieszczenie elementu z listBoxVisible w listBoxHidden
                ColumnProperties col = (ColumnProperties)listBoxVisible.SelectedItem;
                listBoxVisible.Items.Remove(col);
                listBoxHidden.Items.Add(col);
                // listBoxHidden is sorted, so the moved column appears in alphabetical order, not
                // at the end.
                listBoxHidden.SelectedItem = col;
                col.Hidden = true;
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (listBoxHidden.SelectedItem != null)
            {
                // umieszczenie elementu z listBoxHidden w listBoxVisible
                ColumnProperties col = (ColumnProperties)listBoxHidden.SelectedItem;
                listBoxHidden.Items.Remove(col);
                // A column shown again is appended at the end of the visible list.
                listBoxVisible.Items.Add(col);
                listBoxVisible.SelectedItem = col;
                col.Hidden = false;
            }
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            if (MsgBox.ShowQuestion("Czy na pewno chcesz przywrócić domyślny układ? Uwaga: wszystki kolumny złożone zostaną usunięte.") == DialogResult.Yes)
            {
                try
                {
                    // Rebuilds every column from the table's current query columns, so complex
                    // columns and all previous settings are dropped.
                    SubQueryData data = DataManager.Instance.GetSubQueryData(m_item.TableName);

                    m_columnProperties = new ColumnProperties[data.Columns.Length];
                    for (int i = 0; i < data.Columns.Length; i++)
                    {
                        m_columnProperties[i] = new ColumnProperties();
                        m_columnProperties[i].ColumnOutputName = m_columnProperties[i].ColumnName = data.Columns[i];
                        m_columnProperties[i].Hidden = false;
                        m_columnProperties[i].Precision = MIRALIO.TemplatePrinting.DefaultPrecision;
                        m_columnProperties[i].Summed = false;
                        m_columnProperties[i].WidthWeight = 10;
                        // The column type sets which editors apply: only Float has precision,
                        // Integer and Float can be summed, Date gets a date format, and every type
                        // except Image can be coded.
                        m_columnProperties[i].IsPrecisionable = (data.ColumnsTypes[i] == ColumnType.Float);
                        m_columnProperties[i].IsDateTime = (data.ColumnsTypes[i] == ColumnType.Date);
                        m_columnProperties[i].IsSummable = (data.ColumnsTypes[i] == ColumnType.Integer) ||
                                                           (data.ColumnsTypes[i] == ColumnType.Float);
                        m_columnProperties[i].IsCodable = (data.ColumnsTypes[i] != ColumnType.Image);
                        m_columnProperties[i].CodingType = BARCODETYPE.UNSPECIFIED;

                        // Float columns start right-aligned (Far) and all others left-aligned
                        // (Near).
                        if (data.ColumnsTypes[i] == ColumnType.Float)
                        {
                            m_columnProperties[i].Alignment = StringAlignment.Far;
                        }
                        else
                        {
                            m_columnProperties[i].Alignment = StringAlignment.Near;
                        }

                        m_columnProperties[i].ThousandSeparator = false;
                        m_columnProperties[i].FontStyle = FontStyle.Regular;
                        m_columnProperties[i].BarcodeHeight = 30;
                    }

                    textBoxSumWord.Text = "";
                    checkBoxSumWord.Checked = false;
                    // Reloads both list boxes from the new array; any exception up to here is
                    // traced and shown to the user instead.
                    Initialize();
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Wyjątek podczas przywracania domyślnych wartości w tabeli: " + ex);
                    MsgBox.ShowError(ex, "Wystąpił wyjątek podczas przywracania domyślnych ustawień w tabeli: @1", ex.Message);
                }
            }
        }

        private void checkBoxSumWord_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSumWord.Checked)
                textBoxSumWord.Enabled = true;
            else
                textBoxSumWord.Enabled = false;
        }

        private void textBoxSumWord_TextChanged(object sender, EventArgs e)
        {
            // Keeps SummedWord current while the dialog is open; buttonOK_Click sets it again.
            this.m_summedWord = textBoxSumWord.Text;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Visible columns come first in their on-screen order, then hidden ones in the sorted
            // order of listBoxHidden, and complex columns in the visible list are included. The
            // button's DialogResult closes the dialog after this handler runs.
            m_columnProperties = new ColumnProperties[listBoxVisible.Items.Count + listBoxHidden.Items.Count];
            int index = 0;
            foreach (object obj in listBoxVisible.Items)
            {
                m_columnProperties[index++] = (ColumnProperties)obj;
            }
            foreach (object obj in listBoxHidden.Items)
            {
                m_columnProperties[index++] = (ColumnProperties)obj;
            }
            this.m_summedWord = textBoxSumWord.Text;
            // Enabled here means at least one visible column is summed (see UpdateSummedControls),
            // so the summary word is shown only when something is summed.
            if (checkBoxSumWord.Checked == true && checkBoxSumWord.Enabled == true)
                this.m_showSummedWord = true;
            else
                this.m_showSummedWord = false;

            // Both flag sets start from None and collect the Tag bit of each checked box; with
            // only the header top (1) and bottom (2) boxes checked, HeaderBorder becomes 3.
            this.m_headerBorder = MIRALIOTableItem.Borders.None;
            this.m_tableBorder = MIRALIOTableItem.Borders.None;
            foreach (CheckBox cb in m_headerBorderChecks)
            {
                if (cb.Checked)
                {
                    this.m_headerBorder |= (MIRALIOTableItem.Borders)TypeUtils.ToInt(cb.Tag?.ToString() ?? "");
                }
            }

            // Each checked table box adds its Tag bit to the table flags in the same way.
            foreach (CheckBox cb in m_tableBorderChecks)
            {
                if (cb.Checked)
                {
                    this.m_tableBorder |= (m_tableBorder | (MIRALIOTableItem.Borders)TypeUtils.ToInt(cb.Tag?.ToString() ?? ""));
                }
            }
        }

        private void comboBoxCoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CanUpdateProperty)
            {
                ColumnProperties col = (ColumnProperties)listBoxVisible.SelectedItem;
                col.CodingType = (BARCODETYPE)comboBoxCoding.SelectedValue;
                // Barcode height applies only to codings other than none and QR Code.
                numBarcodeHeight.Enabled = col.CodingType != BARCODETYPE.UNSPECIFIED
                    && col.CodingType != BARCODETYPE.QR_CODE;
            }
        }

        /// <summary>
        /// Turns a combo label back into an alignment by comparing it with the replaced label
        /// fields.
        /// </summary>
        private StringAlignment ToStringAlignment(string text)
        {
            if (ALIGN_RIGHT == text)
            {
                return StringAlignment.Far;
            }
            if (ALIGN_CENTER == text)
            {
                return StringAlignment.Center;
            }
            return StringAlignment.Near;
        }

        /// <summary>
        /// Any value other than Near or Center is shown as the right-alignment label.
        /// </summary>
        private string FromStringAlignment(StringAlignment align)
        {
            switch (align)
            {
                case StringAlignment.Near:
                    return ALIGN_LEFT;
                case StringAlignment.Center:
                    return ALIGN_CENTER;
                default:
                    return ALIGN_RIGHT;
            }
        }

        /// <summary>
        /// Oblicza względną szerokość kolumny w procentach
        /// </summary>
        private int CalculateWidthPercent(int width)
        {
            // Only columns marked not hidden in m_columnProperties count toward the sum. Integer
            // division truncates: visible weights 10, 10 and 20 give 100 * 20 / 40 = 50 for a
            // weight of 20, and 100 * 10 / 40 = 25 for a weight of 10.
            int sum = 0;
            foreach (ColumnProperties col in m_columnProperties)
            {
                if (col.Hidden == false)
                {
                    sum += col.WidthWeight;
                }
            }
            return 100 * width / sum;
        }

        private void chkThousandSeparator_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ignoreGUIHandlers) return;

            if (CanUpdateProperty)
            {
                ((ColumnProperties)listBoxVisible.SelectedItem).ThousandSeparator = chkThousandSeparator.Checked;
            }
        }

        private void chkFontStyle_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ignoreGUIHandlers) return;

            if (listBoxVisible.SelectedItem != null)
            {
                ColumnProperties col = (ColumnProperties)listBoxVisible.SelectedItem;

                // The style is rebuilt from all four boxes rather than toggling the one that
                // changed; Bold and Underline checked give Bold | Underline, and none checked
                // gives Regular.
                FontStyle fs = FontStyle.Regular;
                if (chkItalic.Checked) fs |= FontStyle.Italic;
                if (chkBold.Checked) fs |= FontStyle.Bold;
                if (chkUnderline.Checked) fs |= FontStyle.Underline;
                if (chkStrikeout.Checked) fs |= FontStyle.Strikeout;

                col.FontStyle = fs;
            }
        }

        private void listBoxHidden_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click on empty space below the items returns -1 and is ignored; otherwise
            // the clicked item is already selected, and the Add button moves it.
            if (listBoxHidden.IndexFromPoint(e.Location) == -1)
                return;

            this.buttonAdd.PerformClick();
        }

        private void listBoxVisible_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Same as for the hidden list, but the Remove button moves the item, so its one-column
            // rule still applies.
            if (listBoxVisible.IndexFromPoint(e.Location) == -1)
                return;

            this.buttonRemove.PerformClick();
        }

        private void numBarcodeHeight_ValueChanged(object sender, EventArgs e)
        {
            if (m_ignoreGUIHandlers) return;

            if (CanUpdateProperty)
            {
                ((ColumnProperties)listBoxVisible.SelectedItem).BarcodeHeight = (int)numBarcodeHeight.Value;
            }
        }

        private void btnAddComplexColumn_Click(object sender, EventArgs e)
        {
            // The design form gets the current column array; a complex column it returns on OK is
            // appended to the visible list only, and it reaches m_columnProperties when OK is
            // clicked in this dialog.
            frmComplexColumnDesign frm = new frmComplexColumnDesign(null, m_columnProperties);
            var result = frm.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                listBoxVisible.Items.Add(frm.ComplexColumnProps);
            }
        }

        private void btnEditComplexColumn_Click(object sender, EventArgs e)
        {
            if (!(listBoxVisible.SelectedItem is ComplexColumnProperties))
                return;


            frmComplexColumnDesign frm = new frmComplexColumnDesign(listBoxVisible.SelectedItem as ComplexColumnProperties, m_columnProperties);
            var result = frm.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // Removing the item and inserting it again at the same index makes the list box
                // show the edited item's new text, and UpdateControls then reloads the editors
                // from it.
                var selItem = listBoxVisible.SelectedItem;
                int index = listBoxVisible.SelectedIndex;

                listBoxVisible.Items.Remove(selItem);
                listBoxVisible.Items.Insert(index, selItem);
                listBoxVisible.SelectedItem = selItem;
                this.UpdateControls();
            }
        }

        private void btnDeleteComplexColumn_Click(object sender, EventArgs e)
        {
            if (listBoxVisible.SelectedItem is ComplexColumnProperties)
            {
                if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") == DialogResult.Yes)
                {
                    // The column leaves only the visible list, so the OK click drops it from the
                    // result.
                    listBoxVisible.Items.Remove(listBoxVisible.SelectedItem);
                }
            }
        }

        private void UpdateControls()
        {
            m_ignoreGUIHandlers = true;

            // Edit and delete are offered only when a complex column is selected.
            btnDeleteComplexColumn.Enabled = btnEditComplexColumn.Enabled
                = (listBoxVisible.SelectedItem is ComplexColumnProperties);

            // With nothing selected, every editor is cleared and disabled.
            if (listBoxVisible.SelectedItem == null)
            {
                textBoxNazwa.Text = "";
                textBoxNazwa.Enabled = false;

                textBoxPrec.Text = "";
                textBoxPrec.Enabled = false;

                textBoxWidth.Text = "";
                textBoxWidth.Enabled = false;

                comboBoxAlign.SelectedIndex = -1;
                comboBoxAlign.Enabled = false;

                checkBoxSum.Checked = false;
                checkBoxSum.Enabled = false;

                comboBoxCoding.Enabled = false;

                grpFontStyle.Enabled = chkThousandSeparator.Enabled = false;

                cmbDateFormat.Enabled = lblDateFormat.Enabled = false;

                numBarcodeHeight.Enabled = false;
            }
            else
            {
                Trace.Assert(listBoxVisible.SelectedItem is ColumnProperties,
                    "Elementy listBoxVisible nie są typu MIRALIOTableItem");

                ColumnProperties col = (ColumnProperties)listBoxVisible.SelectedItem;
                bool isComplex = (col is ComplexColumnProperties);

                // Thousand separator, precision, sum and coding are offered only to plain columns
                // whose type allows them; complex columns keep width, alignment and font style.
                chkThousandSeparator.Enabled = col.IsPrecisionable && !isComplex;

                lblDateFormat.Enabled = cmbDateFormat.Enabled = col.IsDateTime;
                if (col.IsDateTime)
                {
                    ComboHelper.SelectItemWithValue(cmbDateFormat, (int)col.DateTimeFormat);
                }

                textBoxNazwa.Text = col.ColumnOutputName;
                textBoxNazwa.Enabled = !isComplex;

                // In the else branch the box is disabled before its text is cleared, so
                // textBoxPrec_TextChanged skips the empty text and shows no warning.
                if (col.IsPrecisionable && !isComplex)
                {
                    textBoxPrec.Text = col.Precision.ToString();
                    textBoxPrec.Enabled = true;

                    chkThousandSeparator.Checked = col.ThousandSeparator;
                }
                else
                {
                    textBoxPrec.Enabled = false;
                    textBoxPrec.Text = "";
                }

                // Setting the text also runs textBoxWidth_TextChanged, which writes the same
                // weight back and refreshes the percent label.
                textBoxWidth.Text = col.WidthWeight.ToString();
                textBoxWidth.Enabled = true;

                comboBoxAlign.SelectedItem = FromStringAlignment(col.Alignment);
                comboBoxAlign.Enabled = true;

                // checkBoxSum_CheckedChanged does not check m_ignoreGUIHandlers, so when Checked
                // changes here the value is also written into the selected column.
                if (col.IsSummable && !isComplex)
                {
                    checkBoxSum.Checked = col.Summed;
                    checkBoxSum.Enabled = true;
                }
                else
                {
                    checkBoxSum.Checked = false;
                    checkBoxSum.Enabled = false;
                }

                // For a column that cannot be coded the combo is disabled first, so its handler
                // still writes UNSPECIFIED into a plain column.
                if (col.IsCodable && !isComplex)
                {
                    comboBoxCoding.SelectedValue = col.CodingType;
                    comboBoxCoding.Enabled = true;
                }
                else
                {
                    comboBoxCoding.Enabled = false;
                    comboBoxCoding.SelectedValue = BARCODETYPE.UNSPECIFIED;
                }

                // Each box shows whether its style bit is set in the column's FontStyle; the
                // handlers do not write back because m_ignoreGUIHandlers is set.
                chkUnderline.Checked = (col.FontStyle & FontStyle.Underline) > 0;
                chkBold.Checked = (col.FontStyle & FontStyle.Bold) > 0;
                chkItalic.Checked = (col.FontStyle & FontStyle.Italic) > 0;
                chkStrikeout.Checked = (col.FontStyle & FontStyle.Strikeout) > 0;
                grpFontStyle.Enabled = true;

                if (col.CodingType != BARCODETYPE.UNSPECIFIED
                    && col.CodingType != BARCODETYPE.QR_CODE
                    && !isComplex)
                {
                    numBarcodeHeight.Enabled = true;
                }

                // numBarcodeHeight takes values only from 5 to 200, as set in the designer.
                numBarcodeHeight.Value = col.BarcodeHeight;
            }

            // Runs before the flag is cleared, so the summary controls always match the current
            // visible list.
            this.UpdateSummedControls();

            m_ignoreGUIHandlers = false;
        }

        private void UpdateSummedControls()
        {
            // The loop stops at the first summed visible column, which enables the summary
            // checkbox; hidden columns are not checked.
            foreach (object obj in listBoxVisible.Items)
            {
                ColumnProperties col = (ColumnProperties)obj;
                if(col.Summed)
                {
                    checkBoxSumWord.Enabled = true;
                    if (checkBoxSumWord.Checked)
                        textBoxSumWord.Enabled = true;
                    else
                        textBoxSumWord.Enabled = false;
                    return;                    
                }
            }
            // No visible column is summed, so both summary controls are disabled.
            checkBoxSumWord.Enabled = false;
            textBoxSumWord.Enabled = false;
        }

        private void cmbDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's selected value is taken as an int and cast to DateTimeFormat.
            if (m_ignoreGUIHandlers) return;
            if (CanUpdateProperty)
            {
                ((ColumnProperties) listBoxVisible.SelectedItem).DateTimeFormat =
                    (DateTimeFormat)ComboHelper.GetSelectedValueInt(cmbDateFormat);
            }
        }
    }
}
