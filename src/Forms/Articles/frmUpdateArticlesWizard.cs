/*
 * Bulk-edits one property of a chosen set of articles (rows of table Towar) through the steps of
 * the inherited entity wizard. The constructor loads each article into a checked list, and saving
 * the intro panel copies the checked ones into m_articles, which every later update loops over.
 * GetColumns decides which properties can be picked, and VerifyInputData vetoes some choices
 * before a panel is saved. At wizard step 3, SavePanelData may widen the set to matching articles
 * in the user's other warehouses, then sends the new value to an update routine chosen by the
 * active panel and column type, and finally recalculates dependent prices, with log entries around
 * the run.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Modules;
using magazyn.Logika.Model.Items;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Articles
{
    public class frmUpdateArticlesWizard : frmUpdateEntityWizard
    {
        /// <summary>
        /// Working set of articles that every update method iterates; it is rebuilt when the intro
        /// panel is saved and can grow at step 3 with matching articles from other warehouses.
        /// </summary>
        private List<Article> m_articles = new List<Article>();

        public frmUpdateArticlesWizard(List<object> ids)
        {
            EntityDbTableName = "Towar";
            EntityDbIDColumnName = "IDTowaru";
            GenitiveEntityName = T.R("towarów");
            // Each id is unboxed as int, so any other boxed type throws here; every loaded article
            // starts checked, so all are selected by default.
            foreach (int id in ids)
            {
                Article a = ArticlesDAO.Instance.GetArticle(id);
                lbEntities.Items.Add(a, true);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Changing all warehouses only makes sense when the user can reach more than one
            // warehouse, so with one or none the checkbox stays hidden.
            chkAllWarehouses.Visible = (SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika).Count > 1);
        }

        protected override List<EntityColumn> GetColumns()
        {
            var columns = new List<EntityColumn>();
            columns.Add(new EntityColumn("IDJednostkiMiary", T.R("Jednostka miary"), EntityColumnTypes.ForeignKey, "JednostkaMiary.Combo.sql", "Nazwa", "IDJednostkiMiary"));
            // The group list is filtered by the current warehouse, which is why VerifyInputData
            // refuses group changes for articles or warehouses other than the current one.
            columns.Add(new EntityColumn("IDGrupyTowarow", T.R("Grupa towarów"), EntityColumnTypes.ForeignKey, "GrupyTowarow.ComboLORMENEX.sql", "Nazwa", "IDGrupyTowarow", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id)));
            if (Ustawienia.UseVat)
            {
                columns.Add(new EntityColumn("IDVatRate", T.R("Stawka VAT"), EntityColumnTypes.ForeignKey, "VatRates.Elements.sql", "Nazwa stawki", "IDVatRate"));
            }
            columns.Add(new EntityColumn("IDDostawcy", T.R("Domyślny dostawca"), EntityColumnTypes.ForeignKey, "Kontrahent.SelectSuppliers.sql", "Nazwa", "IDKontrahenta", new SqlParameter("@Lang", T.Language)));
            columns.Add(new EntityColumn("Uwagi", T.R("Uwagi"), EntityColumnTypes.String));
            columns.Add(new EntityColumn("CenaZakupu", T.R("Sugerowana cena zakupu"), EntityColumnTypes.Decimal));
            columns.Add(new EntityColumn("CenaSprzedazy", T.R("Sugerowana cena sprzedaży"), EntityColumnTypes.Decimal));
            columns.Add(new EntityColumn("DomyslnaMarza", T.R("Domyślny narzut"), EntityColumnTypes.Decimal));
            var ecMinValue = (new EntityColumn("StanMinimalny", T.R("Stan minimalny"), EntityColumnTypes.Decimal));
            // Lowers the accepted minimum for this column to -1, so -1 can be entered as a minimum
            // stock value.
            ecMinValue.MinValue = -1;
            columns.Add(ecMinValue);
            columns.Add(new EntityColumn("StanMaksymalny", T.R("Stan maksymalny"), EntityColumnTypes.Decimal));
            columns.Add(new EntityColumn("Archiwalny", T.R("Archiwalny"), EntityColumnTypes.Bool));
            columns.Add(new EntityColumn("Usługa", T.R("Usługa"), EntityColumnTypes.Service));
            if (Ustawienia.NumerySeryjne)
            {
                columns.Add(new EntityColumn("UseSerialNumbers", T.R("Obsługa numerów seryjnych"), EntityColumnTypes.UseSerialNumbers));
            }
            // Carries a verification query: UpdateArticle runs it per article and skips any
            // article for which it returns 0.
            columns.Add(new EntityColumn("Produkt", T.R("Produkt"), EntityColumnTypes.Bool, "Towar.VerifyProductUpdate.sql"));
            columns.Add(new EntityColumn("AllowItemBlocking", T.R("Blokowalny"), EntityColumnTypes.Bool));
            if (Ustawienia.Serie)
            {
                columns.Add(new EntityColumn("OkresPrzydatnosci", T.R("Okres przydatności"), EntityColumnTypes.Integer));
            }
            columns.Add(new EntityColumn("MinimalnaCenaSprzedazy", T.R("Minimalna cena sprzedaży"), EntityColumnTypes.Decimal));
            columns.Add(new EntityColumn("Zdjecie", T.R("Zdjęcie"), EntityColumnTypes.Image));
            if (Ustawienia.WarehouseLocations)
            {
                columns.Add(new EntityColumn("IDWarehouseLocation", T.R("Lokalizacja"), EntityColumnTypes.Location, "WarehouseLocations.Select.sql", "Kod lokalizacji", "IDWarehouseLocation", new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@IsArchive", false)));
            }
            if (ModuleManager.IsRentalActive())
            {
                columns.Add(new EntityColumn("RentUnitID", T.R("Domyślna jednostka wypożyczenia"), EntityColumnTypes.ForeignKey, "RentalDocuments.SelectUnits.sql", "Name", "IDRentalUnit"));
            }
            columns.Add(new EntityColumn("BlockProductPriceCalculation", T.R("Blokada przeliczania ceny produktu na KM"), EntityColumnTypes.Bool));

            // Dedicated columns are mapped by their type string: Link is edited as String and
            // ComboDef as Combo, and any other type is not offered.
            var dedicatedColumns = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true);
            foreach (var dc in dedicatedColumns)
            {
                if (dc.Type == "Bool")
                {
                    columns.Add(new EntityColumn(dc.Column, dc.Name, EntityColumnTypes.Bool, dc));
                }
                else if (dc.Type == "Decimal")
                {
                    columns.Add(new EntityColumn(dc.Column, dc.Name, EntityColumnTypes.Decimal, dc));
                }
                else if (dc.Type == "String" || dc.Type == "Link")
                {
                    columns.Add(new EntityColumn(dc.Column, dc.Name, EntityColumnTypes.String, dc));
                }
                else if (dc.Type == "Combo" || dc.Type == "ComboDef")
                {
                    columns.Add(new EntityColumn(dc.Column, dc.Name, EntityColumnTypes.Combo, dc));
                }
            }
            return columns;
        }

        /// <summary>
        /// The base checks run first; the extra checks depend on which panel is being left, and
        /// only the first checked column is looked at.
        /// </summary>
        protected override bool VerifyInputData()
        {
            if (!base.VerifyInputData())
            {
                return false;
            }
            if (ucWizard1.ActivePanel == pnlColumns)
            {
                var selectedCol = (EntityColumn)lbColumns.CheckedItems[0];
                if (selectedCol.Name == "IDGrupyTowarow")
                {
                    // m_articles was filled when the intro panel was saved; for example, with
                    // current warehouse 1, a single picked article from warehouse 2 blocks the
                    // group change.
                    foreach (var a in m_articles)
                    {
                        if (a.WarehouseID != Magazyny.AktualnyMagazyn.Id)
                        {
                            MsgBox.ShowWarning("Nie można zmodyfikować własności 'Grupa towarów' gdyż nie wszystkie modyfikowane towary pochodzą z aktualnego magazynu.");
                            return false;
                        }
                    }
                }
                if (selectedCol.Name == "IDWarehouseLocation")
                {
                    // Location edits are refused outright while the one-location-per-document
                    // setting is on.
                    if (Ustawienia.KeepOneLocationOnDocuments)
                    {
                        MsgBox.ShowWarning("Nie można modyfikować lokalizacji towarów przy włączonej opcji 'Pilnuj jednej lokalizacji na dokumentach magazynowych'");
                        return false;
                    }
                }
            }
            else if (ucWizard1.ActivePanel == pnlModifyLORMENEX)
            {
                var col = (EntityColumn)lbColumns.CheckedItems[0];
                // Group and location values are chosen from lists of the current warehouse, so
                // applying them to every warehouse is refused.
                if (chkAllWarehouses.Checked && (col.Name == "IDGrupyTowarow" || col.Type == EntityColumnTypes.Location))
                {
                    MsgBox.ShowWarning("Nie można zmodyfikować tej własności we wszystkich magazynach, gdyż jej wartości pochodzą z aktualnego magazynu.");
                    return false;
                }
                if (col.Type == EntityColumnTypes.Location)
                {
                    // The location code is shown in the confirmation, with an empty-value text
                    // when nothing is selected; any answer but Yes stops the step.
                    if (MsgBox.ShowQuestion("UWAGA: Lokalizacje we wszystkich dokumentach magazynowych w bieżącym magazynie dla wskazanych towarów zostaną zmienione na @1. Czy na pewno chcesz kontynuować?", LocationDAO.Instance.GetLocationCode(lormenexNewValue.SelectedID, T.R("<pusta>"))) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps derived prices in step after a bulk edit: a purchase or sale price change
        /// recomputes the markup, a markup change recomputes the sale price, each through a query
        /// run per article in m_articles, siblings included. Other columns do nothing here.
        /// </summary>
        protected void PostUpdateArticle(EntityColumn col)
        {
            string recalculateSQL = null;
            if (SqlUtils.Compare(col.Name, "CenaZakupu") == 0 || SqlUtils.Compare(col.Name, "CenaSprzedazy") == 0)
            {
                recalculateSQL = "Towar.RecalculateMarkup.sql";
            }
            else if (SqlUtils.Compare(col.Name, "DomyslnaMarza") == 0)
            {
                recalculateSQL = "Towar.RecalculateSellPrice.sql";
            }
            if (recalculateSQL != null)
            {
                foreach (var a in m_articles)
                {
                    // The result of the recalculation query is not checked, so a failure here does
                    // not stop the remaining articles.
                    db.SqlNonQuery(recalculateSQL, new SqlParameter("@ID", a.ID));
                }
            }
        }

        protected override void SavePanelData()
        {
            base.SavePanelData();

            // Rebuilding from the checked items drops any article the user unchecked, and
            // returning to this panel rebuilds the list again.
            if (ucWizard1.ActivePanel == pnlIntro)
            {
                m_articles = new List<Article>();
                foreach (var o in lbEntities.CheckedItems)
                {
                    m_articles.Add((Article)o);
                }
            }
            else if (ucWizard1.NrKroku == 3)
            {
                // Sibling items are looked up by name, barcode and unit in every other warehouse
                // of the user. An item with no match (-1) or one already in the list is left out.
                if (chkAllWarehouses.Checked)
                {
                    var newArticles = new List<Article>();
                    foreach (var a in m_articles)
                    {
                        // The user's warehouse list is fetched again for every article in the
                        // loop.
                        foreach (int warehouseID in SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika))
                        {
                            if (warehouseID != a.WarehouseID)
                            {
                                int itemID = ArticlesDAO.Instance.FindItem(a.Name, a.Barcode, a.UnitID, warehouseID);
                                if (itemID != -1 && !m_articles.Exists(x => x.ID == itemID) && !newArticles.Exists(x => x.ID == itemID))
                                {
                                    newArticles.Add(ArticlesDAO.Instance.GetArticle(itemID));
                                }
                            }
                        }
                    }
                    // Siblings are collected separately and appended after the loop, so m_articles
                    // is not changed while it is being enumerated; both Exists checks keep an item
                    // found through two articles from being added twice.
                    m_articles.AddRange(newArticles);
                }
                LogsDAO.Instance.AddCustomLog(T.R("Rozpoczęcie grupowej zmiany towarów."));
                // The finally block writes the closing log entry even when an update throws; the
                // exception still leaves this method.
                try
                {
                    var column = (EntityColumn)lbColumns.CheckedItems[0];
                    if (ucWizard1.ActivePanel == pnlModifyBool)
                    {
                        // Service and serial-number flags need their own routines because changing
                        // them does more than set a column value.
                        if (column.Type == EntityColumnTypes.Service)
                        {
                            UpdateArticlesService(column, chkNewValue.Checked);
                        }
                        else if (column.Type == EntityColumnTypes.UseSerialNumbers)
                        {
                            UpdateArticlesSerialNumbersSupport(column, chkNewValue.Checked);
                        }
                        else
                        {
                            UpdateEntitiesNewValue(column, chkNewValue.Checked);
                        }
                    }
                    else if (ucWizard1.ActivePanel == pnlModifyLORMENEX)
                    {
                        if (column.Type == EntityColumnTypes.Location)
                        {
                            // Location changes go through their own query instead of a plain
                            // column update, as the confirmation in VerifyInputData warns.
                            UpdateArticleLocation(column, lormenexNewValue.SelectedID);
                        }
                        else
                        {
                            UpdateEntitiesNewValue(column, lormenexNewValue.SelectedID);
                        }
                    }
                    else if (ucWizard1.ActivePanel == pnlModifyValue)
                    {
                        if (rbNewValue.Checked)
                        {
                            var val = txtNewValue.DecValue;
                            if (column.Type == EntityColumnTypes.Integer)
                            {
                                // Integer columns take the decimal rounded with Math.Round's
                                // default to-even rule, so 2.5 becomes 2 and 3.5 becomes 4.
                                UpdateEntitiesNewValue(column, (int)Math.Round(val));
                            }
                            else
                            {
                                UpdateEntitiesNewValue(column, val);
                            }
                        }
                        else if (rbPercentChange.Checked)
                        {
                            // Percent and absolute changes are computed by the base class relative
                            // to each article's current value.
                            UpdateEntitiesPercentChange(column, numPercentChange.Value);
                        }
                        else if (rbValueChange.Checked)
                        {
                            UpdateEntitiesValueChange(column, numValueChange.Value);
                        }
                    }
                    else if (ucWizard1.ActivePanel == pnlModifyString)
                    {
                        UpdateEntitiesNewValue(column, txtNewStringValue.Text);
                    }
                    else if (ucWizard1.ActivePanel == pnlModifyCombo)
                    {
                        UpdateEntitiesNewValue(column, cmbNewValue.Text);
                    }
                    else if (ucWizard1.ActivePanel == pnlModifyPhoto)
                    {
                        UpdateArticlesImage(column, txtImagePath.Text);
                    }
                    // Called after every panel's update, but it only acts for the three
                    // price-related columns.
                    PostUpdateArticle(column);
                }
                finally
                {
                    LogsDAO.Instance.AddCustomLog(T.R("Zakończenie grupowej zmiany towarów"));
                }
            }
        }

        private void UpdateArticlesImage(EntityColumn column, string imgPath)
        {
            // The column name is written into the SQL text in brackets, while the value and the
            // article id go in as parameters.
            var updateSQL = "UPDATE Towar SET [" + column.Name + "] = @Val WHERE IDTowaru = @ID";
            if (string.IsNullOrEmpty(imgPath))
            {
                // With no path the image is cleared: @Val becomes a literal NULL in the text, so
                // the DBNull value passed along is not referenced by the statement.
                updateSQL = updateSQL.Replace("@Val", "NULL");
                UpdateEntities(updateSQL, DBNull.Value, column);
            }
            else
            {
                byte[] imgBytes = null;
                using (Image img = Image.FromFile(imgPath))
                {
                    img.Clone();
                    var ms = new MemoryStream();
                    // Whatever the source file's format, the image is stored re-encoded as JPEG
                    // bytes.
                    img.Save(ms, ImageFormat.Jpeg);
                    imgBytes = ms.ToArray();
                }
                UpdateEntities(updateSQL, imgBytes, column);
            }
        }

        /// <summary>
        /// Runs an update statement for each article in m_articles, so whenever the base class
        /// calls this method, the working set is what it updates.
        /// </summary>
        protected override void UpdateEntities(string sqlUpdate, object value, EntityColumn column)
        {
            foreach (var article in m_articles)
            {
                UpdateArticle(article, sqlUpdate, value, column);
            }
        }

        /// <summary>
        /// Returns false without updating when the column's verification query gives 0 for this
        /// article. A failed update throws with the database's last error, which stops the
        /// remaining articles while earlier ones keep their new value.
        /// </summary>
        private bool UpdateArticle(Article article, string sqlUpdate, object value, EntityColumn column)
        {
            if (!string.IsNullOrEmpty(column.VerifyUpdateSql))
            {
                if (db.SqlIntQ(column.VerifyUpdateSql, new SqlParameter("@ID", article.ID)) == 0)
                {
                    return false;
                }
            }
            // The Q-suffixed call is the one whose boolean result is checked here; false means the
            // statement failed.
            if (!db.SqlNonQueryQ(sqlUpdate, new SqlParameter("@Val", value), new SqlParameter("@ID", article.ID)))
            {
                throw new Exception(db.LastError);
            }
            return true;
        }

        /// <summary>
        /// Rejects any column that is not a location column. The location is changed per article by
        /// a query that receives the new location id and the article id, and the first failure
        /// throws.
        /// </summary>
        private void UpdateArticleLocation(EntityColumn col, int newLocationID)
        {
            if (col.Type != EntityColumnTypes.Location)
            {
                throw new ArgumentException("Not a location column!");
            }
            foreach (var a in m_articles)
            {
                if (!db.SqlNonQuery("WarehouseLocations.UpdateLocationsForItem.sql", new SqlParameter("@NewWarehouseLocationID", newLocationID), new SqlParameter("@ItemID", a.ID)))
                {
                    throw new Exception(db.LastError);
                }
            }
        }

        /// <summary>
        /// Rejects any column that is not the service column.
        /// </summary>
        private void UpdateArticlesService(EntityColumn col, bool newValue)
        {
            if (col.Type != EntityColumnTypes.Service)
            {
                throw new ArgumentException("Not a Service column!");
            }
            foreach (var article in m_articles)
            {
                // Only articles whose service flag differs are touched.
                if (article.IsService != newValue)
                {
                    try
                    {
                        ArticlesDAO.Instance.SetService(article.ID, newValue);
                    }
                    catch (Exception ex)
                    {
                        // The first failure shows a warning and ends the whole loop, so later
                        // articles keep their old flag while earlier ones stay changed.
                        MsgBox.ShowWarning("Błąd podczas modyfikacji pola Towar.Usługa dla towaru @1: @2", article.Name, ex.Message);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables serial-number handling per article. Services and articles already in
        /// the requested state are skipped. Failures to enable are shown and the loop goes on;
        /// articles that cannot be disabled are collected and reported in one message at the end.
        /// </summary>
        private void UpdateArticlesSerialNumbersSupport(EntityColumn col, bool newValue)
        {
            var generateSerialsChoice = ComplexDialogResult.Empty;
            var cannotDisable = new List<string>();
            foreach (var article in m_articles)
            {
                if (!article.IsService && article.UseSerialNumbers != newValue)
                {
                    if (newValue)
                    {
                        // A result of 1 means the article has earlier warehouse movements, so
                        // enabling needs an explicit choice about generating serial numbers for
                        // that history.
                        if (db.SqlInt("SerialNumbers.ExistNonSnWarehouseTransfers.sql", db.Par("@ID", article.ID)) == 1)
                        {
                            // Once the user ticks remember, the stored answer is reused for the
                            // remaining articles without asking again.
                            if (!generateSerialsChoice.RememberChoice)
                            {
                                generateSerialsChoice = MsgBox.ShowQuestionRC("Czy wygenerować numery seryjne dla historycznych ruchów magazynowych dla towaru @1?", article.Name);
                            }
                            // Any answer other than Yes leaves this article's flag unchanged.
                            if (generateSerialsChoice.DialogResult == DialogResult.Yes)
                            {

                                try
                                {
                                    SerialNumbersDAO.Instance.EnableSerialNumbers(article.ID);
                                }
                                catch (LMLogicException ex)
                                {
                                    MsgBox.ShowWarning("Nie udało się włączyć obsługi numerów seryjnych: @1", ex.Message);
                                }
                                catch (Exception ex2)
                                {
                                    MsgBox.ShowError(ex2, "Nie udało się włączyć obsługi numerów seryjnych dla towaru @1: @2", article.Name, ex2.Message);
                                }
                            }
                        }
                        else
                        {
                            // With no earlier movements the flag can be set directly.
                            ArticlesDAO.Instance.UpdateUseSerialNumbers(article.ID, newValue);
                        }
                    }
                    else
                    {
                        // A count above 0 from this check keeps the flag on, and the article's
                        // name is saved for the final warning.
                        if (db.SqlInt("SerialNumbers.CheckRequiredForArticle.sql", db.Par("@ArticleID", article.ID)) > 0)
                        {
                            cannotDisable.Add(article.Name);
                        }
                        else
                        {
                            ArticlesDAO.Instance.UpdateUseSerialNumbers(article.ID, newValue);
                        }
                    }
                }
            }
            if (cannotDisable.Count > 0)
            {
                // All names that could not be disabled are joined into a single warning shown
                // after the loop.
                MsgBox.ShowWarning("Nie można wyłączyć obsługi numerów seryjnych dla towaru posiadającego ruchy magazynowe: \n @1", ListHelper.ToString(cannotDisable));
            }
        }
    }
}
