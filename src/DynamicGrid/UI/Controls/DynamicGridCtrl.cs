/*
 * Shows the rows of an arbitrary SQL query in a grid, with server-side paging and sorting,
 * filters, a footer of column sums, description rows, link cells and a per-user layout stored in
 * the database. Bind stores the query on the DynamicGridDAO, loads settings once and calls
 * ReloadData, which shows a loading label and starts a fetch thread. Dao_DataLoadedEventHandler
 * brings the result to the UI thread, drops it unless its key is the latest, and calls
 * Show(DataTable) to rebuild the columns from DataGridSettings. Settings and filters are kept
 * under a Session key built from control names and are saved when the parent's handle is
 * destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using magazyn.Commons.Enums;
using magazyn.Commons.Events;
using magazyn.Commons.Utils;
using magazyn.Controls.DynamicGrid.UI.CustomCells;
using magazyn.DynamicGrid.Model.DAO;
using magazyn.DynamicGrid.Model.Filters;
using magazyn.DynamicGrid.Model.Persistence;
using magazyn.DynamicGrid.UI.Dialogs;
using magazyn.DalnoZa.Utils;
using magazyn.Logika.DbUtils;

namespace magazyn.DynamicGrid.UI.Controls
{
	/// <summary>
	/// Kontrolka wyświetlająca dane z bazy danych w formatce może korzystać z bardziej złożonych zapytań niż domyślnie
	/// przewiduje to [DBDataGridView]. Pozatym wykorzystuje poniższe tabele do przechowywania:
	///  - ustawień (Settings),
	///  - dodatkowych kryteriów zapytania (Filters).
	/// </summary>
	public class DynamicGridCtrl : UserControl
	{
		#region Description rows
		/// <summary>
		/// Master switch for description rows. Every description-row method returns early or false
		/// while it is off.
		/// </summary>
		private bool m_allowDescriptionRows;
		public bool AllowDescriptionRows {
			set {
				m_allowDescriptionRows = value;
			}
			get {
				return m_allowDescriptionRows;
			}
		}
			
		/// <summary>
		/// Column holding the text drawn across a description row and offered as the starting text
		/// when one is edited.
		/// </summary>
		private string m_descRowTextColumn;
		public string DescRowTextColumn {
			get { return m_descRowTextColumn; }
			set { m_descRowTextColumn = value; }
		}

		/// <summary>
		/// Maximum text length passed to the add and edit dialogs.
		/// </summary>
		private int m_descRowTextMaxLength = 100;
		public int DescRowTextMaxLength
		{
			get { return m_descRowTextMaxLength; }
			set { m_descRowTextMaxLength = value; }
		}

		/// <summary>
		/// A row counts as a description row when this column holds null or DBNull.
		/// ContainsDescriptionRows also puts the name into a SQL IS NULL test, so it must be a
		/// column of the query.
		/// </summary>
		private string m_descRowsNullColumn;
		public string DescRowsNullColumn {
			get { return m_descRowsNullColumn; }
			set { m_descRowsNullColumn = value; }
		}
			
		/// <summary>
		/// Column whose cell is still painted normally inside a description row. The text then goes
		/// into whichever side of it is wider.
		/// </summary>
		private string m_descRowNrColumn;
		public string DescRowNrColumn {
			set {
				m_descRowNrColumn = value;
			}
			get {
				return m_descRowNrColumn;
			}
		}
			
		/// <summary>
		/// Used without a null test by the by-ID check and by add, edit and delete, so it must be
		/// set before AllowDescriptionRows is used.
		/// </summary>
		private magazyn.Controls.DynamicGrid.Model.DAO.IDescriptionRowsDAO m_descRowsDAO;
		internal magazyn.Controls.DynamicGrid.Model.DAO.IDescriptionRowsDAO DescRowsDAO {
			set {
				m_descRowsDAO = value;
			}
			get {
				return m_descRowsDAO;
			}
		}
		
		/// <summary>
		/// Sum of the visible column widths. It is used as the painted width of a description row,
		/// so the row's background stops after the last column instead of filling the whole row
		/// bounds.
		/// </summary>
		private int GetColumnsTotalWidth() {
			int totalWidth = 0;
			foreach (DataGridViewColumn column in dataGridView.Columns)
				if (column.Visible)
					totalWidth += column.Width;
			return totalWidth;
		}		

		/// <summary>
		/// Called last from dataGridView_RowPrePaint. Setting Handled makes the grid skip its own
		/// painting of that row.
		/// </summary>
		private void dataGridView_DescriptionRows_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (IsDescriptionRow(e.RowIndex)) {
				string text = GetColumnValueAsString(m_descRowTextColumn, e.RowIndex);
				DrawDescriptionRow(e, text);
				e.Handled = true;
			}
		}		

		/// <summary>
		/// Edit mode per column name, filled by the SetColumn*EditMode methods before binding. A
		/// column missing here is read-only, and clicks on columns present here are never treated
		/// as links.
		/// </summary>
		private Dictionary<string, ColumnEditModeItem> m_mapColumnEditMode = new Dictionary<string, ColumnEditModeItem>();

		/// <summary>
		/// Items and AutoComplete are used only for the ComboBox mode, where Show passes them to
		/// the ComboBoxCell template.
		/// </summary>
		internal class ColumnEditModeItem
		{
			internal DynamicGridCtrlEditTypes Type;
			internal List<ComboItem> Items;
			internal bool AutoComplete;

			internal ColumnEditModeItem(DynamicGridCtrlEditTypes type)
			{
				Type = type;
			}

			internal ColumnEditModeItem(DynamicGridCtrlEditTypes type, List<ComboItem> items, bool autoComplete)
			{
				Type = type;
				Items = items;
				AutoComplete = autoComplete;
			}
		}
		
		/// <summary>
		/// Paints the row borders, then the number cell as a normal cell. The rest of the row is
		/// filled with the background (selection colours when selected) and the text is drawn in
		/// the header font, vertically centred.
		/// </summary>
		private void DrawDescriptionRow(DataGridViewRowPrePaintEventArgs e, string text) {
			e.PaintCells(e.RowBounds, DataGridViewPaintParts.Border);
			
			Rectangle nrColumnRect = Rectangle.Empty;
			if (DescRowNrColumn != null && dataGridView.Columns.Contains(DescRowNrColumn)) {
				int columnIndex = dataGridView.Columns[DescRowNrColumn].Index;
				e.PaintCells(dataGridView[DescRowNrColumn, e.RowIndex].ContentBounds, DataGridViewPaintParts.All);
				nrColumnRect = dataGridView.GetCellDisplayRectangle(columnIndex, e.RowIndex, false);
				e.PaintCells(nrColumnRect, DataGridViewPaintParts.All);
			}
				
			Color backColor = dataGridView.DefaultCellStyle.BackColor;
			if (dataGridView.Rows[e.RowIndex].Selected)
				backColor = dataGridView.DefaultCellStyle.SelectionBackColor;
			
			Color foreColor = dataGridView.DefaultCellStyle.ForeColor;
			if (dataGridView.Rows[e.RowIndex].Selected)
				foreColor = dataGridView.DefaultCellStyle.SelectionForeColor;
			
			using (SolidBrush backgroundBrush = new SolidBrush(backColor)) {
				using (SolidBrush foregroundBrush = new SolidBrush(foreColor)) {					
					// The bottom pixel is left unpainted so the row divider line stays visible.
					int dividerHeight = 1;
						
					Rectangle rowRect = e.RowBounds;
					rowRect.Width = GetColumnsTotalWidth();
					rowRect.Height = rowRect.Height - dividerHeight;					
					
					if (nrColumnRect != Rectangle.Empty) {
						// r1 runs from the row start to the number cell and r2 from its right edge
						// to the end of the visible columns. For example, a row at X 0 with 500
						// pixels of columns and a number cell from 40 to 100 gives r1 width 40 and
						// r2 from 100 with width 500-60-40=400, so the text goes into r2.
						Rectangle r1 = new Rectangle(rowRect.X, rowRect.Y, nrColumnRect.Left - rowRect.X, rowRect.Height);
						Rectangle r2 = new Rectangle(nrColumnRect.Right, rowRect.Y, rowRect.Width - nrColumnRect.Width - r1.Width, rowRect.Height);
						e.Graphics.FillRectangle(backgroundBrush, r1);
						e.Graphics.FillRectangle(backgroundBrush, r2);
						
						// wybierz dłuższy prostokąt dla tekstu
						if (r1.Width > r2.Width) rowRect = r1;
						else rowRect = r2;
					}
					
					StringFormat format = new StringFormat();
					format.Alignment = StringAlignment.Near;
					format.LineAlignment = StringAlignment.Center;
					e.Graphics.FillRectangle(backgroundBrush, rowRect);
					e.Graphics.DrawString(text, dataGridView.ColumnHeadersDefaultCellStyle.Font, foregroundBrush, rowRect, format);
				}
			}
		}
		
		/// <summary>
		/// Only the null column decides. If it is unset or not in the grid, no row is a description
		/// row, and header index -1 never is.
		/// </summary>
		public bool IsDescriptionRow(int rowIndex) {
			if (!AllowDescriptionRows)
				return false;
			if (rowIndex == -1)
				return false;
			
			if (DescRowsNullColumn != null && dataGridView.Columns.Contains(DescRowsNullColumn)) {
				object value = dataGridView[DescRowsNullColumn, rowIndex].Value;
				if (value == null || value is DBNull)
					return true;
			}
		
			return false;
		}
		
		/// <summary>
		/// Checks by ID through DescRowsDAO instead of reading grid cells.
		/// </summary>
		public bool IsDescriptionRowByID(int id) {
			if (!AllowDescriptionRows)
				return false;
			return DescRowsDAO.IsDescriptionRow(id);
		}
		
		/// <summary>
		/// Does nothing when manipulation is blocked, the feature is off, the row is not a
		/// description row, or its ID is not an int. It does not reload the grid, so the caller
		/// must.
		/// </summary>
		internal void DeleteDescriptionRow(int rowIndex) {
			if (BlockRowManipulation)
				return;
			
			if (!AllowDescriptionRows)
				return;
			
			if (!IsDescriptionRow(rowIndex))
				return;
			
			int id = GetIDForRowIndex(rowIndex);
			if (id != NOTHING_SELECTED)
				DescRowsDAO.RemoveDescriptionRow(id);
		}
		
		/// <summary>
		/// Asks for the text in a dialog and inserts a description row tied to the ID of the row at
		/// rowIndex. It returns true only when something was inserted and leaves the reload to the
		/// caller.
		/// </summary>
		internal bool AddDescriptionRow(int rowIndex) {
			if (BlockRowManipulation)
				return false;
			
			if (!AllowDescriptionRows)
				return false;
			
			int id = GetIDForRowIndex(rowIndex);
			if (id == NOTHING_SELECTED)
				return false;
			
			magazyn.Controls.DynamicGrid.UI.Dialogs.frmDescriptionRowEdit dlg = new magazyn.Controls.DynamicGrid.UI.Dialogs.frmDescriptionRowEdit(T.R("Nowy wiersz opisowy"), T.R("Wiersz opisowy"), DescRowTextMaxLength);
			if (dlg.ShowDialog(ParentForm) == DialogResult.OK) {
				DescRowsDAO.InsertDescriptionRow((string)dlg.Result, id);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Unlike add and delete, this reloads the current page itself after saving and keeps the
		/// selection. The current text is taken from DescRowTextColumn, or is empty if that cell is
		/// not a string.
		/// </summary>
		internal void EditDescriptionRow(int rowIndex) {
			if (BlockRowManipulation)
				return;
			
			if (!AllowDescriptionRows)
				return;
			
			int id = GetIDForRowIndex(rowIndex);
			if (id != NOTHING_SELECTED) {
				string prompt = GetColumnValueAsString(DescRowTextColumn, rowIndex);
				magazyn.Controls.DynamicGrid.UI.Dialogs.frmDescriptionRowEdit dlg = new magazyn.Controls.DynamicGrid.UI.Dialogs.frmDescriptionRowEdit(T.R("Edycja wiersza opisowego"), prompt, DescRowTextMaxLength);
				if (dlg.ShowDialog(ParentForm) == DialogResult.OK) {
					DescRowsDAO.UpdateDescriptionRow(id, (string)dlg.Result);
					ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
				}
			}
		}
		
		/// <summary>
		/// Counts description rows over the whole query, not just the shown page, by wrapping the
		/// query as a subquery and testing DescRowsNullColumn for NULL. A positive count makes
		/// header clicks refuse to sort.
		/// </summary>
		private bool ContainsDescriptionRows() {
			if (!AllowDescriptionRows)
				return false;
			
			int amount = db.SqlIntQ(" SELECT COUNT(*) FROM ( " + m_dao.SqlQuery + " ) AS Q WHERE " + DescRowsNullColumn + " IS NULL", (SqlParameter[])m_dao.SqlParameters.Clone());
			// SqlIntQ returning -1 is treated as failure and raised with db.LastError.
			if (amount == -1)
				magazyn.Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			return amount > 0;
		}		
		#endregion
		
		#region Edycja komórek
		/// <summary>
		/// DGCCanEditCell can veto the start of an edit, DGCEditCellValidating can reject the typed
		/// value with ErrorMsg, and DGCEditCellValueChanged runs after the commit. A Cancel from
		/// that last one shows its message and reloads the page.
		/// </summary>
		public event EventHandler<DynamicGridCtrlEditCellEventArgs> DGCEditCellValidating;
		public event EventHandler<DynamicGridCtrlEditCellEventArgs> DGCEditCellValueChanged;
		public event EventHandler<DynamicGridCtrlEditCellEventArgs> DGCCanEditCell;
		
		/// <summary>
		/// Show reads the edit modes while building columns, so they must be set before binding.
		/// Each of these setters throws while the grid is bound, and a later call for the same
		/// column replaces the earlier mode.
		/// </summary>
		public void SetColumnDateEditMode(string columnName)
		{
			if (m_isBinded)
				throw new Exception("Cannot set column edit format while DGC is binded.");
			
			m_mapColumnEditMode[columnName] = new ColumnEditModeItem(DynamicGridCtrlEditTypes.Date);
		}
		
		public void SetColumnTextEditMode(string columnName)
		{
			if (m_isBinded)
				throw new Exception("Cannot set column edit format while DGC is binded.");
			
			m_mapColumnEditMode[columnName] = new ColumnEditModeItem(DynamicGridCtrlEditTypes.Text);
		}
		
		public void SetColumnComboEditMode(string columnName, List<ComboItem> items, bool autoComplete)
		{
			if (m_isBinded)
				throw new Exception("Cannot set column edit format while DGC is binded.");
			
			m_mapColumnEditMode[columnName] = new ColumnEditModeItem(DynamicGridCtrlEditTypes.ComboBox, items, autoComplete);
		}
		
		/// <summary>
		/// A column is editable only when manipulation is not blocked and it has a mode other than
		/// None.
		/// </summary>
		private bool IsColumnEditable(string columnName)
		{
			if (BlockRowManipulation)
				return false;
						
			if (!m_mapColumnEditMode.ContainsKey(columnName))
				return false;
			
			return (m_mapColumnEditMode[columnName].Type != DynamicGridCtrlEditTypes.None);			
		}
		
		/// <summary>
		/// Cancels edits on columns without an edit mode, then lets DGCCanEditCell veto by row ID.
		/// The ID cell is cast to int, so editable grids need an int ID column.
		/// </summary>
		private void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{			
			if (BlockRowManipulation)
				return;
			
			string columnName = dataGridView.Columns[e.ColumnIndex].Name;
			
			if (!IsColumnEditable(columnName)) {
				e.Cancel = true;
				return;
			}
						
			if (DGCCanEditCell != null) {
				DynamicGridCtrlEditCellEventArgs args = new DynamicGridCtrlEditCellEventArgs((int)dataGridView[m_dao.IdColumn, e.RowIndex].Value, columnName, null);
				DGCCanEditCell(this, args);
				if (args.Cancel) {
					e.Cancel = true;
					return;
				}
			}
					
			// Marks the cell whose edit started here. The validating and value-changed handlers
			// ignore every other cell, CellEndEdit clears the mark, and Show cancels a pending
			// edit before rebinding.
			m_editedCell = dataGridView[e.ColumnIndex, e.RowIndex];
			m_editedCell.ErrorText = "";
		}
		
		private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			m_editedCell = null;
		}
		
		DataGridViewCell m_editedCell = null;
		
		/// <summary>
		/// During validation the cell still holds its old value, so the pending value is read from
		/// the editing control: CurrentValue for the custom editor, Text for a text box. Any other
		/// editor type gives null.
		/// </summary>
		private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (m_editedCell == null)
				return;
		
			if (m_editedCell.ColumnIndex != e.ColumnIndex || m_editedCell.RowIndex != e.RowIndex)
				return;				
			
			if (DGCEditCellValidating != null) {
				object value = null;
				if (dataGridView.EditingControl is magazyn.Controls.DynamicGrid.UI.Controls.DGCEditingControl) {
					value = ((magazyn.Controls.DynamicGrid.UI.Controls.DGCEditingControl)dataGridView.EditingControl).CurrentValue;
				} else if (dataGridView.EditingControl is DataGridViewTextBoxEditingControl) {
					value = ((DataGridViewTextBoxEditingControl)dataGridView.EditingControl).Text;
				}
				
				int id = (int)dataGridView[m_dao.IdColumn, e.RowIndex].Value;
				string columnName = dataGridView.Columns[m_editedCell.ColumnIndex].Name;
				DynamicGridCtrlEditCellEventArgs args = new DynamicGridCtrlEditCellEventArgs(id, columnName, value);

				DGCEditCellValidating(this, args);
				// A rejected value is not left in the editor: the edit is cancelled and ended,
				// which restores the old value and shows ErrorMsg, if given, as the cell's error
				// text.
				e.Cancel = args.Cancel;
				if (args.Cancel) {					
					if (!magazyn.Commons.Utils.Str.IsEmpty(args.ErrorMsg)) {						
						m_editedCell.ErrorText = args.ErrorMsg;
					}
					dataGridView.CancelEdit();
					dataGridView.EndEdit();
				}
			}
		}
		
		private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (m_editedCell == null)
				return;
		
			if (m_editedCell.ColumnIndex != e.ColumnIndex || m_editedCell.RowIndex != e.RowIndex)
				return;				
			
			if (DGCEditCellValueChanged != null) {
				// The arguments are built now, while the edited cell and row index still refer to
				// this commit. The delayed handler works only from this snapshot.
				DynamicGridCtrlEditCellEventArgs args = new DynamicGridCtrlEditCellEventArgs((int)dataGridView[m_dao.IdColumn, e.RowIndex].Value, dataGridView.Columns[m_editedCell.ColumnIndex].Name, m_editedCell.Value);
				// The handler may reload the grid: unbound in the middle of this commit, Mono's grid committed the cell
				// again (and the reload again), so the handler runs once the commit has ended.
				BeginInvoke(new MethodInvoker(delegate {
					DGCEditCellValueChanged(this, args);
					if (args.Cancel) {
						MsgBox.ShowWarning("Błąd podczas ustawiania wartości: @1", new object[] {args.ErrorMsg});
						ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
					}
				}));
			}
		}
		#endregion
		
		public DynamicGridDAO DAO {
			get {
				return m_dao;
			}
		}
		
		/// <summary>
		/// The Key is rebuilt from the control names whenever UserID or Name is set, unless the key
		/// mode is Predefined.
		/// </summary>
		private Session m_session = new Session(DalnoZa.Utils.SessionKeyModes.Strong);

		public Session Session {
			get { return m_session; }
			set { m_session = value; }
		}	
		
		/// <summary>
		/// Set true by the first accepted data load or by BindLORMENEX, and BindedEventHandler
		/// fires only on that change. Filter changes, settings changes and database notifications
		/// reload only while it is true, and the edit-mode setters refuse to run while it is true.
		/// </summary>
		private bool m_isBinded = false;

		public bool IsBinded {
			get { return m_isBinded; }
			set { m_isBinded = value; }
		}

		/// <summary>
		/// While set, SaveSettings returns without writing anything.
		/// </summary>
		private bool m_blockSaveSettings = false;

		public bool BlockSaveSettings {
			get { return m_blockSaveSettings; }
			set { m_blockSaveSettings = value; }
		}
		
		/// <summary>
		/// Set by LoadSettings. Bind and BindLORMENEX load settings only while it is false, so
		/// stored settings are read once per control unless LoadSettings is called directly.
		/// </summary>
		private bool m_settingsLoaded = false;

		public bool SettingsLoaded {
			get { return m_settingsLoaded; }
			set { m_settingsLoaded = value; }
		}
		
		/// <summary>
		/// Holds layout, widths, precision, sorting, paging mode, alarms and start filter.
		/// Deserialize and the settings dialog replace the whole object, so other code should read
		/// it through this field rather than keep the old instance.
		/// </summary>
		private DataGridSettings m_dataGridSettings = new DataGridSettings();

		public DataGridSettings DataGridSettings {
			get { return m_dataGridSettings; }
		}
		
		/// <summary>
		/// Owns the query, parameters, ID column and fetch threads. The constructor points its
		/// DynamicGrid back at this control.
		/// </summary>
		private DynamicGridDAO m_dao = new DynamicGridDAO();
		
		#region Filters
		/// <summary>
		/// Assigning a new filter does not move the change handler to it. LoadSettings attaches
		/// Filter_FilterChangedEventHandler to its copy itself.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Filter Filter {
			get { return m_filter; }
			set {
				m_filter = value;
				UpdateFiltersButton();
			}
		}
		
		private Filter m_filter = new Filter();
		#endregion
		
		#region Summaries
		/// <summary>
		/// Sums requested in code through AddSummedColumn. UpdateSumarizedColumns merges them with
		/// the summed columns from settings into m_sumarizedColumns, which is what the fetch
		/// calculates and the footer shows.
		/// </summary>
		private List<ColumnSumarizeItem> m_predefinedSumarizedColumns = new List<ColumnSumarizeItem>();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<ColumnSumarizeItem> SumarizedColumns {
			get { return m_sumarizedColumns; }
			set { m_sumarizedColumns = value; }
		}

		private List<ColumnSumarizeItem> m_sumarizedColumns = new List<ColumnSumarizeItem>();
		/// <summary>
		/// Set whenever the sum list changes, so the next ReloadData asks for calculations even
		/// when its caller passed performCalculations false.
		/// </summary>
		private bool m_sumarizedColumnsChanged;
		#endregion

		#region ColumnsToHideProperty
		/// <summary>
		/// Columns never shown. Bind always adds the ID column, and names starting with _HIDDEN_
		/// are hidden without being listed.
		/// </summary>
		private List<string> m_columnsToHide = new List<string>();

		public List<string> ColumnsToHide {
			get { return m_columnsToHide; }
			set { m_columnsToHide = value; }
		}
		#endregion

		#region ShowCloseButtonProperty
		private bool m_showCloseButton = false;
		public bool ShowCloseButton
		{
			get { return m_showCloseButton; }
			set { m_showCloseButton = value; }
		}
		#endregion

		/// <summary>
		/// Columns whose filter dialog gets no list of existing values; see
		/// BlockQuantizedValueFilter.
		/// </summary>
		private List<string> m_blockedQuantizedValuesColumns = new List<string>();

		private bool m_showAlarmsButton = true;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowAlarmsButton {
			get { return m_showAlarmsButton; }
			set { m_showAlarmsButton = value; }
		}
		
		#region SortingProperties
		public bool SortAscending {
			get { return m_dataGridSettings.SortAscending; }
			set { m_dataGridSettings.SortAscending = value; }
		}

		public string SortedColumn {
			get { return m_dataGridSettings.SortedColumn; }
			set { m_dataGridSettings.SortedColumn = value; }
		}

		public DGCSortingInformations SortingInfo {
			get {
				DGCSortingInformations sortingInfo = new DGCSortingInformations();
				sortingInfo.SingleSortColumn = SortedColumn;
				sortingInfo.SingleSortAscending = SortAscending;
				sortingInfo.IsMultiSorting = m_dataGridSettings.IsMultiSorting;
				sortingInfo.MultiSortingColumns = m_dataGridSettings.MultiSorting;
				return sortingInfo;
			}
		}
		#endregion

		public string FiltersTable {
			get { return m_dao.FiltersTable; }
			set { m_dao.FiltersTable = value; }
		}

		public string GridSettingsTable {
			get { return m_dao.GridSettingsTable; }
			set {
				// Only the name GridSettings is accepted. UpdateDynamicGridLocationsSettings also
				// reads and writes that fixed table name.
				if (value != "GridSettings")
					throw new Exception("GridSettingsTable must be GridSettings!");
				m_dao.GridSettingsTable = value;
			}
		}

		public string ConnectionString {
			get { return m_dao.SqlConnectionString; }
			set { m_dao.SqlConnectionString = value; }
		}

		public string SqlQuery {
			get { return m_dao.SqlQuery; }
			set { m_dao.SqlQuery = value; }
		}

		public SqlParameter[] SqlParameters {
			get { return m_dao.SqlParameters; }
			set { m_dao.SqlParameters = value; }
		}
		
		/// <summary>
		/// Ignored in the designer. Besides setting the user, it rebuilds the session key from the
		/// current form, parent and control names.
		/// </summary>
		public int UserID {
			set
			{		
				if (DesignMode)
					return;
				
				m_session.UserID = value;
				
				if (m_session.KeyMode != SessionKeyModes.Predefined)
					m_session.Key = GenerateSessionKey(m_session.KeyMode);
			}
		}
		
		/// <summary>
		/// Hides Control.Name so that renaming the control also regenerates the session key, which
		/// embeds the name.
		/// </summary>
		public string Name {
			get {
				return base.Name;
			}
			set {
				base.Name = value;
				
				if (m_session.KeyMode != SessionKeyModes.Predefined)
					m_session.Key = GenerateSessionKey(m_session.KeyMode);
			}
		}

		public string NoRowsLabel { get; set; } = T.R("Brak pasujących wierszy");
		
		#region HiddenColumnsThreshold
		/// <summary>
		/// Passed to DataGridSettings.SetupEx and to the settings dialog.
		/// </summary>
		private int m_hiddenColumnsThreshold = 10;

		public int HiddenColumnsThreshold {
			get { return m_hiddenColumnsThreshold; }
			set { m_hiddenColumnsThreshold = value; }
		}
		#endregion

		public const int HIDDEN_COLUMNS_THRESHOLD = 10;
		public const int HIDDEN_COLUMNS_THRESHOLD_LORMENEX = 6;

		public bool MultiSelect {
			get { return dataGridView != null && dataGridView.MultiSelect; }
			set { if (dataGridView != null) dataGridView.MultiSelect = value; }
		}
		
		private bool m_PagingModeSwithingEnabled = true;

		public DataGridView DataGridView {
			get { return dataGridView; }
		}

		/// <summary>
		/// When both forced-paging optimisation settings are on, paging is always on and the toggle
		/// is off, whatever the stored settings say.
		/// </summary>
		public bool PagingModeSwithingEnabled {
			get {
				if (Ustawienia.OptimizeSelvaRio && Ustawienia.Optimization_ForcePaging)
					return false;
				return m_PagingModeSwithingEnabled;
			}
			set { m_PagingModeSwithingEnabled = value; }
		}

		public bool PagingMode {
			get {
				if (Ustawienia.OptimizeSelvaRio && Ustawienia.Optimization_ForcePaging)
					return true;
				
				return m_dataGridSettings.PagingMode;
			}
			set {
				m_dataGridSettings.PagingMode = value;
			}
		}

		/// <summary>
		/// Returned by GetIDForRowIndex for an out-of-range index or a non-int ID value. Callers
		/// compare against it instead of against -1.
		/// </summary>
		public const int NOTHING_SELECTED = Int32.MinValue;
		/// <summary>
		/// Value of m_latelySelectedRowIndex telling Show to reselect rows by the IDs in
		/// m_customSelection. -1 means no reselection, and a value of 0 or more is a row index on
		/// the page.
		/// </summary>
		private const int CUSTOM_SELECTION = -2;

		/// <summary>
		/// When true, a manual row height becomes the template height for all rows, is stored in
		/// settings, and triggers a reload.
		/// </summary>
		private bool m_resizeAllRows = true;

		public bool ResizeAllRows {
			get { return m_resizeAllRows; }
			set { m_resizeAllRows = value; }
		}

		private bool m_blockDataReloading = false;

		public bool BlockDataReloading {
			get { return m_blockDataReloading; }
			set { m_blockDataReloading = value; }
		}
		
		/// <summary>
		/// Turns off cell editing and the adding, editing and deleting of description rows.
		/// </summary>
		private bool m_blockRowManipulation = false;
		
		public bool BlockRowManipulation {
			get { return m_blockRowManipulation; }
			set { m_blockRowManipulation = value; }
		}		

		private List<DatabaseWatcherData> m_databaseWatcherDataList = new List<DatabaseWatcherData>();

		internal List<DatabaseWatcherData> DatabaseWatcherDataList {
			get { return m_databaseWatcherDataList; }
			set { m_databaseWatcherDataList = value; }
		}

		/// <summary>
		/// Auto-refresh is possible only after some watcher queries have been registered.
		/// </summary>
		private bool AllowAutoRefresh {
			get {
				if (m_databaseWatcherDataList.Count == 0)
					return false;
				return true;
			}
		}

		private bool m_isWarehouseIndependent;

		public bool IsWarehouseIndependent {
			get { return m_isWarehouseIndependent; }
			set { m_isWarehouseIndependent = value; }
		}
		
		private bool m_allowUpDownItemsOrdering;
		
		public bool AllowUpDownItemsOrdering {
			get { return m_allowUpDownItemsOrdering; }
			set { m_allowUpDownItemsOrdering = value; }
		}

		/// <summary>
		/// While set, every Show suppresses DataGridSelectionChanged during rebinding and clears
		/// the selection the grid makes when a data source is attached.
		/// </summary>
		private bool m_noSelectionAtFirstLoad;

		public bool NoSelectionAtFirstLoad {
			get { return m_noSelectionAtFirstLoad; }
			set { m_noSelectionAtFirstLoad = value; }
		}
		
		#region Links
		/// <summary>
		/// Name/ID column pairs that turn cells into links to the item or account form. A name
		/// column links only when its ID column is also in the grid and the user may edit that kind
		/// of record.
		/// </summary>
		private string m_linkItemNameColumn = "Nazwa";
		public string LinkItemNameColumn {
			get { return m_linkItemNameColumn; }
			set { m_linkItemNameColumn = value; }
		}

		private string m_linkItemIdColumn = "IDTowaru";
		public string LinkItemIdColumn {
			get { return m_linkItemIdColumn; }
			set { m_linkItemIdColumn = value; }
		}

		private string m_linkAccountNameColumn = "Kontrahent";
		public string LinkAccountNameColumn {
			get { return m_linkAccountNameColumn; }
			set { m_linkAccountNameColumn = value; }
		}

		private string m_linkAccountIDColumn = "IDKontrahenta";
		public string LinkAccountIDColumn {
			get { return m_linkAccountIDColumn; }
			set { m_linkAccountIDColumn = value; }
		}

		private bool m_autoLinkItemAndAccountColumns = true;
		public bool AutoLinkItemAndAccountColumns {
			get { return m_autoLinkItemAndAccountColumns; }
			set { m_autoLinkItemAndAccountColumns = value; }
		}
		#endregion

		/// <summary>
		/// A bool column that is itself hidden and makes every row with a true value bold.
		/// </summary>
		public string BoldColumn { get; set; }
		
		public List<string> HeavyColumns { get; set; } = new List<string>();
		
		public bool IsGrouppingActive { 
			get { return m_dataGridSettings != null && m_dataGridSettings.Groupping; } 
		}
		
		public bool NoLock {
			get { return m_dao.NoLock; }
			set { m_dao.NoLock = value; }
		}

		public event EventHandler<DataGridViewCellMouseEventArgs> CellMouseDoubleClick;
		public event EventHandler<DynamicGridBindedEventArgs> BindedEventHandler;
		public event EventHandler<DynamicGridBindedEventArgs> LoadedEventHandler;
		public event EventHandler<DataGridViewRowEventArgs> RowHeightChanged;
		public event EventHandler DataBeingReloadedEventHandler;
		public event EventHandler DataLoaded;
		public event EventHandler DataGridReturnPressed;
		public event EventHandler DataGridSelectionChanged;
		public event EventHandler<SelvaRioExceptionEventArgs> SelvaRioExceptionEventHandler;
		public event EventHandler<DataGridViewCellMouseEventArgs> CellMouseUp;
		public event EventHandler<DynamicGridRowEventArgs> DynamicGridRowMoveUp;
		public event EventHandler<DynamicGridRowEventArgs> DynamicGridRowMoveDown;

		/// <summary>
		/// Image preview currently shown for an image cell, or null when none is showing.
		/// </summary>
		private ImageToolTip m_imgToolTip;
		/// <summary>
		/// IDs to reselect after the next load when m_latelySelectedRowIndex is CUSTOM_SELECTION.
		/// </summary>
		private List<int> m_customSelection;
		/// <summary>
		/// A load result that arrived before the handle existed. DynamicGridCtrl_HandleCreated
		/// replays it once and clears it.
		/// </summary>
		private DataLoadedEventArgs m_dataLoadedEventArgsAfterHandleCreated;
		/// <summary>
		/// Key of the most recent fetch. Results carrying another key are ignored, so a second
		/// reload supersedes a first one still running.
		/// </summary>
		private ThreadKey m_latelyStartedThreadKey;
		/// <summary>
		/// Key of the most recent sum calculation started by BindLORMENEX.
		/// Dao_CalculationPerformedEventHandler ignores results with another key.
		/// </summary>
		private ThreadKey m_latelyStartedCalculationThreadKey;
		// Mono's InvokeRequired stays false on other threads until CreateHandle has finished, while IsHandleCreated is already true.
		private readonly System.Threading.Thread m_uiThread = System.Threading.Thread.CurrentThread;

		/// <summary>
		/// Registers the control in the static ActiveGrids list (left again when the parent's
		/// handle is destroyed), subscribes to the DAO's load, error and calculation events and to
		/// filter changes, and starts with every navigation button disabled.
		/// </summary>
		public DynamicGridCtrl() {
			ActiveGrids.Add(this);
			
			m_dao.DynamicGrid = this;
			m_imgFiltersOff = new Bitmap(Properties.Resources.filterGreen);
			m_imgFiltersOn = new Bitmap(Properties.Resources.filterRed);
			InitializeComponent();
			Disposed += DynamicGridCtrl_Disposed;
			
			toolTip.SetToolTip(btnFilters, T.R("Zarządzaj filtrami"));
			toolTip.SetToolTip(btnSettings, T.R("Układ kolumn"));
			toolTip.SetToolTip(btnAlarms, T.R("Alarmy"));

			toolStripMenuItemFilterManage.Text = T.R("Zarządzaj filtrami");
			toolStripMenuItemSaveFilters.Text = T.R("Zapisz filtry");
			toolStripMenuItemRemoveAllFilters.Text = T.R("Usuń wszystkie filtry");
			toolStripMenuItemSettings.Text = T.R("Układ kolumn");

			FindParentAndHookupItsDestroyEvent();

			dataGridView.KeyDown += dataGridView_KeyDown;
			dataGridView.CellPainting += dataGridView_CellPainting;
			dataGridView.CellFormatting += dataGridView_CellFormatting;

			m_dao.DAOExceptionRaisedEventHandler += Dao_DAOExceptionEventHandler;
			m_dao.DataLoadedEventHandler += Dao_DataLoadedEventHandler;
			m_dao.CalculationPerformedEventHandler += Dao_CalculationPerformedEventHandler;

			m_filter.FilterChangedEventHandler += Filter_FilterChangedEventHandler;
			this.HandleCreated += DynamicGridCtrl_HandleCreated;

			HookUpDataGridHandlers();
			UpdateNavigationButtons(false, false, false, false, false, false, false, "");
		}

		private void DynamicGridCtrl_Disposed(object sender, EventArgs e)
		{
			DAO.Dispose();
		}

		public void Initialize() {
			UpdateFiltersNames();
		}

		/// <summary>
		/// Show(null) empties the grid, leaves only filters and settings enabled, and raises
		/// DataLoaded.
		/// </summary>
		public void ClearBind() {
			Show(null);
		}

		/// <summary>
		/// db.R turns the file name into query text, and Bind does the rest.
		/// </summary>
		public void BindFromFile(string fileWithQuery, string idColumn, params SqlParameter[] parameters) {
			ConnectionString = db.BuildConnectionString();
			UserID = Ustawienia.IdUzytkownika;
			
			string query = db.R(fileWithQuery);
			Bind(query, idColumn, parameters);
		}

		public void BindFromSQL(string sqlQuery, string idColumn, params SqlParameter[] parameters) {
			ConnectionString = db.BuildConnectionString();
			UserID = Ustawienia.IdUzytkownika;
			Bind(sqlQuery, idColumn, parameters);
		}

		public void Bind(string sql, string idColumn, params SqlParameter[] parameters) {
			Bind(sql, idColumn, false, parameters);
		}
		
		/// <summary>
		/// Throws on an empty query or ID column. The caller's parameters come before the global
		/// ones from db. The ID column is hidden, settings are loaded only on the first bind, and
		/// sums are rebuilt. With dryBind everything is prepared but no data is fetched.
		/// </summary>
		public void Bind(string sql, string idColumn, bool dryBind, params SqlParameter[] parameters) {
			if (String.IsNullOrEmpty(sql))
				throw new ArgumentException("Puste zapytanie SQL");
			if (String.IsNullOrEmpty(idColumn))
				throw new ArgumentException("Brak wartości idColumn");
						
			ConnectionString = db.BuildConnectionString();
			UserID = Ustawienia.IdUzytkownika;
			
			// Resets the DAO before the new query, ID column and parameters are assigned.
			m_dao.ResetDAO();
			
			m_dao.SqlQuery = sql;
			m_dao.IdColumn = idColumn;
			List<SqlParameter> sqlParams = new List<SqlParameter>();
			sqlParams.AddRange(parameters);
			sqlParams.AddRange(db.GetGlobalSqlParams());
			m_dao.SqlParameters = sqlParams.ToArray();
			
			if (!m_columnsToHide.Contains(idColumn))
				m_columnsToHide.Add(idColumn);
			
			if (!m_settingsLoaded)
				LoadSettings();
			
			UpdateSumarizedColumns();
			
			if (LoadedEventHandler != null)
				LoadedEventHandler(this, new DynamicGridBindedEventArgs(m_dao.SqlConnectionString, m_dao.SqlQuery, m_dao.SqlParameters, m_dao.IdColumn));
			
			// The first load passes refreshToolbar false, so DataBeingReloadedEventHandler is not
			// raised for it.
			if (!dryBind)
				ReloadData(ReloadDataType.LoadFirstPage, false, true);
			
			m_isBinded = false;
		}

		/// <summary>
		/// Shows an already fetched DataTable instead of starting a fetch thread. The caller
		/// supplies the total count, the page starts at row 1, sums are calculated in the
		/// background, and Show runs at once. The control counts as bound from here on.
		/// </summary>
		public void BindLORMENEX(string sqlQuery, SqlParameter[] sqlParameters, string idColumn,
			DataTable dataTable, int totalRowsCnt, string whereClause, string[] columns, string[] columnsTypes, string text)
		{
			m_dao.ResetDAO(columns, columnsTypes, whereClause);
			m_dao.SqlQuery = sqlQuery;
			m_dao.IdColumn = idColumn;
			m_dao.SqlParameters = sqlParameters;
			if (m_sumarizedColumns.Count > 0)
				m_latelyStartedCalculationThreadKey = m_dao.Calculate(m_sumarizedColumns, Filter, GetNotVisibleColumns());
			HideColumn(idColumn);

			m_totalRowsCount = totalRowsCnt;
			m_topRowIndex = 1;

			if (!m_settingsLoaded)
				LoadSettings();

			// Stops any running fetch, whose result would still carry the current thread key and
			// replace the table shown here.
			m_dao.CancelCurrentSqlCommand();
			Show(dataTable);
			if (!m_isBinded) {
				m_isBinded = true;
				
				if (BindedEventHandler != null)
					BindedEventHandler(this, null);
			}

			if (!String.IsNullOrEmpty(text)) {
				text = text.ToLower();

				foreach (DataGridViewRow row in dataGridView.Rows) {
					StringBuilder rowText = new StringBuilder();
					foreach (DataGridViewCell cell in row.Cells) {
						if (cell.Visible && cell.Value != null && cell.Value != DBNull.Value) {
							rowText.Append(cell.Value.ToString());
						}
					}

					// The first row whose visible cell texts, joined, contain the search text
					// ignoring case is selected and scrolled to. Texts are joined without
					// separators, so cells 'AB' and 'C' match a search for 'bc'.
					if (rowText.ToString().ToLower().Contains(text)) {
						dataGridView.ClearSelection();
						row.Selected = true;
						dataGridView.FirstDisplayedScrollingRowIndex = row.Index;
						return;
					}
				}
			}
		}

		#region Show sub-functions		
		/// <summary>
		/// Blocks column-order events, hides and unbinds the grid, disables the navigation buttons
		/// and centres the loading label. The grid becomes visible again in Show(DataTable).
		/// </summary>
		public void ShowLoading()
		{
			m_blockColumnIndexChangeEvent = true;
			dataGridView.Hide();
			// An InvalidOperationException from clearing the data source is only logged, so the
			// loading state is still shown.
			try {
				dataGridView.DataSource = null;
			} catch (InvalidOperationException ex) {
				Trace.TraceWarning("Ignoruję wyjątek podczas czysczenia DataSource: " + ex.Message);
			}
			Show();
			UpdateNavigationButtons(false, false, false, false, false, false, false, "");
			ShowWaitingLabel();
		}
		
		/// <summary>
		/// Rebuilds the grid for a new result. It cancels an open edit, rebinds, swaps cell
		/// templates for edit modes and nullable check boxes, then applies visibility, formats,
		/// headers, link fonts, order and widths from settings. In paging mode it trims extra rows;
		/// it then sets navigation, restores the selection and bold rows, and raises DataLoaded.
		/// Column events stay unhooked for the whole rebuild, so layout changes made here are not
		/// saved as user choices.
		/// </summary>
		public void Show(DataTable dataTable) {
			if (m_editedCell != null) {
				m_editedCell = null;
				dataGridView.CancelEdit();
				dataGridView.EndEdit();
			}
			KillImagePreviewToolTip();
			lblLoading.Visible = false;

			m_dictCellsWithLinks.Clear();
			
			// A null table is used after a DAO error and by ClearBind. The grid is emptied, only
			// filters and settings stay enabled, and the column handlers are left as they were.
			if (dataTable == null) {
				dataGridView.DataSource = null;
				dataGridView.PerformLayout();
				dataGridView.Show();
				UpdateNavigationButtons(false, false, false, false, true, true, false, "");
				if (DataLoaded != null)
					DataLoaded(this, new EventArgs());
				return;
			}

			UnhookDataGridHandlers();
			// Brings the settings' column list in line with the DAO's current columns and types
			// before any column is read below.
			m_dataGridSettings.SetupEx(m_dao.Columns, m_dao.ColumnsTypes, ColumnsToHide, HiddenColumnsThreshold);

			if (m_noSelectionAtFirstLoad)
				m_blockDataGridSelectionEvent = true;
			
			// ustawiamy offset na 0
			// w przeciwnym razie DataGridView wali sie na dispose bez dwóch zdań
			// http://social.msdn.microsoft.com/Forums/en-US/winforms/thread/9df95935-02db-40cf-8f98-f84bf105d123
			dataGridView.HorizontalScrollingOffset = 0;
			dataGridView.DataSource = null;
			dataGridView.Rows.Clear();
			dataGridView.Columns.Clear();
			GC.Collect();
			
			dataGridView.DataSource = dataTable;

			dataGridView.PerformLayout();

			m_blockDataGridSelectionEvent = false;
			if (m_noSelectionAtFirstLoad)
				dataGridView.ClearSelection();

			Dictionary<string, int> mapColumnToDisplayIndex = new Dictionary<string, int>();

			dataGridView.SuspendLayout();

			for (int i = 0; i < dataGridView.Columns.Count; i++) {
				DataGridViewColumn column = dataGridView.Columns[i];

				if (IsHidden(column.Name))
					continue;

				DGCColumnProperties dgcColumnProperties = m_dataGridSettings.GetColumnProperties(column.Name);
				// Jeżeli dgcColumnProperties może nie istnieć w ustawieniach i wtedy liczone będzie że Hidden == false.
				// Sposób sprawdzenia wyżej odnosi się tylko do istniejacych w liście ustawień kolumn.
				if (dgcColumnProperties != null && dgcColumnProperties.Hidden)
					continue;

				// Changing CellTemplate affects only cells created afterwards, so a column whose
				// template changed is removed and inserted again at the same index to recreate its
				// cells.
				bool requiresSwap = false;
				if (!IsColumnEditable(column.Name)) {
					column.ReadOnly = true;
				} else {
					column.ReadOnly = false;
					if (m_mapColumnEditMode[column.Name].Type == DynamicGridCtrlEditTypes.Date && !(column.CellTemplate is CalendarCell)) {
						column.CellTemplate = new CalendarCell();
						requiresSwap = true;
					} else if (m_mapColumnEditMode[column.Name].Type == DynamicGridCtrlEditTypes.ComboBox && !(column.CellTemplate is ComboBoxCell)) {
						column.CellTemplate = new ComboBoxCell(m_mapColumnEditMode[column.Name].Items, m_mapColumnEditMode[column.Name].AutoComplete);
						requiresSwap = true;
					}
				}

				if (column.CellTemplate is DataGridViewCheckBoxCell) {
					DataGridViewCheckBoxCell checkBoxTemplate = (column.CellTemplate as DataGridViewCheckBoxCell);
					// Three-state with DBNull as the indeterminate value lets NULL in a bit column
					// show as the indeterminate box.
					checkBoxTemplate.ThreeState = true;
					checkBoxTemplate.IndeterminateValue = DBNull.Value;
					requiresSwap = true;
				}
				
				if (requiresSwap) {
					dataGridView.Columns.RemoveAt(i);
					dataGridView.Columns.Insert(i, column);
				}
			}			
			
			dataGridView.ResumeLayout();
			dataGridView.SuspendLayout();
						
			foreach (DataGridViewColumn column in dataGridView.Columns) {
				// Hidden columns and the bold-marker column are made invisible and get no
				// properties, headers or link styling.
				if (IsHidden(column.Name) || column.Name == BoldColumn) {
					column.Visible = false;
					continue;
				}

				DGCColumnProperties dgcColumnProperties = m_dataGridSettings.GetColumnProperties(column.Name);
				column.Visible = !dgcColumnProperties.Hidden;
				column.Tag = dgcColumnProperties;

				if (dgcColumnProperties.IsPrecisionable) {
					int precision = dgcColumnProperties.Precision;
					// Precision 3 gives format N3, so 1234.5 shows as 1,234.500 in an English
					// culture. A negative precision falls back to N2.
					column.DefaultCellStyle.Format = precision >= 0 ? "N" + precision : "N2";
					column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				}

				if (magazyn.Commons.Utils.TypeUtils.IsDate(column.ValueType)) {
					if (dgcColumnProperties.DateFormat == DGCDateTimeFormat.DateLong)
						column.DefaultCellStyle.Format = "D";
					else if (dgcColumnProperties.DateFormat == DGCDateTimeFormat.DateShort)
						column.DefaultCellStyle.Format = "d";
					else
						column.DefaultCellStyle.Format = "";
					column.DefaultCellStyle.NullValue = string.Empty;
				}

				string headerText = dgcColumnProperties.DisplayName;
				// Only a display name still equal to the column name is translated, so a name set
				// by the user appears as typed. A column with an active sub-filter gets asterisks
				// around its header.
				if (headerText == column.Name)
					headerText = T.R(headerText);
				if (Filter != null && Filter.ContainsSubFilter(column.Name))
					column.HeaderText = '*' + headerText + '*';
				else
					column.HeaderText = headerText;

				// Only visible columns take part in the reordering below.
				if (column.Visible)
					mapColumnToDisplayIndex[column.Name] = dgcColumnProperties.DisplayIndex;

				if (IsColumnLinkable(column.Index) != ColumnLinkTypes.None) {
					if (m_fontLinkable == null)
						m_fontLinkable = new Font(dataGridView.Font, FontStyle.Underline);
					column.DefaultCellStyle.Font = m_fontLinkable;
					column.DefaultCellStyle.ForeColor = m_linkColor;
					dgcColumnProperties.IsLink = true;
				}
			}
			dataGridView.ResumeLayout();
			dataGridView.Show();

			// Hidden columns are moved to the front of the display order, so the visible ones can
			// be numbered upward from invisibleColumns in their saved order.
			int invisibleColumns = 0;
			foreach (DataGridViewColumn column in dataGridView.Columns) {
				if (!column.Visible) {
					column.DisplayIndex = 0;
					invisibleColumns++;
				}
			}

			// Blocks dataGridView_ColumnDisplayIndexChanged so the assignments below are not
			// recorded as user moves.
			m_blockColumnIndexChangeEvent = true;

			int firstIndex = invisibleColumns;
			List<string> orderedColumns = GetOrderedColumns(mapColumnToDisplayIndex);
			foreach (string columnName in orderedColumns) {
				dataGridView.Columns[columnName].DisplayIndex = firstIndex++;
			}

			m_blockColumnIndexChangeEvent = false;
			// Wherever the grid did not keep a saved index, the settings take the index actually
			// shown, so the next save matches the screen.
			foreach (DataGridViewColumn column in dataGridView.Columns) {
				DGCColumnProperties dgcColumnProperties = m_dataGridSettings.GetColumnProperties(column.Name);
				if (dgcColumnProperties != null && dgcColumnProperties.DisplayIndex != column.DisplayIndex) {
					Trace.TraceWarning("Uwaga: indeks kolumny uległ zmianie w stosunku do indeksu zapisanego w ustawieniach: "+column.Name+", inx: "+column.DisplayIndex+", z ustawień: "+dgcColumnProperties.DisplayIndex);
					dgcColumnProperties.DisplayIndex = column.DisplayIndex;
				}
			}
			
			for (int i=0;i<dataGridView.Columns.Count;i++)
				Trace.TraceInformation("Indeks na kolumnie: "+dataGridView.Columns[i].Name+": "+dataGridView.Columns[i].DisplayIndex);
			
			dataGridView.SuspendLayout();
			foreach (DataGridViewColumn column in dataGridView.Columns) {
				if (IsHidden(column.Name)) {
					column.Visible = false;
				} else {
					DGCColumnProperties dgcColumnProperties = m_dataGridSettings.GetColumnProperties(column.Name);
					if (column is DataGridViewImageColumn) {
						((DataGridViewImageColumn)column).ImageLayout = DataGridViewImageCellLayout.Zoom;
						if (dgcColumnProperties.Width > 0)
							column.Width = dgcColumnProperties.Width;
						else
							dataGridView.AutoResizeColumn(column.Index, DataGridViewAutoSizeColumnMode.ColumnHeader);
					} else {
						// A saved width wins. Otherwise text columns are sized to their content,
						// but only below 10000 rows, because that measures every cell; longer
						// results keep the default width.
						if (dgcColumnProperties.Width > 0)
							column.Width = dgcColumnProperties.Width;
						else if (dataGridView.Rows.Count < 10000)
							dataGridView.AutoResizeColumn(column.Index, DataGridViewAutoSizeColumnMode.AllCells);
					}

					// Sortowanie jest wykonywane po stronie serwera, dlatego DataGridView nie sortuje samo,
					// a jedynie wyświetla znaczki sortowania.
					column.SortMode = DataGridViewColumnSortMode.Programmatic;

					bool asc = true;
					if (IsColumnSorted(column.Name, out asc))
						column.HeaderCell.SortGlyphDirection = asc ? System.Windows.Forms.SortOrder.Ascending : System.Windows.Forms.SortOrder.Descending;
				}
			}
			dataGridView.ResumeLayout();

			// w trybie stronicowania usuń wszystkie wiersze
			// spoza wierszy widzianych na ekranie
			if (PagingMode) {
				// The fetch may return more rows than fit. For example, 25 rows fetched with room
				// for 20 drops the last 5, and btnRight_Click then advances by the 20 actually
				// shown.
				m_rowsPerPage = GetVisibleItemsCount(m_sumarizedColumns != null && m_sumarizedColumns.Count > 0);
				int extraRows = dataGridView.Rows.Count - m_rowsPerPage;
				if (extraRows > 0) {
					for (int i = 0; i < extraRows; ++i) {
						dataGridView.Rows.RemoveAt(dataGridView.Rows.Count - 1);
					}
				}
			}
			
			Show();
			RepositionControls();

			int count = dataGridView.Rows.Count;
			// Row numbers are 1-based. For example, top row 21 with 20 rows shown and 45 in total
			// enables back and forward (40 < 45) and reads rows 21 to 40 of 45. On the last page,
			// top 41 with 5 rows reads 41 to 45.
			bool left2En = m_topRowIndex > 1;
			bool lefEn = m_topRowIndex > 1;
			bool rightEn = m_topRowIndex + count - 1 < m_totalRowsCount;
			bool right2En = m_topRowIndex + count - 1 < m_totalRowsCount;
			bool filterEn = true;
			bool settingsEn = true;
			bool pagingEn = PagingModeSwithingEnabled;
			string labelText = dataGridView.Rows.Count > 0 ? T.R("wiersze od") + " " + 
				m_topRowIndex + " " + T.R("do") + " " + (m_topRowIndex + count - 1 > m_totalRowsCount ? m_totalRowsCount : m_topRowIndex + count - 1) + " " + T.R("z") + " " + m_totalRowsCount : "";
			UpdateNavigationButtons(left2En, lefEn, rightEn, right2En, filterEn, settingsEn, pagingEn, labelText);

			// Selects the first row at or after the saved index and makes its first visible cell
			// current. When the page now has fewer rows than that index, nothing is selected. The
			// scroll position is restored only when it is above 0 and within the rows.
			if (m_latelySelectedRowIndex >= 0) {
				if (m_firstDisplayedScrollingRowIndex > 0 && m_firstDisplayedScrollingRowIndex < dataGridView.Rows.Count) {
					try {
						dataGridView.FirstDisplayedScrollingRowIndex = m_firstDisplayedScrollingRowIndex;
					} catch (Exception ex){
						Trace.TraceWarning("Błąd podczas ustawiania FirstDisplayedScrollingRowIndex (ignoruję): "+ex);
					}
				}

				dataGridView.ClearSelection();
				foreach (DataGridViewRow row in dataGridView.Rows) if (row.Index >= m_latelySelectedRowIndex) {
						row.Selected = true;
						foreach (DataGridViewCell cell in row.Cells)
							if (cell.Visible) {
								dataGridView.CurrentCell = cell;
								break;
							}
						break;
					}
			} else if (m_latelySelectedRowIndex == CUSTOM_SELECTION && m_customSelection != null) {
				// Every row whose ID is in the list is selected, and the current cell ends up on
				// the last such row.
				dataGridView.ClearSelection();
				foreach (DataGridViewRow row in dataGridView.Rows) {
					int rowID = GetIDForRowIndex(row.Index);
					if (m_customSelection.Contains(rowID)) {
						row.Selected = true;
						foreach (DataGridViewCell cell in row.Cells)
							if (cell.Visible) {
								dataGridView.CurrentCell = cell;
								break;
							}
					}
				}
			}

			// Applied only when the marker column exists and is bool. The bold font is shared by
			// all rows marked true.
			if (!magazyn.Commons.Utils.Str.IsEmpty(BoldColumn) && dataGridView.Columns.Contains(BoldColumn) && dataGridView.Columns[BoldColumn].ValueType == typeof(bool)) {
				int inx = dataGridView.Columns[BoldColumn].Index;
				Font fontBold = new Font(dataGridView.DefaultCellStyle.Font, FontStyle.Bold);
				foreach (DataGridViewRow row in dataGridView.Rows) {
					if (row.Cells[inx].Value is bool && (bool)row.Cells[inx].Value)
						row.DefaultCellStyle.Font = fontBold;
				}
			}

			HookUpDataGridHandlers();

			m_blockColumnIndexChangeEvent = false;
			if (DataLoaded != null)
				DataLoaded(this, new EventArgs());
		}

		/// <summary>
		/// A _HIDDEN_ prefix in the query hides a column without it being listed in ColumnsToHide.
		/// </summary>
		private bool IsHidden(string colName) {
			if (colName.StartsWith("_HIDDEN_"))
				return true;

			return ColumnsToHide.Contains(colName);
		}
		
		/// <summary>
		/// Sorts names by saved display index, with -1 (no saved place) counted as 1000 so such
		/// columns go last; ties follow the column order in the data. For example, A:2, B:-1, C:0
		/// and D:2, with D before A in the data, give C, D, A, B.
		/// </summary>
		private List<string> GetOrderedColumns(Dictionary<string, int> mapColumnToDisplayIndex) {
			string[] strlst = new string[mapColumnToDisplayIndex.Count];
			mapColumnToDisplayIndex.Keys.CopyTo(strlst, 0);
			List<string> res = new List<string>(strlst);
			res.Sort(delegate(string colName1, string colName2) {
			    DataGridViewColumn col1 = dataGridView.Columns[colName1];
			    DataGridViewColumn col2 = dataGridView.Columns[colName2];

			    int a = mapColumnToDisplayIndex[col1.Name];
			    if (a == -1)
			        a = 1000;

			    int b = mapColumnToDisplayIndex[col2.Name];
			    if (b == -1)
			        b = 1000;

			    if (a < b)
			        return -1;
			    	
			    if (a == b) {
			        if (col1.Index < col2.Index)
			            return -1;
			        else if (col1.Index > col2.Index)
			            return 1;
			        else
			            return 0;
			    }
			    
			    return 1;
			});
			return res;
		}
		#endregion

		/// <summary>
		/// Lays the control out from the bottom up: the footer along the bottom edge when there are
		/// sums, the button row above it, the labels right-aligned on that row, and the grid
		/// filling the rest. Buttons go left to right in a fixed order, skipping unwanted ones:
		/// first and previous in paging mode, the paging toggle, next and last, filters, alarms,
		/// settings (needs AllowEditDGCColumnSettings), close.
		/// </summary>
		private void RepositionControls() {
			int margin = 2;
			Size btnSize = new Size(btnLeftEnd.Width, btnLeftEnd.Height);
			int verCoord = Height - btnSize.Height - 2 * margin;

			// ustaw footer jeśli niezbędny
			if (PrepareFooter()) {
				panelFooter.Visible = true;
				panelFooter.Width = Width - 3 * margin;
				// A line for each line the sums wrap to at this width, so that every sum shows.
				panelFooter.Height = Math.Max(dataGridView.ColumnHeadersHeight, TextRenderer.MeasureText(labelFooter.Text, labelFooter.Font,
					new Size(panelFooter.ClientSize.Width, 0), TextFormatFlags.WordBreak).Height + panelFooter.Height - panelFooter.ClientSize.Height);
				panelFooter.Location = new Point(margin, Height - panelFooter.Height - 2 * margin);
				verCoord = panelFooter.Location.Y - margin - btnLeftEnd.Height;
			} else
				panelFooter.Visible = false;

			// ukryj wszystko
			btnLeftEnd.Visible = false;
			btnLeft.Visible = false;
			btnRight.Visible = false;
			btnRightEnd.Visible = false;
			btnClose.Visible = false;
			btnAlarms.Visible = false;

			List<Button> visibleButtons = new List<Button>();
			
			if (PagingMode) {
				visibleButtons.Add(btnLeftEnd);
				visibleButtons.Add(btnLeft);
			}
			
			if (PagingModeSwithingEnabled) {
				visibleButtons.Add(btnPgMode);
			} else {
				btnPgMode.Visible = false;
			}
			
			if (PagingMode) {
				visibleButtons.Add(btnRight);
				visibleButtons.Add(btnRightEnd);
			}
		
			visibleButtons.Add(btnFilters);
			if (m_showAlarmsButton)
				visibleButtons.Add(btnAlarms);

			if (magazyn.Logika.DAO.PermissionsDAO.Instance.IsSettingAllowed("AllowEditDGCColumnSettings"))
				visibleButtons.Add(btnSettings);
			else
				btnSettings.Visible = false;		

			if (m_showCloseButton)
				visibleButtons.Add(btnClose);

			// pokaż przyciski

			int x = margin;
			foreach (Button visibleButton in visibleButtons) {
				visibleButton.Visible = true;
				visibleButton.Location = new Point(x, verCoord);
				x += btnSize.Width + margin;
			}
						
			// The labels are right-aligned, but they are pushed right of the last button when they
			// would overlap it.
			int labelPos = Width - label.Width - 5;
			if (labelPos - lblSelection.Width < x)
				labelPos = x + margin + lblSelection.Width;
			
			label.Location = new Point(labelPos, verCoord + (btnSize.Height - label.Height) / 2);
			lblSelection.Location = new Point(label.Left - lblSelection.Width, label.Location.Y);
			
			dataGridView.Location = new Point(0, 0);
			dataGridView.Width = Width;
			dataGridView.Height = verCoord - margin;

			if (PagingMode) {
				btnPgMode.Image = Properties.Resources.DisablePaging;
				toolTip.SetToolTip(btnPgMode, T.R("Pokaż wszystkie wiersze"));
			} else {
				btnPgMode.Image = Properties.Resources.EnablePaging;
				toolTip.SetToolTip(btnPgMode, T.R("Podziel wiersze na strony"));
			}
		}

		/// <summary>
		/// Builds the footer from the sums that have a value, each as label and value separated by
		/// four spaces. Numeric values use the column's precision, N2 by default, so 'Razem' 1234.5
		/// reads 'Razem 1,234.50' in an English culture. It returns true whenever sum columns
		/// exist, even with no values yet, so the footer space is already reserved while sums are
		/// calculated.
		/// </summary>
		private bool PrepareFooter() {
			if (m_sumarizedColumns == null || m_sumarizedColumns.Count == 0) {
				labelFooter.Text = "";
				return false;
			}

			string text = "";

			foreach (ColumnSumarizeItem sumCol in m_sumarizedColumns) {
				string format = "N2";
				DGCColumnProperties cp = m_dataGridSettings.GetColumnProperties(sumCol.Column);
				if (cp != null && cp.Precision >= 0)
					format = "N" + cp.Precision;

				if (sumCol.Value != null) {
					if (text.Length > 0)
						text += "    ";

					string subText = "";
					if (magazyn.Commons.Utils.TypeUtils.IsNumeric(sumCol.Value.GetType()))
						subText = string.Format( "{0:" + format + "}", sumCol.Value);
					else
						subText = sumCol.Value.ToString();
					
					text += sumCol.Label + " " + subText;
				}
			}

			labelFooter.Text = text;

			return true;
		}

		public void ReloadData(ReloadDataType reloadDataType) {
			ReloadData(reloadDataType, true, true);
		}
		public void ReloadData(ReloadDataType reloadDataType, List<int> customSelection) {
			ReloadData(reloadDataType, customSelection, true, true);
		}

		public void ReloadData(ReloadDataType reloadDataType, bool refreshToolbar, bool performCalculations) {
			ReloadData(reloadDataType, null, refreshToolbar, performCalculations);
		}
		
		/// <summary>
		/// Records what to restore after the load (row index, custom IDs, scroll position), shows
		/// the loading state, recomputes the page size and starts an asynchronous fetch whose key
		/// becomes the latest. It throws when no ID column is set, but does nothing while reloading
		/// is blocked or after disposal.
		/// </summary>
		public void ReloadData(ReloadDataType reloadDataType, List<int> customSelection, bool refreshToolbar, bool performCalculations) {
			if (String.IsNullOrEmpty(m_dao.IdColumn))
				throw new ArgumentException("Brak ustawionej wartości DAO.IdColumn");

			if (m_blockDataReloading)
				return;

			if (IsDisposed)
				return;

			m_customSelection = null;
			if (reloadDataType == ReloadDataType.LoadFirstPage) {
				m_topRowIndex = 1;
				m_latelySelectedRowIndex = -1;
			} else if (reloadDataType == ReloadDataType.LeaveCurrentPageWithSelection && dataGridView.SelectedRows.Count > 0) {
				// LeaveCurrentPageWithSelection with nothing selected, and the Default type, keep
				// whatever m_latelySelectedRowIndex held before.
				m_latelySelectedRowIndex = dataGridView.SelectedRows[0].Index;
			} else if (reloadDataType == ReloadDataType.LeaveCurrentPageWithoutSelection) {
				m_latelySelectedRowIndex = -1;
			} else if (reloadDataType == ReloadDataType.CustomSelection) {
				m_latelySelectedRowIndex = CUSTOM_SELECTION;
				m_customSelection = customSelection;
			}

			// The scroll position is kept only without paging and only for the two Leave types. In
			// paging mode the page itself is the position.
			if ((PagingMode && reloadDataType == ReloadDataType.LoadFirstPage) || reloadDataType == ReloadDataType.CustomSelection)
				m_firstDisplayedScrollingRowIndex = -1;
			else if (!PagingMode && (reloadDataType == ReloadDataType.LeaveCurrentPageWithoutSelection || reloadDataType == ReloadDataType.LeaveCurrentPageWithSelection)) {
				m_firstDisplayedScrollingRowIndex = dataGridView.FirstDisplayedScrollingRowIndex;
			} else {
				m_firstDisplayedScrollingRowIndex = -1;
			}

			ShowLoading();

			// The page size depends on the current height and on whether a footer takes room. -1
			// asks for all rows.
			if (PagingMode)
				m_rowsPerPage = GetVisibleItemsCount(m_sumarizedColumns != null && m_sumarizedColumns.Count > 0);
			else
				m_rowsPerPage = -1;
			
			UpdateSumarizedColumns();
			
			m_latelyStartedThreadKey = m_dao.StartFetchingThread(
				m_topRowIndex,
				m_rowsPerPage,
				m_filter,
				SortingInfo,
				m_sumarizedColumns,
				performCalculations || m_sumarizedColumnsChanged,
				GetNotVisibleColumns()
			);
			// Cleared after the fetch has been told to calculate, so a changed sum list forces
			// exactly one calculation.
			m_sumarizedColumnsChanged = false;

			if (DataBeingReloadedEventHandler != null & refreshToolbar)
				DataBeingReloadedEventHandler(this, new EventArgs());
		}
		
		/// <summary>
		/// Returns the columns hidden in settings plus ColumnsToHide entries, except the ID column
		/// and any entry starting with 'ID'.
		/// </summary>
		public List<string> GetNotVisibleColumns() 
		{
			List<string> notVisibleCols = m_dataGridSettings.GetNotVisibleColumns();
			foreach (string col in m_columnsToHide) {
				if (col != m_dao.IdColumn && !notVisibleCols.Contains(col) && !col.StartsWith("ID"))
					notVisibleCols.Add(col);
			}
			return notVisibleCols;
		}

		#region Events
		/// <summary>
		/// After a divider double-click, the divider handler has stored AUTO_WIDTH and recorded the
		/// width the column had at that moment. The grid's automatic resize that follows is stored
		/// only if it ends on that same width, so AUTO_WIDTH normally survives. Any other width
		/// change is stored, and the marker is reset after one event.
		/// </summary>
		private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
			if (m_widthChangedByDivider == -1 || e.Column.Width == m_widthChangedByDivider) {
				m_dataGridSettings.SetColumnWidth(e.Column.Name, e.Column.Width);
			}
			m_widthChangedByDivider = -1;
		}

		private Color m_linkColor = Color.Black;
		/// <summary>
		/// Per-cell cache of link detection used for the cursor, keyed by (column, row). Show
		/// clears it because the indices refer to the previous data.
		/// </summary>
		private Dictionary<KeyValuePair<int, int>, bool> m_dictCellsWithLinks = new Dictionary<KeyValuePair<int, int>, bool>();

		/// <summary>
		/// Text cells whose value looks like a link are underlined. For the internal link format
		/// only its display text is shown, while the raw value stays in the cell for the click
		/// handler.
		/// </summary>
		private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if (e.ColumnIndex == -1 || e.RowIndex == -1)
				return;

			if (dataGridView.Columns[e.ColumnIndex].CellType == typeof (DataGridViewTextBoxCell)) {
				DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridView[e.ColumnIndex, e.RowIndex];
				if (cell.Value is string) {
					int textLinkable = magazyn.Commons.Utils.UrlUtils.IsTextLinkable((string)cell.Value);
					string text, target;
					bool internalLink = magazyn.Commons.Utils.UrlUtils.IsInternalLinkFormat((string)cell.Value, out text, out target);
					if (textLinkable != 0 || internalLink) {
						if (m_fontLinkable == null)
							m_fontLinkable = new Font(dataGridView.Font, FontStyle.Underline);
						cell.Style.Font = m_fontLinkable;
						cell.Style.ForeColor = m_linkColor;

						if (internalLink) {
							e.Value = text;
							e.FormattingApplied = true;
						}
					}
				}
			}
		}
		
		private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
			if (e.ColumnIndex == -1 || e.RowIndex == -1)
				return;

			// w czystym DataGridView można ustawiać null jako wartości w DataGridViewImageCell. Niestety nie w DBDataGridView,
			// dlatego podmieniam nulle na puste bitmapy.

			if (dataGridView.Columns[e.ColumnIndex].CellType == typeof (DataGridViewImageCell)) {
				if (e.Value == DBNull.Value) {
					dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = new Bitmap(1, 1);
				}
			}
		}

		private void dataGridView_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e) {
			if (e.ColumnIndex >= 0 && e.ColumnIndex < dataGridView.Columns.Count) {
				m_dataGridSettings.SetColumnWidth(dataGridView.Columns[e.ColumnIndex].Name, DGCColumnProperties.AUTO_WIDTH);
				m_widthChangedByDivider = dataGridView.Columns[e.ColumnIndex].Width;
			}
		}

		/// <summary>
		/// Enter raises DataGridReturnPressed. Ctrl+Q shows the last SQL query, and
		/// Ctrl+Alt+Shift+Z shows it with the parameters filled in.
		/// </summary>
		private void dataGridView_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return && DataGridReturnPressed != null) {
				DataGridReturnPressed(this, new EventArgs());
			} else if (e.Control && e.KeyCode == Keys.Q) {
				MsgBox.ShowInfoT(T.R("Zapytanie SQL:") + m_dao.LastSqlQuery);
			} else if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.Z) {
				MsgBox.ShowInfoT(m_dao.LastSqlQueryFilled);
			}
		}

		// obługa zmiany kolejności kolumn
		private bool m_blockColumnIndexChangeEvent = false;

		/// <summary>
		/// Records a column moved by the user into settings. Ignored while Show reorders columns
		/// and while the parent form has not finished creating its handle.
		/// </summary>
		private void dataGridView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
			if (m_blockColumnIndexChangeEvent)
				return;

			if (ParentForm != null && ParentForm is magazyn.Forms.Base.SelvaRioForm && !(ParentForm as magazyn.Forms.Base.SelvaRioForm).IsCreateHandleFinished)
				return;
			
			if ((ParentForm is magazyn.Forms.Base.SelvaRioForm && !((magazyn.Forms.Base.SelvaRioForm)ParentForm).IsCreateHandleFinished))
				return;

			int newDisplayIndex = e.Column.DisplayIndex;
			m_dataGridSettings.SetDisplayIndex(e.Column.Name, newDisplayIndex);
			Trace.TraceInformation(" Ustawiam index kolumny "+e.Column.Name+" na "+newDisplayIndex);
		}

		/// <summary>
		/// For example: height 400, a button row of 25+4=29, a header of 23 and a scrollbar of 17,
		/// with no footer, leave 331 pixels; 22-pixel rows then give 15. A footer also takes the
		/// larger of header and footer height plus 2. Less room than one row still gives 1.
		/// </summary>
		public int GetVisibleItemsCount(bool isFooter) {
			int margin = 2;
			int extrabottomItemsHeight = btnClose.Height + 2 * margin;
			if (isFooter) {
				// reprezentuje footer
				extrabottomItemsHeight += Math.Max(dataGridView.ColumnHeadersHeight, panelFooter.Height) + margin;
			}

			int dataGridViewDrawableHeight = Height - extrabottomItemsHeight - dataGridView.ColumnHeadersHeight - SystemInformation.HorizontalScrollBarHeight;
			int visibleRowsHeight = dataGridView.RowTemplate.Height;
			if (DataGridSettings.RowTemplateHeight != -1 && ResizeAllRows)
				visibleRowsHeight = DataGridSettings.RowTemplateHeight;
			int res = dataGridViewDrawableHeight / visibleRowsHeight;
			if (dataGridViewDrawableHeight < visibleRowsHeight)
				res = 1;
			if (res < 0)
				res = 0;
			return res;
		}

		/// <summary>
		/// The filters button is also disabled while grouping is on, and the alarms button follows
		/// settingsEn. The grouping prefix is added to the label text here.
		/// </summary>
		public void UpdateNavigationButtons(bool leftEndEn, bool leftEn, bool rightEn, bool rightEndEn, bool filterEn, bool settingsEn, bool pagingEn, string labelText) {
			btnLeft.Enabled = leftEn;
			btnLeftEnd.Enabled = leftEndEn;
			btnRight.Enabled = rightEn;
			btnRightEnd.Enabled = rightEndEn;
			btnFilters.Enabled = filterEn && !m_dataGridSettings.Groupping;
			btnSettings.Enabled = settingsEn;
			btnAlarms.Enabled = settingsEn;
			btnPgMode.Enabled = pagingEn;
			label.Text = labelText;
			
			if (m_dataGridSettings.Groupping)
				label.Text = T.R("Grupowanie wyników: ") + label.Text;

			label.Location = new Point(Width - label.Width, label.Location.Y);
			
			UpdateSelectionLabel(dataGridView.SelectedRows.Count);
		}
		
		private void UpdateSelectionLabel(int count) {
			if (count > 0 && MultiSelect) {
				lblSelection.Visible = true;
				lblSelection.Text = magazyn.Commons.Utils.Str.FormatMessage(T.R("Zaznaczono wierszy: @1;"), count);
				lblSelection.Location = new Point(label.Left - lblSelection.Width, label.Location.Y);
			} else {
				lblSelection.Visible = false;
				lblSelection.Text = "";
			}
		}

		private void ShowWaitingLabel() {
			int x = (dataGridView.Width - lblLoading.Size.Width) / 2;
			if (x < 0)
				x = 0;
			int y = (dataGridView.Height - lblLoading.Size.Height) / 2;
			if (y < 0)
				y = 0;
			lblLoading.Location = new Point(x, y);
			lblLoading.Visible = true;
		}

		#region Dodawanie/edycja kolumn w menu kontekstowym
		DataGridViewColumn m_latelyClickedColumn = null;

		/// <summary>
		/// The column travels in the menu item's Tag, set in btnFilters_Click.
		/// </summary>
		private void toolStripMenuItemAddEditColumn_Click(object sender, EventArgs e) {
			if (sender == null)
				throw new ArgumentNullException("sender");

			DataGridViewColumn column = (DataGridViewColumn)((ToolStripMenuItem)sender).Tag;
			if (column != null)
				ShowAddEditFiltersDialog(column);
		}

		/// <summary>
		/// m_latelyClickedColumn is the column whose header was last right-clicked.
		/// </summary>
		private void toolStripMenuItemAddFilter_Click(object sender, EventArgs e) {
			if (m_latelyClickedColumn != null)
				ShowAddEditFiltersDialog(m_latelyClickedColumn);
		}
		#endregion

		#region Okno zarządzania filtrami
		/// <summary>
		/// Loads every saved filter by name, from the strong session first and the weak one second,
		/// skipping names with no data. The dialog can import, delete and reorder filters; the
		/// changes are written back and the names reread. Deletions also hit the weak session,
		/// since VerifyAndUpdateFilters would otherwise copy the weak filter back into the strong
		/// one.
		/// </summary>
		private void toolStripMenuItemFilterManage_Click(object sender, EventArgs e) {
			Dictionary<string, Filter> loadingFilters = new Dictionary<string, Filter>();

			try {
				foreach (string name in m_filtersNames) {
					string serializedFilter = m_dao.DeserializeFilter(name, m_session);
					// jeśli w sesji silnej nie odnaleziono filtru - poszukaj w sesji słabej - być może filtr wrócił sie z bazy lokalnej
					if (String.IsNullOrEmpty(serializedFilter) && m_session.KeyMode == SessionKeyModes.Strong)
						serializedFilter = m_dao.DeserializeFilter(name, GetWeakSession());
					
					if (String.IsNullOrEmpty(serializedFilter)) {
						MsgBox.ShowWarning("Brak danych dla filtru o nazwie @1", name);
						continue;
					}

					loadingFilters[name] = Filter.FromXml(serializedFilter);
				}
			} catch (Exception ex) {
				MsgBox.ShowError(ex, "Wystąpił problem otwierania okna [Zarządzanie filtrami]");
				return;
			}

			FilterManagementDlg dlg = new FilterManagementDlg(loadingFilters, m_filtersNames);
			dlg.VerifyFilter += VerifyFilterRoutine;
			if (dlg.ShowDialog() == DialogResult.OK) {
				try {
					foreach (String name in dlg.ImportedFilters.Keys)
						m_dao.SerializeFilter(name, Filter.ToXml(dlg.ImportedFilters[name]), m_session);
					
					// Deletes go to the strong session first and then, while the key mode is
					// strong, to the weak session too.
					m_dao.RemoveFilters(dlg.DeletedFilters, m_session);
					// w czasie silnej sesji usuwamy także ewentualny filtr w słabej sesji
					if (m_session.KeyMode == SessionKeyModes.Strong)
						m_dao.RemoveFilters(dlg.DeletedFilters, GetWeakSession());
					
					m_dao.UpdateFiltersDisplayOrder(dlg.OrderedFilters, m_session);
					UpdateFiltersNames();
				} catch (Exception ex) {
					MsgBox.ShowError(ex, "Wystąpił problem podczas zapisywania zmian w filtrach.");
				}
			}
		}
		#endregion

		#region Zapisywanie filtra
		private void toolStripMenuItemSaveFilters_Click(object sender, EventArgs e) {
			SaveFilterDlg dlg = new SaveFilterDlg(Filter);
			dlg.VerifyFilter += VerifyFilterRoutine;
			if (dlg.ShowDialog() == DialogResult.OK) {
				try {
					// A start filter is only kept in the settings object and is stored with the
					// layout by SaveSettings. A named filter is written at once under the chosen
					// name.
					if (dlg.SaveAsStartFilter) {
						m_dataGridSettings.StartFilter = Filter.CreateCopy();
					} else {
						string serializedFilter = Filter.ToXml(Filter);
						m_dao.SerializeFilter(dlg.FilterName, serializedFilter, m_session);
						UpdateFiltersNames();
					}
				} catch (Exception ex) {
					MsgBox.ShowError(ex, "Nie udało się zapisać filtru: @1", ex.Message);
				}
			}
		}
		#endregion

		#region Ładowanie zapisanych filtrów
		/// <summary>
		/// The menu item's text is the filter name, looked up in the strong session and then the
		/// weak one. The filter is applied only if every column it uses still exists in the query.
		/// </summary>
		private void toolStripMenuItemSavedFilters_Click(object sender, EventArgs e) {
			if (sender == null || !(sender is ToolStripMenuItem)) {
				Trace.TraceWarning("toolStripMenuItemSavedFilters_Click: sender nieustawiony lub nie jest właściwego typu");
				return;
			}

			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
			try {
				string filterName = menuItem.Text;
				string serializedFilter = m_dao.DeserializeFilter(filterName, m_session);
				// jeśli w sesji silnej nie odnaleziono filtru - poszukaj w sesji słabej - być może filtr wrócił sie z bazy lokalnej
				if (String.IsNullOrEmpty(serializedFilter) && m_session.KeyMode == SessionKeyModes.Strong)
					serializedFilter = m_dao.DeserializeFilter(filterName, GetWeakSession());

				Filter filter = Filter.FromXml(serializedFilter);
				foreach (SubFilter subFilter in filter.SubFilters) {
					if (!m_dao.ContainsColumn(subFilter.ColumnName)) {
						MsgBox.ShowWarning("Uwaga - założony filtr zakłada filtrowanie nieistniejącej kolumny '@1'. Potrzeba na nowo zdefiniować filtr.", subFilter.ColumnName);
						return;
					}
				}
				// The loaded sub-filters and join operator are copied into the current Filter
				// object, which keeps its change handler.
				Filter.SubFilters = filter.SubFilters;
				Filter.SubFilterJoinOperator = filter.SubFilterJoinOperator;
			} catch (Exception ex) {
				Trace.TraceWarning("Problem podczas ładowania filtra: " + ex);
				MsgBox.ShowWarning("Wystąpił problem podczas ładowania filtru: @1", ex.Message);
			}
		}
		#endregion

		#region Usuwanie wszystkich filtrów
		private void toolStripMenuItemRemoveAllFilters_Click(object sender, EventArgs e) {
			Filter.Clear();
		}
		#endregion
		
		/// <summary>
		/// The current filter is cleared too, but only while it is still identical, by SQL text, to
		/// the start filter being removed.
		/// </summary>
		private void mnuDeleteStartFilter_Click(object sender, EventArgs e)
		{
			if (m_dataGridSettings.StartFilter != null && Filter != null) {
				string startFilterSql = m_dataGridSettings.StartFilter.ToSimpleSqlString();
				if (Filter.ToSimpleSqlString() == startFilterSql)
					Filter.Clear();
			}
			m_dataGridSettings.StartFilter = null;
		}

		/// <summary>
		/// Work happens on the UI thread only: calls from other threads are re-posted with
		/// BeginInvoke. A result arriving before the handle exists is kept and replayed from
		/// HandleCreated. Results whose key is not the latest fetch are dropped. The first accepted
		/// result marks the control bound and raises BindedEventHandler.
		/// </summary>
		private void Dao_DataLoadedEventHandler(object sender, DataLoadedEventArgs e)
		{
			if (IsDisposed)
				return;
			
			if (InvokeRequired || (IsHandleCreated && System.Threading.Thread.CurrentThread != m_uiThread)) {
				BeginInvoke(new EventHandler<DataLoadedEventArgs>(Dao_DataLoadedEventHandler), new object[] { sender, e });
				return;
			}

			if (!IsHandleCreated) {
				Trace.TraceWarning("Dropping Dao_DataLoadedEventHandler. Will call it after handle is created");
				m_dataLoadedEventArgsAfterHandleCreated = e;
				return;
			}
			
			// Stale results from a reload that was superseded end here without touching the grid.
			if (e.Key != m_latelyStartedThreadKey)
				return;
			try {
				if (!m_isBinded) {
					m_isBinded = true;
					if (BindedEventHandler != null)
						BindedEventHandler(this, new DynamicGridBindedEventArgs(m_dao.SqlConnectionString, m_dao.SqlQuery, m_dao.SqlParameters, m_dao.IdColumn));
				}

				// A total of -1 means this fetch did not count rows, so the previous total is
				// kept.
				if (e.TotalRowsCnt != -1)
					m_totalRowsCount = e.TotalRowsCnt;

				// Przygotuj informacje o kolumnach które mają być podsumowywane. Te informacje są konieczne
				// do wyliczenia wartości w stopce.
				// Zadbaj o to żeby wartości do stopki trafiły do głównego objektu m_sumarizedColumns.
				if (m_sumarizedColumns != null)
					foreach (ColumnSumarizeItem csiMy in m_sumarizedColumns)
						foreach (ColumnSumarizeItem csiNe in e.SumarizedColumns)
							if (csiMy.Label == csiNe.Label)
								csiMy.Value = csiNe.Value;

				// Pokaż dane.
				Show(e.DataTable);
			} catch (Exception ex) {
				Trace.TraceError("Dao_DataLoadedEventHandler exception: " + ex);
				throw;
			}
		}
		
		/// <summary>
		/// Clears the grid, then offers the exception to the parent form and after that to
		/// SelvaRioExceptionEventHandler. A message box appears only when neither marked it as
		/// served.
		/// </summary>
		private void Dao_DAOExceptionEventHandler(object sender, DalnoZa.DAO.DAOExceptionEventArgs e) {
			if (!IsHandleCreated)
				return;
			
			if (InvokeRequired) {
				Invoke(new EventHandler<DalnoZa.DAO.DAOExceptionEventArgs>(Dao_DAOExceptionEventHandler), new object[] { sender, e });
				return;
			}

			Show(null);

			SelvaRioExceptionEventArgs args = new SelvaRioExceptionEventArgs(e.Exception);
			if (ParentForm != null && ParentForm is magazyn.Forms.Base.SelvaRioForm)
				((magazyn.Forms.Base.SelvaRioForm)ParentForm).OnSelvaRioException(this, args);
			if (!args.Serverd && SelvaRioExceptionEventHandler != null)
				SelvaRioExceptionEventHandler(this, args);
			
			if (!args.Serverd)
				MsgBox.ShowError(e.Exception, "Nie udało się odczytać danych. Sprawdź czy połączenie sieciowe działa poprawnie i ponów próbę odczytu danych. Szczegóły problemu: @1", e.Exception != null ? e.Exception.Message : "<pusty>");
		}

		/// <summary>
		/// Copies sums from a background calculation into m_sumarizedColumns by matching label,
		/// then lays the control out again so the footer shows them. Stale keys are dropped before
		/// marshalling with the synchronous Invoke.
		/// </summary>
		public void Dao_CalculationPerformedEventHandler(object sender, CalculationPerformedEventArgs e)
		{
			if (!IsHandleCreated)
				return;

			if (e.ThreadKey != m_latelyStartedCalculationThreadKey)
				return;

			if (InvokeRequired) {
				Invoke(new EventHandler<CalculationPerformedEventArgs>(Dao_CalculationPerformedEventHandler), new object[] { sender, e });
				return;
			}

			if (m_sumarizedColumns != null && e.SumarizedColumns != null)
				foreach (ColumnSumarizeItem csiMy in m_sumarizedColumns)
					foreach (ColumnSumarizeItem csiNe in e.SumarizedColumns)
						if (csiMy.Label == csiNe.Label)
							csiMy.Value = csiNe.Value;

			RepositionControls();
		}

		/// <summary>
		/// Used by the save and manage dialogs. A name must be 1 to 50 characters and not already
		/// used (exact, case-sensitive match), and every sub-filter column must be in the grid.
		/// AlreadyExists comes back with an empty message.
		/// </summary>
		private Filter.FilterVerifySatus VerifyFilterRoutine(Filter filter, string name, out string message) {
			message = "";

			if (String.IsNullOrEmpty(name)) {
				message = T.R("Nazwa nie może być pusta");
				return Filter.FilterVerifySatus.WrongName;
			}

			if (name.Length > 50) {
				message = T.R("Za długa nazwa. Maksymalna długość to 50 znaków.");
				return Filter.FilterVerifySatus.WrongName;
			}
			
			foreach (string existingName in m_filtersNames) {
				if (existingName == name)
					return Filter.FilterVerifySatus.AlreadyExists;
			}

			foreach (SubFilter subFilter in filter.SubFilters) {
				if (!dataGridView.Columns.Contains(subFilter.ColumnName)) {
					message = T.R("Brak kolumny") + " " + subFilter.ColumnName;
					return Filter.FilterVerifySatus.WrongColumns;
				}
			}

			return Filter.FilterVerifySatus.OK;
		}

		#region Stronicowanie
		/// <summary>
		/// Row to reselect after a load: -1 for none, 0 or more for a row index on the page,
		/// CUSTOM_SELECTION for the IDs in m_customSelection.
		/// </summary>
		private int m_latelySelectedRowIndex = -1;
		private int m_firstDisplayedScrollingRowIndex = -1;
		/// <summary>
		/// 1-based position in the full result of the first row on the current page, as passed to
		/// the fetch.
		/// </summary>
		private int m_topRowIndex = 1;
		/// <summary>
		/// Rows per page as last computed. -1 while paging is off.
		/// </summary>
		private int m_rowsPerPage = 1;
		private int m_totalRowsCount = 0;

		/// <summary>
		/// In paging mode, a resize that changes how many rows fit reloads the current page,
		/// keeping a custom selection if one is active. A parent form can block this with
		/// BlockDgcReloadOnSizeChanged.
		/// </summary>
		private void DynamicGridCtrl_SizeChanged(object sender, EventArgs e) {
			RepositionControls();
			
			if (this.ParentForm != null && ParentForm is magazyn.Forms.Base.SelvaRioForm && ((magazyn.Forms.Base.SelvaRioForm)ParentForm).BlockDgcReloadOnSizeChanged)
				return;
			
			if (Visible) {
				if (PagingMode) {
					if ((m_isBinded || m_latelyStartedThreadKey != null) && GetVisibleItemsCount(m_sumarizedColumns != null && m_sumarizedColumns.Count > 0) != m_rowsPerPage) {
						if (m_customSelection != null)
							ReloadData(ReloadDataType.CustomSelection, m_customSelection);
						else
							ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
					}
				}
			}
		}

		private void btnLeftEnd_Click(object sender, EventArgs e) {
			if (m_topRowIndex > 1) {
				m_topRowIndex = 1;
				ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection, false, false);
			}
		}

		/// <summary>
		/// For example, top 11 with 10 rows per page moves to 1. A top of 5, left by an earlier
		/// resize, would give -5 and is clamped to 1.
		/// </summary>
		private void btnLeft_Click(object sender, EventArgs e) {
			if (m_topRowIndex > 1) {
				m_topRowIndex -= m_rowsPerPage;
				if (m_topRowIndex < 1)
					m_topRowIndex = 1;
				ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection, false, false);
			}
		}

		/// <summary>
		/// Advances by the number of rows shown, which after the trim in Show is at most a page.
		/// </summary>
		private void btnRight_Click(object sender, EventArgs e) {
			int count = dataGridView.Rows.Count;
			if (m_topRowIndex + count <= m_totalRowsCount) {
				m_topRowIndex += count;
				ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection, false, false);
			}
		}

		/// <summary>
		/// For example, 45 rows at 20 per page gives ((45-1)/20)*20+1 = 41, so the last page shows
		/// rows 41 to 45. Exactly 40 rows gives 21.
		/// </summary>
		private void btnRightEnd_Click(object sender, EventArgs e) {
			if (m_topRowIndex + m_rowsPerPage <= m_totalRowsCount) {
				m_topRowIndex = ((m_totalRowsCount - 1) / m_rowsPerPage) * m_rowsPerPage + 1;
				ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection, false, false);
			}
		}

		private void btnClose_Click(object sender, EventArgs e) {
			Hide();
		}

		/// <summary>
		/// The mode is stored in the settings object, so it is saved with the layout.
		/// </summary>
		private void btnPgMode_Click(object sender, EventArgs e) {
			PagingMode = !PagingMode;
			m_topRowIndex = 1;
			ReloadData(ReloadDataType.LoadFirstPage);
		}
		#endregion

		#region Obsługa kliknięć na odnośniki
		// Metoda zwraca true jeżeli link został otwarty (tzn klikniecie na kolumne została przez nas obsłużona).Metoda zwraca false gdy trzeba przetworzyc dalej defaultowo. 
		private bool ColumnLinkClicked(string text, int colInx, int rowInx, ColumnLinkTypes type) {
			if (magazyn.Commons.Utils.Str.IsEmpty(text))
				return false;
			
			// A form opens only when the row's ID column holds an int. Otherwise false lets the
			// caller log that the link failed.
			switch (type) {
				case ColumnLinkTypes.Account:
					object valAccount = GetColumnValue(LinkAccountIDColumn, rowInx);
					if (valAccount is int)
					{
						magazyn.Forms.FormDispatcher.OpenAccountForm((int)valAccount);
						return true;
					}
					break;
				case ColumnLinkTypes.Item:
					object valItem = GetColumnValue(LinkItemIdColumn, rowInx);
					if (valItem is int) {
						magazyn.Forms.FormDispatcher.OpenItemForm((int)valItem);
						return true;
					}
					break;
				default:
					break;
			}
			return false;
		}
		
		enum ColumnLinkTypes
		{
			None, Item, Account
		};

		// Metoda zwraca true jeżeli kolumna jest kolumną na którą można kliknąć i wykonać konkretną funkcjonalność.
		private ColumnLinkTypes IsColumnLinkable(int colInx) {
			// A link needs the global switch, this control's switch and the user's permission to
			// edit that kind of record. The account pair is tested before the item pair, and a
			// column matches when its name occurs within the configured name string.
			if (!Ustawienia.ActivateDgcLinks)
				return ColumnLinkTypes.None;
			
			if (!AutoLinkItemAndAccountColumns)
				return ColumnLinkTypes.None;
			
			if (colInx < 0 || colInx > dataGridView.Columns.Count)
				return ColumnLinkTypes.None;
			
			if (
					!magazyn.Commons.Utils.Str.IsEmpty(m_linkAccountNameColumn) &&
					!magazyn.Commons.Utils.Str.IsEmpty(m_linkAccountIDColumn) &&
					m_linkAccountNameColumn.Contains(dataGridView.Columns[colInx].Name) &&
					dataGridView.Columns.Contains(m_linkAccountIDColumn)
				)
			{
				if (magazyn.Logika.DAO.PermissionsDAO.Instance.IsOperationAllowed("Edytuj kontrahenta", Ustawienia.IdUzytkownika))
					return ColumnLinkTypes.Account;
				return ColumnLinkTypes.None;
			}
			
			if (
					!magazyn.Commons.Utils.Str.IsEmpty(m_linkItemNameColumn) &&
					!magazyn.Commons.Utils.Str.IsEmpty(m_linkItemIdColumn) &&
					m_linkItemNameColumn.Contains(dataGridView.Columns[colInx].Name) &&
					dataGridView.Columns.Contains(m_linkItemIdColumn)
				)
			{
				if (magazyn.Logika.DAO.PermissionsDAO.Instance.IsOperationAllowed("Edytuj Towar", Ustawienia.IdUzytkownika))
					return ColumnLinkTypes.Item;
				return ColumnLinkTypes.None;
			}

			return ColumnLinkTypes.None;
		}

		/// <summary>
		/// Skips non-text, empty and editable cells. Record links (account or item) are handled
		/// first, then link values in the cell: ID:n opens an item, AID:n an account, format 4 goes
		/// to the attachment helper, 5 opens a document, 6 writes a file from the numeric target to
		/// a temporary file, and anything else goes to Process.Start.
		/// </summary>
		private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex == -1 || e.ColumnIndex == -1)
				return;

			if (!(dataGridView[e.ColumnIndex, e.RowIndex] is DataGridViewTextBoxCell))
				return;

			DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridView[e.ColumnIndex, e.RowIndex];
			if (!(cell.Value is string))
				return;

			if (m_mapColumnEditMode.ContainsKey(dataGridView.Columns[e.ColumnIndex].Name))
				return;

			string text = (string)cell.Value;
			if (magazyn.Commons.Utils.Str.IsEmpty(text))
				return;

			ColumnLinkTypes detLink = IsColumnLinkable(e.ColumnIndex);
			if (detLink != ColumnLinkTypes.None) {
				// The grid is disabled while the form opens and re-enabled in finally, even when
				// opening throws.
				bool wasEnabled = dataGridView.Enabled;
				dataGridView.Enabled = false;
				try {
					if (!ColumnLinkClicked(text, e.ColumnIndex, e.RowIndex, detLink))
						Trace.TraceWarning("Nie udało się otworzyć odnośnika: " + text + " z kolumny " + e.ColumnIndex);
				} finally {
					dataGridView.Enabled = wasEnabled;
				}
				return;
			}

			string str, target;
			bool internalLink = magazyn.Commons.Utils.UrlUtils.IsInternalLinkFormat(text, out str, out target);
			int textLinkableFormat = magazyn.Commons.Utils.UrlUtils.IsTextLinkable(text);
			if (internalLink || textLinkableFormat != 0) {
				if (!internalLink && textLinkableFormat > 0) {
					target = text;
				}

				if (magazyn.Commons.Utils.UrlUtils.IsTextLinkable(target) == 1 &&
					!target.StartsWith("http://") &&
					!target.StartsWith("ftp://") && !target.StartsWith("https://"))
					target = "http://" + target;

				if (internalLink && target.StartsWith("ID:")) {
					int itemId = 0;
					if (!int.TryParse(target.Substring("ID:".Length), out itemId)) {
						MsgBox.ShowWarning("Nie można otworzyć towaru o ID: @1", itemId);
						return;
					}
					magazyn.Forms.FormDispatcher.OpenItemForm(itemId);
					return;
				} else if (internalLink && target.StartsWith("AID:")) {
					int accountId = 0;
					if (!int.TryParse(target.Substring("AID:".Length), out accountId)) {
						MsgBox.ShowWarning("Nie można otworzyć kontrahenta o ID: @1", accountId);
						return;
					}
					magazyn.Forms.FormDispatcher.OpenAccountForm(accountId);
					return;
				}

				if (internalLink && textLinkableFormat == 4) {
					try {
						magazyn.Logika.Helpers.DedicatedColumnHelper.OpenSelvaRioAttachment(text);
					} catch (Exception ex) {
						MsgBox.ShowWarning("Nie udało się otworzyć załącznika: @1.", ex.Message);
					}
				} else if (internalLink && textLinkableFormat == 5) {
					int rrm, nrDok;
					if (magazyn.Logika.Helpers.DedicatedColumnHelper.DocLinkToID(text, out rrm, out nrDok))
						Program.g_FormaGlowna.OtworzDokument(nrDok, (RRM)rrm);
				} else if (internalLink && textLinkableFormat == 6) {
					if (int.TryParse(target, out int nIDUPO)) {
						try
						{
							string uPOFile = magazyn.Logika.eFaktury.KSeF.KsefUtils.UpoToTempFile(nIDUPO);
							Process.Start(uPOFile);
						}
						catch (Exception error)
						{
							MsgBox.ShowError(error, "Wystąpił błąd podczas próby otwarcia UPO: @1", error.Message);
						}
					}
				} else {
					try {
						Process.Start(target);
					} catch (Exception error) {
						MsgBox.ShowError(error,
							"Wystąpił błąd podczas próby otwarcia pliku: @1 \r\n @2", text,
							error.Message.ToString());
					}
				}
			}
		}
		
		/// <summary>
		/// Shows the hand cursor over link cells. Columns marked IsLink in Show skip detection;
		/// other cells are tested once and their result cached.
		/// </summary>
		private void dataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex == -1 || e.ColumnIndex == -1 || !(dataGridView[e.ColumnIndex, e.RowIndex] is DataGridViewTextBoxCell)) {
				dataGridView.Cursor = Cursors.Default;
				return;
			}

			DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)dataGridView[e.ColumnIndex, e.RowIndex];
			if (!(cell.Value is string)) {
				dataGridView.Cursor = Cursors.Default;
				return;
			}

			bool hasHyperlink = false;
			DGCColumnProperties cp = dataGridView.Columns[e.ColumnIndex].Tag as DGCColumnProperties;
			if (cp != null && cp.IsLink)
				hasHyperlink = true;
			else if (!m_dictCellsWithLinks.TryGetValue(new KeyValuePair<int, int>(e.ColumnIndex, e.RowIndex), out hasHyperlink)) {
				string text, target;
				hasHyperlink = magazyn.Commons.Utils.UrlUtils.IsTextLinkable((string)cell.Value) != 0 || 
					magazyn.Commons.Utils.UrlUtils.IsInternalLinkFormat((string)cell.Value, out text, out target);
				m_dictCellsWithLinks[new KeyValuePair<int, int>(e.ColumnIndex, e.RowIndex)] = hasHyperlink;
			}
			
			if (hasHyperlink)
				dataGridView.Cursor = Cursors.Hand;
			else
				dataGridView.Cursor = Cursors.Default;
		}
		#endregion

		#region Podgląd obrazu
		/// <summary>
		/// Previews only image cells that hold a non-empty byte array decodable as an image;
		/// anything else that fails silently drops the preview. The preview goes beside the cell on
		/// the right if it fits, else on the left, else on the larger side scaled down, and is kept
		/// within the screen's height.
		/// </summary>
		private void dataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex == -1 || e.ColumnIndex == -1)
				return;

			if (m_imgToolTip != null)
				KillImagePreviewToolTip();

			if (dataGridView.Columns[e.ColumnIndex].CellType == typeof (DataGridViewImageCell)) {
				try {
					DataGridViewCell cell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
					if (cell.Value == DBNull.Value)
						return;

					byte[] array = (byte[])cell.Value;
					if (array.Length == 0)
						return;

					// utwórz obrazek					
					m_imgToolTip = new ImageToolTip();
					try {
						m_imgToolTip.Image = Image.FromStream(new MemoryStream(array));
					} catch {
						m_imgToolTip = null;
						return;
					}

					// No preview when the image already fits inside the cell.
					if (cell.OwningColumn.Width < m_imgToolTip.Image.Width || cell.OwningRow.Height < m_imgToolTip.Image.Height) {
						// liczymy pozycje tooltipa w odniesieniu do bieżącego ekranu
						// najpierw miejsce na ekranie, w którym znajduje się komórka obrazkowa (uwzględnia scrolling w datagridview)
						Rectangle rect = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
						// współrzędne prostokąta komórki w stosunku do ekranu
						Rectangle rcScreen = dataGridView.RectangleToScreen(rect);

						// Ustal ekran, na którym znajduje się app.
						// Może się zdarzyć dla wielu monitorów, że aplikacja wystawiona jest na drugi monitor po prawej stronie głównego monitora
						Screen currentScreen = Screen.FromControl(this);
						if (currentScreen == null)
							currentScreen = Screen.PrimaryScreen;
						
						// możliwe miejsca dla tooltipa: po prawej i po lewej
						Rectangle[] regions = new Rectangle[] { new Rectangle(rcScreen.Right, 0, currentScreen.Bounds.Width - rcScreen.Right, currentScreen.Bounds.Height), new Rectangle(0, 0, rcScreen.Left, currentScreen.Bounds.Height) };
						// For example, on a 1920x1080 screen with the cell spanning x 800 to 900,
						// the right region is 1020 wide and the left one 800. A 900x500 image fits
						// on the right, so the loop stops there; the larger area is used only when
						// nothing fits.
						int maximumArea = 0, maximumAreaRegion = 0, fittedRegion = -1;
						for (int i = 0; i < regions.Length; ++i) {
							// sprawdź czy nie zmieści się tutaj
							if (m_imgToolTip.Image.Width < regions[i].Width &&
								m_imgToolTip.Image.Height < regions[i].Height) {
								fittedRegion = i;
								break;
							}
							// jeśli nie - zapamiętaj indeks miejsca z maksymalnym polem pow.
							if (maximumArea < regions[i].Width * regions[i].Height) {
								maximumArea = regions[i].Width * regions[i].Height;
								maximumAreaRegion = i;
							}
						}

						// ustal wielkość tooltipa
						Size size = m_imgToolTip.ImageSize;
						if (fittedRegion == -1) {
							// obraz jest za duży - zmniejsz go
							fittedRegion = maximumAreaRegion;
							size = m_imgToolTip.NormalizeImageSize(regions[fittedRegion].Size);
						}

						// ustal współrzędne tooltipa
						Point pos = Point.Empty;
						if (fittedRegion == 0)
							// po prawej stronie
							pos = new Point(rcScreen.Right, rcScreen.Top + rcScreen.Height / 2 - size.Height / 2);
						else if (fittedRegion == 1)
							// po lewej stronie
							pos = new Point(rcScreen.Left - size.Width, rcScreen.Top + rcScreen.Height / 2 - size.Height / 2);

						// dostosuj tooltipa by nie wychodził po za obszar ekranu
						if (pos.Y < 0)
							pos = new Point(pos.X, 0);
						if (pos.Y + size.Height > currentScreen.Bounds.Height)
							pos = new Point(pos.X, currentScreen.Bounds.Height - size.Height);

						m_imgToolTip.ImageSize = size;
						m_imgToolTip.SetToolTip(this, T.R("obraz"));
						// The position was computed in screen coordinates and is converted because
						// Show takes a point relative to this control.
						m_imgToolTip.Show(T.R("obraz"), this, PointToClient(pos));
					}
				} catch (Exception error) {
					MsgBox.ShowError(error, "Wystąpił problem podczas generowania podglądu obrazu");
				}
			}
		}
		
		private void dataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex >= 0 && m_imgToolTip != null) {
				// kontrolka sama nie usuwa tooltip - robimy to ręcznie
				if (dataGridView.Columns[e.ColumnIndex].CellType == typeof (DataGridViewImageCell)) {
					KillImagePreviewToolTip();
				}
			}
		}
		
		private void KillImagePreviewToolTip()
		{
			if (m_imgToolTip != null) {
				m_imgToolTip.Hide(this);
				m_imgToolTip.RemoveAll();
				m_imgToolTip = null;
			}
		}
		
		private void dataGridView_Scroll(object sender, ScrollEventArgs e) {
			dataGridView.Invalidate();
		}
		#endregion

		private bool m_blockRowHeightChangedEvent = false;
		/// <summary>
		/// Caps a row at two thirds of the grid height. With ResizeAllRows the height becomes the
		/// template and the stored height, and the data is reloaded; in paging mode the page is
		/// first recomputed so the selected row stays on it.
		/// </summary>
		private void dataGridView_RowHeightChanged(object sender, DataGridViewRowEventArgs e) {
			if (m_blockRowHeightChangedEvent)
				return;

			// maksymalna wysokość to 2/3 wysokości DGC
			if (e.Row.Height > dataGridView.Height * 2 / 3)
				e.Row.Height = dataGridView.Height * 2 / 3;

			if (ResizeAllRows) {
				DataGridSettings.RowTemplateHeight = e.Row.Height;
				dataGridView.RowTemplate.Height = e.Row.Height;
				m_dao.BlockDataTableClearing = true;
				// przy pagingu po aktualizacji wysokości komórek musimy dostosować rozmiar strony
				// i zwykle wybrać inne stronę, aby zaznaczone wiersze zmieściły się na aktualnej stronie
				if (dataGridView.SelectedRows.Count > 0 && PagingMode) {
					// For example, selected index 5 on a page starting at 21 is overall 0-based
					// row 25. With 12 rows now fitting, floor(25/12)=2 gives top row 25, and the
					// row is reselected at page index 25-25+1=1.
					int line = dataGridView.SelectedRows[0].Index;
					line += m_topRowIndex - 1;
					int rowsInPage = GetVisibleItemsCount(m_sumarizedColumns != null && m_sumarizedColumns.Count > 0);
					int page = (int)Math.Floor((decimal)line / rowsInPage);
					m_topRowIndex = page * rowsInPage + 1;
					m_latelySelectedRowIndex = line - m_topRowIndex + 1;
					// Default keeps the m_latelySelectedRowIndex set above. Returning here skips
					// raising RowHeightChanged.
					ReloadData(ReloadDataType.Default);
					return;
				}
				ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
			}

			if (RowHeightChanged != null)
				RowHeightChanged(this, e);
		}

		private void DynamicGridCtrl_ParentChanged(object sender, EventArgs e) {
			FindParentAndHookupItsDestroyEvent();
		}

		/// <summary>
		/// Hooked on the parent's handle, not this control's. It unsubscribes from the DAO, saves
		/// settings and leaves ActiveGrids.
		/// </summary>
		private void DynamicGridCtrl_HandleDestroyed(object sender, EventArgs e) {
			m_dao.DAOExceptionRaisedEventHandler -= Dao_DAOExceptionEventHandler;
			m_dao.DataLoadedEventHandler -= Dao_DataLoadedEventHandler;
			m_dao.CalculationPerformedEventHandler -= Dao_CalculationPerformedEventHandler;

			Trace.TraceInformation("Zapisuje ustawienia dla kontrolki " + Name);
			SaveSettings();

			ActiveGrids.Remove(this);
		}

		private void DynamicGridCtrl_HandleCreated(object sender, EventArgs e) {
			if (m_dataLoadedEventArgsAfterHandleCreated != null) {
				Trace.TraceInformation("Calling Dao_DataLoadedEventHandler from DynamicGridCtrl_HandleCreated");
				Dao_DataLoadedEventHandler(this, m_dataLoadedEventArgsAfterHandleCreated);
				m_dataLoadedEventArgsAfterHandleCreated = null;
			}
		}

		/// <summary>
		/// The loop exits on its first pass, so only the immediate parent is hooked.
		/// </summary>
		private void FindParentAndHookupItsDestroyEvent() {
			Control parent = this.Parent;
			while (parent != null) {
				if (parent != null) {
					Trace.TraceInformation("Znalazłem [" + parent + "]. Ustawiam handlera [HandleDestroyed]");
					parent.HandleDestroyed += new EventHandler(DynamicGridCtrl_HandleDestroyed);
					break;
				}
				parent = parent.Parent;
			}
		}
		#endregion
		
		#region Filters
		/// <summary>
		/// Rereads the saved filter names and, through VerifyAndUpdateFilters, moves weak-session
		/// filters into the strong session. A failure is logged and shown, and the old names stay.
		/// </summary>
		private void UpdateFiltersNames() {
			try {
				m_filtersNames = m_dao.GetFilters(m_session);
				VerifyAndUpdateFilters();
			} catch (Exception exception) {
				Trace.TraceError("Wystąpił wyjątek podczas pobierania nazw filtrów z db: " + exception);
				MsgBox.ShowWarning("Wystąpił problem podczas pobierania nazw filtrów z bazy danych: @1", exception.Message);
			}
		}

		private List<string> m_filtersNames = new List<string>();

		/// <summary>
		/// Any filter change returns to the first page and updates the filter icon. The reload
		/// waits until the control is bound.
		/// </summary>
		private void Filter_FilterChangedEventHandler(object sender, EventArgs e) {
			UpdateFiltersButton();
			m_topRowIndex = 1;
			
			if (m_isBinded)
				ReloadData(ReloadDataType.LoadFirstPage, false, true);
		}
		#endregion

		#region Sortowanie
		private void toolStripMenuItemSettings_Click(object sender, EventArgs e) {
			BtnSettings_Click(sender, e);
		}

		/// <summary>
		/// A right click builds a context menu for the column: remove all, add or edit a filter
		/// when the DAO allows filtering it, manage, save, layout, the saved filters and
		/// multi-sorting. A left click on a sortable column re-sorts the server query by it.
		/// </summary>
		private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
			int colInx = e.ColumnIndex;
			if (colInx < 0 || colInx >= dataGridView.Columns.Count)
				return;

			var column = dataGridView.Columns[colInx];
			if (e.Button == MouseButtons.Right) {
				m_latelyClickedColumn = column;

				contextMenuStrip.Items.Clear();

				if (!Filter.IsEmpty())
					contextMenuStrip.Items.Add(toolStripMenuItemRemoveAllFilters);

				if (m_dao.IsColumnFiltered(column.Name)) {
					if (Filter.ContainsSubFilter(column.Name))
						toolStripMenuItemAddFilter.Text = T.R("Edytuj filtr");
					else
						toolStripMenuItemAddFilter.Text = T.R("Dodaj filtr");
					contextMenuStrip.Items.Add(toolStripMenuItemAddFilter);
				}
				contextMenuStrip.Items.Add(toolStripMenuItemFilterManage);
				if (!Filter.IsEmpty())
					contextMenuStrip.Items.Add(toolStripMenuItemSaveFilters);
				if (magazyn.Logika.DAO.PermissionsDAO.Instance.IsSettingAllowed("AllowEditDGCColumnSettings"))
					contextMenuStrip.Items.Add(toolStripMenuItemSettings);

				if (m_filtersNames != null && m_filtersNames.Count > 0) {
					contextMenuStrip.Items.Add(new ToolStripSeparator());

					foreach (string filtersName in m_filtersNames) {
						ToolStripMenuItem ntsmiFilterItem = new ToolStripMenuItem();
						ntsmiFilterItem.Text = filtersName;
						ntsmiFilterItem.Click += toolStripMenuItemSavedFilters_Click;
						contextMenuStrip.Items.Add(ntsmiFilterItem);
					}
				}
				
				contextMenuStrip.Items.Add(mnuMultiColumnSorting);

				Point pos = new Point(e.X + dataGridView.GetColumnDisplayRectangle(e.ColumnIndex, true).Left, e.Y);

				contextMenuStrip.Show(dataGridView.PointToScreen(pos));
				return;
			}

			if (e.Button == MouseButtons.Left && m_dao.IsColumnSortable(column.Name)) {

				// Sorting is refused while the query holds description rows anywhere, not only on
				// this page.
				if (this.ContainsDescriptionRows()) {
					MsgBox.ShowWarning("Sortowanie nie jest obsługiwane jeśli do tabeli zostały dodane wiersze opisowe.");
					return;
				}

				if (m_dataGridSettings.IsMultiSorting) {
					if (MsgBox.ShowQuestion("Aktualnie jest włączone sortowanie wielopoziomowe. Czy chcesz je wyłączyć lub skonfigurować?") == DialogResult.Yes) {
						mnuMultiColumnSorting.PerformClick();
					}

					return;
				}

				SortedColumn = column.Name;
				// The new direction is worked out from the header glyph: none or descending gives
				// ascending, and ascending gives descending.
				SortAscending = column.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.Descending || column.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.None ? true : false;
				ReloadData(ReloadDataType.LoadFirstPage, false, false);
			}
		}

		private void mnuMultiColumnSorting_Click(object sender, EventArgs e) {
			List<string> sortableColumns = new List<string>();
			for (int i = 0; i < m_dao.Columns.Length; i++) {
				if (m_dao.IsColumnSortable(m_dao.Columns[i]))
					sortableColumns.Add(m_dao.Columns[i]);
			}

			magazyn.Controls.DynamicGrid.UI.Dialogs.MultiSortingDialog dlg = new magazyn.Controls.DynamicGrid.UI.Dialogs.MultiSortingDialog(m_dataGridSettings, sortableColumns.ToArray());
			if (dlg.ShowDialog() == DialogResult.OK)
				ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
		}
		#endregion

		#region Double click na komórce
		private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			KillImagePreviewToolTip();
			
			if (e.RowIndex == -1 || e.Button != MouseButtons.Left)
				return;

			// A double-click on a cell that is not selected is ignored. A description row opens
			// its edit dialog instead of raising CellMouseDoubleClick.
			if (!dataGridView[e.ColumnIndex, e.RowIndex].Selected)
				return;
			
			if (AllowDescriptionRows && IsDescriptionRow(e.RowIndex)) {
				EditDescriptionRow(e.RowIndex);
				return;
			}
			
			if (CellMouseDoubleClick != null) {
				bool wasEnabled = dataGridView.Enabled;
				dataGridView.Enabled = false;
				try {
					CellMouseDoubleClick(this, e);
				} finally {
					dataGridView.Enabled = wasEnabled;
				}
			}
		}
		#endregion

		#region Handlers
		/// <summary>
		/// Draws NoRowsLabel in white, centred, whenever the grid has no rows.
		/// </summary>
		private void dataGridView_Paint(object sender, PaintEventArgs e) {
			if (dataGridView.Rows.Count > 0)
				return;

			Font noRowsFont = new Font("Arial", 10, FontStyle.Bold);
			string noRowsText = NoRowsLabel;
			SizeF textSize = e.Graphics.MeasureString(noRowsText, noRowsFont);
			RectangleF noRowsRect = new RectangleF((dataGridView.Width - textSize.Width) / 2, (dataGridView.Height - textSize.Height) / 2, textSize.Width, textSize.Height);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(noRowsText, noRowsFont, Brushes.White, noRowsRect, sf);
			noRowsFont.Dispose();
		}
		
		private void dataGridView_SelectionChanged(object sender, EventArgs e) {
			if (InvokeRequired) {
				Invoke(new EventHandler(dataGridView_SelectionChanged), new object[] { sender, e });
				return;
			}
			
			UpdateSelectionLabel(dataGridView.SelectedRows.Count);
			
			// The selection label is updated even while the event is blocked during rebinding.
			if (m_blockDataGridSelectionEvent)
				return;
			
			if (DataGridSelectionChanged != null)
				DataGridSelectionChanged(this, new EventArgs());
		}
		
		/// <summary>
		/// A right click selects the row under the cursor unless it is already selected, so menus
		/// act on that row. The event is passed on with hit-test indexes, which are -1 outside
		/// cells.
		/// </summary>
		private void dataGridView_MouseUp(object sender, MouseEventArgs e)
		{
			var hitTestInfo = dataGridView.HitTest(e.X, e.Y);
			if (e.Button == MouseButtons.Right) {
				int inx = hitTestInfo.RowIndex;
				if (inx >= 0 && inx <= dataGridView.Rows.Count && !dataGridView.Rows[inx].Selected) {
					dataGridView.ClearSelection();
					dataGridView.Rows[inx].Selected = true;
				}
			}
			if (CellMouseUp != null)
				CellMouseUp(sender, new DataGridViewCellMouseEventArgs(hitTestInfo.ColumnIndex, hitTestInfo.RowIndex, e.X, e.Y, e));
		}
		#endregion
		
		/// <summary>
		/// The AND item carries Tag true and OR carries false, matching SubFilterJoinOperator as
		/// btnFilters_Click sets the check marks.
		/// </summary>
		private void subFilterJoinOperator_Click(object sender, EventArgs e)
		{
			if (sender is ToolStripItem && (sender as ToolStripItem).Tag is bool)
				m_filter.SubFilterJoinOperator = (bool)(sender as ToolStripItem).Tag;
		}
		
		/// <summary>
		/// Builds the filter menu afresh each time: remove all, a submenu of filterable visible
		/// columns plus the join operator, manage, save, remove start filter, and the saved
		/// filters. It opens below the button.
		/// </summary>
		private void btnFilters_Click(object sender, EventArgs e)
		{
			contextMenuStrip.Items.Clear();
			
			if (!Filter.IsEmpty())
				contextMenuStrip.Items.Add(toolStripMenuItemRemoveAllFilters);

			ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
			toolStripMenuItem.Text = T.R("Dodaj / Edytuj filtr");

			foreach (DataGridViewColumn column in dataGridView.Columns) {
				if (m_dao.IsColumnFiltered(column.Name) && !IsHidden(column.Name)) {
					ToolStripMenuItem ntsmiColumn = new ToolStripMenuItem();
					ntsmiColumn.Text = column.HeaderText;
					ntsmiColumn.Tag = column;
					ntsmiColumn.Click += toolStripMenuItemAddEditColumn_Click;
					toolStripMenuItem.DropDownItems.Add(ntsmiColumn);
				}
			}
			
			ToolStripItem tsi = toolStripMenuItem.DropDownItems.Add(T.R("Operator łączenia filtrów"));
			ToolStripItem tsiAnd = ((ToolStripMenuItem)tsi).DropDownItems.Add(T.R("ORAZ"));
			ToolStripItem tsiOr = ((ToolStripMenuItem)tsi).DropDownItems.Add(T.R("LUB"));
			(tsiAnd as ToolStripMenuItem).Checked = m_filter.SubFilterJoinOperator;
			(tsiOr as ToolStripMenuItem).Checked = !m_filter.SubFilterJoinOperator;
			tsiAnd.Click += subFilterJoinOperator_Click;
			tsiOr.Click += subFilterJoinOperator_Click;
			tsiOr.Tag = false;
			tsiAnd.Tag = true;
			contextMenuStrip.Items.Add(toolStripMenuItem);
			
			contextMenuStrip.Items.Add(toolStripMenuItemFilterManage);
			if (!Filter.IsEmpty())
				contextMenuStrip.Items.Add(toolStripMenuItemSaveFilters);
			if (m_dataGridSettings.StartFilter != null)
				contextMenuStrip.Items.Add(mnuDeleteStartFilter);
			
			if (m_filtersNames != null && m_filtersNames.Count > 0) {
				contextMenuStrip.Items.Add(new ToolStripSeparator());

				foreach (string filterEntry in m_filtersNames) {
					ToolStripMenuItem ntsmiFilterItem = new ToolStripMenuItem();
					ntsmiFilterItem.Text = filterEntry;
					ntsmiFilterItem.Click += toolStripMenuItemSavedFilters_Click;

					contextMenuStrip.Items.Add(ntsmiFilterItem);
				}
			}
			
			Point pos = new Point(btnFilters.Location.X, btnFilters.Location.Y + btnFilters.Height);
			contextMenuStrip.Show(dataGridView.PointToScreen(pos));
		}

		#region Okno kolumn
		/// <summary>
		/// Columns whose summing was never set from the DB first take label and Summed from the
		/// predefined sums, so the dialog shows them. OK replaces the settings, recomputes sums,
		/// applies font and resize options and reloads when bound. Retry reloads the stored
		/// settings without saving anything.
		/// </summary>
		private void BtnSettings_Click(object sender, EventArgs e) {
			foreach (DGCColumnProperties cp in m_dataGridSettings.Properties) {
				if (!cp.IsSummedInitializedFromDB) {
					foreach (ColumnSumarizeItem summaryCol in m_predefinedSumarizedColumns) {
						if (String.Compare(summaryCol.Column, cp.Name, true) == 0) {
							cp.SumPhrase = summaryCol.Label;
							cp.Summed = true;
							break;
						}
					}
				}
			}
			
			// The grid's current resize flags are copied in so the dialog starts from what is on
			// screen.
			m_dataGridSettings.AllowUserToResizeRows = dataGridView.AllowUserToResizeRows;
			m_dataGridSettings.AllowUserToResizeColumns = dataGridView.AllowUserToResizeColumns;
			
			DataGridSettingsDlg ugDlg = new DataGridSettingsDlg(m_dataGridSettings, m_hiddenColumnsThreshold, m_filter, AllowDescriptionRows);
			DialogResult dialRes = ugDlg.ShowDialog();
			if (dialRes == DialogResult.OK) {
				m_dataGridSettings = ugDlg.Settings;
					
				// Przygotuj informacje o kolumnach które mają być podsumowywane. Zadbaj o to żeby wartości do stopki trafiły do głównego objektu m_sumarizedColumns.
				UpdateSumarizedColumns();
				
				// Przygotuj ustawienia fontu.
				float dgcSize = dataGridView.Font.Size;
				string dgcFamilyFont = dataGridView.Font.FontFamily.Name;
				// A font value differing from the grid's own replaces it. The link font is rebuilt
				// from the new grid font.
				if (m_dataGridSettings.FontSize != dataGridView.Font.Size)
					dgcSize = m_dataGridSettings.FontSize;
				if (m_dataGridSettings.FontFamilyName != dataGridView.Font.FontFamily.Name)
					dgcFamilyFont = m_dataGridSettings.FontFamilyName;
				
				// Zastosuj fonty.
				dataGridView.Font = new Font(dgcFamilyFont, dgcSize);
				labelFooter.Font = new Font(dgcFamilyFont, dgcSize);
				m_fontLinkable?.Dispose();
				m_fontLinkable = new Font(dataGridView.Font, FontStyle.Underline);

				// Revert resizing back from [SaveSettings]
				dataGridView.AllowUserToResizeRows = m_dataGridSettings.AllowUserToResizeRows;
				dataGridView.AllowUserToResizeColumns = m_dataGridSettings.AllowUserToResizeColumns;

				if (IsBinded)
					ReloadData(ReloadDataType.LoadFirstPage, false, true);
			} else if (dialRes == DialogResult.Retry) {
				// Cel: Załaduj ustawienia i odśwież obraz z nimi bez zapisywania (z przycisku odśwież)
				LoadSettings();
				ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
			}
		}
		#endregion

		#region Alarming		
		/// <summary>
		/// The dialog works on the settings' alarms and this grid's columns. OK stores the new
		/// alarms, reloads when bound and refreshes the icon.
		/// </summary>
		private void btnAlarms_Click(object sender, EventArgs e) {
			magazyn.Controls.DynamicGrid.UI.Dialogs.AlarmMgmtDlg alarmDlg = new magazyn.Controls.DynamicGrid.UI.Dialogs.AlarmMgmtDlg(DataGridSettings.Alarms, dataGridView.Columns, m_session);
			alarmDlg.DynamicGrid = this;
			if (alarmDlg.ShowDialog() == DialogResult.OK) {
				m_dataGridSettings.Alarms.SetAlarms(alarmDlg.SubAlarms);
				if (IsBinded)
					ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
				UpdateAlarmButton();
			}
		}

		private void UpdateAlarmButton() {
			if(DataGridSettings.Alarms.IsBlocked)
				btnAlarms.Image = Properties.Resources.alarm_inactive;
			else
				btnAlarms.Image = Properties.Resources.alarm_active;
		}
		#endregion

		#region Database watcher
		/// <summary>
		/// True while Show rebinds with NoSelectionAtFirstLoad, so selection changes made by
		/// binding are not raised.
		/// </summary>
		private bool m_blockDataGridSelectionEvent = false;

		private List<DatabaseWatcher> m_dbWatchers = new List<DatabaseWatcher>();

		/// <summary>
		/// Watcher callbacks can arrive on another thread, so they are marshalled with Invoke
		/// before reloading the current page.
		/// </summary>
		private void DatabaseChanged(SqlNotificationEventArgs e) {
			if (InvokeRequired) {
				Invoke(new DatabaseWatcher.DatabaseChangedDelegate(DatabaseChanged), new object[] { e });
				return;
			}

			if (IsBinded)
				ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
		}

		/// <summary>
		/// Starts one watcher per registered query when auto-refresh is on and none run, and
		/// disposes all when it is off. Returns false when nothing is registered, on a local
		/// database, or when starting fails.
		/// </summary>
		public bool UpdateDatabaseWatcher() {
			if (!AllowAutoRefresh)
				return false;

			if (UstawieniaSieci.GetNetworkSettingsMode() == NetworkSettingsModes.LocalDB)
				return false;

			if (Ustawienia.AutoRefreshSearchForm && m_dbWatchers.Count == 0) {
				try {
					foreach (DatabaseWatcherData dbData in m_databaseWatcherDataList) {
						DatabaseWatcher dbWatcher = new DatabaseWatcher(dbData.Query, dbData.SqlParams.ToArray());
						m_dbWatchers.Add(dbWatcher);
						dbWatcher.StartWatching(DatabaseChanged);
					}
				}
				catch (Exception ex) {
					MsgBox.ShowWarning("Nie udało się włączyć automatycznego odświeżania: @1", ex.Message);
					return false;
				}
			}
			else if (!Ustawienia.AutoRefreshSearchForm && m_dbWatchers.Count > 0) {
				foreach (DatabaseWatcher dbWatcher in m_dbWatchers) dbWatcher.Dispose();
				m_dbWatchers.Clear();
			}
			
			return true;
		}
		#endregion
		
		/// <summary>
		/// The DAO is told about closing before the components are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			m_dao.OnClosing();
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Controls definition
		private Button btnLeftEnd;
		private Button btnLeft;
		private Button btnRight;
		private Button btnClose;
		private Label label;
		private magazyn.Controls.DBDataGridView dataGridView;
		private Button btnRightEnd;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem toolStripMenuItemAddFilter;
		private ToolStripMenuItem toolStripMenuItemFilterManage;
		private ToolStripMenuItem toolStripMenuItemSaveFilters;
		private ToolStripMenuItem toolStripMenuItemRemoveAllFilters;
		private Button btnFilters;
		private Panel panelFooter;
		private Label labelFooter;
		private Button btnSettings;
		private ToolTip toolTip;
		private ToolStripMenuItem toolStripMenuItemSettings;
		private Button btnPgMode;
		private Label lblLoading;
		private Button btnAlarms;
		private ToolStripMenuItem mnuDeleteStartFilter;
		private ToolStripMenuItem mnuMultiColumnSorting;
		private Label lblSelection;
		private Image m_imgFiltersOn;
		private Image m_imgFiltersOff;
		private IContainer components = null;
		private Font m_fontLinkable = null;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicGridCtrl));
			this.btnLeftEnd = new System.Windows.Forms.Button();
			this.btnLeft = new System.Windows.Forms.Button();
			this.btnRight = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.label = new System.Windows.Forms.Label();
			this.dataGridView = new magazyn.Controls.DBDataGridView();
			this.btnRightEnd = new System.Windows.Forms.Button();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemAddFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemFilterManage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSaveFilters = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemRemoveAllFilters = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDeleteStartFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMultiColumnSorting = new System.Windows.Forms.ToolStripMenuItem();
			this.btnFilters = new System.Windows.Forms.Button();
			this.panelFooter = new System.Windows.Forms.Panel();
			this.labelFooter = new System.Windows.Forms.Label();
			this.btnSettings = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnPgMode = new System.Windows.Forms.Button();
			this.lblLoading = new System.Windows.Forms.Label();
			this.btnAlarms = new System.Windows.Forms.Button();
			this.lblSelection = new System.Windows.Forms.Label();
			this.contextMenuStrip.SuspendLayout();
			this.panelFooter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// btnLeftEnd
			// 
			this.btnLeftEnd.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnLeftEnd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnLeftEnd.Image = ((System.Drawing.Image)(resources.GetObject("btnLeftEnd.Image")));
			this.btnLeftEnd.Location = new System.Drawing.Point(0, 107);
			this.btnLeftEnd.Name = "btnLeftEnd";
			this.btnLeftEnd.Size = new System.Drawing.Size(25, 25);
			this.btnLeftEnd.TabIndex = 1;
			this.toolTip.SetToolTip(this.btnLeftEnd, "Pierwsza strona");
			this.btnLeftEnd.UseVisualStyleBackColor = false;
			this.btnLeftEnd.Click += new System.EventHandler(this.btnLeftEnd_Click);
			// 
			// btnLeft
			// 
			this.btnLeft.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnLeft.Image")));
			this.btnLeft.Location = new System.Drawing.Point(29, 107);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new System.Drawing.Size(25, 25);
			this.btnLeft.TabIndex = 2;
			this.toolTip.SetToolTip(this.btnLeft, "Poprzednia strona");
			this.btnLeft.UseVisualStyleBackColor = false;
			this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
			// 
			// btnRight
			// 
			this.btnRight.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRight.Image = ((System.Drawing.Image)(resources.GetObject("btnRight.Image")));
			this.btnRight.Location = new System.Drawing.Point(91, 107);
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new System.Drawing.Size(25, 25);
			this.btnRight.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnRight, "Następna strona");
			this.btnRight.UseVisualStyleBackColor = false;
			this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnClose.FlatAppearance.BorderSize = 0;
			this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Location = new System.Drawing.Point(149, 107);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(25, 25);
			this.btnClose.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnClose, "Zamknij");
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// label
			// 
			this.label.AutoSize = true;
			this.label.Location = new System.Drawing.Point(261, 112);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(0, 13);
			this.label.TabIndex = 7;
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToOrderColumns = true;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridView.Location = new System.Drawing.Point(0, 0);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.Size = new System.Drawing.Size(338, 101);
			this.dataGridView.TabIndex = 0;
			this.dataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_CellBeginEdit);
			this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
			this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
			this.dataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDoubleClick);
			this.dataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseEnter);
			this.dataGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellMouseLeave);
			this.dataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseMove);
			this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
			this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
			this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
			this.dataGridView.RowHeightChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView_RowHeightChanged);
			this.dataGridView.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
			this.dataGridView.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView_Scroll);
			this.dataGridView.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
			this.dataGridView.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridView_Paint);
			this.dataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseUp);
			// 
			// btnRightEnd
			// 
			this.btnRightEnd.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnRightEnd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRightEnd.Image = ((System.Drawing.Image)(resources.GetObject("btnRightEnd.Image")));
			this.btnRightEnd.Location = new System.Drawing.Point(120, 107);
			this.btnRightEnd.Name = "btnRightEnd";
			this.btnRightEnd.Size = new System.Drawing.Size(25, 25);
			this.btnRightEnd.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnRightEnd, "Ostatnia strona");
			this.btnRightEnd.UseVisualStyleBackColor = false;
			this.btnRightEnd.Click += new System.EventHandler(this.btnRightEnd_Click);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddFilter,
            this.toolStripMenuItemFilterManage,
            this.toolStripMenuItemSaveFilters,
            this.toolStripMenuItemRemoveAllFilters,
            this.toolStripMenuItemSettings,
            this.mnuDeleteStartFilter,
            this.mnuMultiColumnSorting});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(227, 158);
			// 
			// toolStripMenuItemAddFilter
			// 
			this.toolStripMenuItemAddFilter.Name = "toolStripMenuItemAddFilter";
			this.toolStripMenuItemAddFilter.Size = new System.Drawing.Size(226, 22);
			this.toolStripMenuItemAddFilter.Text = "Dodaj filtr";
			this.toolStripMenuItemAddFilter.Click += new System.EventHandler(this.toolStripMenuItemAddFilter_Click);
			// 
			// toolStripMenuItemFilterManage
			// 
			this.toolStripMenuItemFilterManage.Name = "toolStripMenuItemFilterManage";
			this.toolStripMenuItemFilterManage.Size = new System.Drawing.Size(226, 22);
			this.toolStripMenuItemFilterManage.Text = "Zarządzaj filtrami";
			this.toolStripMenuItemFilterManage.Click += new System.EventHandler(this.toolStripMenuItemFilterManage_Click);
			// 
			// toolStripMenuItemSaveFilters
			// 
			this.toolStripMenuItemSaveFilters.Name = "toolStripMenuItemSaveFilters";
			this.toolStripMenuItemSaveFilters.Size = new System.Drawing.Size(226, 22);
			this.toolStripMenuItemSaveFilters.Text = "Zapisz filtry";
			this.toolStripMenuItemSaveFilters.Click += new System.EventHandler(this.toolStripMenuItemSaveFilters_Click);
			// 
			// toolStripMenuItemRemoveAllFilters
			// 
			this.toolStripMenuItemRemoveAllFilters.Name = "toolStripMenuItemRemoveAllFilters";
			this.toolStripMenuItemRemoveAllFilters.Size = new System.Drawing.Size(226, 22);
			this.toolStripMenuItemRemoveAllFilters.Text = "Usuń wszystkie filtry";
			this.toolStripMenuItemRemoveAllFilters.Click += new System.EventHandler(this.toolStripMenuItemRemoveAllFilters_Click);
			// 
			// toolStripMenuItemSettings
			// 
			this.toolStripMenuItemSettings.Name = "toolStripMenuItemSettings";
			this.toolStripMenuItemSettings.Size = new System.Drawing.Size(226, 22);
			this.toolStripMenuItemSettings.Text = "Układ kolumn";
			this.toolStripMenuItemSettings.Click += new System.EventHandler(this.toolStripMenuItemSettings_Click);
			// 
			// mnuDeleteStartFilter
			// 
			this.mnuDeleteStartFilter.Name = "mnuDeleteStartFilter";
			this.mnuDeleteStartFilter.Size = new System.Drawing.Size(226, 22);
			this.mnuDeleteStartFilter.Text = "Usuń filtr startowy";
			this.mnuDeleteStartFilter.Click += new System.EventHandler(this.mnuDeleteStartFilter_Click);
			// 
			// mnuMultiColumnSorting
			// 
			this.mnuMultiColumnSorting.Name = "mnuMultiColumnSorting";
			this.mnuMultiColumnSorting.Size = new System.Drawing.Size(226, 22);
			this.mnuMultiColumnSorting.Text = "Sortowanie wielopoziomowe";
			this.mnuMultiColumnSorting.Click += new System.EventHandler(this.mnuMultiColumnSorting_Click);
			// 
			// btnFilters
			// 
			this.btnFilters.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnFilters.FlatAppearance.BorderSize = 0;
			this.btnFilters.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnFilters.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnFilters.Image = global::magazyn.Properties.Resources.filterGreen;
			this.btnFilters.Location = new System.Drawing.Point(182, 106);
			this.btnFilters.Name = "btnFilters";
			this.btnFilters.Size = new System.Drawing.Size(25, 25);
			this.btnFilters.TabIndex = 7;
			this.toolTip.SetToolTip(this.btnFilters, "Zarządzaj filtrami");
			this.btnFilters.UseVisualStyleBackColor = false;
			this.btnFilters.Click += new System.EventHandler(this.btnFilters_Click);
			// 
			// panelFooter
			// 
			this.panelFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelFooter.Controls.Add(this.labelFooter);
			this.panelFooter.Location = new System.Drawing.Point(3, 139);
			this.panelFooter.Name = "panelFooter";
			this.panelFooter.Size = new System.Drawing.Size(332, 22);
			this.panelFooter.TabIndex = 11;
			// 
			// labelFooter
			// 
			this.labelFooter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelFooter.Location = new System.Drawing.Point(0, 0);
			this.labelFooter.Name = "labelFooter";
			this.labelFooter.Size = new System.Drawing.Size(330, 20);
			this.labelFooter.TabIndex = 0;
			this.labelFooter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnSettings
			// 
			this.btnSettings.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnSettings.FlatAppearance.BorderSize = 0;
			this.btnSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettings.Image")));
			this.btnSettings.Location = new System.Drawing.Point(244, 106);
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Size = new System.Drawing.Size(25, 25);
			this.btnSettings.TabIndex = 8;
			this.toolTip.SetToolTip(this.btnSettings, "Układ kolumn");
			this.btnSettings.UseVisualStyleBackColor = false;
			this.btnSettings.Click += new System.EventHandler(this.BtnSettings_Click);
			// 
			// btnPgMode
			// 
			this.btnPgMode.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnPgMode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnPgMode.Image = ((System.Drawing.Image)(resources.GetObject("btnPgMode.Image")));
			this.btnPgMode.Location = new System.Drawing.Point(60, 106);
			this.btnPgMode.Name = "btnPgMode";
			this.btnPgMode.Size = new System.Drawing.Size(25, 25);
			this.btnPgMode.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnPgMode, "Wszystkie wiersze");
			this.btnPgMode.UseVisualStyleBackColor = false;
			this.btnPgMode.Click += new System.EventHandler(this.btnPgMode_Click);
			// 
			// lblLoading
			// 
			this.lblLoading.AutoSize = true;
			this.lblLoading.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblLoading.Location = new System.Drawing.Point(74, 50);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(187, 16);
			this.lblLoading.TabIndex = 12;
			this.lblLoading.Text = "Trwa pobieranie danych...";
			this.lblLoading.Visible = false;
			// 
			// btnAlarms
			// 
			this.btnAlarms.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnAlarms.FlatAppearance.BorderSize = 0;
			this.btnAlarms.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnAlarms.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAlarms.Image = global::magazyn.Properties.Resources.hide;
			this.btnAlarms.Location = new System.Drawing.Point(213, 106);
			this.btnAlarms.Name = "btnAlarms";
			this.btnAlarms.Size = new System.Drawing.Size(25, 25);
			this.btnAlarms.TabIndex = 13;
			this.toolTip.SetToolTip(this.btnAlarms, "Alarmy");
			this.btnAlarms.UseVisualStyleBackColor = false;
			this.btnAlarms.Click += new System.EventHandler(this.btnAlarms_Click);
			// 
			// lblSelection
			// 
			this.lblSelection.AutoSize = true;
			this.lblSelection.Location = new System.Drawing.Point(291, 112);
			this.lblSelection.Name = "lblSelection";
			this.lblSelection.Size = new System.Drawing.Size(0, 13);
			this.lblSelection.TabIndex = 14;
			this.lblSelection.Visible = false;
			// 
			// DynamicGridCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.lblSelection);
			this.Controls.Add(this.btnAlarms);
			this.Controls.Add(this.lblLoading);
			this.Controls.Add(this.btnPgMode);
			this.Controls.Add(this.panelFooter);
			this.Controls.Add(this.dataGridView);
			this.Controls.Add(this.btnSettings);
			this.Controls.Add(this.btnFilters);
			this.Controls.Add(this.btnRightEnd);
			this.Controls.Add(this.btnLeftEnd);
			this.Controls.Add(this.label);
			this.Controls.Add(this.btnLeft);
			this.Controls.Add(this.btnRight);
			this.Controls.Add(this.btnClose);
			this.Name = "DynamicGridCtrl";
			this.Size = new System.Drawing.Size(338, 163);
			this.EnabledChanged += new System.EventHandler(this.DynamicGridCtrl_EnabledChanged);
			this.SizeChanged += new System.EventHandler(this.DynamicGridCtrl_SizeChanged);
			this.ParentChanged += new System.EventHandler(this.DynamicGridCtrl_ParentChanged);
			this.contextMenuStrip.ResumeLayout(false);
			this.panelFooter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		/// <summary>
		/// Za pomocą tej metody kontrolka sprawdza czy istnieją już ustawienia dla tych kryteriów: ConnectionString, FiltersTable i GridSettingsTable.
		/// W razie odnalezienia ustawień - automatycznie zostają one załadowane. Metodę należy uruchomić pomiędzy ConnectionString, a Bind
		/// </summary>
		public void LoadSettings() {
			// Looks up settings under the strong key and falls back to the weak key. It then
			// applies row height, font, alarm icon, a copy of the start filter and the resize
			// flags, and updates the watchers. Any exception is only logged.
			try {
				Initialize();
				string xml = m_dao.DeserializeGridSettings(m_session, IsWarehouseIndependent);
				// gdy ustawień nie ma w sesji silnej - szukaj w kluczu innym - weak
				if (xml == null && m_session.KeyMode == SessionKeyModes.Strong)
					xml = m_dao.DeserializeGridSettings(GetWeakSession(), IsWarehouseIndependent);
				
				if (!String.IsNullOrEmpty(xml))
					Deserialize(xml);
				
				m_settingsLoaded = true;
				
				if (DataGridSettings.RowTemplateHeight != -1 && ResizeAllRows)
					dataGridView.RowTemplate.Height = DataGridSettings.RowTemplateHeight;

				float dgcSize = dataGridView.Font.Size;
				string dgcFamilyFont = dataGridView.Font.FontFamily.Name;
				// -1 size and an empty family mean the grid keeps its own font.
				if (m_dataGridSettings.FontSize != -1)
				   dgcSize = m_dataGridSettings.FontSize;
				if (!String.IsNullOrEmpty(m_dataGridSettings.FontFamilyName))
				   dgcFamilyFont = m_dataGridSettings.FontFamilyName;

				dataGridView.Font = new Font(dgcFamilyFont, dgcSize);
				labelFooter.Font = new Font(dgcFamilyFont, dgcSize);

				UpdateAlarmButton();
				
				if (m_dataGridSettings.StartFilter != null) {
					// przypisz do kontrolki kopię filtra głównego
					Filter = m_dataGridSettings.StartFilter.CreateCopy();
					// The copy needs the change handler so that its edits reload the grid.
					Filter.FilterChangedEventHandler += Filter_FilterChangedEventHandler;
				}

				dataGridView.AllowUserToResizeRows = m_dataGridSettings.AllowUserToResizeRows;
				dataGridView.AllowUserToResizeColumns = m_dataGridSettings.AllowUserToResizeColumns;

				UpdateDatabaseWatcher();
			} catch (Exception exception) {
				Trace.TraceError("Wyjątek podczas pobierania ustawień z DB: " + exception);
			}
		}

		/// <summary>
		/// With MonitAlteredDgcSettingsOnSave on, compares display indexes with the stored layout
		/// and asks before overwriting a changed column order; Details shows the differences as a
		/// table. A blocked save, a No answer or an exception writes nothing, and exceptions are
		/// only logged.
		/// </summary>
		public void SaveSettings() {
			if (BlockSaveSettings)
				return;
			
			try {
				m_dataGridSettings.AllowUserToResizeRows = dataGridView.AllowUserToResizeRows;			
				m_dataGridSettings.AllowUserToResizeColumns = dataGridView.AllowUserToResizeColumns;
				
				if (Ustawienia.MonitAlteredDgcSettingsOnSave)
				{
					string xml = m_dao.DeserializeGridSettings(m_session, IsWarehouseIndependent);
					if (!String.IsNullOrEmpty(xml))
					{
						XmlSerializer ser = magazyn.Logika.Helpers.SelvaRioSerializerFactory.Create(typeof(DataGridSettings));
						StringReader str = new StringReader(xml);
						DataGridSettings readedFromDatabase = (DataGridSettings)ser.Deserialize(str);
						
						magazyn.Commons.Model.LMDataTable tab = new magazyn.Commons.Model.LMDataTable();
						tab.AddStrCols(new string[] {"Kolumna stara", "Indeks stary", "Kolumna nowa", "Indeks nowy"});
						bool isFound = false;
						// Compared by position in the two property lists, not by name, over the
						// shorter list.
						for (int i = 0; i < readedFromDatabase.Properties.Count && i < m_dataGridSettings.Properties.Count; i++)
						{
							if (readedFromDatabase.Properties[i].DisplayIndex != m_dataGridSettings.Properties[i].DisplayIndex) {
								isFound = true;
								Trace.TraceInformation("Różnica w kolejności kolumn (stare vs nowe): " + readedFromDatabase.Properties[i].Name + " (" + readedFromDatabase.Properties[i].DisplayIndex + ") vs " + m_dataGridSettings.Properties[i].Name + " (" + m_dataGridSettings.Properties[i].DisplayIndex + ")");
								tab.AddRow(new object[] {readedFromDatabase.Properties[i].Name, readedFromDatabase.Properties[i].DisplayIndex + "", m_dataGridSettings.Properties[i].Name, m_dataGridSettings.Properties[i].DisplayIndex + ""});
							}
						}
						
						if (isFound)
						{
							var dialResult = MsgBox.ShowQuestionCB("Układ kolumn się zmienił. Czy na pewno chcesz zapisać zmiany?", MsgBox.CustomButtonData.Button(T.R("Tak"), DialogResult.Yes), MsgBox.CustomButtonData.Button(T.R("Nie"), DialogResult.No), MsgBox.CustomButtonData.Button(T.R("Szczegóły"), DialogResult.Retry));
							if (dialResult.DialogResult == DialogResult.No)
								return;
							else if (dialResult.DialogResult == DialogResult.Retry)
							{
								if (magazyn.Forms.Utils.MsgBoxDgv.ShowQuestion(T.R("Układ kolumn się zmienił. Czy na pewno chcesz zapisać zmiany?"), tab) == DialogResult.No)
									return;
							}
						}
					}
				}
				
				m_dao.SerializeGridSettings(Serialize(), m_session, IsWarehouseIndependent);
			}
			catch (Exception exception) {
				Trace.TraceError("Wyjątek podczas zapisywania zmian do DB: " + exception);
			}
		}

		#region Odświeżanie
		public void RefreshControl() {
			// odświeź zawartość - tylko gdy kontrolka ma załadowane właściwe ustawienia
			if (m_isBinded && Height > 0)
				ReloadData(ReloadDataType.LoadFirstPage);
		}
		#endregion

		#region Precisions
		/// <summary>
		/// Sets the default precision, updates matching precisionable columns in every open grid,
		/// then rewrites every stored settings row whose XML has such a column. Names are
		/// lower-cased before matching, so patterns must be lower case to match.
		/// </summary>
		public static void UpdatePrecisions(int precision, string connectionString, string settingsTable, params string[] columnPatterns) {
			DGCColumnProperties.DefaultPrecision = precision;

			foreach (DynamicGridCtrl dgc in ActiveGrids) {
				foreach (DGCColumnProperties cp in dgc.DataGridSettings.Properties) {
					if (cp.IsPrecisionable)
						foreach (string patt in columnPatterns)
							if (cp.Name.ToLower().Contains(patt)) {
								cp.Precision = precision;
								break;
							}
				}
			}

			// Rows are read and updated one at a time. A row whose XML cannot be edited is logged
			// and keeps the text it had.
			List<int> ids = db.SelectIntList("SELECT id FROM " + settingsTable, "id");
			foreach (int id in ids) {
				string xml = db.SqlStringQ("SELECT xml FROM " + settingsTable + " WHERE id = @ID", db.Par("@ID", id));
				if (!Str.IsEmpty(xml)) {
					try {
						xml = UpdateGridXmlPrecision(xml, precision, columnPatterns);
					} catch (Exception ex) {
						Trace.TraceWarning("Nie udało się zaktualizować ustawień kontrolki o id[" + id + "]. Wyjątek: " + ex);
					}
					if (xml != null)
						db.SqlNonQuery("GridSettings.Update.sql", db.Par("@ID", id), db.Par("@xml", xml));
				}
			}
		}
		
		/// <summary>
		/// Edits the stored XML with LINQ to XML, setting Precision on each DGCColumnProperties
		/// element that is precisionable and whose name matches a pattern. It returns null when
		/// nothing matched, so the caller skips the write.
		/// </summary>
		private static string UpdateGridXmlPrecision(string xml, int precision, params string[] columnPatterns)
		{
			XDocument xDocument;
			using (StringReader sr = new StringReader(xml))
				xDocument = XDocument.Load(sr);
			
			bool foundToSave = false;
			
			foreach (XElement target in xDocument.Descendants("DGCColumnProperties")) 
			{
				if ((bool)target.Element("IsPrecisionable")) 
				{
					string name = target.Element("Name").Value;
					foreach (string patt in columnPatterns)
						if (name.ToLower().Contains(patt)) 
						{
							target.Element("Precision").SetValue(precision);
							foundToSave = true;
							break;
						}
				}
			}
				
			string outXDocXml;
			if (foundToSave) {
				using (StringWriter sw = new StringWriter()) {
					xDocument.Save(sw);
					outXDocXml = sw.ToString();
				}
			} else
				return null;
			
			return outXDocXml;
		}
		
		#endregion
		
		#region Lokalizacje
		/// <summary>
		/// Metoda służąca do aktualizacji ustawień kontrolek na formularzach po zmianie trybu pracy (z lokalizacji -> bez lokalizacji albo odwrotnie).
		/// Metoda ukrywa albo pokazuje kolumny zawierające w nazwie słowo lokalizacja i zapisuje zmienione ustawienia w GridSettings.
		/// </summary>
		public static void UpdateDynamicGridLocationsSettings(bool locationEnabled) {
			// Rewrites every stored dynamic-grid layout, hiding every column whose lower-cased
			// name contains 'lokalizacj' when locations are off and showing it when they are on.
			// Open grids keep their current settings objects.
			try {
				using (dbReader reader = new dbReader(dbReaderTypes.Query, "SELECT * FROM [GridSettings] WHERE ISNULL(GridType, 0) = @GridType", 
				                                      new SqlParameter("@GridType", magazyn.Logika.DAO.GridSettingsTypes.DynamicGrid))) {
					while (reader.Read()) {
						int id = reader.ColumnInt("id");
						string xml = reader.Column("xml");
						string key = reader.Column("key");
						
						XmlSerializer ser = magazyn.Logika.Helpers.SelvaRioSerializerFactory.Create(typeof(DataGridSettings));
						StringReader str = new StringReader(xml);
						DataGridSettings dgSetting = (DataGridSettings)ser.Deserialize(str);
						
						foreach (var eachProperty in dgSetting.Properties)
							if (eachProperty.Name.ToLower().Contains("lokalizacj"))
								eachProperty.Hidden = !locationEnabled;
						
						StringBuilder sb = new StringBuilder();
						StringWriter sw = new StringWriter(sb);
						
						ser.Serialize(sw, dgSetting);
						xml = sb.ToString();
						
						db.SqlNonQuery("GridSettings.Update.sql", new SqlParameter("@xml", xml), new SqlParameter("@ID", id));
					}
				}
			} catch (Exception ex) {
				MsgBox.ShowError(ex, "Nie udało się automatycznie zaktualizować widoczności kolumn z lokalizacją magazynową: @1", ex.Message);
			}
		}
		#endregion
		
		/// <summary>
		/// Metoda zwraca listę nazw kolumn które są ustawione jako widoczne.
		/// </summary>
		internal List<string> GetVisibleColumns()
		{
			List<string> rv = new List<string>();
			
			foreach (var entry in m_dataGridSettings.Properties) {
				if (!entry.Hidden)
					rv.Add(entry.Name);
			}
			
			return rv;
		}

		/// <summary>
		/// Disabling greys the grid, makes it read-only and clears selection and current cell.
		/// Enabling restores the colours and editing, but not the selection.
		/// </summary>
		private void DynamicGridCtrl_EnabledChanged(object sender, EventArgs e)
		{
			if (!Enabled) {
				dataGridView.DefaultCellStyle.BackColor = SystemColors.Control;
				dataGridView.DefaultCellStyle.ForeColor = SystemColors.GrayText;
				dataGridView.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
				dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = SystemColors.GrayText;
				dataGridView.BackgroundColor = SystemColors.Control;
				dataGridView.ReadOnly = true;
				dataGridView.EnableHeadersVisualStyles = false;
				dataGridView.CurrentCell = null;
				dataGridView.ClearSelection();
			} else {
				dataGridView.DefaultCellStyle.BackColor = SystemColors.Window;
				dataGridView.DefaultCellStyle.ForeColor = SystemColors.ControlText;
				dataGridView.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
				dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = SystemColors.ControlText;
				dataGridView.BackgroundColor = SystemColors.AppWorkspace;
				dataGridView.ReadOnly = false;
				dataGridView.EnableHeadersVisualStyles = true;
			}
		}

		/// <summary>
		/// The weak key leaves out the form name. For form frmA, parent panel1 and control dgc the
		/// strong key is 'frmA_panel1_dgc' and the weak one 'panel1_dgc', so a weak entry matches
		/// the same control and parent names on any form.
		/// </summary>
		private Session GetWeakSession()
		{
			return new Session
			{
				KeyMode = SessionKeyModes.Weak,
				UserID = m_session.UserID,
				Key = GenerateSessionKey(SessionKeyModes.Weak)
			};
		}

		/// <summary>
		/// Row values are collected only when alarms exist; otherwise Check gets an empty
		/// dictionary. A match paints the row background and selected text in the alarm colour, and
		/// no match resets both to the grid defaults. Description rows are then painted over.
		/// </summary>
		private void dataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			Dictionary<string, object> rowValues = new Dictionary<string, object>();
			if (m_dataGridSettings.Alarms.Count > 0)
			{
				foreach (DataGridViewColumn col in dataGridView.Columns)
					rowValues[col.Name] = dataGridView[col.Index, e.RowIndex].Value;
			}

			Color useColor;
			if (m_dataGridSettings.Alarms.Check(rowValues, out useColor))
			{
				dataGridView.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = useColor;
				dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = useColor;
			}
			else
			{
				dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = dataGridView.DefaultCellStyle.BackColor;
				dataGridView.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = dataGridView.DefaultCellStyle.SelectionForeColor;
			}
			
			dataGridView_DescriptionRows_RowPrePaint(sender, e);
		}

		/// <summary>
		/// Only in strong mode. Each weak-session filter whose name, ignoring case, is not among
		/// the strong names is moved to the strong session with Filters.Repair.sql and added to
		/// m_filtersNames. Names already present are left alone.
		/// </summary>
		private void VerifyAndUpdateFilters()
		{
			if (m_session.KeyMode != SessionKeyModes.Strong)
				return;

			Session weakSession = GetWeakSession();

			foreach (string lfilterEntry in m_dao.GetFilters(weakSession))
			{
				bool isRepairingRequired = false;

				foreach (string strongFilterEntry in m_filtersNames)
				{
					if (String.Compare(strongFilterEntry, lfilterEntry, true) == 0)
					{
						isRepairingRequired = true;
						break;
					}
				}

				if (!isRepairingRequired)
				{
					if (db.SqlNonQuery("Filters.Repair.sql",
						new SqlParameter("@Name", lfilterEntry),
						new SqlParameter("@WeakKey", weakSession.Key),
						new SqlParameter("@StrongKey", m_session.Key),
						new SqlParameter("@UserID", Ustawienia.IdUzytkownika)))
					{
						Trace.TraceInformation("Aktualizacja filtra " + lfilterEntry 
						                       + " z sesji " + weakSession.Key 
						                       + " do sesji " + m_session.Key + " powiodła się.");
						m_filtersNames.Add(lfilterEntry);
					}
					else
					{
						Trace.TraceError("Błąd podczas aktualizacji filtra " + lfilterEntry
						                 + " z sesji " + weakSession.Key
						                 + " do sesji " + m_session.Key + ": " + db.LastError);
					}
				}
			}
		}

		/// <summary>
		/// Returns -1 when the column has no sum, no value yet, or a value that is neither decimal
		/// nor int. Column names are compared ignoring case.
		/// </summary>
		internal decimal GetSumarizedColumnValue(string columnName)
		{
			foreach (ColumnSumarizeItem csi in SumarizedColumns)
			{
				if (String.Compare(csi.Column, columnName, true) == 0)
				{
					if (csi.Value == null)
						return -1;
					
					if (csi.Value is decimal)
						return (decimal)csi.Value;

					if (csi.Value is Int32)
						return (int)csi.Value;
					
					Trace.TraceWarning("Nieobsługiwany typ wartości: " + csi.Value.GetType());
					return -1;
				}
			}
			return -1;
		}
		
		private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			Trace.TraceError("DGC Data Error: "+e.Exception);
		}
		
		/// <summary>
		/// The ID cell must hold an int. Any other value, like an out-of-range index, gives
		/// NOTHING_SELECTED.
		/// </summary>
		public int GetIDForRowIndex(int rowIndex)
		{
			// zabezpiecz się przed podaniem złego indeksu
			if (dataGridView.Rows.Count <= rowIndex || rowIndex < 0)
				return NOTHING_SELECTED;
			
			object value = dataGridView[m_dao.IdColumn, rowIndex].Value;
			if (value is Int32)
				return (int)value;
			
			return NOTHING_SELECTED;
		}
		
		private object GetColumnValue(string columnName, int index)
		{
			if (columnName == null || !dataGridView.Columns.Contains(columnName))
				return null;
			
			return dataGridView[columnName, index].Value;
		}
		
		private object GetColumnValueFromColumnInx(int columnIndex, int rowIndex)
		{
			if (columnIndex > dataGridView.Columns.Count || columnIndex < 0)
				return null;
			
			return dataGridView[columnIndex, rowIndex].Value;
		}

		/// <summary>
		/// Returns an empty string for a missing column or a non-string value.
		/// </summary>
		private string GetColumnValueAsString(string columnName, int index)
		{
			object value = GetColumnValue(columnName, index);
			if (value is string)
				return (string)value;
			
			return "";
		}

		/// <summary>
		/// Only raises an event for a valid index; the handler does the reordering and any reload.
		/// </summary>
		internal void MoveUpItem(int rowIndex) {
			// zabezpiecz się przed podaniem złego indeksu
			if (dataGridView.Rows.Count <= rowIndex || rowIndex < 0)
				return;

			if (DynamicGridRowMoveUp != null)
				DynamicGridRowMoveUp(this, new DynamicGridRowEventArgs(rowIndex));
		}
		
		internal void MoveDownItem(int rowIndex) {
			// zabezpiecz się przed podaniem złego indeksu
			if (dataGridView.Rows.Count <= rowIndex || rowIndex < 0)
				return;
			
			if (DynamicGridRowMoveDown != null)
				DynamicGridRowMoveDown(this, new DynamicGridRowEventArgs(rowIndex));
		}
		
		/// <summary>
		/// Every constructed grid until its parent's handle is destroyed. UpdatePrecisions walks it
		/// to update open grids.
		/// </summary>
		private static List<DynamicGridCtrl> ActiveGrids = new List<DynamicGridCtrl>();
		/// <summary>
		/// Width recorded by a divider double-click. -1 when no double-click is pending.
		/// </summary>
		private int m_widthChangedByDivider = -1;
		
		private void UpdateFiltersButton() {
			if (Filter != null && !Filter.IsEmpty())
				btnFilters.Image = m_imgFiltersOn;
			else
				btnFilters.Image = m_imgFiltersOff;
		}

		#region Sumowania
		/// <summary>
		/// Brackets are trimmed, so '[Total]' becomes 'Total', and an earlier entry with the same
		/// name (case-sensitive) is replaced. Precision comes from settings, or 2 when the column
		/// has none. Takes effect after UpdateSumarizedColumns.
		/// </summary>
		public void AddSummedColumn(string column, string phrase) {
			if (String.IsNullOrEmpty(column))
				throw new ArgumentException("Nazwa kolumny nie może być pusta.");
			if (String.IsNullOrEmpty(phrase))
				throw new ArgumentException("Nazwa podsumowania nie może być pusta.");

			column = column.Trim(new char[] { '[', ']' });

			// najpierw usuń ewentualny wpis dla danej kolumny
			foreach (ColumnSumarizeItem sumCol in m_predefinedSumarizedColumns) {
				if (String.Compare(sumCol.Column, column) == 0) {
					m_predefinedSumarizedColumns.Remove(sumCol);
					break;
				}
			}

			int precision = 2;
			DGCColumnProperties cp = m_dataGridSettings.GetColumnProperties(column);
			if (cp != null)
				precision = cp.Precision;

			m_predefinedSumarizedColumns.Add(new ColumnSumarizeItem(column, phrase, precision));
			m_sumarizedColumnsChanged = true;
		}

		/// <summary>
		/// For each column in settings, a summed visible column gives a new item. Otherwise, when
		/// summing was never set from the DB, a predefined sum for that column is reused with the
		/// settings' precision. Predefined sums whose columns are not in settings come last, and
		/// the flag forces a calculation on the next reload.
		/// </summary>
		public void UpdateSumarizedColumns() {
			List<ColumnSumarizeItem> result = new List<ColumnSumarizeItem>();

			// Kopiowanie obiektów ze zdefiniowanych wcześniej i przechowywanych w objekcie.
			List<ColumnSumarizeItem> copyPredefinedSumarizedColumns = new List<ColumnSumarizeItem>();
			copyPredefinedSumarizedColumns.AddRange(m_predefinedSumarizedColumns);

			foreach (DGCColumnProperties cp in m_dataGridSettings.Properties) {
				// Removes the predefined entry for this column name from the copy, so only sums
				// for columns missing from settings remain at the end.
				copyPredefinedSumarizedColumns.Remove(new ColumnSumarizeItem(cp.Name, "", 0));

				if (cp.Summed && !cp.Hidden) {
					result.Add(new ColumnSumarizeItem(cp.Name, cp.SumPhrase, cp.Precision));
					continue;
				}

				// Podbij precyzję do tego co zostało zdefiniowane w DataGridSettings. Bez nadpisywania SumPhrase.
				if (!cp.IsSummedInitializedFromDB) {
					foreach (ColumnSumarizeItem summaryCol in m_predefinedSumarizedColumns) {
						if (String.Compare(summaryCol.Column, cp.Name, true) == 0) {
							summaryCol.Precision = cp.Precision;
							result.Add(summaryCol);
							break;
						}
					}
				}
			}
			// Dodaj wszystkie sumowania zdefiniowane na skróty. 
			result.AddRange(copyPredefinedSumarizedColumns);

			m_sumarizedColumns = result;
			m_sumarizedColumnsChanged = true;
		}

		/// <summary>
		/// Removes every predefined entry for the name (exact match). The active list changes only
		/// on the next UpdateSumarizedColumns.
		/// </summary>
		public void RemoveSummedColumn(string column) {
			List<ColumnSumarizeItem> toDelList = new List<ColumnSumarizeItem>();
			foreach (ColumnSumarizeItem csi in m_predefinedSumarizedColumns)
				if (csi.Column == column)
					toDelList.Add(csi);
			foreach (ColumnSumarizeItem csi in toDelList)
				m_predefinedSumarizedColumns.Remove(csi);
			m_sumarizedColumnsChanged = true;
		}
		#endregion

		#region Sortowanie - pomocnicze
		/// <summary>
		/// In multi-sort mode only the multi-sort list counts; otherwise the single sorted column
		/// does. Names are compared ignoring case.
		/// </summary>
		private bool IsColumnSorted(string col, out bool asc) {
			asc = false;

			// Multisorting.
			if (m_dataGridSettings.IsMultiSorting) {
				foreach (var scEntry in m_dataGridSettings.MultiSorting) {
					if (String.Compare(scEntry.Column, col, true) == 0) {
						asc = scEntry.Ascending;
						return true;
					}
				}

				return false;
			}

			// Single sorting.
			if (String.Compare(SortedColumn, col, true) == 0) {
				asc = SortAscending;
				return true;
			}

			return false;
		}
		#endregion

		#region Serializacja
		/// <summary>
		/// Before writing, strips suffixes, nulls the start filter and removes alarms not marked
		/// Serializable. After writing it restores the filter and puts those alarms back.
		/// DropSuffix is not undone.
		/// </summary>
		public String Serialize()
		{
			foreach (var entry in m_dataGridSettings.Properties)
				entry.DropSuffix();

			if (m_dataGridSettings.StartFilter != null)
				m_dataGridSettings.StartFilter.Nullify();

			List<magazyn.Controls.DynamicGrid.Model.Alarms.Alarm> serializableAlarms = m_dataGridSettings.Alarms.GetAlarms().FindAll(x => !x.Serializable);
			m_dataGridSettings.Alarms.GetAlarms().RemoveAll(x => !x.Serializable);

			XmlSerializer ser = magazyn.Logika.Helpers.SelvaRioSerializerFactory.Create(typeof(DataGridSettings));
			StringBuilder sb = new StringBuilder();
			StringWriter sw = new StringWriter(sb);
			ser.Serialize(sw, m_dataGridSettings);

			if (m_dataGridSettings.StartFilter != null)
				m_dataGridSettings.StartFilter.UnNullify();

			if (serializableAlarms != null)
				m_dataGridSettings.Alarms.GetAlarms().AddRange(serializableAlarms);

			return sb.ToString();
		}
		
		/// <summary>
		/// Replaces the whole settings object and restores the start filter that Serialize nulled.
		/// </summary>
		public void Deserialize(string xml) {
			XmlSerializer ser = magazyn.Logika.Helpers.SelvaRioSerializerFactory.Create(typeof(DataGridSettings));
			StringReader str = new StringReader(xml);
			m_dataGridSettings = (DataGridSettings)ser.Deserialize(str);
			
			if (m_dataGridSettings.StartFilter != null)
				m_dataGridSettings.StartFilter.UnNullify();
		}
		#endregion

		public void ShowAddEditFiltersDialog(string columnName) {
			try {
				foreach (DataGridViewColumn dgvc in dataGridView.Columns)
					if (dgvc.Name == columnName)
						ShowAddEditFiltersDialog(dgvc);
			} catch (InvalidOperationException) {
			}
		}

		public int GetRowsCount() {
			return dataGridView.Rows.Count;
		}

		const int VALUES_LIMIT = 100;

		/// <summary>
		/// Up to 100 existing values are offered unless the column is blocked. If the dialog's
		/// condition is empty, the column's sub-filter is removed; otherwise it is added. Either
		/// way the filter's change handler drives the reload.
		/// </summary>
		private void ShowAddEditFiltersDialog(DataGridViewColumn column) {
			object[] values = null;
			List<string> comparableColumns = null;
			try {
				if (AllowQuantizedValueFilter(column.Name))
					values = m_dao.GetColumnValues(column.Name, VALUES_LIMIT);
				
				comparableColumns = m_dao.GetComparableColumns(column.Name);
			} catch (Exception ex) {
				Trace.TraceError("Wyjątek podczas pobierania danych z DB: " + ex);
				MsgBox.ShowWarning("Wystąpił błąd podczas pobierania danych z bazy: @1", ex.Message);
				return;
			}

			// Uruchom okno definicji filtrów.
			NewFilterDlg dlg = new NewFilterDlg(column.Name, column.ValueType, Filter.GetSubFilter(column.Name),
			                                    values, comparableColumns);
			if (dlg.ShowDialog() == DialogResult.OK) {
				string sqlCondition = dlg.SubFilter.ToSimpleSqlString();
				if (sqlCondition != null && !String.IsNullOrEmpty(sqlCondition.Trim())) {
					Filter.AddSubFilter(dlg.SubFilter);
				}
				else
				{
					Filter.RemoveSubFilter(column.Name);
				}
			}
		}

		/// <summary>
		/// Returns this so calls can be chained. It has no effect on the columns shown until the
		/// next Show.
		/// </summary>
		public DynamicGridCtrl HideColumn(string column) {
			if (ColumnsToHide != null && !ColumnsToHide.Contains(column))
				ColumnsToHide.Add(column);
			return this;
		}

		public DynamicGridCtrl HideColumns(params string[] columns) {
			foreach (String column in columns) {
				HideColumn(column);
			}
			return this;
		}

		public void ShowColumn(string column) {
			if (ColumnsToHide != null && ColumnsToHide.Contains(column))
				ColumnsToHide.Remove(column);
		}

		public void BlockQuantizedValueFilter(string column)
		{
			m_blockedQuantizedValuesColumns.Add(column);
		}

		private bool AllowQuantizedValueFilter(string column)
		{
			if (m_blockedQuantizedValuesColumns.Contains(column))
				return false;

			return true;
		}

		#region Bindings events
		/// <summary>
		/// These four are removed while Show rebuilds columns and added back at its end, so only
		/// user actions update the stored layout.
		/// </summary>
		private void HookUpDataGridHandlers() {
			dataGridView.ColumnHeaderMouseClick += dataGridView_ColumnHeaderMouseClick;
			dataGridView.ColumnDisplayIndexChanged += dataGridView_ColumnDisplayIndexChanged;
			dataGridView.ColumnWidthChanged += dataGridView_ColumnWidthChanged;
			dataGridView.ColumnDividerDoubleClick += dataGridView_ColumnDividerDoubleClick;
		}
		
		private void UnhookDataGridHandlers() {
			dataGridView.ColumnHeaderMouseClick -= dataGridView_ColumnHeaderMouseClick;
			dataGridView.ColumnDisplayIndexChanged -= dataGridView_ColumnDisplayIndexChanged;
			dataGridView.ColumnWidthChanged -= dataGridView_ColumnWidthChanged;
			dataGridView.ColumnDividerDoubleClick -= dataGridView_ColumnDividerDoubleClick;
		}
		#endregion
		
		#region Drukowanie
		public List<object> GetSelectedRowsIDs() {
			Trace.Assert(!String.IsNullOrEmpty(m_dao.IdColumn), "Brak ustawionej wartości DAO.IdColumn");
			List<object> rowsIDs = new List<object>();
			foreach (DataGridViewRow row in dataGridView.SelectedRows) {
				rowsIDs.Add(dataGridView[m_dao.IdColumn, row.Index].Value);
			}
			return rowsIDs;
		}
		
		public List<int> GetSelectedRowsIDsInt() {
			return GetSelectedRowsIDsInt(Trilean.Unset);
		}
		
		/// <summary>
		/// Description rows are left out. Unset keeps selection order, True sorts IDs ascending,
		/// False descending.
		/// </summary>
		public List<int> GetSelectedRowsIDsInt(Trilean sortByIDAsc) {
			Trace.Assert(!String.IsNullOrEmpty(m_dao.IdColumn), "Brak ustawionej wartości DAO.IdColumn");
			List<int> rowsIDs = new List<int>();
			foreach (DataGridViewRow row in dataGridView.SelectedRows) {
				int rowID = (int)dataGridView[m_dao.IdColumn, row.Index].Value;
				if (!IsDescriptionRow(row.Index))
					rowsIDs.Add(rowID);
			}
			if (sortByIDAsc != Trilean.Unset) {
				rowsIDs.Sort(delegate(int i1, int i2) {
					return sortByIDAsc == Trilean.True ? i1-i2 : i2-i1;
				});
			}
			return rowsIDs;
		}
		
		/// <summary>
		/// -1 when nothing is selected or the first ID is not an int.
		/// </summary>
		public int GetSelectedRowID() {
			List<object> ids = GetSelectedRowsIDs();
			if (ids == null || ids.Count == 0 || !(ids[0] is int))
				return -1;
			return (int)ids[0];
		}

		public long GetSelectedRowIDLong() {
			List<object> ids = GetSelectedRowsIDs();
			if (ids == null || ids.Count == 0)
				return -1;
			return SafeConverter.ToLong(ids[0]);
		}
		
		/// <summary>
		/// Copies the structure of the bound DataTable, marking hidden columns read-only, and adds
		/// one row per selected row in selection order. Returns an empty table when unbound or not
		/// bound to a DataTable.
		/// </summary>
		internal DataTable GetSelectedData() {
			DataTable table = new DataTable();
			if (!IsBinded || dataGridView.DataSource == null)
				return table;
			if (!(dataGridView.DataSource is DataTable))
				return table;
			foreach (System.Data.DataColumn col in ((DataTable)dataGridView.DataSource).Columns) {
				System.Data.DataColumn addedColumn = table.Columns.Add(col.ColumnName, col.DataType);
				if (!dataGridView.Columns[col.ColumnName].Visible)
					addedColumn.ReadOnly = true;
			}
			foreach (DataGridViewRow row in dataGridView.SelectedRows) {
				List<object> vals = new List<object>();
				foreach (System.Data.DataColumn col in table.Columns)
					vals.Add(row.Cells[col.ColumnName].Value);
				table.Rows.Add(vals.ToArray());
			}
			return table;
		}
		
		public List<object> GetVisibleRowsIDs() {
			Trace.Assert(!String.IsNullOrEmpty(m_dao.IdColumn), "Brak ustawionej wartości DAO.IdColumn");
			List<object> rowsIDs = new List<object>();
			foreach (DataGridViewRow row in dataGridView.Rows) {
				rowsIDs.Add(dataGridView[m_dao.IdColumn, row.Index].Value);
			}
			return rowsIDs;
		}
		
		public List<int> GetVisibleRowsIDsInt() {
			Trace.Assert(!String.IsNullOrEmpty(m_dao.IdColumn), "Brak ustawionej wartości DAO.IdColumn");
			List<int> rowsIDs = new List<int>();
			foreach (DataGridViewRow row in dataGridView.Rows) {
				rowsIDs.Add((int)dataGridView[m_dao.IdColumn, row.Index].Value);
			}
			return rowsIDs;
		}
		
		/// <summary>
		/// Moves a single selection by populate rows. An overshoot lands on the opposite end
		/// instead of wrapping by the remainder: with 10 rows, 9+1 gives 0, 0-1 gives 9, and 3-25
		/// also gives 9.
		/// </summary>
		public void ChangeSelection(int populate) {
			int count = dataGridView.Rows.Count;
			if (count <= 0)
				return;
			if (dataGridView.SelectedRows.Count != 1)
				return;
			int inx = dataGridView.SelectedRows[0].Index;
			inx += populate;
			if (inx >= count)
				inx = 0;
			if (inx < 0)
				inx = count - 1;
			dataGridView.ClearSelection();
			dataGridView.Rows[inx].Selected = true;
			foreach (DataGridViewCell cell in dataGridView.Rows[inx].Cells)
				if (cell.Visible) {
					dataGridView.CurrentCell = cell;
					return;
				}
		}

		/// <summary>
		/// Metoda zwraca kopię zaznaczonego wiersza.
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, object> GetFirstSelectedRow() {
			// The values form a new dictionary keyed by column name, covering hidden columns too.
			if (dataGridView.SelectedRows.Count <= 0)
				return null;
			
			DataGridViewRow dataGridViewRow = dataGridView.SelectedRows[0];
			if (dataGridViewRow == null)
				return null;
			
			Dictionary<string, object> rv = new Dictionary<string, object>();
			foreach (DataGridViewCell entry in dataGridViewRow.Cells) {
				rv.Add(dataGridView.Columns[entry.ColumnIndex].Name, entry.Value);
			}
			
			return rv;
		}
		
		/// <summary>
		/// Zaznacz wiersz z określonym ID. Np. wykorzystywane w terminalu z autoryzacji.
		/// </summary>
		public void SelectRowWithID(int id) {
			// Asks the DAO for the 1-based position of the ID under the current filter and sort.
			// It then fetches the page holding it, with that ID as the custom selection; for
			// example row 47 at 20 per page gives floor(46/20)=2 and top row 41.
			m_customSelection = null;
			
			// When the ID is not found the current page is reloaded, keeping the selection.
			int rowNumber = (int)m_dao.GetRowNumberForID(id, m_filter, SortingInfo);
			Trace.TraceInformation("ID: " + id + ", wiersz: " + rowNumber);
			
			// jeżeli dana nie istnieje przeładuj aktualną stronę
			if (rowNumber == -1) {
				this.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
				return;
			}
			
			m_latelySelectedRowIndex = CUSTOM_SELECTION;
			m_customSelection = new List<int>();
			m_customSelection.Add(id);
			
			ShowLoading();
			
			if (PagingMode)
			{
				m_rowsPerPage = GetVisibleItemsCount(m_sumarizedColumns != null && m_sumarizedColumns.Count > 0);
				int page = (int)Math.Floor((double)(rowNumber - 1) / (double)m_rowsPerPage);
				m_topRowIndex = page * m_rowsPerPage + 1;
			}
			else
				m_rowsPerPage = -1;

			m_latelyStartedThreadKey = m_dao.StartFetchingThread(m_topRowIndex, m_rowsPerPage, m_filter, SortingInfo, m_sumarizedColumns, true, GetNotVisibleColumns());

			if (DataBeingReloadedEventHandler != null)
				DataBeingReloadedEventHandler(this, new EventArgs());
		}
		
		/// <summary>
		/// Works only on the rows already loaded and starts no fetch. IDs are compared as long.
		/// </summary>
		public void SelectRowWithIDPassive(long id)
		{
			dataGridView.ClearSelection();
			
			foreach (DataGridViewRow eachRow in dataGridView.Rows) 
			{
				long rowID = SafeConverter.ToLong(eachRow.Cells[m_dao.IdColumn].Value);
				if (id == rowID)
					eachRow.Selected = true;
			}
		}
		#endregion
		
		#region DAO
		public DGDataTable FetchAllRows() {
			return FetchAllRows(false);
		}
		public DGDataTable FetchAllRows(bool fetchOnlyVisibleCols) {
			return m_dao.FetchAllRows(Filter, SortingInfo, fetchOnlyVisibleCols);
		}
		/// <summary>
		/// Fetches every row under the current filter and sort, then picks the ID column by name. A
		/// missing column gives an empty list.
		/// </summary>
		public List<object> FetchAllRowsIDs() {
			List<object> rowIDs = new List<object>();
			DGDataTable table = FetchAllRows();
			int columnIndex = -1;
			for (int i=0;i<table.ColumnsNames.Length;i++)
				if (table.ColumnsNames[i] == m_dao.IdColumn) { columnIndex = i; break; }
			if (columnIndex == -1) {
				Trace.TraceWarning("Nie mogę znaleźć indeksu kolumny ID dla zapytania o towary...");
				return rowIDs;
			}
			foreach (object[] row in table.Rows)
				rowIDs.Add(row[columnIndex]);
			return rowIDs;
		}
		
		public object[] GetGroupedValues(string column) {
			return m_dao.GetColumnValues(column, -1);
		}
		
		public bool IsColumnDate(string column) {
			return m_dao.IsColumnDate(column);
		}
		
		public string PreparePureSqlStatement(out SqlParameter[] sqlParams) {
			return PreparePureSqlStatement(out sqlParams, false);
		}
		
		public string PreparePureSqlStatement(out SqlParameter[] sqlParams, bool allowGroupping) {
			return m_dao.PreparePureSqlStatement(m_dao.SqlQuery, SortingInfo, allowGroupping, 
				m_filter, GetNotVisibleColumns(), out sqlParams);
		}
		
		public string PreparePureSqlStatement() {
			SqlParameter[] sqlParams = null;
			return m_dao.PreparePureSqlStatement(m_dao.SqlQuery, SortingInfo, false, 
				m_filter, GetNotVisibleColumns(), out sqlParams);
		}

		/// <summary>
		/// The weak key is parent and control name, the strong one adds the form name in front.
		/// Absent parents give empty parts, so a control without a parent gets '_name' weak and
		/// '__name' strong.
		/// </summary>
		public String GenerateSessionKey(SessionKeyModes mode) {
			if (mode == SessionKeyModes.Weak) {
				return (Parent == null ? "" : Parent.Name) + "_" + Name;
			}
			
			if (mode == SessionKeyModes.Strong) {
				return (ParentForm == null ? "" : ParentForm.Name) + "_" + (Parent == null ? "" : Parent.Name) + "_" + Name;
			}

			throw new Exception("Unsupported generation for mode: " + mode);
		}
		#endregion
	}
}
