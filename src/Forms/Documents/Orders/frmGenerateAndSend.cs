/*
 * For each order passed in, finds or creates the matching document of the target kind and exports
 * it to a PDF in the temp folder, using the contractor's default print template. It then opens an
 * e-mail dialog addressed to the contractor. The source DAO reads order numbers and links orders
 * to documents, while the target DAO supplies the document number, contractor and template
 * queries. Load fills one row per order with the order ID in Tag. The generate click walks those
 * rows in order and writes the document number and a status into the second and third columns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Forms.Mails;
using magazyn.Logika.DAO.Documents;
using magazyn.MIRALIO;

namespace magazyn.Forms.Documents.Orders
{
    /// <summary>
    /// Generuje z zaznaczonych zamówień dokumenty sprzedaży (np. faktury) i wysyła je e-mailem
    /// jako PDF według domyślnego szablonu dokumentu dla kontrahenta. Zamówienie, do którego
    /// dokument już istnieje, wysyła ten dokument bez generowania drugiego.
    /// </summary>
    public partial class frmGenerateAndSend : SelvaRioForm
    {
        private readonly List<int> m_orderIDs;
        private readonly RRM m_srcDocType;
        private readonly RRM m_dstDocType;
        private readonly OrderDAO m_orderDAO;
        private readonly IDocumentDAO m_dstDAO;

        public frmGenerateAndSend(List<int> orderIDs, RRM srcDocType, RRM dstDocType)
        {
            InitializeComponent();
            m_orderIDs = orderIDs;
            m_srcDocType = srcDocType;
            m_dstDocType = dstDocType;
            // The cast expects the source kind's DAO to be an OrderDAO; any other kind throws
            // InvalidCastException while the form is being built.
            m_orderDAO = (OrderDAO)DocumentDAOFactory.CreateDAO(srcDocType);
            m_dstDAO = DocumentDAOFactory.CreateDAO(dstDocType);
        }

        private void frmGenerateAndSend_Load(object sender, EventArgs e)
        {
            T.Translate(this);
            foreach (int id in m_orderIDs)
            {
                ListViewItem item = new ListViewItem(m_orderDAO.GetNumber(id));
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.Tag = id;
                lvDocuments.Items.Add(item);
            }
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Nothing re-enables the button, so the batch runs once per opening of the form.
            btnGenerate.Enabled = false;
            foreach (ListViewItem item in lvDocuments.Items)
            {
                int orderID = (int)item.Tag;
                try
                {
                    Cursor = Cursors.WaitCursor;
                    int docID = m_orderDAO.FindRelatedDocument(orderID, m_srcDocType, m_dstDocType);
                    // A lookup result of -1 means there is no linked document yet; an existing one
                    // is reused instead of generating a second.
                    if (docID == -1)
                        docID = m_orderDAO.GenerateDocument(orderID, m_srcDocType, m_dstDocType, Ustawienia.IdUzytkownika);
                    if (docID == -1)
                        throw new Exception(db.LastError);
                    item.SubItems[1].Text = m_dstDAO.GetNumber(docID);

                    int accountID = m_dstDAO.GetAccountID(docID);
                    int templateID = TemplatesHelper.GetDefaultTemplate(m_dstDocType, accountID);
                    // Without a default template the row is marked and skipped; the finally block
                    // still restores the cursor.
                    if (templateID == -1)
                    {
                        item.SubItems[2].Text = T.R("Brak domyślnego szablonu wydruku");
                        continue;
                    }

                    string fileName = Path.GetTempPath() + FileUtils.CreateValidPath(item.SubItems[1].Text) + ".pdf";
                    string errMsg = new TemplatePrinting().ExportToPDF(templateID,
                        m_dstDAO.GetTemplateQuery(docID, m_dstDocType, templateID), m_dstDAO.GetTemplateSubQueries(docID, m_dstDocType), 1,
                        new TemplatePrinting.FileName(fileName, false));
                    if (errMsg != "")
                    {
                        item.SubItems[2].Text = errMsg;
                        continue;
                    }
                    // The wait cursor is dropped before the modal e-mail dialog, so the user gets
                    // a normal cursor while working in it.
                    Cursor = Cursors.Default;

                    string mailTo = db.SqlString("Kontrahent.Email.sql", new SqlParameter("@IDKontrahenta", accountID));
                    frmSendEmail f = new frmSendEmail(fileName, mailTo, docID, (int)m_dstDocType);
                    item.SubItems[2].Text = f.ShowDialog(this) == DialogResult.OK ? T.R("Wysłano") : T.R("Nie wysłano");
                }
                catch (Exception ex)
                {
                    // A failure for one order is shown in its status cell, and the loop goes on
                    // with the next order.
                    item.SubItems[2].Text = ex.Message;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
