/*
 * Builds and runs a report whose layout and SQL come from a SelvaRioReport passed to the
 * constructor. On Load, PrepareReport checks the query definition and creates one input control
 * per report field in flpFields; Date fields go to the uxDates tree instead. It also registers the
 * report's SQL functions and, when needed, opens a dedicated connection and runs the temp-table
 * statement. After that, m_isInitialized is set, and every change to a parameter control, date
 * pick, resize or refresh calls ReloadData. ReloadData turns the controls into SqlParameters
 * through GenerateSqlParams, runs the optional pre-query and binds dgElements. The same parameter
 * set also drives printing headers (GenerateFieldsMap) and label printing, where the values are
 * written into the SQL text.
 */
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Articles;
using magazyn.Forms.Utils;
using magazyn.GridToolbar.UI;
using magazyn.HintTextBoxNS;
using magazyn.DalnoZa.Utils;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model;
using magazyn.MIRALIO;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.DedicatedReports
{
    /// <summary>
    /// Okno z raportem opisanym uzytkownikowi wg klasy Logika.SelvaRioReport
    /// </summary>
    public partial class frmDedicatedReport : SelvaRioReportForm
    {
        /// <summary>
        /// Placeholder names that GetPredefinedSqlParams looks for in SQL text; each one found gets
        /// a value from the application's current context rather than from a control.
        /// </summary>
        private const string WarehouseParam = "@WarehouseID";
        private const string LangParam = "@Lang";
        private const string UserParam = "@UserID";
        private const string MCAParam = "@MainCompanyID";
        /// <summary>
        /// Height of every parameter panel: 2 px taller than the 20 px label and editors placed at
        /// y = 0 inside it.
        /// </summary>
        private const int PanelHeight = 22;

        /// <summary>
        /// Report definition; set once in the constructor, which rejects null, so the other methods
        /// use it without checks.
        /// </summary>
        private SelvaRioReport m_report;
        /// <summary>
        /// Stays false until PrepareReport has finished; ReloadData returns at once while it is
        /// false. Control events raised during setup (default values, combo binding, NumericUpDown
        /// text reset) therefore never query the database. If Load fails, the form never loads data
        /// at all.
        /// </summary>
        private bool m_isInitialized;

        /// <summary>
        /// Map containing fields components
        /// </summary>
        private Dictionary<SelvaRioReportField, Control> m_mapFieldToCtrl = new Dictionary<SelvaRioReportField, Control>();

        /// <summary>
        /// Stays null unless the report has a temp-table or pre-query statement. When set, the same
        /// connection is shared with the grid's DAO and closed in FormClosed.
        /// </summary>
        private SqlConnection m_sqlConnection;

        /// <summary>
        /// Only builds the form and its title; the report is not validated or built until Load.
        /// </summary>
        public frmDedicatedReport(SelvaRioReport report)
        {
            if (report == null)
            {
                // Fails before InitializeComponent, so no controls exist for a null definition.
                throw new ArgumentNullException("report");
            }

            this.m_report = report;
            // Controls must exist before T.Translate is given the form.
            InitializeComponent();
            T.Translate(this);

            this.Text = m_report.Name;
            // ReportName is set from the same name as the title.
            this.ReportName = m_report.Name;
        }

        /// <summary>
        /// Przygotowanie parametrow zapytania oraz pierwsze zaladowanie danych
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDedicatedReport_Load(object sender, EventArgs e)
        {
            // Any exception from the steps below is shown to the user and not rethrown. The form
            // stays open with m_isInitialized false.
            try
            {
                //sprawdz czy jest zapisany jakis custom rozmiar kolumn dla
                //zasobu Dedicated raport - chodzi o to zeby porownac tylko nazwe zasobu a nie
                //koncowke zasobu:docID
                if (dgElements.DAO.ExistSettings(GetDgElementsCustomSessionKey()))
                {
                    //wymus zaladowanie sesji gdy powstaje formatka
                    //modyfikujemy tylko key
                    dgElements.Session.KeyMode = SessionKeyModes.Predefined;
                    // Settings are found under one key built from the report name. Reports with
                    // the same name share column settings. FormClosed switches to the same key.
                    dgElements.Session.Key = GetDgElementsCustomSessionKey();
                }

                // Must run before m_isInitialized is set, so that values assigned while building
                // controls do not trigger queries.
                PrepareReport();

                //set grid toolbar visibility
                gridToolbar.ShowBtnOpen = (!String.IsNullOrEmpty(m_report.Query.OnClickOpenDocumentID) || !String.IsNullOrEmpty(m_report.Query.OnClickOpenItemID));
                // History opens an article, so it depends only on the item-id column. Open also
                // accepts a document-id column.
                gridToolbar.ShowBtnHistory = (!String.IsNullOrEmpty(m_report.Query.OnClickOpenItemID));

                PreparePrintoutButtons(gridToolbar);

                // Only now may parameter changes reload. The explicit ReloadData that follows does
                // the first load.
                m_isInitialized = true;
                ReloadData();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Nie udało się przygotować raportu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Validates the query definition and builds the parameter UI, the control map and the
        /// optional SQL session state. It throws on a missing Query, IdColumn or Sql, or on an
        /// unsupported field type. Load reports any of these as a failed preparation.
        /// </summary>
        private void PrepareReport()
        {
            #region Validate report fields availability
            if (m_report.Query == null)
            {
                throw new Exception("No Query part");
            }
            if (string.IsNullOrEmpty(m_report.Query.IdColumn))
            {
                throw new Exception("No Query.IDColumn value");
            }
            if (string.IsNullOrEmpty(m_report.Query.Sql))
            {
                throw new Exception("No Query.Sql value");
            }
            // Column 0 of tlpBottom has a default (auto-size) style. Width 0 hides the date tree
            // unless a Date field below widens it back to 180.
            this.uxDates.Width = 0;
            #endregion

            #region Create report params controls
            // The Graphics object is needed only to measure label text, and is disposed after the
            // loop.
            using (Graphics grfx = CreateGraphics())
            {
                foreach (SelvaRioReportField field in m_report.Fields)
                {
                    #region DateBox
                    if (field.Type == SelvaRioReportFieldTypes.Date)
                    {
                        // A Date field gets no panel of its own. It reuses uxDates, whose range
                        // later supplies two SQL parameters.
                        this.uxDates.Width = 180;
                        this.uxDates.Tag = field;
                        m_mapFieldToCtrl.Add(field, this.uxDates);
                    }
                    #endregion
                    else
                    {
                        Panel pnlsingle = new Panel();

                        Label lblDesc = new Label();
                        lblDesc.Text = T.R(field.Name);
                        lblDesc.TextAlign = ContentAlignment.MiddleRight;
                        lblDesc.AutoSize = false;
                        // The width comes from measuring field.Name in the label font, plus 10 px.
                        // For example, a name measuring 60 px gives a 70 px label, so the editor
                        // starts at x = 75 and the panel is 70 + 200 + 10 = 280 px wide.
                        lblDesc.Size = new System.Drawing.Size((int)grfx.MeasureString(field.Name, lblDesc.Font).Width + 10, 20);
                        lblDesc.Location = new System.Drawing.Point(0, 0);
                        pnlsingle.Controls.Add(lblDesc);

                        #region Combo
                        if (field.Type == SelvaRioReportFieldTypes.Combo)
                        {
                            ComboBox cbSingle = new ComboBox();
                            cbSingle.Location = new System.Drawing.Point(lblDesc.Right + 5, 0);
                            cbSingle.Size = new System.Drawing.Size(200, 20);
                            cbSingle.DropDownStyle = ComboBoxStyle.DropDownList;
                            cbSingle.FormattingEnabled = true;

                            // The combo's own SQL can use the same
                            // @WarehouseID/@Lang/@UserID/@MainCompanyID placeholders as the report
                            // query.
                            db.BindComboFromSQL(cbSingle, field.Sql, field.IdColumn, field.NameColumn, GetPredefinedSqlParams(field.Sql));

                            // Each editor's change event is wired to fieldControl_ValueChanged, so
                            // any edit reloads the grid once initialization is done.
                            cbSingle.SelectedValueChanged += new EventHandler(fieldControl_ValueChanged);
                            m_mapFieldToCtrl.Add(field, cbSingle);

                            pnlsingle.Width = lblDesc.Width + cbSingle.Width + 10;
                            pnlsingle.Height = PanelHeight;
                            pnlsingle.Controls.Add(cbSingle);
                        }
                        #endregion
                        #region HintTextBox
                        else if (field.Type == SelvaRioReportFieldTypes.LORMENEX)
                        {
                            var hint = new HintTextBox();
                            hint.Size = new System.Drawing.Size(200, 20);
                            hint.Location = new System.Drawing.Point(lblDesc.Right + 5, 0);
                            hint.HintTextBoxMode = HintTextBoxModes.ComboBox;
                            hint.Tag = field;
                            // The lookup SQL goes through
                            // DedicatedColumnsInjector.AddDedicatedColumns, just as the main query
                            // does, before binding with the field's id and name columns.
                            hint.Bind(DedicatedColumnsInjector.AddDedicatedColumns(field.Sql), field.IdColumn, field.NameColumn,
                                GetPredefinedSqlParams(field.Sql));
                            hint.SelectedItemChanged += new EventHandler<EventArgs>(fieldControl_ValueChanged);

                            m_mapFieldToCtrl.Add(field, hint);

                            pnlsingle.Width = lblDesc.Width + hint.Width + 10;
                            pnlsingle.Height = PanelHeight;
                            pnlsingle.Controls.Add(hint);
                        }
                        #endregion
                        #region Text
                        else if (field.Type == SelvaRioReportFieldTypes.Text)
                        {
                            TextBox txt = new TextBox();
                            txt.Size = new System.Drawing.Size(200, 20);
                            txt.Location = new System.Drawing.Point(lblDesc.Right + 5, 0);
                            txt.Tag = field;
                            txt.TextChanged += new EventHandler(fieldControl_ValueChanged);
                            m_mapFieldToCtrl.Add(field, txt);

                            pnlsingle.Width = lblDesc.Width + txt.Width + 10;
                            pnlsingle.Height = PanelHeight;
                            pnlsingle.Controls.Add(txt);
                        }
                        #endregion
                        #region DateTimePicker
                        else if (field.Type == SelvaRioReportFieldTypes.DateTimePicker)
                        {
                            var date = new DateTimePicker();
                            date.Size = new System.Drawing.Size(200, 20);
                            date.Location = new System.Drawing.Point(lblDesc.Right + 5, 0);
                            date.Tag = field;
                            date.ValueChanged += new EventHandler(fieldControl_ValueChanged);
                            m_mapFieldToCtrl.Add(field, date);

                            pnlsingle.Width = lblDesc.Width + date.Width + 10;
                            pnlsingle.Height = PanelHeight;
                            pnlsingle.Controls.Add(date);
                        }
                        #endregion
                        #region NumericInt
                        else if (field.Type == SelvaRioReportFieldTypes.NumericInt)
                        {
                            NumericUpDown num = new NumericUpDown();
                            num.Size = new System.Drawing.Size(200, 20);
                            num.Location = new System.Drawing.Point(lblDesc.Right + 5, 0);
                            num.Tag = field;
                            num.TextChanged += new EventHandler(fieldControl_ValueChanged);

                            num.Minimum = field.MinValue;
                            num.Maximum = field.MaxValue;
                            // Empty text is the "no value" state: GenerateSqlParams sends DBNull
                            // for it. A default from the definition is applied only after the
                            // range is set.
                            num.Text = "";

                            m_mapFieldToCtrl.Add(field, num);

                            pnlsingle.Width = lblDesc.Width + num.Width + 10;
                            pnlsingle.Height = PanelHeight;
                            pnlsingle.Controls.Add(num);

                            int defVal;
                            if (!string.IsNullOrEmpty(field.DefaultValue) && int.TryParse(field.DefaultValue, out defVal))
                            {
                                // The NumericUpDown Value setter rejects values outside
                                // Minimum..Maximum. A default outside the field's
                                // MinValue..MaxValue range therefore throws and fails the whole
                                // Load.
                                num.Value = defVal;
                            }
                        }
                        #endregion
                        #region NumericDecimal
                        else if (field.Type == SelvaRioReportFieldTypes.NumericDec)
                        {
                            LMTextBox dec = new LMTextBox();
                            dec.Size = new System.Drawing.Size(200, 20);
                            dec.Location = new System.Drawing.Point(lblDesc.Right + 5, 0);
                            dec.Tag = field;
                            dec.TextChanged += new EventHandler(fieldControl_ValueChanged);

                            dec.ValueType = ValueTypes.Decimal;
                            dec.MinValue = field.MinValue;
                            dec.MaxValue = field.MaxValue;
                            // Starts empty. A parsable decimal default then replaces it, while an
                            // unparsable one is ignored.
                            dec.Text = "";
                            dec.PrecisionType = PrecisionTypes.Amount;

                            m_mapFieldToCtrl.Add(field, dec);

                            pnlsingle.Width = lblDesc.Width + dec.Width + 10;
                            pnlsingle.Height = PanelHeight;
                            pnlsingle.Controls.Add(dec);

                            decimal defVal;
                            if (!string.IsNullOrEmpty(field.DefaultValue) && decimal.TryParse(field.DefaultValue, out defVal))
                            {
                                dec.Value = defVal;
                            }
                        }
                        #endregion
                        #region CheckBox
                        else if (field.Type == SelvaRioReportFieldTypes.Check)
                        {
                            // A checkbox shows its own caption, so the measured label is dropped.
                            // The panel width then follows the checkbox alone.
                            pnlsingle.Controls.Remove(lblDesc); //checkbox has inly one label, and its the label itself

                            CheckBox chk = new CheckBox();
                            chk.AutoSize = true;

                            chk.Text = field.Name;
                            chk.Location = new System.Drawing.Point(0, 0);
                            chk.Tag = field;
                            chk.CheckedChanged += new EventHandler(fieldControl_ValueChanged);
                            m_mapFieldToCtrl.Add(field, chk);

                            pnlsingle.Controls.Add(chk);

                            pnlsingle.Height = PanelHeight;
                            pnlsingle.Width = chk.Width + 10;
                        }
                        #endregion
                        else
                        {
                            // Any type not handled above aborts preparation. GenerateSqlParams and
                            // GenerateFieldsMap have matching else branches that throw too.
                            throw new Exception("Unsupported type of SelvaRioReportFieldTypes");
                        }

                        // Panels are added in the order of m_report.Fields and wrap inside
                        // flpFields.
                        flpFields.Controls.Add(pnlsingle);

                        #region SetInitialValue
                        // Only combos get their default here, after binding. An integer default is
                        // tried first, because bound ids are usually numeric. Otherwise the raw
                        // string is used, for example "PL" stays a string value.
                        if (!string.IsNullOrEmpty(field.DefaultValue) && field.Type == SelvaRioReportFieldTypes.Combo)
                        {
                            int defVal;
                            if (int.TryParse(field.DefaultValue, out defVal))
                            {
                                ((ComboBox)m_mapFieldToCtrl[field]).SelectedValue = defVal;
                            }
                            else
                            {
                                ((ComboBox)m_mapFieldToCtrl[field]).SelectedValue = field.DefaultValue;
                            }
                        }
                        #endregion
                    }
                }
            }
            #endregion

            //Automatically set panel height to fit all parameters controls
            if (this.flpFields.Controls.Count > 0)
            {
                // The height is taken from the last panel's bottom edge plus the bottom padding.
                // For example, a last panel ending at y = 25 with padding 0 gives a height of 25.
                // With no panels the row collapses to 0.
                flpFields.Height = flpFields.Controls[flpFields.Controls.Count - 1].Bottom + flpFields.Padding.Bottom;
            }
            else
            {
                flpFields.Height = 0;
            }

            #region Optional hiddencolumn containing LORMENEX for pasting HYPERLINK
            if (!string.IsNullOrEmpty(m_report.Query.LormenexColumn))
            {
                // Only runs when the query names a LormenexColumn.
                gridToolbar.ShowHintTextBox(m_report.Query.LormenexColumn, 100);
            }
            #endregion

            #region Register SQL functions
            //register sql funcitons
            foreach (var fun in m_report.SqlFunctions)
            {
                // Functions are registered on every form load, before any data query, so the
                // report SQL can call them.
                CreateSqlFunction(fun);
            }
            #endregion

            // we need to run any sql statement for temp table creation. We must use singleconnection
            // to temporarily store data in it. We cannot afford to use pool.
            #region Create and use single connection
            if (!Str.IsEmpty(m_report.CreateTempTableStatement) || !Str.IsEmpty(m_report.PreQueryStatement))
            {
                // Keeping this connection as the grid DAO's ExternalSqlConn makes the temp-table
                // statement, every pre-query and the grid query run in one SQL Server session,
                // which session-scoped temp tables need.
                m_sqlConnection = db.GetConnection();
                dgElements.DAO.ExternalSqlConn = m_sqlConnection;

                // The temp-table statement runs once here, while PreQueryStatement runs on every
                // ReloadData. Both use the connection's ConnectionTimeout as the command timeout.
                if (!Str.IsEmpty(m_report.CreateTempTableStatement) &&
                    !db.SqlNonQueryQC(m_sqlConnection, m_report.CreateTempTableStatement,
                    m_sqlConnection.ConnectionTimeout))
                {
                    ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
                }
            }
            #endregion
        }

        /// <summary>
        /// Replaces a report function in two steps, drop then create. Either failing is reported
        /// through ExceptionHelper.ThrowLMExceptionSoft with the function name, and the create step
        /// is not reached if the drop fails.
        /// </summary>
        private void CreateSqlFunction(SelvaRioReportFunction fun)
        {
            //najpierw usun
            if (!db.SqlNonQueryQ(db.R("DedicatedReports.DRF_Drop.sql").Replace("@Fun",
                fun.Name)))
            {
                // The function name goes into the drop script by plain text replacement of @Fun,
                // not as an SQL parameter.
                ExceptionHelper.ThrowLMExceptionSoft(Str.FormatMessage(T.R("Błąd podczas dodawania funkcji SQL @1 do bazy danych: @2"),
                    fun.Name, db.LastError));
            }
            //dodaj nowa
            if (!db.SqlNonQueryQ(fun.Body))
            {
                ExceptionHelper.ThrowLMExceptionSoft(Str.FormatMessage(T.R("Błąd podczas dodawania funkcji SQL @1 do bazy danych: @2"),
                    fun.Name, db.LastError));
            }
        }

        /// <summary>
        /// Shared by every generated editor, whatever its event signature, so all parameter edits
        /// funnel into one reload path.
        /// </summary>
        private void fieldControl_ValueChanged(object sender, EventArgs e)
        {
            ReloadData();
        }

        #region UI event handlers

        private void uxDates_WybranoDaty(object sender, EventArgs e)
        {
            ReloadData();
        }
        #endregion

        #region Private logic
        /// <summary>
        /// Przygotuj parametry do zapytania SQL wg tego co wpisal wlasnie uzytkownik
        /// </summary>
        /// <returns></returns>
        private List<SqlParameter> GenerateSqlParams()
        {
            #region Prepare parameters for sql
            // Builds one named parameter per mapped field from the control's current state. Date
            // fields add two parameters: SqlParam gets DataOd and SqlParam2 gets DataDo.
            List<SqlParameter> lstSqlParams = new List<SqlParameter>();
            foreach (var pair in m_mapFieldToCtrl)
            {
                SelvaRioReportField field = pair.Key;

                #region Date
                if (field.Type == SelvaRioReportFieldTypes.Date)
                {
                    lstSqlParams.Add(new SqlParameter(field.SqlParam, uxDates.DataOd));
                    lstSqlParams.Add(new SqlParameter(field.SqlParam2, uxDates.DataDo));
                }
                #endregion
                #region Hint
                else if (field.Type == SelvaRioReportFieldTypes.LORMENEX)
                {
                    lstSqlParams.Add(new SqlParameter(field.SqlParam,
                        ((HintTextBox)pair.Value).SelectedID.NullableLORMENEX()));
                }
                #endregion
                #region Text
                else if (field.Type == SelvaRioReportFieldTypes.Text)
                {
                    // Text is wrapped for LIKE matching: "abc" becomes "%abc%". An empty box sends
                    // DBNull so the SQL can treat the filter as absent.
                    lstSqlParams.Add(new SqlParameter(field.SqlParam,
                        (!string.IsNullOrEmpty(pair.Value.Text)) ? (object)("%" + pair.Value.Text + "%") : DBNull.Value));
                }
                #endregion
                #region NumericInt
                else if (field.Type == SelvaRioReportFieldTypes.NumericInt)
                {
                    // Empty text means DBNull. Otherwise the NumericUpDown value is cast to int,
                    // for example 12 gives 12.
                    lstSqlParams.Add(new SqlParameter(field.SqlParam,
                        (string.IsNullOrEmpty(((NumericUpDown)pair.Value).Text) ? (object)DBNull.Value : (int)((NumericUpDown)pair.Value).Value)));
                }
                #endregion
                #region NumericDec
                else if (field.Type == SelvaRioReportFieldTypes.NumericDec)
                {
                    lstSqlParams.Add(new SqlParameter(field.SqlParam, ((LMTextBox)pair.Value).DecValue));
                }
                #endregion
                #region Combo
                else if (field.Type == SelvaRioReportFieldTypes.Combo)
                {
                    // The selected value is passed through NullableObj before becoming the
                    // parameter value.
                    lstSqlParams.Add(new SqlParameter(field.SqlParam, ((ComboBox)pair.Value).SelectedValue.NullableObj()));
                }
                #endregion
                #region Check
                else if (field.Type == SelvaRioReportFieldTypes.Check)
                {
                    // Sent as a bool value, taken straight from Checked.
                    lstSqlParams.Add(new SqlParameter(field.SqlParam, ((CheckBox)pair.Value).Checked));
                }
                #endregion
                #region DateTimePicker
                else if (field.Type == SelvaRioReportFieldTypes.DateTimePicker)
                {
                    lstSqlParams.Add(new SqlParameter(field.SqlParam, ((DateTimePicker)pair.Value).Value));
                }
                #endregion
                else
                {
                    throw new Exception("unknown type of dedicated report field");
                }
            }

            // Predefined parameters come after the field parameters and are added for both the
            // main SQL and the pre-query when either mentions them, each name once.
            lstSqlParams.AddRange(GetPredefinedSqlParams(m_report.Query.Sql));

            if (!Str.IsEmpty(m_report.PreQueryStatement))
            {
                // ToArray materializes the filtered set before AddRange starts inserting, so each
                // pre-query placeholder is compared against the list as it stood. For example,
                // @Lang used in both statements is added once, from the main SQL.
                lstSqlParams.AddRange(GetPredefinedSqlParams(m_report.PreQueryStatement)
                    .Where(p => !lstSqlParams.Any(q => string.Equals(q.ParameterName, p.ParameterName, StringComparison.OrdinalIgnoreCase)))
                    .ToArray());
            }
            #endregion

            return lstSqlParams;
        }

        /// <summary>
        /// Pobiera dane z bazy do grida.
        /// Parsuje wszystkie etykiety z formatki wczytuje parametry z bazy i weryfikuje sobie, co odczytac.
        /// </summary>
        private void ReloadData()
        {
            // Skips all work before initialization; see m_isInitialized.
            if (!m_isInitialized) return;

            // Parameters are rebuilt on every reload, so the pre-query and the grid always see the
            // controls' current values.
            List<SqlParameter> lstSqlParams = GenerateSqlParams();

            #region Prepare data
            if (!Str.IsEmpty(m_report.PreQueryStatement))
            {
                // A progress window is shown only when a pre-query exists, because that statement
                // runs synchronously before binding.
                frmOperationInProgress frm2 = new frmOperationInProgress(T.R("Przygotowywanie raportu. Proszę czekać..."));
                frm2.Show(this);
                // Lets the progress window paint before the blocking database call starts.
                Application.DoEvents(); //dodane zeby zawsze wyświetlana


                // m_sqlConnection is never null here: PrepareReport opens it whenever
                // PreQueryStatement is not empty.
                if (!db.SqlNonQueryQC(m_sqlConnection, m_report.PreQueryStatement,
                    m_sqlConnection.ConnectionTimeout, lstSqlParams.ToArray()))
                {
                    frm2.ForceClose();
                    MsgBox.ShowError("Przygotowanie raportu nie powiodło się: @1", db.LastError);
                    // A failed pre-query stops the reload, so the grid keeps its previous data and
                    // no bind is attempted.
                    return;
                }

                frm2.ForceClose();
            }
            #endregion

            #region Set initial sort parameters
            if (!string.IsNullOrEmpty(m_report.Query.SortColumn))
            {
                dgElements.SortedColumn = m_report.Query.SortColumn;
                // The report's sort is set again on every reload, before Bind. Any sort the user
                // picked in the grid is replaced by the configured one.
                dgElements.SortAscending = m_report.Query.SortAsc;
            }
            #endregion

            #region Bind grid to parsed SQL and load data
            dgElements.HiddenColumnsThreshold = -1;

            string sql = DedicatedColumnsInjector.AddDedicatedColumns(m_report.Query.Sql);

            // force to recompile sql every time it's used
            dgElements.DAO.SqlOptionRecompile = m_report.Query.SqlOptionRecompile;

            // override default timeout
            if (m_report.Query.Timeout > 0)
            {
                // Applied only for positive values; zero or negative keeps whatever timeout the
                // DAO already has.
                dgElements.DAO.Timeout = m_report.Query.Timeout;
            }

            // Rows are keyed by the report's IdColumn, which PrepareReport requires to be
            // non-empty.
            dgElements.Bind(sql, m_report.Query.IdColumn, lstSqlParams.ToArray());

            #endregion
        }

        private void frmDedicatedReport_ResizeEnd(object sender, EventArgs e)
        {
            // Every end of a resize rebinds the grid with the current parameters, and runs the
            // pre-query again when one is defined.
            ReloadData();
        }

        private SqlParameter[] GetPredefinedSqlParams(string sql)
        {
            List<SqlParameter> lst = new List<SqlParameter>();

            if (sql.IndexOf(WarehouseParam, StringComparison.CurrentCultureIgnoreCase) != -1)
                lst.Add(new SqlParameter(WarehouseParam, Magazyny.AktualnyMagazyn.Id));

            if (sql.IndexOf(LangParam, StringComparison.CurrentCultureIgnoreCase) != -1)
                lst.Add(new SqlParameter(LangParam, T.Language));

            if (sql.IndexOf(UserParam, StringComparison.CurrentCultureIgnoreCase) != -1)
                lst.Add(new SqlParameter(UserParam, Ustawienia.IdUzytkownika));

            if (sql.IndexOf(MCAParam, StringComparison.CurrentCultureIgnoreCase) != -1)
                lst.Add(new SqlParameter(MCAParam, ContractorDAO.Instance.GetMainCompanyAccountID()));

            return lst.ToArray();
        }

        #endregion

        #region Form logic

        /// <summary>
        /// Odswiezanie zakladki z raportem (kazdej) - odswiezenie wg aktualnych parametrow wpisanych przez uzytkownika
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDedicatedReport_RefreshView(object sender, EventArgs e)
        {
            // Reloads with whatever the parameter controls hold at the time of the refresh.
            ReloadData();
        }

        #endregion

        #region virtual methods for derived classes
        /// <summary>
        /// </summary>
        /// <returns>Map field name - field value for printing on fakeprinter
        /// </returns>
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // Builds name-to-text pairs for the printout header. It returns an empty map when
            // there is no report, and otherwise always includes the current warehouse name.
            Dictionary<string, string> map = new Dictionary<string, string>();
            if (m_report == null)
            {
                return map;
            }

            map["Nazwa Magazynu"] = Magazyny.AktualnyMagazyn.Nazwa;

            #region uzyte przy drukowaniu reporta do acrobata
            foreach (var pair in m_mapFieldToCtrl)
            {
                var field = pair.Key;

                #region Date
                if (field.Type == SelvaRioReportFieldTypes.Date)
                {
                    // The date range is stored under two fixed translated labels rather than the
                    // field's name.
                    map[T.R("Data od")] = uxDates.DataOd.ToShortDateString();
                    map[T.R("Data do")] = uxDates.DataDo.ToShortDateString();
                }
                #endregion
                #region Hint
                else if (field.Type == SelvaRioReportFieldTypes.LORMENEX)
                {
                    // An empty selection prints as "---" instead of a blank.
                    map[field.Name] = string.IsNullOrEmpty(((HintTextBox)pair.Value).Text) ? "---" : ((HintTextBox)pair.Value).Text;
                }
                #endregion
                #region Text
                else if (field.Type == SelvaRioReportFieldTypes.Text)
                {
                    map[field.Name] = pair.Value.Text;
                }
                #endregion
                #region DateTimePicker
                else if (field.Type == SelvaRioReportFieldTypes.DateTimePicker)
                {
                    map[field.Name] = ((DateTimePicker)pair.Value).Value.ToString();
                }
                #endregion
                #region NumericInt
                else if (field.Type == SelvaRioReportFieldTypes.NumericInt)
                {
                    map[field.Name] = ((NumericUpDown)pair.Value).Value.ToString();
                }
                #endregion
                #region NumericDec
                else if (field.Type == SelvaRioReportFieldTypes.NumericDec)
                {
                    // Formatted with Fmt.FormatIlosci().
                    map[field.Name] = ((LMTextBox)pair.Value).DecValue.ToString(Fmt.FormatIlosci());
                }
                #endregion
                #region Combo
                else if (field.Type == SelvaRioReportFieldTypes.Combo)
                {
                    // convert to more readable
                    map[field.Name] = pair.Value.Text;
                }
                #endregion
                #region Check
                else if (field.Type == SelvaRioReportFieldTypes.Check)
                {
                    // A checkbox prints as translated Tak/Nie rather than true/false.
                    map[field.Name] = ((CheckBox)pair.Value).Checked ? T.R("Tak") : T.R("Nie");
                }
                #endregion
                else
                {
                    throw new Exception("unknown type of dedicated report field");
                }
            }
            #endregion

            if (m_report.HeaderFields != null)
            {
                // Each header field runs its own scalar SQL with the same parameters as the grid.
                List<SqlParameter> lstSqlParams = GenerateSqlParams();
                foreach (var field in m_report.HeaderFields)
                {
                    SqlParameter[] sqlparms = new SqlParameter[lstSqlParams.Count];
                    // Every header query gets its own array, copied from the shared list.
                    lstSqlParams.CopyTo(sqlparms);
                    object res = db.SqlObjectQ(field.SqlQuery, sqlparms);
                    if (res != null)
                    {
                        // Values already in the map, such as field values and the warehouse name,
                        // win over header query results with the same name. A null result is
                        // skipped.
                        if (!map.ContainsKey(field.Name))
                        {
                            map[field.Name] = res.ToString();
                        }
                    }
                }
            }

            return map;
        }
        #endregion

        private void dgElements_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            OpenSelectedRow();
        }

        private void dgElements_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e)
        {
            // Sets Serverd on the event before the error is shown.
            e.Serverd = true;

            // The exception is wrapped together with the report definition. When the event carries
            // no exception, the message shows "<pusty>".
            MsgBox.ShowError(new DedicatedReportException(m_report, e.Exception),
                "Nie udało się odczytać danych. Sprawdź czy połączenie sieciowe działa poprawnie i ponów próbę odczytu danych. Szczegóły problemu: @1",
                e.Exception != null ? e.Exception.Message : "<pusty>");
        }

        void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            OpenSelectedRow();
        }

        /// <summary>
        /// The document-id column takes precedence: when it is configured, the item column is never
        /// checked, even if the document cell is empty. Nothing opens unless the selected cell
        /// holds an int and Program.g_FormaGlowna exists.
        /// </summary>
        private void OpenSelectedRow()
        {
            Dictionary<String, object> dict = dgElements.GetFirstSelectedRow();
            if (!string.IsNullOrEmpty(m_report.Query.OnClickOpenDocumentID))
            {
                if (dict.ContainsKey(m_report.Query.OnClickOpenDocumentID))
                {
                    object obj = dict[m_report.Query.OnClickOpenDocumentID];
                    if (obj is int && Program.g_FormaGlowna != null)
                    {
                        OpenDocument((int)obj, m_report.Query.OnClickOpenDocumentID);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(m_report.Query.OnClickOpenItemID))
            {
                if (dict.ContainsKey(m_report.Query.OnClickOpenItemID))
                {
                    object obj = dict[m_report.Query.OnClickOpenItemID];
                    if (obj is int && Program.g_FormaGlowna != null)
                    {
                        FormDispatcher.OpenItemForm((int)obj);
                    }
                }
            }
        }

        private void OpenDocument(int id, string columnName)
        {
            // A case-insensitive match on "IDOrder" first asks OrderDAO for the order's RRM type
            // and passes it on. Every other column opens the document by id alone.
            if (String.Compare(columnName, "IDOrder", true) == 0)
            {
                /*
                 * intercept zlecenie! sprawdz czy jest przyjeciem czy wydaniem
                 */
                RRM rrmType = (new OrderDAO()).GetDocumentType(id);
                Program.g_FormaGlowna.OtworzDokument(id, rrmType);
            }
            else
            {
                Program.g_FormaGlowna.OtworzDokument(id);
            }
        }

        private void frmDedicatedReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Switches the grid to the report-name key that Load checks with ExistSettings, so the
            // next form for this report finds the same settings.
            dgElements.Session.KeyMode = SessionKeyModes.Predefined;
            dgElements.Session.Key = GetDgElementsCustomSessionKey();

            if (m_sqlConnection != null)
            {
                // The grid is detached from the connection before it is closed, so it does not
                // keep a reference to a closed connection.
                this.dgElements.DAO.ExternalSqlConn = null;
                this.m_sqlConnection.Close();
                this.m_sqlConnection = null;
            }
        }

        private string GetDgElementsCustomSessionKey()
        {
            // For example, a report named "Stany" gives "frmDedicatedReport_dgElementsStany".
            // Str.TrimLength limits the key to 150.
            return Str.TrimLength("frmDedicatedReport_dgElements" + m_report.Name, 150);
        }

        private void mnuEtykiety_Click(object sender, EventArgs e)
        {
            // The label printout gets a self-contained SQL string with no parameter objects.
            string sql = DedicatedColumnsInjector.AddDedicatedColumns(m_report.Query.Sql);

            //replace sql params with real values
            foreach (var param in GenerateSqlParams())
            {
                // Each parameter name is replaced case-insensitively with its value rendered by
                // ToSQLStringObj. The statement handed to frmWydrukEtykiet carries the current
                // filter values inline.
                sql = sql.ReplaceNoCase(param.ParameterName, param.Value.ToSQLStringObj());
            }
            var frm = new frmWydrukEtykiet(TemplateType.EtykietyRaportów, sql);
            // The report name selects the template subtype, so templates are kept per report.
            frm.TemplateSubType = m_report.Name;
            frm.ShowDialog(this);
        }

        private void gridToolbar_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            // Without an item-id column there is nothing to show history for; the button is also
            // hidden in that case by Load.
            if (String.IsNullOrEmpty(m_report.Query.OnClickOpenItemID)) return;

            Dictionary<string, object> dict = dgElements.GetFirstSelectedRow();
            if (dict.ContainsKey(m_report.Query.OnClickOpenItemID))
            {
                object obj = dict[m_report.Query.OnClickOpenItemID];
                if (obj is int)
                {
                    // Opens the history only when the selected row's item cell holds an int; any
                    // other value is ignored.
                    Program.g_FormaGlowna.OtworzFormeMDI(new frmArticlesHistory((int)obj));
                }
            }
        }
    }
}
