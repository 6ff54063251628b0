/*
 * Keeps the database Menu table in step with the program's menus. UsunNieistniejaceMenu reads the
 * stored menu variables and deletes every row whose object prefix is not a member of the given
 * object. UaktualnijMenuWBazie first hides all top-level entries under 'Menu programu'. It then
 * walks the MenuStrip recursively and sends each item to the stored procedure
 * dbo.UaktualnijElementMenu. The variable it writes has the form name + ".Visible", which is the
 * same dotted form UsunNieistniejaceMenu later parses.
 */
using System;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using System.Windows.Forms;
using System.Reflection;


namespace magazyn
{
    /// <summary>
    /// Generuje liste elementow menu na podstawie stuktury tabeli Menu
    /// </summary>
    public class BudowanieMenu
    {
        /// <summary>
        ///  Usuwa wszystkie elementy menu, ktore nie maja zdefnowiowanej zmiennej,
        ///  lub klasa zmiennej nie ma zdefnowiowanej takie zmiennej
        /// </summary>
        public void UsunNieistniejaceMenu(object o)
        {
            string kwerenda = "Menu.Zmienne.sql";
            // The query file depends on whether the Menu table has an IDDocumentType column, so
            // schemas without that column still get a matching query.
            if (!SqlUtils.ExistsSqlColumn("Menu", "IDDocumentType")) { //Backward compatibility
                kwerenda = "Menu.ZmienneOld.sql";
            }
            using (dbReader czytnik = new dbReader(kwerenda, null))
            {
                while (czytnik.Read())
                {
                    String zmienna = czytnik.Column("Zmienna");
                    // Variables starting with EVENT are never deleted. A variable with no dot, or
                    // with a dot at index 0, is also kept, because IndexOf then returns -1 or 0.
                    if (!zmienna.StartsWith("EVENT"))
                        if ( zmienna.IndexOf('.')>0  )
                        {
                            // Takes the text before the first dot as the member name. For example,
                            // "mnuPlik.Visible" gives "mnuPlik".
                            String nazwaObiektu = zmienna.Substring(0, zmienna.IndexOf('.'));

                            // Looks up instance members, public or non-public, on the runtime type
                            // of o. Static members are not searched, and private members declared
                            // only in a base class are not returned, so such variables lead to
                            // their rows being deleted.
                            if (o.GetType().GetMember(nazwaObiektu,
                                BindingFlags.Instance |
                                BindingFlags.Public |
                                BindingFlags.NonPublic).Length == 0)
                            {
                                db.SqlNonQuery(
                                    "Menu.Usun.sql",
                                    new SqlParameter("@Zmienna", zmienna)
                                    );
                            }

                        }

                }
            };
        }
        #region " Umieszczanie menu w bazie danych"

        /// <summary>
        /// Usuwa wszystkie znaki kontrolne ("&") przy nazwie menu
        /// Oczyszcza z spacji initial i final
        /// </summary>
        /// <param name="tekst"></param>
        /// <returns></returns>
        private string OczyscTekstMenu(string tekst)
        {
            // Example: "Eksport do E&xcela " becomes "Eksport do Excela". Every ampersand is
            // removed, including doubled ones.
            return tekst.Replace("&", "").Trim();
        }

        private void UaktualnijGalazWBazie(ToolStripMenuItem galaz, string nazwaRodzica)
        {
            // Each entry is identified by its cleaned caption and its cleaned parent caption. The
            // class is fixed to frmMain, and @Widocznosc is always true for items that still exist
            // in the strip.
            db.SqlNonQueryQ("EXEC dbo.UaktualnijElementMenu @Nazwa, @NazwaRodzic, @Klasa, @Zmienna, @WartoscTrue, @WartoscFalse, @Warunek, @Widocznosc",
                new SqlParameter("@Nazwa", OczyscTekstMenu(galaz.Text)),
                new SqlParameter("@NazwaRodzic", OczyscTekstMenu(nazwaRodzica)),
                new SqlParameter("@Klasa", "frmMain"),
                new SqlParameter("@Zmienna", galaz.Name + ".Visible"),
                new SqlParameter("@WartoscTrue", "true"),
                new SqlParameter("@WartoscFalse", "false"),
                new SqlParameter("@Warunek", ""),                
                new SqlParameter("@Widocznosc", true)
            );

            int licznik = 0;
            // Only ToolStripMenuItem children are descended into; separators and other item types
            // are skipped. The raw parent text is passed on and cleaned inside the recursive call.
            foreach (ToolStripItem podgalaz in galaz.DropDownItems)
            {
                if (podgalaz is ToolStripMenuItem)
                {
                    UaktualnijGalazWBazie((ToolStripMenuItem)podgalaz, galaz.Text);
                    licznik++;
                }
            }
        }


        /// <summary>
        /// Wklada menu do bazy danych na podstawie aktualnego stanu menu w programie
        /// </summary>
        public void UaktualnijMenuWBazie(MenuStrip menu)
        {
            // Hides only the direct children of 'Menu programu', and must run before the loop.
            // Items still present are then sent again with @Widocznosc true, so only entries
            // missing from the MenuStrip stay hidden.
            db.SqlNonQueryQ("UPDATE Menu SET Widocznosc = 0 WHERE (IDRodzica =(SELECT IDMenu FROM Menu AS Menu_1 WHERE (Nazwa = 'Menu programu')))");
            int licznik = 0;
            foreach (ToolStripItem galaz in menu.Items)
            {
                if (galaz is ToolStripMenuItem)
                {
                    UaktualnijGalazWBazie((ToolStripMenuItem)galaz, "Menu programu");
                    licznik++;
                }
            }


        }

        #endregion " Umieszczanie menu w bazie danych"

    }
}
