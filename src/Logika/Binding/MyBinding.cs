/*
 * Binds the controls of a WinForms form to one database row: the form's Tag names the table and
 * each control's Tag names a column. Read fetches the first row that matches a caller-supplied
 * condition and walks the control tree, pushing each column value into its control according to
 * the control's type. Save walks the same tree to build an UPDATE SET list or INSERT column and
 * value lists, then runs them through the db helpers. Caller-supplied column/value pairs override
 * tagged controls, and dates, combo texts and images travel as SqlParameters. Save returns the row
 * id, the new identity, or -1. Mandatory and format checks throw before any SQL runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Controls;
using magazyn.HintTextBoxNS;
using magazyn.Logika.Binding.Exceptions;
using System.Drawing.Imaging;
using magazyn.Logika.Exceptions;
using System.Data.SqlClient;
using magazyn.Controls.DateSelectors.WeekBasedDateControl;
using System.Collections.Generic;
using magazyn.Commons.Utils;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;
using magazyn.Logika.Helpers;

namespace magazyn.Logika.Binding
{
    /// <summary>
    /// Stateless helpers; everything they need comes in through arguments, Form.Tag and control
    /// Tags.
    /// </summary>
    internal static class MyBinding
    {
        /// <summary>
        /// Save treats an id above zero as an existing row, so EmptyID (and any negative id) makes
        /// it insert a new row.
        /// </summary>
        public const int EmptyID = 0;

        /// <summary>
        /// Reads with precised set to true, so decimal LMTextBoxes keep only their formatted text.
        /// </summary>
        internal static void Read(Form form, string where)
        {
            Read(form, where, true);
        }

        /// <summary>
        /// Binds into the form's whole control tree.
        /// </summary>
        internal static void Read(Form form, string where, bool precised)
        {
            Read(form, where, precised, form.Controls);
        }

        /// <summary>
        /// The where text is appended verbatim after WHERE, so callers pass a complete condition
        /// such as "ID=5". The empty-condition and table-name checks throw before the try block, so
        /// they reach the caller. Errors raised while querying or binding are only shown to the
        /// user.
        /// </summary>
        internal static void Read(Form form, string where, bool precised, Control.ControlCollection collection)
        {
            if (where == "" || form == null)
            {
                throw new Exception("No condition IdColumn = ");
            }
            if (form.Tag == null || form.Tag.ToString() == "")
            {
                throw new Exception("No table name in Tag property!");
            }

            // The table name is wrapped in square brackets. TOP 1 means that when several rows
            // match, only the first one the server returns is bound.
            string sql = "SELECT top 1 * FROM [" + form.Tag?.ToString() + "] ";

            // An empty condition has already thrown above, so the WHERE clause is added whenever
            // this point is reached.
            if (where != "")
            {
                sql = sql + " WHERE " + where;
            }

            try
            {
                using (dbReader rd = new dbReader(sql))
                {
                    // When no row matches, no control is touched, so the form keeps whatever it
                    // showed before.
                    if (rd.Read())
                    {
                        BuildRead(rd, collection, precised);
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure inside the try, including exceptions from custom binders, ends
                // here. It is shown in a message box and not rethrown, so callers cannot tell a
                // failed read from a successful one.
                MsgBox.ShowError(e, "Wystąpił następujący błąd przy odczycie danych: @1", e.Message);
            }
        }

        /// <summary>
        /// Pairs up a flat array of column, value, column, value… into a lookup keyed by the
        /// lower-cased column name. A trailing unpaired element is ignored, and a repeated column
        /// keeps its last value. Example: {"Status","1","Nazwa","N'x'","Extra"} gives
        /// {"status":"1","nazwa":"N'x'"}.
        /// </summary>
        private static Dictionary<string, string> BuildColumnToValueDict(string[] ColumnAndValue)
        {
            Dictionary<string, string> mapColumnToValue = new Dictionary<string, string>();
            // Stepping by two with i + 1 < Length stops before an odd last element.
            for (int i = 0; i + 1 < ColumnAndValue.Length; i = i + 2)
            {
                mapColumnToValue[ColumnAndValue[i].ToLower()] = ColumnAndValue[i + 1];
            }

            return mapColumnToValue;
        }

        /// <summary>
        /// Writes the form's tagged controls, plus the extra column/value pairs, to one row. It
        /// returns the unchanged id after an update, the new identity after an insert, or -1 on a
        /// database failure. Mandatory, format and image exceptions from the builders are not
        /// caught and abort the save before any SQL is sent. The values in ColumnAndValue are SQL
        /// fragments inserted as they are, so text values must already be quoted.
        /// </summary>
        internal static int Save(string table, Control.ControlCollection controls, string columnID, int id,
            params string[] ColumnAndValue)
        {
            if (string.IsNullOrEmpty(table))
            {
                throw new Exception("Na table name!");
            }

            // sql collects the statement prefix. The builders fill separate buffers that are
            // joined in at the end.
            string sql = "";
            // Unnamed placeholder for the picture parameter. PictureToSQL replaces it when a
            // PictureBox with an image is bound, and a later PictureBox replaces an earlier one.
            SqlParameter p = new SqlParameter("", "");

            // The lookup lets the builders skip any control whose column the caller sets
            // explicitly, so that column appears only once in the statement.
            var mapColumnToValue = BuildColumnToValueDict(ColumnAndValue);

            // Collects the named parameters for dates and combo texts while the control tree is
            // walked.
            List<SqlParameter> sqlParamList = new List<SqlParameter>();

            // A positive id selects an UPDATE of that row; zero or a negative id selects an
            // INSERT.
            if (id > 0)
            {
                // SET DATEFORMAT ymd makes the session read date strings written straight into the
                // statement in year-month-day order.
                sql = "SET DATEFORMAT ymd;UPDATE [" + table + "] SET ";

                string sql1 = "";
                // Control assignments come first and the explicit pairs follow. Each piece ends
                // with a comma, for example "[Nazwa]=N'abc',Status=1,".
                BuildUpdate(ref sql1, controls, ref p, mapColumnToValue, ref sqlParamList);
                AddToUpdate(ref sql1, ColumnAndValue);

                // Removes the comma left by the last assignment.
                sql1 = sql1.TrimEnd(',');

                // When no writable tagged control and no explicit pair produced anything, no
                // statement is sent and the id is returned as a success.
                if (string.IsNullOrEmpty(sql1))
                {
                    return id;
                }

                sql = sql + sql1;
                // The key column and id are concatenated directly. Example: columnID "ID" and id 7
                // give "... WHERE ID=7".
                sql = sql + " WHERE " + columnID + "=" + id;

                // The picture parameter, or the placeholder, goes in last, after the parameters
                // collected during the walk.
                sqlParamList.Add(p);
                if (!db.SqlNonQueryQ(sql, sqlParamList.ToArray()))
                {
                    MsgBox.ShowError("Wystąpił następujący błąd przy aktualizacji danych: @1", db.LastError);
                    // -1 tells the caller the update failed, after the user has seen the database
                    // error text.
                    id = -1;
                }
            }
            else
            {
                // The same date-order setting as the update path.
                sql = "SET DATEFORMAT ymd;INSERT INTO [" + table + "]";
                string sql1 = "";
                string sql2 = "";

                // sql1 receives the column names and sql2 the values, always appended in step, so
                // position n in one list matches position n in the other.
                BuildInsert(ref sql1, ref sql2, controls, ref p, mapColumnToValue, ref sqlParamList);
                AddToInsert(ref sql1, ref sql2, ColumnAndValue);

                // Example: sql1 "[Nazwa],[Ilosc]," and sql2 "N'abc',5," become "INSERT INTO [T] (
                // [Nazwa],[Ilosc] )  VALUES ( N'abc',5 )".
                sql = sql + " ( " + sql1.TrimEnd(',') + " )  VALUES ( " + sql2.TrimEnd(',') + " )";
                // In the same batch, SCOPE_IDENTITY returns the identity value generated by this
                // INSERT, cast to int so SqlIntQ can read it as the new id.
                sql += " SELECT CAST(SCOPE_IDENTITY() as int)";

                sqlParamList.Add(p);
                id = db.SqlIntQ(sql, sqlParamList.ToArray());

                // SqlIntQ reports failure as -1, which is also what this method then returns.
                if (id == -1)
                {
                    MsgBox.ShowError("Wystąpił następujący błąd przy zapisie danych: @1", db.LastError);
                }
            }

            return id;
        }

        /// <summary>
        /// Uses the form's Tag as the table name and its top-level controls as the starting point
        /// of the tree walk.
        /// </summary>
        internal static int Save(Form form, string columnID, int id, params string[] ColumnAndValue)
        {
            if (form.Tag.ToString() == "")
            {
                throw new Exception("No table name in Tag property!");
            }

            return Save(form.Tag.ToString(), form.Controls, columnID, id, ColumnAndValue);
        }

        /// <summary>
        /// Appends the explicit pairs to the insert buffers. s holds the pending column name until
        /// its value arrives. Example: {"Status","1","Uwagi","N'x'"} adds "Status,Uwagi," to sql1
        /// and "1,N'x'," to sql2. Unlike control columns, these names are not bracketed.
        /// </summary>
        private static void AddToInsert(ref string sql1, ref string sql2, string[] ColumnAndValue)
        {
            string s = "";
            foreach (string a in ColumnAndValue)
            {
                if (s == "")
                {
                    s = a;
                }
                else
                {
                    sql1 = sql1 + s + ",";
                    sql2 = sql2 + a + ",";
                    s = "";
                }
            }
        }

        /// <summary>
        /// Appends each explicit pair as "column=value,". Example: {"Status","1"} adds "Status=1,".
        /// A trailing unpaired column is dropped.
        /// </summary>
        private static void AddToUpdate(ref string sql, string[] ColumnAndValue)
        {
            string s = "";
            foreach (string a in ColumnAndValue)
            {
                if (s == "")
                {
                    s = a;
                }
                else
                {
                    sql = sql + s + "=" + a + ",";
                    s = "";
                }
            }
        }

        /// <summary>
        /// Binds with precised set to true.
        /// </summary>
        private static void BuildRead(dbReader r, Control.ControlCollection controls)
        {
            BuildRead(r, controls, true);
        }

        /// <summary>
        /// Binds every control in the collection; each call recurses into that control's children.
        /// </summary>
        private static void BuildRead(dbReader r, Control.ControlCollection controls, bool preciesd)
        {
            foreach (Control c in controls)
            {
                BuildRead(r, c, preciesd);
            }
        }

        /// <summary>
        /// Children are bound before their container, and a container that has a Tag is bound as
        /// well. The IsReadable check comes after the recursion, so the children of a container
        /// that is filtered out are still bound.
        /// </summary>
        private static void BuildRead(dbReader r, Control c, bool preciesd)
        {
            if ((c.Controls != null) && (c.Controls.Count > 0))
            {
                BuildRead(r, c.Controls, preciesd);
            }
            if (!BindingUtils.IsReadable(c))
            {
                return;
            }

            // Controls without a Tag are not bound to any column.
            if (c.Tag != null && c.Tag.ToString() != "")
            {
                string column = c.Tag.ToString();

                // A custom binder takes precedence over all type-specific handling and receives
                // the raw column object, including DBNull.
                if (c is LMBindable && (c as LMBindable).CustomBinder != null)
                {
                    (c as LMBindable).CustomBinder.SetCustomBindingValue(c, r.ColumnObj(column));
                    return;
                }

                // HintTextBox gets its own branch and is tested before TextBox.
                if (c is HintTextBox)
                {
                    HintTextBox h = (HintTextBox)c;
                    if (h.CustomBinder != null)
                    {
                        h.CustomBinder.SetCustomBindingValue(c, r.ColumnObj(column));
                        return;
                    }

                    // ColumnInt is called twice. A result of -1 leaves the previous SelectedID in
                    // place.
                    if (r.ColumnInt(column) != -1)
                    {
                        (c as HintTextBox).SelectedID = r.ColumnInt(column);
                    }
                }
                else if (c is TextBox)
                {
                    // Price format is the default. An LMTextBox always uses its own format.
                    // Otherwise a column name containing "ilość", "stan" or "ilosc" switches to
                    // the quantity format; for example, Tag "StanMagazynu" lowers to
                    // "stanmagazynu", which contains "stan".
                    string fmt = Fmt.FormatCeny();
                    if (c is LMTextBox)
                    {
                        fmt = BindingUtils.GetFormat((LMTextBox)c);
                    }
                    else if (column.ToLower().Contains("ilość") || column.ToLower().Contains("stan") ||
                             column.ToLower().Contains("ilosc"))
                    {
                        fmt = Fmt.FormatIlosci();
                    }
                    
                    // Text is always set from the formatted string, before any typed Value below.
                    c.Text = r.Column(column, fmt);

                    // When precised is false, a decimal LMTextBox also gets Value from the raw
                    // column decimal (0 when unreadable), after its Text was filled with the
                    // formatted string.
                    if (!preciesd && c is LMTextBox && ((LMTextBox)c).ValueType == ValueTypes.Decimal)
                    {
                        ((LMTextBox)c).Value = r.ColumnDec(column, 0);
                    }
                    
                    // Integer LMTextBoxes always get a typed Value as well, with 0 passed as the
                    // fallback.
                    if (c is LMTextBox && ((LMTextBox)c).ValueType == ValueTypes.Int)
                    {
                        ((LMTextBox)c).Value = r.ColumnInt(column, 0);
                    }
                }

                else if (c is ComboBox)
                {
                    // An empty column string leaves the selection alone. Only an editable DropDown
                    // combo has its text cleared.
                    string v2 = r.Column(column);
                    if (v2 != "")
                    {
                        // Tree combos select by the integer id.
                        if (c is TreeComboBox)
                        {
                            (c as TreeComboBox).SelectedValue = r.ColumnInt(column);
                        }
                        else
                        {
                            if (c is LMComboBox)
                            {
                                LMComboBox cb = (LMComboBox)c;
                                // String combos first look for an item whose value matches. If
                                // none matches, an editable combo shows the text as typed, and a
                                // list-only combo tries SelectedItem with the string itself.
                                if (cb.ComboValueType == ComboValueTypes.String)
                                {
                                    if (!ComboHelper.SelectItemWithValue(cb, v2))
                                    {
                                        if (cb.DropDownStyle == ComboBoxStyle.DropDown)
                                        {
                                            cb.Text = v2;
                                        }
                                        else
                                        {
                                            cb.SelectedItem = v2;
                                        }
                                    }
                                }
                                else if (cb.ComboValueType == ComboValueTypes.Text)
                                {
                                    // Text combos just show the stored string.
                                    cb.Text = v2;
                                }
                                else if (cb.ComboValueType == ComboValueTypes.Int)
                                {
                                    // With a DataSource the int goes to SelectedValue. Without
                                    // one, a boxed int is set as SelectedItem, which selects an
                                    // item only if the Items list holds an equal value.
                                    if (cb.DataSource != null)
                                    {
                                        cb.SelectedValue = r.ColumnInt(column);
                                    }
                                    else
                                    {
                                        cb.SelectedItem = r.ColumnInt(column);
                                    }
                                }
                            }
                            else
                            {
                                // typed as the combo's value column: Mono matches SelectedValue with Equals
                                ComboBox cb = (ComboBox)c;
                                // Example: ValueMember "ID" of type Int32 and a column value of 5
                                // set SelectedValue to the int 5, not the string "5". Without a
                                // DataTable source, or without that column, the column's string is
                                // used.
                                cb.SelectedValue = cb.DataSource is System.Data.DataTable t && t.Columns.Contains(cb.ValueMember)
                                    ? Convert.ChangeType(r.ColumnObj(column), t.Columns[cb.ValueMember].DataType) : v2;
                            }
                        }
                    }
                    else
                    {
                        // List-only combos keep their previous selection when the column is empty.
                        if ((c as ComboBox).DropDownStyle == ComboBoxStyle.DropDown)
                        {
                            (c as ComboBox).Text = "";
                        }
                    }
                }

                else if (c is LMDateTimePicker)
                {
                    (c as LMDateTimePicker).NullableValue = r.ColumnDate(column);
                }
                else if (c is DateTimePicker && r.ColumnDate(column) != db.ERROR_DATE)
                {
                    (c as DateTimePicker).Value = r.ColumnDate(column);
                }
                else if (c is LMWeekBasedDateTimePicker && r.ColumnDate(column) != db.ERROR_DATE)
                {
                    (c as LMWeekBasedDateTimePicker).Value = r.ColumnDate(column);
                }
                else if (c is CheckBox)
                {
                    // NULL maps to the indeterminate state only on three-state check boxes.
                    // Two-state boxes take ColumnBool's value.
                    if ((c as CheckBox).ThreeState && r.ColumnObj(column) is System.DBNull)
                    {
                        (c as CheckBox).CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        (c as CheckBox).Checked = r.ColumnBool(column);
                    }
                }
                else if (c is RadioButton)
                {
                    (c as RadioButton).Checked = r.ColumnBool(column);
                }
                else if (c is PictureBox)
                {
                    (c as PictureBox).Image = r.ColumnImage(column);
                }
                else if (c is RichTextBox)
                {
                    (c as RichTextBox).Text = r.Column(column);
                }
                else if (c is LinkLabel)
                {
                    // When UrlUtils recognises an internal link, the label shows the protocol part
                    // and the link carries the value part. Otherwise both carry the whole column
                    // string. A new Link is added on every read.
                    string protocol = "";
                    string val = "";
                    string column1 = r.Column(column);

                    if (UrlUtils.IsInternalLinkFormat(column1, out protocol, out val))
                    {
                        (c as LinkLabel).Text = protocol;
                        LinkLabel.Link l = new LinkLabel.Link();
                        l.LinkData = val;
                        (c as LinkLabel).Links.Add(l);
                    }
                    else
                    {
                        (c as LinkLabel).Text = column1;
                        LinkLabel.Link l = new LinkLabel.Link();
                        l.LinkData = column1;
                        (c as LinkLabel).Links.Add(l);
                    }
                }
                else if (c is LMNumericUpDown)
                {
                    // NumericType chooses a decimal or integer read. Passing Minimum as the
                    // fallback keeps the Value setter, which throws outside Minimum..Maximum, in
                    // range for unreadable columns. For example, Minimum 1 and a NULL column give
                    // 1.
                    var ctrl = c as LMNumericUpDown;
                    ctrl.Value = ctrl.NumericType == NumericTypes.Decimal
                        ? r.ColumnDec(column, ctrl.Minimum)
                        : r.ColumnInt(column, (int)ctrl.Minimum);
                }
                else if (c is NumericUpDown)
                {
                    // DecimalPlaces above zero means a decimal read; otherwise the value is read
                    // as an int. Minimum is the fallback in both cases.
                    var ctrl = c as NumericUpDown;

                    ctrl.Value = ctrl.DecimalPlaces > 0
                        ? r.ColumnDec(column, ctrl.Minimum)
                        : r.ColumnInt(column, (int)ctrl.Minimum);
                }
            }
        }

        /// <summary>
        /// Walks the tree and appends one column to sql1 and the matching value to sql2 for each
        /// writable tagged control. Most values are written as literals, while dates and some combo
        /// texts become parameters in sqlParamList. A mandatory control left empty throws
        /// LMBindingMandatoryException, which stops the whole save.
        /// </summary>
        private static void BuildInsert(
            ref string sql1,
            ref string sql2,
            Control.ControlCollection controls,
            ref SqlParameter p,
            Dictionary<string, string> mapColumnToValue,
            ref List<SqlParameter> sqlParamList)
        {
            foreach (Control c in controls)
            {
                // Children first, then the container itself; a tagged container is written too.
                if ((c.Controls != null) && (c.Controls.Count > 0))
                {
                    BuildInsert(ref sql1, ref sql2, c.Controls, ref p, mapColumnToValue, ref sqlParamList);
                }

                // Controls filtered out here contribute nothing, but their children were already
                // visited above.
                if (!BindingUtils.IsWritable(c))
                {
                    continue;
                }

                // Only LMBindable controls can be mandatory; for everything else this stays false.
                var mandatory = false;
                if (c is LMBindable)
                {
                    mandatory = (c as LMBindable).Mandatory;
                }

                if (c.Tag != null && c.Tag.ToString() != "")
                {
                    // The column is the bracketed Tag. The parameter name is derived from it
                    // through SqlUtils.TrimColumn, so two controls with the same Tag produce the
                    // same parameter name.
                    string columnName = ColumnName(c);
                    string pname = "@" + SqlUtils.TrimColumn(columnName);

                    // The Tag is lower-cased here and the lookup keys were lower-cased when built,
                    // so a control is skipped regardless of letter case when the caller sets its
                    // column explicitly.
                    if (mapColumnToValue.ContainsKey(c.Tag.ToString().ToLower()))
                    {
                        continue;
                    }

                    // The custom binder's value is rendered to a literal by ToSQLStringObj.
                    if (c is LMBindable && (c as LMBindable).CustomBinder != null)
                    {
                        sql1 = sql1 + columnName + ",";
                        sql2 = sql2 + SqlUtils.ToSQLStringObj((c as LMBindable).CustomBinder.GetCustomBindingValue(c)) + ",";
                    }
                    else if (c is HintTextBox)
                    {
                        HintTextBox h = (HintTextBox)c;
                        // int.MinValue stands for "nothing selected" and becomes NULL unless the
                        // control is mandatory.
                        if (mandatory && h.SelectedID == int.MinValue)
                        {
                            throw new LMBindingMandatoryException(c);
                        }

                        if (h.CustomBinder != null)
                        {
                            sql1 = sql1 + columnName + ",";
                            sql2 = sql2 + SqlUtils.ToSQLStringObj(h.CustomBinder.GetCustomBindingValue(c)) + ",";
                        }
                        else if (h.SelectedID == int.MinValue)
                        {
                            sql1 = sql1 + columnName + ",";
                            sql2 = sql2 + "NULL" + ",";
                        }
                        else
                        {
                            sql1 = sql1 + columnName + ",";
                            sql2 = sql2 + h.SelectedID + ",";
                        }
                    }
                    else if (c is TextBox)
                    {
                        // The mandatory check applies only to enabled text boxes, so a disabled
                        // mandatory box may be saved empty.
                        if (mandatory && ((TextBox)c).Text == "" && c.Enabled)
                        {
                            throw new LMBindingMandatoryException(c);
                        }

                        sql1 = sql1 + columnName + ",";
                        // Encode chooses a quoted string or a numeric literal, or throws on a
                        // format error.
                        sql2 = sql2 + Encode(c as TextBox) + ",";
                    }
                    else if (c is ComboBox)
                    {
                        // Emptiness of a combo is judged by its visible Text, whatever the value
                        // type.
                        if (mandatory && string.IsNullOrEmpty(((ComboBox)c).Text) && c.Enabled)
                        {
                            throw new LMBindingMandatoryException(c);
                        }

                        if (c is TreeComboBox)
                        {
                            object val = (c as TreeComboBox).SelectedValue;

                            // Both DBNull and null become the NULL keyword. Any other value is
                            // written through ToString.
                            if (val == (object)DBNull.Value || val == null)
                            {
                                val = "NULL";
                            }

                            sql1 = sql1 + columnName + ",";
                            sql2 = sql2 + val + ",";
                        }
                        else if (c is LMComboBox)
                        {
                            var cbb = c as LMComboBox;

                            // String combos write the selected item's value, or the typed text
                            // when nothing matches. Single quotes are doubled before the text goes
                            // into quotes.
                            if (cbb.ComboValueType == ComboValueTypes.String)
                            {
                                string val = ComboHelper.GetSelectedComboItemValue<string>(c as ComboBox);

                                if (val == null)
                                {
                                    val = ((ComboBox)c).Text;
                                }

                                val = val.Replace("'", "''");

                                sql1 = sql1 + columnName + ",";
                                sql2 = sql2 + "'" + val + "',";
                            }
                            else if (cbb.ComboValueType == ComboValueTypes.Text)
                            {
                                string val = ((ComboBox)c).Text;
                                val = val.Replace("'", "''");

                                sql1 = sql1 + columnName + ",";
                                sql2 = sql2 + "'" + val + "',";
                            }
                            else if (cbb.ComboValueType == ComboValueTypes.Int)
                            {
                                // Integer combos with a DataSource write SelectedValue, with null
                                // or DBNull becoming NULL.
                                string val = "";
                                if (cbb.DataSource != null || cbb is TreeComboBox)
                                {
                                    val = ((ComboBox)c).SelectedValue?.ToString() ?? "";
                                    if ((c as ComboBox).SelectedValue == (object)DBNull.Value || (c as ComboBox).SelectedValue == null)
                                    {
                                        val = "NULL";
                                    }
                                }
                                else
                                {
                                    // Without a DataSource, a ComboItem selection passes the
                                    // combo's Text as a parameter, any other selected object is
                                    // written through ToString, and no selection writes NULL.
                                    if (cbb.SelectedItem is ComboItem)
                                    {
                                        val = pname;
                                        sqlParamList.Add(new SqlParameter(pname, ((ComboBox)c).Text ?? ""));
                                    }
                                    else if (cbb.SelectedItem != null)
                                    {
                                        val = cbb.SelectedItem?.ToString() ?? "";
                                    }
                                    else
                                    {
                                        val = "NULL";
                                    }
                                }

                                sql1 = sql1 + columnName + ",";
                                sql2 = sql2 + val + ",";
                            }
                        }
                        else
                        {
                            // A plain combo with no SelectedValue adds no column at all, so the
                            // insert leaves that column to its database default.
                            if ((c as ComboBox).SelectedValue != null)
                            {
                                string val = (c as ComboBox).SelectedValue?.ToString() ?? "";
                                if ((c as ComboBox).SelectedValue == (object)DBNull.Value)
                                {
                                    val = "NULL";
                                }

                                sql1 = sql1 + columnName + ",";
                                sql2 = sql2 + val + ",";
                            }
                        }
                    }
                    else if (c is LMDateTimePicker)
                    {
                        // The column is listed first, so the NULL or the parameter below must
                        // follow in sql2 to keep both lists aligned.
                        sql1 = sql1 + columnName + ",";
                        if (((LMDateTimePicker)c).NullableValue == null)
                        {
                            if (mandatory)
                            {
                                throw new LMBindingMandatoryException(c);
                            }
                            sql2 = sql2 + "NULL" + ",";
                        }
                        else
                        {
                            sql2 = sql2 + pname + ",";
                            sqlParamList.Add(new SqlParameter(pname, (c as DateTimePicker).Value));
                        }
                    }
                    else if (c is DateTimePicker)
                    {
                        // Plain pickers always have a value and are always written as a parameter.
                        sql1 = sql1 + columnName + ",";
                        sql2 = sql2 + pname + ",";
                        sqlParamList.Add(new SqlParameter(pname, (c as DateTimePicker).Value));
                    }
                    else if (c is LMWeekBasedDateTimePicker)
                    {
                        sql1 = sql1 + columnName + ",";
                        sql2 = sql2 + pname + ",";
                        sqlParamList.Add(new SqlParameter(pname, ((LMWeekBasedDateTimePicker)c).Value));
                    }
                    else if (c is CheckBox)
                    {
                        // The indeterminate state becomes NULL; otherwise the box is written as 1
                        // or 0.
                        sql1 = sql1 + columnName + ",";
                        if ((c as CheckBox).CheckState == CheckState.Indeterminate)
                        {
                            sql2 = sql2 + "NULL" + ",";
                        }
                        else
                        {
                            sql2 = sql2 + ((c as CheckBox).Checked ? "1" : "0") + ",";
                        }
                    }
                    else if (c is RadioButton)
                    {
                        // Radio buttons are written as 1 or 0.
                        sql1 = sql1 + columnName + ",";
                        sql2 = sql2 + ((c as RadioButton).Checked ? "1" : "0") + ",";
                    }
                    else if (c is PictureBox && ((c as PictureBox).Image != null))
                    {
                        // The placeholder is "@" plus the Tag, and PictureToSQL names its
                        // parameter after the same Tag. A PictureBox without an image is left out
                        // of the insert.
                        sql1 = sql1 + columnName + ",";
                        sql2 = sql2 + "@" + c.Tag?.ToString() + ",";
                        p = PictureToSQL(c as PictureBox);
                    }
                    else if (c is RichTextBox)
                    {
                        // Unlike text boxes, the RichTextBox mandatory check ignores Enabled.
                        if (mandatory && ((RichTextBox)c).Text == "")
                        {
                            throw new LMBindingMandatoryException(c);
                        }
                        sql1 = sql1 + columnName + ",";
                        sql2 = sql2 + Encode(c as RichTextBox) + ",";
                    }
                    else if (c is LinkLabel)
                    {
                        // Encode may return NULL or throw for a mandatory empty link.
                        sql1 = sql1 + columnName + ",";
                        sql2 = sql2 + Encode(c as LinkLabel) + ",";
                    }
                    else if (c is NumericUpDown nud)
                    {
                        // Without decimal places the value is cast to int, which truncates toward
                        // zero; for example, 2.7 is written as 2.
                        sql1 += columnName + ",";
                        sql2 += (nud.DecimalPlaces > 0 ? SqlUtils.ToSQLString(nud.Value) : SqlUtils.ToSQLString((int)nud.Value)) + ",";
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors BuildInsert, but builds "[column]=value," assignments in a single buffer. It
        /// differs in a few places: an empty PictureBox sets the column to null, string combos use
        /// N'...' literals, and a non-DataSource integer combo always passes its Text as a
        /// parameter when an item is selected.
        /// </summary>
        private static void BuildUpdate(
            ref string sql,
            Control.ControlCollection controls,
            ref SqlParameter p,
            Dictionary<string, string> mapColumnToValue, 
            ref List<SqlParameter> sqlParamList
        )
        {
            foreach (Control c in controls)
            {
                // Children first, then the container, as in BuildInsert.
                if ((c.Controls != null) && (c.Controls.Count > 0))
                {
                    BuildUpdate(ref sql, c.Controls, ref p, mapColumnToValue, ref sqlParamList);
                }

                if (!BindingUtils.IsWritable(c))
                {
                    continue;
                }

                bool mandatory = false;
                if (c is LMBindable)
                {
                    mandatory = (c as LMBindable).Mandatory;
                }

                if (c.Tag != null && c.Tag.ToString() != "")
                {
                    string columnName = ColumnName(c);
                    string pname = "@" + SqlUtils.TrimColumn(columnName);

                    // Columns set explicitly by the caller are skipped here and appended later by
                    // AddToUpdate.
                    if (mapColumnToValue.ContainsKey(c.Tag.ToString().ToLower()))
                    {
                        continue;
                    }

                    if (c is LMBindable && (c as LMBindable).CustomBinder != null)
                    {
                        sql = sql + columnName + "=" + SqlUtils.ToSQLStringObj((c as LMBindable).CustomBinder.GetCustomBindingValue(c)) + ",";
                    }
                    else if (c is HintTextBox)
                    {
                        HintTextBox h = (HintTextBox)c;
                        // int.MinValue means no selection. It throws when the control is mandatory
                        // and otherwise writes NULL.
                        if (mandatory && h.SelectedID == int.MinValue)
                        {
                            throw new LMBindingMandatoryException(c);
                        }

                        if (h.CustomBinder != null)
                        {
                            sql = sql + columnName + "=" + SqlUtils.ToSQLStringObj(h.CustomBinder.GetCustomBindingValue(c)) + ",";
                        }
                        else if (h.SelectedID == int.MinValue)
                        {
                            sql = sql + columnName + "= NULL" + ",";
                        }
                        else
                        {
                            sql = sql + columnName + "=" + h.SelectedID + ",";
                        }
                    }
                    else if (c is TextBox)
                    {
                        // Disabled text boxes skip the mandatory check, as in BuildInsert.
                        if (mandatory && ((TextBox)c).Text == "" && c.Enabled)
                        {
                            throw new LMBindingMandatoryException(c);
                        }
                        sql = sql + columnName + "=" + Encode(c as TextBox) + ",";
                    }
                    else if (c is LinkLabel)
                    {
                        // LinkLabel is tested here before ComboBox, but the two types never
                        // overlap, so the order does not change the outcome.
                        sql = sql + columnName + "=" + Encode(c as LinkLabel) + ",";
                    }
                    else if (c is ComboBox)
                    {
                        if (mandatory && string.IsNullOrEmpty(((ComboBox)c).Text) && c.Enabled)
                        {
                            throw new LMBindingMandatoryException(c);
                        }

                        if (c is TreeComboBox)
                        {
                            TreeComboBox tr = c as TreeComboBox;
                            // SelectedValue's text is used unless it is null or DBNull, which
                            // become NULL.
                            string val = tr.SelectedValue?.ToString() ?? "";
                            if (tr.SelectedValue == (object)DBNull.Value || tr.SelectedValue == null)
                            {
                                val = "NULL";
                            }

                            sql = sql + columnName + "=" + val + ",";
                        }
                        else if (c is LMComboBox)
                        {
                            LMComboBox cb = (LMComboBox)c;
                            if ((c as LMComboBox).ComboValueType == ComboValueTypes.String)
                            {    
                                // The selected item's value, or the typed text when none matches.
                                // Quotes are doubled inside an N'...' literal.
                                string val = ComboHelper.GetSelectedComboItemValue<string>(cb);

                                if (val == null)
                                {
                                    val = cb.Text;
                                }

                                val = val.Replace("'", "''");
                                sql = sql + columnName + "=N'" + val + "',";
                            }
                            else if ((c as LMComboBox).ComboValueType == ComboValueTypes.Text)
                            {
                                // Text combos store exactly what is shown.
                                string val = (c as ComboBox).Text;
                                val = val.Replace("'", "''");
                                sql = sql + columnName + "=N'" + val + "',";
                            }
                            else if ((c as LMComboBox).ComboValueType == ComboValueTypes.Int)
                            {
                                // A DataSource means SelectedValue holds the key. Without one, no
                                // selection writes NULL, and a selection passes the visible Text
                                // as a parameter.
                                if (cb.DataSource != null)
                                {
                                    string val = (c as ComboBox).SelectedValue?.ToString() ?? "";
                                    if ((c as ComboBox).SelectedValue == (object)DBNull.Value ||
                                        (c as ComboBox).SelectedValue == null)
                                    {
                                        val = "NULL";
                                    }
                                    sql = sql + columnName + "=" + val + ",";
                                }
                                else if (cb.SelectedItem == null)
                                {
                                    sql = sql + columnName + "=NULL,";
                                }
                                else
                                {
                                    sql = sql + columnName + "=" + pname + ",";
                                    sqlParamList.Add(new SqlParameter(pname, (c as ComboBox).Text));
                                }
                            }
                        }
                        else
                        {
                            // A plain combo with no SelectedValue is left out of the SET list, so
                            // the stored value stays unchanged.
                            if ((c as ComboBox).SelectedValue != null)
                            {
                                string val = (c as ComboBox).SelectedValue?.ToString() ?? "";
                                if ((c as ComboBox).SelectedValue == (object)DBNull.Value)
                                {
                                    val = "NULL";
                                }

                                sql = sql + columnName + "=" + val + ",";
                            }
                        }
                    }
                    else if (c is LMDateTimePicker)
                    {
                        // An empty nullable picker writes NULL, or throws when mandatory.
                        // Otherwise the control's Value goes in as a parameter.
                        if (((LMDateTimePicker)c).NullableValue == null)
                        {
                            if (mandatory)
                            {
                                throw new LMBindingMandatoryException(c);
                            }
                            sql = sql + columnName + "=NULL,";
                        }
                        else
                        {
                            sql = sql + columnName + "=" + pname + ",";
                            sqlParamList.Add(new SqlParameter(pname, (c as DateTimePicker).Value));
                        }
                    }
                    else if (c is DateTimePicker)
                    {
                        // Plain pickers are always written as a parameter.
                        sql = sql + columnName + "=" + pname + ",";
                        sqlParamList.Add(new SqlParameter(pname, (c as DateTimePicker).Value));
                    }
                    else if (c is LMWeekBasedDateTimePicker)
                    {
                        sql = sql + columnName + "=" + pname + ",";
                        sqlParamList.Add(new SqlParameter(pname, ((LMWeekBasedDateTimePicker)c).Value));
                    }
                    else if (c is CheckBox)
                    {
                        // Indeterminate writes NULL; otherwise 1 or 0.
                        if ((c as CheckBox).CheckState == CheckState.Indeterminate)
                        {
                            sql = sql + columnName + "=NULL,";
                        }
                        else
                        {
                            sql = sql + columnName + "=" + ((c as CheckBox).Checked ? "1" : "0") + ",";
                        }
                    }
                    else if (c is RadioButton)
                    {
                        sql = sql + columnName + "=" + ((c as RadioButton).Checked ? "1" : "0") + ",";
                    }
                    else if (c is PictureBox && ((c as PictureBox).Image != null))
                    {
                        // The placeholder name matches the parameter that PictureToSQL names after
                        // the Tag.
                        sql = sql + columnName + "=@" + c.Tag?.ToString() + ",";
                        p = PictureToSQL(c as PictureBox);
                    }
                    else if (c is PictureBox && ((c as PictureBox).Image == null))
                    {
                        // Clearing the picture clears the stored image, whereas an insert would
                        // simply leave the column out.
                        sql = sql + columnName + "= null,";
                    }
                    else if (c is RichTextBox)
                    {
                        // The RichTextBox mandatory check ignores Enabled, as on the insert path.
                        if (mandatory && ((RichTextBox)c).Text == "")
                        {
                            throw new LMBindingMandatoryException(c);
                        }

                        sql = sql + columnName + "=" + Encode(c as RichTextBox) + ",";
                    }
                    else if (c is NumericUpDown nud)
                    {
                        // Integer cast truncates toward zero, so with no decimal places 2.7 is
                        // stored as 2.
                        sql += columnName + "=" + (nud.DecimalPlaces > 0 ? SqlUtils.ToSQLString(nud.Value) : SqlUtils.ToSQLString((int)nud.Value)) + ",";
                    }
                }
            }
        }

        /// <summary>
        /// Re-encodes the picture as JPEG on every save, which recompresses an already stored JPEG.
        /// The parameter is named after the PictureBox Tag to match the placeholder in the
        /// statement. A GDI+ ExternalException from Image.Save is logged and rethrown as
        /// LMImageCurruptedException, which aborts the save.
        /// </summary>
        private static SqlParameter PictureToSQL(PictureBox p)
        {
            try
            {
                MemoryStream stream = new MemoryStream();
                p.Image.Save(stream, ImageFormat.Jpeg);
                byte[] picture = stream.ToArray();
                return new SqlParameter(p.Tag.ToString(), picture);
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                Trace.TraceWarning("Wyjątek podczas zapisywania zdjęcia: " + ex);
                throw new LMImageCurruptedException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Wraps the Tag in brackets; for example, Tag "Nazwa" gives "[Nazwa]".
        /// </summary>
        private static string ColumnName(Control control)
        {
            return "[" + control.Tag?.ToString() + "]";
        }

        /// <summary>
        /// Turns a text box into a SQL literal. An LMTextBox is encoded by its ValueType and throws
        /// when it reports a format error or has an unhandled type. A plain text box is treated as
        /// text when left-aligned and as a number otherwise.
        /// </summary>
        private static string Encode(TextBox control)
        {
            if (control is LMTextBox)
            {
                var lmtxt = (LMTextBox)control;
                if (lmtxt.FormatError)
                {
                    throw new LMBindingFormatException(lmtxt);
                }

                if (lmtxt.ValueType == ValueTypes.String)
                {
                    // Quotes are doubled, so O'Neil becomes N'O''Neil'.
                    return "N'" + control.Text.Replace("'", "''") + "'";
                }
                if (lmtxt.ValueType == ValueTypes.Decimal)
                {
                    return db.ToSQLString((decimal)lmtxt.Value);
                }
                if (lmtxt.ValueType == ValueTypes.Int)
                {
                    // An int LMTextBox with no value writes NULL.
                    return lmtxt.Value?.ToString() ?? "NULL";
                }

                throw new Exception("MyBinding.Encode -> value type " + lmtxt.ValueType + " not implemented!");
            }

            // Alignment is the only cue a plain TextBox gives for string versus number.
            if (control.TextAlign == HorizontalAlignment.Left)
            {
                return "N'" + control.Text.Replace("'", "''") + "'";
            }
            else
            {
                decimal result = 0;
                // A failed parse leaves result at 0, so non-numeric text such as "abc" is saved as
                // 0. Parsing follows the current culture's decimal separator.
                decimal.TryParse(control.Text, out result);
                return db.ToSQLString(result);
            }
        }

        /// <summary>
        /// Turns a link label into a SQL literal. A missing or empty first link gives NULL, or
        /// throws when the label is mandatory. Data made only of braces, such as "{}", also gives
        /// NULL. Data starting with one of the two recognised schemes is stored as it is; anything
        /// else is stored as label text followed by the link data in braces.
        /// </summary>
        private static string Encode(LinkLabel linkLabel)
        {
            if (linkLabel.Links.Count == 0 || linkLabel.Links[0].LinkData == null || Str.IsEmpty(linkLabel.Links[0].LinkData?.ToString() ?? ""))
            {
                if (linkLabel is LMBindable && (linkLabel as LMBindable).Mandatory)
                {
                    throw new LMBindingMandatoryException(linkLabel);
                }

                return "NULL";
            }
            else
            {
                var linkData = linkLabel.Links[0].LinkData?.ToString() ?? "";

                if (new Regex("^[\\{\\}]+$").IsMatch(linkData))
                {
                    return "NULL";
                }

                if (linkData.StartsWith("selvario://") || linkData.StartsWith("lmdoc://"))
                {
                    return "N'" + SqlUtils.SecureString(linkData) + "'";
                }

                // Example: Text "Faktura" with LinkData "f.pdf" gives N'Faktura{f.pdf}', with
                // single quotes doubled in both parts.
                return "N'" + linkLabel.Text.Replace("'", "''") + "{" + linkLabel.Links[0].LinkData.ToString().Replace("'", "''") + "}'";
            }
        }

        /// <summary>
        /// Rich text is stored as plain Text in an N'...' literal, with single quotes doubled.
        /// </summary>
        private static string Encode(RichTextBox control)
        {
            return "N'" + control.Text.Replace("'", "''") + "'";
        }
    }
}
