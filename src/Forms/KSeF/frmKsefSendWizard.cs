/*
 * Runs a four-step wizard that sends chosen invoices to KSeF. Step 1 lists the invoices, step 2
 * edits the field mapping, and entering step 3 builds structured XML for each checked invoice with
 * that mapping, shows it as a tree and stores the results in m_invToXml. Entering step 4 sends
 * those elements one by one, saves the returned data and registers a callback that writes the
 * final KSeF outcome into the row's status. The m_sending flag is shared by the send loop, the
 * Finish handler and FormClosing, which clears it so the loop stops before the next row.
 */
using magazyn.Commons.Utils;
using magazyn.Forms.Wizard;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DataExport;
using magazyn.Logika.eFaktury.KSeF;
using magazyn.Logika.eFaktury.KSeF.Adapters.v_2;
using magazyn.Logika.eFaktury.KSeF.Exceptions;
using magazyn.Logika.eFaktury.KSeF.Manager;
using magazyn.Logika.eFaktury.KSeF.Mapping;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace magazyn.Forms.KSeF
{
    public partial class frmKsefSendWizard : Base.SelvaRioForm
    {
        /// <summary>
        /// Used only to persist the KSeF data returned for a sent invoice.
        /// </summary>
        InvoiceDAO m_dao;
        /// <summary>
        /// Rebuilt on every entry into step 3, one element per checked invoice in list order, then
        /// bound to dgvSending in step 4; the element class raises no change events, so status
        /// changes appear only after the grid is invalidated.
        /// </summary>
        BindingList<InvoiceElement> m_invToXml;

        /// <summary>
        /// InitializeComponent must run before the list box is filled; every passed invoice is
        /// added already checked, so by default all are sent.
        /// </summary>
        public frmKsefSendWizard(List<Invoice> invoices)
        {
            m_dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura); InitializeComponent(); T.Translate(this);

            foreach (var inv in invoices)
            {
                clbSelectInvoices.Items.Add(inv, true);
            }
        }
        /// <summary>
        /// Row model for the sending grid: InvoiceNr and Status match the DataPropertyName of the
        /// two designer columns, Xml is null when generation failed, and Done is set only by the
        /// processing callback.
        /// </summary>
        private class InvoiceElement
        {
            public Invoice Invoice { get; set; }
            public string InvoiceNr { get { return Invoice.Number; } }
            public string Xml { get; set; }
            public string Status { get; set; }
            public bool Done { get; set; }
        }

        /// <summary>
        /// Starts the mapping grid empty; whatever the user edits in step 2 is read back from the
        /// grid at step 3.
        /// </summary>
        private void frmKsefSendWizard_Load(object sender, EventArgs e)
        {
            KsefMapping ksefMapping = new KsefMapping();
            columnMappingGrid.InitMapping(ksefMapping.GetEmptyMapping());
        }

        private void wizard_ZmienionoNrKroku(object sender, EventArgs e)
        {
            // Runs on every step change; the title shows the current step out of 4.
            lblTitle.Text = Str.Fmt(T.R("Wysyłanie faktur do KSeF - krok @1 z 4"), wizard.NrKroku);
            if (wizard.NrKroku == 3)
            {
                treeKsefInvoices.Nodes.Clear();
                treeKsefInvoices.Nodes.Add(T.R("Przygotowywanie faktur ustrukturyzowanych. Proszę czekać..."));
                // The wizard is disabled and messages are pumped so the waiting node paints before
                // the blocking XML generation starts.
                wizard.Enabled = false;
                Application.DoEvents();

                List<TreeNode> rootNodes = new List<TreeNode>();
                m_invToXml = new BindingList<InvoiceElement>();
                foreach (var item in clbSelectInvoices.CheckedItems)
                {
                    Invoice inv = (Invoice)item;

                    TreeNode invNode = new TreeNode(inv.Number);
                    rootNodes.Add(invNode);

                    // Each invoice gets its own copy of the mapping from the grid, and the adapter
                    // works from the invoice ID.
                    InvoiceAdapter adapter = new InvoiceAdapter(inv.ID, new KsefMapping(columnMappingGrid.Mapping.ToList()));
                    // Errors are added as child nodes under the invoice's node; a null result
                    // marks the invoice as failed, which blocks Next at step 3.
                    string xml = adapter.ToKsefInvoiceXML(delegate (string err, Exception ex)
                    {
                        invNode.Nodes.Add(Str.Fmt(T.R("Błąd: @1"), err));
                    });
                    if (xml != null)
                    {
                        XDocument doc = XDocument.Parse(xml);
                        // The children of the root element are shown, not the root itself.
                        BuildInvoiceTree(invNode, doc.Elements().First().Elements());
                    }
                    m_invToXml.Add(new InvoiceElement { Invoice = inv, Xml = xml });
                }
                // The tree is replaced only after every invoice is processed; Nodes[0] relies on
                // at least one checked invoice, which Next at step 1 demands.
                treeKsefInvoices.SuspendLayout();
                treeKsefInvoices.Nodes.Clear();
                treeKsefInvoices.Nodes.AddRange(rootNodes.ToArray());
                treeKsefInvoices.ExpandAll();
                treeKsefInvoices.TopNode = treeKsefInvoices.Nodes[0];
                treeKsefInvoices.ResumeLayout();

                wizard.Enabled = true;
            }
            else if (wizard.NrKroku == 4)
            {
                SendInvoices();
            }
        }
        /// <summary>
        /// Recursively mirrors the XML: an element with children becomes a named node, a leaf
        /// becomes "name: value"; for example &lt;A&gt;&lt;B&gt;5&lt;/B&gt;&lt;/A&gt; gives node
        /// "A" with child "B: 5".
        /// </summary>
        private void BuildInvoiceTree(TreeNode node, IEnumerable<XElement> elements)
        {
            foreach (var e in elements)
            {
                var children = e.Elements();
                if (children.Count() > 0)
                {
                    var n = node.Nodes.Add(e.Name.LocalName);
                    BuildInvoiceTree(n, children);
                }
                else
                {
                    node.Nodes.Add(e.Name.LocalName + ": " + e.Value);
                }
            }
        }
        /// <summary>
        /// Step 1 needs at least one checked invoice and step 3 needs XML for every invoice;
        /// otherwise the wizard moves forward by one step.
        /// </summary>
        private void wizard_NaciscietoPrzyciskDalej(object sender, EventArgs e)
        {
            if (wizard.NrKroku == 1 && clbSelectInvoices.CheckedItems.Count == 0)
            {
                MsgBox.ShowWarning("Proszę zaznaczyć przynajmniej jeden dokument.");
                return;
            }
            if (wizard.NrKroku == 3 && m_invToXml.ToList().Exists(x => x.Xml == null))
            {
                MsgBox.ShowWarning("Podczas generowania faktur ustrukturyzowanych KSeF wystąpiły błędy. Proszę poprawić błędne faktury i spróbować ponownie.");
                return;
            }
            wizard.ZmienKrokNa(wizard.NrKroku + 1);
        }
        private void wizard_NaciscietoPrzyciskWstecz(object sender, EventArgs e)
        {
            if (wizard.NrKroku > 1)
                wizard.ZmienKrokNa(wizard.NrKroku - 1);
        }
        /// <summary>
        /// True while SendInvoices runs; FormClosing clears it to stop the loop, and the finally
        /// block resets it.
        /// </summary>
        bool m_sending = false;
        private void wizard_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
        {
            // Ignored during sending; otherwise counts elements not yet Done, which also includes
            // failed sends, since only the processing callback sets Done.
            if (m_sending) return;
            var count = m_invToXml.Where(x => !x.Done).Count();
            if (count > 0 && MsgBox.ShowQuestion("Oczekuję na odpowiedź z KSeF dla następującej liczby faktur: @1. Czy na pewno chcesz zakończyć działanie kreatora?", count) != DialogResult.Yes)
                return;
            Close();
        }

        /// <summary>
        /// Being async void, it is started from the step handler without being awaited; each await
        /// yields to the UI, so FormClosing can clear m_sending meanwhile.
        /// </summary>
        private async void SendInvoices()
        {
            m_sending = true;
            wizard.Enabled = false;
            try
            {
                dgvSending.AutoGenerateColumns = false;
                // Column generation is off so only the two designer columns are shown, filled
                // through their DataPropertyName.
                dgvSending.DataSource = new BindingSource { DataSource = m_invToXml };
                // Mono does not size the AllCells column to rows bound after it was laid out.
                dgvSending.AutoResizeColumn(colInvoice.Index);
                foreach (DataGridViewRow row in dgvSending.Rows)
                {
                    // Checked before each row only; a send already awaited is not cancelled.
                    if (!m_sending) break;
                    InvoiceElement el = (InvoiceElement)row.DataBoundItem;
                    dgvSending.ClearSelection();
                    row.Selected = true;
                    Application.DoEvents();
                    el.Status = T.R("Wysyłam...");
                    // The service is taken per company ID; on failure the callback writes the
                    // error into Status and the call returns null.
                    Invoice sent = await KsefService.GetInstance(el.Invoice.CompanyID).SendInvoice(el.Xml, el.Invoice, delegate (Exception ex)
                    {
                        if (ex is KsefException)
                            el.Status = T.R(Str.Fmt("Błąd z KSeF: @1", ex.Message));
                        else
                            el.Status = T.R(Str.Fmt("Błąd: @1", ex.Message));
                    });
                    if (sent != null)
                    {
                        el.Status = T.R("Wysłano. Oczekuję na KSeF...");
                        // A save failure replaces the status with details to keep, but waiting for
                        // KSeF still goes ahead.
                        if (m_dao.PersistKsefData(sent) == false)
                        {
                            el.Status = Str.Fmt(T.R("Faktura została poprawnie wysłana do KSEF, jednak wysąpił błąd podczas aktualizacji wpisów w DB: @1. Prosimy o zachowanie niniejszego komunikatu i skontaktowanie się z administratorem. Faktura: @2, KsefReferenceNumber: @3"), 
                                db.LastError, sent.ToDetailedString(), sent.KsefSessionReferenceNumber);
                        }

                        // Waiting is registered and not awaited, so the loop moves on; the
                        // callback sets text for Rejected or Accepted, and any other status keeps
                        // the previous text but still marks Done.
                        KsefManager.Ins.WaitForKsefInvoiceProcessing(sent, delegate (Invoice i)
                        {
                            if (i.KsefStatus == InvoiceKsefStatuses.Rejected) el.Status = Str.Fmt(T.R("Faktura @1 została odrzucona przez KSEF: @2"), i.Number, i.KsefError);
                            if (i.KsefStatus == InvoiceKsefStatuses.Accepted) el.Status = Str.Fmt(T.R("Faktura @1 została poprawnie zarejestrowana w KSEF: @2"), i.Number, i.KsefNumber);
                            el.Done = true;
                            dgvSending.Invalidate();
                            Application.DoEvents();
                        });
                    }
                }
                dgvSending.Invalidate();
                Application.DoEvents();
            }
            finally
            {
                m_sending = false;
                wizard.Enabled = true;
                // Print and export are enabled here only, since the designer starts the toolbar
                // disabled.
                tsSending.Enabled = true;
            }
        }

        /// <summary>
        /// While sending, closing is always cancelled; answering Yes only clears the flag, so the
        /// user must close again once the loop has stopped.
        /// </summary>
        private void frmKsefSendWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_sending)
            {
                if (MsgBox.ShowQuestion("Uwaga: trwa wysyłanie faktur do KSeF. Czy chcesz je teraz zatrzymać?") == DialogResult.Yes)
                {
                    m_sending = false;
                }
                e.Cancel = true;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Shows a print preview of the sending grid as it is now.
            DGVPrinter printer = new DGVPrinter(dgvSending);
            printer.ShowPrintPreviewDialog();
        }

        private void btnExportToXLS_Click(object sender, EventArgs e)
        {
            try
            {
                // Saves the grid as an XLS file, starting in the Personal folder, then opens it
                // with its associated program; any error ends in a warning.
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "Excel File (*.XLS)|*.XLS";
                saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    ExportToExcel.GridViewToExcel(dgvSending, saveFileDialog1.FileName);
                    System.Diagnostics.Process.Start(saveFileDialog1.FileName);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowWarning("Wystąpił błąd podczas eksportowania danych do Excela: @1", ex.Message);
            }
        }
    }
}
