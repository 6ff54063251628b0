/*
 * Runs a three-step wizard over a list of rental document element IDs: pick items and quantities,
 * then set the return date and location, then set the new account and rent date. Load turns each
 * ID into a RowItem holding the still-unreturned quantity, and the grid binds to that same m_items
 * list, so checkbox and quantity edits land in the rows that Finish later reads. VerifyInputData
 * checks only the rules of the active panel and gates both Next and Finish. Finish gathers
 * per-element quantities and serial numbers and passes them, with both dates, remarks, location
 * and account, to a single GenerateCrossRental call, then opens the resulting document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Commons.DataStructures;
using magazyn.Commons.Utils;
using magazyn.Logika.Accelerators;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Exceptions;
using magazyn.Forms.Base;
using magazyn.Forms.SerialNumbers;

namespace magazyn.Forms.Documents.RentalDocuments
{
    public partial class frmCrossRentalGenerator : SelvaRioForm
    {
        /// <summary>
        /// Backed by m_generatedDocument, which starts at -1.
        /// </summary>
        public int GeneratedDocument
        {
            get { return m_generatedDocument; }
            set { m_generatedDocument = value; }
        }
        
        /// <summary>
        /// Each entry is unboxed with (int) in Load, so every item must be a boxed int element ID.
        /// </summary>
        private List<Object> m_rentedElements;
        private RentalDocDAO m_rentalDAO;
        /// <summary>
        /// One RowItem per input ID, in input order; CellValidating indexes this list with the
        /// grid's row index, which relies on grid rows staying in list order.
        /// </summary>
        private BindingList<RowItem> m_items = new BindingList<RowItem>();
        private int m_generatedDocument = -1;

        /// <summary>
        /// Quantity cells are formatted as "N" plus the configured decimal places, e.g. 3 places
        /// gives "N3", showing 2.5 as 2.500 in the current culture.
        /// </summary>
        public frmCrossRentalGenerator(List<Object> rentedElements)
        {
            m_rentalDAO = (RentalDocDAO) DocumentDAOFactory.CreateDAO(RRM.Wypozyczenie);

            m_rentedElements = rentedElements;

            InitializeComponent();

            T.Translate(this);
            colQty.DefaultCellStyle.Format = "N" + Ustawienia.MiejscaIlosci;
        }

        /// <summary>
        /// Only the public properties are bound by the grid columns' DataPropertyName (Selected,
        /// ItemName, Qty, DocNr); the internal ones carry data for validation and generation.
        /// </summary>
        private class RowItem
        {
            internal RentalDocumentElement Element { get; set; }

            internal DateTime DocDate { get; set; }

            public string ItemName { get { return art.Name(Element.ArticleID); } }
            
            public string DocNr { get; set; }

            internal int DocID { get { return Element.DocumentID; } }

            public decimal Qty { get; set; }
            /// <summary>
            /// Outstanding quantity at load time; Finish compares Qty against it to decide whether
            /// the user must choose which serial numbers go back.
            /// </summary>
            internal decimal QtyLimit { get; set; }

            /// <summary>
            /// Every row starts checked.
            /// </summary>
            public bool Selected { get; set; } = true;
        }

        private void frmCrossRentalGenerator_Load(object sender, EventArgs e)
        {
            dtpReturnDate.Value = DateTime.Now;
            // The rent date is set one second after the return date, so the default values already
            // pass the rule that renting cannot precede the return.
            dtpRentDate.Value = DateTime.Now.AddSeconds(1);
            ucWizard1.NrKroku = 1;

            // Account filters come from the rental-return document type's customer, supplier and
            // worker flags; no account is preselected.
            lormenexRentAccount.BindFromFile("Kontrahent.ComboTyp.sql", "IDKontrahenta", "Nazwa",
                    new System.Data.SqlClient.SqlParameter("@Odbiorcy", doctype.get(RRM.ZwrotWypozyczenia).AccCustomer),
                    new System.Data.SqlClient.SqlParameter("@Dostawcy", doctype.get(RRM.ZwrotWypozyczenia).AccSupplier),
                    new System.Data.SqlClient.SqlParameter("@Pracownicy", doctype.get(RRM.ZwrotWypozyczenia).AccWorker),
                    new System.Data.SqlClient.SqlParameter("@Lang", T.Language),
                    new System.Data.SqlClient.SqlParameter("@SelectedAccountID", DBNull.Value));

            if (Ustawienia.WarehouseLocations)
            {
                lormenexReturnLocation.BindFromFile("WarehouseLocations.Select.sql", "IDWarehouseLocation", "Kod lokalizacji",
                new System.Data.SqlClient.SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                new System.Data.SqlClient.SqlParameter("@IsArchive", false));
                int id = LoadSettingInt("lormenexReturnLocation");
                // -1 is treated as no stored location, so the combo keeps its unselected state.
                if (id != -1)
                {
                    lormenexReturnLocation.SelectedID = id;
                }
            }
            else
            {
                lblReturnLocation.Visible = lormenexReturnLocation.Visible = false;
            }

            foreach (object o in m_rentedElements)
            {
                // Qty and QtyLimit both start at the amount minus what was already returned; e.g.
                // Amount 10 with 3 returned gives 7 for both.
                RentalDocumentElement element = (RentalDocumentElement) m_rentalDAO.GetElement((int) o);
                
                RowItem rowItem = new RowItem()
                {
                    Element = element,
                    DocDate = m_rentalDAO.GetDocumentDate(element.DocumentID),
                    DocNr = m_rentalDAO.GetNumber(element.DocumentID),
                    Qty = element.Amount - m_rentalDAO.GetReturnedQty(element.ID),
                    QtyLimit = element.Amount - m_rentalDAO.GetReturnedQty(element.ID)
                };

                m_items.Add(rowItem);
            }

            dgRows.DataSource = new BindingSource(m_items, null);
        }

        private void ucWizard1_ZmienionoNrKroku(object sender, EventArgs e)
        {
            // LoadPanelData is empty, so this only reports an exception without rethrowing it.
            try {
                LoadPanelData ();
            }
            catch (Exception x) {
                Trace.TraceError ("Wyjątek podczas ładowania panelu: " + x);
                MsgBox.ShowError (x, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", x.Message);
                return;
            }
        }

        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e)
        {
            try {
                // The step advances only when the current panel's checks pass; a failed check
                // leaves the wizard where it is.
                if (VerifyInputData ()) {
                    SavePanelData ();
                    ucWizard1.ZmienKrokNa (ucWizard1.NrKroku + 1);
                }
            }
            catch (Exception x) {
                Trace.TraceError ("Wyjątek podczas zapisywania danych panelu: " + x);
                MsgBox.ShowError (x, "Wystąpił nieoczekiwany wyjątek podczas uruchamiania aplikacji: @1", x.Message);
                return;
            }
        }

        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e)
        {
            ucWizard1.ZmienKrokNa (ucWizard1.NrKroku - 1);
        }

        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
        {
            // Finish acts only on the last step, the rent panel.
            if (ucWizard1.ActivePanel != pnlRent)
                return;

            if (!VerifyInputData())
                return;

            try
            {
                Set<int> accSet = new Set<int>();
                Dictionary<int, decimal> elements = new Dictionary<int, decimal>();
                Dictionary<int, List<string>> numbers = new Dictionary<int, List<string>>();
                // Checked rows with zero quantity are skipped, so they are neither returned nor
                // rented again.
                foreach (RowItem item in m_items.ToList().Where(x => x.Selected && x.Qty > 0))
                {
                    elements[item.Element.ID] = item.Qty;
                    // accSet collects the distinct accounts of the source documents; its size
                    // decides which return account is passed below.
                    accSet.Add(m_rentalDAO.GetAccountID(item.DocID));

                    if (art.UseSN(item.Element.ArticleID))
                    {
                        numbers[item.Element.ID] = new List<string>();
                        // A partial quantity needs a dialog to choose which serials are returned;
                        // cancelling it leaves Finish without generating anything.
                        if (item.Qty < item.QtyLimit)
                        {
                            frmSerialNumbersRR frm = new frmSerialNumbersRR (new List<Delivery>() {
                                new Delivery() {
                                    Id = item.Element.ID,
                                    Amount = item.Qty,
                                    AvailableAmount = item.QtyLimit,
                                    DocumentNumber = item.DocNr
                                }
                            }, -1, item.Element.ArticleID, item.DocDate, (int)item.Qty) { AllowLooseMode = false };

                            if (frm.ShowDialog(this) == DialogResult.OK)
                            {
                                numbers[item.Element.ID] = frm.SerialNumbers[item.Element.ArticleID];
                                continue;
                            }
                            else
                            {
                                return;
                            }                        
                        }

                        // For the full outstanding quantity, every rented and unreturned serial is
                        // taken; e.g. Qty 5 expects exactly 5, and any other count throws, which
                        // is caught and shown below.
                        numbers[item.Element.ID] = SerialNumbersDAO.Instance.GetRentedNotReturnedSerials(item.Element.ID);                        
                        if (numbers[item.Element.ID].Count != item.Qty)
                        {
                            throw new Exception(
                                Str.Fmt(T.R("Nieprawidłowa ilość numerów seryjnych (@1) dla z wypożyczenia @2: @3"), 
                                numbers[item.Element.ID].Count, item.DocNr, ListHelper.ToString(numbers[item.Element.ID])));
                        }
                    }
                }
                
                // A return account is passed only when all selected rows come from one account;
                // rows from accounts 4 and 4 give 4, from 4 and 9 give -1. An empty location also
                // becomes -1.
                int newDocID = m_rentalDAO.GenerateCrossRental(elements, numbers, accSet.Count == 1 ? accSet.ToArray()[0] : -1, dtpReturnDate.Value, txtReturnRemarks.Text,
                            lormenexReturnLocation.NothingSelected ? -1 : lormenexReturnLocation.SelectedID, lormenexRentAccount.SelectedID, dtpRentDate.Value, txtRentRemarks.Text);

                
                Program.g_FormaGlowna.OtworzDokument(newDocID, RRM.Wypozyczenie, frmMain.OpenDocumentFlags.DeleteIfCancel);

                // The location is remembered for the next Load only after generation succeeded.
                if (Ustawienia.WarehouseLocations && !lormenexReturnLocation.NothingSelected)
                {
                    SaveSettingInt("lormenexReturnLocation", lormenexReturnLocation.SelectedID);                    
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception x)
            {
                MsgBox.ShowError(x, "Nieoczekiwany wyjątek podczas generowania dokumentu: @1", x.Message);
            }
        }

        private void LoadPanelData()
        {
            
        }

        private void SavePanelData()
        {
            
        }

        private bool VerifyInputData()
        {
            if (ucWizard1.ActivePanel == pnlItems)
            {
                if (m_items.ToList().Where(x => x.Selected).Count() == 0)
                {
                    MsgBox.ShowWarning("Należy zaznaczyć przy najmniej jeden towar.");
                    return false;
                }
            }

            if (ucWizard1.ActivePanel == pnlReturn)
            {
                // Step one ensures at least one checked row before this panel is validated; Max
                // over an empty sequence would throw.
                DateTime maxDate = m_items.ToList().Where(x => x.Selected).Max(x => x.DocDate);
                if (dtpReturnDate.Value < maxDate)
                {
                    MsgBox.ShowWarning("Data zwrotu nie może być wcześniejsza niż najpóźniejsza data wypożyczenia towarów: @1", maxDate);
                    return false;
                }
            }

            if (ucWizard1.ActivePanel == pnlRent)
            {
                if (lormenexRentAccount.SelectedID == Int32.MinValue)
                {
                    MsgBox.ShowWarning("Proszę wybrać kontrahenta.");
                    return false;
                }

                // Equal dates pass; only a rent date strictly before the return date is refused.
                if (dtpRentDate.Value < dtpReturnDate.Value)
                {
                    MsgBox.ShowWarning("Data wypożyczenia nie może być wcześniejsza niż data zwrotu.");
                    return false;
                }
            }
            

            return true;
        }
        
        private void btnSelectAllDocs_Click(object sender, EventArgs e)
        {
            SetAllItemsChecked(true);
        }

        private void btnDeselectAllDocs_Click(object sender, EventArgs e)
        {
            SetAllItemsChecked(false);
        }

        private void SetAllItemsChecked(bool chk)
        {
            foreach(RowItem item in m_items)
            {
                item.Selected = chk;
            }

            // RowItem raises no change notifications, so the grid must be repainted to show the
            // new checkbox values.
            dgRows.Invalidate();
        }

        /// <summary>
        /// Only the quantity column is checked; a cancelled edit keeps the cell in edit mode until
        /// a valid value is entered.
        /// </summary>
        private void dgRows_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= m_items.Count)
                return;
            
            RowItem item = m_items[e.RowIndex];

            if (e.ColumnIndex == dgRows.Columns[colQty.Name].Index)
            {
                decimal val;
                if (decimal.TryParse(e.FormattedValue?.ToString() ?? "", out val))
                {
                    // This and the maximum check do not return, so one bad value can raise more
                    // than one warning.
                    if (val < 0M)
                    {
                        e.Cancel = true;
                        MsgBox.ShowWarning("Błędna wartość");
                    }

                    // The returned quantity is queried again, so the limit reflects returns
                    // recorded since Load; e.g. Amount 10 with 3 returned rejects 8 and shows
                    // 7.00.
                    decimal r = m_rentalDAO.GetReturnedQty(item.Element.ID);
                    if (val > item.Element.Amount - r)
                    {
                        e.Cancel = true;
                        MsgBox.ShowWarning("Maksymalna wartość to: @1", (item.Element.Amount - r).ToString("N2"));
                    }

                    if(art.UseSN(item.Element.ArticleID) && val != Math.Floor(val))
                    {
                        e.Cancel = true;
                        MsgBox.ShowWarning("Ze względu na obsługę numerów seryjnych, ilość nie może być liczbą ułamkową.");
                        return;
                    }
                }
                else
                {
                    e.Cancel = true;
                    MsgBox.ShowWarning("Błędna wartość");
                }
            }
        }

        /// <summary>
        /// Raised when typed text cannot be converted into the decimal Qty property; other columns
        /// get no message here.
        /// </summary>
        private void dgRows_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == dgRows.Columns[colQty.Name].Index)
            {
                MsgBox.ShowWarning("Niepoprawna wartość. Proszę wprowadzić wartość liczbową.");
            }
        }
    }
}
