using System;
using System.Collections.Generic;
using System.Linq;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Controls.GridToolbar.Generators;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.Filters;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using magazyn.MIRALIO.UI.Forms;
using magazyn.MIRALIO;
using System.IO;
using System.Drawing.Printing;
using magazyn.Forms.Base;
using magazyn.GridToolbar.Generators;
using magazyn.GridToolbar.UI;
using magazyn.Controls.GridToolbar;
using System.Data.SqlClient;
using magazyn.MIRALIO.Model.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DAO;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.GridToolbar
{
    public class GridToolbarCtrl : ToolStrip
    {
        #region Private members

        /// <summary>
        /// Period captions are public static and each constructor outside design mode reassigns
        /// several of them with the result of T.R, so every instance shares whatever the latest
        /// constructor wrote. DateFilterComboBox_SelectedIndexChanged and
        /// GetDateFilterSelectedIndex compare the selected combo text against these fields, so the
        /// combo items and the comparisons must come from the same values.
        /// </summary>
        public static String PERIOD_ALL = "Wszystkie";
        public static String PERIOD_THIS_YEAR = "Z tego roku";
        public static String PERIOD_THIS_MONTH = "Z tego miesiąca";
        public static String PERIOD_THIS_WEEK = "Z tego tygodnia";
        public static String PERIOD_LAST_SEVEN_DAYS = "Ostatnie 7 dni";
        public static String PERIOD_TODAY = "Z dziś";
        public static String PERIOD_OTHER = "Inny...";
        public static String PERIOD_LAST_MONTH = "Z poprzedniego miesiąca";

        /// <summary>
        /// Default period list used by AddDateFilter, built at the end of the constructor. It stays
        /// null when the constructor returns early in design mode. PERIOD_LAST_MONTH is not in it,
        /// so a combo offers that period only when a caller passes it to AddDateFilterPeriods.
        /// </summary>
        String[] TIME_PERIODS;
        /// <summary>
        /// The first two entries of every grouped-value combo. Choosing the first removes the
        /// column's sub-filter, and choosing the second opens the grid's filter dialog for that
        /// column; Filter_FilterChangedEventHandler also selects one of them to mirror an outside
        /// filter change.
        /// </summary>
        String GROUPED_ALL = "<Wszystkie>";
        String GROUPED_OTHER = "<Inne>";


        /// <summary>
        /// Width of the hint text box item, applied only when BindLormenexItem creates it;
        /// ShowHintTextBox overwrites the default of 100.
        /// </summary>
        int m_hintTextBoxWidth = 100;

        /// <summary>
        /// Set by ShowHintTextBox and cleared by HideHintTextBox; the bound and loaded handlers
        /// call BindLormenexItem only while it is true.
        /// </summary>
        bool m_showHintTextBox = false;
        /// <summary>
        /// Column expression for the hint text box, stored after ShowHintTextBox trims brackets
        /// from its ends, and handed to the hint control as NameColumn on each bind.
        /// </summary>
        string m_nameColumn;
        /// <summary>
        /// When true, a left double-click on a grid cell fires the edit button (see
        /// DynamicGrid_CellMouseDoubleClick).
        /// </summary>
        bool m_editOnDblClick = true;
        #endregion

        #region Controls
        /// <summary>
        /// Created lazily by the first BindLormenexItem call and inserted at index 0, so it sits
        /// left of every other item; later binds reuse it and only clear its text.
        /// </summary>
        GridToolStripLORMENEXItem m_lormenexItem;


        GridToolStripButton m_btnAddRow;
        GridToolStripButton m_btnDeleteRow;
        GridToolStripButton m_btnEditRow;
        GridToolStripButton m_btnOpen;
        GridToolStripButton m_btnHistory;
        GridToolStripButton m_btnPrint;
        GridToolStripButton m_btnExportToExcel;
        #endregion

        #region Protected Members
        /// <summary>
        /// Rodzic kontrolki
        /// </summary>
        Form m_parentForm;
        /// <summary>
        /// Filled once by GridToolbarCtrl_VisibleChanged when the toolbar first finds an enclosing
        /// Form; the setter calls ParentFormChanged only for a non-null value.
        /// </summary>
        protected Form ParentForm
        {
            get
            {
                return m_parentForm;
            }
            set
            {
                m_parentForm = value;

                if (value != null)
                {
                    ParentFormChanged();
                }
            }
        }

        DynamicGridCtrl m_dynamicGrid;


        /// <summary>
        /// Maps a date-filter label to its (combo, label item) pair: Key is the combo and Value the
        /// label item. The label text is also the combo's Name, which is how the
        /// SelectedIndexChanged handler finds its way back to this entry.
        /// </summary>
        Dictionary<String, KeyValuePair<ToolStripComboBox, ToolStripLabel>> m_dictDateButtons = new Dictionary<String, KeyValuePair<ToolStripComboBox, ToolStripLabel>>();
        /// <summary>
        /// Label to grid column for date filters. Several labels may point to one column; the
        /// Remove and Get methods act on the first label found for a column.
        /// </summary>
        Dictionary<String, String> m_dictDateLabelToColumn = new Dictionary<String, String>();

        /// <summary>
        /// Same layout as m_dictDateButtons, for grouped-value filters: Key is the
        /// ToolStripComboBox, Value the ToolStripLabel.
        /// </summary>
        Dictionary<string, KeyValuePair<ToolStripComboBox, ToolStripLabel>> m_dictGroupButtons = new Dictionary<String, KeyValuePair<ToolStripComboBox, ToolStripLabel>>();
        Dictionary<String, String> m_dictGroupLabelToColumn = new Dictionary<String, String>();
        /// <summary>
        /// Default value per grouped label. AddGroupedValuesFilter applies it to the grid filter at
        /// once, and FillGroupedFilterComboBox preselects it when no earlier selection is kept; a
        /// null entry means no default.
        /// </summary>
        Dictionary<String, Object> m_dictGroupLabelToDefaultValue = new Dictionary<String, Object>();

        #endregion
        #region Getters/Setters

        public DynamicGridCtrl DynamicGrid
        {
            get
            {
                return m_dynamicGrid;
            }
            set
            {
                // Detaching from the old grid before m_dynamicGrid is replaced is what lets
                // DetachFilterHandler reach the old grid's Filter; after the assignment only the
                // new grid is reachable. Assigning the same grid again detaches and reattaches, so
                // handlers are not subscribed twice.
                DetachFilterHandler();

                if (m_dynamicGrid != null)
                {
                    m_dynamicGrid.LoadedEventHandler -= DynamicGrid_LoadedEventHandler;
                    m_dynamicGrid.BindedEventHandler -= DynamicGrid_BindedEventHandler;

                    m_dynamicGrid.CellMouseDoubleClick -= DynamicGrid_CellMouseDoubleClick;
                    m_dynamicGrid.DataBeingReloadedEventHandler -= new EventHandler(DynamicGrid_DataBeingReloadedEventHandler);
                    m_dynamicGrid.DataLoaded -= new EventHandler(DynamicGrid_DataLoaded);
                    m_dynamicGrid.DataGridSelectionChanged -= new EventHandler(DynamicGrid_DataGridSelectionChanged);
                    m_dynamicGrid.CellMouseUp -= new EventHandler<DataGridViewCellMouseEventArgs>(DynamicGrid_CellMouseUp);
                    // Removing with a freshly built delegate works because delegate equality
                    // compares target and method, so this matches the instance added at the
                    // matching line below.
                    m_dynamicGrid.DataGridView.KeyDown -= new KeyEventHandler(DataGridView_KeyDown);                    
                }

                m_dynamicGrid = value;
                // All seven row buttons get the same grid, including null, which Dispose relies on
                // to release them.
                m_btnAddRow.DynamicGrid = value;
                m_btnDeleteRow.DynamicGrid = value;
                m_btnEditRow.DynamicGrid = value;
                m_btnExportToExcel.DynamicGrid = value;
                m_btnHistory.DynamicGrid = value;
                m_btnOpen.DynamicGrid = value;
                m_btnPrint.DynamicGrid = value;

                // Subscribed only after m_dynamicGrid holds the new grid; with null it does
                // nothing.
                AttachFilterHandler();

                if (m_dynamicGrid != null)
                {
                    m_dynamicGrid.BindedEventHandler += DynamicGrid_BindedEventHandler;                    
                    m_dynamicGrid.LoadedEventHandler += DynamicGrid_LoadedEventHandler;

                    m_dynamicGrid.CellMouseDoubleClick += DynamicGrid_CellMouseDoubleClick;
                    m_dynamicGrid.DataBeingReloadedEventHandler += new EventHandler(DynamicGrid_DataBeingReloadedEventHandler);
                    m_dynamicGrid.DataLoaded += new EventHandler(DynamicGrid_DataLoaded);
                    m_dynamicGrid.DataGridSelectionChanged += new EventHandler(DynamicGrid_DataGridSelectionChanged);
                    m_dynamicGrid.CellMouseUp += new EventHandler<DataGridViewCellMouseEventArgs>(DynamicGrid_CellMouseUp);
                    m_dynamicGrid.DataGridView.KeyDown += new KeyEventHandler(DataGridView_KeyDown);                    
                }

                // With a null grid both flags in RefreshButtonsStates stay false, so delete, edit,
                // history, print and export end up disabled.
                RefreshButtonsStates();
            }
        }

        /// <summary>
        /// Określa czy po dwukliknięciu w wiersz otwierana będzie normalna edycja czy edycja bez możliwości edycji
        /// </summary>
        public bool EditOnDblClick
        {
            // Only stored here; DynamicGrid_CellMouseDoubleClick reads it on every double-click.
            get { return m_editOnDblClick; }
            set { m_editOnDblClick = value; }
        }

        /// <summary>
        /// Raised by Ctrl+C / Ctrl+V in DataGridView_KeyDown and attached to the context-menu
        /// clipboard entries, both only while ClipboardSupport is true.
        /// </summary>
        public event EventHandler ClipboardCopy;
        public event EventHandler ClipboardPaste;
        #endregion
        #region Public Members

        #region Buttons Getters/Setters
        public GridToolStripButton BtnAddRow
        {
            get
            {
                return m_btnAddRow;
            }
        }

        public GridToolStripButton BtnDeleteRow
        {
            get
            {
                return m_btnDeleteRow;
            }
        }

        public GridToolStripButton BtnEditRow
        {
            get
            {
                return m_btnEditRow;
            }
        }
        /// <summary>
        /// The Name properties rename the toolbar items only. PrepareButton first sets each Name to
        /// the button text including its mnemonic ampersand, e.g. "&amp;Dodaj".
        /// </summary>
        public String BtnAddRowName
        {
            get
            {
                return m_btnAddRow.Name;
            }
            set
            {
                m_btnAddRow.Name = value;
            }
        }
        public String BtnDeleteRowRowName
        {
            get
            {
                return m_btnDeleteRow.Name;
            }
            set
            {
                m_btnDeleteRow.Name = value;
            }
        }
        public String BtnEditRowName
        {
            get
            {
                return m_btnEditRow.Name;
            }
            set
            {
                m_btnEditRow.Name = value;
            }
        }
        public String BtnOpenName
        {
            get
            {
                return m_btnOpen.Name;
            }
            set
            {
                m_btnOpen.Name = value;
            }
        }
        public String BtnHistoryName
        {
            get
            {
                return m_btnHistory.Name;
            }
            set
            {
                m_btnHistory.Name = value;
            }
        }
        public String BtnPrintName
        {
            get
            {
                return m_btnPrint.Name;
            }
            set
            {
                m_btnPrint.Name = value;
            }
        }
        public String BtnExportToExcelName
        {
            get
            {
                return m_btnExportToExcel.Name;
            }
            set
            {
                m_btnExportToExcel.Name = value;
            }
        }

        #region Style
        bool m_showBtnAddRow = true;
        /// <summary>
        /// The Show* setters store the flag and apply it to the button's Visible property. For the
        /// edit button the flag also decides in BtnEditRow_Click whether BtnEditRowClicked is
        /// raised.
        /// </summary>
        public bool ShowBtnAddRow
        {
            get
            {
                return m_showBtnAddRow;
            }
            set
            {
                m_showBtnAddRow = value;
                m_btnAddRow.Visible = m_showBtnAddRow;
            }
        }

        bool m_showBtnEditRow = true;
        public bool ShowBtnEditRow
        {
            get
            {
                return m_showBtnEditRow;
            }
            set
            {
                m_showBtnEditRow = value;
                m_btnEditRow.Visible = m_showBtnEditRow;
            }
        }
        bool m_showBtnDeleteRow = true;
        public bool ShowBtnDeleteRow
        {
            get
            {
                return m_showBtnDeleteRow;
            }
            set
            {
                m_showBtnDeleteRow = value;
                m_btnDeleteRow.Visible = m_showBtnDeleteRow;
            }
        }

        bool m_showBtnOpen = true;
        public bool ShowBtnOpen
        {
            get
            {
                return m_showBtnOpen;
            }
            set
            {
                m_showBtnOpen = value;
                m_btnOpen.Visible = m_showBtnOpen;
            }
        }

        bool m_showBtnHistory = true;
        public bool ShowBtnHistory
        {
            get
            {
                return m_showBtnHistory;
            }
            set
            {
                m_showBtnHistory = value;
                m_btnHistory.Visible = m_showBtnHistory;
            }
        }

        bool m_showBtnPrint = true;
        public bool ShowBtnPrint
        {
            get
            {
                return m_showBtnPrint;
            }
            set
            {
                m_showBtnPrint = value;

                // Outside the designer the requested value is overridden when the
                // "DrukowanieTabel" setting is not allowed: setting true then stores false, so the
                // getter reports false and the button stays hidden.
                if (!DesignMode && !PermissionsDAO.Instance.IsSettingAllowed("DrukowanieTabel"))
                {
                    m_showBtnPrint = false;
                }

                m_btnPrint.Visible = m_showBtnPrint;
            }
        }

        /// <summary>
        /// Defaults to false, matching the constructor, which adds m_btnDropDownPrint hidden.
        /// </summary>
        private bool m_showBtnDropDownPrint = false;
        public bool ShowBtnDropDownPrint
        {
            get
            {
                return m_showBtnDropDownPrint;
            }
            set
            {
                m_showBtnDropDownPrint = value;

                // Same permission check as ShowBtnPrint, so both print entries depend on
                // "DrukowanieTabel".
                if (!DesignMode && !PermissionsDAO.Instance.IsSettingAllowed("DrukowanieTabel"))
                {
                    m_showBtnDropDownPrint = false;
                }

                m_btnDropDownPrint.Visible = m_showBtnDropDownPrint;
            }
        }

        bool m_showBtnExportToExcel = true;
        public bool ShowBtnExportToExcel
        {
            get
            {
                return m_showBtnExportToExcel;
            }
            set
            {
                m_showBtnExportToExcel = value;

                 // Uses its own setting, "EksportowanieTabelDoExcela"; when it is not allowed the
                 // export button stays hidden whatever value is assigned.
                 if (!DesignMode && !PermissionsDAO.Instance.IsSettingAllowed("EksportowanieTabelDoExcela"))
                 {
                     m_showBtnExportToExcel = false;
                 }

                m_btnExportToExcel.Visible = m_showBtnExportToExcel;
            }
        }

        /// <summary>
        /// False by default. It gates both the Ctrl+C / Ctrl+V handling and the clipboard section
        /// of the context menu.
        /// </summary>
        public bool ClipboardSupport { get; set; }


        private bool m_isPermissionsDesignMode = false;
        /// <summary>
        /// While true, RefreshButtonsStates returns at once, so the buttons enabled by the setter
        /// stay enabled whatever the grid's selection. Assigning false only clears the flag; the
        /// layout style stays Flow and the enabled states change on the next refresh.
        /// </summary>
        public bool IsPermissionsDesignMode
        {
            set
            {
                m_isPermissionsDesignMode = value;

                if (value)
                {
                    // Zawsze aktywne
                    m_btnEditRow.Enabled = m_btnDeleteRow.Enabled = m_btnHistory.Enabled = m_btnPrint.Enabled = m_btnExportToExcel.Enabled = true;
                    // Layout w takim układzie aby przycisk Add nie wystawał poza okno uprawnień
                    LayoutStyle = ToolStripLayoutStyle.Flow;
                }
            }
            get
            {
                return m_isPermissionsDesignMode;
            }
        }

        #endregion
        #endregion
        #endregion
        #region Events

        /// <summary>
        /// Zdarzenie wywoływane po kliknięciu w przycisk Historia
        /// </summary>
        public event EventHandler<GridToolbarEventArgs> BtnHistoryClicked;
        /// <summary>
        /// Zdarzenie wywoływane po kliknięciu w przycisk Otwórz
        /// </summary>
        public event EventHandler<GridToolbarEventArgs> BtnOpenClicked;
        /// <summary>
        /// Zdarzenie wywoływane po kliknięciu w przycisk Usuń
        /// </summary>
        public event EventHandler<GridToolbarEventArgs> BtnDeleteRowClicked;


        /// <summary>
        /// Funkcja usuwania wiersza (jak ustawimy to nie jest potrzebe wywoływanie eventu BtnEditRowClicked)
        /// </summary>
        public Func<int, bool> DeleteRowDelegateMethod { get; set; }

        /// <summary>
        /// Zdarzenie wywoływane po kliknięciu w przycisk Edytuj
        /// </summary>
        public event EventHandler<GridToolbarEventArgs> BtnEditRowClicked;
        /// <summary>
        /// Zdarzenie wywoływane po kliknięciu w przycisk Dodaj
        /// </summary>
        public event EventHandler<GridToolbarEventArgs> BtnAddRowClicked;
        #endregion
        #region Constructors
        /// <summary>
        /// Toolbar order comes from the Items.Add calls: Add, Edit, Delete, Open, History, Print,
        /// Export, then the hidden print drop-down; it differs from the field order. The
        /// VisibleChanged subscription is how the toolbar later finds its form.
        /// </summary>
        public GridToolbarCtrl()
        {

            VisibleChanged += new EventHandler(GridToolbarCtrl_VisibleChanged);


            m_btnAddRow = PrepareButton("&Dodaj", magazyn.Properties.Resources.Add, BtnAddRow_Click);
            m_btnDeleteRow = PrepareButton("&Usuń", magazyn.Properties.Resources.Delete, BtnDeleteRow_Click);
            m_btnEditRow = PrepareButton("&Edytuj", magazyn.Properties.Resources.Edit, BtnEditRow_Click);
            m_btnOpen = PrepareButton("&Otwórz", magazyn.Properties.Resources.door_in, BtnOpen_Click);
            m_btnHistory = PrepareButton("&Historia", magazyn.Properties.Resources.History, BtnHistory_Click);
            m_btnPrint = PrepareButton("D&rukuj", magazyn.Properties.Resources.Print, BtnPrint_Click);
            m_btnExportToExcel = PrepareButton("Eksport do E&xcela", magazyn.Properties.Resources.Excel, BtnExportToExcel_Click);

            Items.Add(m_btnAddRow);
            Items.Add(m_btnEditRow);
            Items.Add(m_btnDeleteRow);
            Items.Add(m_btnOpen);
            Items.Add(m_btnHistory);
            Items.Add(m_btnPrint);
            Items.Add(m_btnExportToExcel);
            PrepareDropDownDedicatedPrintoutButtons();

            // Nic więcej nie robimy jeśli pracujemy w designerze
            if (DesignMode)
                return;

            // These values pass through T.R only outside design mode; the static period fields are
            // rewritten on every construction.
            GROUPED_ALL = T.R(GROUPED_ALL);
            GROUPED_OTHER = T.R(GROUPED_OTHER);

            PERIOD_ALL = T.R(PERIOD_ALL);
            PERIOD_LAST_SEVEN_DAYS = T.R(PERIOD_LAST_SEVEN_DAYS);
            PERIOD_OTHER = T.R(PERIOD_OTHER);
            PERIOD_THIS_MONTH = T.R(PERIOD_THIS_MONTH);
            PERIOD_THIS_WEEK = T.R(PERIOD_THIS_WEEK);
            PERIOD_THIS_YEAR = T.R(PERIOD_THIS_YEAR);

            // Built after the T.R calls so the default combo items and the comparison fields hold
            // the same strings.
            TIME_PERIODS = new String[] { PERIOD_ALL, PERIOD_THIS_YEAR, PERIOD_THIS_MONTH, PERIOD_THIS_WEEK, PERIOD_LAST_SEVEN_DAYS, PERIOD_TODAY, PERIOD_OTHER };
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Name is set to the raw text, mnemonic ampersand included. The handler goes to the
        /// button's Click event, which carries GridToolbarEventArgs; a null handler leaves the
        /// button without one.
        /// </summary>
        GridToolStripButton PrepareButton(String text, Image image, EventHandler<GridToolbarEventArgs> handler)
        {
            GridToolStripButton button = new GridToolStripButton();
            button.Text = text;
            button.Image = image;
            button.Name = text;
            button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

            if (handler != null)
                button.Click += handler;
            return button;
        }
        #endregion

        #region Filters

        /// <summary>
        /// Finds the first label mapped to the column, removes its label item and combo from the
        /// toolbar and both dictionaries, and returns at once; returning right after the Remove
        /// calls keeps the foreach from continuing over a dictionary that was just changed. The
        /// grid's sub-filter on the column and the default-value entry are left as they are, and an
        /// unknown column changes nothing.
        /// </summary>
        public void RemoveGroupedValuesFilter(String column)
        {
            if (m_dynamicGrid == null)
                throw new Exception("Field DynamicGrid not set!");

            foreach (var pair in m_dictGroupLabelToColumn)
            {
                if (pair.Value == column)
                {
                    Items.Remove(m_dictGroupButtons[pair.Key].Key);
                    Items.Remove(m_dictGroupButtons[pair.Key].Value);
                    m_dictGroupButtons.Remove(pair.Key);
                    m_dictGroupLabelToColumn.Remove(pair.Key);
                    return;
                }
            }
        }

        public ToolStripComboBox AddGroupedValuesFilter(String label, String column)
        {
            // Same as the three-argument overload with no default value.
            return AddGroupedValuesFilter(label, column, null);
        }

        public ToolStripComboBox AddGroupedValuesFilter(String label, String column, Object defaultValue)
        {
            // The duplicate-label check runs before the grid check, so a repeated label throws
            // even when no grid is set.
            if (m_dictGroupLabelToColumn.ContainsKey(label))
                throw new Exception(T.R("Filtr wartości o nazwie") + " '" + label + "' " + T.R("już istnieje"));

            if (m_dynamicGrid == null)
                throw new Exception("Field DynamicGrid not set!");

            // tworzenie etykiety
            ToolStripLabel lblGroupedFilter = CreateToolStripLabel(label);

            ToolStripComboBox combo = new ToolStripComboBox();
            // The combo's Name is the label, which GroupedFilterComboBox_SelectedIndexChanged uses
            // as the dictionary key.
            combo.Name = label;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.SelectedIndexChanged += GroupedFilterComboBox_SelectedIndexChanged;
            combo.DropDown += Combo_DropDown;

            Items.Add(lblGroupedFilter);
            Items.Add(combo);

            m_dictGroupButtons[label] = new KeyValuePair<ToolStripComboBox, ToolStripLabel>(combo, lblGroupedFilter);

            m_dictGroupLabelToColumn[label] = column;
            m_dictGroupLabelToDefaultValue[label] = defaultValue;
            // A default value filters the grid right away, before the combo holds any items; the
            // combo shows it once FillGroupedFilterComboBox runs.
            if (defaultValue != null)
            {
                m_dynamicGrid.Filter.FilterValueColumn(column, defaultValue);
            }

            // If the grid is not bound yet, DynamicGrid_BindedEventHandler fills the combo later.
            if (m_dynamicGrid.IsBinded)
            {
                FillGroupedFilterComboBox(label, false);
            }

            return combo;
        }

        /// <summary>
        /// Widens the opening list to fit the widest item, measured with TextRenderer in the
        /// toolbar font; a null item counts as an empty string. The width only grows: with a width
        /// of 121 and items measuring 80 and 140, it becomes 140, and a later, narrower list keeps
        /// 140.
        /// </summary>
        void Combo_DropDown(object sender, EventArgs e)
        {
            ToolStripComboBox comboBox = sender as ToolStripComboBox;

            Int32 longestStringWidth = 0;
            Int32 thisStringWidth = 0;
            foreach (Object item in comboBox.Items)
            {
                thisStringWidth = TextRenderer.MeasureText(item?.ToString() ?? "", this.Font).Width;
                if ( thisStringWidth > longestStringWidth)
                {
                    longestStringWidth = thisStringWidth;                    
                }
            }

            if (longestStringWidth > comboBox.DropDownWidth)
            {
                comboBox.DropDownWidth = longestStringWidth;
            }
        }

        public void FillGroupedFilterComboBox(String label, bool saveSelection)
        {
            // A missing, disposed or unbound grid makes this a silent no-op, whereas an unknown
            // label throws.
            if (m_dynamicGrid == null || m_dynamicGrid.IsDisposed || !m_dynamicGrid.IsBinded)
                return;

            if (!m_dictGroupButtons.ContainsKey(label))
                throw new Exception("No GroupButtons for label: " + label);

            if (!m_dictGroupLabelToColumn.ContainsKey(label))
                throw new Exception("No column for label: " + label);

            String column = m_dictGroupLabelToColumn[label];
            // The combo lists exactly the values GetGroupedValues returns for the column, after
            // the two fixed entries.
            object[] values = m_dynamicGrid.GetGroupedValues(column);

            // With no values the combo keeps its current items and selection and only a trace
            // message is written.
            if (values == null || values.Length == 0)
            {
                Trace.TraceError("Brak wartości dla kolumny: " + column);
                return;
            }

            ToolStripComboBox combo = m_dictGroupButtons[label].Key;
            
            // Selection precedence: the current item when saveSelection is true, then the label's
            // default value, then the All entry. For example, with saveSelection true and a
            // previously chosen value still among the new values it is selected again; if it is
            // gone, All is selected.
            Object selectedItem = null;
            if (saveSelection)
            {
                selectedItem = combo.SelectedItem;
            }

            //Jeżeli mamy ustawiony wybrny domyślny - zastępujemy go jeżeli nie mamy ustawionego już nic 
            if (selectedItem == null && m_dictGroupLabelToDefaultValue[label] != null)
            {
                selectedItem = m_dictGroupLabelToDefaultValue[label];
            }
            // The handler is detached during Clear and the new SelectedItem, so refilling never
            // changes the grid filter or opens the filter dialog.
            DeteachComboHandler(combo);
            combo.Items.Clear();
            combo.Items.Add(GROUPED_ALL);
            combo.Items.Add(GROUPED_OTHER);

            combo.Items.AddRange(values);

            // Contains compares with Equals, so a default value must have the same type as the
            // grouped values to be found; a boxed int does not equal a boxed long of the same
            // number.
            if (selectedItem != null && combo.Items.Contains(selectedItem))
            {
                combo.SelectedItem = selectedItem;
            }
            else
            {
                combo.SelectedItem = GROUPED_ALL;
            }

            AttachComboHandler(combo);
        }

        public void ReloadGroupedFilterComboBoxes()
        {
            // Passes saveSelection true so each combo keeps its choice when the value is still
            // present; iterating the keys is fine because filling does not change the dictionary.
            foreach (String label in m_dictGroupButtons.Keys)
            {
                FillGroupedFilterComboBox(label, true);
            }
        }

        private void DeteachComboHandler(ToolStripComboBox combo)
        {
            combo.SelectedIndexChanged -= GroupedFilterComboBox_SelectedIndexChanged;
        }

        private void AttachComboHandler(ToolStripComboBox combo)
        {
            combo.SelectedIndexChanged += GroupedFilterComboBox_SelectedIndexChanged;
        }

        void GroupedFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is filtered before the grid is bound.
            if (m_dynamicGrid == null || !m_dynamicGrid.IsBinded)
            {
                return;
            }
            string label = ((ToolStripComboBox)sender).Name;
            object value = ((ToolStripComboBox)sender).SelectedItem;

            // The label is the combo's Name and always has a column entry, since both dictionaries
            // are filled together in AddGroupedValuesFilter.
            string column = m_dictGroupLabelToColumn[label];

            if (value == null)
                return;

            // DBNull is checked first and is applied as a filter value.
            if (value is System.DBNull)
            {
                // Detaching around every filter change keeps Filter_FilterChangedEventHandler from
                // reacting to this toolbar's own change: a chosen value produces a non-empty
                // sub-filter, and the handler would switch the combo straight to the Other entry.
                DetachFilterHandler();
                m_dynamicGrid.Filter.FilterValueColumn(column, value);
                AttachFilterHandler();
            }
            else if ((value as string) == GROUPED_ALL)
            {
                DetachFilterHandler();
                m_dynamicGrid.Filter.RemoveSubFilter(column);
                AttachFilterHandler();
            }
            else if ((value as string) == GROUPED_OTHER)
            {
                // The filter handler stays attached here, so a FilterChangedEventHandler raised
                // while the dialog changes the filter reaches Filter_FilterChangedEventHandler and
                // resets the combos.
                m_dynamicGrid.ShowAddEditFiltersDialog(column);
            }
            else
            {
                DetachFilterHandler();
                m_dynamicGrid.Filter.FilterValueColumn(column, value);
                AttachFilterHandler();
            }
        }

        /// <summary>
        /// Mirrors RemoveGroupedValuesFilter: removes the first date filter for the column and
        /// returns before the dictionary enumeration could continue; the grid's sub-filter is left
        /// as it is.
        /// </summary>
        public void RemoveDateFilter(String column)
        {
            if (m_dynamicGrid == null)
                throw new Exception("Field DynamicGrid not set!");

            foreach (var pair in m_dictDateLabelToColumn)
            {
                if (pair.Value == column)
                {
                    Items.Remove(m_dictDateButtons[pair.Key].Key);
                    Items.Remove(m_dictDateButtons[pair.Key].Value);
                    m_dictDateButtons.Remove(pair.Key);
                    m_dictDateLabelToColumn.Remove(pair.Key);
                    return;
                }
            }
        }

        /// <summary>
        /// AutoSize is off so the item keeps the computed size: width is the measured text with an
        /// extra "X" in front, which acts as padding, rounded up, and height matches the add
        /// button. CreateGraphics needs the toolbar's handle, so this runs on the UI thread.
        /// </summary>
        private ToolStripLabel CreateToolStripLabel(string label)
        {
            ToolStripLabel lblGroupedFilter = new ToolStripLabel(label);
            lblGroupedFilter.AutoSize = false;
            lblGroupedFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lblGroupedFilter.Height = m_btnAddRow.Height;
            using (Graphics g = this.CreateGraphics())
            {
                SizeF stringSize = g.MeasureString("X" + label, this.Font);
                lblGroupedFilter.Width = (int)Math.Ceiling(stringSize.Width);
            }
            return lblGroupedFilter;
        }
        
        public void AddDateFilter(String label, String column)
        {
            // Uses TIME_PERIODS, the default list built in the constructor.
            AddDateFilterPeriods(label, column, TIME_PERIODS);
        }

        public void AddDateFilterPeriods(String label, String column, params String[] periods)
        {
            // Here the grid check comes before the duplicate-label check, the reverse of
            // AddGroupedValuesFilter.
            if (m_dynamicGrid == null)
                throw new Exception("Field DynamicGrid not set!");

            if (m_dictDateLabelToColumn.ContainsKey(label))
                throw new Exception(T.R("Filtr dat o nazwie") + " '" + label + "' " + T.R("już istnieje"));

            // tworzenie etykiety
            ToolStripLabel lblDateFilter = CreateToolStripLabel(label);
            
            // tworzenie comobboxa

            ToolStripComboBox cboDateFilter = new ToolStripComboBox();
            cboDateFilter.Items.AddRange(periods);
            cboDateFilter.Name = label;
            cboDateFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            // Selection is set before the SelectedIndexChanged subscription, so showing the first
            // period does not filter the grid.
            cboDateFilter.SelectedItem = PERIOD_ALL;            

            // The drop-down width starts at the combo's own value and grows to the widest period,
            // rounded up: a default of 121 with a widest text of 152.3 gives 153.
            int dropDownWidth = cboDateFilter.DropDownWidth;
            using (Graphics graphics = this.CreateGraphics())
            {
                foreach (String period in periods)
                {
                    float periodTextWidth = graphics.MeasureString(period, this.Font).Width;
                    if (dropDownWidth < periodTextWidth)
                    {
                        dropDownWidth = (int)Math.Ceiling(periodTextWidth);
                    }
                }
            }
            cboDateFilter.DropDownWidth = dropDownWidth;

            cboDateFilter.SelectedIndexChanged += this.DateFilterComboBox_SelectedIndexChanged;

            // Clears any existing sub-filter on the column so the grid matches the initial All
            // selection; this happens with the filter handler attached, before the new combo is in
            // the dictionaries.
            m_dynamicGrid.Filter.RemoveSubFilter(column);

            Items.Add(lblDateFilter);
            Items.Add(cboDateFilter);

            m_dictDateButtons[label] = new KeyValuePair<ToolStripComboBox, ToolStripLabel>(cboDateFilter, lblDateFilter);
            m_dictDateLabelToColumn[label] = column;
        }

        public int GetDateFilterSelectedIndex(string column)
        {

            // Returns the combo index for restoring later with SetDateFilterSelectedIndex, or -1
            // when the column has no date filter or Other is selected. With the default list, "Z
            // tego miesiąca" returns 2.
            ToolStripComboBox combo = GetDateFilterComboBox(column);
            //Jeżeli wartość other zostanie wybrana, wtedy ignorujemy (wracamy go inny tak aby "Wszytskie" był na zero).
            if (combo != null)
            {
                if (string.Compare(combo.SelectedItem?.ToString() ?? "", GridToolbarCtrl.PERIOD_OTHER) == 0)
                {
                    return -1;
                }
                else
                {
                    return combo.SelectedIndex;
                }
            }
            else
            {
                return -1;
            }
              
        }

        public void SetDateFilterSelectedIndex(string column, int index)
        {
            // Indexes outside 0..Items.Count-1 are ignored, e.g. the -1 from
            // GetDateFilterSelectedIndex. A valid index fires
            // DateFilterComboBox_SelectedIndexChanged, so the matching date range is applied; an
            // index pointing at Other opens the date dialog.
            ToolStripComboBox combo = GetDateFilterComboBox(column);
            if (combo != null)
            {
                if (combo.Items.Count > index && index >=0)
                {
                    combo.SelectedIndex = index;
                }
            }

        }

        private ToolStripComboBox GetDateFilterComboBox(string column)
        {
            // Linear search by column; only the first matching label's combo (the pair's Key) is
            // returned, and null when none maps to the column.
            foreach (var pair in m_dictDateLabelToColumn)
            {
                if (pair.Value == column)
                {
                    KeyValuePair<ToolStripComboBox, ToolStripLabel> buttons = m_dictDateButtons[pair.Key];
                    return buttons.Key;

                }
            }
            return null;
        }

        void DateFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_dynamicGrid == null)
                return;

            // The label comes from the combo's Name, and the selected period string picks one
            // branch below, each producing a range passed to FilterDateColumn.
            String label = ((ToolStripComboBox)sender).Name;
            string value = (string)((ToolStripComboBox)sender).SelectedItem;

            String column = m_dictDateLabelToColumn[label];

            DateTime dateFrom = DateTime.MinValue;
            DateTime dateTo = DateTime.MinValue;

            DateTime dateNow = DateTime.Now;

            // Starts exactly seven days before now, time of day kept, and ends at 23:59:59 today:
            // at 14:30 on day D the range is D-7 14:30 to D 23:59:59.
            if (value == PERIOD_LAST_SEVEN_DAYS)
            {
                dateFrom = dateNow.Subtract(new TimeSpan(7, 0, 0, 0));
                dateTo = new DateTime(dateNow.Year, dateNow.Month, dateNow.Day, 23, 59, 59);
            }
            else if (value == PERIOD_THIS_MONTH)
            {
                // From the first of this month at midnight to the first of the next month at
                // midnight, the next month's first instant.
                dateFrom = new DateTime(dateNow.Year, dateNow.Month, 1);
                dateTo = dateFrom.AddMonths(1);
            }
            else if (value == PERIOD_LAST_MONTH)
            {
                // Previous month from its first midnight to this month's first midnight, which is
                // the same bound This month starts from.
                dateTo = new DateTime(dateNow.Year, dateNow.Month, 1);
                dateFrom = dateTo.AddMonths(-1);
            }
            else if (value == PERIOD_THIS_WEEK)
            {
                // day counts days back to the week's first day. With a Monday-first culture,
                // Wednesday (DayOfWeek 3) gives 2, and Sunday gives -1, replaced by 6, so the week
                // starts on the previous Monday. With a Sunday-first culture the increment gives
                // Wednesday 3 and Sunday 0. Subtracting hours, minutes and seconds brings the
                // start to about midnight; fractional seconds are kept, and the end is seven days
                // later.
                bool sunday = Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek == DayOfWeek.Sunday;
                int day = (int)dateNow.DayOfWeek - 1;
                if (sunday) day++;
                if (day < 0) day = 6;
                DateTime nowDate = DateTime.Now;

                dateFrom = nowDate.Subtract(new TimeSpan(day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second));
                dateTo = dateFrom.AddDays(7);
            }
            else if (value == PERIOD_THIS_YEAR)
            {
                // Whole calendar year, ending at the last millisecond of 31 December.
                dateFrom = new DateTime(dateNow.Year, 1, 1);
                dateTo = new DateTime(dateNow.Year, 12, 31, 23, 59, 59, 999);
            }
            else if (value == PERIOD_TODAY)
            {
                // Today from midnight to 23:59:59.999.
                dateFrom = new DateTime(dateNow.Year, dateNow.Month, dateNow.Day);
                dateTo = new DateTime(dateNow.Year, dateNow.Month, dateNow.Day, 23, 59, 59, 999);
            }
            else if (value == PERIOD_OTHER)
            {
                // A cancelled dialog returns without touching the filter, and the combo keeps
                // showing Other.
                DateSelectorDlg dlg = new DateSelectorDlg();
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                dateFrom = dlg.StartDate;
                dateTo = dlg.EndDate;
            }
            else
            {
                // wszystkie rekordy
                DetachFilterHandler();
                // The All entry and any unmatched or null selection end here and remove the
                // column's sub-filter.
                m_dynamicGrid.Filter.RemoveSubFilter(column);
                AttachFilterHandler();
                
                return;
            }
            DetachFilterHandler();
            // The filter handler is detached around the change for the same reason as in the
            // grouped combo: otherwise Filter_FilterChangedEventHandler would immediately switch
            // the combo to Other.
            m_dynamicGrid.Filter.FilterDateColumn(column, dateFrom, dateTo);
            AttachFilterHandler();
        }
        #endregion

        
        #region Clipboard manipulation

        void DataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // The two key checks are independent; without ClipboardSupport the keys fall through
            // to the grid's own handling.
            if (!ClipboardSupport)
                return;

            if (e.KeyCode == Keys.C && e.Control)
            {
                ClipboardCopy(this, EventArgs.Empty);
            }
            if (e.KeyCode == Keys.V && e.Control)
            {
                ClipboardPaste(this, EventArgs.Empty);
            }  
        }
        #endregion
        #region Context menu

        void DynamicGrid_DataGridSelectionChanged(object sender, EventArgs e)
        {
            RefreshButtonsStates();
        }


        /// <summary>
        /// Button states are refreshed before the data arrives, so actions based on the old
        /// selection are disabled while reloading.
        /// </summary>
        void DynamicGrid_DataBeingReloadedEventHandler(object sender, EventArgs e)
        {
            //Wyłączamy przyciski bo właśnie laduje dane
            RefreshButtonsStates();

            // odczepiamy od danych
            try
            {
                // The finally block reattaches the filter handler even when
                // FillGroupedFilterComboBox throws for a label without buttons or column.
                DetachFilterHandler();
                // odświerzamy wartości filtrów danej kolumny
                ReloadGroupedFilterComboBoxes();
            }
            finally
            {
                // ustawiamy jeszcze raz based na danych
                AttachFilterHandler();
            }
        }

        void DynamicGrid_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {            				    
	        // Column header clicks are ignored; the top-left corner cell (-1, -1) and row headers
	        // still get the menu.
	        if (e.RowIndex == -1 && e.ColumnIndex != -1) 
                return; //Klik w etykietę

            if (e.Button == MouseButtons.Right)
            {

                if (m_dynamicGrid == null || !m_dynamicGrid.IsBinded)
                {
                    return;
                }

                // Lets the host change the toolbar's items before they are copied into the menu.
                if (PrepareToolStrip != null) 
                {
                    PrepareToolStrip();
                }
                // A new menu is built on every right-click, so its entries always reflect the
                // current enabled and available state of the toolbar items.
                ContextMenuStrip ctxMenu = new ContextMenuStrip();

                //Dodajemy wszystko z głównego menu
                foreach (ToolStripItem item in Items)
                {
                    // Only enabled, available buttons and drop-down buttons are mirrored; combo
                    // boxes, labels and the hint text box item are skipped. Each copy keeps the
                    // source item in Tag; plain buttons forward clicks through
                    // ContextMenuItem_Click, while a drop-down button only opens its copied
                    // sub-items.
                    if ((item is ToolStripButton || item is ToolStripDropDownButton))
                    {
                        if (item.Enabled && item.Available)
                        { 
                            ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text, item.Image);
                            menuItem.Tag = item;
                            if (item is System.Windows.Forms.ToolStripDropDownButton)
                            {
                                AttachDropDownItems(((item as ToolStripDropDownButton).DropDownItems), menuItem);
                            }
                            else
                            {
                                menuItem.Click += ContextMenuItem_Click;
                            }

                            ctxMenu.Items.Add(menuItem);


                        }
                    }



                }


                ToolStripMenuItem blockRowHeightChangeMenuItem = new ToolStripMenuItem(T.R("Blokuj wysokość wierszy"));
                // Checked shows the lock state, the inverse of AllowUserToResizeRows.
                blockRowHeightChangeMenuItem.Checked = !m_dynamicGrid.DataGridView.AllowUserToResizeRows;
                blockRowHeightChangeMenuItem.Click += new EventHandler(blockRowHeightChangeMenuItem_Click);
                ctxMenu.Items.Add(blockRowHeightChangeMenuItem);

                ToolStripMenuItem blockColumnsWidthChangeMenuItem = new ToolStripMenuItem(T.R("Blokuj szerokość kolumn"));
                blockColumnsWidthChangeMenuItem.Checked = !m_dynamicGrid.DataGridView.AllowUserToResizeColumns;
                blockColumnsWidthChangeMenuItem.Click += new EventHandler(blockColumnsWidthChangeMenuItem_Click);
                ctxMenu.Items.Add(blockColumnsWidthChangeMenuItem);

                if (!m_dynamicGrid.BlockRowManipulation) 
                {
                    // Row-manipulation entries appear only when the grid allows them; each stores
                    // the clicked row index in Tag for its click handler.
                    bool isCurrentRowDescription = m_dynamicGrid.IsDescriptionRow(e.RowIndex);
                    
                        // Adding a description row is offered only when the grid allows
                        // description rows and has at least one row.
                        if (m_dynamicGrid.AllowDescriptionRows && m_dynamicGrid.GetRowsCount() > 0)
                        {
                            // Dodawanie wiersza opisowego
                            ToolStripMenuItem moveUpMenuItem = new ToolStripMenuItem(T.R("Dodaj wiersz opisowy"));
                            moveUpMenuItem.Tag = e.RowIndex;
                            moveUpMenuItem.Click += new EventHandler(addDescriptionRow_Click);
                            ctxMenu.Items.Add(moveUpMenuItem);
                        }
                    //Przenoszenie WZ/WW
                    if (isCurrentRowDescription || m_dynamicGrid.AllowUpDownItemsOrdering)
                    {
                        // Moving up and down is offered for a description row even when ordering
                        // is otherwise not allowed.
                        ToolStripMenuItem moveUpMenuItem = new ToolStripMenuItem(T.R("Przesuń w górę"));
                        moveUpMenuItem.Tag = e.RowIndex;
                        moveUpMenuItem.Click += new EventHandler(moveUpItem_Click);

                        ctxMenu.Items.Add(moveUpMenuItem);

                        ToolStripMenuItem moveDownMenuItem = new ToolStripMenuItem(T.R("Przesuń w dół"));
                        moveDownMenuItem.Tag = e.RowIndex;
                        moveDownMenuItem.Click += new EventHandler(moveDownItem_Click);

                        ctxMenu.Items.Add(moveDownMenuItem);
                    }

                }

                

                if (ClipboardSupport)
                {
                    ctxMenu.Items.Add(new ToolStripSeparator());
                    ToolStripMenuItem clipboardMenuCopy = new ToolStripMenuItem(T.R("Kopiuj do schowka (Ctrl+C)"));
                    // Adding the event's delegate takes its invocation list at the time the menu
                    // is built; handlers subscribed later are not called from this menu.
                    clipboardMenuCopy.Click += ClipboardCopy;
                    // Copy is enabled only when the grid has rows, and paste only when
                    // ClipboardManager.Instance is not empty.
                    clipboardMenuCopy.Enabled = m_dynamicGrid.GetRowsCount() > 0;
                    ctxMenu.Items.Add(clipboardMenuCopy);

                    clipboardMenuCopy = new ToolStripMenuItem(T.R("Wklej ze schowka (Ctrl+V)"));
                    clipboardMenuCopy.Click += ClipboardPaste;
                    clipboardMenuCopy.Enabled = !Logika.Clipboard.ClipboardManager.Instance.IsEmpty;
                    ctxMenu.Items.Add(clipboardMenuCopy);
                }

                ctxMenu.Show(m_dynamicGrid.PointToScreen(e.Location));
            }
        }
        #region For context menu
        /// <summary>
        /// Recursively copies a drop-down tree into the context menu: separators become new
        /// separators, other items become menu items with the same text, a cloned image, the
        /// original item in Tag and the same Available value. Nested drop-down buttons and menu
        /// items with children are copied under their copy, and every copied item, parents
        /// included, forwards clicks through ContextMenuItem_Click.
        /// </summary>
        private void AttachDropDownItems(ToolStripItemCollection dropDownItems, ToolStripMenuItem ctxMenuItem)
        {
            foreach (ToolStripItem dropItem in dropDownItems)
            {
                if (dropItem is System.Windows.Forms.ToolStripSeparator)
                {
                    ctxMenuItem.DropDownItems.Add(new ToolStripSeparator());
                }
                else
                {
                    ToolStripMenuItem subCtxMenu = new ToolStripMenuItem();
                    subCtxMenu.Text = dropItem.Text;

                    if (dropItem.Image != null)
                    {
                        // The clone gives the menu item its own Image instance rather than sharing
                        // the toolbar item's.
                        subCtxMenu.Image = (Image)(dropItem.Image.Clone());
                    }

                    subCtxMenu.Tag = dropItem;
                    subCtxMenu.Click += ContextMenuItem_Click;
                    subCtxMenu.Available = dropItem.Available;
                    ctxMenuItem.DropDownItems.Add(subCtxMenu);

                    if (dropItem is System.Windows.Forms.ToolStripDropDownButton)
                    {
                        AttachDropDownItems(((dropItem as System.Windows.Forms.ToolStripDropDownButton).DropDownItems), subCtxMenu);
                    }
                    if (dropItem is System.Windows.Forms.ToolStripMenuItem && (dropItem as System.Windows.Forms.ToolStripMenuItem).DropDownItems.Count > 0)
                    {
                        AttachDropDownItems(((dropItem as System.Windows.Forms.ToolStripMenuItem).DropDownItems), subCtxMenu);
                    }

                }
            }
        }
        /// <summary>
        /// Only menu items built by DynamicGrid_CellMouseUp carry an int row index in Tag; anything
        /// else is ignored. The same guard is used by moveUpItem_Click and addDescriptionRow_Click.
        /// </summary>
        private void moveDownItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem))
                return;

            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            if (!(item.Tag is int))
                return;

            m_dynamicGrid.MoveDownItem((int)item.Tag);


        }
        private void moveUpItem_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem))
                return;

            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            if (!(item.Tag is int))
                return;

            m_dynamicGrid.MoveUpItem((int)item.Tag);
        }

        private void addDescriptionRow_Click(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem))
                return;

            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            if (!(item.Tag is int))
                return;

            // No reload happens when AddDescriptionRow returns false.
            if(m_dynamicGrid.AddDescriptionRow((int)item.Tag)) //Przeladowujemy siatke aby wyswietlic dodany wiersz
            {
                m_dynamicGrid.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
                
        }

        private void blockColumnsWidthChangeMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the grid setting and makes the check mark show the new lock state; the menu
            // is rebuilt on each right-click, so the next menu reads the setting again.
            m_dynamicGrid.DataGridView.AllowUserToResizeColumns = !m_dynamicGrid.DataGridView.AllowUserToResizeColumns;
            if (sender is ToolStripMenuItem)
            {
                ((ToolStripMenuItem)sender).Checked = !m_dynamicGrid.DataGridView.AllowUserToResizeColumns;
            }
        }

        private void blockRowHeightChangeMenuItem_Click(object sender, EventArgs e)
        {
            m_dynamicGrid.DataGridView.AllowUserToResizeRows = !m_dynamicGrid.DataGridView.AllowUserToResizeRows;
            if (sender is ToolStripMenuItem)
            {
                ((ToolStripMenuItem)sender).Checked = !m_dynamicGrid.DataGridView.AllowUserToResizeRows;
            }
        }

        /// <summary>
        /// Replays the click on the source item kept in Tag: a toolbar button or a drop-down menu
        /// item, whose Click handlers then run as if clicked on the toolbar. Tags of any other type
        /// are ignored.
        /// </summary>
        private void ContextMenuItem_Click(object sender, EventArgs e)
        {
            if (sender == null || !(sender is ToolStripMenuItem))
            {
                return;
            }
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            if (menuItem.Tag is ToolStripButton)
            {
                ((ToolStripButton)menuItem.Tag).PerformClick();
            }
            if (menuItem.Tag is ToolStripMenuItem)
            {
                ((ToolStripMenuItem)menuItem.Tag).PerformClick();
            }
        }
        #endregion
        #endregion

        #region DynamicGrid Events

        void DynamicGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The edit is routed through m_btnEditRow.FireClick, so it takes the same path as the
            // Edit button, including the description-row branch in BtnEditRow_Click.
            if (e.Button == MouseButtons.Left && m_editOnDblClick)
            {
                //Zawsze używamy edycji bo to bezpieczniejsze (i normalniejsze .. ) niż wersja bez edycji (i od blokiwania wydruków mamy wydruki )
                    m_btnEditRow.FireClick();
            }
        }

        void DynamicGrid_BindedEventHandler(object sender, DynamicGridBindedEventArgs e)
        {
            //Aktualizujemy statusy przycisków
            RefreshButtonsStates();

            // sprawdzamy, czy każdy filtr dat ma ustawioną poprawną kolumnę
            foreach (String column in m_dictDateLabelToColumn.Values)
            {
                // A date filter added for a column the bound grid does not report as a date column
                // makes binding throw.
                if (!m_dynamicGrid.IsColumnDate(column))
                    throw new Exception("GridToolbar - date filter set for not date column:" + column); 
            }

            // uaktualniamy filtry zgrupowanych wartości
            foreach (String label in m_dictGroupLabelToColumn.Keys)
            {
                // saveSelection false: after each bind the combos show the label's default value
                // when present, otherwise All.
                FillGroupedFilterComboBox(label, false);
            }

            // The hint text box is bound here and again on each Loaded event, only after
            // ShowHintTextBox.
            if (m_showHintTextBox && e != null)
            {
                BindLormenexItem(e);                
            }
        }
        /// <summary>
        /// Event dla eventu Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DynamicGrid_LoadedEventHandler(Object sender, DynamicGridBindedEventArgs e)
        {
            // On Loaded only the hint text box is rebound; button states and filter combos are
            // left alone.
            if (m_showHintTextBox && e != null)
            {
                BindLormenexItem(e);
            }
      
        }

        private void BindLormenexItem(DynamicGridBindedEventArgs e)
        {
            // The handlers check the same conditions before calling, so this guard matters only
            // for other callers.
            if (!m_showHintTextBox || e == null)
                return;

            if (m_lormenexItem == null)
            {
                m_lormenexItem = new GridToolStripLORMENEXItem();
                // Size is set only on creation, so a width passed to a later ShowHintTextBox call
                // does not resize an existing item.
                m_lormenexItem.Size = new System.Drawing.Size(m_hintTextBoxWidth, m_btnAddRow.Height);
                Items.Insert(0, m_lormenexItem);
            }
            else
            {
                m_lormenexItem.HintTextBoxCtrl.ClearText();
            }

            // Grid settings and the query data from the event arguments are copied in full before
            // Reset, so Reset runs with a complete configuration.
            m_lormenexItem.HintTextBoxCtrl.DynamicGrid = this.DynamicGrid;

            m_lormenexItem.HintTextBoxCtrl.AutoLinkItemAndAccountColumns = this.DynamicGrid.AutoLinkItemAndAccountColumns;
            m_lormenexItem.HintTextBoxCtrl.FiltersTable = this.DynamicGrid.FiltersTable;
            m_lormenexItem.HintTextBoxCtrl.GridSettingsTable = this.DynamicGrid.GridSettingsTable;
            
            m_lormenexItem.HintTextBoxCtrl.SqlConnectionString = e.ConnectionString;
            m_lormenexItem.HintTextBoxCtrl.SqlQuery = e.Query;
            m_lormenexItem.HintTextBoxCtrl.SqlParameters = e.SqlParameters;

            m_lormenexItem.HintTextBoxCtrl.IdColumn = e.IdColumn;
            m_lormenexItem.HintTextBoxCtrl.NameColumn = m_nameColumn;
            // The control's Name is derived from the toolbar's Name plus a fixed suffix.
            m_lormenexItem.HintTextBoxCtrl.Name = this.Name + "_ToolStripHintTextBoxItem";
            m_lormenexItem.HintTextBoxCtrl.Reset();
        }

        void DynamicGrid_DataLoaded(object sender, EventArgs e)
        {
            RefreshButtonsStates();
        }

        /// <summary>
        /// Runs for filter changes made outside this toolbar. Every date and grouped combo is set
        /// to its All entry when its column has no sub-filter or one with empty SQL text, otherwise
        /// to Other, even when the filter equals a single listed value. Each combo's handler is
        /// detached while selecting, because Other would otherwise open the date dialog or the
        /// filter dialog and All would rewrite the filter.
        /// </summary>
        void Filter_FilterChangedEventHandler(object sender, EventArgs e)
        {
            // Zaznaczamy w comboboxach, że filtry są równe ALL gdy filtra nie ma
            foreach (String label in m_dictDateLabelToColumn.Keys)
            {
                String column = m_dictDateLabelToColumn[label];
                SubFilter filter = m_dynamicGrid.Filter.GetSubFilter(column);

                ToolStripComboBox cboDateFilter = m_dictDateButtons[label].Key;
                cboDateFilter.SelectedIndexChanged -= this.DateFilterComboBox_SelectedIndexChanged;
                if (filter == null || String.IsNullOrEmpty(filter.ToSimpleSqlString()))
                    cboDateFilter.SelectedItem = PERIOD_ALL;
                else
                    cboDateFilter.SelectedItem = PERIOD_OTHER;
                cboDateFilter.SelectedIndexChanged += this.DateFilterComboBox_SelectedIndexChanged;
            }
            // Zaznaczamy w comboboxach, że filtry są równe ALL gdy filtra nie ma

            foreach (String label in m_dictGroupLabelToColumn.Keys)
            {
                String column = m_dictGroupLabelToColumn[label];
                SubFilter filter = m_dynamicGrid.Filter.GetSubFilter(column);

                ToolStripComboBox cmbGroupedFilter = m_dictGroupButtons[label].Key;
                cmbGroupedFilter.SelectedIndexChanged -= this.GroupedFilterComboBox_SelectedIndexChanged;
                if (filter == null || String.IsNullOrEmpty(filter.ToSimpleSqlString()))
                    cmbGroupedFilter.SelectedItem = GROUPED_ALL;
                else
                    cmbGroupedFilter.SelectedItem = GROUPED_OTHER;
                cmbGroupedFilter.SelectedIndexChanged += this.GroupedFilterComboBox_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Disposes the toolbar with its form unless it is already disposed.
        /// </summary>
        void GridToolbarCtrl_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!IsDisposed)
                Dispose();
        }

        void GridToolbarCtrl_VisibleChanged(object sender, EventArgs e)
        {
            // Walks up the Parent chain to the first Form. Once ParentForm is set this does
            // nothing, so FormClosed is subscribed at most once; if the toolbar is not yet inside
            // a form, the next visibility change tries again.
            if (ParentForm == null)
            {
                Control parent = Parent;
                while (!(parent is Form) && parent != null)
                    parent = parent.Parent;

                if (parent != null && parent is Form)
                {
                    ParentForm = (Form)parent;
                    ParentForm.FormClosed += new FormClosedEventHandler(GridToolbarCtrl_FormClosed);
                }
            }
        }
        #endregion
        #region Toolbar Events

        private void BtnAddRow_Click(object sender, GridToolbarEventArgs e)
        {
            // Add, History and Open only relay the button's arguments to the host, with the
            // toolbar as sender.
            if (BtnAddRowClicked != null)
                BtnAddRowClicked(this, e);
        }

        private void BtnDeleteRow_Click(object sender, GridToolbarEventArgs e)
        {
            // Usuwanie z listy
            if (DynamicGrid.DataGridSettings.Groupping)
            {
                // While grouping is on, neither BtnDeleteRowClicked nor the delete delegate runs.
                MsgBox.ShowWarning("Przed usunięciem wiersza należy wyłączyć grupowanie wyników.");
                return;
            }
                
            // The event is raised first and the delegate runs after it, so a host setting both
            // gets both.
            if (BtnDeleteRowClicked != null)
                BtnDeleteRowClicked(this, e);


            //Jak jest delegat to tutaj
            if (DeleteRowDelegateMethod != null)
            {
                try
                {
                    // Asks for confirmation only when at least one row is selected. Each ID is
                    // deleted separately: a false return shows a warning for that row and the loop
                    // continues. An LMLogicException is shown as a warning, any other exception as
                    // an error, and both end the loop.
                    List<int> idList = this.DynamicGrid.GetSelectedRowsIDsInt();
                    
                    if (idList.Count > 0 && MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") ==DialogResult.Yes ){
                        foreach(int id in idList){
                            if(!DeleteRowDelegateMethod(id)){
                                MsgBox.ShowWarning("Nie udało się usunąć wiersza: @1", db.LastError);
                            }
                        }
                     };
                }catch(LMLogicException ex)
                {
                    MsgBox.ShowWarning(ex.Message);
                }
                catch (Exception ex) 
                {
                   MsgBox.ShowError(ex, "Błąd podczas usuwania wierszy: @1", ex.Message);
                }
                // Reloads after every outcome, also when the user answers No or nothing is
                // selected, keeping the current page and dropping the selection.
                DynamicGrid.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        private void BtnEditRow_Click(object sender, GridToolbarEventArgs e)
        {
            //Jak edytujemy wiersz opisowy 

            if(!e.IsBigInt && m_dynamicGrid.IsDescriptionRowByID(e.SelectedRowID) && m_dynamicGrid.DataGridView.SelectedRows.Count>0){
                // Taken only for an ID that is not a big integer, belongs to a description row and
                // with at least one selected row; the first selected row's index is edited in the
                // grid and no event is raised.
                int idx = m_dynamicGrid.DataGridView.SelectedRows[0].Index;
                m_dynamicGrid.EditDescriptionRow(idx);
                //Nie uruchamiamy zdarzenia edycji wiersza bo obsługuje ją podklasa DynamicGridCtrl 
                return;
            }

            // Edycja istniejącego elementu
            if (BtnEditRowClicked != null && m_showBtnEditRow)
                BtnEditRowClicked(this, e);
        }

        private void BtnHistory_Click(object sender, GridToolbarEventArgs e)
        {
            if (BtnHistoryClicked != null)
                BtnHistoryClicked(this, e);
        }

        private void BtnOpen_Click(object sender, GridToolbarEventArgs e)
        {
            if (BtnOpenClicked != null)
                BtnOpenClicked(this, e);
        }

        private void BtnPrint_Click(object sender, GridToolbarEventArgs e)
        {
            // The print button and the standard printout menu entry share PerformStandardPrint.
            PerformStandardPrint();
        }

        /// <summary>
        /// Eksportuje po kliknięciu w przycisk XLS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnExportToExcel_Click(object sender, GridToolbarEventArgs e)
        {
            // Export requires a bound grid; otherwise the click does nothing.
            if (m_dynamicGrid == null || !m_dynamicGrid.IsBinded)
            {
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            // FilterIndex is 1-based and is cast directly to XLSGeneratorTypes, so the order of
            // the three entries (XLS, CSV, XLS through OLEDB JET) must match the enum values 1, 2
            // and 3.
            dlg.Filter = "Excel File (*.XLS)|*.XLS|CSV File (*.CSV)|*.CSV|Excel File (*.XLS) - OLEDB.JET|*.XLS";
            dlg.FilterIndex = 1;

            // The grid is kept in a local so the same grid gets its NoLock value back in the
            // finally block.
            DynamicGridCtrl dynamicGrid = m_dynamicGrid;

            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                XLSGeneratorTypes type = (XLSGeneratorTypes)dlg.FilterIndex;

                bool backupNoLock = dynamicGrid.NoLock;

                try
                {
                    // An existing file is deleted before the generator writes the new one.
                    if (File.Exists(dlg.FileName))
                        File.Delete(dlg.FileName);

                    // NoLock is on only during generation; the finally block restores the earlier
                    // value after success or failure.
                    dynamicGrid.NoLock = true;

                    XLSGenerator generator = new XLSGenerator(dynamicGrid, dlg.FileName);
                    DateTime time = DateTime.Now;
                    generator.Generate(type);
                    Trace.TraceInformation("Czas Generowania XLS: " + (DateTime.Now.Subtract(time)).ToString());
                    // The finished file is opened with its associated program only when
                    // Ustawienia.OpenExportedXlsFile is set.
                    if (Ustawienia.OpenExportedXlsFile)
                    {
                        Process.Start(dlg.FileName);
                    }
                }
                catch (Exception  ex)
                {
                    Trace.TraceError("Wyjątek podczas eksportowania do Excela: " + ex?.ToString() ?? "");
                    MsgBox.ShowError(ex, "Wystąpił błąd podczas eksportowania danych do Excela: @1", ex.Message, ex);
                }
                finally
                {
                    dynamicGrid.NoLock = backupNoLock;
                }
            }
        }
        #endregion
        #region PUBLIC Methods

        /// <summary>
        /// This methods shows LORMENEX and bind it to the stuff from declared columns in nameColumn param. This param
        /// could look like that "(first1]](last2]".
        /// </summary>
        public void ShowHintTextBox(string nameColumn, int width)
        {
            // Null and empty both raise ArgumentNullException.
            if (String.IsNullOrEmpty(nameColumn))
                throw new ArgumentNullException("nameColumn");

            // Trim removes brackets only at the ends: "[Nazwa]" becomes "Nazwa", and
            // "(first1]](last2]" becomes "(first1]](last2". The settings take effect on the next
            // bind or load event.
            nameColumn = nameColumn.Trim(new char[] { '[', ']' });

            m_showHintTextBox = true;
            m_nameColumn = nameColumn;
            m_hintTextBoxWidth = width;
        }

        public void HideHintTextBox()
        {
            // Only stops future binding; a hint text box item that was already created stays on
            // the toolbar.
            m_showHintTextBox = false;
        }

        void AttachFilterHandler()
        {
            // Each attach is preceded by a detach in this file, which keeps the handler subscribed
            // at most once.
            if(m_dynamicGrid!=null)
                m_dynamicGrid.Filter.FilterChangedEventHandler += new EventHandler(Filter_FilterChangedEventHandler);
        }

        void DetachFilterHandler()
        {
            if(m_dynamicGrid!=null)
                m_dynamicGrid.Filter.FilterChangedEventHandler -= new EventHandler(Filter_FilterChangedEventHandler);
        }
        #endregion

        #region methods

        private void RefreshButtonsStates()
        {
            // In permissions design mode the buttons keep the enabled state set by
            // IsPermissionsDesignMode.
            if (IsPermissionsDesignMode)
            {
                return;
            }

            bool isDataGridSelected = false;
            // Delete, edit and history need a selection on a bound grid; print and export need at
            // least one row. Add and Open are never changed here. Example: a bound grid with 10
            // rows and no selection disables delete, edit and history and enables print and
            // export.
            if (m_dynamicGrid != null && m_dynamicGrid.IsBinded && m_dynamicGrid.GetSelectedRowsIDs().Count > 0)
            {
                isDataGridSelected = true;
            }

            bool isDataGridNotEmpty = false;
            if (m_dynamicGrid != null && m_dynamicGrid.GetRowsCount() > 0)
            {
                isDataGridNotEmpty = true;
            }

            m_btnDeleteRow.Enabled = isDataGridSelected;
            m_btnEditRow.Enabled = isDataGridSelected;
            m_btnExportToExcel.Enabled = isDataGridNotEmpty;
            m_btnHistory.Enabled = isDataGridSelected;
            m_btnPrint.Enabled = isDataGridNotEmpty;
        }

        void ParentFormChanged()
        {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // From the finalizer (disposing false) the items and their fonts may already be
            // finalized; laying them out again there fails (under Mono it ends the program).
            if (!disposing)
            {
                base.Dispose(disposing);
                return;
            }

            // Reloading is blocked on the grid before DynamicGrid = null unhooks every handler and
            // clears the grid from the buttons; the grid keeps BlockDataReloading set afterwards.
            if (DynamicGrid != null)
            {
                DynamicGrid.BlockDataReloading = true;
                DynamicGrid = null;
            }

            //DynamicGrid = null wywoluje detach, ktory cos grzebie jeszcze w button.DynamicGrid, stad tworzymy wlasna liste
            List<ToolStripItem> toRemove = new List<ToolStripItem>();
            // The items are copied into a list first because disposing a ToolStripItem can remove
            // it from its owner's Items collection, which would break an enumeration of that
            // collection.
            foreach (ToolStripItem item in Items)
            {
                toRemove.Add(item);
            }

            for (int i = 0; i < toRemove.Count; i++)
            {
                if (toRemove[i] != null && !toRemove[i].IsDisposed)
                {
                    toRemove[i].Dispose();
                }
            }
            
            base.Dispose(disposing);
        }


        public void PerformStandardPrint()
        {
            // Requires a bound grid; otherwise nothing is printed.
            if (m_dynamicGrid == null || !m_dynamicGrid.IsBinded)
                return;
            try
            {
                DynamicGridPrinter printer = new DynamicGridPrinter();

                // The printer raises PrintToPDFEvent when a PDF is requested, handled by
                // printer_PrintToPDFEvent.
                printer.PrintToPDFEvent += printer_PrintToPDFEvent;

                // Title and subtitle come from the nearest enclosing Form; without one the printer
                // keeps its own defaults.
                Control parentControl = Parent;
                while (!(parentControl is Form) && parentControl != null)
                    parentControl = parentControl.Parent;

                if (parentControl != null)
                {
                    // SelvaRioForm supplies its own titles. For other forms, the title comes from the
                    // form text and the subtitle from its Tag, except on SelvaRioDocForm.
                    if (parentControl is SelvaRioForm)
                    {
                        printer.Title = ((SelvaRioForm)parentControl).GetPrintoutTitle();
                        printer.Subtitle = ((SelvaRioForm)parentControl).GetPrintoutSubitle();
                    }
                    else
                    {
                        printer.Title = parentControl.Text;
                        if (parentControl.Tag != null && !(parentControl is SelvaRioDocForm))
                            printer.Subtitle = parentControl.Tag.ToString();
                    }
                }

                // Any exception from building the preview is shown to the user rather than
                // propagated.
                printer.PrintPreviewDynamicGrid(m_dynamicGrid);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd podczas generowania podglądu wydruku: @1", ex.Message);
            }
        }

        void printer_PrintToPDFEvent(object sender, EventArgs e)
        {
            try
            {
                // The sender is the DynamicGridPrinter that raised the event; its title, margins
                // and page size are copied so the PDF matches the preview.
                DynamicGridPrinter printer = (DynamicGridPrinter)sender;
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "PDF File|*.pdf";

                // A cancelled save dialog returns before the wait cursor is set; the finally block
                // resets the cursor on every path.
                if (saveDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Cursor = Cursors.WaitCursor;
                DgcPdfPrinter pdfPrinter = new DgcPdfPrinter(m_dynamicGrid, printer.PrintMargins);
                pdfPrinter.Title = printer.Title;
                pdfPrinter.Subtitle = printer.Subtitle;
                pdfPrinter.PageWidth = printer.PageWidth;
                pdfPrinter.PageHeight = printer.PageHeight;
                pdfPrinter.HardMargins = printer.HardMargins;
                pdfPrinter.ExportToPDF(saveDialog.FileName);                

                // The saved PDF is opened with its associated program right after export.
                Process.Start(saveDialog.FileName);
            }
            catch (Exception  ex)
            {
                Cursor = Cursors.Default;
                MsgBox.ShowError(ex, "Wystąpił błąd podczas generowania PDF: @1", ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #region "access for buttons"
        internal void PerformAddClick()
        {
            // Simulated clicks on the add, edit and open buttons, running the same handlers as the
            // toolbar.
            this.m_btnAddRow.PerformClick();
        }

        internal void PerformEditClick()
        {
            this.m_btnEditRow.PerformClick();
        }

        internal void PerformOpenClick()
        {
            this.m_btnOpen.PerformClick();
        }
 

        #endregion

        #region miralio
        /// <summary>
        /// Print drop-down state: the standard entry, a submenu of dedicated printouts and a
        /// submenu for designing templates, filled from m_templateType by
        /// ReloadDropDownDedicatedPrintoutButtons.
        /// </summary>
        private ToolStripMenuItem m_mnuStandardPrintout;
        private ToolStripMenuItem m_mnuDedicatedPrintout;
        private ToolStripMenuItem m_mnuMIRALIO;
        private ToolStripDropDownButton m_btnDropDownPrint;
        private TemplateType m_templateType;
        private string m_templateSqlQuery;

        /// <summary>
        /// The delegate is called by DynamicGrid_CellMouseUp before the context menu copies the
        /// toolbar items.
        /// </summary>
        public delegate void PrepareToolStripDelegate();
        /// <summary>
        /// Metoda, która jest wywoływana podczas wyświetlania listy kontekstowej. Służy podmienianiu zawartości gridToolbera (np. ponieważ gridToolbar
        /// jest zawsze przygotowany, a pozycje w nim powinny pojawić się dopiero gdy użytkownik pracuje z gridem)
        /// </summary>
        public PrepareToolStripDelegate PrepareToolStrip;

        private void PrepareDropDownDedicatedPrintoutButtons()
        {
            // The dedicated submenu starts empty and the design submenu holds only the
            // new-template entry and a separator until InitDropDownDedicatedPrintoutTemplates
            // loads the templates.
            m_mnuDedicatedPrintout = new ToolStripMenuItem("Drukuj własny projekt");
            m_mnuStandardPrintout = new ToolStripMenuItem("Standardowy wydruk");
            m_mnuStandardPrintout.Click += mnuStandardPrintout_Click;

            m_mnuMIRALIO = new ToolStripMenuItem("Projektuj własny wydruk");
            // Tag -1 means a new template. mnuMIRALIO_Click skips Open for it.
            m_mnuMIRALIO.DropDownItems.Add(new ToolStripMenuItem("Nowy", null, (o, e) => mnuMIRALIO_Click(o, e)) { Tag = -1 });
            m_mnuMIRALIO.DropDownItems.Add(new ToolStripSeparator());

            // The drop-down shares its caption and mnemonic with the plain print button and starts
            // hidden; ShowBtnDropDownPrint makes it visible.
            m_btnDropDownPrint = new ToolStripDropDownButton();
            m_btnDropDownPrint.Image = magazyn.Properties.Resources.Print;
            m_btnDropDownPrint.Text = m_btnDropDownPrint.Name = "D&rukuj";
            m_btnDropDownPrint.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            m_btnDropDownPrint.DropDownItems.AddRange(new ToolStripItem[] { m_mnuStandardPrintout, m_mnuDedicatedPrintout, m_mnuMIRALIO });
            m_btnDropDownPrint.Visible = false;
            this.Items.Add(m_btnDropDownPrint);
        }

        public void InitDropDownDedicatedPrintoutTemplates(TemplateType templateType, String templateSqlQuery)
        {
            // Stores the template type and the main query and rebuilds both submenus; until this
            // is called the dedicated submenu is empty.
            m_templateType = templateType;
            m_templateSqlQuery = templateSqlQuery;
            ReloadDropDownDedicatedPrintoutButtons();
        }

        private void ReloadDropDownDedicatedPrintoutButtons()
        {
            // usuwamy pozycję własnego wydruku w menu guzika Drukuj
            m_mnuDedicatedPrintout.DropDownItems.Clear();

            // Usuwamy wszystkie elementy poniżej separatora
            while (m_mnuMIRALIO.DropDownItems.Count > 2)
            {
                // Everything after the first two design entries, the new-template item and its
                // separator, is removed, so those two stay first across rebuilds.
                m_mnuMIRALIO.DropDownItems.Remove(m_mnuMIRALIO.DropDownItems[m_mnuMIRALIO.DropDownItems.Count - 1]);
            }

            // Dodajemy kolejne opcje do obu drop button
            foreach (int templateId in TemplatesHelper.GetTemplatesForType(m_templateType))
            {
                // Each template ID gets one entry in both submenus, with the ID in Tag: for
                // templates 4 and 9 the design submenu reads "Nowy", separator, the name of 4, the
                // name of 9.
                String name = TemplatesHelper.GetTemaplateName(templateId);

                m_mnuMIRALIO.DropDownItems.Add(new ToolStripMenuItem(name, null, (o, e) => mnuMIRALIO_Click(o, e)) { Tag = templateId });
                m_mnuDedicatedPrintout.DropDownItems.Add(new ToolStripMenuItem(name, null, (o, e) => mnuDedicatedPrintout_Click(o, e)) { Tag = templateId });
            }
        }

        private void mnuDedicatedPrintout_Click(Object sender, EventArgs e)
        {
            // Requires a bound grid and an int template ID in the clicked item's Tag.
            if (m_dynamicGrid == null || !m_dynamicGrid.IsBinded)
                return;

            if (!(sender is ToolStripMenuItem) || !((sender as ToolStripMenuItem).Tag is int))
                return;

            Int32 templateId = (int)(sender as ToolStripMenuItem).Tag;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Prints with the stored query and one subquery built from the grid's current
                // statement; a non-empty returned string is shown as the error message, and the
                // cursor is reset in the finally block.
                String result = new TemplatePrinting().PrintTemplate(templateId, PrepareSqlQuery(templateId), new SubQuery[] { PrepareSubQuery() }, -1);
                if (result != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", result);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void mnuMIRALIO_Click(object sender, EventArgs e)
        {
            if (m_dynamicGrid == null || !m_dynamicGrid.IsBinded)
                return;

            if (!(sender is ToolStripMenuItem) || !((sender as ToolStripMenuItem).Tag is int))
                return;

            // The new-template entry carries -1 in Tag, so for it the designer opens empty.
            int templateId = (int)(sender as ToolStripMenuItem).Tag;

            using (db.GetConnection())
            {
                //Sterowanie kursorem!
                Cursor = Cursors.WaitCursor;
                MIRALIOMainForm form = new MIRALIOMainForm();
                form.Initialize(m_templateType, db.GetConnection(), PrepareSqlQuery(templateId), new SubQuery[] { PrepareSubQuery() });
                if (templateId != -1)
                {
                    form.Open(templateId);
                }
                // The wait cursor covers only creating and initializing the designer form; it is
                // reset before the modal dialog opens.
                Cursor = Cursors.Default;
                form.ShowDialog();
            }
            // The menus are rebuilt after the designer closes so new or renamed templates appear.
            ReloadDropDownDedicatedPrintoutButtons();
        }

        private string PrepareSqlQuery(int templateID)
        {
            // Returns the query stored by InitDropDownDedicatedPrintoutTemplates, whatever
            // template ID is passed.
            return m_templateSqlQuery;
        }

        private SubQuery PrepareSubQuery()
        {
            SqlParameter[] sqlParameters = null;
            // Uses the grid's current statement; an empty statement yields no subquery (null).
            String query = m_dynamicGrid.PreparePureSqlStatement(out sqlParameters);

            if (String.IsNullOrEmpty(query))
                return null;

            List<SqlParameter> l = new List<SqlParameter>();
            // The grid DAO's parameters come first, followed by those returned with the statement,
            // all passed in one array.
            l.AddRange(m_dynamicGrid.DAO.SqlParameters);
            l.AddRange(sqlParameters);

            return new SubQuery(T.R("Elementy"), query, l.ToArray());
        }

        private void mnuStandardPrintout_Click(Object sender, EventArgs e)
        {
            // Same path as the plain print button.
            PerformStandardPrint();
        }
        #endregion
    }
}
