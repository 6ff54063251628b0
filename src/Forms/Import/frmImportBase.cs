/*
 * Runs a two-step spreadsheet import form. Opening a file loads its columns into a grid whose
 * first row holds a combo box per column, used to map each column to a metadata field. Importing
 * checks that mapping, builds a field-to-value dictionary for every later grid row and passes it
 * to ImportRow, which subclasses override. The call order is SprawdzWymaganeKolumny, PreImport,
 * ImportRow per row, PostImport(rowsAdded), then the ImportDoneEventHandler event and
 * PostImport(). Grid row 0 and m_errorLog are the state shared across these steps, and the
 * CellValueTo* helpers turn mapped values into typed results with defaults.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;


using System.Data;

using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.DAO;
using magazyn.Logika.DataImport;
using magazyn.Forms.Base;
using magazyn.Commons.Utils;
using magazyn.Commons.Model;
using magazyn.Forms.Utils;

namespace magazyn.Forms.Import
{
	/// <summary>
	/// Base form for imports: subclasses supply ImportRow and may override the validation,
	/// PreImport and PostImport hooks.
	/// </summary>
	public class frmImportBase : SelvaRioForm
	{    
        protected DataTable Data 	            { get { return m_data; } }        
        protected List<MetaDaneKolumn> Kolumny  { get { return m_kolumny; } }
        /// <summary>
        /// When set, items are identified by this column's value instead of by name and barcode;
        /// see PreImport and IdentifyItem.
        /// </summary>
        protected DedicatedColumn CustomItemIdentCol { get { return m_customItemIdentCol; } set { m_customItemIdentCol = value; } }
        protected bool IsCustomItemIdentification { get { return m_customItemIdentCol != null; } }

        protected string  FileName          { get { return m_fileName;  } set { m_fileName  = value; } }
        
        public event EventHandler<EventArgs> ImportDoneEventHandler;
        public bool CloseAfterImport { get { return m_closeAfterImport; } set { m_closeAfterImport = value; } }
        bool m_closeAfterImport = true;
        /// <summary>
        /// Guards btnImport_Click against re-entry, which is possible because ImportDanych pumps
        /// messages with Application.DoEvents every 100 rows.
        /// </summary>
        bool m_importing;

        protected string BtnOpenText   { get { return btnOpen   != null ? btnOpen.Text :   ""; } set { if (btnOpen != null) btnOpen.Text = value; } }
        protected string BtnImportText { get { return btnImport != null ? btnImport.Text : ""; } set { if (btnImport != null) btnImport.Text = value; } }
        protected string LblMessageText { get { return lblDesc2 != null ? lblDesc2.Text : ""; } set { if (lblDesc2 != null) lblDesc2.Text = value; } }
        protected bool ShowBtnOptions { get { return btnOptions.Visible; } set { btnOptions.Visible = value;  } }

        MetaDane m_metaDane;
        DataTable m_data;
        List<MetaDaneKolumn> m_kolumny;
        
        // specal columns deciding about custom item identificaiton (identify by user defined criteria)
        DedicatedColumn m_customItemIdentCol; 
        /// <summary>
        /// Two-column table of grid row index and message, filled through AddErrorLog and shown by
        /// PostImport(int) when it has rows.
        /// </summary>
        LMDataTable m_errorLog;
        string m_fileName;

		/// <summary>
		/// metaDane.Kolumna list is kept by reference and drives both the mapping combos and the
		/// per-row value dictionaries.
		/// </summary>
		public frmImportBase(MetaDane metaDane)
		{            
            m_metaDane = metaDane;
			m_kolumny = metaDane.Kolumny;
            m_errorLog = LMDataTable.Create("Wiersz", "Komunikat");

			InitializeComponent();
            T.Translate(this);
		}
        
        private void btnOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Filter = XLSToDataTableImporter.FileExtenstionsFilter;
            openFileDialog1.Title = T.R("Wybierz plik");
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
                // FilterIndex is 1-based and is cast straight to XLSImportTypes, so the filter
                // entry the user picked decides the import type.
                XLSImportTypes type = (XLSImportTypes)openFileDialog1.FilterIndex;
                OdczytExcela( openFileDialog1.FileName, type );
			}				
		}

        private void btnImport_Click(object sender, EventArgs e)
        {
            // A click arriving through DoEvents while rows are still being imported is ignored
            // here rather than starting a nested import.
            if (m_importing)
                return;
            m_importing = true;
            try
            {
                ImportDanych();
                
                // Raised whenever ImportDanych returns without throwing, including when it stopped
                // at validation or at PreImport.
                if (ImportDoneEventHandler != null)
                    ImportDoneEventHandler(this, EventArgs.Empty);
               
               PostImport();
            }
            catch (Exception ex)
            {
                // Any exception escaping ImportDanych ends up here, including the base ImportRow
                // exception; the form stays open and the flag is reset in finally.
                MsgBox.ShowError(ex, "Wystąpił błąd podczas importu. Szczegóły błędu: @1", ex.Message);
            }
            finally
            {
                m_importing = false;
            }
		}

        /// <summary>
        ///  Wykonywana po procesie importuj, na samym koncu metody btnImport_Click, nad nią MesBox z podsumowaniem.
        ///  Dla chcących się dodatkowo zintegrować.
        /// </summary>
        protected virtual void PostImport() { }

        /// <summary>
        /// On a null result from the importer the grid and m_fileName keep their previous content;
        /// m_fileName is only set once the grid has been filled.
        /// </summary>
        protected virtual void OdczytExcela(String fileName, XLSImportTypes type)
        {
            try
            {
                XLSToDataTableImporter importer = new XLSToDataTableImporter(fileName, type);
                DataTable data = importer.DoImport();
                if (data == null)
                    return;

                WczytajDoGrid(data);
                // The designer's AllCells mode has sized the columns during the fill; None keeps
                // those widths fixed from here on.
                grdItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                m_fileName = fileName;

            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd podczas odczytu danych: @1", ex.Message );
            }
        }

        /// <summary>
        /// Grid row 0 becomes the mapping row and the data rows follow from index 1; cells get
        /// copies of the ItemArray values, so the grid is not bound to the DataTable.
        /// </summary>
        protected virtual void WczytajDoGrid(DataTable dane)
        {
            m_data = dane;

            // EditOnEnter puts a cell into edit mode as soon as it gets focus, so the mapping
            // combos open without an extra click.
            grdItems.EditMode = DataGridViewEditMode.EditOnEnter;
            grdItems.Columns.Clear();
            grdItems.Rows.Clear();

            foreach (DataColumn col in dane.Columns)
            {
                grdItems.Columns.Add(col.ColumnName, T.R(col.ColumnName));
            }

            DataGridViewRow firstRow = new DataGridViewRow();

            foreach (DataGridViewColumn col in grdItems.Columns)
            {
                // Sorting would move the mapping row away from index 0, which
                // SprawdzWymaganeKolumny and ImportDanych read as the mapping.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                
                DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
                combo.ValueMember = "Value";
                combo.DisplayMember = "Text";
                combo.MaxDropDownItems = 20;

                // Falls back to the first metadata entry when nothing matches, so m_kolumny must
                // not be empty or Items[0] throws.
                int selectedInx = 0;
                foreach (MetaDaneKolumn kol in m_kolumny)
                {
                    int tmp = combo.Items.Add(kol);
                    // Case-insensitive match on either Nazwa or Kolumna; if several entries match,
                    // the last one wins. Example: header "CENA" preselects an entry whose Kolumna
                    // is "Cena".
                    if (kol.Nazwa.ToLower() == col.Name.ToLower() || kol.Kolumna.ToLower() == col.Name.ToLower())
                        selectedInx = tmp;
                }
                combo.Value = combo.Items[selectedInx];

                firstRow.Cells.Add(combo);
            }
            grdItems.Rows.Add(firstRow);
            firstRow.Selected = true;

            foreach (DataRow row in dane.Rows)
                grdItems.Rows.Add(row.ItemArray);
        }

        /// <summary>
        /// Returns false after showing a warning, and ImportDanych then stops before any row is
        /// touched.
        /// </summary>
        protected virtual bool SprawdzWymaganeKolumny()
        {
            // A RowCount of 1 means only the mapping row exists, so there is nothing to import.
            if (grdItems.ColumnCount == 0 || grdItems.RowCount < 2)
            {
                MsgBox.ShowWarning("Brak danych do importu.");
                return false;
            }

            foreach (MetaDaneKolumn kolumna in m_kolumny)
            {
                int kolCount = 0;
                // Counts how many grid columns selected this metadata entry; entries with an empty
                // Kolumna are never counted, so any number of grid columns may select them.
                for (int j = 0; j < grdItems.Columns.Count; j++)
                {
                    MetaDaneKolumn selectedKol = (grdItems[j, 0].Value as MetaDaneKolumn);
                    if (selectedKol.Kolumna == kolumna.Kolumna && selectedKol.Kolumna != "")
                        kolCount++;
                }
                if (kolCount == 0 && IsColumnRequired(kolumna))
                {
                    MsgBox.ShowWarning("Aby zaimportować dane wymagana jest @1. Wybierz kolumnę która zawiera dane dla @2", kolumna.ToString(), kolumna.ToString());
                    return false;
                }
                // Example: two grid columns both set to the same field give kolCount 2 and the
                // "selected 2 times" warning.
                if (kolCount > 1)
                {
                    MsgBox.ShowWarning("Pole '@1' zostało wybrane @2 razy.\r\n Każda kolumna może być przypisana tylko do 1 pola.", kolumna.ToString(), kolCount.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Override point for subclasses whose required fields differ from the metadata's Wymagane
        /// flag.
        /// </summary>
        protected virtual bool IsColumnRequired(MetaDaneKolumn colMeta)
        {
            return colMeta.Wymagane;
        }

        /// <summary>
        /// Drives the whole import; ImportError is handled per row, while any other exception
        /// propagates to btnImport_Click and skips the summary and grid clearing.
        /// </summary>
        private void ImportDanych()
        {
            if (SprawdzWymaganeKolumny() == false)
                return;

            int rowsAdded = 0;
            // Maximum includes the mapping row and Value is set to i + 1, so with 3 data rows
            // RowCount is 4 and the bar goes 2, 3, 4.
            progressImportu.Maximum = grdItems.RowCount;
            progressImportu.Value = progressImportu.Minimum;
            Dictionary<string, int> mapColToIndex = new Dictionary<string, int>();

            // Maps each selected Kolumna to its grid column index; if several grid columns share a
            // key, the last index wins.
            for (int j = 0; j < grdItems.Columns.Count; j++)
            {
                MetaDaneKolumn selectedKol = (grdItems[j, 0].Value as MetaDaneKolumn);
                foreach (MetaDaneKolumn kol in m_kolumny)
                    if (kol.Kolumna == selectedKol.Kolumna)
                        mapColToIndex[selectedKol.Kolumna] = j;
            }

            if (!PreImport(mapColToIndex))
                return;

            // Starts at 1 to skip the mapping row; each dictionary holds only mapped fields, so
            // helpers fall back to their defaults for unmapped ones.
            for (int i = 1; i < grdItems.RowCount; i++)
            {
                try
                {                    
                    Dictionary<string, object> mapMetaToValue = new Dictionary<string, object>();
                    foreach (MetaDaneKolumn kol in m_kolumny)
                        if (mapColToIndex.ContainsKey(kol.Kolumna))
                            mapMetaToValue[kol.Kolumna] = grdItems[mapColToIndex[kol.Kolumna], i].Value;

                    // ImportRow returning true is the only thing that counts a row as added.
                    if (ImportRow(i, mapMetaToValue))
                        rowsAdded++;

                    progressImportu.Value = i + 1;
                    if (i % 100 == 0)
                        Application.DoEvents();
                }
                catch (ImportError ex)
                {
                    // Answering anything but Yes stops the loop, but PostImport(rowsAdded) still
                    // runs with the count reached so far.
                    if (MsgBox.ShowQuestion(ex.Message + "\n" + T.R("Czy kontynuować imprtowanie pozostałych wierszy?")) != System.Windows.Forms.DialogResult.Yes)
                        break;
                }
            }
            
            PostImport( rowsAdded );

            // The grid is emptied after every completed run, so another import needs a file to be
            // loaded again.
            progressImportu.Value = progressImportu.Minimum;
            grdItems.Rows.Clear();
            grdItems.Columns.Clear();

            if (CloseAfterImport)
                Close();
        }

        /// <summary>
        /// Logs the start of the import and, in custom identification mode, requires the
        /// identifying column to be mapped; returning false aborts before the first row.
        /// </summary>
        protected virtual bool PreImport(Dictionary<string, int> mapColumnToIndex)
        {
            LogsDAO.Instance.AddCustomLog(Str.FormatMessage(T.R("Rozpoczęcie importowania @1 z pliku @2."), m_metaDane.Dopelniacz, m_fileName));

            if (IsCustomItemIdentification && !mapColumnToIndex.ContainsKey(CustomItemIdentCol.Column))
            {
                MsgBox.ShowWarning("Brak wybranych kolumn pozwalających na identyfikację towaru.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Subclasses must override this; the base throws a plain Exception, which is not an
        /// ImportError, so it ends the whole import rather than a single row.
        /// </summary>
        protected virtual bool ImportRow(int rowInx, Dictionary<string, object> mapMetaColumnToValue)
        {
            throw new Exception("This method should be implemented in child class.");
        }

        /// <summary>
        /// With entries in m_errorLog the summary is shown together with that table, otherwise as a
        /// plain message.
        /// </summary>
        protected virtual void PostImport(int rowsAdded)
        {
            LogsDAO.Instance.AddCustomLog(Str.FormatMessage(T.R("Zakończenie importowania @1 z pliku @2. Zaimportowano: @3"), m_metaDane.Dopelniacz, m_fileName, rowsAdded));

            if (m_errorLog.RowCount > 0)
                MsgBoxDgv.ShowInfo(Str.Fmt(T.R("Pomyślnie zaimportowano @1 wierszy."), rowsAdded), m_errorLog);
            else
                MsgBox.ShowInfo("Pomyślnie zaimportowano @1 wierszy.", rowsAdded);
        }


        #region Metody pomocnicze

        protected string CellValueToString(string columnName, Dictionary<string, object> mapMetaColumnToValue)
        {
            return CellValueToString(columnName, mapMetaColumnToValue, null);
        }

        /// <summary>
        /// Missing key, null and DBNull all give defaultValue; any other value is converted with
        /// ToString and trimmed.
        /// </summary>
        protected string CellValueToString(string columnName, Dictionary<string, object> mapMetaColumnToValue, string defaultValue)
        {
            if (!mapMetaColumnToValue.ContainsKey(columnName))
                return defaultValue;
            Object value = mapMetaColumnToValue[columnName];
            if (value == null || value == DBNull.Value )
                return defaultValue;

            return value.ToString().Trim();
        }

        protected DateTime CellValueToDate(string columnName, Dictionary<string, object> mapMetaColumnToValue)
        {
            // Missing, empty or unparseable values give db.ERROR_DATE.
            return CellValueToDate(columnName, mapMetaColumnToValue, db.ERROR_DATE);
        }

        protected DateTime CellValueToDate(string columnName, Dictionary<string, object> mapMetaColumnToValue, DateTime defValue)
        {
            if (!mapMetaColumnToValue.ContainsKey(columnName))
                return defValue;
            Object value = mapMetaColumnToValue[columnName];
            if (value == null || value == DBNull.Value)
                return defValue;

            // Excel cells that already arrive as DateTime bypass parsing.
            if (value is DateTime)
                return (DateTime)value;

            DateTime result;
            String date = value.ToString().Trim();
            // Tries the current culture first, then the invariant dd/MM/yyyy pattern; if both
            // fail, a warning is traced and defValue returned.
            if (DateTime.TryParse(date, out result) == false)
            {
                try
                {
                    result = DateTime.ParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Błąd konwertowania daty podczas importu z XLS: " + ex.Message);
                    return defValue;
                }                
            }
            return result;
        }      

        /// <summary>
        /// Only bool values and strings accepted by bool.TryParse ("true", "False" and so on) yield
        /// true; numbers such as 1 and any other type give false.
        /// </summary>
        protected bool CellValueToBool(string columnName, Dictionary<string, object> mapMetaColumnToValue)
        {
            if (!mapMetaColumnToValue.ContainsKey(columnName))
                return false;
            Object value = mapMetaColumnToValue[columnName];
            if (value == null || value == DBNull.Value)
                return false;

            if (value is string)
            {
                bool result;
                if (bool.TryParse(value.ToString(), out result))
                    return result;
                else
                    return false;
            }
            if (value is bool)
                return (bool)value;
            return false;
        }

        /// <summary>
        /// -1 stands for a missing, empty or unconvertible value, so a real -1 in the sheet looks
        /// the same as a failure.
        /// </summary>
        protected int CellValueToInt(string columnName, Dictionary<string, object> mapMetaColumnToValue)
        {
            if (!mapMetaColumnToValue.ContainsKey(columnName))
                return -1;
            Object value = mapMetaColumnToValue[columnName];
            if (value == null || value == DBNull.Value)
                return -1;

            try
            {
                return Converter.AnyNumberTo<int>(value);
            }
            catch(Exception ex)
            {
                Trace.TraceWarning("Nie udało się wykonać konwersji: " + ex);
                return -1;
            }            
        }        
        
        protected decimal CellValueToDecimal(string columnName, Dictionary<string, object> mapMetaColumnToValue)
        {
            return CellValueToDecimal(columnName, mapMetaColumnToValue, -1M);
        }

        /// <summary>
        /// Strings are parsed with decimal.TryParse under the current culture; other values go
        /// through Converter.AnyNumberTo and fall back to defValue if it throws.
        /// </summary>
        protected decimal CellValueToDecimal(string columnName, Dictionary<string, object> mapMetaColumnToValue, decimal defValue)
        {
            if (!mapMetaColumnToValue.ContainsKey(columnName))
                return defValue;
            Object value = mapMetaColumnToValue[columnName];
            if (value == null || value == DBNull.Value)
                return defValue;

            if (value is string)
            {
                decimal result;
                if (decimal.TryParse(value.ToString(), out result))
                    return result;
                else
                    return defValue;
            }
            
            try
            {
                return Converter.AnyNumberTo<decimal>(value);
            }
            catch(Exception ex)
            {
                Trace.TraceWarning("Błąd konwersji "+ value + " do typu Decimal: " + ex.Message);
                return defValue;
            }            
        }

        /// <summary>
        /// Re-encodes any image that Image.FromFile can read as JPEG bytes and returns null on
        /// failure; the using blocks release the file and the stream.
        /// </summary>
        protected byte[] LoadImage(string path)
        {
            try
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(path))
                using (MemoryStream strm = new MemoryStream())
                {
                    img.Save(strm, System.Drawing.Imaging.ImageFormat.Jpeg);
                    return strm.ToArray();
                }                               
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się załadować pliku " + path + " : " + ex.Message);
                return null;
            }
        }

        protected object TryGetValue(Dictionary<string, object> mapMetaColumnToValue, string field)
        {
            return TryGetValue(mapMetaColumnToValue, field, null);
        }

        /// <summary>
        /// Returns the stored value as is, even null or DBNull; defValue only replaces a key that
        /// is absent.
        /// </summary>
        protected object TryGetValue(Dictionary<string, object> mapMetaColumnToValue, string field, object defValue)
        {
            if (mapMetaColumnToValue.ContainsKey(field))
                return mapMetaColumnToValue[field];

            return defValue;
        }

        /// <summary>
        /// Returns the item id, or -1 when the item is not found and the user declines or cancels
        /// creating it.
        /// </summary>
        protected int IdentifyItem(string name, string barcode, int warehouseID, Dictionary<string, object> mapMetaColumnToValue)
        {
            int itemId = -1;
            if (CustomItemIdentCol != null)
            {
                // Custom mode asks no question: the lookup result is returned as is, whatever it
                // is.
                string value = CellValueToString(CustomItemIdentCol.Column, mapMetaColumnToValue);
                itemId = ArticlesDAO.Instance.CustomItemIdentification(CustomItemIdentCol.Column, value, warehouseID);
            }
            else
            {
                itemId = ArticlesDAO.Instance.FindItem(name, barcode, warehouseID);
                if (itemId == -1)
                {
                    // The user is asked once per row that has no match, so many unknown items mean
                    // many prompts during one import.
                    if (MsgBox.ShowQuestion("Towar @1 @2 nie istnieje. Czy chcesz go utworzyć?", name, barcode) == System.Windows.Forms.DialogResult.Yes)
                    {
                        frmEdycjaTowaru frmEditItem = new frmEdycjaTowaru(name, barcode);
                        if (frmEditItem.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                            return -1;

                        // The id comes from the edit form only after it closed with OK.
                        itemId = frmEditItem.m_IDTowaru;
                    }
                    else
                        return -1;
                }
            }
            return itemId;
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            OnBtnOptionsClicked();
        }

        /// <summary>
        /// Hook for the options button, which stays hidden unless a subclass sets ShowBtnOptions to
        /// true.
        /// </summary>
        protected virtual void OnBtnOptionsClicked()
        {            
        }

        /// <summary>
        /// rowInx is the grid row index, where 1 is the first data row because row 0 holds the
        /// mapping.
        /// </summary>
        protected void AddErrorLog(int rowInx, string msg)
        {
            m_errorLog.AddRow(rowInx.ToString() ?? "", msg);
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a single-column table: 60 px top panel with the open and options buttons, the
        /// grid filling the rest, a 36 px bottom panel with the import button and a 20 px progress
        /// bar.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportBase));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.grdItems = new System.Windows.Forms.DataGridView();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.progressImportu = new System.Windows.Forms.ProgressBar();
			this.topPanel = new System.Windows.Forms.Panel();
            this.btnOptions = new System.Windows.Forms.Button();
			this.lblDesc2 = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.pnlDown = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
			this.btnImport = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.tablePanel.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.pnlDown.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// grdItems
			// 
			this.grdItems.AllowUserToAddRows = false;
			this.grdItems.AllowUserToDeleteRows = false;
			this.grdItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.grdItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdItems.Location = new System.Drawing.Point(3, 63);
			this.grdItems.Name = "grdItems";
			this.grdItems.RowHeadersVisible = false;
			this.grdItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdItems.Size = new System.Drawing.Size(736, 451);
			this.grdItems.TabIndex = 1;
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.tablePanel);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(742, 573);
			this.pnlTop.TabIndex = 4;
			// 
			// tablePanel
			// 
			this.tablePanel.ColumnCount = 1;
			this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel.Controls.Add(this.progressImportu, 0, 3);
			this.tablePanel.Controls.Add(this.topPanel, 0, 0);
			this.tablePanel.Controls.Add(this.grdItems, 0, 1);
            this.tablePanel.Controls.Add(this.pnlDown, 0, 2);
			this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel.Location = new System.Drawing.Point(0, 0);
			this.tablePanel.Name = "tablePanel";
			this.tablePanel.RowCount = 4;
			this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
			this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tablePanel.Size = new System.Drawing.Size(742, 573);
			this.tablePanel.TabIndex = 5;
			// 
			// progressImportu
			// 
			this.progressImportu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressImportu.Location = new System.Drawing.Point(3, 556);
			this.progressImportu.Name = "progressImportu";
			this.progressImportu.Size = new System.Drawing.Size(736, 14);
			this.progressImportu.TabIndex = 8;
			// 
			// topPanel
			// 
            this.topPanel.Controls.Add(this.btnOptions);
			this.topPanel.Controls.Add(this.lblDesc2);
            this.topPanel.Controls.Add(this.btnOpen);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topPanel.Location = new System.Drawing.Point(3, 3);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(736, 54);
			this.topPanel.TabIndex = 6;
			// 
            // btnOptions
            // 
            this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptions.Location = new System.Drawing.Point(591, 9);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(136, 23);
            this.btnOptions.TabIndex = 16;
            this.btnOptions.Text = "Opcje importu";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Visible = false;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // lblDesc2
            // 
            this.lblDesc2.Location = new System.Drawing.Point(13, 40);
            this.lblDesc2.Name = "lblDesc2";
            this.lblDesc2.Size = new System.Drawing.Size(717, 26);
            this.lblDesc2.TabIndex = 15;
            this.lblDesc2.Text = "2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chce" +
                "sz zaimportować wybierz z listy poniżej pole:";
            // 
            // btnOpen
            // 
            this.btnOpen.AutoSize = true;
            this.btnOpen.Location = new System.Drawing.Point(9, 9);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(289, 23);
            this.btnOpen.TabIndex = 14;
            this.btnOpen.Text = "1. Wczytaj listę cen z pliku Microsoft Excel";
            this.btnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // pnlDown
            // 
            this.pnlDown.Controls.Add(this.lblMessage);
            this.pnlDown.Controls.Add(this.btnImport);
            this.pnlDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDown.Location = new System.Drawing.Point(3, 520);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.Size = new System.Drawing.Size(736, 30);
            this.pnlDown.TabIndex = 9;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(355, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(372, 36);
            this.lblMessage.TabIndex = 18;
            // 
            // btnImport
            // 
            this.btnImport.AutoSize = true;
            this.btnImport.Location = new System.Drawing.Point(9, 4);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(116, 23);
            this.btnImport.TabIndex = 17;
            this.btnImport.Text = "3. Import Cennika";
            this.btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // frmImportBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(742, 573);
            this.Controls.Add(this.pnlTop);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmImportBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Cennika z Microsoft Excel";
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.tablePanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.pnlDown.ResumeLayout(false);
            this.pnlDown.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;        
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.DataGridView grdItems;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.TableLayoutPanel tablePanel;
		private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.ProgressBar progressImportu;
		private System.Windows.Forms.Label lblDesc2;
        private System.Windows.Forms.Panel pnlDown;
		private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnOptions;
    }

    #region Exceptions

    /// <summary>
    /// When thrown while a row is imported in ImportDanych, it is caught for that row and the user
    /// chooses whether to go on with the remaining rows.
    /// </summary>
    class ImportError : Exception
    {
        public ImportError(string msg)  : base(msg)  {  }
    }

    #endregion
}
