/*
 * Opens edit forms for an item or an account as child windows of the main form, after a shared set
 * of guard checks. Each method returns false and opens nothing if the main form is null, if no
 * warehouse is open, or if the user lacks the named permission; the last two cases show a warning
 * first. Only the item form also compares the item's warehouse with the open one.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Items;
using System.Windows.Forms;

namespace magazyn.Forms
{
    public class FormDispatcher
    {

        /// <summary>
        /// Otwiera formularz edycji towaru. Towar z innego magazynu jest otwierany jako zablokowany.
        /// </summary>
        /// <param name="itemID">Identyfikator towaru</param>
        /// <returns>Czy formularz został otwarty</returns>
        public static bool OpenItemForm(int itemID)
        {
            // No warning is shown here, since there is no main window to host the form.
            if (Program.g_FormaGlowna == null) return false;

            // An Id of -1 is treated as no open warehouse.
            if (Magazyny.AktualnyMagazyn.Id == -1)
            {
                MsgBox.ShowWarning("Przed wykonaniem tej czynności należy otworzyć magazyn.");
                return false;
            }

            if (!PermissionsDAO.Instance.IsOperationAllowed("Edytuj Towar"))
            {
                MsgBox.ShowWarning("Nie masz uprawnień do wykonania tej operacji.");
                return false;
            }

            // The article is loaded only so its warehouse can be compared with the open one before
            // the form is shown.
            Article article = ArticlesDAO.Instance.GetArticle(itemID);
            frmEdycjaTowaru frm = new frmEdycjaTowaru(itemID);
            // An item from another warehouse still opens, but with Blocked set to true.
            if (article.WarehouseID != Magazyny.AktualnyMagazyn.Id)
                frm.Blocked = true;
            Program.g_FormaGlowna.OtworzFormeMDI(frm);
            return true;
        }

        /// <summary>
        /// Runs the same guards as OpenItemForm with the account-edit permission, and never opens
        /// the form blocked.
        /// </summary>
        public static bool OpenAccountForm(int accountID)
        {
            if (Program.g_FormaGlowna == null) return false;

            if (Magazyny.AktualnyMagazyn.Id == -1)
            {
                MsgBox.ShowWarning("Przed wykonaniem tej czynności należy otworzyć magazyn.");
                return false;
            }
            if (!PermissionsDAO.Instance.IsOperationAllowed("Edytuj kontrahenta"))
            {
                MsgBox.ShowWarning("Nie masz uprawnień do wykonania tej operacji.");
                return false;
            }

            frmEdytujKontrahenta frm = new frmEdytujKontrahenta(accountID);
            Program.g_FormaGlowna.OtworzFormeMDI(frm);
            return true;
        }
    }
}
