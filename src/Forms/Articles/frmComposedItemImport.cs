/*
 * Copies the component entries of another chosen item onto the item given to the constructor. The
 * picker lists items from a SQL file query that takes the current warehouse ID. OK checks the
 * choice and reads both component maps. It then adds each source entry that the target does not
 * already have, reports how many were added and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO;

namespace magazyn.Forms.Articles
{
    /// <summary>
    /// Kopiuje składniki innego towaru złożonego do bieżącego towaru. Składnik, który już jest na
    /// liście, zostaje bez zmian.
    /// </summary>
    public partial class frmComposedItemImport : Form
    {
        private readonly int m_itemID;

        public frmComposedItemImport(int itemID)
        {
            InitializeComponent();
            T.Translate(this);
            m_itemID = itemID;
            // IDTowaru supplies the selected ID and Nazwa the shown text, and the current
            // warehouse ID is passed to the query as @IDMagazynu.
            lormenexSource.BindFromFile("Towar.LORMENEXArticlesNoArchive.sql", "IDTowaru", "Nazwa",
                new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Choosing the edited item as its own source is refused, along with an empty choice.
            if (lormenexSource.NothingSelected || lormenexSource.SelectedID == m_itemID)
            {
                MsgBox.ShowWarning("Wybierz inny towar, z którego mają zostać skopiowane składniki.");
                return;
            }

            try
            {
                Dictionary<int, decimal> source = ItemComponentDAO.Instance.GetComponents(lormenexSource.SelectedID);
                if (source.Count == 0)
                {
                    MsgBox.ShowWarning("Wybrany towar nie ma składników.");
                    return;
                }
                // The target map is read once before the loop, so each source key is tested
                // against the state from before the import.
                Dictionary<int, decimal> current = ItemComponentDAO.Instance.GetComponents(m_itemID);

                int imported = 0;
                foreach (KeyValuePair<int, decimal> component in source)
                {
                    // This skip keeps the item from being added as a component of itself.
                    if (component.Key == m_itemID) continue;
                    // Składnik, który już jest na liście, zostaje bez zmian.
                    if (current.ContainsKey(component.Key)) continue;
                    ItemComponentDAO.Instance.AddComponent(m_itemID, component.Key, component.Value);
                    // Only added entries are counted: source keys {5, 7, 9} against current {7}
                    // add 5 and 9 and report 2.
                    imported++;
                }
                MsgBox.ShowInfo("Zaimportowano składników: @1", imported.ToString());
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On any error the dialog stays open, so the user can try again or cancel.
                MsgBox.ShowError(ex, "Import składników nie powiódł się: @1", ex.Message);
            }
        }
    }
}
