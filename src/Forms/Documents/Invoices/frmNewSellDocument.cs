/*
 * Starts a sell document. The two radio groups pick the kind (invoice or receipt) and the source.
 * OK then either opens an empty editor, or lets the user pick WZ documents in a document list and
 * generates one document from them. The VAT flag passed to the constructor is read on load to
 * relabel the invoice option and to lock out receipts.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Logika.DAO.Documents;

namespace magazyn.Forms.Documents.Invoices
{
    /// <summary>
    /// Kreator faktur: wybór rodzaju dokumentu sprzedaży (faktura albo paragon) i jego źródła:
    /// nowy pusty dokument albo dokument wygenerowany z wybranych, niezafakturowanych WZ.
    /// </summary>
    public partial class frmNewSellDocument : SelvaRioForm
    {
        private readonly bool m_useVat;

        public frmNewSellDocument(bool useVat)
        {
            InitializeComponent();
            m_useVat = useVat;
        }

        private void frmNewSellDocument_Load(object sender, EventArgs e)
        {
            T.Translate(this);
            // Bez VAT faktura jest rachunkiem; paragon dotyczy tylko podatników VAT.
            rbInvoice.Text = m_useVat ? T.R("Faktura VAT") : T.R("Rachunek");
            // Without VAT the receipt option can't be picked, and the invoice option starts
            // checked, so SelectedDocType then always yields Faktura.
            rbReceipt.Enabled = m_useVat;
        }

        private RRM SelectedDocType
        {
            get { return rbReceipt.Checked ? RRM.Paragon : RRM.Faktura; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (rbEmpty.Checked)
                {
                    Program.g_FormaGlowna.OtworzFormeMDI(new frmInvoiceEdit(SelectedDocType));
                }
                else
                {
                    // WZ bieżącego magazynu, jeszcze niepowiązane z dokumentem wybranego rodzaju
                    frmDocuments f = new frmDocuments(RRM.Sprzedaz, true);
                    f.Query = db.R("RuchMagazynowy.DocumentsNotRelated.sql");
                    f.SqlParameters.Add(new SqlParameter("@RelatedDocumentType", SelectedDocType));
                    f.SqlParameters.Add(new SqlParameter("@IDRodzajRuchu", RRM.Sprzedaz));
                    f.SqlParameters.Add(new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
                    // Cancelling the list returns without closing, so the user is back in the
                    // wizard and may change the choice.
                    if (f.ShowDialog(this) != DialogResult.OK)
                        return;

                    DocumentDAO dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
                    int newID = dao.GenerateDocument(SelectedDocType, f.SelectedIDs, RRM.Sprzedaz);
                    // A result of -1 means generation failed; throwing sends the database's last
                    // error to the catch below, which shows it and keeps the wizard open.
                    if (newID == -1)
                        throw new Exception(db.LastError);
                    Program.g_FormaGlowna.OtworzDokument(newID, SelectedDocType);
                }
                // Reached only after a document was opened; any exception skips it, so the wizard
                // closes with OK only on success.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
