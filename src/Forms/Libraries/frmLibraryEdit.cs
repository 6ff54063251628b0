/*
 * Form for creating or editing a library record: its name and code, an optional linked product, an
 * optional warehouse location, and a grid of its elements. A new library gets a database ID the
 * first time it is saved, which happens when the user presses Save, adds an element, or starts an
 * import. If the form then closes any way other than Save, the library is deleted again.
 * ZapiszDane is the single save path; it validates, writes the library and its bound fields, and
 * updates the product link. OdswiezDane binds the grid on its first call and only reloads it after
 * that. The calculation printouts turn the header fields into a one-row SELECT and pass it, with
 * the grid's own SQL, to the template designer, printer or PDF export.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.Accelerators;
using magazyn.Logika.Model.Libraries;
using magazyn.Commons.Events;
using magazyn.Logika.Binding;
using magazyn.Commons.Utils;
using magazyn.Logika.Binding.Exceptions;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.MIRALIO.UI.Forms;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.DAO;
using magazyn.Logika.Helpers;
using magazyn.Forms.Articles;
using magazyn.Locations;
using magazyn.Forms.Utils;
using magazyn.GridToolbar.UI;
using magazyn.Forms.Base;
using magazyn.Forms.Import;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.Libraries {
    /// <summary>
    /// The constructor used decides the mode: the parameterless one sets m_isNew and starts from an
    /// empty Library, and the int one loads an existing library and leaves m_isNew false.
    /// </summary>
    public class frmLibraryEdit : SelvaRioForm {
        /// <summary>
        /// When true, ZapiszDane runs the duplicate name and code checks for an existing library
        /// too; new libraries are always checked.
        /// </summary>
        public bool CheckDuplicates {
            get { return m_checkDuplicates; }
            set { m_checkDuplicates = value; }
        }

        /// <summary>
        /// Switches only the element toolbar's add, delete and edit buttons, the import button and
        /// the name and code boxes; Save and the other toolbar actions stay available.
        /// </summary>
        public bool EnableEdit {
            get { return m_enableEdit; }
            set {
                m_enableEdit = value;
                mnuElements.ShowBtnAddRow    = value;
                mnuElements.ShowBtnDeleteRow = value;
                mnuElements.ShowBtnEditRow   = value;
                btnImport.Visible            = value;
                txtName.Enabled              = value;
                txtCode.Enabled              = value;
            }
        }


        /// <summary>
        /// Stays false when the form is built from a library ID, because only the parameterless
        /// constructor sets it.
        /// </summary>
        bool m_isNew;
        /// <summary>
        /// Cleared by Save and Cancel so that FormClosed does not delete the library; any other
        /// close leaves it true.
        /// </summary>
        private bool m_discardChanges = true;

        LibraryDAO m_dao = LibraryDAO.Instance;

        /// <summary>
        /// The code treats an ID of -1 as a library that has not been written yet.
        /// </summary>
        private Library m_library;
        private bool m_checkDuplicates;
        private bool m_enableEdit = true;

        /// <summary>
        /// Size persistence is switched on only when dedicated columns exist for the Biblioteka
        /// table; otherwise the base form's default applies.
        /// </summary>
        public frmLibraryEdit() {
            if (DedicatedColumnsDAO.Instance.ExistForTable("Biblioteka")) {
                SizePersistenceFlags = SizePersistencyFlags.Persist_Size;
            }
            // m_library is set before InitializeComponent, so it is never null in this mode and
            // the null check in Load cannot fire for a new library.
            m_isNew = true;
            m_library = new Library();
            InitializeComponent();
            T.Translate(this);
        }

        public frmLibraryEdit(int IDBiblioteki) {
            if (DedicatedColumnsDAO.Instance.ExistForTable("Biblioteka")) {
                SizePersistenceFlags = SizePersistencyFlags.Persist_Size;
            }
            // This may give null; the Load handler checks for that and closes the form.
            m_library = m_dao.GetLibrary(IDBiblioteki);
            InitializeComponent();
            T.Translate(this);
            // Assigned last, so it replaces the title set in the designer.
            this.Text = T.R("Edycja danych");
        }

        private void frmEdycjaBiblioteki_Load(object sender, EventArgs e) {
            // BeginInvoke delays Close until Load has returned, because closing directly inside
            // Load is not possible. Since m_isNew is false here, FormClosed deletes nothing.
            if (m_library == null) {
                MsgBox.ShowError("Nie udało się wczytać danych biblioteki: @1", db.LastError);
                DialogResult = DialogResult.Cancel;
                BeginInvoke(new MethodInvoker(Close));
                return;
            }

            btnChangePrice.Visible = Ustawienia.UsePricesOnLibraries;

            pnlLocation.Visible = Ustawienia.WarehouseLocations;
            // The location picker is bound only when warehouse locations are on; otherwise its
            // panel stays hidden and unbound.
            if(Ustawienia.WarehouseLocations) {
                lormenexLocation.BindFromFile("WarehouseLocations.Select.sql", "IDWarehouseLocation", "Kod lokalizacji",
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@IsArchive", false));
            }
            // The product picker lists products of the current warehouse, and the @IncludeLibs
            // parameter is passed as false.
            lormenexProduct.BindFromFile("Towar.Products.sql", "IDTowaru", "Nazwa",
                db.Par("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                db.Par("@IncludeLibs", false));

            // Must run after both pickers are bound, because InicjalizujOkno sets their SelectedID
            // values.
            InicjalizujOkno();
            // Unsubscribed in FormClosed, so each open form listens only while it is alive.
            Magazyny.ZmodyfikowanoDaneTowarowEvent += ZmodyfikowanoDaneTowarowEvent;

            // The null is cast to RRM so the call resolves to the overload that takes that type.
            WidocznoscKontrolek.UstawDlaObiektu(this, (RRM)null, m_isNew);

            // Builds the calculation drop-down once at load; it is rebuilt again after the
            // designer closes.
            ReloadPrintCalcItems();
            // Called by hand so the location controls' enabled state matches the check box value
            // loaded in InicjalizujOkno.
            chkLocation_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// A new library has no ID yet, so it is saved first; the element form needs the ID. If
        /// that save fails or the user declines a prompt, no element form opens.
        /// </summary>
        private void mnuElements_BtnAddRowClicked(object sender, GridToolbarEventArgs e) {
            if(m_library.ID == -1) {
                bool success = ZapiszDane();
                if(!success) {
                    return;
                }
            }

            frmLibraryElement form = new frmLibraryElement(m_library.ID);
            form.ShowDialog(this);
            OdswiezDane();
        }

        private void mnuElements_BtnEditRowClicked(object sender, GridToolbarEventArgs e) {
            frmLibraryElement form = new frmLibraryElement(m_library.ID, e.SelectedRowID);
            form.ShowDialog(this);
            OdswiezDane();
        }

        /// <summary>
        /// Only int row IDs are deleted and any others are skipped. The library is then saved
        /// again, which reruns the same validation and prompts as the Save button.
        /// </summary>
        private void mnuElements_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e) {
            DialogResult dr = MsgBox.ShowQuestion("Czy na pewno usunąć wszystkie zaznaczone elementy?");
            if(dr == DialogResult.Yes) {
                foreach(var o in e.SelectedRowsIDs) {
                    if(o is int) {
                        LibraryDAO.Instance.DeleteElement((int)o);
                    }
                }
                grdElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                ZapiszDane();
            }
        }

        /// <summary>
        /// For a new library closed by anything other than Save or Cancel, AnulujZapis removes the
        /// record that may have been created by adding elements or importing.
        /// </summary>
        private void frmEdycjaBiblioteki_FormClosed(object sender, FormClosedEventArgs e) {
            Magazyny.ZmodyfikowanoDaneTowarowEvent -= ZmodyfikowanoDaneTowarowEvent;
            if(m_discardChanges && m_isNew) {
                AnulujZapis();
            }
        }

        /// <summary>
        /// m_discardChanges is cleared before Close so that FormClosed keeps the saved library. A
        /// failed save leaves the form open.
        /// </summary>
        private void btnZapisz_Click(object sender, EventArgs e) {
            bool success = ZapiszDane();
            if(success) {
                Magazyny.OdswiezDaneTowarow(this, true);
                DialogResult = DialogResult.OK;
                m_discardChanges = false;
                Close();
            }
        }

        /// <summary>
        /// The flag is cleared first so that AnulujZapis runs here only and not a second time from
        /// FormClosed.
        /// </summary>
        private void btnAnuluj_Click(object sender, EventArgs e) {
            m_discardChanges = false;
            AnulujZapis();
            Close();
        }

        /// <summary>
        /// In edit mode, this fills the name and code, reads the bound controls for this library's
        /// row, and restores the product link and location before the grid is first loaded.
        /// </summary>
        private void InicjalizujOkno() {
            if(!m_isNew) {
                txtName.Text = m_library.Name;
                txtCode.Text = m_library.Code;
                MyBinding.Read(this, "IDBiblioteki=" + m_library.ID.ToString());
                lormenexProduct.SelectedID = LibraryDAO.Instance.GetLibraryProductID(m_library.ID);
                if(Ustawienia.WarehouseLocations) {
                    // A LocationID of -1 means no location, so the check box stays unchecked and
                    // the picker keeps no selection.
                    chkLocation.Checked = m_library.LocationID != -1;
                    if(m_library.LocationID != -1) {
                        lormenexLocation.SelectedID = m_library.LocationID;
                    }
                }
            }
            btnCalculation.Visible = Ustawienia.UsePricesOnLibraries;
            OdswiezDane();
        }

        private void ZmodyfikowanoDaneTowarowEvent(object sender, ZmodyfikowanoDaneTowarowEventArgs e) {
            OdswiezDane();
        }

        /// <summary>
        /// The first call sets up the columns and binds the grid; every later call only replaces
        /// the SQL parameters and reloads, keeping the current page and selection.
        /// </summary>
        private void OdswiezDane() {
            if(grdElements.IsBinded) {
                // Rebuilding the parameters picks up the library ID, which changes from -1 to a
                // real ID after the first save of a new library.
                grdElements.SqlParameters = new SqlParameter[] { 
                    new SqlParameter("@IDBiblioteki", m_library.ID),
                    new SqlParameter("@IsGalbera", Ustawienia.IsGalbera)};
                grdElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                return;
            }

            if(!Ustawienia.UsePricesOnLibraries) {
                grdElements.HideColumn("Cena");
                grdElements.HideColumn("Wartość");
            }
            if(!Ustawienia.WarehouseLocations) {
                grdElements.HideColumn("Lokalizacje");
            }
            if(Ustawienia.UsePricesOnLibraries) {
                grdElements.AddSummedColumn("Wartość", T.R("Wartość razem:"));
            }
            grdElements.AddSummedColumn("Wartość zakupu", T.R("Wartość zakupu razem:"));
            // The threshold starts at 7 and becomes 9 when prices are used, which matches the two
            // price columns that are not hidden in that case.
            grdElements.HiddenColumnsThreshold = 7;
            if(Ustawienia.UsePricesOnLibraries) {
                grdElements.HiddenColumnsThreshold += 2;
            }

            // Galbera mode uses a different SELECT file; both are keyed by IDElementuBiblioteki.
            string sqlFilename = "ElementBiblioteki.Select.sql";
            if(Ustawienia.IsGalbera) {
                sqlFilename = "ElementBiblioteki.SelectGalbera.sql";
            }
            grdElements.BindFromFile(sqlFilename, "IDElementuBiblioteki", new SqlParameter("@IDBiblioteki", m_library.ID));
        }

        /// <summary>
        /// Only an exactly empty name fails; a name made of spaces passes.
        /// </summary>
        private bool SprawdzPustaNazwe() {
            errProvider.SetError(txtName, "");
            if(txtName.Text == "") {
                errProvider.SetError(txtName, T.R("Nie podano nazwy biblioteki"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only after the library has been written. It returns false on an empty name,
        /// a declined duplicate prompt, the archive rule, or an exception; in the exception cases
        /// the message or error mark is shown here.
        /// </summary>
        private bool ZapiszDane() {
            try {
                errProvider.Clear();
                bool withoutErrors = SprawdzPustaNazwe();
                if(withoutErrors) {
                    // Passing the library ID lets the DAO checks leave out this library itself;
                    // for a new library the ID is -1.
                    if(m_isNew || CheckDuplicates) {
                        bool existsName = LibraryDAO.Instance.ExistsWithName(m_library.ID, txtName.Text, Magazyny.AktualnyMagazyn.Id);
                        if(existsName) {
                            DialogResult dr = MsgBox.ShowQuestion("Biblioteka o nazwie @1 już istnieje. Czy na pewno chcesz zapisać bibliotekę o takiej samej nazwie?", txtName.Text);

                            if(dr != DialogResult.Yes) {
                                return false;
                            }
                        }

                        // An empty code is never checked for duplicates.
                        if(!string.IsNullOrEmpty(txtCode.Text)) {
                            bool existsCode = LibraryDAO.Instance.ExistsWithCode(m_library.ID, txtCode.Text, Magazyny.AktualnyMagazyn.Id);
                            if(existsCode) {
                                DialogResult dr = MsgBox.ShowQuestion("Biblioteka o kodzie @1 już istnieje. Czy na pewno chcesz zapisać bibliotekę o takim samym kodzie?", txtCode.Text);
                                if(dr != DialogResult.Yes) {
                                    return false;
                                }
                            }
                        }
                    }

                    // A library linked to a product cannot be marked as archived; the error is
                    // shown on both controls and nothing is saved.
                    if(chkIsArchive.Checked && !lormenexProduct.NothingSelected) {
                        string msg = T.R("Nie można przenieść do archiwum biblioteki która jest używana przez produkt.");
                        MsgBox.ShowWarning(msg);
                        errProvider.SetError(lormenexProduct, msg);
                        errProvider.SetError(chkIsArchive, msg);
                        return false;
                    }

                    // These fields are copied from the form only at this point; the object keeps
                    // its loaded values until a save.
                    m_library.Name = txtName.Text;
                    m_library.Code = txtCode.Text;
                    m_library.WarehouseID = Magazyny.AktualnyMagazyn.Id;
                    if(Ustawienia.WarehouseLocations) {
                        // int.MinValue is the picker's nothing-selected value (the designer sets
                        // SelectedID to it), so an unchecked box or an empty picker both store -1.
                        if(!chkLocation.Checked || lormenexLocation.SelectedID == int.MinValue) {
                            m_library.LocationID = -1;
                        } else {
                            m_library.LocationID = lormenexLocation.SelectedID;
                        }
                    }
                    // The returned ID replaces -1 for a new library, which later calls such as
                    // AnulujZapis and the grid parameters rely on.
                    m_library.ID = m_dao.SaveLibrary(m_library);
                    // Writes the bound controls under the key IDBiblioteki; it must follow
                    // SaveLibrary, because a new library has no ID before that.
                    MyBinding.Save(this, "IDBiblioteki", m_library.ID);

                    // The product link is written after the library itself, so declining the
                    // prompt below still leaves the library saved and the method returning true.
                    int newProdID = lormenexProduct.NothingSelected ? -1 : lormenexProduct.SelectedID;
                    DialogResult dres = DialogResult.Yes;
                    if(newProdID != -1) {
                        int usedLibID = ArticlesDAO.Instance.GetMaterialLibID(newProdID);
                        // The prompt appears only when the product already belongs to a different
                        // library; a product with no library, or with this one, is linked without
                        // asking.
                        if((usedLibID != -1) && (usedLibID != m_library.ID)) {
                            dres = MsgBox.ShowQuestion("Uwaga: wskazany produkt jest już przypisany do innej biblioteki: @1. Czy przypisać ten produkt do bieżącej biblioteki?", LibraryDAO.Instance.GetName(usedLibID));
                        }
                    }

                    // With nothing selected, newProdID is -1 and dres stays Yes, so
                    // SetLibraryProductID is called with -1.
                    if(dres == DialogResult.Yes) {
                        LibraryDAO.Instance.SetLibraryProductID(m_library.ID, newProdID);
                    }

                    return true;
                }
            } catch(LMBindingMandatoryException ex) {
                // A mandatory bound field was empty; the control named by the exception gets the
                // error mark and the method returns false.
                errProvider.SetError(ex.Control, T.R("Pole nie może być puste"));
            } catch(Exception ex) {
                MsgBox.ShowError(ex, "Nie udało się zapisać biblioteki: @1", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Deletes only a new library that has already been written (ID not -1); an existing
        /// library, or a new one never saved, is left alone. Errors are shown instead of being
        /// thrown.
        /// </summary>
        public void AnulujZapis() {
            try {
                if(m_isNew && m_library.ID != -1) {
                    m_dao.DeleteLibrary(m_library.ID);
                }
            } catch(Exception ex) {
                MsgBox.ShowError(ex, "Nie udało się usunąć biblioteki: @1", ex.Message);
            }
        }

        /// <summary>
        /// The import needs a stored library ID, so the library is saved first; if the save fails,
        /// the import does not open.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e) {
            if(ZapiszDane()) {
                var frmLibraryImport = new frmLibraryImport(m_library.ID);
                frmLibraryImport.ShowDialog();
                OdswiezDane();
            }
        }

        private void grdElements_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e) {
            OnSelvaRioException(sender, e);
        }

        #region MIRALIO methods

        /// <summary>
        /// Uses the grid's SQL as the calculation subquery and the header fields as a one-row
        /// query, and opens the template designer. The drop-down is rebuilt afterwards, because
        /// templates may have been added or removed.
        /// </summary>
        private void btnDesignCalc_Click(object sender, EventArgs e) {
            Dictionary<string, string> map = GenerateFieldsMap();
            string sql = grdElements.PreparePureSqlStatement();
            // An empty grid statement stops the action before the wait cursor is set.
            if(string.IsNullOrEmpty(sql)) return;
            SubQuery subQ = new SubQuery(T.R("Kalkulacja"), sql, grdElements.DAO.SqlParameters);
            // ReplaceSubqueryColumns is set to false in this handler and in both printing
            // handlers.
            subQ.ReplaceSubqueryColumns = false;
            string sqlHeader = PrepareSqlQuery(map);

            Cursor = Cursors.WaitCursor;
            MIRALIOMainForm templateForm = new MIRALIOMainForm();
            // The null is cast so the call resolves to the Initialize overload with a
            // MIRALIOParameter argument.
            templateForm.Initialize(TemplateType.Biblioteki, db.GetConnection(), sqlHeader, new SubQuery[] { subQ }, (MIRALIOParameter)null);
            templateForm.Text = this.Text;
            Cursor = Cursors.Default;
            templateForm.ShowDialog();
            ReloadPrintCalcItems();
        }

        private void btnPrintCalc_Click(object sender, EventArgs e) {
            // Only menu items whose Tag holds an int template ID, as set in ReloadPrintCalcItems,
            // are handled.
            if(!(sender is ToolStripMenuItem) || !(((ToolStripMenuItem)sender).Tag is int)) return;
            int IDTemplate = (int)((ToolStripMenuItem)sender).Tag;
            Dictionary<string, string> map = GenerateFieldsMap();
            string sql = grdElements.PreparePureSqlStatement();
            if(string.IsNullOrEmpty(sql)) return;
            SubQuery subQ = new SubQuery(T.R("Kalkulacja"), sql, grdElements.DAO.SqlParameters);
            subQ.ReplaceSubqueryColumns = false;
            string sqlHeader = PrepareSqlQuery(map);

            Cursor = Cursors.WaitCursor;
            TemplatePrinting tp = new TemplatePrinting();
            // A PDF export requested while printing is handled by
            // templatePrinting_PrintToPDFEventHandler, which rebuilds the same header and
            // subquery.
            tp.PrintToPDFEventHandler += templatePrinting_PrintToPDFEventHandler;
            // An empty string means success; any other text is shown as the error.
            string error = tp.PrintTemplate(IDTemplate, sqlHeader, new SubQuery[] { subQ }, -1);
            if(error != "") {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
            }
            Cursor = Cursors.Default;
        }

        private void templatePrinting_PrintToPDFEventHandler(object sender, TemplatePrintingEventArgs e) {
            Dictionary<string, string> map = GenerateFieldsMap();
            string sql = grdElements.PreparePureSqlStatement();
            if(string.IsNullOrEmpty(sql)) return;
            SubQuery subQ = new SubQuery(T.R("Kalkulacja"), sql, grdElements.DAO.SqlParameters);
            subQ.ReplaceSubqueryColumns = false;
            string sqlHeader = PrepareSqlQuery(map);

            Cursor = Cursors.WaitCursor;
            TemplatePrinting tp = new TemplatePrinting();
            // The PDF file is named from the library name after FileUtils.ToProperFileName has
            // processed it.
            string name = FileUtils.ToProperFileName(txtName.Text);
            string error = tp.ExportToPDF(e.TemplateID, sqlHeader, new SubQuery[] { subQ }, -1, new TemplatePrinting.FileName(name, true));
            if(error != "") {
                MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Maps column aliases to values for the header query. It holds five fixed entries plus one
        /// per dedicated column of the Biblioteka table, and a null column value becomes an empty
        /// string.
        /// </summary>
        protected virtual Dictionary<string, string> GenerateFieldsMap() {
            Dictionary<string, string> map = new Dictionary<string, string>();
            map[T.R("Nazwa biblioteki")] = txtName.Text;
            map[T.R("Kod biblioteki")] = txtCode.Text;
            map[T.R("Magazyn")] = Magazyny.AktualnyMagazyn.Nazwa;
            // The total is formatted with the application's value format before it enters the map.
            map[T.R("Wartość kalkulacji ogółem")] = m_dao.GetLibraryValue(m_library.ID).ToString(Fmt.FormatWartosci());
            map[T.R("Powiązany produkt")] = lormenexProduct.NothingSelected ? T.R("<brak>") : ArticlesDAO.Instance.GetArticleName(lormenexProduct.SelectedID);

            foreach(DedicatedColumn column in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Biblioteka", true)) {
                map[column.Name] = DedicatedColumnsDAO.Instance.GetColumnValue("Biblioteka", "IDBiblioteki", column.Column, m_library.ID)?.ToString() ?? "";
            }

            return map;
        }

        /// <summary>
        /// Builds a one-row SELECT of string literals with the map keys as column aliases. For
        /// example, {"A":"x","B":"y"} becomes SELECT 'x' AS [A] , 'y' AS [B]. An empty map gives
        /// SELECT 1.
        /// </summary>
        private string PrepareSqlQuery(Dictionary<string, string> map) {
            if(map.Count == 0) return "SELECT 1";

            string fields = "";
            foreach(string key in map.Keys) {
                if(fields.Length > 0) fields += " , ";
                // Both the value and the alias go through SqlUtils.SecureString before being
                // placed inside the quotes and the brackets.
                fields += "'" + SqlUtils.SecureString(map[key]) + "' AS [" + SqlUtils.SecureString(key) + "]";
            }
            return "SELECT " + fields;
        }



        private void btnCalculation_DropDownOpening(object sender, EventArgs e) {
        }

        /// <summary>
        /// Rebuilds the drop-down as the design item, then a separator, then one item per template.
        /// The separator is added only before the first template, so with no templates only the
        /// design item remains.
        /// </summary>
        private void ReloadPrintCalcItems() {
            btnCalculation.DropDownItems.Clear();
            btnCalculation.DropDownItems.Add(btnDesignCalc);


            // Although named first, this flag becomes true once the separator has been added.
            bool first = false;
            using(dbReader dr = new dbReader("Szablony.Select.sql", new SqlParameter("@IDTypuSzablonu", TemplateType.Biblioteki))) {
                while(dr.Read()) {
                    int id = dr.ColumnInt("IDSzablonu");
                    string name = dr.Column("NazwaSzablonu");
                    ToolStripMenuItem item = new ToolStripMenuItem(name);
                    // The template ID stored in Tag is what btnPrintCalc_Click reads back.
                    item.Tag = id;
                    item.Click += new System.EventHandler(btnPrintCalc_Click);
                    if(!first) {
                        btnCalculation.DropDownItems.Add(new ToolStripSeparator());
                        first = true;
                    }
                    btnCalculation.DropDownItems.Add(item);
                }
            }
        }
        #endregion

        /// <summary>
        /// The result is T.R("Biblioteka") followed by " [" and the current name text, so it
        /// reflects any unsaved edits.
        /// </summary>
        public override string GetPrintoutTitle() { return T.R("Biblioteka") + " [" + txtName.Text + "]"; }
        public override string GetPrintoutSubitle() { return ""; }

        /// <summary>
        /// The new location is selected only when the add dialog returns OK.
        /// </summary>
        private void btnAddLocation_Click(object sender, EventArgs e) {
            frmWarehouseLocationsAdd frm = new frmWarehouseLocationsAdd();
            DialogResult dr = frm.ShowDialog(this);
            if(dr == DialogResult.OK) {
                lormenexLocation.SelectedID = frm.m_IDWarehouseLocation;
            }
        }

        /// <summary>
        /// Does nothing when warehouse locations are off, because the panel is hidden then.
        /// </summary>
        private void chkLocation_CheckedChanged(object sender, EventArgs e) {
            if(!Ustawienia.WarehouseLocations) return;
            lormenexLocation.Enabled = btnAddLocation.Enabled = chkLocation.Checked;
        }

        /// <summary>
        /// Acts only on the current grid row; if no row is selected or its element cannot be
        /// loaded, nothing happens.
        /// </summary>
        private void btnChangePrice_Click(object sender, EventArgs e) {
            int id = grdElements.GetSelectedRowID();
            if(id == -1) return;

            LibraryElement libElem = m_dao.GetLibraryElement(id);
            if(libElem == null) return;

            try {
                decimal oldPrice = libElem.Price;
                frmTextInput fti = new frmTextInput(T.R("Grupowa zmiana ceny"), T.R("Nowa cena"), oldPrice.ToString(Fmt.FormatCeny()), 0);
                fti.TextInputType = TextInputTypes.Decimal;
                fti.Info = Str.FormatMessage(T.R("UWAGA: cena towaru @1 zostanie zmieniona na wszystkich bibliotekach w bieżącym magazynie."), ArticlesDAO.Instance.GetArticleName(libElem.ArticleID));
                DialogResult dr = fti.ShowDialog(this);
                if(dr == DialogResult.OK) {
                    decimal newPrice = (decimal)fti.Result;
                    // Only the article ID and the new price are passed, not this library's ID.
                    m_dao.ModifyPriceForItem(libElem.ArticleID, newPrice);
                    grdElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
                }
            } catch(Exception ex) {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        /// <summary>
        /// Looks up the article of the selected element directly in ElementBiblioteki and opens its
        /// history as an MDI child; -1 from the lookup is treated as no article.
        /// </summary>
        private void mnuElements_BtnHistoryClicked(object sender, GridToolbarEventArgs e) {
            int lelID = grdElements.GetSelectedRowID();
            if(lelID == -1) {
                return;
            }
            int artID = db.SqlIntQ("SELECT IDTowaru FROM dbo.ElementBiblioteki WHERE IDElementuBiblioteki = @ID", new SqlParameter("@ID", lelID));
            if(artID != -1) {
                frmArticlesHistory frm = new frmArticlesHistory(artID);
                Program.g_FormaGlowna.OtworzFormeMDI(frm);
            }
        }

        private void frmLibraryEdit_RefreshView(object sender, RefreshViewEventArgs e) {
            grdElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }


        #region Substitutes

        /// <summary>
        /// Replaces one article with another in every library of the current warehouse, after a
        /// confirmation.
        /// </summary>
        private void btnChangeItem_Click(object sender, EventArgs e) {
            try {
                int id = grdElements.GetSelectedRowID();
                if(id == -1) return;

                LibraryElement libElem = LibraryDAO.Instance.GetLibraryElement(id);
                if(libElem == null) throw new Exception("No library element for ID: " + id.ToString());

                frmSearch form = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Items);
                form.Multiselect = false;
                form.BlockAllWarehouses = true;
                form.Text = T.R("Wybież towar który ma zastąpić wskazany towar biblioteki:");
                if(form.ShowDialog(this) != DialogResult.OK) return;
                // Choosing the same article shows a warning and opens the search again through
                // PerformClick, so the user stays in the selection loop.
                if(form.SelectedElement == libElem.ArticleID) { // Selected the same item
                    MsgBox.ShowWarning("Wybrano ten sam towar. Proszę wybrać inny towar.");
                    btnChangeItem.PerformClick();
                    return;
                }
                if(MsgBox.ShowQuestion("Czy chcesz dokonać podmiany towaru @1 na towar @2 we wszystkich bibliotekach bieżącego magazynu?",
                    ArticlesDAO.Instance.GetArticleName(libElem.ArticleID), ArticlesDAO.Instance.GetArticleName(form.SelectedElement)) != DialogResult.Yes) return;

                // Check all libraries that current item is duplicated
                var libs = LibraryDAO.Instance.GetLibraries(Magazyny.AktualnyMagazyn.Id);
                // A library that already holds the new article is never changed. Yes skips that
                // library and goes on, while No stops the loop, so libraries handled before the
                // stop keep their substitution.
                foreach(Library lib in libs) {
                    if(LibraryDAO.Instance.IsDuplicate(new LibraryElement(lib.ID, -1, form.SelectedElement))) {
                        if(MsgBox.ShowQuestion("Biblioteka @1 zawiera już element dla podanego towaru. Czy chcesz kontynuować podmianę dla pozostałych bibliotek?", lib.Name) == DialogResult.Yes) continue;
                        else break;
                    } else LibraryDAO.Instance.SubstituteItem(lib.ID, libElem.ArticleID, form.SelectedElement);
                }
                // Reloads with the current parameters, since this library may be among those
                // changed.
                OdswiezDane();
            } catch(Exception ex) {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Collects the article IDs of every element of the library, not just the visible page.
        /// </summary>
        private void mnuLabelsAllItems_Click(object sender, EventArgs e) {
            var artIDs = new List<int>();

            var libEls = LibraryDAO.Instance.GetLibraryElements(m_library.ID);
            foreach(LibraryElement le in libEls) {
                artIDs.Add(le.ArticleID);
            }
            PrintItemLabels(artIDs);
        }

        /// <summary>
        /// Converts selected element row IDs to their article IDs, one DAO lookup per row.
        /// </summary>
        private void mnuLabelsSelectedItems_Click(object sender, EventArgs e) {
            var ids = grdElements.GetSelectedRowsIDsInt();
            var artIDs = new List<int>();
            foreach(int id in ids) {
                LibraryElement le = LibraryDAO.Instance.GetLibraryElement(id);
                artIDs.Add(le.ArticleID);
            }

            PrintItemLabels(artIDs);
        }

        private void PrintItemLabels(List<int> ids) {
            if(ids.Count == 0) return;
            string sql = db.R("Szablony.1.Towary.sql").Replace("@WHERE_ID", ListHelper.ToString(ids));
            sql = db.InjectOrderBy(sql, grdElements.SortedColumn, grdElements.SortAscending);
            frmWydrukEtykiet frm = new frmWydrukEtykiet(1, sql);
            frm.ShowDialog();
        }

        /// <summary>
        /// Shows the barcode of the chosen product, or clears the box when nothing is selected.
        /// </summary>
        private void lormenexProduct_SelectedItemChanged(object sender, EventArgs e) {
            if(lormenexProduct.NothingSelected) {
                txtProductCode.Text = "";
                return;
            }
            txtProductCode.Text = ArticlesDAO.Instance.GetBarcode(lormenexProduct.SelectedID);
        }

        /// <summary>
        /// Selects a product by the typed barcode. Empty text, or a barcode that already matches
        /// the current product (ignoring case), changes nothing.
        /// </summary>
        private void txtProductCode_Leave(object sender, EventArgs e) {
            if(Str.IsEmpty(txtProductCode.Text)) return;
            if(!lormenexProduct.NothingSelected && Str.EqualsNoCase(ArticlesDAO.Instance.GetBarcode(lormenexProduct.SelectedID), txtProductCode.Text)) return; //już jest czytane ok.
            int IDTowaru = ArticlesDAO.Instance.FindByBarcode(txtProductCode.Text);
            // Only a positive ID is used, so an unknown barcode leaves the current selection and
            // the typed text as they are.
            if(IDTowaru > 0) {
                lormenexProduct.SelectedID = IDTowaru;
            }
        }

        /// <summary>
        /// Opens the replacements dialog for the selected element; services are refused, and the
        /// grid is reloaded without selection only when the dialog returns OK.
        /// </summary>
        private void btnReplacements_Click(object sender, EventArgs e) {
            int id = grdElements.GetSelectedRowID();
            if(id == -1) return;

            LibraryElement libElem = m_dao.GetLibraryElement(id);
            if(libElem == null) return;

            if(art.IsService(libElem.ArticleID)) {
                MsgBox.ShowWarning("Dla usług zamienniki nie są obsługiwane.");
                return;
            }

            var frm = new frmLibReplacements(libElem);
            if(frm.ShowDialog() == DialogResult.OK) {
                grdElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It links the Save and Cancel buttons as AcceptButton and CancelButton
        /// and wires the Load, FormClosed and RefreshView handlers. lormenexLocation uses
        /// BindingModes.None and is handled by hand through m_library.LocationID, while
        /// lormenexProduct uses ReadAndWrite.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLibraryEdit));
            global::magazyn.DalnoZa.Utils.Session session1 = new global::magazyn.DalnoZa.Utils.Session();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblKod = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblNazwa = new System.Windows.Forms.Label();
            this.btnAnuluj = new System.Windows.Forms.Button();
            this.btnZapisz = new System.Windows.Forms.Button();
            this.grpTowary = new System.Windows.Forms.GroupBox();
            this.grdElements = new global::magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuElements = new global::magazyn.GridToolbar.GridToolbarCtrl();
            this.btnCalculation = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnDesignCalc = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnChangeItem = new System.Windows.Forms.ToolStripButton();
            this.btnMIRALIO = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuLabelsAllItems = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLabelsSelectedItems = new System.Windows.Forms.ToolStripMenuItem();
            this.btnReplacements = new System.Windows.Forms.ToolStripButton();
            this.btnChangePrice = new System.Windows.Forms.ToolStripButton();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpProduct = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lormenexProduct = new global::magazyn.HintTextBoxNS.HintTextBox();
            this.txtProductCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dedicatedFields = new global::magazyn.Controls.DedicatedColumns.ucDedicatedFields();
            this.pnlLocation = new System.Windows.Forms.Panel();
            this.chkLocation = new System.Windows.Forms.CheckBox();
            this.btnAddLocation = new System.Windows.Forms.Button();
            this.lormenexLocation = new global::magazyn.HintTextBoxNS.HintTextBox();
            this.chkIsArchive = new System.Windows.Forms.CheckBox();
            this.grpTowary.SuspendLayout();
            this.mnuElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpProduct.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(68, 27);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(178, 20);
            this.txtCode.TabIndex = 1;
            // 
            // lblKod
            // 
            this.lblKod.Location = new System.Drawing.Point(6, 30);
            this.lblKod.Name = "lblKod";
            this.lblKod.Size = new System.Drawing.Size(56, 13);
            this.lblKod.TabIndex = 15;
            this.lblKod.Text = "Kod:";
            this.lblKod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(68, 4);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(404, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblNazwa
            // 
            this.lblNazwa.Location = new System.Drawing.Point(8, 7);
            this.lblNazwa.Name = "lblNazwa";
            this.lblNazwa.Size = new System.Drawing.Size(54, 13);
            this.lblNazwa.TabIndex = 5;
            this.lblNazwa.Text = "Nazwa:";
            this.lblNazwa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnuluj.Location = new System.Drawing.Point(522, 1);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new System.Drawing.Size(88, 23);
            this.btnAnuluj.TabIndex = 1003;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new System.EventHandler(this.btnAnuluj_Click);
            // 
            // btnZapisz
            // 
            this.btnZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZapisz.Location = new System.Drawing.Point(428, 1);
            this.btnZapisz.Name = "btnZapisz";
            this.btnZapisz.Size = new System.Drawing.Size(88, 23);
            this.btnZapisz.TabIndex = 1002;
            this.btnZapisz.Text = "&Zapisz";
            this.btnZapisz.UseVisualStyleBackColor = true;
            this.btnZapisz.Click += new System.EventHandler(this.btnZapisz_Click);
            // 
            // grpTowary
            // 
            this.grpTowary.Controls.Add(this.grdElements);
            this.grpTowary.Controls.Add(this.mnuElements);
            this.grpTowary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTowary.Location = new System.Drawing.Point(3, 189);
            this.grpTowary.Name = "grpTowary";
            this.grpTowary.Size = new System.Drawing.Size(613, 278);
            this.grpTowary.TabIndex = 0;
            this.grpTowary.TabStop = false;
            this.grpTowary.Text = "Towary wchodzące w skład tej biblioteki:";
            // 
            // grdElements
            // 
            this.grdElements.AllowDescriptionRows = false;
            this.grdElements.AllowUpDownItemsOrdering = false;
            this.grdElements.AutoLinkItemAndAccountColumns = true;
            this.grdElements.BackColor = System.Drawing.SystemColors.Window;
            this.grdElements.BlockDataReloading = false;
            this.grdElements.BlockRowManipulation = false;
            this.grdElements.BlockSaveSettings = false;
            this.grdElements.BoldColumn = null;
            this.grdElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdElements.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("grdElements.ColumnsToHide")));
            this.grdElements.ConnectionString = null;
            this.grdElements.DescRowNrColumn = null;
            this.grdElements.DescRowsNullColumn = null;
            this.grdElements.DescRowTextColumn = null;
            this.grdElements.DescRowTextMaxLength = 100;
            this.grdElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdElements.FiltersTable = "Filters";
            this.grdElements.GridSettingsTable = "GridSettings";
            this.grdElements.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("grdElements.HeavyColumns")));
            this.grdElements.HiddenColumnsThreshold = 10;
            this.grdElements.IsBinded = false;
            this.grdElements.IsWarehouseIndependent = false;
            this.grdElements.LinkAccountIDColumn = "IDKontrahenta";
            this.grdElements.LinkAccountNameColumn = "Kontrahent";
            this.grdElements.LinkItemIdColumn = "IDTowaru";
            this.grdElements.LinkItemNameColumn = "Nazwa";
            this.grdElements.Location = new System.Drawing.Point(3, 41);
            this.grdElements.MultiSelect = true;
            this.grdElements.Name = "grdElements";
            this.grdElements.NoRowsLabel = "Brak pasujących wierszy";
            this.grdElements.NoSelectionAtFirstLoad = false;
            this.grdElements.PagingMode = true;
            this.grdElements.PagingModeSwithingEnabled = true;
            this.grdElements.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = global::magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.grdElements.Session = session1;
            this.grdElements.SettingsLoaded = false;
            this.grdElements.ShowCloseButton = false;
            this.grdElements.Size = new System.Drawing.Size(607, 234);
            this.grdElements.SortAscending = true;
            this.grdElements.SortedColumn = null;
            this.grdElements.SqlParameters = null;
            this.grdElements.SqlQuery = null;
            this.grdElements.TabIndex = 0;
            this.grdElements.SelvaRioExceptionEventHandler += new System.EventHandler<global::magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.grdElements_SelvaRioExceptionEventHandler);
            // 
            // mnuElements
            // 
            this.mnuElements.BtnAddRowName = "&Dodaj";
            this.mnuElements.BtnDeleteRowRowName = "&Usuń";
            this.mnuElements.BtnEditRowName = "&Edytuj";
            this.mnuElements.BtnExportToExcelName = "Eksport do E&xcela";
            this.mnuElements.BtnHistoryName = "&Historia";
            this.mnuElements.BtnOpenName = "&Otwórz";
            this.mnuElements.BtnPrintName = "D&rukuj";
            this.mnuElements.ClipboardSupport = false;
            this.mnuElements.DeleteRowDelegateMethod = null;
            this.mnuElements.DynamicGrid = this.grdElements;
            this.mnuElements.EditOnDblClick = true;
            this.mnuElements.IsPermissionsDesignMode = false;
            this.mnuElements.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCalculation,
            this.btnImport,
            this.btnChangeItem,
            this.btnMIRALIO,
            this.btnReplacements,
            this.btnChangePrice});
            this.mnuElements.Location = new System.Drawing.Point(3, 16);
            this.mnuElements.Name = "mnuElements";
            this.mnuElements.ShowBtnAddRow = true;
            this.mnuElements.ShowBtnDeleteRow = true;
            this.mnuElements.ShowBtnDropDownPrint = false;
            this.mnuElements.ShowBtnEditRow = true;
            this.mnuElements.ShowBtnExportToExcel = true;
            this.mnuElements.ShowBtnHistory = true;
            this.mnuElements.ShowBtnOpen = false;
            this.mnuElements.ShowBtnPrint = true;
            this.mnuElements.Size = new System.Drawing.Size(607, 25);
            this.mnuElements.TabIndex = 0;
            this.mnuElements.Text = "gridToolbarCtrl1";
            this.mnuElements.BtnHistoryClicked += new System.EventHandler<global::magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuElements_BtnHistoryClicked);
            this.mnuElements.BtnDeleteRowClicked += new System.EventHandler<global::magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuElements_BtnDeleteRowClicked);
            this.mnuElements.BtnEditRowClicked += new System.EventHandler<global::magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuElements_BtnEditRowClicked);
            this.mnuElements.BtnAddRowClicked += new System.EventHandler<global::magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuElements_BtnAddRowClicked);
            // 
            // btnCalculation
            // 
            this.btnCalculation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDesignCalc});
            this.btnCalculation.Image = global::magazyn.Properties.Resources.Print;
            this.btnCalculation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCalculation.Name = "btnCalculation";
            this.btnCalculation.Size = new System.Drawing.Size(129, 22);
            this.btnCalculation.Text = "Wydruk kalkulacji";
            this.btnCalculation.DropDownOpening += new System.EventHandler(this.btnCalculation_DropDownOpening);
            // 
            // btnDesignCalc
            // 
            this.btnDesignCalc.Name = "btnDesignCalc";
            this.btnDesignCalc.Size = new System.Drawing.Size(176, 22);
            this.btnDesignCalc.Text = "Projektuj kalkulację";
            this.btnDesignCalc.Click += new System.EventHandler(this.btnDesignCalc_Click);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 20);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnChangeItem
            // 
            this.btnChangeItem.Image = global::magazyn.Properties.Resources.MenuTowary;
            this.btnChangeItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangeItem.Name = "btnChangeItem";
            this.btnChangeItem.Size = new System.Drawing.Size(108, 20);
            this.btnChangeItem.Text = "Podmień towar";
            this.btnChangeItem.Click += new System.EventHandler(this.btnChangeItem_Click);
            // 
            // btnMIRALIO
            // 
            this.btnMIRALIO.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLabelsAllItems,
            this.mnuLabelsSelectedItems});
            this.btnMIRALIO.Image = global::magazyn.Properties.Resources.etykiety;
            this.btnMIRALIO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMIRALIO.Name = "btnMIRALIO";
            this.btnMIRALIO.Size = new System.Drawing.Size(77, 20);
            this.btnMIRALIO.Text = "E&tykiety";
            // 
            // mnuLabelsAllItems
            // 
            this.mnuLabelsAllItems.Name = "mnuLabelsAllItems";
            this.mnuLabelsAllItems.Size = new System.Drawing.Size(175, 22);
            this.mnuLabelsAllItems.Text = "Wszystkie towary";
            this.mnuLabelsAllItems.Click += new System.EventHandler(this.mnuLabelsAllItems_Click);
            // 
            // mnuLabelsSelectedItems
            // 
            this.mnuLabelsSelectedItems.Name = "mnuLabelsSelectedItems";
            this.mnuLabelsSelectedItems.Size = new System.Drawing.Size(175, 22);
            this.mnuLabelsSelectedItems.Text = "Zaznaczone towary";
            this.mnuLabelsSelectedItems.Click += new System.EventHandler(this.mnuLabelsSelectedItems_Click);
            // 
            // btnReplacements
            // 
            this.btnReplacements.Image = global::magazyn.Properties.Resources.Menu_grupy_towarow;
            this.btnReplacements.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReplacements.Name = "btnReplacements";
            this.btnReplacements.Size = new System.Drawing.Size(23, 20);
            this.btnReplacements.Text = "Zamienniki";
            this.btnReplacements.Click += new System.EventHandler(this.btnReplacements_Click);
            // 
            // btnChangePrice
            // 
            this.btnChangePrice.Image = global::magazyn.Properties.Resources.discount;
            this.btnChangePrice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChangePrice.Name = "btnChangePrice";
            this.btnChangePrice.Size = new System.Drawing.Size(144, 20);
            this.btnChangePrice.Text = "Grupowa zmiana ceny";
            this.btnChangePrice.Click += new System.EventHandler(this.btnChangePrice_Click);
            // 
            // errProvider
            // 
            this.errProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errProvider.ContainerControl = this;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpTowary, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.dedicatedFields, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlLocation, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(619, 503);
            this.tableLayoutPanel1.TabIndex = 1004;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkIsArchive);
            this.panel1.Controls.Add(this.grpProduct);
            this.panel1.Controls.Add(this.txtName);
            this.panel1.Controls.Add(this.lblNazwa);
            this.panel1.Controls.Add(this.lblKod);
            this.panel1.Controls.Add(this.txtCode);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(613, 124);
            this.panel1.TabIndex = 0;
            // 
            // grpProduct
            // 
            this.grpProduct.Controls.Add(this.label2);
            this.grpProduct.Controls.Add(this.lormenexProduct);
            this.grpProduct.Controls.Add(this.txtProductCode);
            this.grpProduct.Controls.Add(this.label1);
            this.grpProduct.Location = new System.Drawing.Point(11, 53);
            this.grpProduct.Name = "grpProduct";
            this.grpProduct.Size = new System.Drawing.Size(593, 68);
            this.grpProduct.TabIndex = 2;
            this.grpProduct.TabStop = false;
            this.grpProduct.Text = "Powiązany produkt";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-5, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Kod:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexProduct
            // 
            this.lormenexProduct.AutoLinkItemAndAccountColumns = false;
            this.lormenexProduct.BindIfNotEnabled = true;
            this.lormenexProduct.BindingMode = global::magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexProduct.CustomBinder = null;
            this.lormenexProduct.DynamicGrid = null;
            this.lormenexProduct.FiltersTable = "Filters";
            this.lormenexProduct.GridSettingsTable = "GridSettings";
            this.lormenexProduct.HintTextBoxMode = global::magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexProduct.HintTextBoxOnEmptyOperation = global::magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexProduct.IdColumn = null;
            this.lormenexProduct.Location = new System.Drawing.Point(57, 19);
            this.lormenexProduct.Mandatory = false;
            this.lormenexProduct.Name = "lormenexProduct";
            this.lormenexProduct.NameColumn = null;
            this.lormenexProduct.ReadOnly = false;
            this.lormenexProduct.SearchAlgorithm = global::magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexProduct.SelectedID = int.MinValue;
            this.lormenexProduct.Size = new System.Drawing.Size(404, 20);
            this.lormenexProduct.SqlConnectionString = null;
            this.lormenexProduct.SqlParameters = null;
            this.lormenexProduct.SqlQuery = null;
            this.lormenexProduct.TabIndex = 0;
            this.lormenexProduct.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexProduct_SelectedItemChanged);
            // 
            // txtProductCode
            // 
            this.txtProductCode.Location = new System.Drawing.Point(57, 45);
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(178, 20);
            this.txtProductCode.TabIndex = 1;
            this.txtProductCode.Leave += new System.EventHandler(this.txtProductCode_Leave);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(-5, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Nazwa:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAnuluj);
            this.panel2.Controls.Add(this.btnZapisz);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 473);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(613, 27);
            this.panel2.TabIndex = 26;
            // 
            // dedicatedFields
            // 
            this.dedicatedFields.AllowMoveToTab = false;
            this.dedicatedFields.AllowResizeParentWindow = true;
            this.dedicatedFields.AutoLayoutParentForm = true;
            this.dedicatedFields.AutoScrollLayoutPanel = false;
            this.dedicatedFields.AutoSpan = false;
            this.dedicatedFields.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.dedicatedFields, 2);
            this.dedicatedFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dedicatedFields.DocumentType = null;
            this.dedicatedFields.IsDedFieldsTabbed = false;
            this.dedicatedFields.IsProduct = global::magazyn.Commons.Enums.Trilean.Unset;
            this.dedicatedFields.ItemGroup = null;
            this.dedicatedFields.Label = null;
            this.dedicatedFields.Location = new System.Drawing.Point(3, 169);
            this.dedicatedFields.MinLabelWidth = 0;
            this.dedicatedFields.Name = "dedicatedFields";
            this.dedicatedFields.RowID = -1;
            this.dedicatedFields.Size = new System.Drawing.Size(613, 14);
            this.dedicatedFields.TabIndex = 27;
            this.dedicatedFields.Table = "Biblioteka";
            this.dedicatedFields.UseTableLayout = false;
            // 
            // pnlLocation
            // 
            this.pnlLocation.Controls.Add(this.chkLocation);
            this.pnlLocation.Controls.Add(this.btnAddLocation);
            this.pnlLocation.Controls.Add(this.lormenexLocation);
            this.pnlLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLocation.Location = new System.Drawing.Point(3, 133);
            this.pnlLocation.Name = "pnlLocation";
            this.pnlLocation.Size = new System.Drawing.Size(613, 30);
            this.pnlLocation.TabIndex = 28;
            // 
            // chkLocation
            // 
            this.chkLocation.AutoSize = true;
            this.chkLocation.Location = new System.Drawing.Point(9, 7);
            this.chkLocation.Name = "chkLocation";
            this.chkLocation.Size = new System.Drawing.Size(276, 17);
            this.chkLocation.TabIndex = 71;
            this.chkLocation.Text = "Przyjmuj i wydawaj towary tylko z wybranej lokalizacji:";
            this.chkLocation.UseVisualStyleBackColor = true;
            this.chkLocation.CheckedChanged += new System.EventHandler(this.chkLocation_CheckedChanged);
            // 
            // btnAddLocation
            // 
            this.btnAddLocation.Image = global::magazyn.Properties.Resources.Dodaj;
            this.btnAddLocation.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnAddLocation.Location = new System.Drawing.Point(522, 4);
            this.btnAddLocation.Name = "btnAddLocation";
            this.btnAddLocation.Size = new System.Drawing.Size(25, 25);
            this.btnAddLocation.TabIndex = 70;
            this.btnAddLocation.Tag = "";
            this.btnAddLocation.UseVisualStyleBackColor = true;
            this.btnAddLocation.Click += new System.EventHandler(this.btnAddLocation_Click);
            // 
            // lormenexLocation
            // 
            this.lormenexLocation.AutoLinkItemAndAccountColumns = false;
            this.lormenexLocation.BindIfNotEnabled = true;
            this.lormenexLocation.BindingMode = global::magazyn.Logika.Binding.BindingModes.None;
            this.lormenexLocation.CustomBinder = null;
            this.lormenexLocation.DynamicGrid = null;
            this.lormenexLocation.FiltersTable = "Filters";
            this.lormenexLocation.GridSettingsTable = "GridSettings";
            this.lormenexLocation.HintTextBoxMode = global::magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexLocation.HintTextBoxOnEmptyOperation = global::magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexLocation.IdColumn = null;
            this.lormenexLocation.Location = new System.Drawing.Point(319, 7);
            this.lormenexLocation.Mandatory = false;
            this.lormenexLocation.Name = "lormenexLocation";
            this.lormenexLocation.NameColumn = null;
            this.lormenexLocation.ReadOnly = false;
            this.lormenexLocation.SearchAlgorithm = global::magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexLocation.SelectedID = int.MinValue;
            this.lormenexLocation.Size = new System.Drawing.Size(197, 20);
            this.lormenexLocation.SqlConnectionString = null;
            this.lormenexLocation.SqlParameters = null;
            this.lormenexLocation.SqlQuery = null;
            this.lormenexLocation.TabIndex = 0;
            this.lormenexLocation.Tag = "";
            // 
            // chkIsArchive
            // 
            this.chkIsArchive.AutoSize = true;
            this.chkIsArchive.Location = new System.Drawing.Point(500, 6);
            this.chkIsArchive.Name = "chkIsArchive";
            this.chkIsArchive.Size = new System.Drawing.Size(78, 17);
            this.chkIsArchive.TabIndex = 16;
            this.chkIsArchive.Tag = "Archiwum";
            this.chkIsArchive.Text = "Archiwalna";
            this.chkIsArchive.UseVisualStyleBackColor = true;
            // 
            // frmLibraryEdit
            // 
            this.AcceptButton = this.btnZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new System.Drawing.Size(619, 503);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmLibraryEdit";
            this.Tag = "Biblioteka";
            this.Text = "Dodawanie nowej biblioteki";
            this.RefreshView += new System.EventHandler<global::magazyn.Forms.Base.RefreshViewEventArgs>(this.frmLibraryEdit_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEdycjaBiblioteki_FormClosed);
            this.Load += new System.EventHandler(this.frmEdycjaBiblioteki_Load);
            this.grpTowary.ResumeLayout(false);
            this.grpTowary.PerformLayout();
            this.mnuElements.ResumeLayout(false);
            this.mnuElements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpProduct.ResumeLayout(false);
            this.grpProduct.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlLocation.ResumeLayout(false);
            this.pnlLocation.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblKod;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblNazwa;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnZapisz;
        private System.Windows.Forms.GroupBox grpTowary;
        private System.Windows.Forms.ErrorProvider errProvider;
        private global::magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdElements;
        private global::magazyn.GridToolbar.GridToolbarCtrl mnuElements;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripButton btnImport;
        private System.Windows.Forms.ToolStripDropDownButton btnCalculation;
        private System.Windows.Forms.ToolStripMenuItem btnDesignCalc;
        private global::magazyn.Controls.DedicatedColumns.ucDedicatedFields dedicatedFields;
        private System.Windows.Forms.Panel pnlLocation;
        private System.Windows.Forms.Button btnAddLocation;
        /// <summary>
        /// Starts with SelectedID set to int.MinValue, the value ZapiszDane treats as no location.
        /// </summary>
        private global::magazyn.HintTextBoxNS.HintTextBox lormenexLocation;
        private System.Windows.Forms.CheckBox chkLocation;
        private System.Windows.Forms.ToolStripButton btnChangePrice;
        private System.Windows.Forms.ToolStripButton btnChangeItem;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// NothingSelected on this picker drives the product link, the archive check and the
        /// barcode box.
        /// </summary>
        private global::magazyn.HintTextBoxNS.HintTextBox lormenexProduct;
        private System.Windows.Forms.ToolStripDropDownButton btnMIRALIO;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelsAllItems;
        private System.Windows.Forms.ToolStripMenuItem mnuLabelsSelectedItems;
        private System.Windows.Forms.GroupBox grpProduct;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.ToolStripButton btnReplacements;
        /// <summary>
        /// Read by ZapiszDane only for the rule that blocks archiving a library linked to a
        /// product.
        /// </summary>
        private System.Windows.Forms.CheckBox chkIsArchive;

        #endregion
    }
}
