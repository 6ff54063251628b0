/*
 * Menu handlers of the main window for help, maintenance and user commands, chiefly the restore of
 * the standard print templates. The restore handler asks for confirmation, clears db.LastError,
 * runs PrzywrocSzablonyWydruku and reports full success only when the returned count equals 143,
 * the number of counted steps in that method. The method re-creates templates through
 * TemplatesHelper.RestoreTemplate and embedded SQL scripts run by db, counting each step that does
 * not report failure. It links some restored ids to document kinds in RRM through
 * TemplatesHelper.UpdateDocumentTemplate, choosing by T.Language and, for orders, by
 * Ustawienia.UseVat. The other handlers open help pages as MDI children, show dialogs, run
 * database optimization, start a bundled support program and keep a single user list window.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using Newtonsoft.Json.Linq;
using magazyn.Forms;
using magazyn.Forms.Base;
using magazyn.Forms.Settings;
using magazyn.Forms.Users;
using magazyn.Forms.Utils;
using magazyn.Logika;
using magazyn.Logika.Helpers;
using magazyn.MIRALIO;
using System.Security.Cryptography;
using System.Data.SqlTypes;

namespace magazyn
{
    public partial class frmMain : magazyn.Forms.Base.SelvaRioForm
    {
        /// <summary>
        /// Runs the restore only when the user answers Yes; any other answer leaves the templates
        /// untouched and shows no further message.
        /// </summary>
        private void mnuRestorePrintLayouts_Click(object sender, EventArgs e)
        {
            if (MsgBox.ShowQuestion("Uwaga: ta opcja przywraca standardowe wydruki w programie SelvaRio. Wszystkie zmiany w standardowych szablonach wydruku zostaną usunięte.\r\nNowe szablony nie zostaną usunięte. Czy na pewno przywrócić standardowe wydruki?") == DialogResult.Yes)
            {
                // Cleared first so the warning below does not show an error text left over from
                // earlier database work; if no step sets it during the restore, the warning is
                // shown with an empty value.
                db.LastError = "";
                // 143 is the number of steps in PrzywrocSzablonyWydruku that can each add one to
                // its result, so equality means every step succeeded; a single failure, giving
                // 142, already leads to the warning. Adding or removing a counted step there means
                // this number has to change with it.
                if (PrzywrocSzablonyWydruku() == 143)
                    MsgBox.ShowInfo("Standardowe wydruki zostały przywrócone");
                else
                    MsgBox.ShowWarning("Nie udało się przywrócić wszystkich szablonów: @1", db.LastError);
            }
        }

        /// <summary>
        /// The restore steps of Pomoc > Przywrócenie domyślnych szablonów wydruku, also run once on a new
        /// database by the version check; returns the number of steps that succeeded.
        /// </summary>
        internal static int PrzywrocSzablonyWydruku()
        {
                // Counts the steps that succeeded; each step adds at most one, so the result lies
                // between 0 and 143. A failed step, one that returns -1 or false, does not stop
                // the later steps, so one broken template does not keep the rest from being
                // restored.
                int iRestore = 0;

                // Three templates form one step: the && chain stops at the first -1, so if the
                // first restore fails the other two are not tried at all, and the step adds one
                // only when all three return something other than -1.
                if (TemplatesHelper.RestoreTemplate("10 etykiet na A4", 1, true) != -1 && TemplatesHelper.RestoreTemplate("Etykieta 32mm x 20mm", 1, false) != -1 && TemplatesHelper.RestoreTemplate("Karta Towaru A5", 1, false) != -1)
                    iRestore++;

                // Loads the update script 2.3.0.0.sql from the Aktualizacje resources and removes
                // its INSERT into WersjaBazy before running it, so running the template part again
                // does not add another version row. Replace matches only that exact text; if the
                // script's line differs in any character, the INSERT stays in and runs.
                if (db.SqlNonQueryQ(db.RBase("2.3.0.0.sql", "Aktualizacje").Replace("INSERT INTO WersjaBazy (Data, Numer) VALUES ('2012-02-13', '2.3.0.0')", "")))
                    iRestore++;

                if (TemplatesHelper.RestoreTemplate("Etykieta adresowa", 2, true) != -1)
                    iRestore++;

                if (db.SqlNonQueryQ(db.RBase("2.6.11.0.sql", "Aktualizacje").Replace("INSERT INTO WersjaBazy (Data, Numer) VALUES ('2013-10-11', '2.6.11.0')", "")))
                    iRestore++;

                // Runs the embedded template script with @Delete set to 1. A result of -1 counts
                // as failure; any other value is taken as the id of the restored template and
                // passed on to UpdateDocumentTemplate.
                int szablon = db.SqlInt("Szablony.Wzorce.Faktura.sql", new SqlParameter("@Delete", 1));

                if (szablon != -1)
                {
                    iRestore++;
                    // The Polish and English invoice templates are both restored and counted in
                    // every language, but only the one matching T.Language is linked to sales,
                    // purchase and pro forma invoices; under any other language neither is linked
                    // here.
                    if (T.Language == T.PL)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.Faktura, szablon);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.FakturaZakupowa, szablon);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.FakturaProforma, szablon);
                    }
                }

                // szablon is reused for each script. Its value is only needed until the
                // assignment inside its own block.
                szablon = db.SqlInt("Szablony.Wzorce.Invoice.sql", new SqlParameter("@Delete", 1));
                // Mirrors the Polish invoice block: counted in every language, linked only when
                // T.Language is EN. The PL and EN conditions exclude each other, so at most one of
                // the two blocks links the invoice kinds.
                if (szablon != -1)
                {
                    iRestore++;
                    if (T.Language == T.EN)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.Faktura, szablon);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.FakturaZakupowa, szablon);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.FakturaProforma, szablon);
                    }
                }
                // Corrections follow the same PL/EN pairing as invoices and link both the sales
                // and the purchase invoice correction to the template chosen by language.
                szablon = db.SqlInt("Szablony.Wzorce.Korekta faktury.sql", new SqlParameter("@Delete", 1));
                if (szablon != -1)
                {
                    iRestore++;
                    if (T.Language == T.PL)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KorektaFaktury, szablon);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KorektaFakturyZakupowej, szablon);
                    }
                }

                // English correction counterpart; counted in every language and linked to the same
                // two correction kinds only under EN.
                szablon = db.SqlInt("Szablony.Wzorce.Invoice Correction.sql", new SqlParameter("@Delete", 1));
                if (szablon != -1)
                {
                    iRestore++;
                    if (T.Language == T.EN)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KorektaFaktury, szablon);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KorektaFakturyZakupowej, szablon);
                    }
                }

                // The assembly document has one template per language in the same pairing; only
                // the Kompletacja kind is linked.
                szablon = db.SqlInt("Szablony.Wzorce.Kompletacja.sql", new SqlParameter("@Delete", 1));
                if (szablon != -1)
                {
                    iRestore++;
                    if (T.Language == T.PL)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.Kompletacja, szablon);
                    }
                }

                // English assembly counterpart, linked to Kompletacja only under EN.
                szablon = db.SqlInt("Szablony.Wzorce.Assembly.sql", new SqlParameter("@Delete", 1));
                if (szablon != -1)
                {
                    iRestore++;
                    if (T.Language == T.EN)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.Kompletacja, szablon);
                    }
                }

                // The four order ids are kept in their own variables because one of them is chosen
                // below, after other scripts have overwritten szablon.
                int szablonZamowienieVat = db.SqlInt("Szablony.Wzorce.Order (VAT).sql", new SqlParameter("@Delete", 1));
                // Only counted here; linking has to wait until all four order scripts have run and
                // the VAT and language choice below has been made.
                if (szablonZamowienieVat != -1)
                {
                    iRestore++;
                }

                int szablonZamowienie = db.SqlInt("Szablony.Wzorce.Order.sql", new SqlParameter("@Delete", 1));
                if (szablonZamowienie != -1)
                {
                    iRestore++;
                }

                int szablonZamowienieVatPL = db.SqlInt("Szablony.Wzorce.Zamówienie (VAT).sql", new SqlParameter("@Delete", 1));
                if (szablonZamowienieVatPL != -1)
                {
                    iRestore++;
                }

                int szablonZamowieniePL = db.SqlInt("Szablony.Wzorce.Zamówienie.sql", new SqlParameter("@Delete", 1));
                if (szablonZamowieniePL != -1)
                {
                    iRestore++;
                }

                // The four 8-per-A4 label templates are restored and counted but not linked to any
                // document kind in this method.
                szablon = db.SqlInt("Szablony.Wzorce.8 etykiet na A4 - SN.sql", new SqlParameter("@Delete", 1));
                if (szablon != -1)
                {
                    iRestore++;
                }

                szablon = db.SqlInt("Szablony.Wzorce.8 etykiet na A4 - dostawy.sql", new SqlParameter("@Delete", 1));
                if (szablon != -1)
                {
                    iRestore++;
                }

                szablon = db.SqlInt("Szablony.Wzorce.8 labels on A4 - SN.sql", new SqlParameter("@Delete", 1));
                if (szablon != -1)
                {
                    iRestore++;
                }

                szablon = db.SqlInt("Szablony.Wzorce.8 labels on A4 - receipts.sql", new SqlParameter("@Delete", 1));
                if (szablon != -1)
                {
                    iRestore++;
                }

                // Picks the order template by VAT mode and language. If T.Language is neither EN
                // nor PL, none of the four branches matches, and szablon stays -1.
                szablon = -1;
                // Example: with UseVat true and T.Language PL, only the second test matches and
                // szablon takes szablonZamowienieVatPL; with UseVat false and EN it takes
                // szablonZamowienie. The four tests exclude each other, so their order does not
                // change the result.
                if (Ustawienia.UseVat && T.Language == T.EN)
                    szablon = szablonZamowienieVat;
                if (Ustawienia.UseVat && T.Language == T.PL)
                    szablon = szablonZamowienieVatPL;

                if (!Ustawienia.UseVat && T.Language == T.EN)
                    szablon = szablonZamowienie;
                if (!Ustawienia.UseVat && T.Language == T.PL)
                    szablon = szablonZamowieniePL;

                // Orders to suppliers, orders from customers and offers all use the same chosen
                // template. These calls are skipped when no template was chosen or its restore
                // returned -1.
                if (szablon != -1)
                {
                    // The ids come from the order scripts above, which is why this block has to
                    // follow them; each of the three kinds gets the same id.
                    TemplatesHelper.UpdateDocumentTemplate(RRM.ZamowienieDoDostawcy, szablon);
                    TemplatesHelper.UpdateDocumentTemplate(RRM.ZamowienieOdOdbiorcy, szablon);
                    TemplatesHelper.UpdateDocumentTemplate(RRM.Oferta, szablon);
                }

                // Each template from here up to the Polish receipt is only restored and counted,
                // one step each; none of them is linked to a document kind, whatever T.Language
                // is. Their second arguments follow the same values as the Polish and English
                // templates of the same kind further up.
                if (TemplatesHelper.RestoreTemplate("Этикетка с адресом", 2, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("8 этикеток на A4 - доставка", 12, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("8 этикеток на A4 - SN", 13, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Корректировка инвойса", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Инвойс", 6, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Заказ (НДС)", 5, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Заказ", 5, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Сборка", 4, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Фотографии товаров в документе", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Штрих-коды в документе", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Перемещения между филиалами", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Складское движение", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Карта товара А5", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Этикетка 32 мм х 20мм", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("10 этикеток на А4", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("10 Etiketten auf A4", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Etikett 32 mm x 20 mm", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("A5 Artikeldiagramm", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Lagerbewegung", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Interner Lagertransfer", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Barcodes im Dokument", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Fotos der Ware im Dokument", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Aufkleber mit Adresse", 2, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Versammlung", 4, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Auftrag", 5, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Bestellung (MwSt.)", 5, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Rechnung", 6, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Rechnungskorrektur", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("8 Etiketten auf A4 - SN", 13, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("8 Etiketten auf A4 - Lieferung", 12, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Kassenbon", 9, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Leeres Inventarblatt", 100, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Vorauszahlungsrechnung", 11, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Rechnung mit dem Empfänger", 6, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Inventur", 101, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Vermietung", 14, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Rückkehr von der Miete", 15, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Standortänderung", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Rechnungskorrektur (Differenz)", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Reservierung", 17, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Korrekturrechnung beim Zahler", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Quittungskorrektur", 18, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Gewicht erhalten", 19, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Änderung der Chargennummer", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("10 etichete pe A4", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Etichetă 32 mm x 20 mm", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Card de marfă A5", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Traficul de depozit", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Transfer între depozite", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Codurile de bare pe document", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Fotografii cu mărfurile de pe document", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Etichetă de adresă", 2, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Culegerea", 4, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Comanda", 5, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Comanda (TVA)", 5, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Factura", 6, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Corectarea facturii", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("8 etichete pe A4 - SN", 13, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("8 etichete pe A4 - livrare", 12, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Casa de marcat o va accepta", 9, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Foaie de recensământ goală", 100, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Factură în avans", 11, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Factura cu destinatarul", 6, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Inventar natural", 101, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Închiriere", 14, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Returnarea inchiriei", 15, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Schimbarea locației", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Corectarea facturii (diferență)", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Rezervare", 17, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Corectarea facturii cu platitorul", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Corectarea chitanței", 18, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("chitanta de greutate", 19, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Chitanta", 8, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Modificarea numărului de lot", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Cerere de plată", 103, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Document definibil", 20, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("10 етикета на А4", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Етикет 32 мм х 20 мм", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Таблица с елементи A5", 1, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Складово движение", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Междуклонов трансфер", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Баркодове в документа", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Снимки на стоките в документа", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Етикет за адрес", 2, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Сглобка", 4, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Поръчка", 5, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Поръчка (ДДС)", 5, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Фактура", 6, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Корекция на фактура", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("8 етикета на А4 - С.Н.", 13, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("8 етикета на А4 - доставка", 12, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Касова бележка", 9, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Празен описен лист", 100, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Авансова фактура", 11, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Фактура с получател", 6, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Физическа инвентаризация", 101, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Отдаване под наем", 14, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Връщане от наем", 15, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Промяна на местоположението", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Фактура за корекция (разлика)", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Резервация", 17, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Фактура за корекция с платец", 7, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Корекция на разписката", 18, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Тегло при получаване", 19, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Разписка", 8, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Промяна на партиден номер", 3, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Искане за плащане", 103, false) != -1)
                    iRestore++;
                if (TemplatesHelper.RestoreTemplate("Дефинируем документ", 20, false) != -1)
                    iRestore++;

                // szablonParagonu is reused for each receipt and cash template. The 0 is
                // overwritten straight away by the restore result.
                int szablonParagonu = 0;
                // RestoreTemplate returns -1 on failure and otherwise the id that
                // UpdateDocumentTemplate takes, the same rule as the db.SqlInt scripts above. The
                // Polish receipt is counted in every language and linked to receipts only under
                // PL.
                szablonParagonu = TemplatesHelper.RestoreTemplate("Paragon", 8, true);
                if (szablonParagonu != -1)
                {
                    iRestore++;
                    if (T.Language == T.PL)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.Paragon, szablonParagonu);
                    }
                }

                szablonParagonu = 0;
                // English receipt counterpart: counted always, linked only under EN, so the
                // receipt kind ends up with the template of the current language when that restore
                // succeeded.
                szablonParagonu = TemplatesHelper.RestoreTemplate("Receipt", 8, false);
                if (szablonParagonu != -1)
                {
                    iRestore++;
                    if (T.Language == T.EN)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.Paragon, szablonParagonu);
                    }
                }

                szablonParagonu = 0;
                // Receipt corrections use the same PL/EN pairing as receipts, linking only the
                // KorektaParagonu kind.
                szablonParagonu = TemplatesHelper.RestoreTemplate("Korekta paragonu", 18, true);
                if (szablonParagonu != -1)
                {
                    iRestore++;
                    if (T.Language == T.PL)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KorektaParagonu, szablonParagonu);
                    }
                }

                szablonParagonu = 0;
                // English receipt correction, linked only under EN.
                szablonParagonu = TemplatesHelper.RestoreTemplate("Receipt correction", 18, false);
                if (szablonParagonu != -1)
                {
                    iRestore++;
                    if (T.Language == T.EN)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KorektaParagonu, szablonParagonu);
                    }
                }


                szablonParagonu = 0;
                // One cash template serves both cash-in and cash-out documents, so both kinds are
                // linked to the same id.
                szablonParagonu = TemplatesHelper.RestoreTemplate("Kasa przyjmie", 9, true);
                if (szablonParagonu != -1)
                {
                    iRestore++;
                    if (T.Language == T.PL)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KasaPrzyjmie, szablonParagonu);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KasaWyda, szablonParagonu);
                    }
                }

                szablonParagonu = 0;
                // English cash template, linked to the same two cash kinds only under EN.
                szablonParagonu = TemplatesHelper.RestoreTemplate("Cash receipt", 9, false);
                if (szablonParagonu != -1)
                {
                    iRestore++;
                    if (T.Language == T.EN)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KasaPrzyjmie, szablonParagonu);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.KasaWyda, szablonParagonu);
                    }
                }

                // The blank inventory sheet is only restored and counted; no document kind is
                // linked to it here.
                szablon = TemplatesHelper.RestoreTemplate("Pusty arkusz spisowy", 10, true);
                if (szablon != -1)
                    iRestore++;

                // The advance invoice template is linked to both the advance invoice and the final
                // advance invoice kinds, under PL here and under EN in the next block.
                szablon = TemplatesHelper.RestoreTemplate("Faktura zaliczkowa", 11, true);
                if (szablon != -1)
                {
                    iRestore++;
                    if (T.Language == T.PL)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.FakturaZaliczkowaKoncowa, szablon);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.FakturaZaliczkowa, szablon);
                    }
                }

                // English advance invoice, counted always and linked to the same two kinds only
                // under EN.
                szablon = TemplatesHelper.RestoreTemplate("Advance invoice", 11, false);
                if (szablon != -1)
                {
                    iRestore++;
                    if (T.Language == T.EN)
                    {
                        TemplatesHelper.UpdateDocumentTemplate(RRM.FakturaZaliczkowaKoncowa, szablon);
                        TemplatesHelper.UpdateDocumentTemplate(RRM.FakturaZaliczkowa, szablon);
                    }
                }

                // These two Polish invoice variants are only counted; the standard invoice and
                // correction kinds keep the templates linked above.
                szablon = TemplatesHelper.RestoreTemplate("Faktura z odbiorcą", 6, false);
                if (szablon != -1)
                    iRestore++;

                szablon = TemplatesHelper.RestoreTemplate("Faktura korekta z płatnikiem", 7, false);
                if (szablon != -1)
                    iRestore++;

                // From here the rental, rental return, reservation and weight ticket templates are
                // linked without any language test, so they become the templates of these kinds in
                // every language; this method links no other template to these kinds.
                szablon = TemplatesHelper.RestoreTemplate("Wypożyczenie", 14, false);
                if (szablon != -1)
                {
                    iRestore++;
                    TemplatesHelper.UpdateDocumentTemplate(RRM.Wypozyczenie, szablon);
                }

                szablon = TemplatesHelper.RestoreTemplate("Zwrot wypożyczenia", 15, false);
                if (szablon != -1)
                {
                    iRestore++;
                    TemplatesHelper.UpdateDocumentTemplate(RRM.ZwrotWypozyczenia, szablon);
                }
                szablon = TemplatesHelper.RestoreTemplate("Rezerwacja", 17, false);
                if (szablon != -1)
                {
                    iRestore++;
                    TemplatesHelper.UpdateDocumentTemplate(RRM.Rezerwacja, szablon);
                }

                szablon = TemplatesHelper.RestoreTemplate("Kwit wagowy", 19, false);
                if (szablon != -1)
                {
                    iRestore++;
                    TemplatesHelper.UpdateDocumentTemplate(RRM.KwitWagowy, szablon);
                }

                // The payment request and the definable document close the list; both are only
                // counted, with no document kind linked to them here.
                szablon = TemplatesHelper.RestoreTemplate("Wezwanie do zapłaty", 103, true);
                if (szablon != -1)
                    iRestore++;

                szablon = TemplatesHelper.RestoreTemplate("Dokument definiowalny", 20, true);
                if (szablon != -1)
                    iRestore++;

                // Every counted step has run by now; the menu handler compares this value with
                // 143, so any lower value means at least one restore returned -1 or a script run
                // reported failure.
                return iRestore;
        }

        private void instrukcjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // English gets the EN page; every other language, Polish included, gets the Polish
            // page, opened as an MDI child of the main window.
            if (T.Language == "EN")
                OtworzFormeMDI(new frmInstrukcja("InstrukcjaEN.html", T.R("Instrukcja użytkownika")),false);
            else
                OtworzFormeMDI(new frmInstrukcja("Instrukcja.html", T.R("Instrukcja użytkownika")),false);
        }

        private void pytaniaIOdpowiedziToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same language rule as the user manual, applied to the questions and answers page.
            if (T.Language == "EN")
                OtworzFormeMDI(new frmInstrukcja("PytaniaEN.html", T.R("Odpowiedzi na często zadawane pytania")),false);
            else
                OtworzFormeMDI(new frmInstrukcja("Pytania.html", T.R("Odpowiedzi na często zadawane pytania")),false);
        }

        private void mnuShortcuts_Click(object sender, EventArgs e)
        {
            // Shown modally; the handler returns only after the shortcut list is closed.
            frmShortcutKeys f = new frmShortcutKeys();
            f.ShowDialog();
        }

        private void mnuDbOptimize_Click(object sender, EventArgs e)
        {
            frmDbOptimization f = new frmDbOptimization();
            // DoOptimize runs the optimization and returns its result; anything other than OK is
            // treated as failure and shows the form's Error text.
            DialogResult result = f.DoOptimize();
            if (result == DialogResult.OK)
                MsgBox.ShowInfo("Optymalizacja bazy danych zakończona pomyślnie");
            else
                MsgBox.ShowError("Wystapił nieoczekiwany problem podczas optymalizacji bazy danych: @1", f.Error);
        }

        private void mnuSendDBToUs_Click(object sender, EventArgs e)
        {
            //sprawdzenie czy jesteśmy klientem
            if (UstawieniaSieci.GetNetworkSettingsMode() == NetworkSettingsModes.Client)
            {
                //sprawdzamy czy serwer jest zdalny
                string serwer = UstawieniaSieci.ZwrocNazweSerwera();
                // Only a client whose server name IsHostNameLocal does not accept as local is
                // stopped, since the copy has to be sent from the server machine; a client served
                // by this computer, and any mode other than client, goes on to the send dialog.
                if (!SystemUtils.IsHostNameLocal(serwer))
                {
                    MsgBox.ShowInfo("Ten komputer jest klientem. Aby przesłać kopię bazy wykonaj tą operację na komputerze serwera @1.", serwer);
                    return;
                }
            }

            // Reached in every other case; the dialog is shown modally.
            frmSendDB f = new frmSendDB();
            f.ShowDialog();
        }

        private void mnuTeamViewer_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is built from Environment.CurrentDirectory, the process's working
                // directory, which is not always the application's own folder; if the file is not
                // found there, Process.Start throws and the catch below shows the message.
                Process.Start(Environment.CurrentDirectory + @"/PomocTechniczna-idc6q7gmub.exe");
            }
            catch (Exception ex)
            {
                // Any exception from starting the process is caught and shown, so a missing or
                // failing program does not end the main window.
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void edytujUżytkownikaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using block disposes the modal dialog as soon as it closes.
            using (frmChangePassword f = new frmChangePassword())
            {
                f.ShowDialog();
            }
        }

        private void listaUżytkownikówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only one user list is kept: an open one is brought to the front instead of opening a
            // second copy.
            foreach (Form f in this.MdiChildren)
            {
                //jeżeli mamy już taką listę to nie otwieramy drugi raz
                if (f is frmUsers)
                {
                    f.Activate();
                    return;
                }
            }

            // Reached only when no open MDI child is a frmUsers.
            OtworzFormeMDI(new frmUsers());
        }
    }
}
