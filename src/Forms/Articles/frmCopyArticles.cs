/*
 * Lets the user pick another warehouse, browse its articles in the grid and build a list of
 * articles to copy. Articles reach the list by moving selected grid rows or by reading article
 * codes from the first sheet of an .xls file. On OK, each listed article is copied into the
 * current warehouse unless a database check finds it already there, and then the current
 * warehouse's article data is refreshed. The list box is the state shared by the add, remove,
 * import and save paths, and the save and name-check loops cast its items to Article.
 */
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Items;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

namespace magazyn.Forms.Articles
{
    public partial class frmCopyArticles : Form
    {
        public frmCopyArticles()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void frmKopiujTowary_Load(object sender, EventArgs e)
        {
            gridToolbar.ShowHintTextBox("Nazwa", 150);
            // Fills the warehouse picker with ids from IDMagazynu and labels from Nazwa, and
            // passes the current warehouse's id to the query as @CurrentWarehouseID.
            lormenexWarehouses.BindFromFile("Magazyn.SelectButCurrent.sql", "IDMagazynu", "Nazwa",
                new System.Data.SqlClient.SqlParameter("@CurrentWarehouseID", Magazyny.AktualnyMagazyn.Id));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each selected grid id is reloaded as a full Article, and ids for which GetArticle
        /// returns null are skipped; unlike Import, no name check is made here.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Pobierz wybrane rekordy z grida
            var selectedRows = dgcArticles.GetSelectedRowsIDs();
            foreach (int row in selectedRows)
            {
                Article article = ArticlesDAO.Instance.GetArticle(row);
                if (article != null)
                    lstAdded.Items.Add(article);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Musi być skopiowana bo usuwamy elementy
            List<object> toDelete = new List<object>();
            // Removing from Items while enumerating the live SelectedItems collection would change
            // that collection mid-loop, so the selection is snapshotted first.
            foreach (object item in lstAdded.SelectedItems)
            {
                toDelete.Add(item);
            }

            foreach (object item in toDelete)
            {
                lstAdded.Items.Remove(item);
            }
        }

        /// <summary>
        /// The end log entry is written in finally, so it appears whether the copy succeeded or
        /// threw. On an exception the error is shown and the form stays open, and the reset after
        /// the try block restores the cursor.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                LogsDAO.Instance.AddCustomLog(T.R("Rozpoczęcie kopiowania kartotek towarów."));
                int existing = ZapiszListeWBazie();

                if (existing > 0)
                {
                    MsgBox.ShowInfo("Nie zapisano @1 nowych towarów, ponieważ towary o takich nazwach znajdują się już w magazynie.",
                                       existing.ToString());
                }

                Magazyny.OdswiezDaneTowarow(this);

                Cursor = Cursors.Default;
                this.Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Podczas kopiowania towarów wystąpił błąd.");
            }
            finally
            {
                LogsDAO.Instance.AddCustomLog(T.R("Zakończenie kopiowania kartotek towarów."));
            }

            Cursor = Cursors.Default;
        }

        private void btnZaznacz_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "xls files (*.xls)|*.xls|All files (*.*)|*.*";
            ofd.Title = T.R("Wybierz plik");

            if (ofd.ShowDialog() == DialogResult.OK)
                this.Import(ofd.FileName);
        }

        private void lormenexWarehouses_SelectedItemChanged(object sender, EventArgs e)
        {
            int magID = lormenexWarehouses.SelectedID;
            // int.MinValue is the picker's no-selection value and is also its initial value in the
            // designer, so clearing the picker leaves the grid showing the previous warehouse.
            if (magID == int.MinValue)
                return;

            // The ids later returned by GetSelectedRowsIDs come from the IDTowaru key column given
            // here.
            dgcArticles.BindFromFile("Towar.SelectAllFromWh.sql", "IDTowaru", new System.Data.SqlClient.SqlParameter("@MagID", magID));
        }

        /// <summary>
        /// Zapisuje listę towarów do bazy danych.
        /// </summary>
        /// <returns>Zwraca ilość istniejących towarów</returns>
        private int ZapiszListeWBazie()
        {
            // The method shows the copied count itself and returns the skipped count. For example,
            // with five listed articles of which two already exist, it reports 3 copied, and the
            // caller then reports 2 skipped.
            int istniejace = 0;
            int saved = 0;

            foreach (object item in lstAdded.Items)
            {
                Article exArticle = item as Article;

                int exists = db.SqlInt("Towar.SprawdzCzyIstnieje.sql",
                                       new System.Data.SqlClient.SqlParameter("@IDStaregoTowaru", exArticle.ID),
                                       new System.Data.SqlClient.SqlParameter("@IDMagazynuDocelowego", Magazyny.AktualnyMagazyn.Id));

                if (exists == 0)
                {
                    int newArticleID = ArticlesDAO.Instance.CreateCopyInWarehouse(exArticle.ID, Magazyny.AktualnyMagazyn.Id);

                    // A non-positive id from CreateCopyInWarehouse counts as neither saved nor
                    // existing, so saved plus the returned count can be less than the list size.
                    if (newArticleID > 0)
                        saved++;
                }
                else
                    istniejace++;
            }

            MsgBox.ShowInfo("Skopiowano poprawnie @1 towarów.", saved.ToString());
            return istniejace;
        }

        private bool ContainsArticleWithName(Article article)
        {
            // Uses an ordinal, case-sensitive name comparison.
            foreach (Article a in lstAdded.Items)
            {
                if (a.Name == article.Name)
                    return true;
            }

            return false;
        }

        private void Import(string fileName)
        {
            try
            {
                // Otwieramy plik i pobieramy dane ze wszystkich
                // arkuszy. Pierwsza kolumna czyli kolumna A
                // staje się indeksem.
                using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                    + fileName + ";Extended Properties=Excel 8.0;"))
                {
                    conn.Open();

                    // This throws when the workbook has no tables, and the catch below then shows
                    // the import error.
                    string firstSheet = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null).Rows[0]["TABLE_NAME"].ToString();

                    if (conn.GetSchema("Columns", new string[] { null, null, firstSheet, null }).Rows.Count == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(T.R("Brak danych"));
                        return;
                    }

                    // Pobieramy zawartość pliku i wyszukujemy kolejno
                    // towary
                    string sqlCmdText = "SELECT distinct * FROM [" + firstSheet + "]";
                    string notFounded = "";

                    using (OleDbCommand cmdCommand = new OleDbCommand(sqlCmdText, conn))
                    using (OleDbDataReader reader = cmdCommand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string kodTowaru = reader[0].ToString().Trim();

                            // Nie szukamy pustych kodów
                            if (kodTowaru == "")
                                continue;

                            // Szukamy towaru
                            using (dbReader read = new dbReader("Towar.LikeKod.sql", new System.Data.SqlClient.SqlParameter("@kod", kodTowaru)))
                            {
                                // Only the first row returned by the lookup is used, so further
                                // matches for the same code are ignored.
                                if (read.Read())
                                {
                                    string towarNazwa = read.Column("Nazwa");
                                    int towarID = read.ColumnInt("IDTowaru");

                                    Article exArticle = ArticlesDAO.Instance.GetArticle(towarID);

                                    if (exArticle != null && !ContainsArticleWithName(exArticle))
                                        lstAdded.Items.Add(exArticle);
                                }
                                else
                                    notFounded = notFounded + "\r" + kodTowaru;
                            }
                        } // przejście po towarach
                    }

                    if (notFounded == "")
                        MsgBox.ShowInfo("Wszystkie towary zostały odnalezione");
                    else
                        MsgBox.ShowWarning("Następujące towary nie zostały odnalezione: @1", notFounded);

                } // OleDb
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił błąd podczas importu. "
                    + "Aby import przebiegł poprawnie w 1 arkuszu musi być kolumna z indeksami.");
            }
        }
    }
}
