/*
 * Runs a four-step wizard that either imports items from a spreadsheet into the item table or
 * updates purchase or sell prices of existing items matched by barcode. Step 1 picks the mode,
 * step 2 picks how existing items are matched, step 3 picks the file, and step 4 maps file columns
 * to template columns. Price modes skip step 2 in both directions. Leaving a step validates it and
 * then saves it into m_metaDane. Entering step 4 reads the file into the grid. Its row 0 holds one
 * mapping combo per file column, and data rows start at row 1. Finish runs the import, which
 * repeats the row loop once for each warehouse returned by the warehouse query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;

using magazyn.Logika.DataImport;
using magazyn.Logika.Helpers;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Synchronization;
using magazyn.Logika.Accelerators;

using magazyn.Forms.VatRates;

using magazyn.Commons.DataStructures;
using magazyn.Commons.Utils;


namespace magazyn.Forms.Articles
{
    public partial class frmImportArticlesWizard : Form
    {
        /// <summary>
        /// Column template, built when leaving step 1. Later steps and PreImport change its
        /// Wymagane flags. Required columns become the WHERE clause that finds an existing item,
        /// and non-required ones go into the UPDATE SET list.
        /// </summary>
        MetaDane m_metaDane;
        /// <summary>
        /// File format chosen in the open dialog, taken from the 1-based index of the selected
        /// filter.
        /// </summary>
        XLSImportTypes m_xlsImportType;
        /// <summary>
        /// Dedicated column chosen in step 2 when matching by column value. It becomes the only
        /// required template column.
        /// </summary>
        DedicatedColumn m_updateIdentifyColumn;
        /// <summary>
        /// Counters for the summary message. ImportDanych resets them at the start of each
        /// warehouse pass, so each summary covers one pass.
        /// </summary>
        int m_liczbaNowych;
        int m_liczbaAktualizowanych;

        /// <summary>
        /// True in sell-price mode. Together with rbUpdatePurchasePrices it selects the
        /// price-update path in validation, step skipping, templates and row handling.
        /// </summary>
        bool UpdateSellPrices { get { return rbUpdateSellPrices.Checked; } }


        public frmImportArticlesWizard()
        {
            InitializeComponent();
            T.Translate(this);
        }


        /// <summary>
        /// Hides the serial-number option when settings turn serial numbers off. Fills the
        /// match-column combo with the Towar dedicated columns of type Combo, ComboDef or String.
        /// </summary>
        private void frmImportArticlesWizard_Load(object sender, EventArgs e)
        {
            chkImportSN.Visible = Ustawienia.NumerySeryjne;
            ucWizard1.NrKroku = 1;

            foreach (DedicatedColumn col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true).Where(c => c.Type == "Combo" || c.Type == "ComboDef" || c.Type == "String"))
                cmbUpdataCompareColumn.Items.Add(new ComboItem<DedicatedColumn>(col.Name, col));

            // With no qualifying column, both the radio button and the combo are hidden, so
            // matching by column cannot be chosen.
            cmbUpdataCompareColumn.Visible = rbUpdateByColumn.Visible = cmbUpdataCompareColumn.Items.Count > 0;
            // Called directly so the combo's enabled state matches the default radio selection,
            // which is the name/code/unit match, leaving the combo disabled.
            rbUpdate_CheckedChanged(this, EventArgs.Empty);
        }


        /// <summary>
        /// The panel is saved only if it passes validation, and the wizard moves on only if saving
        /// did not throw. Any exception keeps the wizard on the current step and is shown to the
        /// user.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e)
        {
            try
            {
                if (VerifyInputData())
                {
                    SavePanelData();
                    // Price modes jump from step 1 straight to step 3, because the matching
                    // options do not apply. For example, in purchase-price mode step 1 goes to
                    // step 3.
                    if ((UpdateSellPrices || rbUpdatePurchasePrices.Checked) && ucWizard1.NrKroku == 1)
                        ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 2);
                    else
                        ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 1);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas uruchamiania kreatora: @1", ex.Message);
            }
        }


        /// <summary>
        /// Mirrors the skip done by Next. In a price mode, Back from step 3 returns to step 1, and
        /// every other step goes back one.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e)
        {
            if ((UpdateSellPrices || rbUpdatePurchasePrices.Checked) && ucWizard1.NrKroku == 3)
                ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 2);
            else
                ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
        }

        /// <summary>
        /// Validates the last panel first. SavePanelData on the column panel runs the whole import,
        /// so the form closes with OK only if that call did not throw.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
        {
            if (!VerifyInputData())
                return;

            try
            {
                SavePanelData();
                Magazyny.OdswiezDaneTowarow(this);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas modyfikowania towarów: @1", ex.Message);
            }
        }


        private void ucWizard1_ZmienionoNrKroku(object sender, EventArgs e)
        {
            // The denominator is fixed at 4 even when a price mode skips step 2.
            lblTitle1.Text = T.R("Import towarów") + @" - " + T.R("krok") + " " + ucWizard1.NrKroku.ToString() + @"/4";
            
            try
            {
                // Runs after every step change, including moves made by Back.
                LoadPanelData();
            }
            catch(Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", ex.Message);
            }
        }


        /// <summary>
        /// Cancelling the dialog keeps the previous path and format.
        /// </summary>
        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = XLSToDataTableImporter.FileExtenstionsFilter;
            od.Title = T.R("Wybierz plik");
            if (od.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = od.FileName;
                // FilterIndex is 1-based and is cast directly. The enum's values must therefore
                // follow the order of the filters in FileExtenstionsFilter.
                m_xlsImportType = (XLSImportTypes) od.FilterIndex;
            }
        }


        /// <summary>
        /// Only the column panel loads data. The file is reread and the grid rebuilt every time
        /// that panel becomes active, which resets any mapping made earlier.
        /// </summary>
        private void LoadPanelData()
        {
            if (ucWizard1.ActivePanel == pnlSelectColumns)
            {
                OdczytExcela(txtPath.Text, m_xlsImportType);
            }
        }

        /// <summary>
        /// Saves the options of whichever panel is active. On the column panel, saving means
        /// running the import.
        /// </summary>
        private void SavePanelData()
        {
            if (ucWizard1.ActivePanel == pnlImportOptions)
            {
                if (rbUpdatePurchasePrices.Checked || UpdateSellPrices)
                {
                    // Price modes use the fixed price-update template and skip all column pruning
                    // below.
                    m_metaDane = SzablonyImportu.AktualizacjaCen();
                }
                else
                {
                    m_metaDane = SzablonyImportu.Towary(chkImportSN.Checked);

                    // Columns to drop are collected first and removed after the loop, because
                    // removing from Kolumny while enumerating it would throw.
                    List<MetaDaneKolumn> removeList = new List<MetaDaneKolumn>();
                    foreach (MetaDaneKolumn h in m_metaDane.Kolumny)
                    {
                        // The serial-number column stays only when serial numbers are imported. In
                        // that case the initial-stock column is dropped, and the warehouse column
                        // stays only in the per-row warehouse mode.
                        if (!chkImportSN.Checked && h.Kolumna == "#SerialNumber")
                            removeList.Add(h);
                        if (chkImportSN.Checked && h.Kolumna == "StanPoczatkowy")
                            removeList.Add(h);
                        if (!rbSelectedWarehouses.Checked && h.Kolumna == "#Warehouse")
                            removeList.Add(h);
                        // In update-only mode new rows are never inserted, so name and unit no
                        // longer need to be mapped.
                        if (chkActualizeItemsOnly.Checked)
                        {
                            if (h.Kolumna == "Nazwa" || h.Kolumna == "IDJednostkiMiary")
                            {
                                h.Wymagane = false;
                            }
                        }
                    }
                    foreach (MetaDaneKolumn removeItem in removeList)
                        m_metaDane.Kolumny.Remove(removeItem);
                }
            }
            else if (ucWizard1.ActivePanel == pnlItemUpdateOptions)
            {
                // Every column is made optional and then only the chosen one is required. The
                // lookup query therefore matches on that column alone. First throws if the
                // template lacks the column, and the Next handler reports that exception.
                if (rbUpdateByColumn.Checked)
                {
                    m_updateIdentifyColumn = (cmbUpdataCompareColumn.SelectedItem as ComboItem<DedicatedColumn>).Value;
                    m_metaDane.Kolumny.ForEach(c => c.Wymagane = false);
                    m_metaDane.Kolumny.Where(c => c.Kolumna == m_updateIdentifyColumn.Column).First().Wymagane = true;
                }

                // In update-only mode, matching by code frees name and unit, and matching by name
                // frees barcode and unit. PreImport relaxes the same columns again later
                // regardless of update-only.
                foreach (MetaDaneKolumn h in m_metaDane.Kolumny)
                {
                    if (chkActualizeItemsOnly.Checked)
                    {
                        if(rbUpdateByCode.Checked)
                            if (h.Kolumna == "Nazwa" || h.Kolumna == "IDJednostkiMiary")
                            {
                                h.Wymagane = false;
                            }
                        if(rbUpdateByName.Checked)
                            if (h.Kolumna == "KodKreskowy" || h.Kolumna == "IDJednostkiMiary")
                            {
                                h.Wymagane = false;
                            }
                    }
                }

            }
            else if (ucWizard1.ActivePanel == pnlSelectColumns)
            {
                // Logs the start and end of the operation under the file name. The finally block
                // writes the end entry even when the import throws, and the exception still
                // reaches the Next or Finish handler.
                string filename = Path.GetFileName(txtPath.Text);
                string operation = T.R("importowania towarów");
                if (rbUpdatePurchasePrices.Checked)
                    operation = T.R("aktualizacji cen zakupu");
                else if (UpdateSellPrices)
                    operation = T.R("aktualizacji cen sprzedaży");
                
                try
                {
                    LogsDAO.Instance.AddCustomLog(Str.FormatMessage(T.R("Rozpoczęcie @1 z pliku Excel."), operation), filename);
                    ImportDanych();
                }
                finally
                {
                    LogsDAO.Instance.AddCustomLog(Str.FormatMessage(T.R("Zakończenie @1 z pliku Excel."), operation), filename);
                }
            }
        }

        /// <summary>
        /// Returns false after showing a message, so the caller neither saves nor moves on. The VAT
        /// check at the end applies whichever panel is active.
        /// </summary>
        private bool VerifyInputData()
        {
            if (ucWizard1.ActivePanel == pnlImportOptions)
            {
                if (rbUpdatePurchasePrices.Checked || UpdateSellPrices)
                {
                    // Purchase-price updates need the receipt and internal-receipt document types
                    // to have no blockade. Sell-price updates need the sale type to have no
                    // blockade.
                    if ((rbUpdatePurchasePrices.Checked &&
                         (DocumentTypeManager.Instance[RRM.Dostawa].BlockadeType != BlockadeDocumentTypes.None ||
                          DocumentTypeManager.Instance[RRM.PrzychodWewnetrzny].BlockadeType !=
                          BlockadeDocumentTypes.None)) ||
                        (UpdateSellPrices &&
                         DocumentTypeManager.Instance[RRM.Sprzedaz].BlockadeType != BlockadeDocumentTypes.None))
                    {
                        MsgBox.ShowWarning(
                            "Uwaga: istniejące ograniczenia edycji historycznych dokumentów magazynowych uniemozliwiają przeprowadzenie aktualizacji cen.");
                        return false;
                    }

                    // Answering No keeps the wizard on step 1.
                    if (MsgBox.ShowQuestion("UWAGA: ceny na dokumentach magazynowych, również tych z ubiegłych lat mogą ulec zmianie. Czy na pewno chcesz kontynuować?") ==
                        DialogResult.No)
                        return false;
                }
            }
            else if (ucWizard1.ActivePanel == pnlFileSelect)
            {
                if (string.IsNullOrEmpty(txtPath.Text))
                {
                    MsgBox.ShowWarning("Proszę wybrać plik zawierający importowane dane.");
                    return false;
                }
            }
            else if (ucWizard1.ActivePanel == pnlSelectColumns)
            {
                // Checks that the column mapping in grid row 0 is complete and has no duplicates.
                if (!SprawdzWymaganeKolumny())
                    return false;
            }
            else if (ucWizard1.ActivePanel == pnlItemUpdateOptions)
            {
                // Matching by column needs a selected combo item, because SavePanelData reads
                // SelectedItem directly.
                if (rbUpdateByColumn.Checked && cmbUpdataCompareColumn.SelectedIndex == -1)
                {
                    MsgBox.ShowWarning("Proszę wybrać kolumnę identyfikującą towar.");
                    return false;
                }
                 
            }

            //Check Vat default rates
            if (Ustawienia.UseVat && VatHelper.Instance.GetDefaultVatRateID() == -1)
            {
                // Opens the VAT rates form and still returns false, so the user must press Next or
                // Finish again once a default rate exists.
                MsgBox.ShowWarning("Brak ustawionej domyślnej stawki VAT. Przed importowaniem towarów, proszę ustawić domyślną stawkę VAT.");
                var frmRates = new frmVatRates();
                frmRates.ShowDialog(this);
                return false;
            }


            return true;
        }

        //Szablon do wczytania xls, wyswietlenie jak wyglada..
        private void OdczytExcela(string fileName, XLSImportTypes type)
        {
            try
            {
                var xlsImporter = new XLSToDataTableImporter(fileName, type);
                DataTable dt = xlsImporter.DoImport();
                // A null table leaves the grid as it was.
                if (dt == null)
                    return;

                WczytajDoGrid(dt);
                // The designer's AllCells mode sizes the columns once while filling. Switching to
                // None then stops further automatic resizing.
                grdItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd podczas odczytu danych: @1", ex.Message);
            }
        }


        /// <summary>
        /// Builds the grid from scratch. It creates one column per table column, then row 0 with
        /// one combo per column listing every template column, then one row per data row.
        /// </summary>
        private void WczytajDoGrid(DataTable dane)
        {
            grdItems.EditMode = DataGridViewEditMode.EditOnEnter;
            grdItems.Columns.Clear();
            grdItems.Rows.Clear();

            foreach (DataColumn col in dane.Columns)
            {
                grdItems.Columns.Add(col.ColumnName, T.R(col.ColumnName));
                // Adding stops once the grid holds more than 200 columns, after one warning. File
                // columns beyond that point get no grid column.
                if (grdItems.Columns.Count > 200)
                {
                    MsgBox.ShowWarning("Uwaga: przekroczono maksymalną liczbę kolumn: 200. Pozostałe kolumny zostaną pominięte.");
                    break;
                }
            }

            DataGridViewRow cbRow = new DataGridViewRow();

            // Graphics are used only to measure template names, so each dropdown is widened to fit
            // the longest name.
            using (Graphics g = this.CreateGraphics())
            {
                foreach (DataGridViewColumn col in grdItems.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                    cb.ValueMember = "Value";
                    cb.DisplayMember = "Text";
                    cb.MaxDropDownItems = 20;
                    int maxWidth = 0;

                    // Index 0 stays selected when no template column matches the file column's
                    // name. When several match, the last match wins.
                    int toSelect = 0;
                    foreach (MetaDaneKolumn k in m_metaDane.Kolumny)
                    {
                        int index = cb.Items.Add(k);
                        // For example, a file column named like a template column preselects that
                        // template column in its combo.
                        if (k.Compare(col.Name)) toSelect = index;
                        float width = g.MeasureString(k.Nazwa, this.Font).Width;
                        if (width > maxWidth) maxWidth = (int)Math.Ceiling(width);
                    }
                        
                    cb.Value = cb.Items[toSelect];
                    if (cb.DropDownWidth < maxWidth) cb.DropDownWidth = maxWidth;

                    cbRow.Cells.Add(cb);
                }
            }

            // The mapping row must be row 0. Both the column check and the import read mappings
            // from grdItems[i, 0].
            grdItems.Rows.Add(cbRow);
            cbRow.Selected = true;

            // Data rows follow at index 1 onward, in file order.
            foreach (DataRow row in dane.Rows)
                grdItems.Rows.Add(row.ItemArray);
        }


        /// <summary>
        /// Needs at least one data row besides the mapping row. For each template column it counts
        /// the grid columns mapped to it, ignoring entries with an empty Kolumna. A required column
        /// with zero mappings fails, and any column mapped twice fails. For example, Nazwa chosen
        /// for columns 2 and 5 gives found = 2 and a warning.
        /// </summary>
        private bool SprawdzWymaganeKolumny()
        {
            if (grdItems.ColumnCount == 0 || grdItems.RowCount < 2)
            {
                MsgBox.ShowWarning("Brak danych do importu.");
                return false;
            }

            foreach (MetaDaneKolumn k in m_metaDane.Kolumny)
            {
                int found = 0;
                for (int i = 0; i < grdItems.Columns.Count; i++)
                {
                    MetaDaneKolumn col = grdItems[i, 0].Value as MetaDaneKolumn;
                    if (col.Kolumna == k.Kolumna && col.Kolumna != "")
                        found++;
                }

                if (found == 0 && k.Wymagane)
                {
                    MsgBox.ShowWarning("Aby zaimportować dane wymagana jest @1. Wybierz kolumnę która zawiera dane dla @2", k.ToString(), k.ToString());
                    return false;
                }

                if (found > 1)
                {
                    MsgBox.ShowWarning("Pole '@1' zostało wybrane @2 razy.\r\n Każda kolumna może być przypisana tylko do 1 pola.", k.ToString(), found.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Continue moves to the next row. Break ends the current warehouse pass but still shows
        /// its summary. Return leaves ImportDanych at once, skipping the summary, the remaining
        /// warehouses and the grid clearing.
        /// </summary>
        private enum ImportDataRowReturnValues
        {
            Break = 0, Continue, Return
        }

        /// <summary>
        /// PreImport first relaxes required flags for the chosen match mode. The warehouse query
        /// returns only the current warehouse, or every warehouse in all-warehouses mode. The full
        /// row loop runs once per warehouse row, so in all-warehouses mode each file row is
        /// imported into each warehouse.
        /// </summary>
        private void ImportDanych()
        {
            PreImport();

            progressImportu.Visible = true;
            string query = db.R("Magazyn.Select1.sql").Replace("@IDMagazynu", Magazyny.AktualnyMagazyn.Id.ToString());
            if (rbAllWarehouses.Checked)
                query = db.R("Magazyn.Select.sql");

            // Mapping positions are found once. They stay -1 when the column is unmapped or its
            // option is off.
            int warehouseColumnIndex = -1, snColumnIndex = -1;
            for (int i = 0; i < grdItems.Columns.Count; ++i)
            {
                MetaDaneKolumn col = grdItems[i, 0].Value as MetaDaneKolumn;
                if (col.Kolumna == "#Warehouse" && rbSelectedWarehouses.Checked)
                    warehouseColumnIndex = i;
                if (col.Kolumna == "#SerialNumber" && chkImportSN.Checked)
                    snColumnIndex = i;
            }


            using (dbReader reader = new dbReader(query))
            while (reader.Read())
            {
                m_liczbaNowych = 0;
                m_liczbaAktualizowanych = 0;
                try
                {
                    //zaczynam od 1, aby pominąć wiersz nagłówkowy
                    progressImportu.Maximum = grdItems.RowCount;
                    progressImportu.Value = progressImportu.Minimum;
                    for (Int32 row = 1; row < grdItems.RowCount; row++)
                    {
                        // Starts from the warehouse of the current pass. A non-empty warehouse
                        // name in the row overrides it.
                        int warehouseID = reader.ColumnInt("IDMagazynu");
                        if (warehouseColumnIndex != -1)
                        {
                            string warehouseName = grdItems[warehouseColumnIndex, row].Value.ToString();
                            if (!string.IsNullOrEmpty(warehouseName))
                            {
                                warehouseID = SelvaRioDAO.Instance.FindWarehouseByName(warehouseName);
                                // -1 means no warehouse has that name. Declining to create one, or
                                // failing to create it, ends the whole import.
                                if (warehouseID == -1)
                                {
                                    if (MsgBox.ShowQuestion("Brak magazynu o nazwie '@1'. Czy utworzyć magazyn o takiej nazwie?", warehouseName) == DialogResult.Yes)
                                    {
                                        warehouseID = SelvaRioDAO.Instance.CreateWarehouse(warehouseName);
                                        if (warehouseID == -1)
                                        {
                                            MsgBox.ShowWarning("Nie udało się utowrzyć magazynu: @1", db.LastError);
                                            return;
                                        }
                                    }
                                    else
                                        return;
                                }
                            }
                        }

                        // Each row's outcome decides whether to go on, end this warehouse pass, or
                        // abort the import.
                        ImportDataRowReturnValues result = ImportDataRow(row, reader, warehouseID, snColumnIndex != -1);
                        if (result == ImportDataRowReturnValues.Return)
                            return;
                        if (result == ImportDataRowReturnValues.Break)
                            break;


                        progressImportu.Value = row + 1;
                        // Every 100th row (100, 200, …) pumps window messages so the progress bar
                        // repaints during long imports.
                        if (row % 100 == 0) Application.DoEvents();
                    }

                    MsgBox.ShowInfo(
                        "Import został pomyślnie zakończony \r\n" +
                        " Liczba nowych @1 dodanych do bazy: @2 \r\n" +
                        " Liczba zaktualizowanych @3: @4",
                        T.R(m_metaDane.Dopelniacz), m_liczbaNowych.ToString(),
                        T.R(m_metaDane.Dopelniacz), m_liczbaAktualizowanych.ToString()
                    );

                    progressImportu.Value = progressImportu.Minimum;
                }
                catch (Exception ex)
                {
                    // An exception ends only the current warehouse pass. The outer loop then moves
                    // on to the next warehouse row.
                    MsgBox.ShowError(ex, "Wystąpił błąd podczas importu. Szczegóły błędu: @1", ex.Message);
                }
            }

            // The grid is emptied after all passes, so going back to the column step reloads the
            // file through LoadPanelData.
            grdItems.Rows.Clear();
            grdItems.Columns.Clear();
        }

        /// <summary>
        /// Chooses the row handler from the step-1 mode.
        /// </summary>
        private ImportDataRowReturnValues ImportDataRow(int row, dbReader r, int warehouseID, bool snImport)
        {
            if (rbUpdatePurchasePrices.Checked)
                return UpdatePriceDataRow(row, r, true);
            else if (UpdateSellPrices)
                return UpdatePriceDataRow(row, r, false);
            else
                return ImportItemDataRow(row, r, warehouseID, snImport);
        }

        /// <summary>
        /// Reads the barcode and Cena columns by their mapping in row 0. The row is skipped when
        /// the barcode is empty or the price is -1, which happens when Cena is unmapped or fails to
        /// parse. An empty price cell gives 0, not -1, and is applied as a price. A barcode with no
        /// item is skipped silently.
        /// </summary>
        private ImportDataRowReturnValues UpdatePriceDataRow(int row, dbReader reader, bool updatePurchasePrice)
        {
            string barcode = "";
            decimal price = -1.0M;
            for (int i = 0; i < grdItems.Columns.Count; ++i)
            {
                string column = (grdItems[i, 0].Value as MetaDaneKolumn).Kolumna;
                if (column == "KodKreskowy")
                    barcode = GridItemToString(i, row);
                else if (column == "Cena")
                    price = GridItemToDec(i, row);
            }

            if (price == -1.0M || Str.IsEmpty(barcode))
                return ImportDataRowReturnValues.Continue;

            int itemID = ArticlesDAO.Instance.FindByBarcode(barcode);
            if (itemID == -1)
                return ImportDataRowReturnValues.Continue;

            if (updatePurchasePrice)
                return UpdatePurchasePriceInternal(itemID, price, barcode);
            else
                return UpdateSellPriceInternal(itemID, price, barcode);
        }

        /// <summary>
        /// Updates with one statement per item. A failure is reported and the import carries on
        /// with the next row. The counter counts items.
        /// </summary>
        private ImportDataRowReturnValues UpdateSellPriceInternal(int itemID, decimal price, string barcode)
        {
            if (!db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateSellPrices.sql", db.Pars("@ItemID", itemID, "@Price", price)))
            {
                MsgBox.ShowError("Nie udało się zaktualizować cen sprzedaży dla towaru @1: @2", barcode, db.LastError);
                return ImportDataRowReturnValues.Continue;
            }

            ++m_liczbaAktualizowanych;
            return ImportDataRowReturnValues.Continue;
        }

        /// <summary>
        /// Runs the stored procedure once for each receipt element that the stock-detail function
        /// returns for this item as of today. The counter rises per element, so an item with 3
        /// elements adds 3. The first failure skips that item's remaining elements.
        /// </summary>
        private ImportDataRowReturnValues UpdatePurchasePriceInternal(int itemID, decimal price, string barcode)
        {
            using (dbReader reader = new dbReader(dbReaderTypes.Query, "select * from stanyszczegolowo(getdate()) where IDTowaru = @ID", db.Par("@ID", itemID)))
                while (reader.Read())
                {
                    if (!db.SqlNonQueryQ("EXEC [dbo].[UpdatePurchasePrice] @PZElementID, @Price", db.Par("@PZElementID", reader.ColumnInt("IDElementuPZ")), db.Par("@Price", price)))
                    {
                        MsgBox.ShowError("Nie udało się zaktualizować cen zakupu dla towaru @1: @2", barcode, db.LastError);
                        return ImportDataRowReturnValues.Continue;
                    }
                    ++m_liczbaAktualizowanych;
                }

            return ImportDataRowReturnValues.Continue;
        }


        /// <summary>
        /// Builds three SQL texts from the mapped columns. Every mapped column goes into the
        /// INSERT, required ones into the lookup WHERE, and optional ones into the UPDATE SET. The
        /// lookup result decides between update and insert. Checks can skip or abort the row before
        /// anything is written, and follow-up work runs after the write.
        /// </summary>
        private ImportDataRowReturnValues ImportItemDataRow(int row, dbReader r, int warehouseID, bool snImport)
        {
            bool initialAmmountImported = false;

            string insert = "INSERT INTO [" + m_metaDane.NazwaTabeli + "] (";
            string values = "VALUES (";
            string update = "UPDATE " + m_metaDane.NazwaTabeli + " SET ";
            // The lookup starts with a condition that is always true, or with the warehouse
            // filter, so each required column can be appended as "AND ...".
            string sqlQuery = "SELECT " + m_metaDane.IDTabeli + " FROM " + m_metaDane.NazwaTabeli;
            if (m_metaDane.CzyWstawicIDMagazynu)
                sqlQuery += " WHERE IDmagazynu = " + warehouseID.ToString();
            else
                sqlQuery += " WHERE 1=1";

            decimal initialAmmount = 0;
            string serialNumber = "";
            string serialNumberProductionNumber = null;
            // This sentinel date stands for "no expiry date" when that column is unmapped.
            DateTime serialNumberExpirationDate = db.ERROR_DATE;
            string barcode = null;

            // Raw cell values of serial-number dedicated columns. They are saved only after the
            // serial number itself has been written.
            Dictionary<DedicatedColumn, object> serialNumbersMetadata = new Dictionary<DedicatedColumn, object>();

            // Keyed by price-list id. A holds the purchase price and B the sell price, and -1
            // marks a part the file did not supply.
            Dictionary<int, Pair<decimal, decimal>> itemPrices = new Dictionary<int, Pair<decimal, decimal>>();

            // 0 means go on, 1 skips the row and 2 ends the pass. The status is set inside the
            // column loop, which it must break out of first.
            int status = 0;
            for (int col = 0; col < grdItems.Columns.Count; col++)
            {
                //mapowanie kolumny excela na wybrana kolumne..
                MetaDaneKolumn k = grdItems[col, 0].Value as MetaDaneKolumn;
                string kol = k.Kolumna;
                // Unmapped columns add nothing to any query.
                if (Str.IsEmpty(kol)) continue;

                Type t = k.Typ;
                string subQuery = k.SubQuery;

                string value = GridItemToString(col, row);
                // Text longer than the item table's column is shortened before it enters the SQL
                // text.
                value = TrimLength(value, kol);

                if (kol == "KodKreskowy")
                    barcode = value;

                // When barcodes are enforced, an empty barcode asks the user. Yes skips only this
                // row, and No ends this warehouse pass.
                if (Ustawienia.EnforceBarcodes && kol == "KodKreskowy" && string.IsNullOrEmpty(value))
                {
                    if (MsgBox.ShowQuestion("Brak kodu kreskowego w wierszu @1. Czy chcesz kontynuować import pozostałych towarów?", row) == DialogResult.Yes)
                    {
                        status = 1;
                        break;
                    }
                    else
                    {
                        status = 2;
                        break;
                    }
                }

                if (kol.StartsWith("_SerialNumbersDCTemp"))
                    serialNumbersMetadata[DedicatedColumnsDAO.Instance.GetDedicatedColumn("SerialNumbersDC", kol)] = grdItems[col, row].Value;
                else if (kol.StartsWith("ItemPrices."))
                {
                    // A name like ItemPrices.5.CenaZakupu splits into three parts and sets A for
                    // price list 5. Any other shape, or a non-numeric id, throws, and the catch in
                    // ImportDanych ends the pass.
                    string[] split = kol.Split('.');
                    if (split.Length != 3)
                        throw new Exception("Wrong ItemPrices column struct");
                    int priceListID = int.Parse(split[1]);
                    if (!itemPrices.ContainsKey(priceListID))
                        itemPrices[priceListID] = new Pair<decimal, decimal>(-1, -1);
                    if (split[2] == "CenaZakupu")
                        itemPrices[priceListID].A = GridItemToDec(col, row);
                    else if (split[2] == "CenaSprzedazy")
                        itemPrices[priceListID].B = GridItemToDec(col, row);
                    else
                        throw new Exception("Wrong ItemPrices column struct");
                }
                else if (kol != "" && !kol.StartsWith("#")) //jeżeli danej kolumnie jest przypisane jakies pole to importujemy z niej dane..
                {
                    insert = insert + "[" + kol + "],";

                    //budowanie wyrazenia..
                    string val = "";
                    // Without a subquery, the cell text becomes a SQL literal according to the
                    // column's Typ.
                    if (subQuery == "")
                    {
                        //wartość tekstowa musi być umieszczona w pojedynczych apostrofach
                        if (t == typeof (String))
                            val = "N'" + SqlUtils.SecureString(value) + "'";
                        
                        //sprawdzenie typu wartości..
                        if (t == typeof(DateTime))
                        {
                            DateTime d;
                            // A date that does not parse becomes an empty string literal.
                            val = DateTime.TryParse(value, out d) ? SqlUtils.ToSQLString(d) : "''";
                        }
                        // "nie", "fałsz", "false", "no" (any letter case), "0" and empty become 0,
                        // and anything else becomes 1. For example, "Tak" gives 1 and "FALSE"
                        // gives 0.
                        if (t == typeof(Boolean))
                            val = value.ToLower() == "nie" || value.ToLower() == "fałsz" || value.ToLower() == "false" || value.ToLower() == "no" || value == "0" || string.IsNullOrEmpty(value) ? "0" : "1";
                        if (t == typeof(decimal))
                        {
                            decimal v = new decimal();
                            // An empty cell counts as 0. Unparsable text asks whether to use 0,
                            // and No aborts the whole import.
                            if (value == "") 
                                value = "0";
                            if (decimal.TryParse(value, out v))
                                val = Fmt.ToSQLString(v);
                            else if (MsgBox.ShowQuestion("Niepoprawna wartość '@1' w kolumnie '@2'\r\n Czy kontynuować i wstawic wartosc 0?", value, kol) == DialogResult.Yes) 
                                val = "0";
                            else return ImportDataRowReturnValues.Return;
                        }
                        if (t == typeof(Image))
                        {
                            // An empty cell stores NULL. Otherwise the image is loaded and written
                            // as a hex literal: bytes 0A 1B become "0A-1B", then "0x0A1B".
                            if (string.IsNullOrEmpty(value))
                                val = "NULL";
                            else
                            {
                                value = FileUtils.OmitUriPrefix(value);
                                byte[] image = LoadImage(value);
                                if (image == null)
                                {
                                    if (MsgBox.ShowQuestion("Nie można załadować pliku graficznego '@1'.\r\nCzy kontynuować mimo to?", value) == DialogResult.Yes)
                                        val = "NULL";
                                    else
                                        return ImportDataRowReturnValues.Return;
                                }
                                else
                                    val = "0x" + BitConverter.ToString(image).Replace("-", "");
                            }
                        }
                    }
                    else
                        val = SqlUtils.ToSQLStringObj(db.SqlObject(subQuery, db.Par("@Value", value), db.Par("@IDMagazynu", warehouseID)));

                    values = values + val + ",";

                    // Only optional columns are overwritten on update. Required ones form the
                    // match, for example WHERE 1=1 AND [Nazwa] = N'Śruba' AND [KodKreskowy] =
                    // N'123'.
                    if (!k.Wymagane)
                        update = update + "[" + kol + "] = " + val + ",";

                    if (k.Wymagane)
                        sqlQuery = sqlQuery + " AND [" + kol + "] = " + val;

                    // The initial amount is kept for the emission check and the after-query below.
                    // A value that does not parse leaves it 0.
                    if (kol == "StanPoczatkowy")
                    {
                        initialAmmountImported = true;
                        decimal.TryParse(value, out initialAmmount);
                    }
                }
                else if (kol.StartsWith("#"))
                {
                    // Columns starting with # never enter the SQL text. They feed serial-number
                    // handling here, and #Warehouse is read in ImportDanych.
                    if (kol == "#SerialNumber")
                        serialNumber = GridItemToString(col, row);
                    if (kol == "#NumerSerii")
                        serialNumberProductionNumber = GridItemToString(col, row);
                    if (kol == "#DataWażności")
                        serialNumberExpirationDate = GridItemToDate(col, row);
                }
            }

            if (status == 1)
                return ImportDataRowReturnValues.Continue;
            if (status == 2)
                return ImportDataRowReturnValues.Break;

            // -1 means no existing row matched, so the row will be inserted, unless update-only
            // mode skips it.
            int itemID = db.SqlIntQ(sqlQuery);
            if (itemID == -1 && chkActualizeItemsOnly.Checked)
                return ImportDataRowReturnValues.Continue;

            // An existing item's initial amount cannot drop below what has already been issued
            // from its opening-balance element. For example, 8 issued and a new amount of 5 stops
            // this row.
            if (m_metaDane.NazwaTabeli == "Towar" && itemID != -1 && initialAmmountImported)
            {
                Article article = ArticlesDAO.Instance.GetArticle(itemID);
                if (article != null && article.InitialAmount > 0)
                {
                    int initialAmountElementID = db.SqlInt("ElementuRuchuMagazynowego.ElementBO.sql", new SqlParameter("@IDMagazynu", article.WarehouseID), new SqlParameter("@ItemID", article.ID));
                    if (initialAmountElementID != -1)
                    {
                        string emissionDocs;
                        if (new EmissionDAO().SumOfEmissionsForElement(initialAmountElementID, new DateTime(1900, 1, 1), out emissionDocs) > initialAmmount)
                        {
                            if (MsgBox.ShowQuestion("Nie można zmniejszyć początkowej ilości dla towaru @1 ze względu na wydania na dokumentach: @2.\n\nCzy kontynuować importowanie pozostałych towarów?", article.Name, emissionDocs) == DialogResult.Yes)
                                return ImportDataRowReturnValues.Continue;
                            else
                                return ImportDataRowReturnValues.Return;
                        }
                    }
                }
            }



            // With serial numbers on, the row is refused for an empty serial number, for an
            // existing item that does not allow serials, or for a serial number that is not
            // unique.
            if (snImport)
            {
                if (string.IsNullOrEmpty(serialNumber))
                {
                    if (MsgBox.ShowQuestion("W wierszu @1 wykryto próbę importu pustego numeru seryjnego. Czy kontynuować import pozostałych towarów?", row) == DialogResult.Yes)
                        return ImportDataRowReturnValues.Continue;
                    else
                        return ImportDataRowReturnValues.Return;
                }

                if (itemID != -1 && !SerialNumbersDAO.Instance.AllowSerials(itemID))
                {
                    if (MsgBox.ShowQuestion("Towar @1 nie obsługuje numerów seryjnych. Czy kontynuować importowanie pozostałych towarów?", ArticlesDAO.Instance.GetArticleName(itemID)) == DialogResult.Yes)
                        return ImportDataRowReturnValues.Continue;
                    else
                        return ImportDataRowReturnValues.Return;
                }

                if (!SerialNumbersDAO.Instance.IsUnique(serialNumber, itemID))
                {
                    if (MsgBox.ShowQuestion("Numer seryjny @1 już istnieje. Czy kontynuować importowanie pozostałych towarów?", serialNumber) == DialogResult.Yes)
                        return ImportDataRowReturnValues.Continue;
                    else
                        return ImportDataRowReturnValues.Return;
                }
            }

            // When barcode uniqueness is on, a barcode used by another item in this warehouse
            // stops this row.
            if (Ustawienia.ItemBarcodeUniqueness && !Str.IsEmpty(barcode) && !ArticlesDAO.Instance.VerifyBarcodeUniqueness(barcode, warehouseID, itemID))
            {
                if (MsgBox.ShowQuestion("Towar o kodzie @1 już istnieje. Czy kontynuować importowanie pozostałych towarów?", barcode) == DialogResult.Yes)
                    return ImportDataRowReturnValues.Continue;
                else
                    return ImportDataRowReturnValues.Return;
            }


            if (itemID != -1)
            {
                // Each SET entry ends with a comma, so the last one is trimmed before the WHERE is
                // appended.
                update = update.TrimEnd(',');
                update = update + " WHERE " + m_metaDane.IDTabeli + " = " + itemID.ToString();
                db.SqlObjectQ(update);
                ++m_liczbaAktualizowanych;
            }
            else
            {
                // IDMagazynu goes last, which closes the lists each column already left open with
                // a comma. Without it the trailing commas are trimmed.
                if (m_metaDane.CzyWstawicIDMagazynu)
                {
                    insert = insert + "[IDMagazynu])";
                    values = values + warehouseID.ToString() + ")";
                }
                else
                {
                    insert = insert.TrimEnd(',') + ")";
                    values = values.TrimEnd(',') + ")";
                }

                // SCOPE_IDENTITY in the same batch returns the id of the new row. Only a positive
                // id counts as new, and serial numbers are switched on for it when imported.
                itemID = db.SqlIntQ(insert + values + " SELECT CAST(SCOPE_IDENTITY() as int)");
                if (itemID > 0)
                {
                    ++m_liczbaNowych;
                    if (snImport)
                        ArticlesDAO.Instance.UpdateUseSerialNumbers(itemID, true);
                }
            }

            // Synchronization runs after both inserts and updates.
            if (itemID > 0)
                new LMSynchronizedItem().Synchronize(itemID);

            string afterquery = m_metaDane.AfterQuery;
            bool isService = false;
            if (itemID > 0)
                isService = ArticlesDAO.Instance.IsService(itemID);
            // An item linked to a material library entry is marked as a product.
            if (itemID > 0 && !ArticlesDAO.Instance.IsProduct(itemID) 
                && ArticlesDAO.Instance.GetMaterialLibID(itemID) != -1)
                ArticlesDAO.Instance.SetProduct(itemID, true);

            // The template's after-query runs only when an initial amount was mapped and the item
            // is not a service. It receives the item id and the current user id.
            if (afterquery != "" && itemID > 0 && initialAmmountImported && !isService)
                db.SqlNonQuery(afterquery, new SqlParameter("@ID", itemID), new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));

            // Items left without a VAT rate get the default rate, if one is set.
            if (Ustawienia.UseVat && ArticlesDAO.Instance.GetVateRateID(itemID) == -1)
            {
                int vatRateID = VatHelper.Instance.GetDefaultVatRateID();
                if (vatRateID != -1)
                    ArticlesDAO.Instance.SetVateRateID(itemID, vatRateID);
            }

            if (snImport && !string.IsNullOrEmpty(serialNumber) && itemID != -1 && !isService)
            {
                // Finds the initial-stock element for this expiry date and series number. The new
                // serial number is appended to that element's list, and the list is rewritten by
                // deleting and then saving it all.
                int eleID = ArticlesDAO.Instance.IterateInitialStock(itemID, serialNumberExpirationDate, serialNumberProductionNumber);
                List<string> olds = SerialNumbersDAO.Instance.GetSerialNumbers(eleID);
                olds.Add(serialNumber);
                SerialNumbersDAO.Instance.DeleteSerialNumbers(eleID);
                SerialNumbersDAO.Instance.SaveSerialNumbers(eleID, olds);
                if (serialNumbersMetadata.Count > 0)
                    SerialNumbersDAO.Instance.SaveSerialNumbersDedicatedColumns(serialNumber, serialNumbersMetadata, itemID);
            }

            if (itemPrices.Count > 0)
            {
                // The -1 markers are passed through for any part the file did not supply.
                foreach (int priceList in itemPrices.Keys)
                    ArticlesDAO.Instance.SaveItemPrices(itemID, priceList, itemPrices[priceList].A, itemPrices[priceList].B);
            }

            return ImportDataRowReturnValues.Continue;
        }

        /// <summary>
        /// Only text columns of the item table with a positive maximum length are shortened. Other
        /// columns, and lengths of 0 or less, return the value unchanged.
        /// </summary>
        private string TrimLength(string wartosc, string kolumna)
        {
            if (!SqlUtils.IsTextColumn("[dbo].[Towar]", kolumna))
                return wartosc;

            int maxLength = SqlUtils.GetColumnMaxLength("[dbo].[Towar]", kolumna);
            if (maxLength <= 0)
                return wartosc;
            return Str.TrimLength(wartosc, maxLength);
        }

        /// <summary>
        /// A web link is first downloaded to a temp file, which is registered for later cleanup,
        /// and then loaded as a local path. A local file is re-encoded as JPEG bytes. Any failure
        /// is traced and returns null, which the caller turns into a question.
        /// </summary>
        private byte[] LoadImage(string path)
        {
            try
            {
                if (UrlUtils.IsWebLink(path))
                {
                    string tempPath = FileUtils.GetTempFileName();
                    Program.TemporaryFiles.Add(tempPath);
                    using (WebClient client = new WebClient())
                        client.DownloadFile(path, tempPath);

                    return LoadImage(tempPath);
                }
                else
                {
                    using (var img = Image.FromFile(path))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        img.Save(ms, ImageFormat.Jpeg);
                        return ms.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się załadować pliku " + path + " : " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Does nothing in price modes. Matching by name frees barcode and unit, and matching by
        /// code frees name and unit, so only the remaining required columns form the lookup WHERE.
        /// This runs after the mapping check, so those columns were still required while mapping,
        /// unless step 2 had already freed them.
        /// </summary>
        private void PreImport()
        {
            if (rbUpdatePurchasePrices.Checked || UpdateSellPrices)
                return;
            if (rbUpdateByName.Checked)
            {
                foreach (MetaDaneKolumn mdk in m_metaDane.Kolumny)
                {
                    if (mdk.Kolumna == "KodKreskowy")
                        mdk.Wymagane = false;
                    if (mdk.Kolumna == "IDJednostkiMiary")
                        mdk.Wymagane = false;
                }
            }
            else if (rbUpdateByCode.Checked)
            {
                foreach (MetaDaneKolumn mdk in m_metaDane.Kolumny)
                {
                    if (mdk.Kolumna == "Nazwa")
                        mdk.Wymagane = false;
                    if (mdk.Kolumna == "IDJednostkiMiary")
                        mdk.Wymagane = false;
                }
            }
        }

        private string GridItemToString(int col, int row)
        {
            // A null cell becomes an empty string.
            object ret = grdItems[col, row].Value;
            if (ret == null)
                ret = "";
            return ret.ToString();
        }

        private DateTime GridItemToDate(int col, int row)
        {
            object ret = grdItems[col, row].Value;
            // Empty cells give the sentinel date, and cells already holding a DateTime are
            // returned as they are.
            if (ret == null || ret is DBNull)
                return db.ERROR_DATE;
            if (ret is DateTime)
                return (DateTime) ret;
            return DateUtils.FromString(ret.ToString());
        }

        private decimal GridItemToDec(int col, int row)
        {
            object ret = grdItems[col, row].Value;

            // An empty cell gives 0. Text is parsed with the current culture, and other values go
            // through the converter.
            if (ret == null || ret == DBNull.Value)
                return 0;
            try
            {
                if (ret is string)
                    return decimal.Parse(ret as string);
                else
                    return Converter.AnyNumberTo<decimal>(ret);
            }
            catch
            {
                // The -1 returned here is the marker UpdatePriceDataRow treats as "no price", so
                // the row is skipped.
                MsgBox.ShowWarning("Błędna wartość ceny w wierszu @1: @2", row, ret);
                return -1M;
            }
        }

        private void rbUpdate_CheckedChanged(object sender, EventArgs e)
        {
            cmbUpdataCompareColumn.Enabled = rbUpdateByColumn.Checked;
        }

        private void frmImportArticlesWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs only when no earlier handler cancelled the close.
            if (!e.Cancel)
            {
                FormUtils.FixCannotAccessDisposedObjectDotNetError(this);
            }
        }

        private void rbImportType_CheckedChanged(object sender, EventArgs e)
        {
            // Serial numbers apply only to item import. The sell-price radio has no handler of its
            // own, but checking it unchecks another radio in the same panel, and that radio's
            // CheckedChanged runs this method.
            chkImportSN.Enabled = !rbUpdatePurchasePrices.Checked && !UpdateSellPrices;
        }
    }
}
