/*
 * Static helpers for print templates kept in the database. They assign default templates to
 * document kinds by VAT setting and language, restoring missing templates from pattern scripts.
 * They also rewrite template XML through MIRALIOSerializer to move or hide discount, VAT and
 * currency columns, and build the main SQL query and named subqueries used to print a given
 * document. Item subqueries can be wrapped with row numbering, ordering and filters taken from the
 * grid. Complex templates and per-account template choices are also managed here. The only shared
 * state is the grid-to-subquery column map, filled once in the static constructor and read by
 * SetQueryOrderBy and FilterSubquery.
 */
using magazyn.Commons.Utils;
using magazyn.Controls.DynamicGrid.Model.Filters;
using magazyn.DynamicGrid.Model.Filters;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.Model.Items;
using magazyn.MIRALIO.Model.Print;
using magazyn.MIRALIO.Model.Serializers;
using magazyn.MIRALIO.Utils;
using magazyn.MIRALIO.UI.Dialogs;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DocumentType = magazyn.Logika.Model.Documents.DocumentType;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.MIRALIO
{
    /// <summary>
    /// Udostępnia pomocnicze i operujące na szablonach funkcje. Jest to zestaw metod statycznych, a nie klasa, którą się tworzy instancje.
    /// </summary>
    public static class TemplatesHelper
    {
        #region Constructor and Fields
        /// <summary>
        /// Exact clause text that SetQueryOrderBy and FilterSubquery remove from a query before
        /// wrapping it in a derived table. SQL Server rejects an ORDER BY inside a derived table
        /// unless TOP or a similar clause is present. FilterSubquery puts the clause back after its
        /// WHERE so the original order survives.
        /// </summary>
        private const string OrderByNr = "Order by Nr";

        /// <summary>
        /// Mapowanie kolumn logomag datagrid view na kolumny wykorzystywane w podzapytaniach szablonów w celu ułatwienia ich szukania w wygenerowanym zapytaniu SQL.
        /// </summary>
        private static Dictionary<string, string> m_mapDgcColumnToSubQueryColumn;

        /// <summary>
        /// Inicjalizacja mapowania kolumn danych w Logomag na kolumny wykorzystywane w SubQuery szablonu.
        /// </summary>
        static TemplatesHelper()
        {
            // Filled once here and only read afterwards. Keys are grid column names and values are
            // the column names used in template subqueries. For example, a grid sorted or filtered
            // by "Cena" is matched against "Cena jednostkowa" when the subquery has no "Cena"
            // column.
            m_mapDgcColumnToSubQueryColumn = new Dictionary<string, string>();
            m_mapDgcColumnToSubQueryColumn.Add("Nazwa", "Nazwa towaru");
            m_mapDgcColumnToSubQueryColumn.Add("Cena", "Cena jednostkowa");
            m_mapDgcColumnToSubQueryColumn.Add("Grupa", "Grupa towarów");
            m_mapDgcColumnToSubQueryColumn.Add("Jednostka", "Jednostka miary");
        }
        #endregion

        #region Templates Update Methods
        /// <summary>
        /// Aktualizuje szablony dokumentów z VAT-em i bez na podstawie wybranej przez użytkownika opcji.
        /// </summary>
        /// <param name="useVat"></param>
        public static void UpdateVatTemplates(bool useVat, bool silent)
        {
            // NL and CZ have no template names of their own, so the resource lookup for the
            // template name uses the EN resources instead.
            string lang = T.Language;
            if (T.Language == T.NL || T.Language == T.CZ) lang = T.EN;

            int id;
            string name;

            // When silent is false, any answer other than Yes returns before the database is
            // touched. When silent is true, the overwrite happens without asking.
            if (useVat)
            {
                if (!silent && MsgBox.ShowQuestion("Czy nadpisać istniejące szablony wydruków standardowymi szablonami z obsługą VAT?") !=
                    DialogResult.Yes) return;

                name = T.R("Template_VatOutput", lang);
            }
            else
            {
                if (!silent && MsgBox.ShowQuestion("Czy nadpisać istniejące szablony wydruków standardowymi szablonami bez obsługi VAT?") !=
                    DialogResult.Yes) return;

                name = T.R("Template_NoVatOutput", lang);
            }

            // FindTemplate returns -1 when no template has that name. In that case the pattern
            // script named after the template is run with a @Delete parameter declared as BigInt
            // and given no value. Its integer result is taken as the new template ID. A second -1
            // ends the method, so no document kind is changed.
            id = FindTemplate(name);
            if (id == -1)
            {
                id = db.SqlInt("Szablony.Wzorce." + name + ".sql", new SqlParameter("@Delete", System.Data.SqlDbType.BigInt));
                if (id == -1) return;
            }

            // The same template ID is written to the three order-like kinds, each with its own
            // UPDATE. The results are not checked, so one failed update does not stop the others.
            foreach (RRM docType in new[] { RRM.ZamowienieOdOdbiorcy, RRM.ZamowienieDoDostawcy, RRM.Oferta })
            {
                db.SqlNonQueryQ(
                    "UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                    new SqlParameter("@TemplateID", id),
                    new SqlParameter("@DocType", docType));
            }
        }

        private static int FindTemplate(string name)
        {
            // Returns whatever db.SqlInt yields for the name. Every caller in this class treats -1
            // as "no template with that name".
            return db.SqlInt("Szablony.FindByName.sql", new SqlParameter("@Name", name));
        }

        /// <summary>
        /// Aktualizuje szablony dokumentów w zależności od wybranego języka.
        /// </summary>
        public static void UpdateLangDocTemplates()
        {
            // Maps a language to a column in the name arrays below: 0 PL, 1 EN, 2 RU, 3 DE, 4 RO,
            // 5 BG. NL and CZ reuse the EN column. A language that is not a key here makes the
            // dictionary lookup in the loop throw KeyNotFoundException.
            Dictionary<string, int> mapStrIndex = new Dictionary<string, int>();
            mapStrIndex[T.PL] = 0;
            mapStrIndex[T.EN] = 1;
            mapStrIndex[T.RU] = 2;
            mapStrIndex[T.NL] = mapStrIndex[T.EN];
            mapStrIndex[T.CZ] = mapStrIndex[T.EN];
            mapStrIndex[T.DE] = 3;
            mapStrIndex[T.RO] = 4;
            mapStrIndex[T.BG] = 5;

            // The order of entries is fixed: the assignment code below reads templateIDs by
            // position. 0 is documents, 1 is transfers, 2 and 3 are orders without and with VAT, 4
            // invoices, 5 invoice corrections, 6 assembly, 7 receipts, 8 cash, 9 advance invoices
            // and 10 receipt corrections. Inserting or reordering entries means renumbering those
            // positions, and each array must keep six names in the language-column order.
            List<KeyValuePair<TemplateType, List<string>>> nameList = new List<KeyValuePair<TemplateType, List<string>>>();

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.Dokumenty,
                new List<string>(new string[] { "Ruch magazynowy", "Warehouse document", "Складское движение", "Lagerbewegung", "Traficul de depozit", "Складово движение" })));

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.Dokumenty,
                new List<string>(new string[] { "Przesunięcie międzymagazynowe", "Interbranch Transfer Document", "Перемещения между филиалами", "Interner Lagertransfer", "Transfer între depozite", "Междуклонов трансфер" })));

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.Zamowienia,
                new List<string>(new string[] { "Zamówienie", "Order", "Заказ", "Auftrag", "Comanda", "Поръчка" })));

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.Zamowienia,
                new List<string>(new string[] { "Zamówienie (VAT)", "Order (VAT)", "Заказ (НДС)", "Bestellung (MwSt.)", "Comanda (TVA)", "Поръчка (ДДС)" })));

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.Faktury,
                new List<string>(new string[] { "Faktura", "Invoice", "Инвойс", "Rechnung", "Factura", "Фактура" })));

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.KorektyFaktur,
                new List<string>(new string[] { "Korekta faktury", "Invoice Correction", "Корректировка инвойса", "Rechnungskorrektur", "Corectarea facturii", "Корекция на фактура" })));

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.Kompletacja,
                new List<string>(new string[] { "Kompletacja", "Assembly", "Сборка", "Versammlung", "Culegerea", "Сглобка" })));

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.Paragony,
                new List<string>(new string[] { "Paragon", "Receipt", "Receipt", "Kassenbon", "Chitanta", "Разписка" })));

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.KasaPrzyjmie,
                new List<string>(new string[] { "Kasa przyjmie", "Cash receipt", "Cash receipt", "Kassenbon", "Casa de marcat o va accepta", "Касова бележка" })));

            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.FakturyZaliczkowe,
                new List<string>(new string[] { "Faktura zaliczkowa", "Advance invoice", "Advance invoice", "Vorauszahlungsrechnung", "Factură în avans", "Авансова фактура" })));

            // korekty paragonu
            nameList.Add(new KeyValuePair<TemplateType, List<string>>(TemplateType.Paragony,
                new List<string>(new string[] { "Korekta paragonu", "Receipt correction", "Receipt correction", "Quittungskorrektur", "Corectarea chitanței", "Корекция на разписката" })));

            // Parallel to nameList. A value of -1 means nothing is assigned for that entry, so the
            // matching document kinds keep the template they already have.
            int[] templateIDs = new int[nameList.Count];

            for (int i = 0; i < nameList.Count; ++i)
            {
                KeyValuePair<TemplateType, List<string>> pair = nameList[i];
                TemplateType type = pair.Key;
                List<string> names = pair.Value;

                // domyślnie ustaw, że nie ma takiego szablonu
                templateIDs[i] = -1;

                // For example, with the German language the column is 3, so the first entry
                // resolves to "Lagerbewegung".
                string name = names[mapStrIndex[T.Language]];

                // spróbuj odnaleźć w bazie danych istniejącą definicję szablonu
                int templateID = FindTemplate(name);
                // A missing template is restored from its pattern with the entry's type and
                // isDefault set to true. A failed restore returns -1, and that entry is skipped
                // without aborting the remaining ones.
                if (templateID == -1)
                {
                    // nie odnaleziono - wczytujemy szablon ze wzorca
                    templateID = RestoreTemplate(name, (int)type, true);
                    if (templateID == -1)
                    {
                        // nie udało się wczytać szablonu
                        continue;
                    }
                }

                // aktualizacja domyślnych szablonów dokumentów
                templateIDs[i] = templateID;
            }

            // dokumenty
            if (templateIDs[0] >= 0)
            {
                // The general document template goes to every kind expanded from the Dokumenty
                // list, including derived kinds reported by DocumentTypeManager. That list
                // contains PrzesuniecieMM, which the next step may overwrite.
                foreach (RRM docType in GetDocumentsTypesByTemplateType(TemplateType.Dokumenty))
                {
                    db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                    new SqlParameter("@TemplateID", templateIDs[0]),
                                    new SqlParameter("@DocType", docType));
                }
            }

            // przesunięcia międzymagazynowe
            if (templateIDs[1] >= 0)
            {
                // Runs after the general document assignment, so when a transfer template exists
                // it replaces the template just written to PrzesuniecieMM. Kinds derived from
                // PrzesuniecieMM keep the general document template.
                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                new SqlParameter("@TemplateID", templateIDs[1]),
                                new SqlParameter("@DocType", RRM.PrzesuniecieMM));
            }


            // zamówienia
            int templateIndex = 2;
            // Both order entries are looked up or restored above, but only one is assigned: entry
            // 3 when VAT is enabled, otherwise entry 2.
            if (Ustawienia.UseVat) templateIndex = 3;

            if (templateIDs[templateIndex] >= 0)
            {
                foreach (RRM docType in GetDocumentsTypesByTemplateType(TemplateType.Zamowienia))
                {
                    db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                    new SqlParameter("@TemplateID", templateIDs[templateIndex]),
                                    new SqlParameter("@DocType", docType));
                }
            }

            // faktury
            if (templateIDs[4] >= 0)
            {
                // Only Faktura and FakturaProforma are updated here, not the whole Faktury
                // expansion, so purchase invoices keep their current template.
                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                   new SqlParameter("@TemplateID", templateIDs[4]),
                                   new SqlParameter("@DocType", RRM.Faktura));

                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                   new SqlParameter("@TemplateID", templateIDs[4]),
                                   new SqlParameter("@DocType", RRM.FakturaProforma));
            }

            // korekty faktur
            if (templateIDs[5] >= 0)
            {
                // Only KorektaFaktury gets the correction template; the purchase-invoice
                // correction kind is left as it is.
                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                   new SqlParameter("@TemplateID", templateIDs[5]),
                                   new SqlParameter("@DocType", RRM.KorektaFaktury));
            }

            // kompletacja
            if (templateIDs[6] >= 0)
            {
                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                     new SqlParameter("@TemplateID", templateIDs[6]),
                                     new SqlParameter("@DocType", RRM.Kompletacja));
            }

            // The receipt entry goes only to RRM.Paragon.
            if (templateIDs[7] >= 0)
            {
                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                 new SqlParameter("@TemplateID", templateIDs[7]),
                                 new SqlParameter("@DocType", RRM.Paragon));
            }

            // One cash template is shared by cash receipts and cash payouts. The bank kinds from
            // the KasaPrzyjmie group are not updated here.
            if (templateIDs[8] >= 0)
            {
                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                new SqlParameter("@TemplateID", templateIDs[8]),
                                new SqlParameter("@DocType", RRM.KasaPrzyjmie));
                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                new SqlParameter("@TemplateID", templateIDs[8]),
                                new SqlParameter("@DocType", RRM.KasaWyda));
            }
            // Advance invoices and final advance invoices share the same template.
            if (templateIDs[9] >= 0)
            {
                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                 new SqlParameter("@TemplateID", templateIDs[9]),
                                 new SqlParameter("@DocType", RRM.FakturaZaliczkowa));

                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                 new SqlParameter("@TemplateID", templateIDs[9]),
                                 new SqlParameter("@DocType", RRM.FakturaZaliczkowaKoncowa));

            }
            // The receipt-correction template was restored under the Paragony type but is assigned
            // to KorektaParagonu.
            if (templateIDs[10] >= 0)
            {
                db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                 new SqlParameter("@TemplateID", templateIDs[10]),
                                 new SqlParameter("@DocType", RRM.KorektaParagonu));
            }
        }

        /// <summary>
        /// Aktualizuje szablony towarów w zależności od wybranego języka.
        /// </summary>
        public static void UpdateLangItemsTemplates()
        {
            // The four item-related template types whose default is switched to the current
            // language.
            int productsListTemplateType = (int)TemplateType.Towary;
            int recipeTemplateType = (int)TemplateType.Towary_Receptura;
            int productDetailsTemplateType = (int)TemplateType.Towary_KartaProduktu;
            int stockLevelTemplateType = (int)TemplateType.Towary_StanTowaru;

            // Same NL and CZ fallback to EN as in UpdateVatTemplates.
            string lang = T.Language;
            if (lang == T.NL || lang == T.CZ) lang = T.EN;

            int id;
            // For each type, the first row from Szablony.SelectLang.sql for the language and type
            // supplies the template ID, which SetDefaultTemplate then marks as default with
            // warehouse -1. With no row the type's default is left alone.
            foreach (int templateType in new int[] { productsListTemplateType, recipeTemplateType, stockLevelTemplateType, productDetailsTemplateType })
            {
                // Reset on each pass, so a type with no matching row cannot reuse the previous
                // type's ID.
                id = -1;
                using (dbReader r = new dbReader(
                    "Szablony.SelectLang.sql",
                    new SqlParameter("@Lang", lang),
                    new SqlParameter("@TemplateType", templateType)))
                {
                    if (r.Read()) id = r.ColumnInt("IDSzablonu");
                }
                if (id >= 0)
                    SetDefaultTemplate(id, -1);
            }
        }

        /// <summary>
        /// Zwraca listę obsługiwanych typów dokumentów w zależności od podanego typu szablonu.
        /// </summary>
        /// <param name="templateType"></param>
        /// <returns></returns>
        public static RRM[] GetDocumentsTypesByTemplateType(TemplateType templateType)
        {
            // Each base kind is expanded through DocumentTypeManager.GetAllTypesFor, so
            // user-defined kinds built on a base kind are included. Duplicates are not removed. An
            // unsupported template type throws from the internal method.
            List<RRM> docTypes = new List<RRM>();
            foreach (RRM docType in GetDocumentsTypesByTemplateTypeInternal(templateType))
            {
                docTypes.AddRange(DocumentTypeManager.Instance.GetAllTypesFor(docType));
            }
            return docTypes.ToArray();
        }

        /// <summary>
        /// The set of template types handled here is the same twelve types that
        /// IsDocumentTemplateType accepts. Any other type, such as item templates, reaches the
        /// exception at the end.
        /// </summary>
        private static RRM[] GetDocumentsTypesByTemplateTypeInternal(TemplateType templateType)
        {
            if (templateType == TemplateType.Dokumenty)
            {
                return new[]{RRM.ArkuszSpisowy, RRM.BilansOtwarcia, RRM.Dostawa, RRM.Korekta, RRM.Przecena,
                            RRM.PrzychodWewnetrzny, RRM.Remanent, RRM.RozchodWewnetrzny, RRM.Sprzedaz,
                            RRM.ZwrotDoDostawcy, RRM.ZwrotOdOdbiorcy, RRM.PrzesuniecieMM };
            }
            else if (templateType == TemplateType.Kompletacja)
            {
                return new[] { RRM.Kompletacja };
            }
            else if (templateType == TemplateType.FakturyZaliczkowe)
            {
                return new[] { RRM.FakturaZaliczkowa, RRM.FakturaZaliczkowaKoncowa };
            }
            else if (templateType == TemplateType.KorektyFaktur)
            {
                return new[] { RRM.KorektaFaktury, RRM.KorektaFakturyZakupowej };
            }
            else if (templateType == TemplateType.Faktury)
            {
                return new[] { RRM.Faktura, RRM.FakturaProforma, RRM.FakturaZakupowa };
            }
            else if (templateType == TemplateType.Zamowienia)
            {
                return new[] { RRM.Oferta, RRM.ZamowienieDoDostawcy, RRM.ZamowienieOdOdbiorcy };
            }
            else if (templateType == TemplateType.Wypozyczenia)
            {
                return new[] {  RRM.Wypozyczenie };
            }
            else if (templateType == TemplateType.ZwrotyWypozyczen)
            {
                return new[] { RRM.ZwrotWypozyczenia };
            }
            else if (templateType == TemplateType.KasaPrzyjmie)
            {
                return new[] { RRM.KasaPrzyjmie, RRM.KasaWyda, RRM.BankPrzyjmie, RRM.BankWyda };
            }
            else if (templateType == TemplateType.Paragony)
            {
                return new[] { RRM.Paragon };
            }
            else if (templateType == TemplateType.KorektyParagonów)
            {
                return new[] { RRM.KorektaParagonu };
            }
            else if (templateType == TemplateType.Rezerwacje)
            {
                return new[] { RRM.Rezerwacja };
            }
            throw new Exception("Unsupported type of document template type: " + templateType);
        }

        /// <summary>
        /// Updates template for specified document type.
        /// </summary>
        /// <param name="docType"></param>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public static bool UpdateDocumentTemplate(RRM docType, int templateID)
        {
            // Returns the result of SqlNonQueryQ, so the caller learns whether the update ran. The
            // template ID is not checked against the template table here.
            return db.SqlNonQueryQ("UPDATE [RodzajRuchuMagazynowego] SET [IDSzablonu] = @TemplateID WHERE IDRodzajuRuchuMagazynowego = @DocType",
                                   new SqlParameter("@TemplateID", templateID),
                                   new SqlParameter("@DocType", docType));
        }

        /// <summary>
        /// Ukrywa lub pokazuje kolumnę Rabat na wszystkich standardowych szablonach, na których taką kolumnę zawierają.
        /// </summary>
        /// <param name="useDiscount"></param>
        public static void UpdateDiscountTemplates(bool useDiscount)
        {
            try
            {
                // Two phases: first every template XML is read while the reader is open, then each
                // one is rewritten and saved after the reader has been disposed.
                Dictionary<int, string> templates = new Dictionary<int, string>();

                // The document kind IDs are pasted as text in place of @DocTypeIDs in the loaded
                // script; they are not passed as a SQL parameter.
                string query = db.R("Szablony.SelectByDocTypes.sql").Replace("@DocTypeIDs", "17, 18, 20, 14, 15, 16");

                // odczytaj informacje o wszystkich aktualnie wykorzystywanych szablonach
                using (dbReader r = new dbReader(query))
                {
                    while (r.Read())
                    {
                        int templateID = r.ColumnInt("IDSzablonu");
                        // An empty string from GetTemplate means the read failed; it is logged
                        // with db.LastError and that template is skipped. If the query returns the
                        // same template ID twice, Dictionary.Add throws, and the outer catch
                        // reports it and ends the whole update.
                        string xmlTemplate = GetTemplate(templateID);
                        if (xmlTemplate != "")
                            templates.Add(templateID, xmlTemplate);
                        else
                            Trace.TraceWarning("Nie udało się pobrać szablonu z bazy danych: " + db.LastError);
                    }
                }

                // Each template is deserialized, changed in memory, serialized again and written
                // back. A failed save is only logged, so the remaining templates are still
                // processed.
                foreach (int templateID in templates.Keys)
                {
                    MIRALIOSerializer miralioSerializer;
                    StringReader sr = new StringReader(templates[templateID]);
                    // The same serializer instance reads and writes, so the saved XML uses the
                    // same serialization as the one read.
                    XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer));
                    miralioSerializer = (MIRALIOSerializer)serializer.Deserialize(sr);

                    // ukryj/pokaż kolumne rabat
                    ShowDiscountColumn(ref miralioSerializer, useDiscount);

                    StringWriter sw = new StringWriter();
                    serializer.Serialize(sw, miralioSerializer);

                    // zapisz szablon do bazy danych
                    if (!db.SqlNonQuery("Szablony.Update.sql", new SqlParameter("@IDSzablonu", templateID),
                                                               new SqlParameter("@Dane", sw.ToString())))
                        Trace.TraceWarning("Nie udało się zapisać zaktualizowanego szablonu do bazy danych: " + db.LastError);
                }

            }
            catch (Exception ex)
            {
                // Any exception, including malformed template XML, ends the loop with an error
                // dialog. Templates saved before the failure stay saved because no transaction is
                // used.
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas aktualizacji szablonów: @1", ex.Message);
            }
        }

        /// <summary>
        /// Zapisuje do bazy danych szablon dokumentu.
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="xmlTemplate"></param>
        public static void SaveTemplate(int templateID, string xmlTemplate)
        {
            // Unlike UpdateDiscountTemplates, a failed save here throws. The message joins the
            // translated text and db.LastError.
            if (!db.SqlNonQuery("Szablony.Update.sql", new SqlParameter("@IDSzablonu", templateID),
                                                       new SqlParameter("@Dane", xmlTemplate)))
            {
                throw new Exception(T.R("Błąd podczas zapisu szablonu do pliku") + ": " + db.LastError);
            }
        }

        /// <summary>
        /// Changes the deserialized object in place. Only tables whose TableName starts with
        /// "Pozycje dokumentu" are touched, and a null TableName is skipped. Each such table is
        /// scanned once to find an existing Rabat column, the slot right after the unit-price
        /// column and the last visible column. The Rabat column is then moved or created at that
        /// slot when shown, or placed at the end when hidden.
        /// </summary>
        private static void ShowDiscountColumn(ref MIRALIOSerializer miralioSerializer, bool show)
        {
            string lang = miralioSerializer.Language;

            foreach (MIRALIOItemBase miralioItemBase in miralioSerializer.ItemList)
            {
                if (miralioItemBase is MIRALIOTableItem)
                {
                    MIRALIOTableItem miralioTableItem = (MIRALIOTableItem)miralioItemBase;

                    // odszukaj tabelę pozycji na dokumencie
                    if ((miralioTableItem.TableName != null) && (miralioTableItem.TableName.StartsWith("Pozycje dokumentu")))
                    {
                        int nickIndex = -1;
                        int lastVisibleIndex = -1;
                        ColumnProperties rabatColumnProperties = null;
                        bool includeRabat = false;
                        // The width given to a newly created Rabat column when the table has no
                        // unit-price column to copy it from.
                        int widthWeight = 10;

                        for (int i = 0; i < miralioTableItem.ColumnProperties.Length; ++i)
                        {
                            ColumnProperties columnProperties = miralioTableItem.ColumnProperties[i];
                            if (columnProperties.ColumnName == "Rabat")
                            {
                                includeRabat = true;
                                rabatColumnProperties = columnProperties;
                                columnProperties.Hidden = !show;
                            }
                            if (columnProperties.ColumnName == "Cena jednostkowa" || columnProperties.ColumnName == "Cena Netto")
                            {
                                // If both "Cena jednostkowa" and "Cena Netto" exist, the later one
                                // in the table sets the slot and width, because each match
                                // overwrites the earlier one.
                                nickIndex = i + 1;
                                widthWeight = columnProperties.WidthWeight;
                            }
                            // Visibility is read after Rabat's own flag has been changed, so a
                            // Rabat that is being hidden does not count as the last visible
                            // column.
                            if (!columnProperties.Hidden) lastVisibleIndex = i;
                        }

                        // jeżeli nick = -1 (nie znaleziono ceny jednostkowej) ustaw na ostatnią kolumnę
                        if (nickIndex == -1) nickIndex = lastVisibleIndex + 1;

                        // A Rabat column is created only when the table has none. Its header is
                        // translated into the template's own language, not the UI language, and
                        // its precision follows the price decimal setting.
                        if (!includeRabat)
                        {
                            rabatColumnProperties = new ColumnProperties();
                            rabatColumnProperties.Alignment = StringAlignment.Far;
                            rabatColumnProperties.CodingType = BARCODETYPE.UNSPECIFIED;
                            rabatColumnProperties.ColumnName = "Rabat";
                            rabatColumnProperties.ColumnOutputName = T.R("Rabat", lang);
                            rabatColumnProperties.Hidden = !show;
                            rabatColumnProperties.IsCodable = true;
                            rabatColumnProperties.IsPrecisionable = true;
                            rabatColumnProperties.IsSummable = true;
                            rabatColumnProperties.Precision = Ustawienia.MiejscaCeny;
                            rabatColumnProperties.Summed = false;
                            rabatColumnProperties.WidthWeight = widthWeight;
                        }

                        // For an existing Rabat the column is removed and reinserted. Removal
                        // shifts later columns left by one, so a slot after the old Rabat position
                        // is decremented. Example: [Nazwa, Rabat, Cena jednostkowa, Ilość] gives
                        // slot 3, which becomes 2, so the result is [Nazwa, Cena jednostkowa,
                        // Rabat, Ilość]. With [Nazwa, Cena jednostkowa, Ilość, Rabat] the slot 2
                        // is unchanged and gives the same result.
                        List<ColumnProperties> columnPropertiesList = new List<ColumnProperties>(miralioTableItem.ColumnProperties);
                        if (includeRabat)
                        {
                            // usuń kolumnę rabat
                            columnPropertiesList.Remove(rabatColumnProperties);

                            // oraz dodaj na właściwe miejsce
                            if (Array.IndexOf(miralioTableItem.ColumnProperties, rabatColumnProperties) < nickIndex) nickIndex--;
                            // A hidden Rabat is moved to the end of the table so it no longer sits
                            // between visible columns.
                            if (show) columnPropertiesList.Insert(nickIndex, rabatColumnProperties);
                            else columnPropertiesList.Add(rabatColumnProperties);
                        }
                        else
                        {
                            // wstaw na odpowiednie miejsce
                            if (show) columnPropertiesList.Insert(nickIndex, rabatColumnProperties);
                            else columnPropertiesList.Insert(miralioTableItem.ColumnProperties.Length, rabatColumnProperties);
                        }

                        // For a new column the else branch inserts at the slot when shown, or at
                        // the old length, which is the end of the list, when hidden. The table
                        // then receives a new array in place of the old one.
                        miralioTableItem.ColumnProperties = columnPropertiesList.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Wczytuje ponownie szablon wydruku o podanej nazwie ze wzorca.
        /// </summary>
        /// <param name="name"></param>
        public static int RestoreTemplate(string name, int templateType, bool isDefault)
        {
            // Loads the UpdateTemplate pattern script as UTF-8 and puts the template name into it
            // by text replacement of @Name, not as a SQL parameter. The script goes through
            // db.InsertTemplates and runs with the type and default flag as parameters. Any
            // exception is stored in db.LastError, logged, and turned into -1, which callers treat
            // as "not restored".
            try
            {
                return db.SqlIntQ(
                    db.InsertTemplates(db.RBase("Szablony.Wzorce." + "UpdateTemplate" + ".sql", "SQL",
                                               System.Text.Encoding.UTF8, false).Replace("@Name", name)),
                    new SqlParameter("@TemplateType", templateType),
                    new SqlParameter("@IsDefault", isDefault));
            }
            catch (Exception ex)
            {
                db.LastError = ex.Message;
                Trace.TraceWarning("Nie udało się przywrócić szablonu " + name);
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// Określa, czy typ szablonu dotyczy szablonu dokumentu.
        /// </summary>
        /// <param name="type">Typ szablonu.</param>
        /// <returns></returns>
        public static bool IsDocumentTemplateType(TemplateType type)
        {
            // Twelve types count as document templates. Their defaults are global, while every
            // other type can have a default per warehouse, as GetDefaultTemplate and
            // SetDefaultTemplate show.
            switch (type)
            {
                case TemplateType.Dokumenty:
                case TemplateType.Faktury:
                case TemplateType.Kompletacja:
                case TemplateType.KorektyFaktur:
                case TemplateType.Zamowienia:
                case TemplateType.Paragony:
                case TemplateType.KasaPrzyjmie:
                case TemplateType.FakturyZaliczkowe:
                case TemplateType.ZwrotyWypozyczen:
                case TemplateType.Wypozyczenia:
                case TemplateType.Rezerwacje:
                case TemplateType.KorektyParagonów:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Pobiera ID szablonu domyślnego określonego typu szablonu lub -1.
        /// </summary>
        /// <param name="templateType"></param>
        /// <returns></returns>
        internal static int GetDefaultTemplate(TemplateType templateType)
        {
            // Uses an empty subtype, which still passes through Nullable() in the overload below.
            return GetDefaultTemplate(templateType, "");
        }

        internal static int GetDefaultTemplate(TemplateType templateType, string subType)
        {
            // Document template types read only the global default. Other types first ask for the
            // default of the current warehouse (Magazyny.AktualnyMagazyn) and fall back to the
            // global default when that returns -1. The result is -1 when neither exists.
            int result = -1;
            if (IsDocumentTemplateType(templateType))
            {
                result = db.SqlInt("Szablony.ReadDefaultID.sql", db.Par("@IDTypuSzablonu", (int)templateType),
                                                             db.Par("@SubType", subType.Nullable()));
            }
            else
            {
                result = db.SqlInt("DefaultTemplates.GetDefault.sql", new SqlParameter("@IDTypuSzablonu", (int)templateType),
                                                                                new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id));
                if (result == -1)
                {
                    result = db.SqlInt("Szablony.ReadDefaultID.sql", new SqlParameter("@IDTypuSzablonu", (int)templateType),
                                                                 db.Par("@SubType", subType.Nullable()));
                }
            }
            return result;
        }

        /// <summary>
        /// Ustawienie domyślnego szablonu.
        /// </summary>
        /// <param name="templateID"></param>
        /// <param name="magID">Magazyn, dla którego ustawiany jest szablon. Pozwala na różne ustawienia dla magazynów.</param>
        public static void SetDefaultTemplate(int templateID, int magID)
        {
            // szablony dokumentów nie zależą od magazynu
            if (IsDocumentTemplateType(GetTemplateType(templateID)))
            {
                // Document-type templates are marked as default globally and magID is ignored, and
                // the result of this call is not checked. For other types a failed per-warehouse
                // update throws with db.LastError. GetTemplateType throws for an unreadable ID
                // before anything is written.
                db.SqlNonQuery("Szablony.SetDefault.sql", new SqlParameter("@IDSzablonu", templateID));
                return;
            }

            if (!db.SqlNonQuery("DefaultTemplates.SetDefault.sql",
                                                           new SqlParameter("@MagID", magID),
                                                           new SqlParameter("@IDSzablonu", templateID)))
            {
                throw new Exception(db.LastError);
            }
        }

        /// <summary>
        /// Zwraca typ szablonu określonego przez ID.
        /// </summary>
        /// <param name="templateID"></param>
        /// <returns></returns>
        public static TemplateType GetTemplateType(int templateID)
        {
            // A -1 from the query is turned into an exception carrying db.LastError. Any other
            // value is cast to TemplateType without checking that the enum defines it.
            int typeID = db.SqlInt("Szablony.GetTemplateType.sql", new SqlParameter("@IDSzablonu", templateID));
            if (typeID == -1) throw new Exception(db.LastError);
            return (TemplateType)typeID;
        }

        /// <summary>
        /// Przygotowuje zapytanie główne oraz podzapytania wydruku dla dokumentu danego typu
        /// i ustala typ szablonu, który ma zostać użyty.
        /// </summary>
        /// <param name="subQueries">Lista z kwerendami.</param>
        /// <param name="miralioParam">Parametr MIRALIO.</param>
        /// <param name="templateType">Definicja typu szablonu.</param>
        /// <returns>Zapytanie główne wydruku.</returns>
        public static string PrepareTemplate(int docID, RRM docType, ref List<SubQuery> subQueries, ref MIRALIOParameter miralioParam, ref TemplateType templateType, ref string xmlTemplate, ref TemplateSettings templateSettings)
        {
            // Builds the main print query and appends to subQueries without clearing it first. It
            // also sets templateType and, depending on the kind, may replace miralioParam, rewrite
            // xmlTemplate and set templateSettings.CurrencyID. The branches are tested in a fixed
            // order: orders, invoices, assembly, payments, rental, rental return, weight or
            // reservation kinds, and finally ordinary warehouse documents. xmlTemplate must not be
            // null, because its language is read with a regular expression first.
            string result = "";

            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(docType);
            DocumentManager dm = DocumentManagerFactory.CreateManager(docType);
            string templateLang = TemplatesHelper.GetTemplateLanguage(xmlTemplate);
            if (DocHlpr.IsOrderType(docType))
            {
                // The order is filled here so its CurrencyID is available for the currency symbol
                // and settings below. The order ID, language and template language are pasted into
                // the SQL text, not passed as parameters.
                OrderDAO orderDAO = (OrderDAO)dao;
                Order order = new Order(docID, docType);
                orderDAO.FillDocument(order);

                result = db.R("Szablony.5.Orders.sql");
                result = result.Replace("@Lang", "'" + T.Language + "'");
                result = result.Replace("@TemplateLang", templateLang.ToSQLString());
                result = result.Replace("@OrderID", docID.ToString());
                result = AddCommonParameters(result);

                // In the order branch miralioParam is always replaced by the translated "Kopia"
                // label. The invoice branch keeps a caller-supplied value and sets one only when
                // it is null.
                miralioParam = new MIRALIOParameter("@OriginalCopy", new object[] { T.R("Kopia") });

                bool isForeignCurrency = orderDAO.IsForeignCurrencyDocument(docID, docType);
                // "1" unless the order algorithm for this kind is Brutto, in which case "0". Only
                // the two VAT scripts receive this flag.
                string isAlgorithmNetto = "1";
                if (Ustawienia.GetOrderAlgorithm(docType) == InvoiceAlgorithms.Brutto)
                {
                    isAlgorithmNetto = "0";
                }

                // Currency symbols are added to column headers only when the setting is on, the
                // order is in a foreign currency and a template is present. The same symbol is
                // used for regular and VAT tables.
                if (Ustawienia.ShowCurrencySymbolOnInvoicesAndOrders == true && isForeignCurrency == true &&
                    string.IsNullOrEmpty(xmlTemplate) == false)
                {
                    string currencySymbol = CurrencyDAO.Instance.GetCurrencySymbol(order.CurrencyID);
                    xmlTemplate = InjectCurrencySymbols(xmlTemplate, currencySymbol, currencySymbol);
                }
                // The currency is recorded in the settings only for foreign-currency orders with a
                // known currency; -1 is left out.
                if (isForeignCurrency && order.CurrencyID != -1)
                {
                    templateSettings.CurrencyID = order.CurrencyID;
                }

                // With VAT the order gets a VAT item query and a separate "Tabela VAT" subquery.
                // Without VAT only the plain item query is added. Both item queries carry the
                // AllowItemNameChangeOnOrders parameter.
                SubQuery sqVat = null;
                if (Ustawienia.UseVat)
                {
                    sqVat = new SubQuery("Pozycje dokumentu",
                        db.R("Szablony.5.OrdersElements.Vat.sql").Replace("@IsForeignCurrency", isForeignCurrency.ToSQLString()).Replace("@IsAlgorithmNetto", isAlgorithmNetto),
                        new SqlParameter("@AllowItemNameChangeOnOrders", Ustawienia.AllowItemNameChangeOnOrders));
                    subQueries.Add(sqVat);
                    subQueries.Add(new SubQuery("Tabela VAT",
                        db.R("Szablony.5.Orders.Vat.sql").Replace("@IsForeignCurrency", isForeignCurrency.ToSQLString()).Replace("@IsAlgorithmNetto", isAlgorithmNetto)));
                }
                else
                {

                    sqVat = new SubQuery("Pozycje dokumentu",
                        db.R("Szablony.5.OrdersElements.sql").Replace("@IsForeignCurrency", isForeignCurrency.ToSQLString()),
                         new SqlParameter("@AllowItemNameChangeOnOrders", Ustawienia.AllowItemNameChangeOnOrders));
                    subQueries.Add(sqVat);

                }
                // These two subqueries are named with translated titles, while "Pozycje dokumentu"
                // is a fixed name, so the table names a template must use for them follow the UI
                // language.
                subQueries.Add(new SubQuery(T.R("Składowe pozycji dokumentu"),
                    db.R("Szablony.5.OrdersElements.Components.sql").Replace("@IsForeignCurrency", isForeignCurrency.ToSQLString())));

                subQueries.Add(new SubQuery(T.R("Surowce pozycji dokumentu"),
                    db.R("Szablony.5.OrdersElements.Materials.sql").Replace("@IsForeignCurrency", isForeignCurrency.ToSQLString())));

                // SubQuery is a reference type (it is initialised to null), so setting the
                // description-row columns after the Add still changes the entry in the list. Nr,
                // IDTowaru and Uwagi must be columns of the item query.
                sqVat.DescRowNrColumn = @"Nr";
                sqVat.DescRowsNullColumn = @"IDTowaru";
                sqVat.DescRowTextColumn = @"Uwagi";

                templateType = TemplateType.Zamowienia;
            }
            else if (DocHlpr.IsInvoiceType(docType))
            {
                // Relies on the factories returning InvoiceDAO and InvoiceManager for invoice
                // kinds; otherwise the as-casts give null. The main query is generated in the
                // template's language.
                Invoice invoice = (Invoice)(dao as InvoiceDAO).GetDocument(new DocumentID(docID, docType));
                result = (dm as InvoiceManager).GeneratePrintoutQuery(invoice, templateLang);
                subQueries.AddRange((dm as InvoiceManager).GeneratePrintoutSubQueries(invoice));
                if (miralioParam == null)
                {
                    miralioParam = new MIRALIOParameter("@OriginalCopy", new object[] { "" });
                }
                // Advance kinds are tested first, so they map to FakturyZaliczkowe before the
                // correction and receipt checks. Any other kind reaching this branch gets the
                // Faktury type.
                if (DocHlpr.IsAdvance(docType))
                {
                    templateType = TemplateType.FakturyZaliczkowe;
                }
                else if (docType == RRM.KorektaFaktury)
                {
                    templateType = TemplateType.KorektyFaktur;
                }
                else if (docType == RRM.Paragon)
                {
                    templateType = TemplateType.Paragony;
                }
                else if (docType == RRM.KorektaParagonu)
                {
                    templateType = TemplateType.KorektyParagonów;
                }
                else
                {
                    templateType = TemplateType.Faktury;
                }
            }
            else if (docType == RRM.Kompletacja)
            {
                // The assembly ID is pasted into the main query, and the materials subquery
                // "Surowce" is always added. The assembly document is then read to choose the
                // "Produkty" query.
                result = db.R("Szablony.3.Kompletacja.sql");
                result = result.Replace("@IDRuchuMagazynowego", docID.ToString());

                subQueries.Add(new SubQuery(
                        "Surowce",
                        db.R("Szablony.3.KompletacjaPozycje.sql")
                    ));

                Logika.Model.Documents.Assembly asm = (Logika.Model.Documents.Assembly)dao.GetDocument(new DocumentID(docID, docType));

                // jeżeli złożenie jest dwuetapowe i nie jest zakończone, to zestaw produktów powinien
                // być pusty, ponieważ rezerwacja produktu nie jest jeszcze utworzona.
                if (asm.IsTwoStepAssembly && !asm.IsFinished)
                {
                    subQueries.Add(new SubQuery(
                        "Produkty",
                        db.R("Szablony.3.AssemblyLines.sql")
                    ));
                }
                else
                {
                    // A finished or single-step assembly prints its product positions from the
                    // stored assembly data.
                    subQueries.Add(new SubQuery(
                        "Produkty",
                        db.R("Szablony.3.KompletacjaPozycjeProd.sql")
                    ));
                }

                templateType = TemplateType.Kompletacja;
            }
            else if (DocHlpr.IsPaymentType(docType))
            {
                // Payment documents get only a main query with no subqueries. Every payment kind,
                // bank ones included, prints with the KasaPrzyjmie template type.
                result = db.R("Szablony.9.CashDocument.sql");
                result = result.Replace("@ID", docID.ToString());
                templateType = TemplateType.KasaPrzyjmie;
            }
            else if (docType == RRM.Wypozyczenie)
            {
                // The rental ID, UI language and template language are pasted into the main query
                // as text.
                result = db.R("Szablony.14.RentalDocuments.sql");
                result = result.Replace("@ID", docID.ToString());
                result = result.Replace("@Lang", T.Language.ToSQLString());
                result = result.Replace("@TemplateLang", templateLang.ToSQLString());

                // The netto price mode is turned into a SQL literal and pasted into every rental
                // line query. The serial-number subquery is added only when serial numbers are
                // enabled.
                string isPricesModeNetto = (Ustawienia.PricesMode == PricesModes.Netto).ToSQLString();
                subQueries.Add(new SubQuery("Pozycje dokumentu", db.R("Szablony.14.RentalDocumentLines.sql").Replace("@IsPricesModeNetto", isPricesModeNetto)));
                subQueries.Add(new SubQuery(T.R("Pozycje grupowane po grupie towarów"), db.R("Szablony.14.RentalDocumentLinesGroups.sql").Replace("@IsPricesModeNetto", isPricesModeNetto)));
                subQueries.Add(new SubQuery(T.R("Pozycje grupowane po nr serii"), db.R("Szablony.14.RentalDocumentLinesBatchGrp.sql").Replace("@IsPricesModeNetto", isPricesModeNetto)));
                if (Ustawienia.NumerySeryjne)
                {
                    subQueries.Add(new SubQuery(T.R("Numery seryjne"), db.R("Szablony.14.RentalDocumentLinesSN.sql").Replace("@IsPricesModeNetto", isPricesModeNetto)));
                }

                templateType = TemplateType.Wypozyczenia;
            }
            else if (docType == RRM.ZwrotWypozyczenia)
            {
                // Rental returns use the same substitutions as rentals but have a single line
                // subquery.
                result = db.R("Szablony.15.RentalReturnDocuments.sql");
                result = result.Replace("@ID", docID.ToString());
                result = result.Replace("@Lang", T.Language.ToSQLString());
                result = result.Replace("@TemplateLang", templateLang.ToSQLString());

                string isPricesModeNetto = (Ustawienia.PricesMode == PricesModes.Netto).ToSQLString();
                subQueries.Add(new SubQuery("Pozycje dokumentu", db.R("Szablony.15.RentalReturnDocumentLines.sql").Replace("@IsPricesModeNetto", isPricesModeNetto)));

                templateType = TemplateType.ZwrotyWypozyczen;
            }
            else if (DocHlpr.IsWeightType(docType) || DocHlpr.IsReservationType(docType))
            {
                // Weight and reservation kinds get their query and subqueries from their DAO, and
                // their template type comes from the document type definition, not from a fixed
                // value.
                result = dao.GetTemplateQuery(docID, docType, -1);
                result = result.Replace("@TemplateLang", templateLang.ToSQLString());
                subQueries.AddRange(dao.GetTemplateSubQueries(docID, docType));
                templateType = DocumentTypeManager.Instance[docType].TemplateType;
            }
            else
            {
                // Ordinary warehouse documents share one main query and a fixed "Pozycje
                // dokumentu" subquery. Serial numbers are added only when enabled, and components
                // and materials use translated subquery names.
                result = db.R("Szablony.3.Dokumenty.sql");
                result = result.Replace("@TemplateLang", templateLang.ToSQLString());
                result = result.Replace("@Lang", "'" + T.Language + "'");
                result = result.Replace("@IDRuchuMagazynowego", docID.ToString());
                subQueries.Add(new SubQuery("Pozycje dokumentu", db.R("Szablony.3.DokumentyPozycje.sql")));
                if (Ustawienia.NumerySeryjne)
                {
                    subQueries.Add(new SubQuery("Numery seryjne", db.R("Szablony.3.DokumentyPozycjeSN.sql")));
                }
                subQueries.Add(new SubQuery(T.R("Składowe pozycji dokumentu"), db.R("Szablony.3.DokumentySkladowePozycji.sql")));
                subQueries.Add(new SubQuery(T.R("Surowce pozycji dokumentu"), db.R("Szablony.3.DokumentySurowcePozycji.sql")));
                templateType = TemplateType.Dokumenty;
            }
            return result;
        }

        internal static string AddCommonParameters(string sql)
        {
            // Replaces the @_DefaultCurrencyID placeholder with the default currency ID as text.
            // In this class only the order branch of PrepareTemplate calls it.
            return sql.Replace("@_DefaultCurrencyID", Ustawienia.DefaultCurrency.ID.ToString());
        }

        /// <summary>
        /// Sprawdza, czy w bazie danych istnieje szablon o podanej nazwie.
        /// </summary>
        /// <param name="name">Nazwa szablonu.</param>
        /// <returns></returns>
        public static bool ExistsDedicatedTemplate(string name)
        {
            // True when the name lookup returns anything other than -1.
            return db.SqlInt("Szablony.SelectIDForName.sql", new SqlParameter("@Name", name)) != -1 ? true : false;
        }

        #region InjectCurrencySymbols

        /// <summary>
        /// Wstrzykuje symbol waluty w nagłówki kolumn tabel w szablonie.
        /// </summary>
        /// <param name="xmlTemplate"></param>
        /// <param name="currencySymbol"></param>
        /// <param name="vatCurrencySymbol"></param>
        /// <returns></returns>
        public static string InjectCurrencySymbols(string xmlTemplate, string currencySymbol, string vatCurrencySymbol)
        {
            // The headers to tag, translated into the current UI language and compared with each
            // column's ColumnName through EqualsToAny.
            string[] columnNames = new string[]
            {
                T.R("Cena netto"),
                T.R("Cena brutto"),

                T.R("Wartość netto"),
                T.R("Wartość brutto"),
                T.R("Kwota VAT"),

                T.R("Cena netto z rabatem"),
                T.R("Rabat"),
                T.R("Cena jednostkowa"),

                T.R("Wartość"),
                T.R("Cena z rabatem"),
            };

            StringReader sr = new StringReader(xmlTemplate);
            XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer));
            MIRALIOSerializer miralioSerializer = (MIRALIOSerializer)serializer.Deserialize(sr);

            foreach (MIRALIOItemBase miralioItemBase in miralioSerializer.ItemList)
            {
                if (miralioItemBase is MIRALIOTableItem)
                {
                    // Tables whose name contains "VAT" take vatCurrencySymbol; all other tables
                    // take currencySymbol.
                    string currSymbol = currencySymbol;
                    if ((miralioItemBase as MIRALIOTableItem).TableName.Contains("VAT"))
                    {
                        currSymbol = vatCurrencySymbol;
                    }
                    foreach (ColumnProperties column in (miralioItemBase as MIRALIOTableItem).ColumnProperties)
                    {
                        if (column.ColumnName.EqualsToAny(true, columnNames))
                        {
                            // The symbol is appended each time the method runs, so running it
                            // twice on the same XML gives headers such as "X [EUR] [EUR]".
                            column.ColumnOutputName += " [" + currSymbol + "]";
                        }
                    }
                }
            }

            StringWriter sw = new StringWriter();
            serializer.Serialize(sw, miralioSerializer);

            // The caller's string is not changed; the result is a freshly serialized copy.
            return sw.ToString();
        }

        #endregion

        internal static CopyModes GetTemplateCopyMode(int templateID)
        {
            // Reads the template's type from the database, so an unknown ID throws from
            // GetTemplateType.
            return TemplatesHelper.GetTemplateTypeCopyMode(TemplatesHelper.GetTemplateType(templateID));
        }

        internal static CopyModes GetTemplateTypeCopyMode(TemplateType type)
        {
            // Only item-list templates get CopyFirst; every other type gets CopyLast.
            if (type == TemplateType.Towary)
            {
                return CopyModes.CopyFirst;
            }
            return CopyModes.CopyLast;
        }

        /// <summary>
        /// Modyfikuje definicje szablonu, w ten sposób, że ustawia widoczność kolumn zgodnie z ust. vatowymi dla programu.
        /// </summary>
        /// <param name="xmlTemplate"></param>
        /// <param name="enableVAT"></param>
        /// <param name="translations"></param>
        /// <returns>true, jeżeli szablon zawierał opcje vatowe.</returns>
        internal static bool EnableVAT(ref string xmlTemplate, bool enableVAT, params VatColumnTranslation[] translations)
        {
            // Each translation pair is checked in every table. When enabling VAT, a visible
            // non-VAT column is hidden and, if its VAT partner exists, that partner is shown and
            // the two swap places. Example: [Nazwa, N visible, Ilość, V hidden] becomes [Nazwa, V,
            // Ilość, N] with N hidden. Disabling VAT does the mirror step. A pair whose source
            // column is already hidden is left as it is.
            StringReader sr = new StringReader(xmlTemplate);
            XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer));
            MIRALIOSerializer miralioSerializer = (MIRALIOSerializer)serializer.Deserialize(sr);
            bool result = false;
            foreach (MIRALIOItemBase miralioItemBase in miralioSerializer.ItemList)
            {
                if (miralioItemBase is MIRALIOTableItem)
                {
                    MIRALIOTableItem miralioTableItem = (MIRALIOTableItem)miralioItemBase;
                    foreach (VatColumnTranslation translation in translations)
                    {
                        int vatIndex = -1;
                        int nonVatIndex = -1;
                        // sprawdź czy kolumny wystepuja w szablonie
                        if (!string.IsNullOrEmpty(translation.VatColumnName))
                        {
                            vatIndex = miralioTableItem.GetPropertiesIndex(translation.VatColumnName);
                        }
                        if (!string.IsNullOrEmpty(translation.NonVatColumnName))
                        {
                            nonVatIndex = miralioTableItem.GetPropertiesIndex(translation.NonVatColumnName);
                        }
                        // jesli kol występują
                        if (vatIndex != -1 || nonVatIndex != -1)
                        {
                            // The method returns true once any pair has at least one column in any
                            // table, even if nothing had to be changed.
                            result = true;
                            // jeżeli enableVat jest prawdziwe, ukrywaj wartosci nie-vatowe i pokazuj kolumny dla vat'a
                            if (enableVAT)
                            {
                                // jeżeli wartość nonVatIndex > -1 ukrywaj kolumnę nievatową i przesuń kolumnę vatową na jej miejsce.
                                if (nonVatIndex != -1)
                                {
                                    if (miralioTableItem.ColumnProperties[nonVatIndex].Hidden == false)
                                    {
                                        miralioTableItem.ColumnProperties[nonVatIndex].Hidden = true;
                                        if (vatIndex != -1)
                                        {
                                            miralioTableItem.ColumnProperties[vatIndex].Hidden = false;
                                            ColumnProperties tmp = miralioTableItem.ColumnProperties[nonVatIndex];
                                            miralioTableItem.ColumnProperties[nonVatIndex] = miralioTableItem.ColumnProperties[vatIndex];
                                            miralioTableItem.ColumnProperties[vatIndex] = tmp;
                                        }
                                    }
                                }
                            }
                            // jeżeli firma nie obsługuje vatu ukrywaj kolumny vatowe i pokazuj kolumny nie-vatowe.
                            else
                            {
                                if (vatIndex != -1)
                                {
                                    if (miralioTableItem.ColumnProperties[vatIndex].Hidden == false)
                                    {
                                        miralioTableItem.ColumnProperties[vatIndex].Hidden = true;
                                        if (nonVatIndex != -1)
                                        {
                                            miralioTableItem.ColumnProperties[nonVatIndex].Hidden = false;
                                            ColumnProperties tmp = miralioTableItem.ColumnProperties[vatIndex];
                                            miralioTableItem.ColumnProperties[vatIndex] = miralioTableItem.ColumnProperties[nonVatIndex];
                                            miralioTableItem.ColumnProperties[nonVatIndex] = tmp;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The VAT flag is stored and the template is serialized again in every case, so
            // xmlTemplate is always replaced, even when no column matched.
            miralioSerializer.IsVatEnabled = enableVAT;
            StringWriter sw = new StringWriter();
            serializer.Serialize(sw, miralioSerializer);
            xmlTemplate = sw.ToString();
            return result;
        }

        internal static bool IsVatEnabled(string xmlTemplate, bool defaultValue)
        {
            // Searches the raw XML text without deserializing, ignoring case. The true tag is
            // checked first, so it wins if both are present. The tag must match exactly, with no
            // whitespace inside, or defaultValue is returned.
            if (xmlTemplate.IndexOf(@"<IsVatEnabled>true</IsVatEnabled>", StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                return true;
            }

            if (xmlTemplate.IndexOf(@"<IsVatEnabled>false</IsVatEnabled>", StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                return false;
            }
            return defaultValue;
        }

        /// <summary>
        /// Pobiera identyfikatory wszystkich szablonów danego typu.
        /// </summary>
        /// <param name="templateType"></param>
        /// <returns></returns>
        internal static List<int> GetTemplatesForType(TemplateType templateType)
        {
            // Template IDs come back in the order the query returns them.
            List<int> templateIds = new List<int>();

            using (dbReader reader = new dbReader("Szablony.Select.sql", new SqlParameter("@IDTypuSzablonu", (int)templateType)))
            {
                while (reader.Read())
                {
                    templateIds.Add(reader.ColumnInt("IDSzablonu"));
                }
            }

            return templateIds;
        }

        internal static List<int> GetTemplatesForType(TemplateType templateType, string subType)
        {
            List<int> templateIds = new List<int>();

            // Same as the overload above but narrowed by subtype. Here subType is passed as given,
            // without Nullable().
            using (dbReader reader = new dbReader("Szablony.SelectWithSubType.sql", 
                new SqlParameter("@IDTypuSzablonu", (int)templateType),
                new SqlParameter("@SubType", subType)))
            {
                while (reader.Read())
                {
                    templateIds.Add(reader.ColumnInt("IDSzablonu"));
                }
            }

            return templateIds;
        }

        /// <summary>
        /// Pobiera nazwę szablonu odczytując informację z bazy danych.
        /// </summary>
        /// <param name="templateID"></param>
        /// <returns></returns>
        internal static string GetTemaplateName(int templateID)
        {
            // Returns the name string from db.SqlString; LoadAccountSpecificTemplatesSettings
            // treats an empty name as a missing template.
            return db.SqlString("Szablony.NazwaSzablonu.sql",
                            new SqlParameter("@IDSzablonu", templateID));
        }

        /// <summary>
        /// Pobiera ID szablonu domyślnego dla określonego typu dokumentu.
        /// </summary>
        /// <param name="docType"></param>
        /// <returns></returns>
        public static int GetDocumentTemplateID(RRM docType)
        {
            // Reads the template stored on the document kind row itself, with no account or
            // recent-choice override.
            return db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", docType));
        }

        /// <summary>
        /// Priority: the account-specific template, then the user's recently selected template when
        /// that setting is on and the value is not -1, then the document kind's own template. The
        /// kind's template is read even when it is not used.
        /// </summary>
        internal static int GetDefaultTemplate(RRM docType, int accountID)
        {
            int accountSpecific = GetAccountDefaultTemplateID(docType, accountID);
            if (accountSpecific != -1)
            {
                return accountSpecific;
            }
            int recentlySelectedTemplate = Ustawienia.CurrentUser.UserSettings.GetDefaultTemplate(docType);
            int defaultPrintout = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql", new SqlParameter("@IDRodzajuRuchuMagazynowego", (int)docType));
            if (Ustawienia.UseRecentlySelectedTemplate && recentlySelectedTemplate != -1)
            {
                return recentlySelectedTemplate;
            }
            return defaultPrintout;
        }

        internal static string GetTemplateLanguage(int templateID)
        {
            // A complex template takes the language of its first child, recursively for nested
            // complex templates. A complex template with no children falls back to the UI
            // language.
            if (TemplatesHelper.IsComplexTemplate(templateID))
            {
                List<int> templates = TemplatesHelper.GetChildTemplates(templateID);
                if (templates.Count > 0)
                {
                    return TemplatesHelper.GetTemplateLanguage(templates[0]);
                }
                else
                {
                    return T.Language;
                }
            }
            // A simple template reads its stored language column directly.
            return db.SqlString("Szablony.GetTemplateLang.sql", db.Par("@ID", templateID));
        }

        internal static string GetTemplateLanguage(string xmlTemplate)
        {
            return GetTemplateLanguage(xmlTemplate, T.Language);
        }

        internal static string GetTemplateLanguage(string xmlTemplate, string defaultLangValue)
        {
            string lang = defaultLangValue;
            // Only exactly two ASCII letters between Language tags match, and the first occurrence
            // is used. The letters are returned only if T.IsProperLang accepts them; otherwise,
            // and when nothing matches, defaultLangValue is returned unchecked.
            Regex langRegex = new Regex(@"\<Language\>(?<str>[a-zA-Z]{2})\<\/Language\>");
            Match m = langRegex.Match(xmlTemplate);
            if ((m != Match.Empty))
            {
                lang = m.Groups["str"].Value;
            }
            if (T.IsProperLang(lang))
            {
                return lang;
            }
            return defaultLangValue;
        }

        /// <summary>
        /// One pair of column names for EnableVAT. Either name may be null or empty, and that side
        /// is then ignored.
        /// </summary>
        public class VatColumnTranslation
        {
            public string VatColumnName;
            public string NonVatColumnName;

            public VatColumnTranslation(string vat, string nonVat)
            {
                VatColumnName = vat;
                NonVatColumnName = nonVat;
            }
        }

        public class PaperSizes
        {
            public static readonly Size A4 = new Size(827, 1169);
        }

        /// <summary>
        /// Ukrywa kolumny podane w parametrze we wszystkich tabelach szablonu i zwraca zmodyfikowany szablon
        /// </summary>
        /// <param name="xmlTemplate"></param>
        /// <param name="columnToHide"></param>
        /// <returns></returns>
        internal static string HideColumns(string xmlTemplate, params string[] columnToHide)
        {
            // Hides every listed column in every table of the template. Columns already hidden do
            // not count as changes.
            MIRALIOSerializer miralioSerializer = null;
            XmlSerializer serializer = SelvaRioSerializerFactory.Create(typeof(MIRALIOSerializer));

            using (StringReader sr = new StringReader(xmlTemplate))
                miralioSerializer = (MIRALIOSerializer)serializer.Deserialize(sr);

            bool modified = false;

            foreach (MIRALIOItemBase miralioItemBase in miralioSerializer.ItemList)
            {
                if (miralioItemBase is MIRALIOTableItem)
                {
                    foreach (ColumnProperties columnProperties in (miralioItemBase as MIRALIOTableItem).ColumnProperties)
                    {
                        if (!columnProperties.Hidden && columnProperties.ColumnName.EqualsToAny(true, columnToHide))
                        {
                            columnProperties.Hidden = true;
                            modified = true;
                        }
                    }
                }
            }

            // Returns the original string when nothing changed, so untouched templates are not
            // serialized again.
            if (!modified) return xmlTemplate;

            using (StringWriter sw = new StringWriter())
            {
                serializer.Serialize(sw, miralioSerializer);
                return sw.ToString();
            }
        }

        internal static string SetQueryOrderBy(string query, string sortColumn, bool sortAscending, bool modifyNrColumn, params string[] sqlParamsNames)
        {
            // Wraps a single sort column into sorting information for the overload below.
            return SetQueryOrderBy(query, new DGCSortingInformations()
            {
                IsMultiSorting = false,
                SingleSortColumn = sortColumn,
                SingleSortAscending = sortAscending
            }, sqlParamsNames);
        }

        internal static string SetQueryOrderBy(string query, DGCSortingInformations sortInfo, params string[] sqlParamsNames)
        {
            // Uses "Nazwa towaru" as the item name column for the "Nazwa Towaru" sorting mode.
            return SetQueryOrderBy(query, "Nazwa towaru", sortInfo, sqlParamsNames);
        }

        /// <summary>
        /// Ustawia sortowanie wierszy zapytania zgodnie z ustawieniem sortowania na dokumentach i dodaje kolumnę Lp.
        /// </summary>
        internal static string SetQueryOrderBy(string query, string itemNameColumnName, DGCSortingInformations sortInfo, params string[] sqlParamsNames)
        {
            // The sorting mode setting picks the order. "Nazwa Towaru" sorts by the item name
            // column without checking that the query has it. "Sortuj jak w tabeli" follows the
            // grid, falling back to Nr when the grid is unsorted. Any other value sorts by Nr when
            // present. An empty map leaves the query unchanged.
            try
            {
                Dictionary<string, bool> columnToOrderMap = new Dictionary<string, bool>();

                if (Ustawienia.SortowanieNaDokumentach == "Nazwa Towaru")
                {
                    columnToOrderMap[itemNameColumnName] = true;
                }
                else if (Ustawienia.SortowanieNaDokumentach == "Sortuj jak w tabeli")
                {
                    // brak sortowania w tabeli - sortuj po numerze pozycji
                    if ((!sortInfo.IsMultiSorting && string.IsNullOrEmpty(sortInfo.SingleSortColumn))
                        || (sortInfo.IsMultiSorting && sortInfo.MultiSortingColumns.Count == 0))
                    {
                        // Nr is used only when the grid has no sorting and the query has a Nr
                        // column; otherwise the rows keep whatever order the query gives.
                        if (SqlUtils.QueryContainsColumn(query, "Nr", sqlParamsNames))
                        {
                            columnToOrderMap["Nr"] = true;
                        }
                    }

                    foreach (KeyValuePair<string, bool> sortedColumn in sortInfo.SortedColumnsMap)
                    {
                        string columnName = sortedColumn.Key;
                        bool ascending = sortedColumn.Value;

                        if (SqlUtils.QueryContainsColumn(query, columnName, sqlParamsNames))
                        {
                            columnToOrderMap[columnName] = ascending;
                        }
                        else if (m_mapDgcColumnToSubQueryColumn.ContainsKey(columnName))
                        {
                            columnName = m_mapDgcColumnToSubQueryColumn[columnName];
                            if (SqlUtils.QueryContainsColumn(query, columnName, sqlParamsNames))
                            {
                                columnToOrderMap[columnName] = ascending;
                            }
                        }

                        if (!columnToOrderMap.ContainsKey(columnName))
                        {
                            Trace.TraceWarning("Problem podczas ustawiania sortowania wierszy na dokumencie: Brak kolumny " + columnName + " w zapytaniu SQL.");
                        }
                    }
                }
                else if (SqlUtils.QueryContainsColumn(query, "Nr", sqlParamsNames))
                {
                    columnToOrderMap["Nr"] = true;
                }

                if (columnToOrderMap.Count > 0)
                {
                    // The query, with the "Order by Nr" clause removed, becomes a derived table
                    // aliased Q. An Lp column numbered with the same ORDER BY is added and
                    // repeated outside, so Lp follows the printed row order. The same
                    // PrepareSqlOrderBy text is used in both places.
                    query = "SELECT ROW_NUMBER() OVER (" + SqlUtils.PrepareSqlOrderBy(columnToOrderMap) + ") AS Lp, * FROM ("
                        + query.Replace(OrderByNr, "") + ") Q " + SqlUtils.PrepareSqlOrderBy(columnToOrderMap);
                }
            }
            catch (Exception ex)
            {
                // Because query is reassigned only at the end of the try block, a failure shows an
                // error dialog and returns the query unchanged.
                MsgBox.ShowError(ex, "Nie udało się ustawić sortowania wierszy na dokumencie: @1", ex.Message);
            }
            return query;
        }

        private static string SetNrColumnOrderBy(string query, Dictionary<string, bool> columnToOrderMap)
        {
            // Finds the first "alias.Nr," column in the query. Without one the query is returned
            // as is. When Nr is the only sort column, the query is just wrapped and ordered.
            // Otherwise the original Nr column is removed and a new Nr is produced by ROW_NUMBER
            // in the requested order.
            Regex nrRegex = new Regex(@"[\s]*[\w]+\.Nr,[\s]*");
            Match match = nrRegex.Match(query);
            if (match.Success)
            {
                if (columnToOrderMap.Count == 1 && columnToOrderMap.ContainsKey("Nr"))
                {
                    query = "SELECT * FROM (" + query + ") Q " + SqlUtils.PrepareSqlOrderBy(columnToOrderMap);
                }
                else
                {
                    query = query.Replace(match.Value, " ");
                    query = "SELECT ROW_NUMBER() OVER (" + SqlUtils.PrepareSqlOrderBy(columnToOrderMap) + ") AS Nr, * FROM ("
                        + query + ") Q " + SqlUtils.PrepareSqlOrderBy(columnToOrderMap);
                }
            }
            return query;
        }

        internal static List<string> FilterSubquery(SubQuery subQuery, Filter originalFilter)
        {
            // Uses no custom column mapping and asks the user before filtering.
            return FilterSubquery(subQuery, originalFilter, new Dictionary<string, string>(), true);
        }

        /// <summary>
        /// Tworzy kopię oryginalnego filtra ograniczając ją do kolumn występujących w zapytaniu SubQuery,
        /// ewentualnie na podstawie mapowania kolumn po przetłumaczeniu jednej kolumny na inną, i nakłada ją na zapytanie.
        /// </summary>
        /// <returns>Nazwy kolumn użytych w filtrze lub null.</returns>
        internal static List<string> FilterSubquery(SubQuery subQuery,
                                            Filter originalFilter, Dictionary<string, string> customDgcToMiralioColumnMapping, bool showMonit)
        {
            // The filter is copied so the caller's filter is never changed. The copy is then cut
            // down to the columns the subquery returns and renamed to those columns. It is added
            // as a parameterized WHERE around the subquery, and the subquery object is changed in
            // place.
            List<string> sqlColumns = SqlUtils.ColumnsFromQuery(subQuery.Query);

            List<SubFilter> toRemoveSubFilter = new List<SubFilter>();

            Filter filter = originalFilter.CreateCopy();

            // oczyszczanie obiektu filtra, tworzenie jego kopii i dopiero wtedy można bezpiecznie oczyszczać.
            #region clean the query from columns that doesn't appear in query

            // usuwanie podfiltrów dla których podana kolumna nie wystąpi w SubQuery.

            string columnInQuery = null;

            foreach (SubFilter sf in filter.SubFilters)
            {
                // Candidate names are tried in order: the grid column itself, then the custom
                // mapping, then the static map. The first one found in the subquery's columns,
                // ignoring case, becomes the subfilter's column. A subfilter with no match is
                // dropped.
                if (null == (
                    columnInQuery = ContainsColumnOrItsReplacement(sqlColumns,
                            sf.ColumnName,
                            customDgcToMiralioColumnMapping.Value(sf.ColumnName),
                            m_mapDgcColumnToSubQueryColumn.Value(sf.ColumnName))))
                {
                    toRemoveSubFilter.Add(sf);
                    continue;
                }

                sf.ColumnName = columnInQuery;

                List<SubFilterItem> toRemoveSFI = new List<SubFilterItem>();

                // Only items that compare against another column are checked and renamed; items
                // with plain values are kept as they are.
                foreach (SubFilterItem sfi in sf.SubFilterItems)
                {
                    // tutaj też sprawdzenie nazwy kolumny i jej odpowiednika
                    // jeżeli sprawdzenie kolumny (oryginalnej - zamiennika - miralio) nie zwróci null
                    if (sfi.ValueMode.ValueModeType == Controls.DynamicGrid.Model.Filters.ValueModeTypes.Column)
                    {
                        if (null == (
                            columnInQuery = ContainsColumnOrItsReplacement(sqlColumns,
                            sfi.ColumnName,
                            customDgcToMiralioColumnMapping.Value(sf.ColumnName),
                            m_mapDgcColumnToSubQueryColumn.Value(sfi.ColumnName))))
                        {
                            toRemoveSFI.Add(sfi);
                            // The scan stops at the first item whose column is missing, so at most
                            // one item is queued. If the subfilter has only that one item, the
                            // whole subfilter is dropped; otherwise just that item is removed.
                            break;
                        }
                        sfi.ColumnName = columnInQuery;
                        // podstawiona kolumna
                    }
                }

                // usuwanie elementów kolekcji nie jest możliwe w trakcie jej przeglądania,
                // dlatego usuwamy dopiero po przejściu całej kolekcji (jeżeli nie zostanie spełniony warunek wyjścia z niej)
                if (toRemoveSFI.Count > 0)
                {
                    //jeżeli wszystkie trzeba usunąć
                    if (toRemoveSFI.Count == sf.SubFilterItems.Count)
                    {
                        toRemoveSubFilter.Add(sf);
                        continue;
                    }

                    toRemoveSFI.ForEach(i => sf.SubFilterItems.Remove(i));
                }
            }

            // usuwanie podfiltrów z filtra na podstawie listy z wyszukanej subfiltrów do usunięcia.
            toRemoveSubFilter.ForEach(i => filter.SubFilters.Remove(i));

            #endregion

            #region check if something has left
            // jeżeli filtr jest pusty (nie posiada żadnych warunków), zwróć null
            if (filter.IsEmpty())
            {
                // Null is returned both when nothing is left to filter and when the user declines
                // below, and the subquery is left untouched in either case.
                return null;
            }
            #endregion

            // The names listed are the query-side column names after renaming, not the grid names.
            List<string> columns = new List<string>(filter.SubFilters.Select(x => x.ColumnName));

            if (showMonit)
            {
                if (MsgBox.ShowQuestion("Czy założyć filtrowanie kolumn: @1 na przygotowywanym wydruku?", ListHelper.ToString<string>(columns))
                    != DialogResult.Yes)
                {
                    return null;
                }
            }

            // jeżeli filtr nie jest pusty, dokonaj filtrowania wyników
            #region Cast filter and add where clause into query
            KeyValuePair<string, SqlParameter[]> wherePair = filter.ToParametrizedSqlString();

            // Checked before the clause is removed so it can be put back after the WHERE. Example:
            // "SELECT a, Nr FROM X Order by Nr" becomes "SELECT * FROM (SELECT a, Nr FROM X )
            // FILTERED_QUERY WHERE <condition>" followed by a new line and "Order by Nr".
            bool sortDataBeforeWhere = Str.ContainsNoCase(subQuery.Query, OrderByNr);

            // daj wszystkie pola rzutowane dokładnie na poprzedni, jako podzapytanie filtrujące, zobacz że w where nie musi być nazwy tabeli
            // czyli dla bezpieczeństwa WSZYSTKIE 
            subQuery.Query = "SELECT * FROM (" + subQuery.Query.Replace(OrderByNr, "") + ") FILTERED_QUERY WHERE " + wherePair.Key + Environment.NewLine
                // przywracanie kolumny z nrem
                + (sortDataBeforeWhere ? OrderByNr : "");

            // The filter's parameters are added to those the subquery already holds, so they are
            // sent with it when it runs.
            subQuery.SqlParams.AddRange(wherePair.Value);

            #endregion

            return columns;
        }

        private static string ContainsColumnOrItsReplacement(List<string> columns, params string[] cols)
        {
            // Returns the first candidate found in the column list, in the order given.
            foreach (string s in cols)
                if (columns.ContainsNoCase(s))
                    return s;
            return null;
        }

        /// <summary>
        /// Pobiera nagłówki (ID, nazwa, typ) szablonów podanych typów, bez ich pełnej treści.
        /// </summary>
        /// <returns></returns>
        internal static TemplateHeader[] GetTemplateHeaders(params TemplateType[] tt)
        {
            // The type IDs are joined into a list and pasted as text in place of @Types. Only ID,
            // name and type are read, not the template content.
            List<TemplateHeader> header = new List<TemplateHeader>();

            using (dbReader r = new dbReader(dbReaderTypes.Query,
                db.R("Szablony.GetTemplateHeaders.sql").Replace("@Types", ListHelper.ToString<int>(Array.ConvertAll<TemplateType, int>(tt, i => (int)i)))))
            {
                while (r.Read())
                {
                    header.Add(new TemplateHeader()
                    {
                        ID = r.ColumnInt("IDSzablonu"),
                        Name = r.Column("NazwaSzablonu"),
                        Type = (TemplateType)r.ColumnInt("IDTypuSzablonu"),
                    }
                    );
                }
            }

            return header.ToArray();
        }

        /// <summary>
        /// check if any records exists with that parameters.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static bool Exists(string name, TemplateType type)
        {
            // On -1 the error goes to ExceptionHelper.ThrowLMExceptionSoft. If that call returns,
            // the result is false, because only a value of 1 counts as existing.
            int result = db.SqlInt("Szablony.Exists.sql", new SqlParameter("@Name", name), new SqlParameter("@Type", type));
            if (result == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
            return result == 1;
        }

        internal static int CreateComplexTemplate(string name, TemplateType type)
        {
            // Returns the new complex template's ID. A -1 is passed to ThrowLMExceptionSoft and,
            // if that returns, -1 is handed back to the caller.
            int id = db.SqlInt("Szablony.CreateComplexTemplate.sql", new SqlParameter("@Name", name), new SqlParameter("@Type", type));
            if (id == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
            return id;
        }

        internal static void AddComplexTemplate(int childTemplateID, int complexTemplateID)
        {
            // Links a child template to a complex one; the SQL parameters are named, so the
            // argument order of the method does not matter to the script.
            if (!db.SqlNonQuery("Szablony.AddComplexTemplate.sql",
                new SqlParameter("@ComplexTemplate", complexTemplateID),
                new SqlParameter("@ChildTemplate", childTemplateID)))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        internal static void DeleteTemplate(int IDSzablonu)
        {
            // db.LastError is saved before the follow-up count query, which could otherwise
            // overwrite it. A template still used as a child of a complex template raises
            // ExistComplexTemplateException. Any other failure is reported with the saved error.
            if (!db.SqlNonQuery("Szablony.Delete.sql", new SqlParameter("@IDSzablonu", IDSzablonu)))
            {
                string error = db.LastError;
                if (
                  db.SqlIntQ("SELECT COUNT(*) FROM [dbo].[ComplexTemplates] WHERE [IDChildTemplate] = @ID",
                    new SqlParameter("@ID", IDSzablonu)) > 0)
                    throw new ExistComplexTemplateException();
                ExceptionHelper.ThrowLMExceptionSoft(error);
            }
        }

        internal static List<int> GetChildTemplates(int complexTemplateID)
        {
            // Children come back in query order; GetTemplateLanguage uses the first one.
            List<int> IDChildTemplates = new List<int>();
            using (dbReader r = new dbReader(dbReaderTypes.Query,
                "SELECT [IDChildTemplate] FROM [dbo].[ComplexTemplates] WHERE [IDTemplate] = @ID",
                new SqlParameter("@ID", complexTemplateID)))
            {
                while (r.Read())
                {
                    IDChildTemplates.Add(r.ColumnInt("IDChildTemplate"));
                }
            }
            return IDChildTemplates;
        }

        internal static bool IsComplexTemplate(int templateID)
        {
            return db.SqlBool("Szablony.IsComplex.sql", new SqlParameter("@ID", templateID));
        }

        internal static RRM GetTemplateDocumentType(int templateID)
        {
            // A -1 from the query is returned as null; any other value is converted to RRM.
            int id = db.SqlIntQ("SELECT IDDocumentType FROM Szablony WHERE IDSzablonu = @ID",
                db.Par("@ID", templateID));

            if (id == -1) return null;
            return (RRM)id;
        }

        internal static string GetTemplate(int id)
        {
            // TrimStart removes every leading U+FEFF byte order mark, so the XML deserializer and
            // the language regex get text that starts with the XML itself.
            var res = db.SqlString("Szablony.ReadDane.sql",
                            new SqlParameter("@IDSzablonu", id));

            // remove the Byte Order mark
            return res.TrimStart('\uFEFF');
        }

        internal static void PersistAccountSpecificTemplatesSettings(int accountID, Dictionary<DocumentType, TemplateHeader> map)
        {
            // The account's rows are cleared and rewritten inside one transaction, and each step's
            // result is passed to db.ThrowIf. Any exception rolls back the clear and the inserts
            // together and is then rethrown.
            try
            {
                db.BeginTransaction();

                db.ThrowIf(db.SqlNonQuery("AccountTemplatesSettings.Clear.sql",
                                new SqlParameter("@AccountID", accountID)));

                foreach (DocumentType type in map.Keys)
                {
                    // Kinds mapped to the plain default printout store no row.
                    // GetAccountDefaultTemplateID then finds nothing for them, and
                    // GetDefaultTemplate falls through to the user's recent choice or the kind's
                    // default.
                    if (map[type] != TemplateHeader.DefaultPrintout) //do not persist simple print outs, it's useless
                        db.ThrowIf(db.SqlNonQuery("AccountTemplatesSettings.Insert.sql",
                                     new SqlParameter("@AccountID", accountID),
                                     new SqlParameter("@TemplateID", map[type].ID),
                                     new SqlParameter("@DocTypeID", type.Id)));
                }

                db.CommitTransaction();
            }
            catch
            {
                db.RollbackTransactionSafe();
                throw;
            }
        }

        internal static List<AccountSpecificTemplateSettingsRowData> LoadAccountSpecificTemplatesSettings(int accountID)
        {
            var res = new List<AccountSpecificTemplateSettingsRowData>();

            using (dbReader r = new dbReader(dbReaderTypes.Query,
                   @"SELECT * FROM [dbo].[AccountTemplatesSettings] WHERE IDAccount = @ID",
                                            db.Par("@ID", accountID)))
            {
                // Rows are skipped when their document kind no longer exists or their template
                // name is empty. Each kept row costs one name query and one type query, and an
                // unreadable type throws from GetTemplateType.
                while (r.Read())
                {
                    int docTypeID = r.ColumnInt("IDDocumentType");
                    int templateID = r.ColumnInt("IDTemplate");

                    string templateName = GetTemaplateName(templateID);

                    if (DocumentTypeManager.Instance.ExistsType(docTypeID) && !Str.IsEmpty(templateName))
                    {
                        res.Add(new AccountSpecificTemplateSettingsRowData(
                            DocumentTypeManager.Instance[docTypeID],
                            new TemplateHeader(templateID, templateName, GetTemplateType(templateID))));
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Sprawdza ID szablonu domyślnego dla danego typu dokumentu przypisanego do danego konta (operatora).
        /// </summary>
        /// <param name="docType"></param>
        /// <param name="accountID"></param>
        /// <returns></returns>
        public static int GetAccountDefaultTemplateID(RRM docType, int accountID)
        {
            // GetDefaultTemplate(RRM, int) treats -1 from this lookup as "no account-specific
            // template".
            return db.SqlInt("AccountTemplatesSettings.SelectTemplate.sql",
                db.Par("@AccountID", accountID), db.Par("@DocTypeID", docType));
        }
    }
}
