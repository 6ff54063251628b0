/*
 * Lets the user build or edit the sub filter of one grid column as a list of rows, each holding a
 * relation, a value mode (a literal value or another column), a value and a join operator. The
 * constructor takes or creates the SubFilter and stores the candidate values. Load then shapes the
 * columns by the column type, binds the grid to the sub filter's item list through a BindingSource
 * and, for a new filter, adds the first row. Grid events parse and adjust typed input and reset a
 * row's value when its mode changes. After most edits they also refresh the read-only SQL-like
 * preview and the toolbar's add button. OK closes the dialog only when VerifyFilter accepts every
 * item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using magazyn.DynamicGrid.Model.Filters;
using System.Drawing;
using magazyn.Commons.Utils;
using magazyn.Controls.DynamicGrid.Model.Filters;

namespace magazyn.DynamicGrid.UI.Dialogs {

    public partial class NewFilterDlg : Form {

        /// <summary>
        /// Positions in the grid's column list, matching the order the designer adds the columns.
        /// Load swaps the value column for a combo column at the same index 3, so these indexes
        /// stay valid.
        /// </summary>
        protected const int COL_INDEX_NAME = 0;
        protected const int COL_INDEX_RELATION = 1;
        protected const int COL_INDEX_VALUE_MODE = 2;
        protected const int COL_INDEX_VALUE = 3;
        protected const int COL_INDEX_OPERATOR = 4;
        protected const int COL_INDEX_ADD_BUTTON = 5;
        protected const int COL_INDEX_DEL_BUTTON = 6;

        /// <summary>
        /// Name and value type of the filtered column. The type selects the relation list, the
        /// value editor and how typed text is parsed.
        /// </summary>
        private string m_columnName;
        private Type m_columnType;

        /// <summary>
        /// Created in Load over the sub filter's item list. Rows are added through it, so AddNewRow
        /// must not run before Load.
        /// </summary>
        private BindingSource m_bindingSource;
        /// <summary>
        /// Relation given to new rows. PrepareRelationColumnDataSource sets it to the first entry
        /// of the type's relation list, and Load may then replace it with the first grouped
        /// relation.
        /// </summary>
        private string m_defaultOperator;

        private SubFilter m_subFilter;

        /// <summary>
        /// Candidate values for the value column. It is never null, since it starts empty and Load
        /// only replaces it with a new list.
        /// </summary>
        private List<object> m_values = new List<object>();

        /// <summary>
        /// Other column names the user may compare against; null or empty hides the value mode
        /// column.
        /// </summary>
        private List<string> m_comparableColumns;

        /// <summary>
        /// True when no sub filter was passed in; Load then starts the grid with one empty row.
        /// </summary>
        private bool m_isNew = false;

        /// <summary>
        /// Both values and comparableColumns may be null. Controls exist only after
        /// InitializeComponent, so translation and layout must follow it. The title says new or
        /// edit depending on whether a sub filter was given.
        /// </summary>
        public NewFilterDlg(string colName, Type colValueType, SubFilter currentSubFilter, Object[] values, List<string> comparableColumns) {
            m_columnName = colName;
            m_columnType = colValueType;

            if (currentSubFilter != null) {
                m_subFilter = currentSubFilter;
                m_isNew = false;
            } else {
                m_subFilter = new SubFilter(m_columnName, m_columnType);
                m_isNew = true;
            }

            m_comparableColumns = comparableColumns;

            if (values != null) {
                // Copies the array into the list, so Load can add sub filter values to it without
                // changing the caller's array.
                m_values.AddRange(values);
            }

            InitializeComponent();
            T.Translate(this);
            // Lays out the controls for the designer's client size after the label text is
            // translated, since the filter box is placed after the label's width.
            RepositionControls();

            if (currentSubFilter == null) {
                Text = T.R("Nowy filtr dla kolumny") + " " + T.R(m_columnName);
            } else {
                Text = T.R("Edycja filtru dla kolumny") + " " + T.R(m_columnName);
            }
        }

        protected string ColumnName {
            get { return m_columnName; }
            set { m_columnName = value; }
        }

        protected Type ColumnType {
            get { return m_columnType; }
            set { m_columnType = value; }
        }

        protected string DefaultOperator {
            get { return m_defaultOperator; }
            set { m_defaultOperator = value; }
        }

        /// <summary>
        /// Either the instance passed to the constructor or a new one for this column; the grid is
        /// bound to its item list in Load.
        /// </summary>
        public SubFilter SubFilter {
            get { return m_subFilter; }
            set { m_subFilter = value; }
        }

        protected bool IsNew {
            get { return m_isNew; }
            set { m_isNew = value; }
        }

        protected Label LblFilter {
            get { return lblFilter; }
        }

        protected TextBox TxtFilter {
            get { return txtFilter; }
        }

        protected DataGridView DGV {
            get { return dataGridView; }
        }

        protected Button BtnOK {
            get { return buttonOK; }
        }


        #region Setup
        private void NewFilterDlg_Load(object sender, EventArgs e) {
            dataGridView.AutoGenerateColumns = false;

            // wybór: porównanie z wartością lub z inną kolumną
            DataGridViewComboBoxColumn valueModeCol =
                (DataGridViewComboBoxColumn)dataGridView.Columns[COL_INDEX_VALUE_MODE];
            // Each item is stored as itself (the Self member) and shown by its Label. The cell
            // value is therefore the ValueModeItem that UpdateReadonlyness compares with
            // ValueModeItem.Value.
            valueModeCol.DataPropertyName = "ValueMode";
            valueModeCol.DisplayMember = "Label";
            valueModeCol.ValueMember = "Self";
            valueModeCol.ValueType = typeof(ValueModeItem);
            // The literal-value mode is always the first choice; each comparable column adds one
            // more.
            valueModeCol.Items.Add(ValueModeItem.Value);

            if (m_comparableColumns != null && m_comparableColumns.Count > 0) {
                foreach (string comparableColumn in m_comparableColumns) {
                    valueModeCol.Items.Add(new ValueModeItem(comparableColumn));
                }
            } else {
                // Hidden rather than removed, so COL_INDEX_VALUE_MODE and the later indexes keep
                // their positions.
                valueModeCol.Visible = false;
            }

            // m_values is never null here, so every Boolean column gets exactly these three
            // choices, replacing any values passed in. The value column then becomes a combo
            // holding them.
            if (m_values != null && m_columnType == typeof(Boolean)) {
                // przypadek gdy kolumna jest boolean
                // = nic sensownego nie przyjdzie do głowy jak ttylko przewidnie wartosci 
                // ktore moga wystapic w kokumnie boolean

                m_values = new List<object>(new object[] { true, false, DBNull.Value });
            }

            // Applies only to non-numeric, non-date columns with at least one value. The text
            // value column is removed and a combo column is inserted at the same index.
            if (m_values != null && m_values.Count > 0
                && !TypeUtils.IsNumeric(m_columnType)
                && !TypeUtils.IsDate(m_columnType)) {
                // jeżeli podano predefiniowane wartości kolumny to dodaj je do pola "wartosc"
                // z wyjątkiem pol numerycznych

                dataGridView.Columns.RemoveAt(COL_INDEX_VALUE);

                DataGridViewComboBoxColumn valueCol = new DataGridViewComboBoxColumn();
                valueCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                valueCol.HeaderText = T.R("Wartość");
                valueCol.MinimumWidth = 100;
                valueCol.SortMode = DataGridViewColumnSortMode.NotSortable;

                // usunac zduplikowane wartosci
                // + do predefiniowanych wartosci kolumny dodaj tez te ktore juz sa w SubFilter
                foreach (SubFilterItem subFilterItem in m_subFilter.SubFilterItems) {
                    // IndexOf uses Equals, so a value already in the list is not added twice. This
                    // keeps each existing item's value selectable, since a bound combo cell whose
                    // value is not among its items raises DataError.
                    if (m_values.IndexOf(subFilterItem.Value) == -1) {
                        m_values.Add(subFilterItem.Value);
                    }
                }

                valueCol.ValueType = m_columnType;
                valueCol.Items.AddRange(m_values.ToArray());
                // The new column must be inserted before DataPropertyName is set below, because
                // that code looks columns up by index.
                dataGridView.Columns.Insert(COL_INDEX_VALUE, valueCol);
            } else {
                // jeżeli brak predefiniowanych wartościm, to ustaw typ kolumny
                dataGridView.Columns[COL_INDEX_VALUE].ValueType = m_columnType;
            }

            DataGridViewComboBoxColumn relationCol = (DataGridViewComboBoxColumn)
                dataGridView.Columns[COL_INDEX_RELATION];
            PrepareRelationColumnDataSource(relationCol);

            // jeżeli są jakiekolwiek wartości predefiniowane
            // to ustaw domyślną relację z grupy RELATION_GROUPED
            if (m_values.Count > 0) {
                // Runs after PrepareRelationColumnDataSource, so it overrides that default. It
                // checks only the count, so numeric and date columns given values, and every
                // Boolean column, also start new rows with the first grouped relation.
                m_defaultOperator = Filter.RELATION_GROUPED[0];
            }

            DataGridViewComboBoxColumn joinCol = (DataGridViewComboBoxColumn)
                dataGridView.Columns[COL_INDEX_OPERATOR];
            // Join operators come from Filter.OPERATORS_JOIN; new rows start with the entry at
            // OPERATORS_JOIN_OR_INX.
            joinCol.DataSource = Filter.OPERATORS_JOIN;

            dataGridView.Columns[COL_INDEX_RELATION].DataPropertyName = "Relation";
            dataGridView.Columns[COL_INDEX_NAME].DataPropertyName = "ColumnDisplayName";
            dataGridView.Columns[COL_INDEX_VALUE].DataPropertyName = "Value";
            dataGridView.Columns[COL_INDEX_OPERATOR].DataPropertyName = "Operator";

            DataGridViewButtonColumn btnAddCol =
                (DataGridViewButtonColumn)(dataGridView.Columns[COL_INDEX_ADD_BUTTON]);
            btnAddCol.Text = T.R("Dodaj");
            DataGridViewButtonColumn btnDelCol =
                (DataGridViewButtonColumn)(dataGridView.Columns[COL_INDEX_DEL_BUTTON]);
            btnDelCol.Text = T.R("Usuń");

            // Binding comes after every column has its DataPropertyName and item list, so rows
            // appear with their columns already mapped.
            m_bindingSource = new BindingSource();
            m_bindingSource.DataSource = m_subFilter.SubFilterItems;
            dataGridView.DataSource = m_bindingSource;

            dataGridView.DataError += dataGridView_DataError;

            if (m_isNew) {
                // A new filter starts with one row using the default relation, the OR join, an
                // empty value and literal mode.
                AddNewRow();
            }

            // These refreshes need the bound rows: the preview text, the value cell locks and the
            // toolbar add button.
            UpdateFilterString();
            UpdateReadonlyness();

            UpdateDialogMenu();
        }

        private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            // Only logs the error, which also keeps the grid from showing its own error dialog for
            // it.
            Trace.TraceWarning("Wystąpił wyjątek podczas wprowadzania danych: " +
                " DGV [C:" + e.ColumnIndex + ",R:" + e.RowIndex + "] = " +
                dataGridView[e.ColumnIndex, e.RowIndex].Value + ": " +
                (e.Exception != null ? e.Exception.Message : "<pusty>"));
        }

        #endregion


        #region Events
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // On a bound grid this removes the matching item from the sub filter's list.
            if (e.ColumnIndex == COL_INDEX_DEL_BUTTON) {
                dataGridView.Rows.RemoveAt(e.RowIndex);
            } else if (e.ColumnIndex == COL_INDEX_ADD_BUTTON) {
                // Inserts a fresh item right below the clicked row; clicking row 2 puts the new
                // item at index 3.
                AddNewRow(e.RowIndex + 1);
            }

            // Runs for every content click, including clicks in other columns, so the preview and
            // the add button stay in step with the list.
            UpdateFilterString();
            UpdateDialogMenu();
        }

        private void NewFilterDlg_SizeChanged(object sender, EventArgs e) {
            RepositionControls();
        }

        private void tsBtnAddRow_Click(object sender, EventArgs e) {
            // Appends at the end. UpdateDialogMenu shows this button only while the list is empty.
            AddNewRow();
            UpdateDialogMenu();
        }

        private void tsBtnDelAllRows_Click(object sender, EventArgs e) {
            // nic z tym tutaj dalej juz nie robimy - binding na liste subfilteritem
            // zajmie sie skasowaniem jej
            dataGridView.Rows.Clear();
            UpdateFilterString();
            UpdateDialogMenu();
        }

        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e) {

            // Switching a row between literal value and column comparison clears its value to
            // DBNull and locks or unlocks the value cell. The grid row index is used directly as
            // the list index, which holds while the binding source is neither sorted nor filtered.
            if (e.RowIndex >= 0 && e.ColumnIndex == COL_INDEX_VALUE_MODE) {
                m_subFilter.SubFilterItems[e.RowIndex].Value = DBNull.Value;
                UpdateReadonlyness();
            }

            UpdateFilterString();
        }

        private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            // DropDown style lets the user type a value that is not in the list; CellValidating
            // then adds it as an item.
            if (dataGridView.CurrentCellAddress.X == COL_INDEX_VALUE && e.Control is ComboBox) {
                ((ComboBox)e.Control).DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            if (e.ColumnIndex == COL_INDEX_VALUE
                    && (dataGridView.Columns[COL_INDEX_VALUE]) is System.Windows.Forms.DataGridViewComboBoxColumn
                    && m_columnType != typeof(Boolean)) {
                // jezeli uzytkownik tworzy wlasna wartość - dodaj do combobox
                // ale nie jeżeli kolumna jest typu boolean - moze tam byc tylko true/false
                DataGridViewComboBoxColumn cb = (DataGridViewComboBoxColumn)dataGridView.Columns[COL_INDEX_VALUE];

                // A typed value is appended to the column's items and written to the cell, so
                // later display finds it among the items. Boolean columns are excluded, which
                // keeps them to true, false and DBNull.
                if (!cb.Items.Contains(e.FormattedValue)) {
                    cb.Items.Add(e.FormattedValue);
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = e.FormattedValue;
                }
            }
        }

        private void dataGridView_Enter(object sender, EventArgs e) {
            // kiedy wchodzisz to w dataGridView ustaw kursor na kolumnie z wartościami
            if (dataGridView.Columns.Count > 0 && dataGridView.Rows.Count > 0) {
                // Selects the value cell of the last row when focus enters the grid, provided
                // there is at least one row.
                dataGridView.CurrentCell = dataGridView[COL_INDEX_VALUE, dataGridView.Rows.Count - 1];
            }
        }

        private void dataGridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e) {

            // Forwards to the virtual CellParsing so derived dialogs can replace the conversion.
            CellParsing(ref e);
        }

        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            // nie używamy formatowania do filtrów
            // przy modyfikacji filtra wywala błąd "Format specifier '' was invalid." dla dat
            // (metoda DataGridView.CellFormatting wywoluje w mojej analizie System.Globalization.DateTimeFormatInfo.FormatCustomized
            // z jakwymś pustym parametrem a w nim jest wyjątek)
            // musze wiec albo DefaultCellStyle.FormatProvider ustawic na 
            // System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat 
            // albo natywny provider zostawic i zastosować własne formatowanie

            if (e.Value != null && e.Value is System.DateTime) {
                // A DateTime is shown with the current culture's short date pattern, and
                // FormattingApplied stops the grid's own formatting. Other values go through the
                // default path.
                e.Value = ((DateTime)e.Value).ToShortDateString();
                e.FormattingApplied = true;
            }
        }

        #endregion

        #region Behavior
        private void UpdateReadonlyness() {
            for (int i = 0; i < dataGridView.Rows.Count; i++) {
                // The cast holds because the value mode column stays a combo column even when
                // hidden.
                DataGridViewComboBoxCell modeCell = (DataGridViewComboBoxCell)dataGridView[COL_INDEX_VALUE_MODE, i];
                DataGridViewCell valueCell = dataGridView[COL_INDEX_VALUE, i];

                // Only the literal-value mode leaves the value cell editable. Comparing with a
                // column locks it, since the other column supplies the value.
                if (ValueModeItem.Value.Equals(modeCell.Value)) {
                    valueCell.ReadOnly = false;
                } else {
                    valueCell.ReadOnly = true;
                }
            }
        }

        private void UpdateDialogMenu() {
            // Once the grid is empty the row add buttons are gone with the last row, so the
            // toolbar button is then the only way to add a row. Otherwise it is hidden.
            if (m_subFilter.SubFilterItems.Count == 0) {
                tsBtnAddRow.Visible = true;
            } else {
                tsBtnAddRow.Visible = false;
            }
        }

        /// <summary>
        /// Worked example with the designer sizes (client 580 by 363, strip 25, OK 23, filter box
        /// 49, label 26 wide): grid top 25 and grid height 363-25-40-23-49 = 226. Cancel sits at
        /// (495, 330) and OK at (10, 330). Label and filter box sit at y 270, and the filter box
        /// has x 46 and width 524.
        /// </summary>
        private void RepositionControls() {
            int controlBorder = 10;
            int filterTextHeight = 50;

            dataGridView.Location = new Point(dataGridView.Location.X, toolStrip.Height);
            dataGridView.Width = this.ClientRectangle.Width;
            dataGridView.Height = this.ClientRectangle.Height - dataGridView.Location.Y -
                4 * controlBorder - buttonOK.Height - txtFilter.Height;

            buttonCancel.Location = new Point(this.ClientRectangle.Width - controlBorder - buttonCancel.Width,
                this.ClientRectangle.Height - controlBorder - buttonCancel.Height);
            buttonOK.Location = new Point(controlBorder,
                this.ClientRectangle.Height - controlBorder - buttonOK.Height);

            lblFilter.Location = new Point(controlBorder,
                this.ClientRectangle.Height - 2 * controlBorder - buttonOK.Height - filterTextHeight);
            txtFilter.Location = new Point(controlBorder + lblFilter.Width + controlBorder,
                this.ClientRectangle.Height - 2 * controlBorder - buttonOK.Height - filterTextHeight);
            txtFilter.Width = this.ClientRectangle.Width - 3 * controlBorder - lblFilter.Width;
        }

        private void UpdateFilterString() {
            // The preview is rebuilt from the sub filter's items, so it shows only values already
            // committed to the bound list.
            txtFilter.Text = m_subFilter.ToSimpleSqlString();
        }

        private void AddNewRow() {
            // Using Count as the index appends after the last row.
            AddNewRow(m_subFilter.SubFilterItems.Count);
        }

        private void AddNewRow(int rowIndex) {
            SubFilterItem newItem = GenerateNewSubFilterItem();
            // Inserting through the binding source adds the item to the sub filter list and the
            // grid row together.
            m_bindingSource.Insert(rowIndex, newItem);
            // Focus goes to the value cell of the last grid row, which is the new row only when
            // appending.
            dataGridView.CurrentCell = dataGridView[COL_INDEX_VALUE, dataGridView.Rows.Count - 1];

            UpdateFilterString();
        }

        protected virtual void CellParsing(ref DataGridViewCellParsingEventArgs e) {
            // tutaj nastepuje poprawienie tego co uzytkownik wpisał w grid
            if (dataGridView.CurrentCell.OwningColumn is DataGridViewComboBoxColumn) {
                // zastosowalismy comboBoxa do wyboru relacji i typu (field,value) i tutaj wycinamy z niego te stringi
                DataGridViewComboBoxEditingControl combo =
                    (DataGridViewComboBoxEditingControl)dataGridView.EditingControl;
                // The combo's selected item (a ValueModeItem, relation or join entry) becomes the
                // cell value as is, and ParsingApplied skips the grid's string conversion.
                e.Value = combo.SelectedItem;
                e.ParsingApplied = true;
                // Only a relation change on a DateTime column falls through to the relation branch
                // below. Every other combo edit, including one in a combo value column, ends here.
                if (e.ColumnIndex != COL_INDEX_RELATION || SubFilter.ColumnType != typeof(System.DateTime)) {
                    return;
                }
            }

            if (e.ColumnIndex == COL_INDEX_VALUE) {
                // obsługa pola tekstowego wartości (COL_INDEX_VALUE)
                DataGridViewTextBoxEditingControl textBox =
                    (DataGridViewTextBoxEditingControl)dataGridView.EditingControl;

                Type type = SubFilter.ColumnType;
                // A date-to-integer relation, as judged by Filter.IsRelationDateToInteger,
                // compares a number, so text in that row is parsed as Int32 rather than DateTime.
                if (SubFilter.ColumnType == typeof(System.DateTime) && Filter.IsRelationDateToInteger(DGV[COL_INDEX_RELATION, e.RowIndex].Value.ToString())) {
                    // jezeli nasza realcja dotyczyla konwertowania dat na numer dnia tygnia / miesiaca / roku , to wartosc tej kolumny
                    // musi zostac cały czas potraktowana jako integer
                    type = typeof(System.Int32);
                }

                try {
                    // jezeli uzytkownik nie wpisal wartosci (ukonczyl edycje na tekscie ""), to przyjmij pusta wartosc odpowiedniego typu

                    if (String.IsNullOrEmpty(textBox.Text)) {
                        // Empty text becomes the type's empty value from TypeUtils.GetEmptyValue
                        // instead of causing a parse error.
                        e.Value = TypeUtils.GetEmptyValue(type);
                    } else {                        
                        e.Value = TypeUtils.ParseString(textBox.Text, type);
                    }
                } catch (Exception ex) {
                    // uzytkownik niepoprawnie wpisal dane
                    MsgBox.ShowWarning("Niepoprawna wartość '@1' dla typu '@2': @3", textBox.Text, m_columnType, ex.Message);
                    // After the warning the bad entry becomes DBNull, so the row stays in the list
                    // with an empty value.
                    e.Value = DBNull.Value;
                } finally {
                    // Set in finally so both the success path and the failure path mark the value
                    // as parsed.
                    e.ParsingApplied = true;
                }
            } else if (e.ColumnIndex == COL_INDEX_RELATION) {
                // obsługa przypadku gdy zmieniono pole relacji ze zwykłej na "_to_date"
                // należy zamienić "standardową wartość wejścową (daną)" na wartość numeryczną / datę
                // tak żeby porówanie w skonstruowanym przez nas where łapało
                Object oldValue = DGV[COL_INDEX_VALUE, e.RowIndex].Value;
                // There is nothing to convert for an empty value. The selected relation is still
                // committed, because the combo branch above already set e.Value and
                // ParsingApplied.
                if (oldValue is DBNull) {
                    // jeżeli nullowa to nie ma co robić bo nie ma co konwertować
                    return;
                }

                // ustal do jakiego sa typu na potrzeby konwertowania (najwazniejsza para => DateTime -> Int32 i Int32 -> DateTime)
                Type oldValueType = null;
                Type newValueType = SubFilter.ColumnType;

                // Reads the relation being committed from the editing control, since the cell
                // still holds the previous relation at this point.
                if (Filter.IsRelationDateToInteger(((DataGridViewComboBoxEditingControl)DGV.EditingControl).SelectedItem.ToString())) {
                    newValueType = typeof(System.Int32);
                } else {
                    newValueType = typeof(System.DateTime);
                }

                // ustawienie starego typu
                if (oldValue is Int32) {
                    oldValueType = typeof(System.Int32);
                } else if (oldValue is DateTime) {
                    oldValueType = typeof(System.DateTime);
                }

                // least surprise -> na każdy typ inny (niż dokładnie te wymienione) się wystrzelamy,
                // wyjątków kod wyżej nie powinien rzucać (nie powinien nam wyjść input z grida boolean bo na to zabezpieczenie jest wcześniej 
                // i zawsze boolean będzie wpisane jako value, nie jako co op)
                if (oldValueType == typeof(Int32) && newValueType == typeof(DateTime)) {
                    // An Int32 value under a date relation is replaced by the current date and
                    // time; a stored 5 becomes DateTime.Now after switching away from a
                    // date-to-integer relation.
                    DGV[COL_INDEX_VALUE, e.RowIndex].Value = DateTime.Now;
                } else if (oldValueType == typeof(DateTime) && newValueType == typeof(Int32)) {
                    // A DateTime under a date-to-integer relation becomes 0. Values of any other
                    // type are left as they are.
                    DGV[COL_INDEX_VALUE, e.RowIndex].Value = 0;
                }
            }
        }

        protected virtual SubFilterItem GenerateNewSubFilterItem() {
            // New rows use the current default relation, the join entry at OPERATORS_JOIN_OR_INX,
            // a DBNull value and literal-value mode. The method is virtual so derived dialogs can
            // seed rows differently.
            return new SubFilterItem(m_columnName, m_defaultOperator, Filter.OPERATORS_JOIN[Filter.OPERATORS_JOIN_OR_INX], DBNull.Value, ValueModeItem.Value);
        }

        /// <summary>
        /// Picks the relation list by column type and makes its first entry the default for new
        /// rows. Types that are neither numeric, date nor string get RELATION_OTHERS and a trace
        /// warning.
        /// </summary>
        protected virtual void PrepareRelationColumnDataSource(DataGridViewComboBoxColumn relCol) {
            // rozwarstwiamy moduł na specjalizacje z różnymi operatorami
            if (TypeUtils.IsNumeric(m_columnType)) {                
                relCol.DataSource = Filter.RELATION_NUMERIC; // operatory numeryczne
                m_defaultOperator = Filter.RELATION_NUMERIC[0];
            } else if (TypeUtils.IsDate(m_columnType)) {
                relCol.DataSource = Filter.RELATION_DATE; // operatory dla dat -> sa tam tez specjalne do obsługi roku/miesiąca
                m_defaultOperator = Filter.RELATION_DATE[0];
            } else if (TypeUtils.IsString(m_columnType)) {
                relCol.DataSource = Filter.RELATION_STRING; // % i _
                m_defaultOperator = Filter.RELATION_STRING[0];
            } else {
                Trace.TraceWarning("Nieobsługiwany typ [" + m_columnType + "]. Przyjmuję domyśle operatory <> =");
                relCol.DataSource = Filter.RELATION_OTHERS;
                m_defaultOperator = Filter.RELATION_OTHERS[0];
            }
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            // buttonOK has no DialogResult of its own, so the dialog stays open when verification
            // fails.
            if (VerifyFilter()) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool VerifyFilter() {
            // Stops at the first item that compares with another column through a date-to-integer
            // relation, warns with its relation and column, and returns false. An empty list
            // passes.
            foreach (SubFilterItem item in SubFilter.SubFilterItems) {
                if (item.ValueMode.ValueModeType == ValueModeTypes.Column &&
                    Filter.IsRelationDateToInteger(item.Relation)) {
                        MsgBox.ShowWarning("Błędna definicja filtra. Nie można łączyć relacji '@1' z kolumną '@2'", item.Relation, item.ValueMode.ColumnName);
                        return false;
                }
            }

            return true;
        }
        #endregion

    }
}
