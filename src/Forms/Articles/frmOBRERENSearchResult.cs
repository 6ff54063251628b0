/*
 * Shows the rows of an advanced item search in a grid form and lets the user turn the selected
 * rows into a new document. The grid's SQL is loaded from a script, with the caller's table name
 * written into it, and filtered by language and warehouse. On load the form hides add and delete
 * and fills the create-document button with four document kinds. A menu click walks the selected
 * rows, can create a missing item record, and can cut quantities down to stock. It then passes the
 * lists to DocHlpr.CreateDocumentForItems and opens the new document. Ustawienia.OptimizeSelvaRio
 * is switched off for as long as the form is open.
 */
using magazyn.Commons.Utils;
using magazyn.Logika;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Documents;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Forms.Articles
{
    public class frmOBRERENSearchResult
        : frmArticles
    {
        /// <summary>
        /// The table name is put into the SQL text by string replacement, because a table name
        /// cannot be passed as a SqlParameter; language and warehouse go in as real parameters, and
        /// "ID" is the grid's key column.
        /// </summary>
        public frmOBRERENSearchResult(string obrerenTableName, int warehouseID)
            : base(
                "Zaawansowane wyszukiwanie towarów",
                db.R("Towar.OBRERENItemSearchResults.sql").Replace("@OBREREN_TABLE", obrerenTableName),
                "ID",
                new SqlParameter("@Lang", T.Language),
                new SqlParameter("@MagID", warehouseID))
        {
            this.Load += new EventHandler(frmOBRERENSearchResult_Load);
            this.FormClosed += new FormClosedEventHandler(frmOBRERENSearchResult_FormClosed);

            this.Name = "frmOBRERENSearchResult";

			// Stays false until the FormClosed handler sets it back to true.
			Ustawienia.OptimizeSelvaRio = false;
        }

        private void frmOBRERENSearchResult_Load(Object sender, EventArgs e)
        {
            ShowBtnDelete = false;
            ShowBtnAdd = false;
            btnCreateDocument.Visible = true;
            dgcArticles.PagingModeSwithingEnabled = false;
            dgcArticles.PagingMode = false;

            // The click handler acts only on items whose Tag is a DocumentType, so each menu entry
            // must carry one.
            DocHlpr.FillCreateDocumentDropDownMenuForItems(btnCreateDocument, new DocHlpr.MenuItemClickedDelegate(newDocumentSubItem_Click), RRM.Dostawa, RRM.Sprzedaz, RRM.PrzesuniecieMM, RRM.Kompletacja);
        }
       
        private void frmOBRERENSearchResult_FormClosed(object sender, FormClosedEventArgs e)
        {
            Ustawienia.OptimizeSelvaRio = true;
        }

        private void newDocumentSubItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                try
                {
                    object tag = (sender as ToolStripMenuItem).Tag;

                    if (tag is DocumentType)
                    {
                        DocumentType docType = tag as DocumentType;

                        var dataTable = dgcArticles.GetSelectedData();

                        var idItemList = new System.Collections.Generic.List<int>();
                        var qtyList = new System.Collections.Generic.List<decimal>();
                        // Makes the stock-shortage question come up at most once per click; after
                        // the user answers Yes, later short rows are cut down without asking.
                        bool boolQtyReplaced = false;

                        foreach (System.Data.DataRow row in dataTable.Rows)
                        {
                            // The selected data must have IDTowaru, Nazwa and Qty columns; a row
                            // whose IDTowaru is not a boxed int, such as DBNull, is skipped.
                            object rowEltIDItem = row["IDTowaru"], rowEltItemName = row["Nazwa"], rowEltQuantity = row["Qty"];
                            if (rowEltIDItem is int)
                            {
                                int selectedRowID = (int)rowEltIDItem;
                                // An ID of -1 marks a row with no item record; the user may create
                                // one in frmEdycjaTowaru, and saying No or cancelling that dialog
                                // skips the row.
                                if (selectedRowID == -1)
                                {
                                    if (MsgBox.ShowQuestion("Czy utworzyć kartotekę dla towaru @1?", rowEltItemName) == DialogResult.Yes)
                                    {
                                        frmEdycjaTowaru frmNewItem = new frmEdycjaTowaru(rowEltItemName?.ToString() ?? "", "");
                                        if (frmNewItem.ShowDialog(this) == DialogResult.OK)
                                        {
                                            selectedRowID = frmNewItem.m_IDTowaru;
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else continue;
                                }

                                decimal quantity = rowEltQuantity.ToDec();
                                decimal qtyOnStock = ArticlesHelper.Instance.OnStock(selectedRowID, DateTime.Now);

                                // Only emission-type documents are checked against stock at the
                                // current time; for example Qty 10 with 4 on stock asks once, then
                                // adds 4. If the user answers No, the whole handler returns and no
                                // document is made, but item records already created in this loop
                                // are kept.
                                if (DocHlpr.IsEmissionType(docType.Type) && quantity > qtyOnStock)
                                {
                                    if (!boolQtyReplaced)
                                    {
                                        if (MsgBox.ShowQuestion("Nie można utworzyć dokumentu ze względu na brak towaru na stanie. Naciśnij TAK aby utworzyć dokument z dostępnymi stanami. NIE aby anulować.") == DialogResult.No)
                                            return;
                                        boolQtyReplaced = true;
                                    }
                                    quantity = qtyOnStock;
                                }

                                // The two lists stay index-aligned, one entry per accepted row;
                                // the full selected table is passed as well.
                                idItemList.Add(selectedRowID);
                                qtyList.Add(quantity);
                            }
                        }

                        // ErrorLog is shared on DocHlpr, so it is cleared first and the warning
                        // then shows only problems from this call.
                        DocHlpr.ErrorLog.Clear();

                        int IDDokumentu = DocHlpr.CreateDocumentForItems(docType.Type, idItemList, dataTable, qtyList);

                        if (DocHlpr.ErrorLog.Count > 0)
                        {
                            MsgBox.ShowWarning("Podczas tworzenia dokumentu wystąpiły następujące problemy:\n@1", ListHelper.ToString(DocHlpr.ErrorLog, Environment.NewLine));
                        }

                        // -1 means no document was created; otherwise the document opens with
                        // DeleteIfCancel, so cancelling it deletes it.
                        if (IDDokumentu != -1)
                        {
                            Program.g_FormaGlowna.OtworzDokument(IDDokumentu, docType.Type, frmMain.OpenDocumentFlags.DeleteIfCancel);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the row loop or from creating the document ends up here
                    // as a single error box.
                    MsgBox.ShowError(ex, "Nie udało się utworzyć dokumentu: @1", ex.Message);
                }
            }
        }
    }
}
