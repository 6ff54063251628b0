/*
 * Checks that the article search window ignores articles in a hidden warehouse. The test creates a
 * warehouse, inserts an article there through SQL, marks the warehouse hidden and opens search
 * from the main form. frmSearchOpened types the article name and subscribes to the grid's
 * DataLoaded event. DgArticles_DataLoaded fails if any row appears, and it always removes the
 * warehouse. If setup fails, the catch block deletes the warehouse instead.
 */
using magazyn.Logika.DAO;
using magazyn.Forms;
using magazyn.Tests.Base;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace magazyn.Tests.GUI
{
    internal class testHiddenWarehouse : Base.GUITestCase
    {
        private string m_articleName = "";
        private int m_magID = -1;
        private frmSearch m_frmSearch = null;
        /// <summary>
        /// Test returns once the search window is open. The pass or fail result and the cleanup
        /// happen later, in the DataLoaded handler.
        /// </summary>
        public override void Test()
        {
            m_magID = SelvaRioDAO.Instance.CreateWarehouse("MAG_" + Guid.NewGuid().ToString(), "M1");
            if (m_magID < 0)
                throw new Exception("Nie udało się utworzyć magazynu!");

            try
            {
                //stworz towar w ukrytym magazynie
                int unitID = db.SqlIntQ("SELECT TOP 1 IDJednostkiMiary FROM dbo.JednostkaMiary");

                if(unitID < 0)
                    throw new Exception("Nie udało się pobrać jednoski miary");

                var code = Guid.NewGuid().ToString();
                m_articleName = "Towar_" + code;
                db.SqlNonQueryQ("INSERT INTO [Towar] ([Nazwa] ,[KodKreskowy] ,[IDMagazynu], IDJednostkiMiary) VALUES (@Name, @Code, @Mag, @Unit)",
                    new SqlParameter("@Name", m_articleName), new SqlParameter("@Code", code),
                    new SqlParameter("@Mag", m_magID), new SqlParameter("@Unit", unitID));

                // The GUID barcode is unique, so it finds exactly the row that was just inserted.
                if (db.SqlIntQ("SELECT IDTowaru FROM Towar WHERE KodKreskowy = @Code", new SqlParameter("@Code", code)) < 0)
                    throw new Exception("Nie udało się dodać towaru " + m_articleName);

                // The warehouse is hidden only after the article exists, so the search runs
                // against a populated hidden warehouse.
                if (!db.SqlNonQueryQ("UPDATE dbo.Magazyn SET Hidden = 1 WHERE IDMagazynu = @Mag", new SqlParameter("@Mag", m_magID)))
                    throw new Exception("Nie udało się ukryć magazynu");

                //w oknie wyszukiwania sprawdz...
                FormTester tMain = new FormTester(Program.g_FormaGlowna, false);
                tMain.ButtonClick("btnWyszukiwanie", true, frmSearchOpened, typeof(frmSearch));
            } 
            catch
            {
                //usun magazyn - on usunie towar
                if (m_magID > 0)
                    SelvaRioDAO.Instance.DeleteWarehouse(m_magID);

                // The original exception is rethrown after cleanup, so the failure still reaches
                // the test runner.
                throw;
            }
        }

        public void frmSearchOpened(Form form)
        {
            if (!(form is frmSearch))
                throw new Exception("Nie udało się otworzyć okna wyszukiwania!");

            m_frmSearch = (frmSearch)form;

            FormTester t = new FormTester(form, false);
            t.CheckBoxCheck("chkArticleAllRepositories", true, false);
            t.TextBoxType("txtArticleName", m_articleName, false);

            ((frmSearch)form).DgArticles.DataLoaded += DgArticles_DataLoaded;
        }

        private void DgArticles_DataLoaded(object sender, EventArgs e)
        {
            // DataLoaded may be raised off the UI thread, so the handler re-posts itself onto the
            // form's thread before touching the grid or closing the form.
            if(m_frmSearch.InvokeRequired)
            {
                m_frmSearch.Invoke(new EventHandler(DgArticles_DataLoaded), sender, e);
                return;
            }

            // Any row at all is a failure, because the name is unique to the article in the hidden
            // warehouse.
            try
            {
                if (m_frmSearch.DgArticles.DataGridView.Rows.Count > 0)
                    throw new Exception("Znaleziono towar w ukrytym magazynie!!!");
            }
            finally
            {
                // The finally block runs on both pass and fail, so the window closes and the
                // warehouse is deleted even when the check throws.
                m_frmSearch.DgArticles.DataLoaded -= DgArticles_DataLoaded;

                m_frmSearch.Close();

                if (m_magID > 0)
                    SelvaRioDAO.Instance.DeleteWarehouse(m_magID);
            }
        }
    }
}
