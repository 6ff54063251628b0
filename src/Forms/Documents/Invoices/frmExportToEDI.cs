/*
 * Exports the given invoices to EDI XML files. The constructor fills four column pickers from the
 * dedicated columns for articles and contractors, then restores the previous choices, seller GLN
 * and folder from saved settings. OK requires a GLN column and an existing folder, saves all
 * choices, and then runs EDIInvoiceGenerator once per invoice. When an invoice fails, the user is
 * asked whether to continue. At the end, the number of files written is reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataExport.EDI;

namespace magazyn.Forms.Documents.Invoices
{
    /// <summary>
    /// Eksport zaznaczonych faktur do plików XML EDI (jeden plik na fakturę, nazwany numerem
    /// faktury). Kolumny z kodami EAN/GLN i GLN sprzedawcy są zapamiętywane w ustawieniach.
    /// </summary>
    public partial class frmExportToEDI : Form
    {
        /// <summary>
        /// These keys are read in the constructor and written in btnOK_Click, so a choice made once
        /// is offered again the next time.
        /// </summary>
        private const string SETTING_EAN = "EDI.EanItemColumn";
        private const string SETTING_GLN = "EDI.GlnAccountColumn";
        private const string SETTING_SUPPLIER = "EDI.ItemCodeBySupplier";
        private const string SETTING_MANUFACTURER = "EDI.ItemCodeByManufacturer";
        private const string SETTING_SELLER_GLN = "EDI.SellerGLN";
        private const string SETTING_FOLDER = "EDI.Folder";

        /// <summary>
        /// Invoices are exported in the order of this list.
        /// </summary>
        private readonly List<int> m_invoiceIDs;

        public frmExportToEDI(List<int> invoiceIDs)
        {
            InitializeComponent();
            T.Translate(this);
            m_invoiceIDs = invoiceIDs;

            // The EAN picker starts with the barcode column, and the supplier and manufacturer
            // pickers start with an empty value meaning none. The GLN picker has no fixed entry,
            // so it lists only contractor dedicated columns.
            cmbEanColumn.Items.Add(new ComboItem<string>(T.R("Kod kreskowy"), "KodKreskowy"));
            cmbSupplierCodeColumn.Items.Add(new ComboItem<string>(T.R("<brak>"), ""));
            cmbManufacturerCodeColumn.Items.Add(new ComboItem<string>(T.R("<brak>"), ""));
            foreach (var column in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar", true))
            {
                cmbEanColumn.Items.Add(new ComboItem<string>(column.Name, column.Column));
                cmbSupplierCodeColumn.Items.Add(new ComboItem<string>(column.Name, column.Column));
                cmbManufacturerCodeColumn.Items.Add(new ComboItem<string>(column.Name, column.Column));
            }
            foreach (var column in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Kontrahent", true))
                cmbGlnColumn.Items.Add(new ComboItem<string>(column.Name, column.Column));

            Select(cmbEanColumn, Ustawienia.WczytajUstawienie(SETTING_EAN, "KodKreskowy"));
            // The "" default matches no GLN item, so Select falls back to the first contractor
            // column, or leaves no selection when there are none.
            Select(cmbGlnColumn, Ustawienia.WczytajUstawienie(SETTING_GLN, ""));
            Select(cmbSupplierCodeColumn, Ustawienia.WczytajUstawienie(SETTING_SUPPLIER, ""));
            Select(cmbManufacturerCodeColumn, Ustawienia.WczytajUstawienie(SETTING_MANUFACTURER, ""));
            txtSellerGln.Text = Ustawienia.WczytajUstawienie(SETTING_SELLER_GLN, "");
            // With no saved folder, the user's Personal (Documents) folder is used.
            txtFolder.Text = Ustawienia.WczytajUstawienie(SETTING_FOLDER, Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        }

        /// <summary>
        /// Selects the first item whose value equals column; otherwise it selects item 0. For
        /// example, a saved column that has since been removed falls back to index 0, and an empty
        /// combo is left unselected.
        /// </summary>
        private static void Select(ComboBox combo, string column)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (((ComboItem<string>)combo.Items[i]).Value == column)
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
            if (combo.Items.Count > 0) combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns "" rather than null when nothing is selected, so an empty GLN picker fails the
        /// check in btnOK_Click.
        /// </summary>
        private static string Selected(ComboBox combo)
        {
            ComboItem<string> item = combo.SelectedItem as ComboItem<string>;
            return item != null ? item.Value : "";
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = txtFolder.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    txtFolder.Text = dlg.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Str.IsEmpty(Selected(cmbGlnColumn)))
            {
                MsgBox.ShowWarning("Wybierz kolumnę z kodem GLN kontrahenta.");
                return;
            }
            // Both checks run before any setting is saved, so a rejected attempt stores nothing.
            if (!Directory.Exists(txtFolder.Text))
            {
                MsgBox.ShowWarning("Wybierz istniejący folder docelowy.");
                return;
            }

            // The value comes first and the key second. Settings are saved before exporting, so
            // they persist even if some invoices fail or the user stops.
            Ustawienia.ZapiszUstawienie(Selected(cmbEanColumn), SETTING_EAN);
            Ustawienia.ZapiszUstawienie(Selected(cmbGlnColumn), SETTING_GLN);
            Ustawienia.ZapiszUstawienie(Selected(cmbSupplierCodeColumn), SETTING_SUPPLIER);
            Ustawienia.ZapiszUstawienie(Selected(cmbManufacturerCodeColumn), SETTING_MANUFACTURER);
            Ustawienia.ZapiszUstawienie(txtSellerGln.Text.Trim(), SETTING_SELLER_GLN);
            Ustawienia.ZapiszUstawienie(txtFolder.Text, SETTING_FOLDER);

            IDocumentDAO dao = DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int exported = 0;
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (int invoiceID in m_invoiceIDs)
                {
                    // The number is fetched outside the inner try so that the error message can
                    // name the invoice.
                    string number = dao.GetNumber(invoiceID);
                    try
                    {
                        EDIInvoiceGenerator generator = new EDIInvoiceGenerator(invoiceID, dao.GetDocumentType(invoiceID));
                        generator.EanItemColumn = Selected(cmbEanColumn);
                        generator.GlnAccountColumn = Selected(cmbGlnColumn);
                        generator.ItemCodeBySupplier = Selected(cmbSupplierCodeColumn);
                        generator.ItemCodeByManufacturer = Selected(cmbManufacturerCodeColumn);
                        generator.SellerGLN = txtSellerGln.Text.Trim();
                        // The file name is the cleaned invoice number plus .xml in the chosen
                        // folder. Invoices whose numbers clean to the same name write to the same
                        // path.
                        generator.DoGenerate(Path.Combine(txtFolder.Text, FileUtils.ToProperFileName(number) + ".xml"));
                        exported++;
                    }
                    catch (Exception ex)
                    {
                        // The normal cursor is shown while the question is open. Any answer but
                        // Yes stops the loop and skips the remaining invoices; Yes restores the
                        // wait cursor and moves on.
                        Cursor = Cursors.Default;
                        if (MsgBox.ShowQuestion("Błąd eksportu faktury @1: @2. Czy kontynuować?", number, ex.Message) != DialogResult.Yes)
                            break;
                        Cursor = Cursors.WaitCursor;
                    }
                }
            }
            finally
            {
                // The cursor is reset here even if an exception leaves the loop.
                Cursor = Cursors.Default;
            }

            // Only successful files are counted, and the dialog closes with OK even when some
            // invoices failed or the export was stopped.
            MsgBox.ShowInfo("Wyeksportowano faktur: @1", exported.ToString());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
