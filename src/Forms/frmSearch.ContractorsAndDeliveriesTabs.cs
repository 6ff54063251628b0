/*
 * Builds and runs the search filters for the contractors and deliveries tabs, and handles their
 * toolbar actions. InitAccountDedicatedColumns creates one filter editor per visible contractor
 * dedicated column and records them in m_dictAccountDC. GenerateContractorsParameters reads those
 * editors back using the same type rules. Every filter change goes through
 * OnContractorsTabParametersChanged or OnDeliveriesTabParametersChanged, which rebuild the
 * SqlParameter array, give it to both the hint box and the grid, and reload. The
 * m_isContractorsTabPrepared and m_isDeliveriesTabPrepared flags hold back reloads until each tab
 * has been set up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using magazyn.Controls;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.DynamicGrid.UI.Controls;
using System.Data.SqlClient;
using magazyn.Forms.Accounts;
using magazyn.Forms.Articles;
using magazyn.Logika.Model.Documents;

namespace magazyn.Forms
{
    public partial class frmSearch : SelvaRioForm
    {
        /// <summary>
        /// Lays out a label and an editor for each visible dedicated column in a TableLayoutPanel
        /// inside pnlAccountDC. It fills m_dictAccountDC, which GenerateContractorsParameters and
        /// the operator combo handler depend on, so it must run before either of them.
        /// </summary>
        private void InitAccountDedicatedColumns()
        {
            // When no column definitions come back, the method returns before m_dictAccountDC is
            // created, so no editors or table are added.
            List<DedicatedColumn> listDC = magazyn.Logika.DAO.DedicatedColumnsDAO.Instance.GetDedicatedColumns("Kontrahent");
            if (listDC == null || listDC.Count == 0)
                return;

            int textboxWidth = 130;
            int opWidth = 45;
            // With these values panelWidth is 130 + 5 + 45 = 180. That is the width of each editor
            // cell and of the plain text boxes.
            int panelWidth = textboxWidth + 5 + opWidth;
            int vertMargin = 5;
            int labelHeight = 20;
            int maxLabelWidth = 0;
            int tableVisibleCount = 0;

            //Tabela kolumn o stałej szerokości, w których rozmieszczane są kontrolki z listDC.
            //Elementy są rozmieszczane od górnego-lewego rogu

            var table = new TableLayoutPanel();
            m_dictAccountDC = new Dictionary<string, object>();

            var listLabels = new List<Label>();
            // The Graphics object is used only to measure label text, and it is disposed when the
            // loop ends.
            using (var grapics = this.CreateGraphics())
            {
                foreach (var dc in listDC)
                {
                    if (dc.Visible == false)
                        continue;

                    // Only visible columns are counted. This count, not listDC.Count, sets the
                    // number of table rows below.
                    ++tableVisibleCount;//kolejność w tabeli

                    //nazwa kolumny
                    var label = new Label();
                    listLabels.Add(label);
                    // A Bool column shows its name on the check box itself (cb.Text), so its label
                    // stays empty but still takes a cell to keep the label/editor pairs aligned.
                    if (dc.Type != "Bool")
                        label.Text = dc.Name + ":";
                    else
                        label.Text = "";//zachowane dla czytelności kontrolek checkbox

                    // maxLabelWidth holds the widest label width in pixels. Every label is later
                    // resized to it so the label column lines up.
                    var szerokosc = (int)grapics.MeasureString(label.Text, label.Font).Width;
                    if (szerokosc > maxLabelWidth)
                        maxLabelWidth = szerokosc;

                    label.AutoSize = false;
                    // The label first gets its own measured width. The loop after the table is
                    // filled widens every label to maxLabelWidth.
                    label.Width = szerokosc;
                    label.Height = labelHeight;
                    label.TextAlign = ContentAlignment.MiddleRight;
                    label.Margin = new Padding(0);
                    table.Controls.Add(label);

                    if (dc.Type == "Decimal" || dc.Type == "Expression")
                    {
                        var pnl = new Panel();
                        var tb = new LMTextBox();
                        var op = new ComboBox();
                        pnl.Width = panelWidth;
                        pnl.Margin = new Padding(0);
                        tb.Width = textboxWidth;
                        // The operator combo sits at x 0..45 and the text box starts at 50, so it
                        // ends at 180, the panel width.
                        tb.Left = opWidth + vertMargin;
                        tb.Margin = new Padding(0);
                        op.Width = opWidth;
                        op.Margin = new Padding(0);
                        op.DropDownStyle = ComboBoxStyle.DropDownList;
                        tb.ValueType = magazyn.Controls.ValueTypes.Decimal;
                        // Both controls carry the DedicatedColumn in Tag.
                        // AccountDC_ComboBox_SelectedIndexChanged uses it to find this column's
                        // entry in m_dictAccountDC.
                        tb.Tag = op.Tag = dc;
                        tb.TextChanged += AccountDC_TextBox_TextChanged;
                        // The handlers are attached before the initial SelectedIndex = 0 below.
                        // That first selection therefore already runs
                        // AccountDC_ComboBox_SelectedIndexChanged, which disables the text box
                        // while "---" is shown.
                        op.SelectedIndexChanged += AccountDC_ComboBox_SelectedIndexChanged;
                        pnl.Controls.Add(op);
                        pnl.Controls.Add(tb);
                        // Index 0 "---" means no comparison. GenerateContractorsParameters sends a
                        // value only when SelectedIndex > 0.
                        op.Items.AddRange(new[] { "---", ">=", ">", "=", "<", "<=" });
                        table.Controls.Add(pnl);

                        // The dictionary key is the column name. Its value type depends on the
                        // column type: KeyValuePair<LMTextBox, ComboBox> for Decimal and Expression,
                        // KeyValuePair<DateTimePicker, ComboBox> for Date, CheckBox for Bool, and
                        // TextBox for everything else. GenerateContractorsParameters and
                        // AccountDC_ComboBox_SelectedIndexChanged cast back using the same type
                        // rules. A duplicate column name in listDC throws here.
                        m_dictAccountDC.Add(dc.Column, new KeyValuePair<LMTextBox, ComboBox>(tb, op));

                        //dafault value decimal <- ---
                        op.SelectedIndex = 0;
                    }
                    else if (dc.Type == "Bool")
                    {
                        var cb = new CheckBox();
                        // Three states let the filter express yes, no or don't care.
                        // Indeterminate, the starting state, sends DBNull.
                        cb.ThreeState = true;
                        cb.Tag = dc;
                        cb.Text = dc.Name;
                        cb.CheckState = CheckState.Indeterminate;
                        cb.CheckStateChanged += AccountDC_CheckBox_CheckStateChanged;
                        table.Controls.Add(cb);
                        m_dictAccountDC.Add(dc.Column, cb);
                    }
                    else if (dc.Type == "Date")
                    {
                        var pnl = new Panel();
                        var tb = new DateTimePicker();
                        var op = new ComboBox();
                        pnl.Width = panelWidth;
                        pnl.Margin = new Padding(0);
                        tb.Width = textboxWidth;
                        tb.Left = opWidth + vertMargin;
                        tb.Margin = new Padding(0);
                        tb.Format = DateTimePickerFormat.Custom;
                        // The picker shows both date and time, so the full DateTime value is what
                        // gets compared.
                        tb.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                        op.Width = opWidth;
                        op.Margin = new Padding(0);
                        op.DropDownStyle = ComboBoxStyle.DropDownList;
                        tb.Tag = op.Tag = dc;
                        tb.ValueChanged += AccountDC_DateTimePicker_ValueChanged;
                        op.SelectedIndexChanged += AccountDC_ComboBox_SelectedIndexChanged;
                        pnl.Controls.Add(op);
                        pnl.Controls.Add(tb);
                        op.Items.AddRange(new[] { "---", ">=", ">", "=", "<", "<=" });
                        table.Controls.Add(pnl);

                        // The pair is added before the operator's initial selection below, so the
                        // selection handler can already find it and disable the picker for "---".
                        m_dictAccountDC.Add(dc.Column, new KeyValuePair<DateTimePicker, ComboBox>(tb, op));

                        //dafault value decimal <- ---
                        op.SelectedIndex = 0;
                    }
                    else
                    {
                        //pozostałe akceptują tylko tekst
                        var tb = new TextBox();
                        // A plain text box takes the whole editor column width (180) because it
                        // has no operator combo beside it.
                        tb.Width = panelWidth;
                        tb.Margin = new Padding(0);
                        tb.Tag = dc;
                        tb.TextChanged += AccountDC_TextBox_TextChanged;
                        table.Controls.Add(tb);
                        m_dictAccountDC.Add(dc.Column, tb);
                    }
                }
            }

            //wyrównanie wszystkich szerokości do tej maksymalnie szerokiej
            foreach (var label in listLabels)
            {
                // After this every label has the same width, matching the label columns whose
                // width is set below.
                label.Width = maxLabelWidth;
            }


            // Each slot takes label width plus editor width, so a 700-pixel panel with maxLabelWidth
            // 120 and panelWidth 180 fits floor(700 / 300) = 2 label-editor pairs per row. If the
            // panel is narrower than one pair, one pair per row is still used.
            var elementsPerRow = Math.Max(1, (int)Math.Floor((decimal)pnlAccountDC.Width / (panelWidth + maxLabelWidth)));
            // For example, 5 visible columns with 2 pairs per row give Ceiling(5 / 2) = 3 rows,
            // and the last row holds a single pair.
            var RowCount = (int)Math.Ceiling((double)tableVisibleCount / (double)elementsPerRow);
            var rowMargin = 10;

            //correction in elements per row
            elementsPerRow = elementsPerRow * 2;

            //dodawane jest RowCount wierszy i n = (2 * elementsPerRow) kolumn
            //każda para (Label,Data) zajmuje wpierw Label potem Data
            table.RowCount = RowCount;
            //wiersze mają wysokość labelHeight + rowMargin
            for (int i = 0; i < RowCount; ++i)
            {
                // Each row is labelHeight 20 + rowMargin 10 = 30 pixels high.
                table.RowStyles.Add(new RowStyle(SizeType.Absolute, labelHeight + rowMargin));
            }

            //n = 2 * elementsPerRow
            table.ColumnCount = elementsPerRow;
            // Column indices alternate label, editor. With 2 pairs per row, the 4 columns are
            // maxLabelWidth, 180, maxLabelWidth, 180, matching the order in which labels and
            // editors were added.
            for (int i = 0; i < elementsPerRow; ++i)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, (i % 2 == 1) ? panelWidth : maxLabelWidth));
            }

            //Panel który zawiera tabelę ma stałą wysokość
            pnlAccountDC.Height = (labelHeight + 1 + rowMargin) * RowCount;
            //wypszerzenie panelu, tabela wypełnia panel
            pnlAccountDC.Controls.Add(table);
            // Docking is set after the table is added, so the table fills the panel whose height
            // was fixed above. For 3 rows that height is (20 + 1 + 10) * 3 = 93.
            table.Dock = DockStyle.Fill;
        }

        private SqlParameter[] GenerateContractorsParameters()
        {
            List<SqlParameter> prms = new List<SqlParameter>();
            // Dashes and spaces are stripped and a trailing % is added. An input of "123-456 78"
            // becomes "12345678%", so a LIKE comparison matches tax numbers that start with the
            // typed digits.
            prms.Add(new SqlParameter("@NIP", txtContractorsNIP.Text.Replace("-", "").Replace(" ", "").Trim() + "%"));
            // Convert.ToInt32 turns each checkbox into 1 or 0.
            prms.Add(new SqlParameter("@Odbiorcy", Convert.ToInt32(chkRecipents.Checked)));
            prms.Add(new SqlParameter("@Dostawcy", Convert.ToInt32(chkSupliers.Checked)));
            prms.Add(new SqlParameter("@Pracownicy", Convert.ToInt32(chkEmployees.Checked)));
            prms.Add(new SqlParameter("@Archiwum", Convert.ToInt32(chkAccountArchive.Checked)));
            prms.Add(new SqlParameter("@Lang", T.Language));

            // The definitions are read again on each call and matched to editors by dc.Column. A
            // visible column with no stored editor falls to the else branch below.
            foreach (var dc in magazyn.Logika.DAO.DedicatedColumnsDAO.Instance.GetDedicatedColumns("Kontrahent"))
            {
                if (dc.Visible == false)
                    continue;

                object ctrl;
                if (m_dictAccountDC.TryGetValue(dc.Column, out ctrl))
                {
                    // A column typed Expression is stored as an LMTextBox pair, like a Decimal one, in
                    // InitAccountDedicatedColumns, and the query compares it the same way.
                    if (dc.Type == "Decimal" || dc.Type == "Expression")
                    {
                        var tb = ((KeyValuePair<LMTextBox, ComboBox>)ctrl).Key;
                        var op = ((KeyValuePair<LMTextBox, ComboBox>)ctrl).Value;

                        object op_val = DBNull.Value;
                        object val = DBNull.Value;

                        // The pair is sent only when the text parses, is not empty and an operator
                        // other than "---" is chosen. Otherwise both are DBNull. For example, 12.5
                        // with ">=" sends @Col = 12.5 and @Coloper = ">=".
                        if (!tb.FormatError && !string.IsNullOrEmpty(tb.Text) && op.SelectedIndex > 0)
                        {
                            val = tb.DecValue;
                            op_val = op.SelectedItem;
                        }
                        prms.Add(new SqlParameter("@" + dc.Column, val));
                        prms.Add(new SqlParameter("@" + dc.Column + "oper", op_val));
                    }
                    else if (dc.Type == "Date")
                    {
                        var tb = ((KeyValuePair<DateTimePicker, ComboBox>)ctrl).Key;
                        var op = ((KeyValuePair<DateTimePicker, ComboBox>)ctrl).Value;
                        object op_val = DBNull.Value;
                        object val = DBNull.Value;
                        // The picker value and operator are sent only when an operator other than
                        // "---" is picked. Otherwise both stay DBNull.
                        if (tb.Value != null && op.SelectedIndex > 0)
                        {
                            val = tb.Value;

                            op_val = op.SelectedItem;
                        }
                        prms.Add(new SqlParameter("@" + dc.Column, val));
                        prms.Add(new SqlParameter("@" + dc.Column + "oper", op_val));
                    }
                    else if (dc.Type == "Bool")
                    {
                        var cb = (CheckBox)ctrl;
                        object val = DBNull.Value;
                        // Checked sends 1, Unchecked sends 0, and Indeterminate leaves DBNull.
                        if (cb.CheckState == CheckState.Checked)
                        {
                            val = 1;
                        }
                        else if (cb.CheckState == CheckState.Unchecked)
                        {
                            val = 0;
                        }
                        prms.Add(new SqlParameter("@" + dc.Column, val));
                    }
                    else if (dc.Type == "ComboDef" || dc.Type == "Combo" || dc.Type == "Link" || dc.Type == "AccountLink" || dc.Type == "String" || dc.Type == "ItemLink" || dc.Type == "Attachment")
                    {
                        var tb = (TextBox)ctrl;

                        // Non-empty text is wrapped as %text% for a contains match. Empty text
                        // sends DBNull.
                        prms.Add(new SqlParameter("@" + dc.Column, string.IsNullOrEmpty(tb.Text) ? (object)DBNull.Value : ("%" + tb.Text + "%")));
                    }
                    else
                    {
                        // Any dedicated column type not listed above stops parameter building with
                        // this exception, which propagates to whoever triggered the reload.
                        throw new Exception("unsupported type of dedicated column: " + dc.Type);
                    }
                }
                else
                {
                    // With no editor, DBNull is still supplied under the same names, including the
                    // operator parameter for Decimal and Date columns.
                    if (dc.Type == "Decimal" || dc.Type == "Date")
                    {
                        prms.Add(new SqlParameter("@" + dc.Column + "oper", DBNull.Value));
                    }
                    prms.Add(new SqlParameter("@" + dc.Column, DBNull.Value));
                }
            }
            return prms.ToArray();
        }

        private void OnContractorsTabParametersChanged()
        {
            // Invoke needs a window handle, so changes raised before the handle exists are
            // dropped.
            if (!IsHandleCreated) return;
            if (InvokeRequired)
            {
                // Calls from other threads are re-run on the UI thread, and the current call stops
                // here.
                Invoke(new VoidMemberDelegate(OnContractorsTabParametersChanged));
                return;
            }
            // Filter events raised while the tab is still being set up are ignored until
            // m_isContractorsTabPrepared is true.
            if (!m_isContractorsTabPrepared) return;

            var prms = GenerateContractorsParameters();

            // The hint box and the grid receive the same parameter array, so both search with
            // identical filters.
            lormenexContractorsText.SqlParameters = prms;
            dgcContractors.SqlParameters = prms;

            if (dgcContractors.IsBinded)
            {
                // A filter change goes back to the first page, because the earlier page position
                // may not exist in the new result.
                dgcContractors.ReloadData(ReloadDataType.LoadFirstPage);
            }
            else
            {
                // When the grid is not bound yet, the hint box's text search is run instead.
                lormenexContractorsText.DoFindText();
            }

        }

        private void PrepareAccountToolStrip()
        {
            // The menu is rebuilt each time it opens, so old items are cleared first. With no
            // selected contractor (-1) it stays empty.
            btnCreateDocForAccount.DropDownItems.Clear();

            int IDKontrahenta = dgcContractors.GetSelectedRowID();
            if (IDKontrahenta == -1)
                return;

            Logika.Model.Contractor a = ContractorDAO.Instance.GetContractor(IDKontrahenta);
            // The contractor is loaded fresh so the menu is built from its current data.
            DocHlpr.FillCreateDocumentDropDownMenuForAccount(btnCreateDocForAccount, newDocumentForAccountSubItem_Click, a);
        }

        private void AccountDC_DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            OnContractorsTabParametersChanged();
        }

        private void AccountDC_CheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            OnContractorsTabParametersChanged();
        }

        private void AccountDC_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler is shared by every operator combo. It ignores senders that are not
            // combos or whose Tag is not a DedicatedColumn.
            if (sender is ComboBox == false || sender == null)
                return;

            ComboBox cmb = (ComboBox)sender;
            if (cmb.Tag is DedicatedColumn == false || cmb.Tag == null)
                return;

            bool enabled = true;

            // "---" disables the matching editor, which shows that its value is ignored.
            // GenerateContractorsParameters skips it through SelectedIndex > 0 anyway.
            if ((string)cmb.SelectedItem == "---")
                enabled = false;
            
            DedicatedColumn dc = (DedicatedColumn)cmb.Tag;
            if (dc.Type == "Decimal" || dc.Type == "Expression")
            {
                object value;
                if (m_dictAccountDC.TryGetValue(dc.Column, out value))
                {
                    KeyValuePair<LMTextBox, ComboBox> kvp = (KeyValuePair<LMTextBox, ComboBox>)value;
                    kvp.Key.Enabled = enabled;
                }
            }
            else if (dc.Type == "Date")
            {
                object value;
                if (m_dictAccountDC.TryGetValue(dc.Column, out value))
                {
                    KeyValuePair<DateTimePicker, ComboBox> kvp = (KeyValuePair<DateTimePicker, ComboBox>)value;
                    kvp.Key.Enabled = enabled;
                }
            }

            // The reload runs after the editor is enabled or disabled, including for types with no
            // editor to toggle.
            OnContractorsTabParametersChanged();
        }

        private void AccountDC_TextBox_TextChanged(object sender, EventArgs e)
        {
            // An LMTextBox with unparsable input does not trigger a reload. Plain text boxes
            // always do.
            if (sender is LMTextBox && ((LMTextBox)sender).FormatError)
                return;

            OnContractorsTabParametersChanged();
        }

        private void chkSupliers_CheckedChanged(object sender, EventArgs e)
        {
            OnContractorsTabParametersChanged();
        }

        private void chkRecipents_CheckedChanged(object sender, EventArgs e)
        {
            OnContractorsTabParametersChanged();

        }

        private void chkEmployees_CheckedChanged(object sender, EventArgs e)
        {
            OnContractorsTabParametersChanged();

        }

        private void txtContractorsNIP_TextChanged(object sender, EventArgs e)
        {
            OnContractorsTabParametersChanged();
        }

        private void btnRefreshContractors_Click(object sender, EventArgs e)
        {
            OnContractorsTabParametersChanged();
        }

        private void chkAccountArchive_CheckedChanged(object sender, EventArgs e)
        {
            OnContractorsTabParametersChanged();
        }

        private void toolBarContractors_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {
            // The new-contractor editor is given the current supplier, recipient and employee
            // checkbox states.
            Form frm = new frmEdytujKontrahenta(chkSupliers.Checked, chkRecipents.Checked, chkEmployees.Checked);
            // Inside the main MDI window the form is opened through frmMain. Otherwise it is shown
            // as a modal dialog.
            if (this.MdiParent != null && this.MdiParent is frmMain)
                ((frmMain)this.MdiParent).OtworzFormeElementowMagazynowych(frm);
            else
                frm.ShowDialog();

            if (dgcContractors.IsBinded)
            {
                // The reload keeps the current page and selection so the user stays where they
                // were.
                dgcContractors.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void toolBarContractors_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (e.SelectedRowsIDs.Count == 0 || !dgcContractors.IsBinded)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno usunąć wszystkich zaznaczonych kontrahentów?") == DialogResult.Yes)
            {
                foreach (object id in e.SelectedRowsIDs)
                {
                    // Ids that are not int are skipped. A failed delete shows a message and the
                    // loop continues with the next id.
                    if (id is int && !ContractorDAO.Instance.DeleteAccount((int)id, true))
                    {
                        // Related document numbers are looked up to explain the failure. The
                        // generic message with db.LastError is used only when none are found.
                        var list = ContractorDAO.Instance.GetRelatedDocumentNumbers((int)id);
                        if (list.Count > 0)
                        {
                            string numbers = ListHelper.ToString(list);
                            MsgBox.ShowError("Nie można usunąć kontrahenta, ponieważ jest on powiązany z dokumentami: @1.", numbers);
                        }
                        else
                        {
                            //last resort message when we don't know why this data can't be deleted
                            MsgBox.ShowError("Nie można usunąć kontrahenta, ze względu na zależności w bazie. np. kontrahent jest używany na dokumentach magazynowych. Szczegóły błędu: @1", db.LastError);
                        }
                        
                    }
                }

                // The grid is reloaded once, after every selected id has been processed.
                dgcContractors.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
        }

        private void toolBarContractors_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            if (e.SelectedRowsIDs.Count == 0 || !dgcContractors.IsBinded)
                return;

            // Only the first selected row is edited. Its id is read from the IDKontrahenta column
            // and cast to int.
            int id = (int)dgcContractors.GetFirstSelectedRow()["IDKontrahenta"];
            Form frm = new frmEdytujKontrahenta(id);
            if (this.MdiParent != null && this.MdiParent is frmMain)
                ((frmMain)this.MdiParent).OtworzFormeElementowMagazynowych(frm);
            else
                frm.ShowDialog();

            dgcContractors.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void toolBarContractors_BtnHistoryClicked(object sender, GridToolbarEventArgs e)
        {
            if (e.SelectedRowsIDs.Count == 0 || !dgcContractors.IsBinded)
                return;

            // The history is opened for e.SelectedRowID, the single selected contractor reported
            // by the toolbar.
            var frm = new frmAccountsHistory(e.SelectedRowID);
            if (this.MdiParent != null && this.MdiParent is frmMain)
                ((frmMain)this.MdiParent).OtworzFormeElementowMagazynowych(frm);
            else
                frm.ShowDialog();
        }

        private void newDocumentForAccountSubItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem == false)
                return;

            try
            {
                // Each menu item's Tag holds the DocumentType it creates, as set up by
                // DocHlpr.FillCreateDocumentDropDownMenuForAccount.
                var tag = (sender as ToolStripMenuItem).Tag;
                if (tag is DocumentType)
                {
                    DocumentType dt = tag as DocumentType;
                    int selectedID = dgcContractors.GetSelectedRowID();
                    if (selectedID == -1)
                        return;

                    RRM docType = dt.Type;
                    // A result of -1 means no document was created, so nothing is opened.
                    int docID = DocHlpr.CreateDocumentForAccount(docType, selectedID);
                    if (docID != -1)
                    {
                        // The document opens with DeleteIfCancel, passed to OtworzDokument for the
                        // newly created document.
                        Program.g_FormaGlowna.OtworzDokument(docID, docType, frmMain.OpenDocumentFlags.DeleteIfCancel);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception while creating or opening the document is shown as an error with
                // its message, not rethrown.
                MsgBox.ShowError(exc, "Nie udało się utworzyć dokumentu: @1", exc.Message);
            }
        }

        private void btnCreateDocForAccount_DropDownOpening(object sender, EventArgs e)
        {
            PrepareAccountToolStrip();
        }

        private void btnJoinAccounts_Click(object sender, EventArgs e)
        {
            List<int> ids = dgcContractors.GetSelectedRowsIDsInt();
            // Joining needs at least two selected contractors. With fewer, nothing happens.
            if (ids.Count < 2)
                return;

            var ida = new InvoiceDAO();
            var invoices = ida.FindInvoiceNumbersForAccounts(ids);
            if(invoices.Count > 0)
            {
                // When invoices already refer to these contractors, their numbers are listed and
                // the user must answer Yes to go on.
                if(MsgBox.ShowQuestion("Połączenie zaznaczonych kontrahentów może spowodować zmiany na niektórych fakturach: @1 \n Czy na pewno chcesz kontynuować?", ListHelper.ToString(invoices, ",")) != DialogResult.Yes)
                {
                    return;
                }
            }
            
            //sprawdźmy czy wśród nich nie ma jakichś kontrahentów archiwalnych...
            foreach(var id in ids)
            {
                // One archived contractor among the selection stops the whole join before the join
                // form opens.
                if(ContractorDAO.Instance.IsArchive(id))
                {
                    MsgBox.ShowWarning("Łączyć można tylko niearchiwalnych kontrahentów.");
                    return;
                }
            }

            var frm = new frmJoinAccounts(ids);
            // Only when the join form returns OK is its DstAccount selected in the grid.
            if(frm.ShowDialog(this) == DialogResult.OK)
            {
                //zaznaczmy połączonego kontrahenta
                dgcContractors.SelectRowWithID(frm.DstAccount);
            }
        }

        private void lormenexDeliveriesItem_SelectedItemChanged(object sender, EventArgs e)
        {
            OnDeliveriesTabParametersChanged();
        }

        private void lormenexSupplier_SelectedItemChanged(object sender, EventArgs e)
        {
            OnDeliveriesTabParametersChanged();
        }

        private void cmbDeliveriesItemGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnDeliveriesTabParametersChanged();
        }

        private void lormenexDlvLocations_SelectedItemChanged(object sender, EventArgs e)
        {
            OnDeliveriesTabParametersChanged();
        }

        private void txtDlvSeries_TextChanged(object sender, EventArgs e)
        {
            OnDeliveriesTabParametersChanged();
        }

        private void lormenexDlvDocuments_SelectedItemChanged(object sender, EventArgs e)
        {
            OnDeliveriesTabParametersChanged();
        }

        private void btnRefreshDeliveries_Click(object sender, EventArgs e)
        {
            OnDeliveriesTabParametersChanged();
        }
        private void chkDlvAllWarehouse_CheckedChanged(object sender, EventArgs e)
        {
            OnDeliveriesTabParametersChanged();
        }
        /// <summary>
        /// Every deliveries filter control goes through here. Unlike the contractors version, it
        /// has no handle or thread check.
        /// </summary>
        private void OnDeliveriesTabParametersChanged()
        {
            // Events raised while PrepareDeliveriesTab binds its controls arrive before the flag
            // is set and are ignored.
            if (!m_isDeliveriesTabPrepared)
                return;

            var prms = GetDeliveriesParameters();
            lormenexDeliveries.SqlParameters = prms;

            dgcDeliveries.SqlParameters = prms;

            if (dgcDeliveries.IsBinded)
            {
                // Unlike the contractors tab, a filter change keeps the current page and
                // selection.
                dgcDeliveries.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
            }
            else
            {
                lormenexDeliveries.DoFindText();
            }
        }

        /// <summary>
        /// Binds every deliveries filter control to the current warehouse, hides price columns
        /// according to settings, and only then marks the tab prepared.
        /// </summary>
        private void PrepareDeliveriesTab()
        {
            // The series and location filters are shown only when those features are enabled in
            // Ustawienia.
            lblDlvSeries.Visible = txtDlvSeries.Visible = Ustawienia.Serie;
            lblDlvLocation.Visible = lormenexDlvLocations.Visible = Ustawienia.WarehouseLocations;

            if (Ustawienia.WarehouseLocations)
            {
                // Only non-archived locations of the current warehouse are offered.
                lormenexDlvLocations.BindFromFile("WarehouseLocations.Select.sql", "IDWarehouseLocation", "Kod lokalizacji",
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@IsArchive", false));
            }

            lormenexDlvDocuments.BindFromFile("RuchMagazynowy.Dostawy.sql", "IDRuchuMagazynowego", "Dostawa",
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));

            lormenexDeliveriesItem.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            lormenexDeliveriesSupplier.BindFromFile("Kontrahent.LORMENEXDocContractors.sql", "IDKontrahenta", "Nazwa");

            db.BindComboAll(cmbDeliveriesItemGroup, "GrupyTowarow.Combo.sql", "IDGrupyTowarow", "Nazwa", " " + T.R("Wszystkie grupy"),
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

            // The dependency query is registered with the grid's watcher list, scoped to the
            // current warehouse by @MagID.
            dgcDeliveries.DatabaseWatcherDataList.Add(new DatabaseWatcherData(db.R("ElementuRuchuMagazynowego.DependencySelect.sql"),
                new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id)));

            // Each settings check hides columns on its own, so a column may be hidden by more than
            // one of these blocks.
            if (Ustawienia.UseVat == false)
            {
                dgcDeliveries.HideColumn("Cena sprzedaży brutto");
                dgcDeliveries.HideColumn("Stawka VAT");
            }
            if (Ustawienia._WidocznoscCen() == false)
            {
                dgcDeliveries.HideColumn("Cena sprzedaży brutto");
                dgcDeliveries.HideColumn("Cena sprzedaży");
                dgcDeliveries.HideColumn("Cena sprzedaży brutto");

                dgcDeliveries.HideColumn("Cena jednostkowa");
                dgcDeliveries.HideColumn("Domyślny narzut");
                dgcDeliveries.HideColumn("Wartość");
            }
            if (Ustawienia.WidocznoscCenZakupuWMagazynie == false)
            {
                dgcDeliveries.HideColumn("Domyślny narzut");
                dgcDeliveries.HideColumn("Cena jednostkowa");
                dgcDeliveries.HideColumn("Wartość");
            }

            // The create-document menu for deliveries offers only Sprzedaz and RozchodWewnetrzny.
            DocHlpr.FillCreateDocumentDropDownMenuForItems(
                    btnCreateDocumentForDeliveries,
                    gtcDeliveries_newDocumentSubItemClick,
                    RRM.Sprzedaz,
                    RRM.RozchodWewnetrzny);

            // The hint box is bound with the filters as they stand after the controls above were
            // bound.
            lormenexDeliveries.BindFromFile("Towar.DeliveiesOnStock.sql", "IDElementuPZ", "Nazwa", GetDeliveriesParameters());

            // The flag is set last, so OnDeliveriesTabParametersChanged only starts reloading once
            // all of the setup above is done.
            m_isDeliveriesTabPrepared = true;
        }

        /// <summary>
        /// Builds a new parameter array on each call. The four date parameters are always DBNull,
        /// so no date filtering comes from this tab.
        /// </summary>
        private SqlParameter[] GetDeliveriesParameters()
        {
            List<SqlParameter> prms = new List<SqlParameter>();
            // NullableLORMENEX turns an empty hint-box selection into a value the query treats as "no
            // filter".
            prms.Add(new SqlParameter("@ArticleID", SqlUtils.NullableLORMENEX(lormenexDeliveriesItem.SelectedID)));
            prms.Add(new SqlParameter("@LocationID", SqlUtils.NullableLORMENEX(lormenexDlvLocations.SelectedID)));
            prms.Add(new SqlParameter("@AccountID", SqlUtils.NullableLORMENEX(lormenexDeliveriesSupplier.SelectedID)));
            prms.Add(new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
            // The group filter is passed as the combo's SelectedValue, including for the
            // "Wszystkie grupy" entry added by BindComboAll.
            prms.Add(new SqlParameter("@IDGrupyTowarow", cmbDeliveriesItemGroup.SelectedValue));
            prms.Add(new SqlParameter("@ExDateTo", DBNull.Value));
            prms.Add(new SqlParameter("@ExDateFrom", DBNull.Value));
            prms.Add(new SqlParameter("@DocDateFrom", DBNull.Value));
            prms.Add(new SqlParameter("@DocDateTo", DBNull.Value));
            prms.Add(new SqlParameter("@DocID", SqlUtils.NullableLORMENEX(lormenexDlvDocuments.SelectedID)));
            // The series text goes through SqlUtils.Nullable before it is sent.
            prms.Add(new SqlParameter("@Series", SqlUtils.Nullable(txtDlvSeries.Text)));
            prms.Add(db.Par("@AllWarehouses",this.chkDlvAllWarehouse.Checked));

            return prms.ToArray();
        }
        private void gtcDeliveries_BtnOpenClicked(object sender, GridToolbarEventArgs e)//otwórz dokument
        {
            // Only positive row ids are opened.
            if (e.SelectedRowID > 0)
            {
                OpenDocument(e.SelectedRowID);
            }
        }
        /// <summary>
        /// Turns a delivery element id into its owning document and opens that document, passing
        /// the element id along.
        /// </summary>
        private void OpenDocument(int elementID)
        {
            // int.MinValue stands for a row with no document.
            if (elementID == int.MinValue)//brak dokumentu
                return;

            //uzyskać id dokumentu na podstawie elementu
            DocumentDAO d_dao = new DocumentDAO();
            int documentID = d_dao.GetDocumentIDForElementID(elementID);

            // -1 means no document was found for the element. The warning shows db.LastError.
            if (documentID == -1)
            {
                MsgBox.ShowWarning("Nie udało się otworzyć dokumentu @1", db.LastError);
                return;
            }

            // The document type is looked up separately because OtworzDokument needs it to open
            // the right kind of form.
            RRM docType = d_dao.GetDocumentType(documentID);
            Program.g_FormaGlowna.OtworzDokument(documentID, docType, elementID, frmMain.OpenDocumentFlags.None);
        }

        private void dgcDeliveries_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var ids = dgcDeliveries.GetSelectedRowsIDs();
            if (ids != null && ids.Count > 0)
            {
                // The first selected row is opened, whichever cell was double-clicked.
                OpenDocument((int)ids[0]);
            }
        }

        private void tsbDeliveriesLabels_Click(object sender, EventArgs e)
        {
            if (!dgcDeliveries.IsBinded)
                return;

            var ids = dgcDeliveries.GetSelectedRowsIDs();
            if (ids == null || ids.Count == 0)
            {
                MsgBox.ShowInfo("Zaznacz towary dla których chcesz wydrukować etykiety");
                return;
            }

            // The selected ids are written into the label query in place of @WHERE_ID, so the
            // labels cover exactly the selected rows.
            string whr = db.R("Szablony.12.Dostawy.sql").Replace("@WHERE_ID", ListHelper.ToString(ids));
            //gdy zastosowane jest sortowanie po kolumnie
            whr = db.InjectOrderBy(whr, dgcDeliveries.SortedColumn, dgcDeliveries.SortAscending);
            // The form is disposed when it closes because it sits in a using block.
            using (var f_label = new frmWydrukEtykiet(12, whr))
            {
                f_label.ShowDialog();
            }
        }
    }
}
