/*
 * A composite input control: a text box, a drop-down button and a small clear label, with a result
 * list shown in a DynamicGridCtrl. Each real change of the text starts a search through
 * HintTextBoxDAO. The results come back through DAO events, are moved onto the UI thread and are
 * bound into the grid. Picking a row copies its name column into the text box and its id column
 * into the stored selection, then raises SelectedItemChanged. The connection string, query and
 * id/name columns must be set (usually by Bind or BindFromFile) before the first search, which
 * lazily builds the DAO and, if none was supplied, a grid on the parent form. The
 * m_textFindingAllowed flag is shared by all writers of the text, so code that sets the text
 * itself can do so without starting a search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using magazyn.HintTextBoxNS.Model.DAO;
using magazyn.HintTextBoxNS.Model;
using magazyn.DalnoZa.DAO;
using System.Data.SqlClient;
using magazyn.Forms.Base;
using magazyn.Logika.Binding;
using magazyn.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.HintTextBoxNS.UI;

namespace magazyn.HintTextBoxNS
{
    /// <summary>
    /// Wraps the inner TextBox and re-exposes its events and text through members declared on this
    /// class. The base UserControl members are hidden, so what a subscriber receives depends on the
    /// reference type it subscribes through.
    /// </summary>
    public class HintTextBox : UserControl, LMBindable
    {
        #region Properties
        /// <summary>
        /// Raised with LORMENEXItemChangedEventArgs carrying the new and old id. The SelectedID
        /// setter raises it only when the requested id differs from the old one; EnterSelectedRow
        /// raises it on every accepted row.
        /// </summary>
        public event EventHandler<EventArgs> SelectedItemChanged;
        /// <summary>
        /// Raised only in ComboBox mode, when an empty-text search under ShowNone runs and the text
        /// was non-empty before the change.
        /// </summary>
        public event EventHandler<EventArgs> TextBoxCleared;
        /// <summary>
        /// Raised by LostFocusEventHandler only after focus has left the text box, this control,
        /// the grid and its direct children, and (in ComboBox mode) the drop-down button.
        /// </summary>
        public event EventHandler<EventArgs> FocusLeave;
        /// <summary>
        /// These events are declared on this class, so they are separate from the inherited ones.
        /// They are fed by handlers on the inner text box and pass the text box itself as sender.
        /// </summary>
        public event EventHandler<EventArgs> Enter;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyDown;
        public event EventHandler TextChanged;

        /// <summary>
        /// Tekst pola kontrolki
        /// </summary>
        public new string Text
        {
            get
            {
                // m_textBox is created in the constructor, so the null branches only matter if
                // this is reached before construction finishes.
                if (m_textBox != null)
                    return m_textBox.Text;
                else
                    return null;
            }
            set
            {
                // Writing through here fires the inner TextChanged handler, so it starts a search
                // unless SuspendTextFinding was called first.
                if (m_textBox != null)
                    m_textBox.Text = value;
            }
        }
        /// <summary>
        /// Tryb pracy kontrolki
        /// </summary>
        public HintTextBoxModes HintTextBoxMode
        {
            get
            {
                return m_hintTextBoxMode;
            }
            set
            {
                m_hintTextBoxMode = value;
                // Layout depends on the mode: Normal hides the drop-down button and ComboBox shows
                // it, so the children are laid out again at once.
                RepositionControls();
            }
        }
        /// <summary>
        /// Ustawia, czy kontrolka może być edytowana
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                m_readOnly = value;
                // Only the inner text box is made read-only. HintTextBox_KeyDown also checks
                // m_readOnly, so arrow, Return and shortcut keys stop working while it is set.
                m_textBox.ReadOnly = value;
                if (m_dropDownButton != null)
                    m_dropDownButton.Enabled = !value;
            }
            get
            {
                return m_readOnly;
            }
        }
        /// <summary>
        /// DynamicGridCtrl, z którego kontrolka obsługuje mechanizm wyboru pozycji.
        /// Jeżeli null podczas wyszukiwania, zostanie automatycznie utworzone.
        /// </summary>
        public DynamicGridCtrl DynamicGrid
        {
            get
            {
                return m_dynamicGrid;
            }
            set
            {
                // The outgoing grid's settings are saved before it is dropped, because only the
                // new grid is referenced afterwards.
                if (m_dynamicGrid != null)
                    m_dynamicGrid.SaveSettings();
                m_dynamicGrid = value;
                // Clearing the flag makes the next Initialize rebuild the DAO and wire its events
                // to the new grid.
                m_isInitialized = false;
            }
        }
        /// <summary>
        /// Ciąg połączenia, z którego korzysta kontrolka HintTextBox.
        /// </summary>
        public String SqlConnectionString
        {
            get
            {
                return m_sqlConnectionString;
            }
            set
            {
                m_sqlConnectionString = value;
            }
        }
        /// <summary>
        /// Zapytanie SQL, na podstawie którego wyszukiwany/wybierany jest materiał.
        /// </summary>
        public String SqlQuery
        {
            get
            {
                return m_sqlQuery;
            }
            set
            {
                m_sqlQuery = value;
            }
        }
        /// <summary>
        /// Lista parametrów do zapytania SQL (np. TOP 50, itp...)
        /// </summary>
        public SqlParameter[] SqlParameters
        {
            get
            {
                return m_sqlParameters;
            }
            set
            {
                m_sqlParameters = value;
                // Only the parameters are pushed into an existing DAO. SqlQuery, the connection
                // string and the columns are only stored, and reach a DAO only when one is built.
                if (m_dao != null)
                    m_dao.SqlParameters = value;
            }
        }
        /// <summary>
        /// Tabela, w której zapisywane/odczytywane są ustawienia DataGrid
        /// </summary>
        public string GridSettingsTable
        {
            get { return m_gridSettingsTable; }
            set { m_gridSettingsTable = value; }
        }
        /// <summary>
        /// Tabela, w której zapisywane/odczytywane są filtrowania DataGrid
        /// </summary>
        public string FiltersTable
        {
            get { return m_filtersTable; }
            set { m_filtersTable = value; }
        }
        /// <summary>
        /// Nazwa kolumny przechowującej wartość ID
        /// </summary>
        public String IdColumn
        {
            get
            {
                return m_idColumn;
            }
            set
            {
                m_idColumn = value;
            }
        }
        /// <summary>
        /// Nazwa kolumny, której zawartość pojawi się w polu tekstowym po wybraniu wiersza
        /// </summary>
        public String NameColumn
        {
            get
            {
                return m_nameColumn;

            }
            set
            {
                m_nameColumn = value;
            }
        }
        /// <summary>
        /// Czy został wybrany wiersz możliwy do odebrania przez metodę GetSelectedRow()
        /// </summary>
        public bool NothingSelected
        {
            get
            {
                // Goes through the SelectedID getter, so while the list is open the row
                // highlighted in the grid decides the answer.
                return (SelectedID == NOTHING_SELECTED);
            }
        }
        /// <summary>
        /// int.MinValue is used as the "no selection" sentinel, so any real id, including 0 or
        /// negative ones above it, is a valid selection.
        /// </summary>
        public const int NOTHING_SELECTED = int.MinValue;
        /// <summary>
        /// Metoda zwraca wiersz, który został wybrany przez użytkownika.
        /// Wraca NOTHING_SELECTED (liczba &lt; 0) dla braku wyboru (np. uzytkownik wcisnal Enter bez Initializacji LORMENEX lub Grida).
        /// </summary>
        public int SelectedID
        {
            get
            {
                int selectedID = NOTHING_SELECTED;
                // Without a visible grid and a DAO (or in the designer) the stored id is the
                // answer. Otherwise the grid's highlighted row wins, even before the user has
                // confirmed it with Return.
                if (this.DesignMode || m_dao == null || m_dynamicGrid == null || !m_dynamicGrid.Visible)
                {
                    // This is the value last written by the setter or by EnterSelectedRow.
                    selectedID = m_selectedColumnId;
                }
                else
                {
                    selectedID = GetFirstSelectedRowId();
                }
                return selectedID;
            }
            set
            {
                int oldval = m_selectedColumnId;
                // The id is stored before the early return, so it can be assigned before binding;
                // the text is simply not looked up then.
                m_selectedColumnId = value;
                if (SqlConnectionString == null || SqlQuery == null || this.DesignMode)
                    return;
                // The previous state is restored in the finally block instead of resuming
                // unconditionally, so a suspension made by the caller survives this setter.
                bool wasFindingAllowed = m_textFindingAllowed;
                SuspendTextFinding();
                try
                {
                    // A DAO made here gets no event handlers and m_isInitialized stays false. The
                    // first real search therefore replaces it in Initialize.
                    if (m_dao == null)
                    {
                        m_dao = new HintTextBoxDAO();
                        m_dao.SqlQuery = SqlQuery;
                        m_dao.SqlConnectionString = m_sqlConnectionString;
                        m_dao.NameColumn = m_nameColumn;
                        m_dao.IdColumn = m_idColumn;
                        m_dao.SearchAlgorithm = SearchAlgorithm;
                        if (m_sqlParameters != null)
                            m_dao.SqlParameters = (SqlParameter[])m_sqlParameters.Clone();
                    }
                    // Looks up the name column for the given id. A null result means no row, so
                    // the selection falls back to NOTHING_SELECTED.
                    string result = m_dao.FetchColumnNameValue(value);
                    m_textBox.Text = result;
                    if (result == null)
                        m_selectedColumnId = NOTHING_SELECTED;
                }
                finally
                {
                    m_textFindingAllowed = wasFindingAllowed;
                }
                // The comparison uses the requested value, not the final one. For example, old 5
                // and requested 42 with no matching row gives an event with new NOTHING_SELECTED
                // and old 5.
                if (oldval != value)
                    if (SelectedItemChanged != null)
                        SelectedItemChanged(this, new LORMENEXItemChangedEventArgs(m_selectedColumnId, oldval));
            }
        }
        /// <summary>
        /// Id użytkownika (jeżeli ma być ten sam, co dla bieżącej kontrolki HintTextBox)
        /// </summary>
        public int UserID 
        { 
            set 
            { 
                // Handed to the grid in Initialize. It is write-only and defaults to
                // Ustawienia.IdUzytkownika, read when the control is constructed.
                m_userID = value; 
            } 
        }
        public HintTextBoxOnEmptyOperations HintTextBoxOnEmptyOperation
        {
            get
            {
                return m_hintTextBoxOnEmptyOperation;
            }
            set
            {
                // Read by DoFindText: with ShowNone, emptying the text hides the list instead of
                // searching.
                m_hintTextBoxOnEmptyOperation = value;
            }
        }

        public LORMENEXSearchAlgorithms SearchAlgorithm
        {
            get
            {
                return m_searchAlgorithm;
            }
            set
            {
                m_searchAlgorithm = value;
                // An existing DAO is updated at once, so the next Find uses the new algorithm
                // without re-initialization.
                if (m_dao != null)
                {
                    m_dao.SearchAlgorithm = value;
                }
            }
        }

        public bool Mandatory
        {
            get
            {
                return m_mandatory;
            }
            set
            {
                m_mandatory = value;
            }
        }

        public BindingModes BindingMode
        {
            get
            {
                return m_bindingMode;
            }
            set
            {
                m_bindingMode = value;
            }
        }

        public LMCustomBinder CustomBinder
        {
            get
            {
                return m_customBinder;
            }
            set
            {
                m_customBinder = value;
            }
        }

        public bool BindIfNotEnabled
        {
            get
            {
                return m_bindIfNotEnabled;
            }
            set
            {
                m_bindIfNotEnabled = value;
            }
        }
        public bool AutoLinkItemAndAccountColumns
        {
            get
            {
                // Copied onto the grid every time results arrive in Dao_TextFoundEventHandler.
                return m_autoLinkItemAndAccountColumns;
            }
            set
            {
                m_autoLinkItemAndAccountColumns = value;
            }
        }
        #endregion
        #region Fields

        /// <summary>
        /// Text seen at the previous TextChanged. It lets a handler skip searches when the text did
        /// not really change and detect that the box was just cleared.
        /// </summary>
        private string m_prevText = "";
        /// <summary>
        /// A single flag, not a counter; DoFindText returns immediately while it is false.
        /// </summary>
        private bool m_textFindingAllowed = true;
        /// <summary>
        /// True when Initialize created the grid itself. Only then does this control hide, size and
        /// position it; a grid supplied through DynamicGrid is left where its owner put it.
        /// </summary>
        private bool m_manageDynamicGrid = true;
        /// <summary>
        /// Gap in pixels between the result grid and the form edges or this control, used by
        /// UpdateSize.
        /// </summary>
        private const int MARGIN = 5;
        private int m_selectedColumnId = NOTHING_SELECTED;
        private TextBox m_textBox;
        private Label m_lblClear;
        private DropDownButton m_dropDownButton;
        private ToolTip m_toolTip;
        private string m_gridSettingsTable = "GridSettings";
        private string m_filtersTable = "Filters";
        private int m_userID = Ustawienia.IdUzytkownika;
        private HintTextBoxDAO m_dao;
        /// <summary>
        /// Set only at the end of a successful Initialize. The DynamicGrid setter and ClearBind
        /// reset it.
        /// </summary>
        private bool m_isInitialized;
        /// <summary>
        /// The form that hosts the grid created here, and whose ResizeEnd repositions it.
        /// </summary>
        private Form m_parentForm;
        private HintTextBoxModes m_hintTextBoxMode;
        private bool m_readOnly;
        private DynamicGridCtrl m_dynamicGrid;
        private string m_sqlConnectionString;
        private string m_sqlQuery;
        private SqlParameter[] m_sqlParameters;
        private string m_idColumn;
        private string m_nameColumn;
        private HintTextBoxOnEmptyOperations m_hintTextBoxOnEmptyOperation;
        private LORMENEXSearchAlgorithms m_searchAlgorithm;
        private bool m_mandatory;
        private BindingModes m_bindingMode;
        private LMCustomBinder m_customBinder;
        private bool m_bindIfNotEnabled = true;
        private bool m_autoLinkItemAndAccountColumns;
        #endregion
        #region Ctor

        public HintTextBox()
        {
            // All child controls are created here, so members that use m_textBox and
            // m_dropDownButton can rely on them existing.
            m_textBox = new TextBox();
            m_dropDownButton = new DropDownButton();
            m_toolTip = new ToolTip();
            m_lblClear = new Label();

            m_textBox.Multiline = false;
            m_lblClear.AutoSize = true;
            m_lblClear.Text = "x";
            m_lblClear.ForeColor = Color.Gray;
            m_lblClear.BackColor = Color.Transparent;
            m_lblClear.Visible = false;
            m_lblClear.Font = new Font("Tahoma", 6);
            m_lblClear.Cursor = Cursors.Arrow;
            this.Controls.Add(m_textBox);
            this.Controls.Add(m_dropDownButton);
            this.Controls.Add(m_lblClear);
            // Keeps the clear label drawn over the text box it overlaps.
            m_lblClear.BringToFront();

            m_textBox.TextChanged += HintTextBox_TextChanged;
            m_textBox.KeyDown += HintTextBox_KeyDown;
            m_textBox.KeyPress += m_textBox_KeyPress;
            m_textBox.Enter += HintTextBox_Enter;
            // The text box and the control share one LostFocus handler, which decides whether
            // focus really left the whole group.
            m_textBox.LostFocus += LostFocusEventHandler;
            m_textBox.PreviewKeyDown += m_textBox_PreviewKeyDown;
            this.SizeChanged += HintTextBox_SizeChanged;
            m_dropDownButton.Click += DropDownButton_Click;
            this.LostFocus += LostFocusEventHandler;
            m_lblClear.Click += lblClear_Click;
            
        }
        #endregion
        #region Methods
        /// <summary>
        /// Inicjalizuje kontrolkę HintTextBox.
        /// </summary>
        private bool Initialize()
        {
            // These checks run on every call, even after initialization has already happened.
            Trace.Assert(!string.IsNullOrEmpty(m_sqlConnectionString), "Niezainicjalizowana wartość HintTextBox.SqlConnectionString");
            Trace.Assert(!string.IsNullOrEmpty(m_gridSettingsTable), "Niezainicjalizowana wartość HintTextBox.GridSettingsTable");
            Trace.Assert(!string.IsNullOrEmpty(m_filtersTable), "Niezainicjalizowana wartość HintTextBox.FiltersTable");
            Trace.Assert(!string.IsNullOrEmpty(NameColumn), "Niezainicjalizowana wartość HintTextBox.NameColumn");
            Trace.Assert(!string.IsNullOrEmpty(IdColumn), "Niezainicjalizowana wartość HintTextBox.IdColumn");
            Trace.Assert(!string.IsNullOrEmpty(SqlQuery), "Niezainicjalizowana wartość HintTextBox.SqlQuery");
            if (m_isInitialized)
                return true;
            // Each initialization builds a fresh DAO, and only this DAO gets the TextFound and
            // exception handlers.
            m_dao = new HintTextBoxDAO();
            m_dao.SqlQuery = SqlQuery;
            m_dao.SqlConnectionString = m_sqlConnectionString;
            m_dao.NameColumn = m_nameColumn;
            m_dao.IdColumn = m_idColumn;
            m_dao.SqlParameters = m_sqlParameters;
            m_dao.SearchAlgorithm = SearchAlgorithm;
            m_dao.DAOExceptionRaisedEventHandler += Dao_DAOExceptionEventHandler;
            m_dao.TextFoundEventHandler += Dao_TextFoundEventHandler;
            try
            {
                // The grid created here is added to the parent form, not to this control, so it
                // can cover most of the form's client area. GetParentForm throws when there is no
                // form, which lands in the catch below.
                if (m_dynamicGrid == null)
                {
                    m_manageDynamicGrid = true;
                    m_parentForm = GetParentForm();
                    m_dynamicGrid = new DynamicGridCtrl();
                    m_dynamicGrid.Visible = false;
                    m_dynamicGrid.ShowCloseButton = true;
                    m_dynamicGrid.Name = this.Name + "_DGC";
                    m_parentForm.Controls.Add(m_dynamicGrid);
                    m_parentForm.ResizeEnd += parentForm_ResizeEnd;
                    m_dynamicGrid.BringToFront();
                    m_dynamicGrid.LostFocus += LostFocusEventHandler;
                    m_dynamicGrid.DataGridReturnPressed += DynamicGrid_DataGridReturnPressed;
                }
                else
                    m_manageDynamicGrid = false;
                m_dynamicGrid.ConnectionString = m_sqlConnectionString;
                m_dynamicGrid.GridSettingsTable = m_gridSettingsTable;
                m_dynamicGrid.FiltersTable = m_filtersTable;
                m_dynamicGrid.UserID = m_userID;
                // Settings are loaded once per grid instance, including for an external grid that
                // has not loaded them yet.
                if (!m_dynamicGrid.SettingsLoaded)
                {
                    m_dynamicGrid.LoadSettings();
                    m_dynamicGrid.UpdateSumarizedColumns();
                }
                // Double-click is wired for both own and external grids, while Return and
                // LostFocus are wired only for a grid created here.
                m_dynamicGrid.CellMouseDoubleClick += DynamicGrid_CellMouseDoubleClick;
                m_isInitialized = true;
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Wyjątek podczas inicjalizacji LORMENEX: " + ex);
                MessageBox.Show(@"Wystąpił nieoczekiwany wyjątek podczas inicjalizacji kontrolki HintTextBox".R() + ": " + ex.Message, @"Inicjalizacja HintTextBox".R(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // A failed setup returns false, so DoFindText stops without searching and
                // m_isInitialized stays false for the next try.
                return false;
            }
        }
        /// <summary>
        /// Bindowanie na podstawie pliku z zapytaniem SQL. Metoda ustawia zmienne
        /// <see cref="SqlConnectionString"/>, <see cref="IdColumn"/>, <see cref="NameColumn"/>,
        /// <see cref="SqlQuery"/> oraz <see cref="SqlParameters"/>. Są to zmienne, na
        /// podstawie których budowane jest zapytanie SQL do bazy danych i tworzony DataGrid
        /// </summary>
        public void BindFromFile(string FileWithQuery, string idColumn, string nameColumn,
            params SqlParameter[] sqlParameters)
        {
            // The query text comes from db.R(FileWithQuery). The parameter list holds the caller's
            // parameters first, followed by the global ones from db.GetGlobalSqlParams.
            SqlConnectionString = db.BuildConnectionString();
            IdColumn = idColumn;
            NameColumn = nameColumn;
            UserID = Ustawienia.IdUzytkownika;
            SqlQuery = db.R(FileWithQuery);
            var splist = new List<SqlParameter>();
            splist.AddRange(sqlParameters);
            splist.AddRange(db.GetGlobalSqlParams());
            SqlParameters = splist.ToArray();
        }
        public void Bind(string query, string idColumn, string nameColumn, params SqlParameter[] sqlParameters)
        {
            // Same as BindFromFile except that the query text is passed in directly.
            SqlConnectionString = db.BuildConnectionString();
            IdColumn = idColumn;
            NameColumn = nameColumn;
            UserID = Ustawienia.IdUzytkownika;
            SqlQuery = query;
            var splist = new List<SqlParameter>();
            splist.AddRange(sqlParameters);
            splist.AddRange(db.GetGlobalSqlParams());
            SqlParameters = splist.ToArray();
        }
        /// <summary>
        /// Reinicjalizuje LORMENEX razem z DynamicGridem
        /// </summary>
        public void ClearBind()
        {
            // Dropping the DAO and grid references makes the next search run Initialize again, and
            // because the grid is null it builds a new own grid.
            m_isInitialized = false;
            m_dynamicGrid = null;
            m_dao = null;
        }
        void DynamicGrid_DataGridReturnPressed(object sender, EventArgs e)
        {
            // Only the grid created by this control raises this event to this handler, and it
            // confirms the row only in ComboBox mode.
            if (m_hintTextBoxMode == HintTextBoxModes.ComboBox)
            {
                EnterSelectedRow();
            }
        }
        void HintTextBox_SizeChanged(object sender, EventArgs e)
        {
            RepositionControls();
        }

        void LostFocusEventHandler(object sender, EventArgs e)
        {
            // Each early return below means focus is still inside the group of text box, control,
            // grid and button, so the list stays open.
            if (m_dynamicGrid != null && m_dynamicGrid.Focused)
                return;
            // Under Mono the grid a click moves the focus to is marked focused only after this
            // event, so a press of the mouse inside the shown grid counts as staying as well.
            if (m_dynamicGrid != null && m_dynamicGrid.Visible && MouseButtons != MouseButtons.None && m_dynamicGrid.RectangleToScreen(m_dynamicGrid.ClientRectangle).Contains(MousePosition))
                return;

            // The same handler is wired to the text box, the control and an own grid, so the check
            // covers whichever of them lost focus.
            if (this.Focused || m_textBox.Focused)
                return;

            if (m_dynamicGrid != null)
            {
                // Only the grid's direct child controls are checked, not deeper descendants.
                foreach (var c in m_dynamicGrid.Controls)
                    if ((c as Control).Focused)
                        return;
            }

            if(m_hintTextBoxMode == HintTextBoxModes.ComboBox)
                if (m_dropDownButton.Focused)
                    return;

            // In Normal mode the list stays visible after focus leaves; only ComboBox mode closes
            // it here.
            if (m_dynamicGrid != null && m_hintTextBoxMode == HintTextBoxModes.ComboBox)
                m_dynamicGrid.Hide();

            if (FocusLeave != null)
                FocusLeave(this, new EventArgs());

        }

        void HintTextBox_Enter(object sender, EventArgs e)
        {
            // Keeps an open list above controls that may have been brought forward since it was
            // shown.
            if (m_dynamicGrid != null)
                if (m_dynamicGrid.Visible)
                    m_dynamicGrid.BringToFront();

            if (Enter != null)
                Enter(sender, e);
        }
        void m_textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(sender, e);
        }
        void HintTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The early return also keeps subscribers from seeing KeyDown while the control is
            // read-only.
            if (m_readOnly)
                return;

            if (KeyDown != null)
                KeyDown(sender, e);

            // With the list closed in ComboBox mode, Down loads the full list. Because DoFindText
            // has just created the grid, the same key then also reaches the Down branch below and
            // moves the grid selection by one.
            if (HintTextBoxMode == HintTextBoxModes.ComboBox)
                if (m_dynamicGrid == null || !m_dynamicGrid.Visible)
                    if (e.KeyCode == Keys.Down)
                        DoFindText(true);

            if (m_dynamicGrid == null)
            {
                return;
            }

            else if (e.KeyCode == Keys.Escape && m_manageDynamicGrid)
            {
                m_dynamicGrid.Hide();
            }

            else if (e.KeyCode == Keys.Down)
            {
                m_dynamicGrid.ChangeSelection(1);
            }

            else if (e.KeyCode == Keys.Up)
            {
                m_dynamicGrid.ChangeSelection(-1);
            }

            else if (e.KeyCode == Keys.Return)
            {
                // Marking the key handled and suppressing KeyPress keeps Return from reaching
                // KeyPress handlers. Unlike the double-click and grid-Return paths, this confirms
                // the row in either mode.
                e.Handled = true;
                e.SuppressKeyPress = true;
                EnterSelectedRow();
            }
            else if (e.KeyCode == Keys.Q && e.Control && m_dao != null)
            {
                // Writing the DAO's last query into the box would otherwise start a search on that
                // SQL text.
                SuspendTextFinding();
                m_textBox.Text = m_dao.LastSqlQuery;
                ResumeTextFinding();
            }
            else if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.W && m_dao != null)
            {
                // Ctrl+Alt+Shift+W can reach here only because PreviewKeyDown marks Alt
                // combinations as input keys.
                MsgBox.ShowInfoT(m_dao.LastSqlQueryFilled);
            }
        }
        void HintTextBox_TextChanged(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            // A disabled control ignores changes entirely, including the m_prevText update, so
            // after re-enabling, the next change is compared with older text.
            if (!this.Enabled)
                return;
            m_lblClear.Visible = !String.IsNullOrEmpty(m_textBox.Text);
            if (TextChanged != null)
                TextChanged(sender, e);

            // In ComboBox mode, emptying the text clears the selection through the SelectedID
            // setter. This runs even while text finding is suspended, because it does not look at
            // m_textFindingAllowed.
            if (m_prevText != m_textBox.Text && String.IsNullOrEmpty(m_textBox.Text) && m_hintTextBoxMode == HintTextBoxModes.ComboBox)
            {
                SelectedID = NOTHING_SELECTED;
            }

            // Comparing with m_prevText avoids a repeat search when the text is set to the value
            // it already had.
            if (m_prevText != m_textBox.Text && m_textFindingAllowed)
                DoFindText();
            // Updated only after DoFindText, so its TextBoxCleared check still sees the text from
            // before the change.
            m_prevText = m_textBox.Text;
        }
        void lblClear_Click(object sender, EventArgs e)
        {
            m_lblClear.Visible = false;
            // Not suspended, so clearing through the label follows the normal path: the selection
            // is reset in ComboBox mode and the empty-text search rules apply.
            m_textBox.Text = "";
        }
        void DynamicGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (HintTextBoxMode == HintTextBoxModes.ComboBox)
            {
                EnterSelectedRow();
            }
        }
        void DropDownButton_Click(object sender, EventArgs e)
        {
            // In Normal mode the button is hidden by RepositionControls, and a click is ignored
            // here as well.
            if (HintTextBoxMode != HintTextBoxModes.ComboBox)
                return;

            // Focus moves to the text box first, so arrow keys and Return reach
            // HintTextBox_KeyDown for the list about to open.
            m_textBox.Focus();
            // popAllData makes the search ignore the typed text and ShowNone, so the button always
            // opens the full list.
            DoFindText(true);
        }
        void m_textBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Alt combinations are made input keys so they reach KeyDown instead of being taken as
            // menu or mnemonic keys.
            if ((e.KeyData & Keys.Alt) == Keys.Alt)
                e.IsInputKey = true;
            // Return while the list is open enters its row in KeyDown, not the window's AcceptButton.
            if (e.KeyCode == Keys.Return && m_hintTextBoxMode == HintTextBoxModes.ComboBox && m_dynamicGrid != null && m_dynamicGrid.Visible)
                e.IsInputKey = true;
        }
        void parentForm_ResizeEnd(object sender, EventArgs e)
        {
            // Only a visible grid is resized; a hidden one is sized again by DoFindText before it
            // next shows.
            if (m_dynamicGrid != null)
                if (m_dynamicGrid.Visible == true)
                    UpdateSize();
        }
        /// <summary>
        /// Wywoływana po otrzymaniu danych poprzedniego wyszukiwania. Odświeża
        /// kolumny w DynamicGrid i ponownie włącza wyszukiwanie. 
        /// </summary>
        void Dao_TextFoundEventHandler(object sender, TextFoundEventArgs e)
        {
            // Results that arrive before the handle exists, or after it is gone, are dropped,
            // because Invoke needs a window handle.
            if (!this.IsHandleCreated)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                // Invoke runs this same handler again on the UI thread and waits for it, so the
                // lines below always run on the UI thread.
                this.Invoke(new EventHandler<TextFoundEventArgs>(Dao_TextFoundEventHandler), this, e);
                return;
            }
            try
            {
                // An empty result is passed to the grid as null, which stands for "no results" as
                // in DoFindText.
                if(e == null || e.DataTable.Rows.Count <= 0)
                {
                    m_dynamicGrid.Show(null);
                }
                else
                {
                    Trace.TraceInformation("Zwrócono odpowiedź dla tekst [{0}] wszystkich wierszy [{1}]", e.Text, e.TotalRowsCount);
                    UpdateSize();
                    m_dynamicGrid.BringToFront();
                    string lastFoundText = null;
                    // Only ComboBox mode passes the searched text on to the grid; Normal mode
                    // passes null.
                    if (HintTextBoxMode == HintTextBoxModes.ComboBox)
                        lastFoundText = e.Text;
                    m_dynamicGrid.AutoLinkItemAndAccountColumns = AutoLinkItemAndAccountColumns;
                    m_dynamicGrid.HiddenColumnsThreshold = 6;
                    // The grid is bound from this control's stored query, parameters and id
                    // column, plus the DAO's column list and types from the same search.
                    m_dynamicGrid.BindLORMENEX(m_sqlQuery, m_sqlParameters, m_idColumn, e.DataTable, e.TotalRowsCount, e.WhereClause, m_dao.Columns, m_dao.ColumnsTypes, lastFoundText);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("[Dao_TextFoundEventHandler] Wyjątek: " + ex);
                // The exception is logged and then rethrown, so it reaches the caller of this
                // handler, or Invoke's caller when it was marshalled.
                throw;
            }
        }
        /// <summary>
        /// Wywoływana w przypadku wystąpienia wyjątku w wątku DAO
        /// </summary>
        void Dao_DAOExceptionEventHandler(object sender, DAOExceptionEventArgs e)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            // Marshalled the same way as Dao_TextFoundEventHandler, so the form and message box
            // are touched only on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler<DAOExceptionEventArgs>(Dao_DAOExceptionEventHandler), this, e);
                return;
            }
            Trace.TraceError(e.Message + ": " + e.Exception?.ToString());

            // The DAO exception is wrapped so that a SelvaRioForm parent can react to it through
            // its own exception hook before any message box appears.
            var lme = new Commons.Events.SelvaRioExceptionEventArgs(e.Exception);
            if (ParentForm != null && ParentForm is SelvaRioForm)
            {
                (ParentForm as SelvaRioForm).OnSelvaRioException(this, lme);
            }
            // The message box is shown only when the parent SelvaRioForm did not mark the exception
            // as handled through the event args.
            if (!lme.Serverd)
            {
                // A placeholder text is used when the event carries no exception object.
                MsgBox.ShowError(e.Exception, "Błąd: @1", e.Exception != null ? e.Exception.Message : "<pusty>".R());
            }
        }


        /// <summary>
        /// Aktualizuje zawartość listy wyszukanych wartości w DynamicGrid z pola tekstowego (SuspendTextFinding())
        /// </summary>
        public void DoFindText()
        {
            // A typed-text search: with ShowNone, empty text closes the list instead of querying.
            DoFindText(false);
        }
        /// <summary>
        /// Aktualizuje zawartość listy wyszukanych wartości w DynamicGrid z pustej listy pola tekstowego (SuspendTextFinding())
        /// </summary>
        /// <param name="popAllData">Ustaw na true, aby wyszukać całą zawartość z HintTextBox.SqlQuery</param>
        public void DoFindText(bool popAllData)
        {
            // Order matters: the suspension gate, then Initialize, then the mode check, and only
            // then the grid, which exists only after a successful Initialize.
            if (!m_textFindingAllowed)
                return;
            if (!Initialize())
                return;

            // ComboBox mode needs a grid this control can hide and position, so an external grid
            // is refused with an exception.
            if (HintTextBoxMode == HintTextBoxModes.ComboBox && !m_manageDynamicGrid)
                throw new Exception("ComboBox mode is not working when LORMENEX is tied with external Grid.");

            if (popAllData == false && string.IsNullOrEmpty(m_textBox.Text) && m_hintTextBoxOnEmptyOperation == HintTextBoxOnEmptyOperations.ShowNone)
            {
                // An own grid is hidden, while an external grid is shown with null to display an
                // empty result.
                if (m_manageDynamicGrid)
                    m_dynamicGrid.Hide();
                else
                    m_dynamicGrid.Show(null);  //null bedzie oznaczac brak wynikow
                if(!String.IsNullOrEmpty(m_prevText) && HintTextBoxMode == HintTextBoxModes.ComboBox)
                    if (TextBoxCleared != null)
                        TextBoxCleared(this, new EventArgs());

                return;
            }
            m_dynamicGrid.BringToFront();
            UpdateSize();
            // ComboBox mode always turns paging off on the grid, so every ComboBox search carries
            // NO_PAGING.
            if (HintTextBoxMode == HintTextBoxModes.ComboBox)
                m_dynamicGrid.PagingMode = false;
            // Flags combine: for example, Down in ComboBox mode sends NO_PAGING | POP_ALL_DATA,
            // and typing in Normal mode with paging on sends 0.
            int flags = 0;
            if (!m_dynamicGrid.PagingMode)
                flags |= HintTextBoxDAO.NO_PAGING;
            if (popAllData)
                flags |= HintTextBoxDAO.POP_ALL_DATA;
            // The grid's visible item count is passed to Find as its row count argument.
            int rows = m_dynamicGrid.GetVisibleItemsCount(false);
            try
            {
                m_dao.VisibleColumns = m_dynamicGrid.GetVisibleColumns();
                m_dao.HeavyColumns = m_dynamicGrid.HeavyColumns;
                // Find only starts the search; results arrive later through
                // Dao_TextFoundEventHandler or Dao_DAOExceptionEventHandler.
                m_dao.Find(m_textBox.Text, rows,
                    m_dynamicGrid.SortedColumn,
                    m_dynamicGrid.SortAscending,
                    m_dynamicGrid.Filter,
                    flags);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Wyjątek podczas wyszukiwania frazy w bazie danych: " + ex);
                MessageBox.Show(@"Wystąpił wyjątek podczas wyszukiwania frazy w bazie danych".R() + ": " + ex.Message, @"Wyszukiwanie frazy".R(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // When Find throws, the loading state below is never shown.
                return;
            }
            m_dynamicGrid.ShowLoading();
        }

        public void SuspendTextFinding()
        {
            // Suspend and resume share one flag, so any ResumeTextFinding re-enables searching,
            // even inside an outer suspended block.
            m_textFindingAllowed = false;
        }

        public void ResumeTextFinding()
        {
            m_textFindingAllowed = true;
        }

        public void EnterSelectedRow()
        {
            // Suspended so that writing the row's name into the box does not start a new search.
            // The finally block resumes unconditionally.
            SuspendTextFinding();
            try
            {
                int oldSelectedId = m_selectedColumnId;
                var row = m_dynamicGrid.GetFirstSelectedRow();
                if (row == null)
                    return;

                // Column names come from the DAO, which copies them from this control when it is
                // built.
                var nameValue = row[m_dao.NameColumn];
                var idValue = row[m_dao.IdColumn];
                if ((nameValue is System.DBNull) || nameValue == null)
                    m_textBox.Text = "";
                else
                    m_textBox.Text = nameValue.ToString();
                if (idValue is System.DBNull || idValue == null)
                    m_selectedColumnId = NOTHING_SELECTED;
                else
                    m_selectedColumnId = int.Parse(idValue.ToString());

                if (m_manageDynamicGrid)
                    m_dynamicGrid.Hide();
                // Raised even when the chosen id equals the previous one.
                if (SelectedItemChanged != null)
                    SelectedItemChanged(this, new LORMENEXItemChangedEventArgs(m_selectedColumnId, oldSelectedId));

                return;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się pobrać wartości NameColumn: " + ex);
            }
            finally
            {
                ResumeTextFinding();
            }
        }
        /// <summary>
        /// Pobiera wartość id wybranego rekordu. Jeżeli używamy ColumnId do trzymania wybranego rekordu, 
        /// to wyszukiwanie wartości w DynamicGrid zostanie pominięte.
        /// </summary>
        private int GetFirstSelectedRowId()
        {
            try
            {
                // The stored id is the fallback when there is no grid or no highlighted row.
                if (m_dynamicGrid == null)
                    return m_selectedColumnId;

                var row = m_dynamicGrid.GetFirstSelectedRow();

                if (row == null)
                    return m_selectedColumnId;
                var val = row[m_dao.IdColumn];
                // A value that int.Parse cannot read ends up wrapped in the exception thrown
                // below, so the SelectedID getter propagates it.
                return int.Parse(val.ToString());
            }
            catch (Exception exc)
            {
                Trace.TraceError("Błąd podczas pobierania wartości ColumnId: " + exc);
                throw new Exception("Error while fetching ColumnId value", exc);
            }
        }
        public void RefreshControl()
        {
            // GetParentForm throws when the control is not on a form.
            var f = GetParentForm();
            if (f.WindowState == FormWindowState.Minimized)
                return;

            // Only an open list is refreshed, by repeating the typed-text search.
            if (m_dynamicGrid != null && m_dynamicGrid.Visible)
                DoFindText();
        }
        /// <summary>
        /// Pozycjonuje listę wyników wyszukiwania pod/nad kontrolką HintTextBox
        /// </summary>
        private void UpdateSize()
        {
            if (!m_manageDynamicGrid)
                return;

            Form parentForm = GetParentForm();
            // The control may sit inside panels, so its location is converted through screen
            // coordinates into the form's client coordinates.
            Point locationOnForm = this.Parent.PointToScreen(this.Location);
            Point location = parentForm.PointToClient(locationOnForm);
            int where2ShowItAbove = location.Y;
            int where2ShowItBelow = parentForm.ClientRectangle.Height - location.Y - this.Height;
            // The grid takes the larger free band. For example, a 600 px client height with the
            // control at y=100 and 20 px high gives 100 above and 480 below, so the grid is 470
            // high at y=125. With the control at y=500, there are 500 above and 80 below, so the
            // grid is 490 high at y=5.
            m_dynamicGrid.Height = (where2ShowItAbove > where2ShowItBelow) ? where2ShowItAbove : where2ShowItBelow;
            m_dynamicGrid.Height -= 10;
            // The width spans the client area minus 10, starting at MARGIN from the left.
            m_dynamicGrid.Width = parentForm.ClientRectangle.Width;
            m_dynamicGrid.Width -= 10;
            m_dynamicGrid.Location = new Point(MARGIN, (where2ShowItAbove > where2ShowItBelow) ? MARGIN : location.Y + this.Height + MARGIN);

        }
        private Form GetParentForm()
        {
            // Walks up the Parent chain and returns the first Form found.
            for (Control p = this.Parent; p != null; p = p.Parent)
                if (p is Form)
                    return (Form)p;
            throw new Exception("No parent form!");
        }
        /// <summary>
        /// Ustawia wewnętrzne pole do przywrócenia domyślnych ustawień
        /// </summary>
        public void Reset()
        {
            // Before the first search or SelectedID assignment there is no DAO, and this does
            // nothing.
            if (m_dao != null)
            {
                Trace.TraceInformation("Resetuję DAO LORMENEX");
                m_dao.ResetDAO(); ;
            }
        }

        private void RepositionControls()
        {
            // A factor of 1 means no scaling correction, as used for size and mode changes.
            RepositionControls(new SizeF(1, 1));
        }

        /// <summary>
        /// The factor undoes the scaling already applied to the text box height during
        /// ScaleControl. This keeps the square button sized from the pre-scale height, and the text
        /// box (in either mode) from the pre-scale width, as the child controls are scaled after it;
        /// with no scaling, the factor is 1.
        /// </summary>
        private void RepositionControls(SizeF factor)
        {
            // For example, with Width 200, a 20 px text box and factor 1 in ComboBox mode, the
            // button is 20x20 at x=180 and the text box is 180 wide.
            m_textBox.Location = new Point(0, 0);
            
            if (m_hintTextBoxMode == HintTextBoxModes.Normal)
            {
                m_textBox.Width = (int)(this.Width / factor.Width);
                m_dropDownButton.Visible = false;
            }
            else
            {
                m_dropDownButton.Visible = true;
                m_dropDownButton.Size = new Size((int)(m_textBox.Height / factor.Width), (int)(m_textBox.Height / factor.Height));
                // When the control is no wider than the button, the text box takes the full width
                // and the button is placed at its right edge.
                if (this.Width > m_dropDownButton.Width)
                    m_textBox.Width = (int)(this.Width / factor.Width - m_dropDownButton.Width);
                else
                    m_textBox.Width = (int)(this.Width / factor.Width); 
                m_dropDownButton.Location = new Point(m_textBox.Width, 0);
            }
            // The clear label sits inside the text box's right edge, less its right margin, and is
            // centred vertically.
            m_lblClear.Location = new Point(m_textBox.Width - m_lblClear.Width - m_textBox.Margin.Right, (m_textBox.Height - m_lblClear.Height) / 2);
        }
        protected override void Dispose(bool disposing)
        {
            // The DAO is disposed before the base disposes the child controls. A grid created by
            // this control belongs to the parent form's controls, not to this control.
            if(m_dao != null)
                m_dao.Dispose();
            base.Dispose(disposing);
        }
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Base scaling runs first; RepositionControls then divides by the factor so the child
            // sizes are taken from the pre-scale values.
            base.ScaleControl(factor, specified);
            RepositionControls(factor);
        }

        internal void ClearText()
        {
            // Searching is skipped, but TextChanged still runs: the clear label hides, TextChanged
            // subscribers are notified, and in ComboBox mode the selection is reset.
            SuspendTextFinding();
            m_textBox.Text = "";
            ResumeTextFinding();
        }

        internal void SetToolTip(string tt)
        {
            // The tooltip is attached to the inner text box, where the mouse actually hovers.
            m_toolTip.SetToolTip(m_textBox, tt);
        }

        internal void ClearToolTip()
        {
            // Removes every tooltip of this control's own ToolTip instance, which only ever holds
            // the text box tip.
            m_toolTip.RemoveAll();
        }
        #endregion
    
    }
}
