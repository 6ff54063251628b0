/*
 * Reads a spreadsheet into a grid, lets the user map each column to a document field, and adds the
 * mapped rows as lines of a warehouse document. btnOpen_Click and OdczytExcela load the file into
 * m_data, and WczytajDoGrid shows it with a row of field pickers on top. btnImport_Click validates
 * the mapping (SprawdzWymaganeKolumny), turns it into a table named by field keys (PrepareData),
 * and passes that to ImportDanych. ImportDanych works in two passes: first it resolves every row
 * into an ImportDataRow, looking up the item, warehouses, location and price and merging
 * duplicates; then it runs checks and hands each row to ImportManager. The item and price caches,
 * counters, duplicated serials and m_importContext persist across these calls, so a file must be
 * loaded before importing.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Controls.DynamicGrid.Model.DAO;
using magazyn.Forms.Base;
using magazyn.Forms.Import;
using magazyn.Forms.Utils;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DataImport;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Properties;
using magazyn.Forms.Settings;

namespace magazyn
{
/// <summary>
/// A form bound to one document type. When documentID is -1 the form is in multi-document mode and
/// loads no document; otherwise the constructor loads that document once and every import writes to
/// it.
/// </summary>
public class frmImportDokumentow : SelvaRioForm
	{
		/// <summary>
		/// Field keys that the grid pickers and PrepareData use as column names, so a row value is
		/// read by the key of the field the user picked, not by the spreadsheet header.
		/// </summary>
		private static readonly string Col_KodKreskowy = "KodKreskowy";
		private static readonly string Col_JednostkaMiary = "IDJednostkiMiary";
		private static readonly string Col_Nazwa = "Nazwa";
		private static readonly string Col_Ilosc = "Ilosc";
		private static readonly string Col_CenaJednostkowa = "CenaJednostkowa";
		private static readonly string Col_Uwagi = "Uwagi";
		private static readonly string Col_NumerSeryjny = "NumerSeryjny";
		private static readonly string Col_KodLokalizacji = "KodLokalizacji";
		private static readonly string Col_CenaNetto = "CenaNetto";
		private static readonly string Col_CenaBrutto = "CenaBrutto";
		private static readonly string Col_CurrencyPrice = "CurrencyPrice";
		private static readonly string Col_StawkaVAT = "StawkaVAT";
		private static readonly string Col_NumerSerii = "NumerSerii";
		private static readonly string Col_DataWażności = "DataWażności";
		private static readonly string Col_MagazynDocelowy = "MagazynDocelowy";
		private static readonly string Col_MagazynZrodlowy = "MagazynZrodlowy";

		/// <summary>
		/// Document-level keys are protected so derived import forms can read them with the TryGet
		/// helpers.
		/// </summary>
		protected static readonly string Col_NrDokumentu = "NrDokumentu";
		protected static readonly string Col_Data = "Data";
		protected static readonly string Col_Waluta = "IDCurrency";
		protected static readonly string Col_Kontrahent = "Kontrahent";
		protected static readonly string Col_KontrahentUlica = "Ulica";
		protected static readonly string Col_KontrahentKod = "Kod";
		protected static readonly string Col_KontrahentMiasto = "Miasto";
		protected static readonly string Col_UwagiDokumentu = "UwagiDokumentu";
		
		protected Document m_document;
		protected MetaDane m_metaDane;
		protected List<MetaDaneKolumn> m_kolumny;
		protected int m_documentID;
		protected RRM m_documentType;
		protected IDocumentDAO m_documentDAO;

		/// <summary>
		/// Collects serials found twice within one merged row as quoted, comma-terminated entries
		/// with inner quotes doubled; it is also passed by ref to ImportRowWithSerials, and after
		/// import the trailing comma is trimmed and the list is shown in its own window.
		/// </summary>
		string m_duplicatedSerials = "";
		protected DataTable m_preparedDataTable;
		/// <summary>
		/// m_itemsAdded counts rows that ImportManager reported as Done; m_itemsUpdated counts
		/// IgnoreOne results.
		/// </summary>
		private int m_itemsAdded = 0, m_itemsUpdated = 0;
		private string m_fileName;
		/// <summary>
		/// Target warehouse chosen in the combo for inter-warehouse transfers, -1 when none; it is
		/// the fallback whenever a row has no target warehouse of its own.
		/// </summary>
		private int m_dstMagID = -1;
		/// <summary>
		/// Last answer to the missing-item question; once RememberChoice is set, later unknown
		/// items reuse it without asking again.
		/// </summary>
		private ComplexDialogResult m_resultToNoItem;

		/// <summary>
		/// Returns a value for an amount of an item; ImportDanych divides it by the amount to get a
		/// unit price, e.g. amount 4 and result 20 give a price of 5, while the serial path calls
		/// it with amount 1 and uses the result directly.
		/// </summary>
		public delegate decimal PriceCalculatorDelegate(int id, decimal amount);
		private PriceCalculatorDelegate PriceCalculator;

		/// <summary>
		/// Shared with ImportManager: it is cleared at the start of each import, collects the error
		/// log and imported element IDs, and holds the choices from the options dialog.
		/// </summary>
		protected ImportContext m_importContext = new ImportContext();
		/// <summary>
		/// Set only from the options dialog; when not null, items are found by this dedicated
		/// column's value instead of by barcode and name.
		/// </summary>
		private DedicatedColumn m_customItemIdentColumn;

		/// <summary>
		/// Item ID mapped to its minimum stock, filled during the second pass for outgoing
		/// documents and checked against current stock after the import finishes.
		/// </summary>
		private Dictionary<int, decimal> m_mapLowQtyItems = new Dictionary<int, decimal>();

		private bool IsCustomItemIdentification { get { return m_customItemIdentColumn != null; } }

		public event EventHandler<ImportDocumentEventArgs> DocumentLoadedEventHandler;

		/// <summary>
		/// Description rows are imported only when both the text column and the DAO are supplied
		/// through EnableImportDescriptionRows.
		/// </summary>
		private string m_descRowTextColumn;
		private IDescriptionRowsDAO m_descRowsDAO;
		private bool IsImportDescriptionRowsEnabled { get { return m_descRowsDAO != null && !Str.IsEmpty(m_descRowTextColumn); } }

		/// <summary>
		/// The prefix plus the document type ID forms a per-type setting key, e.g. type ID 5 gives
		/// "DefaultDirForDocType_5", so each document type remembers its own last folder.
		/// </summary>
		private static readonly string DefaultDirSettingPrefix = "DefaultDirForDocType_";
		private bool m_documentFieldsChanged;
		public bool DocumentFieldsChanged { get { return m_documentFieldsChanged; } set { m_documentFieldsChanged = value; } }

		private bool m_importAsSerials;
		public bool ImportAsSerials { get { return m_importAsSerials; } set { m_importAsSerials = value; } }
		/// <summary>
		/// True when the form was built with document ID -1; in that case no document is loaded and
		/// order-number updating is skipped.
		/// </summary>
		protected bool ImportToMultipleDocuments { get { return m_documentID == -1; } }

		/// <summary>
		/// Corrections and stocktaking documents may not hold two lines for the same item, so
		/// ImportDanych merges such rows into one with an averaged price instead of adding a new
		/// line.
		/// </summary>
		protected bool DocumentAllowDuplicates
		{
			get
			{
				if (m_documentType == RRM.Korekta || m_documentType == RRM.Remanent)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Yields an empty key when there is no document type, and btnOpen_Click then gets no
		/// remembered folder.
		/// </summary>
		protected string DefaultDirSettingName
		{
			get
			{
				if (m_documentType != null)
				{
					return DefaultDirSettingPrefix + m_documentType.TypeID.ToString();
				}
				return "";
			}
		}

		// cache for item lookup - indexed by barcode+_+name+_+unit+_+warehouse, value in item id
		Dictionary<string, int> m_articleCache = new Dictionary<string, int>();
		// cache for prices lookup - indexed by item id+Amount, value in price
		Dictionary<KeyValuePair<int, decimal>, decimal> m_priceCache = new Dictionary<KeyValuePair<int, decimal>, decimal>();

		/// <summary>
		/// The raw table read from the file; it is kept so the options dialog can rebuild the grid
		/// without reading the file again.
		/// </summary>
		private DataTable m_data;
		/// <summary>
		/// Grid row 0, holding one combo cell per spreadsheet column; PrepareData and
		/// SprawdzWymaganeKolumny read the chosen MetaDaneKolumn from it.
		/// </summary>
		private DataGridViewRow m_grdComboRow;
		private Dictionary<string, Document> m_mapNumberToDocument = new Dictionary<string, Document>();
		/// <summary>
		/// Dedicated columns of the item table and of the parent document table that also appear
		/// among the mapped columns; both lists are rebuilt on each import.
		/// </summary>
		private List<DedicatedColumn> m_importedDedColsList = new List<DedicatedColumn>();
		private List<DedicatedColumn> m_importedDocumentDedColsList = new List<DedicatedColumn>();
		/// <summary>
		/// Document-level dedicated column values; the first row with a non-empty value sets each
		/// column, and PostImport writes them after all lines are added.
		/// </summary>
		private Dictionary<DedicatedColumn, object> m_mapDocumentDCtoValue = new Dictionary<DedicatedColumn, object>();

		public bool IsAssemblyProductImport { get => m_importContext.IsAssemblyProductImport; set => m_importContext.IsAssemblyProductImport = value; }

		public bool ShowBtnOptions { get => btnOptions.Visible; set => btnOptions.Visible = value; }

		private IContainer components;
		private OpenFileDialog openFileDialog1;
		private DataGridView grdItems;
		private Panel panel1;
		private TableLayoutPanel tablePanel;
		private Button btnImport;
		private Panel topPanel;
		private Button btnOpen;
		private ProgressBar progressImportu;
		private Label lblMagazyny;
		private ComboBox cmbMagazyny;
		private Label lblDesc3;
		private Label lblDesc2;
		private Label lblDesc1;
		private Panel pnlImport;
		private Label lblInfo;
		private Button btnOptions;
		private ToolTip toolTip1;

		/// <summary>
		/// The document DAO is created from the type before the controls exist, and a single
		/// document is loaded only when an ID other than -1 is given.
		/// </summary>
		public frmImportDokumentow(MetaDane metaDane, int documentID, RRM documentType, PriceCalculatorDelegate priceCalculator)
		{
			m_metaDane = metaDane;
			m_kolumny = metaDane.Kolumny;

			m_documentID = documentID;
			m_documentType = documentType;
			PriceCalculator = priceCalculator;

			m_documentDAO = DocumentDAOFactory.CreateDAO(documentType);
			if(!ImportToMultipleDocuments)
				m_document = m_documentDAO.GetDocument(new DocumentID(m_documentID, m_documentType));
			// Notifications stay off unless a caller turns them on after construction.
			m_importContext.AllowNotification = false; //Set it to false as default.

			InitializeComponent();
			T.Translate(this);

			// wyswietlanie kontrolek wyboru magazynu docelowego dla przesuniecia miedzymagazynowego
			if (m_documentType == RRM.PrzesuniecieMM)
			{
				cmbMagazyny.Visible = true;
				lblMagazyny.Visible = true;

				// The target warehouse combo is filled with the current warehouse ID and the
				// current user ID as query parameters.
				db.BindCombo(cmbMagazyny, "Magazyn.ComboOther.sql", "IDMagazynu", "Nazwa",
					new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
			}
		}
		#region ButtonEvents
		/// <summary>
		/// Starts in the folder remembered for this document type and saves the folder of the
		/// chosen file afterwards, even when reading the file fails, because OdczytExcela reports
		/// its own errors.
		/// </summary>
		private void btnOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			string defaultDir = LoadSetting(DefaultDirSettingName);
			if (!Str.IsEmpty(defaultDir))
				ofd.InitialDirectory = defaultDir;
			ofd.Filter = XLSToDataTableImporter.FileExtenstionsFilter;
			ofd.Title = T.R("Wybierz plik");
			if (ofd.ShowDialog() == DialogResult.OK)
			{
                // The 1-based index of the chosen filter is cast to XLSImportTypes, so the order
                // of entries in FileExtenstionsFilter must match the enum values.
                XLSImportTypes eqImportType = (XLSImportTypes)ofd.FilterIndex;
                OdczytExcela(ofd.FileName, eqImportType);
                defaultDir = Path.GetDirectoryName(ofd.FileName);
				SaveSetting(DefaultDirSettingName, defaultDir);
			}
		}

		/// <summary>
		/// Validates the mapping, builds the prepared table, imports it, reports errors, low stock
		/// and duplicated serials, then raises DocumentLoadedEventHandler and closes; any exception
		/// is shown and leaves the form open.
		/// </summary>
		private void btnImport_Click(object sender, EventArgs e)
		{
			if (!SprawdzWymaganeKolumny())
				return;

			// The button stays disabled for the whole import and is re-enabled in finally, which
			// also runs on the early return below.
			btnImport.Enabled = false;
			m_importContext.Clear();
			lblInfo.Visible = true;
			try
			{
				m_preparedDataTable = PrepareData();

				// dla przesuniecia miedzymagazynowego -> magazyn docelowy
				m_dstMagID = -1;
				if (m_documentType == RRM.PrzesuniecieMM)
				{
					// A per-row target warehouse column can stand in for the combo, so a missing
					// combo choice only blocks the import when that column is absent.
					m_dstMagID = cmbMagazyny.SelectedValue is int
						? (int)cmbMagazyny.SelectedValue
						: -1;
					if (m_dstMagID <= 0 && !m_preparedDataTable.Columns.Contains(Col_MagazynDocelowy))
					{
						MsgBox.ShowWarning("Wybrano niewłaściwy magazyn docelowy");
						return;
					}
				}

				// Only dedicated columns whose key is among the mapped columns are kept, so
				// per-row lookups never ask for a column the table lacks.
				m_importedDedColsList = new List<DedicatedColumn>();
				if (!string.IsNullOrEmpty(m_metaDane.NazwaTabeli))
				{
					List<DedicatedColumn> dedColList = DedicatedColumnsDAO.Instance.GetDedicatedColumns(m_metaDane.NazwaTabeli, true);
					foreach (DedicatedColumn dedCol in dedColList)
					{
						if (m_preparedDataTable.Columns.Contains(dedCol.Column))
						{
							m_importedDedColsList.Add(dedCol);
						}
					}
				}

                m_importedDocumentDedColsList = new List<DedicatedColumn>();
				// The same filter applied to the parent document table; these values go to the
				// document header, not to item lines.
				if (!string.IsNullOrEmpty(m_metaDane.ParentTableName))
				{
					List<DedicatedColumn> dedColList = DedicatedColumnsDAO.Instance.GetDedicatedColumns(m_metaDane.ParentTableName, true);
					foreach (DedicatedColumn dedCol in dedColList)
					{
						if (m_preparedDataTable.Columns.Contains(dedCol.Column))
						{
							m_importedDocumentDedColsList.Add(dedCol);
						}
					}
				}

				LogsDAO.Instance.AddCustomLog(Str.FormatMessage(T.R("Rozpoczęcie importowania @1 z pliku @2."), m_metaDane.Dopelniacz, m_fileName));
				ImportDanych(m_document, m_preparedDataTable.Columns, m_preparedDataTable.Rows, m_importContext);

				// When errors were logged the count is shown together with the error table;
				// otherwise a message appears only if at least one row was added.
				if (m_importContext.ErrorLog.Count > 0)
				{
					MsgBoxDgv.ShowInfo(String.Format(T.R("Liczba pozycji dodanych do dokumentu: {0} \n\nPodczas importu wystąpiły następujące problemy:"), m_itemsAdded.ToString()),
							m_importContext.ErrorLogToDataTable());
				}
				else if (m_itemsAdded > 0)
					MsgBox.ShowInfo("Liczba pozycji dodanych do dokumentu: @1", m_itemsAdded.ToString());

				// Each item flagged in the second pass is checked again using current stock;
				// services are skipped, a count of -1 is ignored, and a line of barcode, name and
				// count is listed for each item still below its minimum.
				List<string> lowQtyItems = new List<string>();
				foreach (int itemID in m_mapLowQtyItems.Keys)
				{
					if (!ArticlesDAO.Instance.IsService(itemID))
					{
						decimal count = ArticlesDAO.Instance.OnStock(itemID, DateTime.Now);
						if (count != -1 && count < m_mapLowQtyItems[itemID])
						{
							lowQtyItems.Add(ArticlesDAO.Instance.GetBarcode(itemID) + "\t" + ArticlesDAO.Instance.GetArticleName(itemID) + "\t" + count.ToString(Fmt.FormatIlosci()));
						}
					}
				}
				if (lowQtyItems.Count > 0)
				{
					MsgBox.ShowWarning("Uwaga: dla następujących towarów został osiągnięty stan minimalny: \r\n @1", ListHelper.ToString(lowQtyItems, "\n "));
				}

				string duplicatedSerialsFormatted = m_duplicatedSerials.TrimEnd(',');
				if (duplicatedSerialsFormatted != "")
				{
					Program.g_FormaGlowna.OtworzFormeMDI(new frmDuplicatedSerials(duplicatedSerialsFormatted));
				}

				// Resetting the progress bar and clearing the grid means a reopened form shows no
				// stale mapping.
				progressImportu.Value = progressImportu.Minimum;
				grdItems.Columns.Clear();
				grdItems.Rows.Clear();
				LogsDAO.Instance.AddCustomLog(Str.FormatMessage(T.R("Zakończenie importowania @1 z pliku @2."), m_metaDane.Dopelniacz, m_fileName));

				// Subscribers learn whether header fields changed (number, contractor, dedicated
				// values) and which elements were imported.
				if (DocumentLoadedEventHandler != null)
				{
					DocumentLoadedEventHandler(this, new ImportDocumentEventArgs(m_documentFieldsChanged, m_importContext.ImportedElementsIDs));
				}

				if (Ustawienia.ArchiveXlsFilesAfterImport)
				{
					ImportManager.Instance.ArchiveFile(m_fileName);
				}

				// The form closes only on this path; the warehouse warning return and any
				// exception keep the grid and the mapping for another attempt.
				Close();
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Wystąpił błąd podczas importu danych: @1", ex.Message);
			}
			finally
			{
				lblInfo.Visible = false;
				btnImport.Enabled = true;
			}
		}
		#endregion

		#region Excel reading
		/// <summary>
		/// Reads the file and lets the user pick the sheet.
		/// </summary>
		public void OdczytExcela(string fileName, XLSImportTypes importType)
		{
			OdczytExcela(fileName, false, importType);
		}

		/// <summary>
		/// When DoImport returns null, the grid and m_fileName are left as they were.
		/// </summary>
		public void OdczytExcela(string fileName, bool autoSelect, XLSImportTypes importType)
		{
			try
			{
				XLSToDataTableImporter importer = new XLSToDataTableImporter(fileName, importType);
				importer.AutoSelectSheet = autoSelect;
				m_data = importer.DoImport();

				if (m_data == null)
				{
					return;
				}

				WczytajDoGrid(m_data);

				// Column autosizing is switched off once filling is done, so later edits of the
				// picker row do not resize the columns.
				grdItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				m_fileName = fileName;
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Wystąpił błąd podczas odczytu danych: @1", ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds the grid: row 0 holds a picker per column preset by name matching, and rows 1
		/// onward hold the file data in the same column order.
		/// </summary>
		private void WczytajDoGrid(DataTable dane)
		{
			grdItems.EditMode = DataGridViewEditMode.EditOnEnter;
			grdItems.Columns.Clear();
			grdItems.Rows.Clear();
			foreach (DataColumn col in dane.Columns)
				grdItems.Columns.Add(col.ColumnName, col.ColumnName);

			// wiersz ze słownikiem
			m_grdComboRow = new DataGridViewRow();
			foreach (DataGridViewColumn col in grdItems.Columns)
			{
				// Sorting is disabled so the picker row always stays at index 0, where every
				// reader expects it.
				col.SortMode = DataGridViewColumnSortMode.NotSortable;

				DataGridViewComboBoxCell cmbcell = new DataGridViewComboBoxCell();
				cmbcell.ValueMember = "Value";
				cmbcell.DisplayMember = "Text";
				cmbcell.MaxDropDownItems = 20;
				// Falls back to the first metadata entry when nothing matches. Matching ignores
				// case and compares the header with the display name, the key, the key against the
				// header with spaces removed (e.g. "Kod Kreskowy" matches "KodKreskowy"), and any
				// alternative name. When several entries match, the last one in m_kolumny wins.
				int toSelect = 0;
				foreach (MetaDaneKolumn kol in m_kolumny)
				{
					int nr = cmbcell.Items.Add(kol);
					if (kol.Nazwa.ToLower() == col.Name.ToLower()
						|| kol.Kolumna.ToLower() == col.Name.ToLower()
						|| kol.Kolumna.ToLower() == col.Name.Replace(" ", "").ToLower())
					{
						toSelect = nr;
					}
					if (kol.AlternativeNames != null && kol.AlternativeNames.Count > 0)
					{
						foreach (string name in kol.AlternativeNames)
						{
							if (name.ToLower() == col.Name.ToLower())
							{
								toSelect = nr;
								break;
							}
						}
					}
				}
				using (Graphics gr = CreateGraphics())
				{
					// The drop-down is as wide as the longest field name measured in the form
					// font, so no name is cut off.
					cmbcell.DropDownWidth = (int)m_kolumny.Max(x => gr.MeasureString(x.Nazwa, Font).Width);
				}
				cmbcell.Value = cmbcell.Items[toSelect];
				m_grdComboRow.Cells.Add(cmbcell);
			}
			grdItems.Rows.Add(m_grdComboRow);
			m_grdComboRow.Selected = true;

			foreach (DataRow row in dane.Rows)
			{
				// ItemArray supplies values in DataTable column order, which matches the grid
				// columns added above.
				grdItems.Rows.Add(row.ItemArray);
			}
		}
		#endregion

		/// <summary>
		/// Returns false after showing the first problem found: no data rows, a missing
		/// exchange-rate column, a foreign price on a local-currency document, a field mapped more
		/// than once, a required field unmapped, or no way to identify items.
		/// </summary>
		private bool SprawdzWymaganeKolumny()
		{
			// A row count below 2 means the grid holds only the picker row.
			if (grdItems.ColumnCount == 0 || grdItems.RowCount < 2)
			{
				MsgBox.ShowWarning("Brak danych do importu.");
				return false;
			}

			List<string> selectedColumns = new List<string>();
			for (int i = 0; i < grdItems.Columns.Count; i++)
			{
				// Each picker value is a MetaDaneKolumn, because WczytajDoGrid always fills the
				// cell from m_kolumny.
				selectedColumns.Add((grdItems[i, 0].Value as MetaDaneKolumn).Kolumna);
			}

			// currency rate check
			if (Ustawienia.UseCurrenciesOnInvoicesAndOrders && selectedColumns.Contains(Col_Waluta) &&
				!selectedColumns.Contains("IDCurrencyRateSrcToForeign") &&
				!selectedColumns.Contains("IDCurrencyRateForeignToSrc"))
			{
				MsgBox.ShowWarning("Nie wybrano wymaganej kolumny zawierającej kurs waluty.");
				return false;
			}
			
			if (selectedColumns.Contains(Col_CurrencyPrice) && !m_documentDAO.IsForeignCurrencyDocument(m_documentID, m_documentType))
			{
				MsgBox.ShowWarning("Cenę w walucie obcej można importować tylko w dokumentach w walucie obcej.");
				return false;
			}
			
			// Counts how many of Nazwa and KodKreskowy are mapped exactly once, giving 0, 1 or 2;
			// only 0 triggers the identification check further down.
			int nazwaKodOK = 0;
			foreach (MetaDaneKolumn metaDanaKolumn in m_kolumny)
			{
				int foundCount = 0;
				for (int i = 0; i < grdItems.Columns.Count; i++)
				{
					MetaDaneKolumn richtextColumn = grdItems[i, 0].Value as MetaDaneKolumn;
					// Entries with an empty key are left out, so any number of columns can point
					// to the empty field without counting as duplicates.
					if (richtextColumn.Kolumna == metaDanaKolumn.Kolumna && richtextColumn.Kolumna != "")
						foundCount++;
				}
				if (foundCount == 1)
				{
					if (metaDanaKolumn.Kolumna == "Nazwa" || metaDanaKolumn.Kolumna == "KodKreskowy")
					{
						nazwaKodOK++;
					}
				}
				if (foundCount > 1)
				{
					MsgBox.ShowWarning("Pole '@1' zostało wybrane @2 razy.\r\n Każda kolumna może być przypisana tylko do 1 pola.", new string[] { metaDanaKolumn.ToString(), foundCount.ToString() });
					return false;
				}
				else if (foundCount == 0 && metaDanaKolumn.Wymagane)
				{
					MsgBox.ShowWarning("Nie wybrano wymaganej kolumny '@1'.", metaDanaKolumn.Nazwa);
					return false;
				}
			}
			// With neither name nor barcode mapped, the import may still go on for an outgoing
			// document imported as serials under global serial uniqueness, or when a custom
			// identification column is set.
			if (nazwaKodOK == 0)
			{
				// dokumenty rozchodowe z numerami seryjnymi moga byc importowane bez nazwy i kodu kreskowego
				if (!ImportAsSerials || Ustawienia.SerialsUniqueness != SerialNumbersUniquenessTypes.Global || !DocHlpr.IsEmissionType(m_documentType))
				{
					if (!this.IsCustomItemIdentification)
					{
						MsgBox.ShowWarning("Obowiązkowo wybierz kolumnę z nazwą towaru lub kodem kreskowym.");	
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Builds a table with one column per mapped grid column, named by the field key, and one
		/// row per grid row from index 1; unmapped columns are dropped.
		/// </summary>
		private DataTable PrepareData()
		{
			List<int> usedColumns = new List<int>();
			DataTable selectedData = new DataTable();
			for (int i = 0; i < grdItems.Columns.Count; i++)
			{
				MetaDaneKolumn richtextColumn = grdItems[i, 0].Value as MetaDaneKolumn;
				if (!string.IsNullOrEmpty(richtextColumn.Kolumna))
				{
					usedColumns.Add(i);
					selectedData.Columns.Add(richtextColumn.Kolumna);
				}
			}
			for (int i = 1; i < grdItems.RowCount; i++)
			{
				List<object> row = new List<object>();
				foreach (int j in usedColumns)
				{
					row.Add(grdItems[j, i].Value);
				}
				selectedData.Rows.Add(row.ToArray());
			}
			return selectedData;
		}

		#region Import DataTable
		/// <summary>
		/// Throws on an empty column name and returns the default when the column is absent or the
		/// value is null. DBNull.ToString() returns an empty string, so an empty cell yields ""
		/// rather than the default.
		/// </summary>
		protected string TryGetString(DataColumnCollection columns, DataRow[] rows, int row, string columnName, string defaultValue)
		{
			if (string.IsNullOrEmpty(columnName))
				throw new ArgumentNullException("columnName");

			if (!columns.Contains(columnName))
				return defaultValue;

			object value = rows[row][columnName];
			if (value == null)
				return defaultValue;

			return value.ToString();
		}

		/// <summary>
		/// bool.TryParse accepts only "true" or "false" in any case, so values such as "1" fall
		/// back to the default.
		/// </summary>
		protected bool TryGetBoolean(DataColumnCollection columns, DataRow[] rows, int row, string columnName, bool defaultValue)
		{
			if (string.IsNullOrEmpty(columnName))
				throw new ArgumentNullException("columnName");

			if (!columns.Contains(columnName))
				return defaultValue;

			object value = rows[row][columnName];
			if (value == null)
				return defaultValue;

			bool result = defaultValue;
            if (bool.TryParse(value.ToString(), out result))
				return result;

            return defaultValue;
		}

        /// <summary>
        /// The default applies only when the column is absent or null; an unparsable or empty cell
        /// yields db.ERROR_DATE through ConvertStringDateToDate.
        /// </summary>
        protected DateTime TryGetDate(DataColumnCollection columns, DataRow[] rows, int row, string columnName, DateTime defaultValue)
		{
			if (string.IsNullOrEmpty(columnName))
				throw new ArgumentNullException("columnName");

			if (!columns.Contains(columnName))
				return defaultValue;

			object value = rows[row][columnName];
			if (value == null)
				return defaultValue;

			return ConvertStringDateToDate(value.ToString());
		}

		/// <summary>
		/// decimal.TryParse uses the current culture, so under a culture with a comma separator
		/// "12,5" gives 12.5; empty or unparsable text returns the default.
		/// </summary>
		protected decimal TryGetDecimal(DataColumnCollection columns, DataRow[] rows, int row, string columnName, decimal defaultValue)
		{
			if (string.IsNullOrEmpty(columnName))
				throw new ArgumentNullException("columnName");

			if (!columns.Contains(columnName))
				return defaultValue;

			object value = rows[row][columnName];
			if (value == null)
				return defaultValue;

			string valueStr = value.ToString();
			decimal result = default(decimal);
		    	if (decimal.TryParse(valueStr, out result))
				return result;

			return defaultValue;
		}
		#endregion

		/// <summary>
		/// Copies the rows into an array so the main overload can index them.
		/// </summary>
		private protected void ImportDanych(Document document, DataColumnCollection columns, DataRowCollection rows, ImportContext context)
		{
			DataRow[] newarr = new DataRow[rows.Count];
			rows.CopyTo(newarr, 0);

			ImportDanych(document, columns, newarr, context);
		}

		/// <summary>
		/// First pass: each row becomes an ImportDataRow or description row, or is skipped with a
		/// logged error or a question to the user. Then come the location and emission checks.
		/// Second pass: each row goes to ImportManager and counters and progress are updated.
		/// PostImport runs only when both checks pass. A break in the first pass still lets the
		/// rows collected so far go through.
		/// </summary>
		protected virtual void ImportDanych(Document document, DataColumnCollection columns, DataRow[] rows, ImportContext context)
		{
			PreImport();

			List<ImportDataRow> importedDataRows = new List<ImportDataRow>();

			DateTime t0 = DateTime.Now;

			// Used only by the one-location check after the first pass.
			bool locationsEnabled = Ustawienia.WarehouseLocations && columns.Contains(Col_KodLokalizacji);

			progressImportu.Maximum = rows.Length;
			progressImportu.Value = 0;
			lblInfo.Text = string.Format(T.R("Pobieranie danych z pliku do dokumentu {0}..."), document.Number);
			int wlasciwycounter;
			for (wlasciwycounter = 0; wlasciwycounter < rows.Length; wlasciwycounter++)
			{
				// pobieranie danych z wiersza
				string barcode = TryGetString(columns, rows, wlasciwycounter, Col_KodKreskowy, ""),
					unitName = TryGetString(columns, rows, wlasciwycounter, Col_JednostkaMiary, null);
				int unitID = -1;
				// unitID stays -1 when no unit is given, which selects the barcode-and-name lookup
				// below.
				if (!string.IsNullOrEmpty(unitName))
				{
					unitID = db.SqlInt("JednostkaMiary.IfNotExists.sql", new SqlParameter("@Value", unitName));
				}
				string name = TryGetString(columns, rows, wlasciwycounter, Col_Nazwa, "");
                // Amount defaults to 1 when the quantity column is absent or unparsable; a
                // currency price of -1 marks that no foreign price was given.
                decimal amount = TryGetDecimal(columns, rows, wlasciwycounter, Col_Ilosc, decimal.One),
					price = TryGetDecimal(columns, rows, wlasciwycounter, Col_CenaJednostkowa, 0),
					priceNetto = TryGetDecimal(columns, rows, wlasciwycounter, Col_CenaNetto, 0),
					priceBrutto = TryGetDecimal(columns, rows, wlasciwycounter, Col_CenaBrutto, 0),
					currencyprice = TryGetDecimal(columns, rows, wlasciwycounter, Col_CurrencyPrice, -1.0m);

                string comment = TryGetString(columns, rows, wlasciwycounter, Col_Uwagi, "");
				string serial = TryGetString(columns, rows, wlasciwycounter, Col_NumerSeryjny, "").Trim(),
                    locationCode = TryGetString(columns, rows, wlasciwycounter, Col_KodLokalizacji, "");
				string vatName = TryGetString(columns, rows, wlasciwycounter, Col_StawkaVAT, ""),
					serial2 = TryGetString(columns, rows, wlasciwycounter, Col_NumerSerii, null);
				// db.ERROR_DATE marks a missing expiry date and is compared as-is when rows are
				// merged.
				DateTime date2 = TryGetDate(columns, rows, wlasciwycounter, Col_DataWażności, db.ERROR_DATE);
                string docNumber = TryGetString(columns, rows, wlasciwycounter, Col_NrDokumentu, "");
				string customIdentValue = null;
				if (IsCustomItemIdentification)
				{
					customIdentValue = TryGetString(columns, rows, wlasciwycounter, m_customItemIdentColumn.Column, "");
				}
				string nameOnDocument = TryGetString(columns, rows, wlasciwycounter, "ItemNameOnDocument", "");
				string contractor = TryGetString(columns, rows, wlasciwycounter, "IDKontrahenta", "");
				// The contractor is set only when the document has none, using an ID found or
				// created from the text in the cell; -1 leaves the document unchanged.
				if (!Str.IsEmpty(contractor) && document.ContractorID == -1)
				{
					int contractorId = ContractorDAO.Instance.FindOrCreate(contractor);
					if (contractorId != -1)
						m_documentDAO.SetDocumentAccount(document.ID, contractorId);
				}

				// A row with no name, barcode or custom identifier becomes a description line when
				// its text cell is not empty; a row with empty text goes on to item processing.
				if (IsImportDescriptionRowsEnabled && Str.IsEmpty(name) && Str.IsEmpty(barcode) && Str.IsEmpty(customIdentValue))
				{
					string descr = TryGetString(columns, rows, wlasciwycounter, m_descRowTextColumn, "");
					if (!Str.IsEmpty(descr))
					{
						importedDataRows.Add(ImportDataRow.CreateDescriptionRow(descr));
						continue;
					}
				}

				string targetWarehouse = "";
				string sourceWarehouse = "";
				// W przesunieciu miedzymagazynowym mozna importować towary z magazynu docelowego i z magazynu zrodlowego.
				if (document.Type == RRM.PrzesuniecieMM)
				{
					targetWarehouse = TryGetString(columns, rows, wlasciwycounter, Col_MagazynDocelowy, "");
					sourceWarehouse = TryGetString(columns, rows, wlasciwycounter, Col_MagazynZrodlowy, "");
				}


				// docWarehouseID stays -1 until a row names a target warehouse; itemWarehouseID
				// starts as the current warehouse and becomes the source warehouse when that
				// column is mapped.
				int docWarehouseID = -1;
				int itemWarehouseID = Magazyny.AktualnyMagazyn.Id;

				// Once any row carries a location code the flag stays set for the rest of the
				// import; it later allows a transfer whose source and target warehouse are the
				// same.
				if (Ustawienia.WarehouseLocations && !string.IsNullOrEmpty(locationCode))
				{
					context.LocationColumnImport = true;
				}

				// Each row gets its own map of item-level dedicated values, stored on the new
				// ImportDataRow.
				Dictionary<DedicatedColumn, object> dedColMap = new Dictionary<DedicatedColumn, object>();
				if (m_importedDedColsList.Count > 0)
				{
					foreach (DedicatedColumn dedCol in m_importedDedColsList)
					{
						dedColMap[dedCol] = GetDedicatedColumnValue(dedCol, rows, columns, wlasciwycounter);
                    }
				}

				if (m_importedDocumentDedColsList.Count > 0)
				{
					foreach (DedicatedColumn docDedCol in m_importedDocumentDedColsList)
					{
						// The ContainsKey check keeps the first non-empty value for each document
						// column; values in later rows are ignored.
						if (rows[wlasciwycounter][docDedCol.Column] != null && rows[wlasciwycounter][docDedCol.Column] != DBNull.Value)
						{
							object value = GetDedicatedColumnValue(docDedCol, rows, columns, wlasciwycounter);
							if (value != null && value != DBNull.Value && !m_mapDocumentDCtoValue.ContainsKey(docDedCol))
							{
								// daje wartosc tylko jeśli jestą w danych
								m_mapDocumentDCtoValue[docDedCol] = value;
							}
						}
					}
				}

				// aktualizacja numeru dokumentu zamowienia
 				if (!ImportToMultipleDocuments && !Str.IsEmpty(docNumber) && DocHlpr.IsOrderType(document.Type))
				{
					// In single-document order imports a number column renames the document. If
					// another document already has that number the user may delete it; a failed
					// delete only warns, and the number is set either way. After the first rename
					// GetNumber matches, so later rows with the same number do nothing.
					if (m_documentDAO.GetNumber(document.ID) != docNumber)
					{
						int existingDocument = m_documentDAO.FindDocumentByNameExcludeID(docNumber, document.ID);
						if (existingDocument != -1 &&
							MsgBox.ShowQuestion("Dokument o numerze '@1' już istnieje. Czy chcesz usunąć stary dokument?", docNumber) == DialogResult.Yes)
						{
							try
							{
								m_documentDAO.DeleteDocument(existingDocument);
							}
							catch (Exception ex)
							{
								MsgBox.ShowWarning("Nie udało się usunąć dokumentu: @1", ex.Message);
							}
						}
						m_documentDAO.SetDocumentNumber(document.ID, docNumber);
						DocumentFieldsChanged = true;
					}
				}

				if(columns.Contains(Col_MagazynZrodlowy))
				{
					// A missing or unknown source warehouse logs an error and asks; any answer but
					// No skips the row, and No ends the first pass.
					if (string.IsNullOrEmpty(sourceWarehouse))
					{
						context.AddErrorLog((wlasciwycounter + 1), T.R("Brak magazynu źródłowego w wierszu @1"), wlasciwycounter + 1);
						if (MsgBox.ShowQuestion("Brak magazynu źródłowego w wierszu @1. Czy kontynuować importowanie pozostałych wierszy?", wlasciwycounter + 1) != DialogResult.No)
							continue;
						else
							break;

					}

					int SourceMagID = SelvaRioDAO.Instance.FindWarehouseBySymbol(sourceWarehouse);
					if (SourceMagID == -1)
					{
						context.AddErrorLog((wlasciwycounter + 1), T.R("Brak magazynu o symbolu @1.", sourceWarehouse));
						if (MsgBox.ShowQuestion("Brak magazynu o symbolu @1. Czy kontynuować importowanie pozostałych wierszy?", sourceWarehouse) != DialogResult.No)
							continue;
						else
							break;
					}
					// The source warehouse then decides where the item is looked up and becomes
					// the row's source warehouse.
					itemWarehouseID = SourceMagID;

				}

				int itemID = 0, lineWarehouseID = itemWarehouseID;

				// The custom lookup's -1 is turned into 0, the "not identified" value tested
				// below.
				if (IsCustomItemIdentification)
				{
					itemID = ArticlesDAO.Instance.CustomItemIdentification(m_customItemIdentColumn.Column, customIdentValue, Magazyny.AktualnyMagazyn.Id);
					if (itemID == -1)
					{
						itemID = 0;
					}
				}
				else if (!LookupForItem(barcode, name, unitName, lineWarehouseID, out itemID))
				{
					// On a cache miss a query with the unit ID runs when a unit was given,
					// otherwise one with barcode and name only; only positive IDs are cached, so a
					// row that was not found is looked up again each time it appears.
					if (unitID != -1)
					{
						itemID = db.SqlInt("Towar.ZnajdzPoKodzieNazwieIJedn.sql",
							new SqlParameter("@Kod", barcode),
							new SqlParameter("@Nazwa", name),
							new SqlParameter("@IDMagazynu", lineWarehouseID),
							new SqlParameter("@IDJednostki", unitID));
					}
					else if (name != null)
					{
						itemID = db.SqlInt("Towar.ZnajdzPoKodzieINazwie.sql",
							new SqlParameter("@Kod", barcode),
							new SqlParameter("@Nazwa", name),
							new SqlParameter("@IDMagazynu", lineWarehouseID));
					}
					if (itemID > 0)
						CacheItem(barcode, name, unitName, lineWarehouseID, itemID);
				}

				// For an outgoing document imported as serials with neither barcode nor name
				// column, under global uniqueness, the serial alone picks the item; rows without a
				// serial are skipped silently.
				if (ImportAsSerials && DocHlpr.IsEmissionType(document.Type) && !columns.Contains(Col_KodKreskowy) && !columns.Contains(Col_Nazwa)
					&& Ustawienia.SerialsUniqueness == SerialNumbersUniquenessTypes.Global)
				{
					if (string.IsNullOrEmpty(serial))
						continue;
					// the serial number identifies the item, no need to use barcode or name
					itemID = SerialNumbersDAO.Instance.GetItemIdForSerial(serial, lineWarehouseID);
					if (itemID == -1)
					{
						context.AddErrorLog((wlasciwycounter + 1), T.R("Brak towaru dla numeru seryjnego @1."), serial);
						if (MsgBox.ShowQuestion("Brak towaru dla numeru seryjnego @1. Czy kontynuować importowanie pozostałych wierszy?", serial) != DialogResult.No)
							continue;
						else
							break;
					}
				}
				else if (itemID == 0)
				{
					// In a transfer whose source is not the current warehouse, a missing item is
					// never created; the row is skipped or the pass stopped, depending on the
					// answer.
					if (document.Type == RRM.PrzesuniecieMM && itemWarehouseID != Magazyny.AktualnyMagazyn.Id)
					{
						context.AddErrorLog((wlasciwycounter + 1), T.R("W magazynie @1 brak jest towaru o nazwie @2 i kodzie kreskowym @3."),
							SelvaRioDAO.Instance.GetWarehouseSymbol(itemWarehouseID), name, barcode);
						if (MsgBox.ShowQuestion("W magazynie @1 brak jest towaru o nazwie @2 i kodzie kreskowym @3. Czy kontynuować importowanie pozostałych wierszy?",
							SelvaRioDAO.Instance.GetWarehouseSymbol(itemWarehouseID), name, barcode) != DialogResult.No)
							continue;
						else
							break;
					}
					// With automatic adding on, the item is created from name and barcode, using
					// the default unit when the row has none.
					if (Ustawienia.AutoAddItemsWhileImportDocs)
					{
						if (unitID == -1)
						{
							unitID = UnitOfMeasureDAO.Instance.GetDefaultUnitID();
						}
						itemID = ArticlesDAO.Instance.AddArticle(name, barcode, unitID, -1);
					}
					else
					{
						// Yes opens the item editor prefilled with name, barcode, unit and custom
						// identifier and takes the new ID from it; No leaves itemID at 0 so the
						// row is logged below; Cancel ends the first pass.
						if (m_resultToNoItem == null || !m_resultToNoItem.RememberChoice)
						{
							m_resultToNoItem = MsgBox.ShowQuestionRCB(T.R("Brak towaru o nazwie") + " '" + name + "' " + T.R("i kodzie kreskowym:") + " '" + barcode + "'.\r\n" + T.R("Naciśnij 'TAK' aby dodać do programu brakujący towar") + ".\r\n"
								+ T.R("Naciśnij 'NIE' aby pominąć import dla tego towaru") + ".\r\n" + T.R("Naciśnij 'Anuluj' aby przerwać import z Excela") + ".",
								MsgBoxButtons.YesNoCancel);
						}
						if (m_resultToNoItem.DialogResult == DialogResult.Cancel)
							break;

						if (m_resultToNoItem.DialogResult == DialogResult.Yes)
						{
							frmEdycjaTowaru form;
							if (unitID != -1)
							{
								form = new frmEdycjaTowaru(name, barcode, unitID);
							}
							else
							{
								form = new frmEdycjaTowaru(name, barcode);
							}
							form.IsProduct = IsAssemblyProductImport;
							if (IsCustomItemIdentification)
							{
								form.DedicatedFieldsInitValues.Add(m_customItemIdentColumn.Column, customIdentValue);
							}
							form.ShowDialog(this);
							itemID = form.m_IDTowaru;
						}
					}
				}

				// Rows whose item is still unidentified are only logged; the loop goes on.
				if (itemID == 0)
					context.AddErrorLog((wlasciwycounter + 1), T.R("Nie zidentyfikowano towaru."));
				else if (m_documentType == RRM.Kompletacja && IsAssemblyProductImport && !ArticlesDAO.Instance.IsProduct(itemID))
				{
					if (MsgBox.ShowQuestion("Towar @1 nie jest produktem. Czy kontynuować importowanie pozostałych towarów?",
											ArticlesDAO.Instance.GetArticleName(itemID)) != DialogResult.Yes)
						break;
					else
						continue;
				}
				else
				{
					// A mapped target warehouse column requires a known symbol on every row and,
					// unless location codes are being imported, one that differs from the source
					// warehouse; docWarehouseID then carries it into the row.
					if (columns.Contains(Col_MagazynDocelowy))
					{
						if (string.IsNullOrEmpty(targetWarehouse))
						{
							context.AddErrorLog((wlasciwycounter + 1), T.R("Brak magazynu docelowego w wierszu dla towaru @1."), ArticlesDAO.Instance.GetArticleName(itemID));
							if (MsgBox.ShowQuestion("Brak magazynu docelowego w wierszu dla towaru @1. Czy kontynuować importowanie pozostałych wierszy?", ArticlesDAO.Instance.GetArticleName(itemID)) != DialogResult.No)
								continue;
							else
								break;
						}

						int targetMagID = SelvaRioDAO.Instance.FindWarehouseBySymbol(targetWarehouse);
						if (targetMagID == -1)
						{
							context.AddErrorLog((wlasciwycounter + 1), T.R("Brak magazynu o symbolu @1."), targetWarehouse);
							if (MsgBox.ShowQuestion("Brak magazynu o symbolu @1. Czy kontynuować importowanie pozostałych wierszy?", targetWarehouse) != DialogResult.No)
								continue;
							else
								break;
						}

						if (targetMagID == itemWarehouseID && !context.LocationColumnImport)
						{
							context.AddErrorLog((wlasciwycounter + 1), T.R("Nie można zaimportować wiersza dla towaru @1 gdyż magazyn docelowy jest tożsamy z magazynem źródłowym."), ArticlesDAO.Instance.GetArticleName(itemID));
							if (MsgBox.ShowQuestion("Nie można zaimportować wiersza dla towaru @1 gdyż magazyn docelowy jest tożsamy z magazynem źródłowym. Czy kontynuować importowanie pozostałych wierszy?", ArticlesDAO.Instance.GetArticleName(itemID)) != DialogResult.No)
								continue;
							else
								break;
						}

						docWarehouseID = targetMagID;
					}

					// magazyn lokalizacji - jesli brak, to brany domyslny, aktualny magazyn
					int locationID = -1;
					// The location is looked up in the current warehouse, or for transfers in the
					// row's target or else the combo target: with no target column and combo set
					// to warehouse 4, the code is looked up in warehouse 4. A declined create
					// skips the row without an error entry.
					if (Ustawienia.WarehouseLocations && !string.IsNullOrEmpty(locationCode))
					{
						int locWarehouseID = Magazyny.AktualnyMagazyn.Id;
						if (document.Type == RRM.PrzesuniecieMM)
						{
							locWarehouseID = docWarehouseID == -1
								? m_dstMagID
								: docWarehouseID;
						}
						locationID = GetOrCreateLocationID(locationCode, locWarehouseID);
						if (locationID == -1)
							continue;

					}

					// The branch runs for non-negative item IDs, or for any ID when serials are
					// not being imported.
					if (((itemID >= 0) || (!m_importAsSerials)) )
					{
						if (m_importAsSerials)
						{
							// A missing serial price is taken from the cache, or from
							// PriceCalculator for one unit, which is then cached.
							if (price == 0)
							{
								if (!LookupPrice(itemID, 1, out price))
								{
									price = PriceCalculator(itemID, 1);
									CachePrice(itemID, 1, price);
								}
							}

							// Serials of one item share a row only when summing duplicates is on
							// and no per-row warehouse column is mapped; a serial already present
							// in that row is recorded, e.g. O'Neil becomes 'O''Neil',.
							ImportDataRow row = LookupDataRow(importedDataRows, itemID, locationID);
							if (row != null && Ustawienia.SumDuplicatesAtImport
								&& !columns.Contains(Col_MagazynDocelowy) && !columns.Contains(Col_MagazynZrodlowy)
										)
							{
								if (row.Contains(serial))
									m_duplicatedSerials += "'" + serial.Replace("'", "''") + "',";
								row.AddSerial(serial, price, comment, dedColMap);
							}
							else
							{
								// The target is the row's own warehouse, or the combo's when the
								// row has none.
								ImportDataRow newRow = new ImportDataRow(itemID, serial, price, comment, locationID, itemWarehouseID, docWarehouseID == -1 ? m_dstMagID : docWarehouseID);
								newRow.MapSerialToDcMap.Add(serial, dedColMap);
								importedDataRows.Add(newRow);
							}
						}
						else
						{
							// Negative amounts are always skipped and zero is accepted only for
							// corrections, stocktaking and count sheets; a fraction such as 2.5 is
							// rejected when the item's unit takes whole numbers only.
							if (amount < 0 || (amount == 0 && document.Type != RRM.Korekta && document.Type != RRM.Remanent && document.Type != RRM.ArkuszSpisowy))
							{
								continue;
							}
							else if (amount != Math.Floor(amount) && UnitOfMeasureDAO.Instance.IsWholeNumber(ArticlesDAO.Instance.GetArticleUnitID(itemID)))
							{
								context.AddErrorLog((wlasciwycounter + 1), T.R("Ilość nie może być liczbą ułamkową."));
								continue;
							}

							int vatID = -1;
							// An unknown VAT name logs an error; here only Yes continues with the
							// next row, and any other answer ends the first pass.
							if (!string.IsNullOrEmpty(vatName))
							{
								vatID = VatHelper.Instance.GetVatRateID(vatName);
								if (vatID == -1)
								{
									context.AddErrorLog((wlasciwycounter + 1), T.R("Brak stawki VAT o nazwie @1."), vatName);
									if (MsgBox.ShowQuestion("Brak stawki VAT o nazwie @1. Czy chcesz kontynuować importowanie pozostałych towarów?", vatName) == DialogResult.Yes)
										continue;
									else
										break;
								}
							}

							// The net price wins when given. Otherwise, with no price of any kind,
							// a non-zero amount and a non-invoice document, the unit price is
							// PriceCalculator's value divided by the amount. Invoices keep a price
							// of 0.
							if (priceNetto != 0)
							{
								price = priceNetto;
							}
							else if (price == 0 && amount != Decimal.Zero && !DocHlpr.IsInvoiceType(document.Type) && priceNetto == 0 && priceBrutto == 0)
							{
								price = PriceCalculator(itemID, amount) / (amount);
							}

							// LookupDataRow returns the first row for this item (and location when
							// locations are on), so merging is decided against that row only.
							ImportDataRow row = LookupDataRow(importedDataRows, itemID, locationID);
							if (row != null && Ustawienia.SumDuplicatesAtImport)
							{
								if (DocumentAllowDuplicates)
								{
									// Amounts are summed only when price, series, expiry, location
									// and both warehouses match that first row; any difference
									// adds a separate line for the same item.
									if (row.Price == price && row.Series == serial2 && row.ExpiryDate == date2 && row.Location == locationID && row.DstWarehouse == docWarehouseID && row.SrcWarehouse == itemWarehouseID
									)
									{
										row.Amount += amount;
									}
									else
									{
                                        ImportDataRow newRow = new ImportDataRow(itemID, amount, price, priceBrutto, vatID, comment, locationID, serial2, date2, itemWarehouseID, docWarehouseID)
                                        {
											ItemNameOnDocument = nameOnDocument
										};
										newRow.MapDCtoValue = dedColMap;
										newRow.CurrencyPrice = currencyprice;
										importedDataRows.Add(newRow);
									}
								}
								else
								{
									// For documents without duplicates the price becomes the
									// amount-weighted mean: 2 at 10 plus 3 at 15 gives (20+45)/5 =
									// 13; a zero total keeps the old price, and comments are
									// joined with ";".
									if (row.Amount + amount != 0)
									{
										row.Price = (row.Amount * row.Price + amount * price) / (row.Amount + amount);
									}
									row.Comment = row.Comment + ";" + comment;
									row.Amount += amount;
								}

							}
							else
							{
								ImportDataRow newRow = new ImportDataRow(itemID, amount, price, priceBrutto, vatID, comment, locationID, serial2, date2, itemWarehouseID, docWarehouseID)
								{
									ItemNameOnDocument = nameOnDocument
								};
								newRow.MapDCtoValue = dedColMap;
								newRow.CurrencyPrice = currencyprice;
								importedDataRows.Add(newRow);
							}
						}
						// Progress advances only for rows that reached this point; DoEvents keeps
						// the window repainting because the loop runs on the UI thread.
						progressImportu.Value++;

						Application.DoEvents();
					}
				}
			}
			Trace.TraceInformation("Wstępny import towarów po czasie: " + DateTime.Now.Subtract(t0).TotalSeconds + " [s]");

			// The bar is rescaled to the number of prepared rows for the second pass.
			progressImportu.Maximum = importedDataRows.Count();
			progressImportu.Value = progressImportu.Minimum;

			// emisja z numerami seryjnymi ma inny callback
			int j = 0;
			// For transfers kept to one location the prepared rows must agree with the document's
			// location; a failed check returns without adding any row and without PostImport.
			if (DocHlpr.IsWarehouseTransferType(document.Type) && Ustawienia.WarehouseLocations && Ustawienia.KeepOneLocationOnDocuments && !m_importAsSerials)
			{
				int documentLocationID = ((DocumentDAO)m_documentDAO).GetDocumentLocationID(document.ID);
				if (!ImportManager.Instance.CheckOneLocationOnImportData(importedDataRows, document.Type, locationsEnabled, document.Date, documentLocationID, context))
					return;
			}
			// Outgoing documents, and customer orders that block ordered items, pass an
			// availability check first; false stops the import before any row is written.
			if (DocHlpr.IsEmissionType(document.Type) || (document.Type == RRM.ZamowienieOdOdbiorcy && Ustawienia.BlockOrderedItems))
			{
				lblInfo.Text = T.R("Weryfikowanie dostępnej ilości towarów. Proszę czekać...");
				Application.DoEvents();
				if (!ImportManager.Instance.CheckAndUpdateEmissions(importedDataRows, document.Type, document.Date, m_importAsSerials))
					return;
			}

			lblInfo.Text = string.Format(T.R("Dodawanie towarów do dokumentu {0}..."), document.Number);
			foreach (ImportDataRow importedRow in importedDataRows)
			{
				// Description lines go to the document ID given at construction.
				if (IsImportDescriptionRowsEnabled && importedRow.IsDescriptionRow)
				{
					m_descRowsDAO.AddDescriptionRow(importedRow.DescriptionText, m_documentID);
					continue;
				}
				decimal realAmount = importedRow.Amount;
				// For outgoing types, an item is flagged when its stock on the document date minus
				// this amount falls below its minimum: stock 10, amount 8, minimum 5 flags it
				// because 5 > 2; a minimum of -1 is ignored.
				if (document.Type == RRM.Sprzedaz || document.Type == RRM.ZwrotDoDostawcy || document.Type == RRM.PrzesuniecieMM || document.Type == RRM.RozchodWewnetrzny)
				{
					decimal itemstock = db.SqlDec("Towar.StanWDniu.sql",
						new SqlParameter("@DataMax", document.Date), new SqlParameter("@IDTowaru", importedRow.ArticleID));
					decimal minstock = db.SqlDec("Towar.StanMinimalny.sql", new SqlParameter("@IDTowaru", importedRow.ArticleID));
					if (minstock != -1 && minstock > itemstock - realAmount)
						m_mapLowQtyItems[importedRow.ArticleID] = minstock;
				}
				// The same amount rule as the first pass, applied again because merging can bring
				// a total to zero or below; such rows still advance the progress count.
				if (importedRow.Amount < 0 || (importedRow.Amount == 0 && document.Type != RRM.Korekta && document.Type != RRM.Remanent && document.Type != RRM.ArkuszSpisowy))
				{
					j++;
					continue;
				}
				DateTime period2 = DateTime.Now;
				ImportManager.ImportRowStatus status;
				if (m_importAsSerials)
				{
					status = ImportManager.Instance.ImportRowWithSerials(document.ID, document.Type, document.Date, m_dstMagID, importedRow,
						ref m_duplicatedSerials, context);
				}
				else
				{
					status = ImportManager.Instance.ImportRow(document.ID, document.Type, m_dstMagID, importedRow, new ImportManager.PriceCalculatorDelegate(PriceCalculator), context);
				}
				Trace.TraceInformation("Import towaru " + importedRow.ArticleID + " zakończony po czasie: " + DateTime.Now.Subtract(period2).TotalSeconds + " [s]");
				// Done counts as added and moves the bar; IgnoreOne counts as updated without
				// moving it; IgnoreAll stops the remaining rows, though PostImport still runs.
				if (status == ImportManager.ImportRowStatus.Done)
				{
					m_itemsAdded++;
					progressImportu.Value = j++ + 1;
				}
				else if (status == ImportManager.ImportRowStatus.IgnoreOne)
				{
					m_itemsUpdated++;
				}
				else if (status == ImportManager.ImportRowStatus.IgnoreAll)
				{
					break;
				}
				// DoEvents runs about once per hundredth of the rows: 250 rows give a step of 3.
				// Because j does not advance on IgnoreOne, the same j can trigger it several
				// times.
				if (j % (int)Math.Ceiling((decimal)importedDataRows.Count / 100) == 0)
				{
					Application.DoEvents();
				}
			}
			PostImport(document);
		}

		/// <summary>
		/// With locations on and a location given, the item and the location must both match;
		/// otherwise the first row with the same item is returned, or null.
		/// </summary>
		private ImportDataRow LookupDataRow(List<ImportDataRow> dataRows, int idTowaru, int location)
		{
			foreach (ImportDataRow row in dataRows)
			{
				if (Ustawienia.WarehouseLocations && location != -1)
				{
					if (row.ArticleID != idTowaru || row.Location != location)
						continue;
					else
						return row;
				}
				else if (row.ArticleID == idTowaru)
					return row;
			}
			return null;
		}

		/// <summary>
		/// Returns the location ID for the code in the given warehouse; when it is not found the
		/// user can create it, and -1 is returned when they decline.
		/// </summary>
		private int GetOrCreateLocationID(string locationCode, int docWarehouseID)
		{
			int locationID = db.SqlInt("WarehouseLocations.IDfromCode.sql",
				new SqlParameter("@LocationCode", locationCode), new SqlParameter("@IDMagazynu", docWarehouseID));
			if (locationID == -1)
			{
				if (MsgBox.ShowQuestion("Lokalizacja o nazwie '@1' nie istnieje.\r\nNaciśnij 'TAK' aby utworzyć lokalizację o takim kodzie. Naciśnij 'NIE' aby pominąć import dla tego towaru.", locationCode) == DialogResult.Yes)
				{
					locationID = db.SqlInt("WarehouseLocations.Insert.sql", new SqlParameter("@LocationCode", locationCode),
						new SqlParameter("@IDMagazynu", docWarehouseID));
				}
				else
				{
					locationID = -1;
				}
			}
			return locationID;
		}

		private void PreImport()
		{
			// Document-level values start empty on each ImportDanych call, so values from an
			// earlier import are never written again.
			m_mapDocumentDCtoValue = new Dictionary<DedicatedColumn, object>();
		}

		private void PostImport(Document document)
		{
			// Each collected value is written to the parent table row of this document, with table
			// and column names bracketed and the value passed as a parameter; the first failure
			// warns and stops the remaining columns.
			if (m_mapDocumentDCtoValue.Count > 0)
			{
				foreach (DedicatedColumn dedCol in m_mapDocumentDCtoValue.Keys)
				{
					if (!db.SqlNonQueryQ("UPDATE [" + m_metaDane.ParentTableName + "] SET [" + dedCol.Column + "] = @Val WHERE [" + m_metaDane.ParentTableIDColumnName + "] = @ID",
						new SqlParameter("@Val", m_mapDocumentDCtoValue[dedCol]), new SqlParameter("@ID", document.ID)))
					{
						MsgBox.ShowWarning("Wystąpił błąd podczas ustawiania wartości kolumn dedykowanych dokumentu: @1", db.LastError);
						break;
					}
					DocumentFieldsChanged = true;
				}
			}

			// The saved event is raised even when a dedicated column update failed.
			DocumentEventManager.Instance.DocumentSaved(document, true);
		}

        /// <summary>
        /// Builds a SQL literal from a cell according to the dedicated column's type. Unparsable
        /// booleans, dates and decimals become NULL, as does a decimal equal to -1, because -1 is
        /// the missing-value marker; text is escaped with SecureString and quoted.
        /// </summary>
        private string GetDedicatedColumnValueAsString(DedicatedColumn dedCol, DataRow[] rows, DataColumnCollection columns, int row)
		{
			string sqlValue = null;
			if (dedCol.Type == "Bool")
			{
				bool value = false;
				if (bool.TryParse(TryGetString(columns, rows, row, dedCol.Column, ""), out value))
                {
                    sqlValue = SqlUtils.ToSQLString(value);
                }
				else  
				{
					sqlValue = "NULL";
				}
			}
			else if (dedCol.Type == "Date")
			{
				DateTime value = TryGetDate(columns, rows, row, dedCol.Column, db.ERROR_DATE);
				if (value != db.ERROR_DATE)
                {
					sqlValue = SqlUtils.ToSQLString(value);
                }
				else
				{
					sqlValue = "NULL";

				}
			}
			else if (dedCol.Type == "Decimal")
			{
				decimal value = TryGetDecimal(columns, rows, row, dedCol.Column, -1);
				if (value != -1)
                {
					sqlValue = SqlUtils.ToSQLString(value);
				}
                else
				{
					sqlValue = "NULL";

				}
			}
			else  // mamy string
			{
				string value = TryGetString(columns, rows, row, dedCol.Column, "");
				sqlValue = "'" + SqlUtils.SecureString(value) + "'";
			}

			return sqlValue;
		}


        /// <summary>
        /// Returns a typed value for a parameter: DBNull for an unparsable boolean, date or
        /// decimal, with a decimal of -1 also treated as missing; text comes back as a string, or
        /// null when the column is absent.
        /// </summary>
        private object GetDedicatedColumnValue(DedicatedColumn dedCol, DataRow[] rows, DataColumnCollection columns, int row)
		{
            object result = null;
			if (dedCol.Type == "Bool")
			{
				bool value = false;
				if (bool.TryParse(TryGetString(columns, rows, row, dedCol.Column, ""), out value))
                {   
                    result = value;
                }
				else //ustawienie z pustą wartością bazodanową
				{
					result = DBNull.Value;
				}
			}
			else if (dedCol.Type == "Date")
			{
				DateTime value = TryGetDate(columns, rows, row, dedCol.Column, db.ERROR_DATE);
				if (value != db.ERROR_DATE)
                {
					result = value;
                }
				else
				{
					result = DBNull.Value;

				}
			}
			else if (dedCol.Type == "Decimal")
			{
				decimal value = TryGetDecimal(columns, rows, row, dedCol.Column, -1);
				if (value != -1)
                {
					result = value;
				}
                else
				{
					result = DBNull.Value;

				}
			}
			else  // mamy string
			{
				result = TryGetString(columns, rows, row, dedCol.Column, null);
			}
			return result;
		}

		/// <summary>
		/// Null cells read as an empty string.
		/// </summary>
		private string GridItemToString(int col, int row)
		{
			object value = grdItems[col, row].Value;
			if (value == null)
				return "";
			return value.ToString();
		}

		/// <summary>
		/// The key joins barcode, name, unit and warehouse with underscores; a null unit adds
		/// nothing, so "590", "Bolt", null and warehouse 3 give "590_Bolt__3".
		/// </summary>
		private bool LookupForItem(string barcode, string name, string unit, int warehouse, out int itemID)
		{
			string key = barcode + "_" + name + "_" + unit + "_" + warehouse.ToString();
			if (m_articleCache.ContainsKey(key))
			{
				itemID = m_articleCache[key];
				return true;
			}
			else
			{
				itemID = 0;
				return false;
			}
		}

		private void CacheItem(string barcode, string name, string unit, int warehouse, int itemID)
		{
			var key = barcode + "_" + name + "_" + unit + "_" + warehouse.ToString();
			m_articleCache[key] = itemID;
		}

		/// <summary>
		/// Prices are keyed by item and amount; the shown code looks up only amount 1.
		/// </summary>
		private bool LookupPrice(int itemID, decimal amount, out decimal price)
		{
			var key = new KeyValuePair<int, decimal>(itemID, amount);
			if (m_priceCache.ContainsKey(key))
			{
				price = m_priceCache[key];
				return true;
			}
			else
			{
				price = 0;
				return false;
			}
		}

		/// <summary>
		/// Dictionary.Add throws on an existing key, so this is called only after LookupPrice has
		/// missed.
		/// </summary>
		private void CachePrice(int itemID, decimal amount, decimal price)
		{
			var key = new KeyValuePair<int, decimal>(itemID, amount);
			m_priceCache.Add(key, price);
		}

		/// <summary>
		/// The current culture is tried first, then the fixed day/month/year pattern; if both fail
		/// a warning is traced and db.ERROR_DATE is returned.
		/// </summary>
		private DateTime ConvertStringDateToDate(string strDate)
		{
			strDate = strDate.Trim();
			DateTime result;
			if (!DateTime.TryParse(strDate, out result))
			{
				try
				{
					result = DateTime.ParseExact(strDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
				}
				catch (Exception ex)
				{
					Trace.TraceWarning("Błąd konwertowania daty podczas importu z XLS: " + ex.Message);
					return db.ERROR_DATE;
				}
			}
			return result;
		}

		/// <summary>
		/// The form is hidden and detached from its parent while the close goes ahead.
		/// </summary>
		private void frmImportDokumentow_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.Hide();
			this.Parent = null;
		}

		/// <summary>
		/// Both the text column and the DAO are required before description rows are imported.
		/// </summary>
		internal void EnableImportDescriptionRows(string descRowTextColumn, IDescriptionRowsDAO descRowsDAO)
		{
			m_descRowsDAO = descRowsDAO;
			m_descRowTextColumn = descRowTextColumn;
		}

		private void btnOptions_Click(object sender, EventArgs e)
		{
			OnBtnOptionsClicked();
		}

		/// <summary>
		/// On OK the location and update options are stored and the custom identification field is
		/// replaced in m_kolumny: the old entry is removed and the new one added. The grid is then
		/// rebuilt so the pickers list the new field, which resets every mapping to the automatic
		/// match.
		/// </summary>
		protected virtual void OnBtnOptionsClicked()
		{
			frmImportOptions form = new frmImportOptions(m_customItemIdentColumn);
			form.ShowOption_LocationsSeparateLines = Ustawienia.WarehouseLocations && m_documentType == RRM.Sprzedaz;
			form.ShowOption_UpdateExistingRows = DocHlpr.IsOrderType(m_documentType);
			form.IsLocationsSeparateLines = m_importContext.LocationsSeparateLines;
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				m_importContext.LocationsSeparateLines = form.IsLocationsSeparateLines;
				m_importContext.UpdateExistingRows = form.UpdateExistingRows;

				if (m_customItemIdentColumn != null)
				{
					foreach (MetaDaneKolumn metaDanaKol in m_kolumny)
					{
						if (metaDanaKol.Kolumna == m_customItemIdentColumn.Column)
						{
							m_kolumny.Remove(metaDanaKol);
							break;
						}
					}
				}
				m_customItemIdentColumn = form.CustomIdentColumn; // null if not selected
				if (m_customItemIdentColumn != null)
				{
					m_kolumny.Add(new MetaDaneKolumn(m_customItemIdentColumn.Column, m_customItemIdentColumn.Name, true, typeof(string)));
				}

				// reload data to grid
				if (m_data != null)
				{
					WczytajDoGrid(m_data);
				}
			}
		}

		/// <summary>
		/// Disposes the designer components container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Lays out four rows: a 90-pixel top panel with the open button, warehouse picker, options
		/// button and hints; the grid filling the remaining height; a 30-pixel import panel; and a
		/// 20-pixel progress bar. It also wires the button clicks and the closing handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportDokumentow));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.grdItems = new System.Windows.Forms.DataGridView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
			this.progressImportu = new System.Windows.Forms.ProgressBar();
			this.topPanel = new System.Windows.Forms.Panel();
			this.btnOptions = new System.Windows.Forms.Button();
			this.lblDesc3 = new System.Windows.Forms.Label();
			this.lblDesc2 = new System.Windows.Forms.Label();
			this.lblDesc1 = new System.Windows.Forms.Label();
			this.lblMagazyny = new System.Windows.Forms.Label();
			this.cmbMagazyny = new System.Windows.Forms.ComboBox();
			this.btnOpen = new System.Windows.Forms.Button();
			this.pnlImport = new System.Windows.Forms.Panel();
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnImport = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
			this.panel1.SuspendLayout();
			this.tablePanel.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.pnlImport.SuspendLayout();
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
			this.grdItems.Location = new System.Drawing.Point(3, 93);
			this.grdItems.Name = "grdItems";
			this.grdItems.RowHeadersVisible = false;
			this.grdItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdItems.Size = new System.Drawing.Size(736, 427);
			this.grdItems.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tablePanel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(742, 573);
			this.panel1.TabIndex = 4;
			// 
			// tablePanel
			// 
			this.tablePanel.ColumnCount = 1;
			this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePanel.Controls.Add(this.progressImportu, 0, 3);
			this.tablePanel.Controls.Add(this.topPanel, 0, 0);
			this.tablePanel.Controls.Add(this.grdItems, 0, 1);
			this.tablePanel.Controls.Add(this.pnlImport, 0, 2);
			this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel.Location = new System.Drawing.Point(0, 0);
			this.tablePanel.Name = "tablePanel";
			this.tablePanel.RowCount = 4;
			this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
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
			this.topPanel.Controls.Add(this.lblDesc3);
			this.topPanel.Controls.Add(this.lblDesc2);
			this.topPanel.Controls.Add(this.lblDesc1);
			this.topPanel.Controls.Add(this.lblMagazyny);
			this.topPanel.Controls.Add(this.cmbMagazyny);
			this.topPanel.Controls.Add(this.btnOpen);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.topPanel.Location = new System.Drawing.Point(3, 3);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(736, 84);
			this.topPanel.TabIndex = 6;
			// 
			// btnOptions
			// 
			this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOptions.Image = global::magazyn.Properties.Resources.Settings;
			this.btnOptions.Location = new System.Drawing.Point(695, 11);
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Size = new System.Drawing.Size(38, 23);
			this.btnOptions.TabIndex = 21;
			this.toolTip1.SetToolTip(this.btnOptions, "Opcje importu");
			this.btnOptions.UseVisualStyleBackColor = true;
			this.btnOptions.Visible = false;
			this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// lblDesc3
			// 
			this.lblDesc3.AutoSize = true;
			this.lblDesc3.Location = new System.Drawing.Point(11, 66);
			this.lblDesc3.Name = "lblDesc3";
			this.lblDesc3.Size = new System.Drawing.Size(325, 13);
			this.lblDesc3.TabIndex = 20;
			this.lblDesc3.Text = "Przy braku ceny program domyślnie wstawi cenę z kartoteki towaru.";
			// 
			// lblDesc2
			// 
			this.lblDesc2.AutoSize = true;
			this.lblDesc2.Location = new System.Drawing.Point(11, 53);
			this.lblDesc2.Name = "lblDesc2";
			this.lblDesc2.Size = new System.Drawing.Size(529, 13);
			this.lblDesc2.TabIndex = 19;
			this.lblDesc2.Text = "Obowiązkowo wybierz kod kreskowy lub nazwę towaru. Jeśli nie podasz ilości program domyślnie wstawi 1 szt. ";
			// 
			// lblDesc1
			// 
			this.lblDesc1.AutoSize = true;
			this.lblDesc1.Location = new System.Drawing.Point(11, 40);
			this.lblDesc1.Name = "lblDesc1";
			this.lblDesc1.Size = new System.Drawing.Size(619, 13);
			this.lblDesc1.TabIndex = 18;
			this.lblDesc1.Text = "2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:";
			// 
			// lblMagazyny
			// 
			this.lblMagazyny.Location = new System.Drawing.Point(273, 14);
			this.lblMagazyny.Name = "lblMagazyny";
			this.lblMagazyny.Size = new System.Drawing.Size(182, 13);
			this.lblMagazyny.TabIndex = 17;
			this.lblMagazyny.Text = "Wybierz magazyn docelowy";
			this.lblMagazyny.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblMagazyny.Visible = false;
			// 
			// cmbMagazyny
			// 
			this.cmbMagazyny.FormattingEnabled = true;
			this.cmbMagazyny.Location = new System.Drawing.Point(455, 11);
			this.cmbMagazyny.Name = "cmbMagazyny";
			this.cmbMagazyny.Size = new System.Drawing.Size(234, 21);
			this.cmbMagazyny.TabIndex = 16;
			this.cmbMagazyny.Visible = false;
			// 
			// btnOpen
			// 
			this.btnOpen.Location = new System.Drawing.Point(9, 9);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(236, 23);
			this.btnOpen.TabIndex = 14;
			this.btnOpen.Text = "1. Wczytaj listę pozycji z pliku Microsoft Excel";
			this.btnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// pnlImport
			// 
			this.pnlImport.Controls.Add(this.lblInfo);
			this.pnlImport.Controls.Add(this.btnImport);
			this.pnlImport.Location = new System.Drawing.Point(3, 526);
			this.pnlImport.Name = "pnlImport";
			this.pnlImport.Size = new System.Drawing.Size(736, 24);
			this.pnlImport.TabIndex = 9;
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.Location = new System.Drawing.Point(315, 6);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(16, 13);
			this.lblInfo.TabIndex = 13;
			this.lblInfo.Text = "...";
			this.lblInfo.Visible = false;
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(7, 1);
			this.btnImport.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(302, 23);
			this.btnImport.TabIndex = 12;
			this.btnImport.Text = "3. Import elementów - dodaje nowe pozycje do dokumentu";
			this.btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// frmImportDokumentow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(742, 573);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmImportDokumentow";
			this.Text = "Import zawartości dokumentów z plików Microsoft Excel";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportDokumentow_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
			this.panel1.ResumeLayout(false);
			this.tablePanel.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.topPanel.PerformLayout();
			this.pnlImport.ResumeLayout(false);
			this.pnlImport.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
