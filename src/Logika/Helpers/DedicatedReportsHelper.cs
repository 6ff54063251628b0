using System.Text;

namespace magazyn.Logika.Helpers
{
    public class DedicatedReportsHelper
    {
        private const string MENU_ITEM_PREFIX = "mnuDedicatedReport_";

        /// <summary>
        /// Name of the menu item of a dedicated report, used as the permission variable: the prefix
        /// and the report name with every character that is not a letter or digit replaced by '_'.
        /// For example "Sprzedaż 2024" gives "mnuDedicatedReport_Sprzedaż_2024".
        /// </summary>
        public static string GetMenuItemName(string reportName)
        {
            StringBuilder sb = new StringBuilder(MENU_ITEM_PREFIX);
            foreach (char c in reportName ?? "")
                sb.Append(char.IsLetterOrDigit(c) ? c : '_');
            return sb.ToString();
        }
    }
}
