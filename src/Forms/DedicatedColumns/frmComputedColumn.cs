/*
 * Lets the user build a numeric SQL expression for a computed dedicated column on one table,
 * either by typing or by clicking buttons that append operators, column references and UDF calls.
 * On load it creates the operator buttons and, depending on the table name passed to the
 * constructor, the column, dedicated-column and UDF buttons; each button carries a CCButtonTag
 * that btn_Click turns into text. Check and OK both run VerifyExpression, which runs the
 * expression against the table, and the dialog closes with OK only when that run yields a number.
 * Callers read the result through Expression, which wraps divisors that contain letters in
 * NULLIF(..., 0) using the NullifyDivision state machine and ReplaceSection, then wraps the whole
 * expression in ISNULL(..., 0).
 */
using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;



namespace magazyn.Forms.DedicatedColumns
{
    public partial class frmComputedColumn : Form
    {
        /// <summary>
        /// Table the expression is defined for; it decides which buttons appear and is concatenated
        /// into the verification queries.
        /// </summary>
        private string m_table;

        /// <summary>
        /// A null or empty table throws; expression is only the starting text of the editor.
        /// </summary>
        public frmComputedColumn(string table, string expression)
        {
            if (string.IsNullOrEmpty(table))
                throw new ArgumentNullException(table);
            m_table = table;

            // Must run before txtExpression is touched, because it creates the control.
            InitializeComponent();
            T.Translate(this);

            txtExpression.Text = expression;
        }




        #region Properties

        /// <summary>
        /// Each entry becomes a square button whose text is appended verbatim; NullifyDivision also
        /// treats '%' as an operator even though no button offers it.
        /// </summary>
        private string[] m_operators = new string[] { "+", "-", "*", "/", "(", ")" };

        /// <summary>
        /// Read-only result; it is rebuilt from the text box on every read, and VerifyExpression
        /// reads it as well, so the text that gets verified is the same protected text callers
        /// receive.
        /// </summary>
        public string Expression
        {
            get
            {
                string exp = SqlUtils.SecureString(this.txtExpression.Text);
                try
                {
                    // Each pass wraps one more divisor; the loop stops at the first pass that
                    // reports no successful final replacement.
                    bool modified = false;
                    while (NullifyDivision(ref exp))
                        modified = true;
                    // A pass can rewrite exp inside its loop and still return false, so the string
                    // comparison catches changes that the flag misses; e.g. "a/b+c" becomes
                    // "a/NULLIF(b, 0)+c" while NullifyDivision returns false.
                    if (!modified && exp == SqlUtils.SecureString(this.txtExpression.Text)) // no '/' operator found
                        return exp;

                    // NULLIF makes a zero divisor NULL, so the division yields NULL instead of
                    // failing, and this outer ISNULL turns that NULL into 0; e.g.
                    // "ISNULL(a/NULLIF(b, 0), 0)" with b = 0 gives 0.
                    exp = "ISNULL(" + exp + ", 0)";
                    return exp;
                }
                catch (Exception ex)
                {
                    // Any exception during the rewrite falls back to the unprotected text, after
                    // logging and warning the user with the original and partly rewritten
                    // expressions.
                    Trace.TraceWarning("Nie udało się zNULLIFikować wyrażenia: \n" +
                        this.txtExpression.Text + "\n\n NULLIFIED: " + exp + "\n Błąd: " + ex?.ToString());
                    MsgBox.ShowWarning("W definiowanym wyrażeniu wykryto operator dzielenia ale nie udało się wprowadzić kodu zabezpieczającego przed wystąpieniem " +
                        "błędu 'dzielenie przez zero'. Proszę zabezpieczyć definicję wyrażenia we własnym zakresie. " +
                        "Szczegóły nieudanej próby: Wyrażenie oryginalne: @1, wyrażenie wygenerowane: @2, komunikat o błędzie: @3",
                        this.txtExpression.Text, exp, ex.Message);
                    return SqlUtils.SecureString(this.txtExpression.Text);
                }
            }
        }

        #endregion


        #region UI events

        /// <summary>
        /// Builds every button from the table name; an unsupported table throws here, after the
        /// operator buttons already exist.
        /// </summary>
        private void frmComputedColumn_Load(object sender, EventArgs e)
        {
            // operators buttons
            foreach (String op in m_operators)
            {
                Button btn = new Button();
                btn.Text = op;
                // Makes operator buttons square by giving them their default height as width.
                btn.Width = btn.Height;
                btn.Tag = new CCButtonTag(op, op, null, CCButtonTypes.Operator);
                btn.Click += btn_Click;
                this.flowOperators.Controls.Add(btn);
            }

            // columns buttons
            Dictionary<string, string> columnsLabelsMap;
            // Orders has no plain columns and gets only its UDF buttons below; any unlisted table
            // stops the load with an exception.
            if (this.m_table == "Towar")
                columnsLabelsMap = GetItemsColumnsMap();
            else if (this.m_table == "ElementBiblioteki")
                columnsLabelsMap = GetLibraryElementsColumnsMap();
            else if (this.m_table == "Biblioteka")
                columnsLabelsMap = GetLibraryColumnsMap();
            else if (this.m_table == "OrderLines")
                columnsLabelsMap = GetOrderLinesColumnsMap();
            else if (this.m_table == "ElementRuchuMagazynowego")
                columnsLabelsMap = GetERMColumnsMap();
            else if (this.m_table == "Invoices")
                columnsLabelsMap = GetInvoicesColumnsMap();
            else if (this.m_table == "Orders")
                columnsLabelsMap = new Dictionary<string, string>();
            else
                throw new Exception("For this table computed columns are not supported: " + this.m_table);


            // Keys are the SQL column names inserted into the expression; values are the button
            // captions.
            foreach (string col in columnsLabelsMap.Keys)
            {
                Button btn = new Button();
                btn.Text = columnsLabelsMap[col];
                btn.Tag = col;
                btn.AutoSize = true;
                // This CCButtonTag replaces the string tag set above; btn_Click ignores buttons
                // whose tag is not a CCButtonTag.
                btn.Tag = new CCButtonTag(columnsLabelsMap[col], col, null, CCButtonTypes.Column);
                btn.Click += btn_Click;

                this.flowColumns.Controls.Add(btn);
            }

            // we cannot use NCN dedicated or querying related columns in computed columns because SQL doesn't allow calling
            // one UDF in another without defining dependency for the depended UDF.
            var dedicatedCols = DedicatedColumnsDAO.Instance.GetDedicatedColumns(this.m_table, true);
            foreach (DedicatedColumn col in dedicatedCols)
            {
                // Only decimal-typed dedicated columns are offered, matching VerifyExpression's
                // demand for a numeric result.
                if (col.Type == typeof(decimal).Name)
                {
                    Button btn = new Button();
                    btn.Text = col.Name;
                    btn.AutoSize = true;
                    btn.Tag = new CCButtonTag(btn.Text, col.Column, col, CCButtonTypes.DedicatedColumn);
                    btn.Click += btn_Click;

                    this.flowColumns.Controls.Add(btn);
                }
            }

            // These stock UDFs take the item key, which is named IDItem in OrderLines and IDTowaru
            // in the other two tables.
            if (this.m_table == "Towar" || this.m_table == "ElementBiblioteki" ||
                    this.m_table == "OrderLines")
            {
                string itemColName = "IDTowaru";
                if (this.m_table == "OrderLines")
                    itemColName = "IDItem";

                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Ilość towaru na stanie"), $"dbo.ItemOnStock({itemColName})"));
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Wartość towaru na stanie"), $"dbo.ItemOnStockValue({itemColName})"));
            }

            // Towar-only helpers; the numeric arguments in the SQL are passed to the UDFs
            // unchanged.
            if (this.m_table == "Towar")
            {
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Ilość sprzedana w ost. roku"), "dbo.ItemQuantityForDocType1(IDTowaru, 2, 365)"));
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Max cena zakupu z ost. 3 m-cy"), "[dbo].[ItemMaxPrice](IDTowaru, 1, 3)"));
                AddStockCalcButtons();
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Planowane dostawy"), "dbo.GetNotRealizedOrdersQuantities(IDTowaru, 14, 1, 0)"));
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Zamówione u odbiorcy"), "dbo.GetNotRealizedOrdersQuantities(IDTowaru, 15, 2, 9)"));
            }

            // Order lines can also read the ordered item's dedicated columns through getter UDFs
            // keyed by IDItem.
            if (this.m_table == "OrderLines")
            {
                AddItemDedicatedColumnsButtons("IDItem");
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Do zrealizowania"), "dbo.OrderLineToBeRealised(IDOrderLine)"));
            }

            // Stock movement rows reach the item's dedicated columns through its IDTowaru.
            if (this.m_table == "ElementRuchuMagazynowego")
                AddItemDedicatedColumnsButtons("IDTowaru");

            // Biblioteka has no plain columns, so these UDFs are its only sources of values.
            if (this.m_table == "Biblioteka")
            {
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Ilość na stanie"), "dbo.LibAmountOnStock(IDBiblioteki)"));
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Cena zakupu"), "dbo.LibPurchasePrice(IDBiblioteki)"));
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Cena sprzedaży"), "dbo.LibSellPrice(IDBiblioteki)"));
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Wartość"), "dbo.LibValue(IDBiblioteki)"));
            }

            if (this.m_table == "Orders")
            {
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Wartość netto"), "[dbo].[OrderValue](IDOrder, 0)"));
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Wartość brutto"), "[dbo].[OrderGrossValue](IDOrder, 0)"));
            }

            if (this.m_table == "Invoices")
            {
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Wartość netto"), "[dbo].[InvoiceValue](IDInvoice, 1, 0)"));
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Wartość brutto"), "[dbo].[InvoiceGrossValue](IDInvoice, 1, 0)"));
                this.flowColumns.Controls.Add(GenerateUdfButton(T.R("Kwota VAT"), "[dbo].[InvoiceVatValue](IDInvoice, 1, 0)"));
            }
        }

        /// <summary>
        /// The sql text is stored as the tag's ColumnName and appended raw on click, without an
        /// ISNULL wrapper.
        /// </summary>
        private Button GenerateUdfButton(string name, string sql)
        {
            Button btn = new Button() { Text = name, AutoSize = true };
            btn.Tag = new CCButtonTag(btn.Text, sql, null, CCButtonTypes.UDF);
            btn.Click += btn_Click;
            return btn;
        }

        /// <summary>
        /// In ERM and OrderLine - add getters for all Item's dedicated columns.
        /// </summary>
        private void AddItemDedicatedColumnsButtons(string itemParamName)
        {
            // Reads Towar's dedicated columns whatever the dialog's table is; for column C and
            // "IDItem" the tag text is "dbo.ExprHlpUdf_GetC(IDItem)", and that helper UDF is only
            // ensured when the button is clicked.
            var dedicatedCols = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true);
            foreach (DedicatedColumn col in dedicatedCols)
            {
                if (col.Type == typeof(decimal).Name)
                {
                    Button btn = new Button();
                    btn.Text = col.Name;
                    btn.AutoSize = true;
                    btn.Tag = new CCButtonTag(btn.Text, "dbo.ExprHlpUdf_Get" + col.Column + $"({itemParamName})",
                        col, CCButtonTypes.DedicatedColumnGetter);
                    btn.Click += btn_Click;

                    this.flowColumns.Controls.Add(btn);
                }
            }
        }

        /// <summary>
        /// Add stock calc fx UDF for each dedicated columns.
        /// </summary>
        private void AddStockCalcButtons()
        {
            // Uses the stock movement table's decimal dedicated columns; the SQL names
            // Towar.IDTowaru, which fits because only the Towar branch of the load handler calls
            // this.
            var dedicatedCols = DedicatedColumnsDAO.Instance.GetDedicatedColumns("ElementRuchuMagazynowego", true);
            foreach (DedicatedColumn col in dedicatedCols)
            {
                if (col.Type == typeof(decimal).Name)
                {
                    Button btn = new Button();
                    btn.Text = T.R("Aktualny stan dla") + ": " + col.Name;
                    btn.AutoSize = true;
                    btn.Tag = new CCButtonTag(btn.Text, "dbo.ExprHlpUdf_StockCalc" + col.Column + "(Towar.IDTowaru)",
                        col, CCButtonTypes.DedicatedColumnStockCalc);
                    btn.Click += btn_Click;

                    this.flowColumns.Controls.Add(btn);
                }
            }
        }

        /// <summary>
        /// Appends the clicked button's SQL fragment to the end of the text, not at the caret;
        /// buttons without a CCButtonTag are ignored.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            if (!(sender is Button))
                return;

            Button btn = (Button)sender;
            if (!(btn.Tag is CCButtonTag))
                return;


            CCButtonTag tag = (CCButtonTag)btn.Tag;

            if (tag.Type == CCButtonTypes.Operator)
            {
                this.txtExpression.Text += tag.ColumnName;
            }
            else if (tag.Type == CCButtonTypes.Column)
            {
                // Plain columns are wrapped so that a NULL cell counts as 0 instead of making the
                // whole result NULL.
                this.txtExpression.Text += $"ISNULL({tag.ColumnName}, 0)";
            }
            else if (tag.Type == CCButtonTypes.DedicatedColumn)
            {
                // Uses the dedicated column's Column in brackets, not the fragment stored in the
                // tag.
                this.txtExpression.Text += $"ISNULL([{tag.DedicatedColumn.Column}], 0)";
            }
            else if (tag.Type == CCButtonTypes.UDF)
            {
                this.txtExpression.Text += tag.ColumnName;
            }
            else if (tag.Type == CCButtonTypes.DedicatedColumnGetter)
            {
                // The helper UDF must exist before its call is inserted; if creating it fails, an
                // error is shown and nothing is appended.
                if (DedicatedColumnsDAO.Instance.EnsureAddedExpressionHelperUDF(tag.DedicatedColumn, DedicatedColumnsDAO.ExpressionHelperUDFTypes.Getter))
                    this.txtExpression.Text += $"ISNULL({tag.ColumnName}, 0)";
                else
                    MsgBox.ShowError("Nie udało się utworzyć pomocniczej funkcji UDF: @1", db.LastError);
            }
            else if (tag.Type == CCButtonTypes.DedicatedColumnStockCalc)
            {
                if (DedicatedColumnsDAO.Instance.EnsureAddedExpressionHelperUDF(tag.DedicatedColumn, DedicatedColumnsDAO.ExpressionHelperUDFTypes.StockCalc))
                    this.txtExpression.Text += $"ISNULL({tag.ColumnName}, 0)";
                else
                    MsgBox.ShowError("Nie udało się utworzyć pomocniczej funkcji UDF: @1", db.LastError);
            }
            else
                throw new Exception("not supporeted computed column button type: " + tag.Type.ToString());
        }

        /// <summary>
        /// Chooses how btn_Click turns a tag into text.
        /// </summary>
        enum CCButtonTypes { Operator, Column, DedicatedColumn, UDF, DedicatedColumnGetter, DedicatedColumnStockCalc }
        /// <summary>
        /// ColumnName holds the SQL fragment to insert (an operator, a column name or a full UDF
        /// call), and DedicatedColumn is set only for the three dedicated-column types.
        /// </summary>
        class CCButtonTag
        {
            internal string Label;
            internal string ColumnName;
            internal DedicatedColumn DedicatedColumn;
            internal CCButtonTypes Type;

            public CCButtonTag(string label, string col, DedicatedColumn dedCol, CCButtonTypes type)
            {
                this.Label = label;
                this.ColumnName = col;
                this.DedicatedColumn = dedCol;
                this.Type = type;
            }
        }

        /// <summary>
        /// Same checks as OK, without closing the dialog.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (VerifyExpression())
                MsgBox.ShowInfo("Wyrażenie poprawne.");
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtExpression.Clear();
        }

        /// <summary>
        /// Cancel needs no handler because the designer gives its button DialogResult.Cancel and
        /// makes it the form's CancelButton.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (VerifyExpression())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Returns true only if the expression is non-empty, the table has rows, the query raises
        /// no error and the first value is numeric; every failure shows a warning.
        /// </summary>
        private bool VerifyExpression()
        {
            this.errorProvider.Clear();

            if (this.txtExpression.Text.Trim() == "")
            {
                this.errorProvider.SetError(this.txtExpression, T.R("Wyrażenie nie może być puste."));
                MsgBox.ShowWarning("Wyrażenie nie może być puste.");
                return false;
            }

            // With no rows there is nothing to evaluate, so verification fails, and that also
            // blocks OK until a row exists.
            if (db.SqlIntQ("SELECT COUNT(*) FROM " + this.m_table) == 0)
            {
                MsgBox.ShowWarning("Brak wierszy w bazie danych. Aby móc zweryfikować poprawność wyrażenia, utwórz przynajmniej jeden element tabeli @1",
                    T.R(this.m_table));
                return false;
            }

            // CONVERT to DECIMAL makes the database reject non-numeric expressions; reading
            // Expression here can itself show the NULLIF fallback warning.
            string query = "SELECT TOP 1 CONVERT(DECIMAL, (" + this.Expression + ")) FROM " + this.m_table;
            // Cleared first so that a nonempty value afterwards can only come from this query.
            db.LastError = "";
            var verify = db.SqlObjectQ(query);
            if (db.LastError != "")
            {
                this.errorProvider.SetError(this.txtExpression, db.LastError);
                MsgBox.ShowWarning("Wyrażenie jest niepoprawne: @1", db.LastError);
                return false;
            }
            // Only a boxed decimal or int passes; any other result, such as an empty or null
            // value, is rejected.
            if (!(verify is decimal || verify is int))
            {
                MsgBox.ShowWarning("Wyrażenie jest niepoprawne: wynikiem nie jest liczba.", db.LastError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keys are the SQL column names put into the expression; values are the captions.
        /// </summary>
        private Dictionary<string, string> GetERMColumnsMap()
        {
            return new Dictionary<string, string>()
            {
                { "ilosc", T.R("Ilość")},
                { "CenaJednostkowa", T.R("Cena jednostkowa")},
            };
        }

        private Dictionary<string, string> GetInvoicesColumnsMap()
        {
            return new Dictionary<string, string>()
            {
                { "GrossValue", T.R("Wartość brutto w walucie bazowej")},
                { "NetValue", T.R("Wartość netto w walucie bazowej")},
                { "VatValue", T.R("Kwota VAT w walucie bazowej")}
            };
        }

        private Dictionary<string, string> GetOrderLinesColumnsMap()
        {
            return new Dictionary<string, string>()
            {
                { "Quantity", T.R("Ilość")},
                { "PriceNet", T.R("Cena netto")},
                { "PriceGross", T.R("Cena brutto")},
                { "Discount", T.R("Rabat")},
                { "ForeignCurrencyPriceNet", T.R("Cena netto w walucie obcej")},
                { "ForeignCurrencyPriceGross", T.R("Cena brutto w walucie obcej")},
            };
        }

        private Dictionary<string, string> GetItemsColumnsMap()
        {
            return new Dictionary<string, string>()
            {
                {"CenaZakupu", T.R("Sugerowana cena zakupu")},
                {"CenaSprzedazy", T.R("Sugerowana cena sprzedaży")},
                {"DomyslnaMarza", T.R("Domyślna marża")},
                {"StanMinimalny", T.R("Stan minimalny")},
                {"StanMaksymalny", T.R("Stan maksymalny")},
                {"StanPoczatkowy", T.R("Stan początkowy")},
                {"CenaPoczatkowa", T.R("Cena początkowa")},
                {"OkresPrzydatnosci", T.R("Okres przydatności")},
                {"MinimalnaCenaSprzedazy", T.R("Minimalna cena sprzedaży")},
            };
        }

        private Dictionary<string, string> GetLibraryElementsColumnsMap()
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>()
            {
                {"Ilosc", T.R("Ilość")},
            };

            // Extra columns appear only when the matching settings are on.
            if (Ustawienia.UsePricesOnLibraries)
                retVal.Add("Cena", T.R("Cena"));

            if (Ustawienia.IsGalbera)
                retVal.Add("CenaZakupu", T.R("Cena zakupu"));

            return retVal;
        }

        private Dictionary<string, string> GetLibraryColumnsMap()
        {
            // Empty, so Biblioteka shows only dedicated-column and UDF buttons.
            return new Dictionary<string, string>(); 
        }

        #endregion


        #region helper methods


        /// <summary>
        /// Scans the text once and wraps one divisor per '/' found; for "a/(b+c)*d" the divisor
        /// starts after '/', the bracket group is skipped whole, '*' ends it and the text becomes
        /// "a/NULLIF((b+c), 0)*d". Returns true only when the last division is still open at the
        /// end of the text and wrapping it succeeds.
        /// </summary>
        protected bool NullifyDivision(ref string expr)
        {
            NullifyDivisionState state = NullifyDivisionState.Start;
            // Depth of brackets counted from the most recent '/', because it is reset there.
            int brackets = 0;
            int startInx = -1;
            int endInx = -1;


            for (int i = 0; i < expr.Length; i++)
            {
                char c = expr[i];

                if (c == '(')
                    brackets++;
                if (c == ')')
                    brackets--;

                // The divisor starts right after the slash.
                if (state == NullifyDivisionState.Start && c == '/')
                {
                    state = NullifyDivisionState.SearchingOperator;
                    startInx = i + 1;
                    brackets = 0;
                }
                else if (state == NullifyDivisionState.SearchingOperator)
                {
                    // The depth count above already includes this '(', so SearchingBracket waits
                    // for depth to return to 0.
                    if (c == '(')
                    {
                        state = NullifyDivisionState.SearchingBracket;
                    }
                    else if (c == ')' && brackets < 0)
                    {
                        // A ')' that drops depth below 0 closes a group around the division, so
                        // the divisor ends just before it; adding lenInc moves i past the inserted
                        // text onto the same ')' so it is not counted twice.
                        endInx = i - 1;
                        if (ReplaceSection(ref expr, startInx, endInx, out int lenInc))
                            i += lenInc;
                        state = NullifyDivisionState.Start;
                        endInx = -1;
                    }
                    else if (Csharp.In(c, '*', '/', '+', '-', '%'))
                    {
                        // Adding lenInc - 1 puts i on the character before the operator, so the
                        // next iteration reads the operator again in Start state; that lets the
                        // second '/' in "a/b/c" open its own divisor.
                        endInx = i - 1;
                        if (ReplaceSection(ref expr, startInx, endInx, out int lenInc))
                            i += lenInc - 1;
                        state = NullifyDivisionState.Start;
                        endInx = -1;
                    }
                }
                else if (state == NullifyDivisionState.SearchingBracket)
                {
                    // Depth 0 means the group that started the divisor is closed, and the scan
                    // looks for the operator that ends the divisor.
                    if (c == ')' && brackets == 0)
                        state = NullifyDivisionState.SearchingOperator;
                }

            }

            // No operator or closing bracket ended the divisor, so it runs to the last character.
            if (startInx > 0 && endInx == -1)
                endInx = expr.Length - 1;
            // For "a/b" this wraps "b" and returns true; the next pass finds "NULLIF(b, 0)" as the
            // divisor, ReplaceSection refuses it, and the Expression loop stops.
            return startInx > 0 && endInx > 0 && state != NullifyDivisionState.Start && ReplaceSection(ref expr, startInx, endInx, out int _);
        }

        /// <summary>
        /// Wraps expr[startInx..endInx] in NULLIF(..., 0) and returns the growth in length, which
        /// is 11 on success and 0 on refusal.
        /// </summary>
        private bool ReplaceSection(ref string expr, int startInx, int endInx, out int exprLenInc)
        {
            exprLenInc = 0;
            Trace.TraceInformation("Wyrażenie: " + expr + ". \n\t Podmieniam: " + expr.Substring(startInx, endInx - startInx + 1));
            // Out-of-range bounds refuse the replacement; for "a/-b" the '-' ends the divisor at
            // once, giving an empty section that the letter check below refuses.
            if (startInx < 0 || startInx >= expr.Length)
                return false;
            if (endInx < 0 || endInx >= expr.Length)
                return false;

            string textPart = expr.Substring(startInx, endInx - startInx + 1);
            // Refusing text that already contains nullif stops later passes from wrapping the same
            // divisor again.
            if (textPart.ContainsNoCase("nullif"))
                return false;
            if (!textPart.Any(c => char.IsLetter(c)))    // nullify only our / fx / var operations not int calculations
                return false;

            string newPart = "";
            if (startInx > 0)
                newPart += expr.Substring(0, startInx);
            // The prefix and suffix are copied unchanged, e.g. "x/y*2" becomes "x/NULLIF(y, 0)*2".
            newPart += "NULLIF(" + textPart + ", 0)";
            if (endInx < expr.Length - 1)
                newPart += expr.Substring(endInx + 1);

            exprLenInc = newPart.Length - expr.Length;
            expr = newPart;
            Trace.TraceInformation("Podmieniono");
            return true;
        }

        private enum NullifyDivisionState { Start, SearchingOperator, SearchingBracket }


        #endregion


    }
}
