/*
 * Runs the label template editor window: a palette of item kinds and data columns with a property
 * grid below it, a TemplateView canvas beside them, and a menu for storing templates, choosing
 * printer and paper, print preview and PDF export. A caller first calls Initialize, which loads
 * the query's columns into DataManager and builds the palette, and may then call Open to load a
 * stored or supplied template. Palette entries reach the canvas by drag and drop as a one-element
 * MIRALIOItemBase array built by CreateSelectedItemTemplate. The printer and paper combo boxes
 * drive the canvas page geometry, and Serialize and Deserialize carry those two choices as XML
 * alongside the canvas content. The New, Open and Import actions and closing the form first pass
 * through PromptSaveDocument, which keys off the canvas change flag.
 */
using System.Reflection;
using System.Linq;
using System.ComponentModel;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Logika.Helpers;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model.History;
using magazyn.MIRALIO.Model.Items;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Model.Serializers;
using magazyn.MIRALIO.UI.Controls;
using magazyn.MIRALIO.UI.Dialogs;
using magazyn.MIRALIO.Utils;

namespace magazyn.MIRALIO.UI.Forms
{
    /// <summary>
    /// Editor window. The template content itself lives in templateView. This form keeps the
    /// database identity (m_ID), the template type and subtype handed to the template dialogs, and
    /// the printer and paper selection.
    /// </summary>
    public class MIRALIOMainForm : SelvaRioForm, IVisualTemplateCreator
    {
        /// <summary>
        /// Database ID of the open template, where 0 means it has not been stored yet and makes
        /// SaveTemplate fall through to SaveTemplateAs. Open, the Open menu and both save paths set
        /// it; New and Import reset it to 0.
        /// </summary>
        internal int m_ID;
        private string m_templateSubType;
        private IContainer components;

        /// <summary>
        /// Passed unchanged to every frmTemplates dialog this form creates, together with
        /// m_TemplateType.
        /// </summary>
        internal string TemplateSubType
        {
            get { return m_templateSubType; }
            set { m_templateSubType = value; }
        }

        public TemplateSettings TemplateSettings
        {
            // Returns the canvas settings object itself. The property grid shows this same object
            // whenever no item is selected.
            get { return templateView.Settings; }
        }

        public string TemplateXML { get; set; }

        // ReSharper disable once InconsistentNaming
        internal TemplateType m_TemplateType = TemplateType.Towary;

        public MIRALIOMainForm()
        {
            InitializeComponent();
            T.Translate(this);
            // MainForm is assigned here because the designer leaves it null. Handlers are attached
            // only after InitializeComponent has created templateView and listView.
            templateView.MainForm = this;
            templateView.SelectionChanged += templateView_SelectionChanged;
            templateView.ItemsChanged += templateView_ItemsChanged;
            templateView.DragEnter += templateView_DragEnter;
            templateView.DragDrop += templateView_DragDrop;
            templateView.ItemAddedEventHandler += templateView_ItemAddedEventHandler;
            templateView.HistoryChangedEventHandler += templateView_HistoryChangedEventHandler;
            listView.ItemDrag += listView_ItemDrag;
            templateView.Settings.LanguageChanged += Settings_LanguageChanged;

            // The order of Add calls fixes the image indices that InitializeListView uses: 0 text,
            // 1 column, 2 rectangle, 3 line, 4 table, 5 image, 6 page number, 7 date, 8 arrow, 9
            // totals and 10 barcode, as named by the resources. Inserting an icon anywhere but at
            // the end shifts every later index.
            ImageList imageList = new ImageList();
            try
            {
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.text.ico")));
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.column.ico")));
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.rect.ico")));
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.line.ico")));
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.table.ico")));
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.image.ico")));
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.pageNo.ico")));
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.date.ico")));
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.arrow.ico")));
                imageList.Images.Add(new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("magazyn.MIRALIO.Icons.totals.ico")));
                imageList.Images.Add((Image)Properties.Resources.Barcode.Clone());  // <-- gs1 ikona
            }
            catch (Exception ex)
            {
                Trace.TraceError("nie udało się załadować ikon: " + ex);
                MsgBox.ShowError(ex, "Wystąpił problem podczas ładowania ikon: @1", ex.Message);
            }

            listView.LargeImageList = imageList;

            // The combo's change handler is attached in InitializeComponent, so selecting a
            // printer below already runs toolStripComboBoxPrinter_SelectedIndexChanged, and that
            // handler fills the paper list.
            foreach (string printerName in PrinterUtils.Instance.InstalledPrinters)
            {
                toolStripComboBoxPrinter.Items.Add(printerName);
            }

            // The installed default printer is preferred, otherwise the first one listed. Its
            // default paper is then selected by name, which fires the paper handler that sizes the
            // canvas.
            if (PrinterUtils.Instance.InstalledPrinters.Count > 0)
            {
                if (PrinterUtils.Instance.DefaultPrinter != null)
                {
                    toolStripComboBoxPrinter.SelectedItem = PrinterUtils.Instance.DefaultPrinter;
                }
                else
                {
                    toolStripComboBoxPrinter.SelectedIndex = 0;
                }
                toolStripComboBoxPaper.SelectedItem = PrinterUtils.Instance.GetDefaultPaperSize((string) toolStripComboBoxPrinter.SelectedItem);
            }

            // jeśli nie ma żadnej drukarki, to wypełnij domyślnymi papierami
            if (PrinterUtils.Instance.InstalledPrinters.Count == 0)
            {
                toolStripComboBoxPaper.Items.Add(PrinterUtils.A4);
                toolStripComboBoxPaper.Items.Add(PrinterUtils.A5);
                toolStripComboBoxPaper.Items.Add(PrinterUtils.BIXOLON32x20);
                toolStripComboBoxPaper.SelectedIndex = 0;
            }

            // Nothing is selected at startup, so the grid edits the template settings.
            propertyGrid.SelectedObject = templateView.Settings;
        }

        /// <summary>
        /// Handles a language change in the template settings. Column headers of every table item
        /// are re-translated and the canvas is repainted. Text column items are not re-translated
        /// here. When any of them binds a column whose name contains "Kraj kontrahenta", a tooltip
        /// warns that such columns change only after the editor is restarted.
        /// </summary>
        private void Settings_LanguageChanged(object sender, EventArgs e)
        {
            // Set when at least one column item would need a restart to show its new language.
            bool przetlumaczoneKolumny = false;
            foreach (MIRALIOItemBase item in templateView.ItemList)
            {
                if (item is MIRALIOTableItem)
                {
                    ((MIRALIOTableItem)item).TranslateColumns(true);
                }

                if (item is MIRALIOTextColumnItem && (item as MIRALIOTextColumnItem).ColumnName.Contains("Kraj kontrahenta"))
                {
                    przetlumaczoneKolumny = true;
                }
            }

            if (przetlumaczoneKolumny)
            {
                var tooltip = new ToolTip();
                // The cursor's screen position minus the form's Location gives a point relative to
                // the form's outer corner. For example, a cursor at (500, 300) with the form at
                // (100, 50) shows the tooltip at (400, 250) for 5000 ms.
                tooltip.Show(T.R("Niektóre kolumny (np. Kraj kontrahenta) zostaną przetłumaczone dopiero po ponownnym uruchomieniu edytora."), this, Cursor.Position.X - Location.X, Cursor.Position.Y - Location.Y, 5000);
            }

            templateView.RefreshView();
        }

        // dodanie wszystkich dostepnych kolumn danych do listy z typami
        private void InitializeListView()
        {
            // Rebuilds the palette from scratch in a fixed order: fixed item kinds, then one table
            // entry per subquery, then the query's columns kept sorted by translated text, then
            // the unit summary as the last entry. Each entry's Name is the MIRALIOItemKind string
            // that CreateSelectedItemTemplate branches on. For columns and subqueries, Tag holds
            // the untranslated source name.
            listView.Items.Clear();

            // The selection tool has a null Name, so CreateSelectedItemTemplate returns null for
            // it and dragging it starts nothing. SetDragNDropSelectionMode depends on this entry
            // being at index 0.
            listView.Items.Add(null, T.R("Zaznaczanie"), 8);
            listView.Items.Add(MIRALIOItemKind.Tekst.ToString(), T.R("Tekst"), 0);
            listView.Items.Add(MIRALIOItemKind.Tekst_Parametr.ToString(), T.R("Tekst (parametr)"), 0);
            listView.Items.Add(MIRALIOItemKind.Ramka.ToString(), T.R("Prostokąt"), 2);
            listView.Items.Add(MIRALIOItemKind.Linia.ToString(), T.R("Linia"), 3);
            listView.Items.Add(MIRALIOItemKind.Obraz.ToString(), T.R("Obraz"), 5);
            listView.Items.Add(MIRALIOItemKind.Data_Wydruku.ToString(), T.R("Data Wydruku"), 7);
            listView.Items.Add(MIRALIOItemKind.Numer_Strony.ToString(), T.R("Numer Strony"), 6);
            listView.Items.Add(MIRALIOItemKind.Numer_Kopii.ToString(), T.R("Numer Kopii"), 6);
            listView.Items.Add(MIRALIOItemKind.Etykieta_GS1.ToString(), T.R("Etykieta GS1"), 10);
            listView.Items.Add(MIRALIOItemKind.Etykieta_GS1_QR.ToString(), T.R("Etykieta GS1 QR"), 10);

            // ze wszystkiego co powyzej zaznaczane musi byc Zaznaczanie
            listView.SelectedIndices.Clear();
            listView.SelectedIndices.Add(0);

            // ikonki subqury - przetłumaczone nazwy
            if (DataManager.Instance.IsSubQuery)
            {
                foreach (SubQueryData subQueryData in DataManager.Instance.SubQueriesData)
                {
                    // Tag keeps the subquery's own name because CreateTableItem receives it. The
                    // visible text is only the translated form.
                    var item = listView.Items.Add(MIRALIOItemKind.Tabela.ToString(), T.R(subQueryData.SubQuery.Name), 4);
                    item.Tag = subQueryData.SubQuery.Name;
                }
            }

            // The sorted insertion searches only from this index onward, so columns are ordered
            // among themselves and never mixed into the fixed entries or subquery tables above.
            int columnGroupIndex = listView.Items.Count; // <-- aby dodane pola były poukładane alfabetycznie

            string[] columns = DataManager.Instance.QueryData.Columns;
            ColumnType[] columnsTypes = DataManager.Instance.QueryData.ColumnsTypes;

            string columnsString = "";

            // ikonki kolumn - przetłumaczone nazwy
            for (int i = 0; i < columns.Length; i++)
            {
                // Collected only for the trace message after the loop.
                columnsString = columnsString + columns[i] + ", ";
                // dodaj do listy kolumnę w odpowiednim miejscu alfabetycznie
                string columnTranslated = T.R(columns[i]);
                // Linear insertion sort: j stops at the first column entry whose text sorts after
                // the new one, and the new entry is inserted there. For example, with "Cena" and
                // "Nazwa" already placed, "Ilość" stops at "Nazwa" and lands between them. If none
                // sorts after it, j equals Count and the entry is appended. string.Compare here
                // uses the current culture.
                int j = columnGroupIndex;
                for (; j < listView.Items.Count; j++)
                {
                    if (string.Compare(listView.Items[j].Text, columnTranslated) > 0)
                        break;
                }
                // Date, Float and Image columns get their own item kinds so the factory creates
                // matching items. Any other type becomes a plain text column. All of them use icon
                // 1.
                if (columnsTypes[i] == ColumnType.Date)
                {
                    listView.Items.Insert(j, MIRALIOItemKind.Kolumna_Data.ToString(), columnTranslated, 1).Tag = columns[i];
                }
                else if (columnsTypes[i] == ColumnType.Float)
                {
                    listView.Items.Insert(j, MIRALIOItemKind.Kolumna_Zmiennoprzecinkowa.ToString(), columnTranslated, 1).Tag = columns[i];
                }
                else if (columnsTypes[i] == ColumnType.Image)
                {
                    listView.Items.Insert(j, MIRALIOItemKind.Kolumna_Obraz.ToString(), columnTranslated, 1).Tag = columns[i];
                }
                else
                {
                    listView.Items.Insert(j, MIRALIOItemKind.Kolumna.ToString(), columnTranslated, 1).Tag = columns[i];
                }
            }

            // Added after the sorting loop, so it always stays last and takes no part in the
            // alphabetical ordering.
            listView.Items.Add(MIRALIOItemKind.Podsumowanie_Jednostek.ToString(), T.R("Podsumowanie jednostek"), 9);

            Trace.TraceInformation("Dodano następujące pola dla kolumn: " + columnsString);
        }

        // ReSharper disable once TooManyArguments
        /// <summary>
        /// Metoda która sprawdza poprawność dostarczonego DataSeta i wyciąga z niego kolumny.
        /// </summary>
        /// <param name="templateType"></param>
        /// <param name="connection"></param>
        /// <param name="sql"></param>
        public void Initialize(TemplateType templateType, SqlConnection connection, string sql)
        {
            // Shorthand for the full overload with no subqueries and no parameter.
            Initialize(templateType, connection, sql, null);
        }

        // ReSharper disable once TooManyArguments
        /// <summary>
        /// Metoda która sprawdza poprawność dostarczonego DataSeta i wyciąga z niego kolumny.
        /// </summary>
        /// <param name="templateType"></param>
        /// <param name="connection"></param>
        /// <param name="sql"></param>
        /// <param name="subQueries"></param>
        public void Initialize(TemplateType templateType, SqlConnection connection, string sql, SubQuery[] subQueries)
        {
            // Shorthand for the full overload with no parameter.
            Initialize(templateType, connection, sql, subQueries, null);
        }

        // ReSharper disable once TooManyArguments
        /// <summary>
        /// Metoda która sprawdza poprawność dostarczonego DataSeta i wyciąga z niego kolumny.
        /// </summary>
        /// <param name="templateType"></param>
        /// <param name="connection"></param>
        /// <param name="sql"></param>
        /// <param name="subQueries"></param>
        /// <param name="miralioParam"></param>
        public void Initialize(TemplateType templateType, SqlConnection connection, string sql, SubQuery[] subQueries, MIRALIOParameter miralioParam)
        {
            // Must run before the palette or any column item is usable. DataManager receives the
            // connection, SQL, subqueries and parameter, and the palette is rebuilt from the
            // resulting columns. The canvas is then emptied without a save prompt. For document
            // template types and reports, the Set as default menu item and its separator are
            // hidden.
            m_TemplateType = templateType;
            DataManager.Instance.Initialize(connection, true, sql, subQueries, miralioParam);
            InitializeListView();

            templateView.RemoveAllItems();
            if (TemplatesHelper.IsDocumentTemplateType(m_TemplateType) || templateType == TemplateType.Raporty)
            {
                mnuSetAsDefault.Visible = false;
                mnuSeparator1.Visible = false;
            }
        }

        /// <summary>
        /// Otwieranie szablonu z bazy
        /// </summary>
        /// <param name="templateID"></param>
        public void Open(int templateID)
        {
            // A copy count of -1 leaves the copy count stored in the template untouched.
            Open(templateID, -1);
        }

        /// <summary>
        /// Otwieranie szablonu z bazy
        /// </summary>
        /// <param name="templateID"></param>
        public void Open(int templateID, int copies)
        {
            Open(templateID, copies, T.R("Edytor szablonów etykiet"));
        }

        /// <summary>
        /// Otwieranie szablonu z bazy
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="title">tytuł okna</param>
        public void Open(int templateID, int copies, string title)
        {
            // m_ID takes the new ID before the template text is fetched. When that text is empty
            // the method returns early, leaving the title and canvas as they were while m_ID
            // already refers to the requested ID.
            m_ID = templateID;

            string template = TemplatesHelper.GetTemplate(templateID);
            if (Str.IsEmpty(template))
            {
                return;
            }

            const string sqlSzablonu = "Szablony.NazwaSzablonu.sql";
            string title2 = db.SqlString(sqlSzablonu, new SqlParameter("@IDSzablonu", templateID));
            Text = title + " - " + title2;

            Deserialize(template);

            // Applied after Deserialize so that a positive count overrides the value restored from
            // the template. Zero or negative keeps the stored count.
            if (copies > 0)
            {
                templateView.PrintingMode.CopyCount = copies;
            }
        }

        /// <summary>
        /// Otwieranie szablonu przekazanego w parametrze metody
        /// </summary>
        /// <param name="printoutTemplate"></param>
        public void Open(string printoutTemplate)
        {
            Open(printoutTemplate, T.R("Edytor szablonów etykiet"));
        }

        /// <summary>
        /// Otwieranie szablonu przekazanego w parametrze metody
        /// </summary>
        /// <param name="printoutTemplate"></param>
        /// <param name="title">tytuł okna</param>
        public void Open(string printoutTemplate, string title)
        {
            // The title changes even when no template is given. A null or empty template leaves
            // the canvas and m_ID unchanged.
            Text = title;
            if (!string.IsNullOrEmpty(printoutTemplate))
            {
                Deserialize(printoutTemplate);
            }
        }

        /// <summary>
        /// Serializacja szablonu
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            // Canvas state is written into the serializer first. The selected paper and printer
            // names and the paper size PrinterUtils gives for that pair are added next, and
            // everything is written as one XML string. With no selection in a combo, the
            // corresponding name is null.
            MIRALIOSerializer serializer = new MIRALIOSerializer();
            templateView.Serialize(serializer);
            serializer.PaperName = (string) toolStripComboBoxPaper.SelectedItem;
            serializer.PrinterName = (string)toolStripComboBoxPrinter.SelectedItem;
            serializer.PaperSize = PrinterUtils.Instance.GetPaperSize(serializer.PrinterName, serializer.PaperName);

            // ReSharper disable once UseObjectOrCollectionInitializer
            StringWriter sw = new StringWriter();
            SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer)).Serialize(sw, serializer);

            return sw.ToString();
        }

        /// <summary>
        ///     Deserializacja szablonu
        /// </summary>
        /// <param name="xml"></param>
        public void Deserialize(string xml)
        {
            // Reverses Serialize, and the order of steps matters. The language goes into the
            // settings before items are set up against them. The printer is selected next, which
            // refills the paper list through its handler, and only then is the stored paper
            // chosen. If that paper is already selected, no SelectedIndexChanged would fire, so
            // the paper handler is called directly to apply page size and margins. The serializer
            // is handed to the canvas last.
            MIRALIOSerializer serializer = new MIRALIOSerializer();
            StringReader sr = new StringReader(xml);
            serializer = (MIRALIOSerializer) SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer)).Deserialize(sr);

            templateView.Settings.Language = serializer.Language;
            MIRALIOSerializer.SetupItems(serializer.ItemList, templateView.Settings);

            toolStripComboBoxPrinter.SelectedItem = serializer.PrinterName;
            string str = "";
            if (toolStripComboBoxPaper.SelectedItem != null)
                str = toolStripComboBoxPaper.SelectedItem.ToString();

            if (str == serializer.PaperName)
            {
                // wywołam to poniżej żeby ustawiły się wartości toolStripComboBoxPaper
                toolStripComboBoxPaper_SelectedIndexChanged(this, new EventArgs()); 
            }
            else
                toolStripComboBoxPaper.SelectedItem = serializer.PaperName;

            // dostawiam jeszcze jedno żeby ustawić ustawienia szablonu
            templateView.Deserialize(serializer);
        }

        /// <summary>
        /// Starts a copy drag only when the selected palette entry yields an item. The selection
        /// tool, an empty selection or an unknown kind returns null, and nothing is dragged.
        /// </summary>
        private void listView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!(e.Item is ListViewItem))
                // undocumented bug: jeżeli przeciągamy z ListView i upuszczamy na RichTextPrintout to dostajemy sobie ListViewItema i robi sie syf
                return;

            MIRALIOItemBase item = CreateSelectedItemTemplate();
            if (item == null)
            {
                return;
            }

            // The payload is a MIRALIOItemBase[]. DragEnter and DragDrop look it up by exactly that
            // type, so the array type must not change.
            listView.DoDragDrop(new[] { item }, DragDropEffects.Copy);
        }

        private void templateView_DragEnter(object sender, DragEventArgs e)
        {
            // GetData returns null when the dragged data has no MIRALIOItemBase[] format, for
            // example text dragged from another program.
            object objectToDrag = e.Data.GetData(typeof(MIRALIOItemBase[]));

            // wyjątek dla DragEnter: nie pozwól się przeciągać tabelom do pól tekstowych
            if (objectToDrag != null && objectToDrag is MIRALIOItemBase[] &&
                (objectToDrag as MIRALIOItemBase[])[0] is MIRALIOTableItem &&
                (int)templateView.PrintingMode.PrintingModeTypeProp == (int)PrintingMode.PrintingModeType.SingleLabel)
            {
                // No Copy effect is set here, so the drop is refused. The palette returns to the
                // selection tool, just as for foreign data.
                SetDragNDropSelectionMode();
            }
            else if (objectToDrag != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                SetDragNDropSelectionMode();
            }
        }

        /// <summary>
        /// The drop's screen coordinates go through the canvas PointToClient, then the page margins
        /// are subtracted so the position is relative to the printable area. For example, a drop at
        /// client (150, 120) with left margin 50 and top margin 20 places the item at (100, 100).
        /// </summary>
        private void templateView_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(MIRALIOItemBase[])))
                return;

            // Only the first array element is used, and it is the same instance
            // CreateSelectedItemTemplate built when the drag started.
            MIRALIOItemBase item = ((MIRALIOItemBase[])e.Data.GetData(typeof(MIRALIOItemBase[])))[0];

            Point pt = templateView.PointToClient(e.X, e.Y);
            int x = pt.X;
            int y = pt.Y;

            if (templateView.PageMargins != null)
            {
                x -= templateView.PageMargins.Left;
                y -= templateView.PageMargins.Top;
            }

            item.Point = new Point(x, y);

            templateView.AddItem(item);
            // Each drop resets the palette to the selection tool, so another item is added only by
            // dragging again.
            SetDragNDropSelectionMode();
        }

        private void templateView_HistoryChangedEventHandler(object sender, HistoryChangedEventArgs e)
        {
            // Undo and Redo enablement follows the canvas history on every change.
            mnuRedo.Enabled = e.CanRedo;
            mnuUndo.Enabled = e.CanUndo;
        }

        private void templateView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The Browsable(true) filter is applied only when an item is selected, and it stays in
            // effect after the selection clears.
            if (e.Item != null)
            {
                propertyGrid.BrowsableAttributes = new AttributeCollection(new[] { new BrowsableAttribute(true) });
            }

            if (e.Item == null)
            {
                propertyGrid.SelectedObject = templateView.Settings;
            }
            else
            {
                propertyGrid.SelectedObject = e.Item;
            }
        }

        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Any edit in the grid, to an item or to the settings, repaints the canvas.
            templateView.Refresh();
        }

        private void toolStripComboBoxPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means no selection, for example while the list is being refilled.
            int index = toolStripComboBoxPrinter.SelectedIndex;
            if (index < 0)
            {
                return;
            }

            try
            {
                string printerName = (string) toolStripComboBoxPrinter.Items[index];

                // ustalenie rozdzielczości
                PrinterUtils.Instance.UpdatePrinterResolution(printerName);

                if (!string.IsNullOrEmpty(printerName))
                {
                    List<PaperSize> paperSizes = PrinterUtils.Instance.GetPaperSizes(printerName);
                    // The old printer's paper names are removed before this printer's names are
                    // listed. Selecting the default paper afterwards fires the paper handler,
                    // which resizes the canvas.
                    toolStripComboBoxPaper.Items.Clear();

                    foreach (PaperSize paperSize in paperSizes)
                    {
                        toolStripComboBoxPaper.Items.Add(paperSize.PaperName);
                    }

                    toolStripComboBoxPaper.SelectedItem = PrinterUtils.Instance.GetDefaultPaperSize(printerName);
                }
            }
            catch (InvalidPrinterException)
            {
                // InvalidPrinterException is the only exception caught here. The warning names the
                // printer whose settings could not be read.
                MsgBox.ShowWarning("Ze względu na brak uprawnień, nie można pobrać ustawień wskazanej drukarki: @1", toolStripComboBoxPrinter.Items[index]);
            }
        }

        private void toolStripComboBoxPaper_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = toolStripComboBoxPaper.SelectedIndex;
            if (index < 0)
            {
                return;
            }

            // Page size, resolution and hard margins are all looked up for the current printer and
            // paper pair.
            string paperName = (string)toolStripComboBoxPaper.Items[index];
            string printerName = "";
            // With no printer chosen (none installed, or a template's printer this machine lacks), an empty printer name is passed to PrinterUtils.
            if (toolStripComboBoxPrinter.SelectedIndex >= 0)
            {
                printerName = (string) toolStripComboBoxPrinter.Items[toolStripComboBoxPrinter.SelectedIndex];
            }
            Size pageSize = PrinterUtils.Instance.GetPageSize(printerName, paperName);
            Size resolution = PrinterUtils.Instance.GetPrinterResolution(printerName);
            var hardMargins = PrinterUtils.Instance.GetHardMargins(printerName, paperName);

            templateView.PaperSize = pageSize;
            // Hard margins come back as a fractional width and height, and each is rounded up. The
            // width is used for both left and right, the height for top and bottom, so (4.2, 3.0)
            // gives Margins(5, 5, 3, 3).
            templateView.HardMargins = new Margins((int)Math.Ceiling(hardMargins.Width), (int)Math.Ceiling(hardMargins.Width), (int)Math.Ceiling(hardMargins.Height), (int)Math.Ceiling(hardMargins.Height));

            // Called last, once PaperSize and HardMargins already hold the new values.
            templateView.UpdatePageSize(resolution, pageSize);
        }

        private void generujRaportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Trace.TraceInformation("Generowanie raportu...");
            // Data is reloaded from the database on every preview, even when the printer or paper
            // checks below then stop the preview.
            DataManager.Instance.InitializeDataFromDB();

            int index = toolStripComboBoxPaper.SelectedIndex;
            int printerIndex = toolStripComboBoxPrinter.SelectedIndex;

            if (printerIndex < 0)
            {
                MsgBox.ShowWarning("Brak wybranej drukarki");
                return;
            }

            if (index < 0)
            {
                MsgBox.ShowWarning("Brak wybranego papieru");
                return;
            }

            string paperName = (string)toolStripComboBoxPaper.Items[index];
            var printerName = (string)toolStripComboBoxPrinter.Items[printerIndex];
            Size pageSize = PrinterUtils.Instance.GetPageSize(printerName, paperName);

            // Landscape swaps the dimensions before generation, so 827 x 1169 becomes 1169 x 827.
            if (templateView.Landscape)
            {
                pageSize = new Size(pageSize.Height, pageSize.Width);
            }

            // The copy mode is set from the template type on every run, replacing whatever value
            // the printing mode held.
            templateView.PrintingMode.CopyMode = TemplatesHelper.GetTemplateTypeCopyMode(m_TemplateType);

            // The generator is disposed as soon as the preview call returns.
            using (PrintoutGenerator printoutGenerator = new PrintoutGenerator(templateView.ItemList, pageSize, templateView.PrintingMode, templateView.ItemConcatManager, templateView.PageMargins))
            {
                printoutGenerator.GeneratePrintPreview(printerName, paperName);
            }
        }

        private void toolStripMenuItemUklad_Click(object sender, EventArgs e)
        {
            // Opens the standard page setup dialog on a PrintDocument for the current printer and
            // paper, seeded with the canvas orientation and margins.
            PageSetupDialog pageSetup = new PageSetupDialog();
            pageSetup.AllowMargins = true;
            pageSetup.EnableMetric = true;
            pageSetup.Document = PrinterUtils.Instance.GetPrintDocument((string)toolStripComboBoxPrinter.SelectedItem, (string)toolStripComboBoxPaper.SelectedItem);
            pageSetup.Document.DefaultPageSettings.Landscape = templateView.Landscape;
            pageSetup.Document.DefaultPageSettings.Margins = templateView.PageMargins;

            if (pageSetup.ShowDialog() == DialogResult.OK)
            {
                string printerName = pageSetup.PrinterSettings.PrinterName;
                string paperName = pageSetup.PageSettings.PaperSize.PaperName;

                // zapisz ustawienia
                toolStripComboBoxPrinter.SelectedItem = printerName;
                toolStripComboBoxPaper.SelectedItem = paperName;

                var paperSize = new Size(pageSetup.PageSettings.PaperSize.Width, pageSetup.PageSettings.PaperSize.Height);
                var resolution = new Size(pageSetup.PrinterSettings.DefaultPageSettings.PrinterResolution.X, 
                    pageSetup.PrinterSettings.DefaultPageSettings.PrinterResolution.Y);
                PrinterUtils.Instance.GetHardMargins(printerName, paperName);

                // Margins chosen in the dialog are kept as soft margins and switched on. The
                // template is marked changed, so closing the editor now asks whether to save.
                templateView.Landscape = pageSetup.Document.DefaultPageSettings.Landscape;
                templateView.SoftMargins = pageSetup.Document.DefaultPageSettings.Margins;
                templateView.UseSoftMargins = true;
                templateView.IsTemplateChanged = true;

                templateView.UpdatePageSize(resolution, paperSize);
            }
        }

        private void nonstandardPrintToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The second argument is true only when the canvas holds no table item.
            MultiLabelDialog dialog = new MultiLabelDialog(templateView.PrintingMode, !templateView.IsItemPresent(MIRALIOItemKind.Tabela));

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed dialog replaces the printing mode and recalculates the page.
                // The menu caption is refreshed in either case.
                templateView.PrintingMode = dialog.PrintingMode;
                templateView.UpdatePageSize();
                templateView.IsTemplateChanged = true;
            }

            UpdateMainMenu();
        }

        private void exportToPdftoolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Sprawdzenie czy edytor sie uruchomil i czy jest w nim dostepna DLL do pdf'a
            try
            {
                //Spróbuj załadować bibliotekę do pamieci, jak się nie uda to będziemy miec wyjątek.
                Assembly.Load("PdfSharp");
            }
            catch (FileNotFoundException)
            {
                //Uzytkownik powinien przeinstalować oporgramowanie.
                MsgBox.ShowError("Brak biblioteki PdfSharp.dll Proszę przeinstalować oprogramowanie.");
                return;
            }
            Trace.TraceInformation("Generowanie pliku PDF...");

            // Unlike print preview, only a paper selection is required. With no printer selected,
            // an empty printer name is passed to PrinterUtils.
            int index = toolStripComboBoxPaper.SelectedIndex;
            int printerIndex = toolStripComboBoxPrinter.SelectedIndex;
            string paperName;

            if (index < 0)
            {
                MsgBox.ShowWarning("Brak wybranego papieru");
                return;
            }

            paperName = (string)toolStripComboBoxPaper.Items[index];
            string printerName = "";

            if (printerIndex >= 0)
            {
                printerName = (string) toolStripComboBoxPrinter.Items[printerIndex];
            }

            Size pageSize = PrinterUtils.Instance.GetPageSize(printerName, paperName);
            PrinterUtils.Instance.GetHardMargins(printerName, paperName);

            // Landscape swaps width and height, and the copy mode comes from the template type,
            // both as in print preview.
            if (templateView.Landscape)
            {
                pageSize = new Size(pageSize.Height, pageSize.Width);
            }

            templateView.PrintingMode.CopyMode = TemplatesHelper.GetTemplateTypeCopyMode(m_TemplateType);
            
            using (PrintoutGenerator printoutGenerator = new PrintoutGenerator(templateView.ItemList, pageSize, templateView.PrintingMode, templateView.ItemConcatManager, templateView.PageMargins))
            {
                
                // Leaving the using block disposes the generator on every path: a cancelled file
                // dialog, a cancelled export or a finished one.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Filter = "PDF File (*.pdf)|*.pdf"
                };

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    printoutGenerator.PdfExportFile = saveFileDialog.FileName;
                    // ProgressDialog receives the generator's export, cancel and two
                    // progress-reading methods, plus the message text. A Cancel result from
                    // StartLoading skips opening the file.
                    ProgressDialog progressDialog = new ProgressDialog(printoutGenerator.ExportToPDF, printoutGenerator.CancelExportToPDFThread, printoutGenerator.GetPDFGenerationMaxProgressValue, printoutGenerator.GetPDFGenerationProgressValue, T.R("Generowanie pliku PDF..."))
                    {
                        Text = T.R("Eksport do PDF")
                    };

                    if (progressDialog.StartLoading() == DialogResult.Cancel)
                    {
                        Trace.TraceInformation("Anulowano generowanie pliku PDF");
                        return;
                    }

                    //Spróbuj otworzyć plik PDF.
                    try
                    {
                        // Passing a file path to Process.Start opens it with the application
                        // associated with .pdf files. Failures are logged and shown without ending
                        // the handler with an exception.
                        System.Diagnostics.Process.Start(saveFileDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("Nie udało się otworzyć pliku " + saveFileDialog.FileName);
                        MsgBox.ShowError(ex, "Nie udało się otworzyć pliku PDF: @1", ex.Message);
                    }

                }
            }
        }

        private void MIRALIOMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled when the user picks Cancel or when a chosen save leaves the
            // template still marked changed.
            if (!PromptSaveDocument())
            {
                e.Cancel = true;
            }
        }

        private void templateView_ItemAddedEventHandler(object sender, ItemAddedEventArgs e)
        {
            // After the canvas adds an item, the palette returns to the selection tool.
            SetDragNDropSelectionMode();
        }

        public void templateView_ItemsChanged(object sender, EventArgs eventArgs)
        {
            // Keeps the multi-label menu caption in step with the canvas items.
            UpdateMainMenu();
        }

        public MIRALIOItemBase CreateSelectedItemTemplate()
        {
            // Returns null unless exactly one palette entry is selected. The listView is
            // single-select, but the list can also have no selection.
            if (listView.SelectedItems.Count != 1)
            {
                return null;
            }

            ListViewItem listViewIcon = listView.SelectedItems[0];
            MIRALIOItemBase result = null;

            if (string.IsNullOrEmpty(listViewIcon.Name))
            {
                // The selection tool has a null Name, so it produces no item.
                return null;
            }

            // Branches on the palette entry's Name. Column kinds get the Tag (the untranslated
            // column name) and, for text, date and float columns, a sample value from DataManager.
            // Tekst and Tekst_Parametr entries never get a Tag, so their factories receive null. A
            // table gets two thirds of the page width by integer division, so 1000 gives 666, and
            // the subquery name from the Tag.
            if (listViewIcon.Name == MIRALIOItemKind.Tekst.ToString())
            {
                // Tekst
                result = ItemFactory.Instance.CreateTextItem((string)listViewIcon.Tag);
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Tekst_Parametr.ToString())
            {
                // Tekst (parametr)
                result = ItemFactory.Instance.CreateTextParamItem((string)listViewIcon.Tag);
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Kolumna.ToString())
            {
                // kolumna
                result = ItemFactory.Instance.CreateTextColumnItem((string)listViewIcon.Tag, DataManager.Instance.GetSampleValue((string)listViewIcon.Tag));
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Kolumna_Data.ToString())
            {
                // data
                result = ItemFactory.Instance.CreateDateColumnItem((string)listViewIcon.Tag, DataManager.Instance.GetSampleValue((string)listViewIcon.Tag));
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Kolumna_Zmiennoprzecinkowa.ToString())
            {
                // liczba zmiennoprzecinkowa
                result = ItemFactory.Instance.CreateFloatColumnItem((string)listViewIcon.Tag, DataManager.Instance.GetSampleValue((string)listViewIcon.Tag));
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Kolumna_Obraz.ToString())
            {
                // obraz
                result = ItemFactory.Instance.CreateImageColumnItem((string)listViewIcon.Tag);
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Ramka.ToString())
            {
                // rect
                result = ItemFactory.Instance.CreateRectItem();
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Linia.ToString())
            {
                // line
                result = ItemFactory.Instance.CreateLineItem();
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Obraz.ToString())
            {
                // obraz
                result = ItemFactory.Instance.CreateImageItem();
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Tabela.ToString())
            {
                // tabela
                result = ItemFactory.Instance.CreateTableItem(templateView.PageSize.Width * 2 / 3, (string)listViewIcon.Tag);
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Data_Wydruku.ToString())
            {
                // data wydruku
                result = ItemFactory.Instance.CreateDateItem();
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Numer_Strony.ToString())
            {
                // numer strony
                result = ItemFactory.Instance.CreatePageNumberItem();
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Numer_Kopii.ToString())
            {
                // numer kopii
                result = ItemFactory.Instance.CreateCopyNrItem();
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Podsumowanie_Jednostek.ToString())
            {
                // podsumowanie jednostek
                result = ItemFactory.Instance.CreateUnitSumItem();
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Etykieta_GS1.ToString())
            {
                // etykieta GS1
                result = ItemFactory.Instance.CreateGs1Item();
            }
            else if (listViewIcon.Name == MIRALIOItemKind.Etykieta_GS1_QR.ToString())
            {
                // etykieta GS1 QR
                result = ItemFactory.Instance.CreateGs1QrItem();
            }
            else
            {
                // Reached when a palette entry's Name has no branch above, for example a kind
                // added to InitializeListView without a matching factory call here.
                throw new Exception("Unsupported type of column");
            }

            Trace.TraceInformation("Utworzono obiekt: " + result);
            // Every new item is bound to the canvas settings object before the caller places it.
            result.TemplateSettings = templateView.Settings;
            return result;
        }

        public bool PromptSaveDocument()
        {
            // Returns true when the caller may discard the current template. An unchanged template
            // returns true without asking.
            if (templateView.IsTemplateChanged)
            {
                DialogResult dialogResult = MessageBox.Show(T.R("Szablon został zmodyfikowany. Zachować zmiany?"), T.R("Edytor szablonów etykiet"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (dialogResult == DialogResult.Yes)
                {
                    SaveTemplate();
                    // After Yes, true only if the save actually cleared the change flag.
                    // Cancelling the Save As dialog therefore keeps the caller from going on.
                    return !templateView.IsTemplateChanged;
                }

                if (dialogResult == DialogResult.No)
                {
                    // After No, the flag is cleared so the caller proceeds as if the template had
                    // been saved. Cancel, or closing the message box, returns false.
                    templateView.ResetChangeFlag();
                    return true;
                }

                return false;
            }

            return true;
        }

        private void UpdateMainMenu()
        {
            // In SingleLabel mode the caption shows the label grid. For example, 3 columns by 4
            // rows gives a count of 12 followed by "3 x 4". Other modes show the generic
            // multi-label text.
            if ((int)templateView.PrintingMode.PrintingModeTypeProp == (int)PrintingMode.PrintingModeType.SingleLabel)
            {
                var count = templateView.PrintingMode.Rows * templateView.PrintingMode.Columns;
                nonstandardPrintToolStripMenuItem.Text = count + " " + T.R("etykiet") + ": " + templateView.PrintingMode.Columns + " x " + templateView.PrintingMode.Rows;
            }
            else
            {
                nonstandardPrintToolStripMenuItem.Text = T.R("Wiele etykiet");
            }

            // A copy count above 1 is appended in parentheses, for example 2 copies adds the
            // copies text and 2.
            if (templateView.PrintingMode.CopyCount > 1)
            {
                nonstandardPrintToolStripMenuItem.Text += " (" + T.R("kopie") + ": " + templateView.PrintingMode.CopyCount + ")";
            }
        }

        private void SetDragNDropSelectionMode()
        {
            // Index 0 is the selection tool that InitializeListView always adds first.
            listView.SelectedIndices.Clear();
            listView.SelectedIndices.Add(0);
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            if (!PromptSaveDocument())
            {
                return;
            }

            try
            {
                // m_ID is reset to 0, so the next Save goes through Save As. The template type and
                // subtype are kept.
                templateView.RemoveAllItems();
                m_ID = 0;
                Text = T.R("Edytor szablonów etykiet") + " - " + T.R("nowy szablon");
            }
            catch (Exception ex)
            {
                Trace.TraceError("Wyjątek podczas inicjalizacji z bazy danych: " + ex);
                MsgBox.ShowError(ex, "Wystąpił problem podczas inicjalizacji: @1", ex.Message);
            }
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            if (!PromptSaveDocument())
            {
                return;
            }

            // The picker uses the editor's template type and subtype. An empty selectedName after
            // the dialog means nothing was chosen, and the current template stays.
            frmTemplates fTemplates = new frmTemplates(TemplateMode.Open, m_TemplateType, m_templateSubType);
            fTemplates.ShowDialog();

            if (fTemplates.selectedName != "")
            {
                m_ID = fTemplates.selectedID;
                Text = T.R("Edytor szablonów etykiet") + " - " + fTemplates.selectedName;
                Deserialize(fTemplates.selectedXML);
            }

            // The canvas is repainted whether or not a template was loaded.
            templateView.RefreshView();
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            SaveTemplate();
        }

        private void SaveTemplate()
        {
            // A template never stored (m_ID 0) is saved through the Save As dialog instead.
            if (m_ID == 0)
            {
                SaveTemplateAs();
                return;
            }

            // The dialog object is used only for its Save method and is never shown. The XML and
            // language are stored under m_ID, the change flag is cleared and m_ID is read back
            // from selectedID.
            frmTemplates fTemplates = new frmTemplates(TemplateMode.Save, m_TemplateType, m_templateSubType);
            fTemplates.Save(m_ID, Serialize(), templateView.Settings.Language);
            templateView.ResetChangeFlag();
            m_ID = fTemplates.selectedID;
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            SaveTemplateAs();
        }

        private void SaveTemplateAs()
        {
            // The dialog gets the current m_ID along with the serialized XML and language before
            // it is shown. On confirmation, the chosen name goes into the title and the dialog's
            // selectedID becomes m_ID.
            frmTemplates fTemplates = new frmTemplates(TemplateMode.Save, m_TemplateType, m_templateSubType, m_ID);
            fTemplates.languageCode = templateView.Settings.Language;
            fTemplates.selectedXML = Serialize();
            // The change flag is reset only when the dialog is confirmed, so cancelling the
            // dialog leaves the template marked changed.
            fTemplates.ShowDialog();

            // An empty selected name means the dialog was cancelled.
            if (fTemplates.selectedName != "")
            {
                templateView.ResetChangeFlag();
                Text = T.R("Edytor szablonów etykiet") + " - " + fTemplates.selectedName;
                m_ID = fTemplates.selectedID;
            }
        }

        private void mnuSetAsDefault_Click(object sender, EventArgs e)
        {
            frmTemplates fTemplates = new frmTemplates(TemplateMode.SetDefault, m_TemplateType, m_templateSubType);

            // Only the title reflects a confirmed default choice. m_ID and the canvas are not
            // changed.
            if (fTemplates.ShowDialog() == DialogResult.OK)
            {
                Text = T.R("Edytor szablonów etykiet") + " - " + fTemplates.selectedName + " (" + T.R("domyślny") + ")";
            }
        }

        private void mnuImport_Click(object sender, EventArgs e)
        {
            if (!PromptSaveDocument())
            {
                return;
            }

            // Runs only after PromptSaveDocument allows the current template to be dropped.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "XML Files (*.xml)|*.xml";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The whole file is read and loaded. An imported template counts as new: m_ID
                    // becomes 0 and the change flag is set, so closing prompts and Save opens Save
                    // As. On any exception the error is reported, and the title and m_ID stay as
                    // they were.
                    var streamReader = new StreamReader(openFileDialog.FileName);
                    string xml = streamReader.ReadToEnd();
                    Deserialize(xml);
                    streamReader.Close();
                    streamReader.Dispose();
                    Text = T.R("Edytor szablonów etykiet") + " - " + openFileDialog.FileName;
                    m_ID = 0;
                    templateView.IsTemplateChanged = true;
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Wyjątek podczas inicjalizacji z pliku XML " + ex);
                    MsgBox.ShowError(ex, "Wystąpił problem podczas inicjalizacji: @1", ex.Message);
                }
            }

            templateView.RefreshView();
        }

        private void mnuExport_Click(object sender, EventArgs e)
        {
            try
            {
                // The Serialize output is written unchanged with WriteRaw through a UTF-8
                // XmlTextWriter. The change flag is cleared afterwards, while m_ID is kept so the
                // template stays linked to its database record.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "XML Files (*.xml)|*.xml";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string xml = Serialize();
                    var writer = new XmlTextWriter(saveFileDialog.FileName, Encoding.UTF8);
                    writer.WriteRaw(xml);
                    writer.Close();
                    templateView.ResetChangeFlag();
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("wyjątek podczas zapisywania szablonu do XML: " + ex);
                MsgBox.ShowError(ex, "Wystąpił problem podczas zapisywania do pliku: @1", ex.Message);
            }
        }

        private void mnuUndo_Click(object sender, EventArgs e)
        {
            // Also reachable through the Ctrl+Z shortcut on the menu item. Its enabled state
            // follows the canvas history event.
            templateView.HistoryUndo();
        }

        private void mnuRedo_Click(object sender, EventArgs e)
        {
            // Also reachable through the Ctrl+Y shortcut on the menu item.
            templateView.HistoryRedo();
        }

        private void listView_ClientSizeChanged(object sender, EventArgs e)
        {
            // Tiles are kept as wide as the list's client area, giving one palette entry per row
            // at the designer's 20-pixel tile height.
            listView.TileSize = new Size(listView.ClientSize.Width, listView.TileSize.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The left pane is split top and bottom into the palette and the property
        /// grid, and the canvas fills the right pane. The canvas starts with a history limit of 100
        /// steps, single-label printing of 1 x 1 with one copy, and settings whose language is PL.
        /// </summary>
        private void InitializeComponent()
        {
            magazyn.MIRALIO.Model.History.HistoryManager historyManager1 = new magazyn.MIRALIO.Model.History.HistoryManager();
            magazyn.MIRALIO.Model.Print.PrintingMode printingMode1 = new magazyn.MIRALIO.Model.Print.PrintingMode();
            magazyn.MIRALIO.Model.TemplateSettings templateSettings1 = new magazyn.MIRALIO.Model.TemplateSettings();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MIRALIOMainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.listView = new System.Windows.Forms.ListView();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.templateView = new magazyn.MIRALIO.UI.Controls.TemplateView();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuTemplates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSetAsDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.generujRaportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBoxPrinter = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBoxPaper = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItemUklad = new System.Windows.Forms.ToolStripMenuItem();
            this.nonstandardPrintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToPdftoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.templateView);
            this.splitContainer1.Size = new System.Drawing.Size(1028, 596);
            this.splitContainer1.SplitterDistance = 188;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.listView);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.propertyGrid);
            this.splitContainer2.Size = new System.Drawing.Size(188, 596);
            this.splitContainer2.SplitterDistance = 248;
            this.splitContainer2.TabIndex = 0;
            // 
            // listView
            // 
            this.listView.AllowDrop = true;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(188, 248);
            this.listView.TabIndex = 0;
            this.listView.TileSize = new System.Drawing.Size(168, 20);
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Tile;
            this.listView.ClientSizeChanged += new System.EventHandler(this.listView_ClientSizeChanged);
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid.Size = new System.Drawing.Size(188, 344);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // templateView
            // 
            this.templateView.AllowDrop = true;
            this.templateView.AutoScroll = true;
            this.templateView.AutoScrollMargin = new System.Drawing.Size(20, 20);
            this.templateView.BackColor = System.Drawing.Color.LightGray;
            this.templateView.CorrelationMargin = 5;
            this.templateView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateView.HardMargins = null;
            historyManager1.MaxLength = 100;
            this.templateView.HistoryManager = historyManager1;
            this.templateView.IsTemplateChanged = false;
            this.templateView.Landscape = false;
            this.templateView.Location = new System.Drawing.Point(0, 0);
            this.templateView.MainForm = null;
            this.templateView.Name = "templateView";
            this.templateView.PaperSize = new System.Drawing.Size(0, 0);
            printingMode1.Columns = 1;
            printingMode1.CopyCount = 1;
            printingMode1.CopyMode = magazyn.MIRALIO.Model.Print.CopyModes.CopyLast;
            printingMode1.LabelCountColumn = null;
            printingMode1.PrintingModeTypeProp = magazyn.MIRALIO.Model.Print.PrintingMode.PrintingModeType.SingleLabel;
            printingMode1.Rows = 1;
            printingMode1.StartIndex = 1;
            this.templateView.PrintingMode = printingMode1;
            templateSettings1.AllowShowRoundingsOnReports = true;
            templateSettings1.CurrencyID = -1;
            templateSettings1.Document = null;
            templateSettings1.HasMoreTemplates = false;
            templateSettings1.InjectCurrencySymbols = false;
            templateSettings1.Language = "PL";
            templateSettings1.MultipleTemplates = false;
            templateSettings1.PdfDocument = null;
            templateSettings1.SavedPrintController = null;
            templateSettings1.UseCommonPdfDocument = false;
            templateSettings1.VatCurrencyID = -1;
            this.templateView.Settings = templateSettings1;
            this.templateView.Size = new System.Drawing.Size(836, 596);
            this.templateView.SoftMargins = null;
            this.templateView.TabIndex = 0;
            this.templateView.UseSoftMargins = false;
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTemplates,
            this.generujRaportToolStripMenuItem,
            this.toolStripComboBoxPrinter,
            this.toolStripComboBoxPaper,
            this.toolStripMenuItemUklad,
            this.nonstandardPrintToolStripMenuItem,
            this.exportToPdftoolStripMenuItem,
            this.mnuUndo,
            this.mnuRedo});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(1028, 27);
            this.mnuMain.TabIndex = 1;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuTemplates
            // 
            this.mnuTemplates.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuOpen,
            this.mnuSave,
            this.mnuSaveAs,
            this.mnuSeparator1,
            this.mnuSetAsDefault,
            this.mnuSeparator2,
            this.mnuImport,
            this.mnuExport});
            this.mnuTemplates.Image = global::magazyn.Properties.Resources.NewContract;
            this.mnuTemplates.Name = "mnuTemplates";
            this.mnuTemplates.Size = new System.Drawing.Size(82, 23);
            this.mnuTemplates.Text = "&Szablony";
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new System.Drawing.Size(166, 22);
            this.mnuNew.Text = "&Nowy szablon";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new System.Drawing.Size(166, 22);
            this.mnuOpen.Text = "&Otwórz";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new System.Drawing.Size(166, 22);
            this.mnuSave.Text = "&Zapisz";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(166, 22);
            this.mnuSaveAs.Text = "&Zapisz jako";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // mnuSeparator1
            // 
            this.mnuSeparator1.Name = "mnuSeparator1";
            this.mnuSeparator1.Size = new System.Drawing.Size(163, 6);
            // 
            // mnuSetAsDefault
            // 
            this.mnuSetAsDefault.Name = "mnuSetAsDefault";
            this.mnuSetAsDefault.Size = new System.Drawing.Size(166, 22);
            this.mnuSetAsDefault.Text = "&Ustaw domyślny";
            this.mnuSetAsDefault.Click += new System.EventHandler(this.mnuSetAsDefault_Click);
            // 
            // mnuSeparator2
            // 
            this.mnuSeparator2.Name = "mnuSeparator2";
            this.mnuSeparator2.Size = new System.Drawing.Size(163, 6);
            // 
            // mnuImport
            // 
            this.mnuImport.Name = "mnuImport";
            this.mnuImport.Size = new System.Drawing.Size(166, 22);
            this.mnuImport.Text = "Importuj z dysku";
            this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(166, 22);
            this.mnuExport.Text = "Eksportuj na dysk";
            this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
            // 
            // generujRaportToolStripMenuItem
            // 
            this.generujRaportToolStripMenuItem.Image = global::magazyn.Properties.Resources.printer;
            this.generujRaportToolStripMenuItem.Name = "generujRaportToolStripMenuItem";
            this.generujRaportToolStripMenuItem.Size = new System.Drawing.Size(128, 23);
            this.generujRaportToolStripMenuItem.Text = "Podgląd wydruku";
            this.generujRaportToolStripMenuItem.Click += new System.EventHandler(this.generujRaportToolStripMenuItem_Click);
            // 
            // toolStripComboBoxPrinter
            // 
            this.toolStripComboBoxPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxPrinter.Name = "toolStripComboBoxPrinter";
            this.toolStripComboBoxPrinter.Size = new System.Drawing.Size(170, 23);
            this.toolStripComboBoxPrinter.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxPrinter_SelectedIndexChanged);
            // 
            // toolStripComboBoxPaper
            // 
            this.toolStripComboBoxPaper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxPaper.MaxDropDownItems = 20;
            this.toolStripComboBoxPaper.Name = "toolStripComboBoxPaper";
            this.toolStripComboBoxPaper.Size = new System.Drawing.Size(150, 23);
            this.toolStripComboBoxPaper.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxPaper_SelectedIndexChanged);
            // 
            // toolStripMenuItemUklad
            // 
            this.toolStripMenuItemUklad.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItemUklad.Image")));
            this.toolStripMenuItemUklad.Name = "toolStripMenuItemUklad";
            this.toolStripMenuItemUklad.Size = new System.Drawing.Size(65, 23);
            this.toolStripMenuItemUklad.Text = "Układ";
            this.toolStripMenuItemUklad.Click += new System.EventHandler(this.toolStripMenuItemUklad_Click);
            // 
            // nonstandardPrintToolStripMenuItem
            // 
            this.nonstandardPrintToolStripMenuItem.Image = global::magazyn.Properties.Resources.multilabel;
            this.nonstandardPrintToolStripMenuItem.Name = "nonstandardPrintToolStripMenuItem";
            this.nonstandardPrintToolStripMenuItem.Size = new System.Drawing.Size(102, 23);
            this.nonstandardPrintToolStripMenuItem.Text = "Wiele etykiet";
            this.nonstandardPrintToolStripMenuItem.Click += new System.EventHandler(this.nonstandardPrintToolStripMenuItem_Click);
            // 
            // exportToPdftoolStripMenuItem
            // 
            this.exportToPdftoolStripMenuItem.Image = global::magazyn.Properties.Resources.pdf;
            this.exportToPdftoolStripMenuItem.Name = "exportToPdftoolStripMenuItem";
            this.exportToPdftoolStripMenuItem.Size = new System.Drawing.Size(56, 23);
            this.exportToPdftoolStripMenuItem.Text = "PDF";
            this.exportToPdftoolStripMenuItem.Click += new System.EventHandler(this.exportToPdftoolStripMenuItem_Click);
            // 
            // mnuUndo
            // 
            this.mnuUndo.AutoToolTip = true;
            this.mnuUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuUndo.Image = ((System.Drawing.Image)(resources.GetObject("mnuUndo.Image")));
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnuUndo.Size = new System.Drawing.Size(28, 23);
            this.mnuUndo.Text = "Wstecz";
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuRedo
            // 
            this.mnuRedo.AutoToolTip = true;
            this.mnuRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mnuRedo.Image = ((System.Drawing.Image)(resources.GetObject("mnuRedo.Image")));
            this.mnuRedo.Name = "mnuRedo";
            this.mnuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.mnuRedo.Size = new System.Drawing.Size(28, 23);
            this.mnuRedo.Text = "Na przód";
            this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            // 
            // MIRALIOMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 623);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.Name = "MIRALIOMainForm";
            this.Text = "Edytor szablonów etykiet";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MIRALIOMainForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ListView listView;
        private PropertyGrid propertyGrid;
        private MenuStrip mnuMain;
        /// <summary>
        /// The canvas owns the items, settings, printing mode, history and change flag that the
        /// handlers above read and update.
        /// </summary>
        private TemplateView templateView;
        private ToolStripComboBox toolStripComboBoxPrinter;
        private ToolStripComboBox toolStripComboBoxPaper;
        private ToolStripMenuItem generujRaportToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemUklad;
        private ToolStripMenuItem nonstandardPrintToolStripMenuItem;
        private ToolStripMenuItem exportToPdftoolStripMenuItem;
        private ToolStripMenuItem mnuTemplates;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuSetAsDefault;
        private ToolStripSeparator mnuSeparator1;
        private ToolStripSeparator mnuSeparator2;
        private ToolStripMenuItem mnuExport;
        private ToolStripMenuItem mnuImport;
        private ToolStripMenuItem mnuNew;
        private ToolStripMenuItem mnuSaveAs;
        private ToolStripMenuItem mnuUndo;
        private ToolStripMenuItem mnuRedo;
    }
}
