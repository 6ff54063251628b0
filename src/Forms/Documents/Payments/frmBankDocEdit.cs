/*
 * Edits a bank payment document as a grid that splits the document amount across the invoices it
 * pays. The grid list is built with invoice rows first, then an unassigned "other" row with no
 * invoice, then a sum row last, and AddPaidInvoice inserts new invoices ahead of the trailing rows
 * to keep that order. Amount flows both ways: typing in txtAmount redistributes it over the rows
 * through FillPaidInvoicesAmounts, while editing or removing a row re-totals txtAmount through
 * RecalculateAmount. Each list change refreshes the sum row and the remaining-to-settle label, and
 * saving keeps only invoice rows with a positive amount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Logika;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Forms;
using magazyn.Forms.Documents.Invoices;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;


namespace magazyn.Forms.Documents.Payments
{
	public class frmBankDocEdit : frmCashDocEdit
	{
		/// <summary>
		/// Rows bound to the grid; ReloadUnpaidInvoices replaces this with a new list each time it
		/// runs.
		/// </summary>
		private BindingList<PaidDocumentRow> m_paidInvoices = new BindingList<PaidDocumentRow>();
		private BindingSource m_bindingSource;
		/// <summary>
		/// Invoice IDs given to the constructor; the first goes to the base form, and Initialize
		/// adds the rest.
		/// </summary>
		private List<int> m_relatedInvoices = new List<int>(); 

		#region External API

		/// <summary>
		/// Opens a new payment for one or more invoices; with no invoices the base form gets -1.
		/// </summary>
		public frmBankDocEdit(RRM documentKind, params int[] invoices)
			: base(documentKind, invoices.Length > 0 ? invoices[0] : -1)
		{
			m_relatedInvoices.AddRange(invoices);
		}



		public frmBankDocEdit(int documentID)
			: base(documentID)
		{
		}

		#endregion External API

		#region Controller Methods - Data Loading

		protected override void Initialize()
		{
			base.Initialize();

			// Only the second and later invoices are handled here, since the first was passed to
			// the base constructor.
			if (m_relatedInvoices.Count > 1)
			{
				for (int i = 1; i < m_relatedInvoices.Count; i++)
				{
					decimal value = InvDAO.GetInvoicePaymentRealization(m_relatedInvoices[i]);
					// Invoices whose realization value is zero are skipped and get no row.
					if (value != 0)
					{
						RRM invType = InvDAO.GetDocumentType(m_relatedInvoices[i]);
						// The payment type for the invoice's side (purchase or not) and the sign
						// of its value decides whether this document pays it.
						RRM pmtType = Manager.GetPmtDocType(invType.IsPurchaseRecord(), value, false);

						// A matching invoice adds its absolute value to both the document amount
						// and its own row, e.g. a value of -40 adds 40; a non-matching invoice is
						// listed with 0.
						if (DocType == pmtType)
						{
							value = Math.Abs(value);
							txtAmount.Value = txtAmount.DecValue + value;
							AddPaidInvoice(m_relatedInvoices[i], value);
						}
						else
						{
							AddPaidInvoice(m_relatedInvoices[i], 0);
						}
					}
				}

				AutoResizeColumns();
			}
		}

		protected override void InitControls()
		{
			base.InitControls();
			dgvUnpaidInvoices.CellPainting += new DataGridViewCellPaintingEventHandler(dgvUnpaidInvoices_CellPainting);
			dgvUnpaidInvoices.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvUnpaidInvoices_CellBeginEdit);
			dgvUnpaidInvoices.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvUnpaidInvoices_CellFormatting);

			grpPaidInvoices.Visible = true;

			lblAccount.Visible = lormenexAccount.Visible = true;

			// Growing the form only before initialization finishes keeps later calls from
			// enlarging it again.
			if (!IsInitializationFinished)
			{
				this.Height += 200;
			}

			grpCashDocuments.Text = T.R("Lista dokumetów płatności dla spłacanych faktur");
			this.Text = T.R("Ewidencja płatności");
		}

		/// <summary>
		/// Rebuilds the grid from the document's saved invoice amounts, capping each so the rows
		/// never exceed txtAmount, and gives what is left to the other row. E.g. amount 100 with
		/// saved 60 and 50 gives rows 60 and 40, other 0. A new document instead gives the whole
		/// remainder to each invoice in turn, so the same case yields 100 and 0.
		/// </summary>
		protected override void ReloadUnpaidInvoices()
		{
			decimal amountLeft = txtAmount.DecValue;
			m_paidInvoices = new BindingList<PaidDocumentRow>();
			// The sum row starts alone at index 0; AddPaidInvoice inserts invoices before it, so
			// it ends up last.
			m_paidInvoices.Add(PaidDocumentRow.CreateSumRow());

			foreach (int invID in Doc.PaidInvoices.Keys)
			{
				decimal invAmount = Doc.PaidInvoices[invID];

				if (IsNew)
				{
					invAmount = amountLeft;
				}

				if (invAmount > amountLeft)
				{
					invAmount = amountLeft;
				}

				PaidDocumentRow row = AddPaidInvoice(invID, invAmount);

				if (row != null)
				{
					// Takes this document's own saved share out of the invoice's Paid, so later
					// limits and leftToPay count only other payments.
					row.Invoice.Paid = row.Invoice.Paid - Doc.PaidInvoices[invID];
				}

				amountLeft -= invAmount;
			}

			// The other row goes just before the sum row and takes the unassigned remainder.
			m_paidInvoices.Insert(m_paidInvoices.Count - 1, new PaidDocumentRow(null, amountLeft));
			// Binding through a BindingSource makes list changes raise ListChanged, which
			// refreshes the sums.
			m_bindingSource = new BindingSource(m_paidInvoices, null);
			m_bindingSource.ListChanged += new ListChangedEventHandler(BindingSource_ListChanged);
			dgvUnpaidInvoices.DataSource = m_bindingSource;

			foreach (DataGridViewColumn column in dgvUnpaidInvoices.Columns)
			{
				if (column.Name == "colAmount")
				{
					column.DefaultCellStyle.Format = Fmt.FormatCeny();
				}
			}

			UpdateSumFields();
			AutoResizeColumns();
		}

		private void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (cmbCurrency.Visible)
			{
				// The currency can change only while the list has at most two rows, that is, just
				// the other and sum rows and no invoices.
				cmbCurrency.Enabled = m_paidInvoices.Count <= 2;
			}
			UpdateSumFields();
		}

		private void AutoResizeColumns()
		{
			for (int i = 0; i < dgvUnpaidInvoices.Columns.Count; i++)
			{
				dgvUnpaidInvoices.AutoResizeColumn(i, DataGridViewAutoSizeColumnMode.AllCells);
			}
		}

		#endregion Controller Methods - Data Loading

		#region Controller Methods - Event Handling

		/// <summary>
		/// Redistributes only for keys that KeysHelper reports as changing the text.
		/// </summary>
		protected override void OnTxtAmount_KeyUp(object sender, KeyEventArgs e)
		{
			if (!magazyn.Commons.Utils.KeysHelper.IsTextChangableKey(e.KeyCode))
				return;

			FillPaidInvoicesAmounts();
		}

		protected override void OnLormenexAccountSelectedItemChanged(object sender, EventArgs e)
		{
			if(IsInitializationFinished)	
				ReloadUnpaidInvoices();
		}

		/// <summary>
		/// Decimals use the value format; DateTime.MinValue, the default date of the other and sum
		/// rows, shows as empty.
		/// </summary>
		private void dgvUnpaidInvoices_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value is decimal)
			{
				e.Value = ((decimal)e.Value).ToString(Fmt.FormatWartosci());
				e.FormattingApplied = true;
			}
			else if (e.Value is DateTime)
			{
				DateTime date = (DateTime)e.Value;

				if (date == DateTime.MinValue)
					e.Value = "";
				else
					e.Value = date.ToString();

				e.FormattingApplied = true;
			}
		}

		/// <summary>
		/// Blocks editing in the sum row; every other row stays editable.
		/// </summary>
		private void dgvUnpaidInvoices_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			PaidDocumentRow row = (PaidDocumentRow)dgvUnpaidInvoices.Rows[e.RowIndex].DataBoundItem;
			if (row == null || row.IsSumRow)
			{
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// Sum row only: decimal cells are painted bold on light gray, and the rest are filled with
		/// the grid background and marked handled so they look blank.
		/// </summary>
		private void dgvUnpaidInvoices_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			PaidDocumentRow row = (PaidDocumentRow)dgvUnpaidInvoices.Rows[e.RowIndex].DataBoundItem;
			if (row == null || !row.IsSumRow)
			{
				return;
			}

			if (dgvUnpaidInvoices.Columns[e.ColumnIndex].ValueType == typeof(decimal))
			{
				e.Handled = false;
				e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
				e.CellStyle.BackColor = Color.LightGray;
			}
			else
			{
				using (Brush gridBackgroundColorBrush = new SolidBrush(dgvUnpaidInvoices.BackgroundColor))
				{
					e.Graphics.FillRectangle(gridBackgroundColorBrush, e.CellBounds);
				}

				e.Handled = true;
			}
		}

		/// <summary>
		/// Clamps an edited amount to zero or more, and for a returning document type to at most
		/// the invoice's Paid, then sets txtAmount to the new row total.
		/// </summary>
		protected override void OnDgvUnpaidInvoices_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (!IsInitializationFinished)
				return;

			if (dgvUnpaidInvoices.Columns[e.ColumnIndex].Name != "colAmount")
				return;

			PaidDocumentRow row = (PaidDocumentRow)dgvUnpaidInvoices.Rows[e.RowIndex].DataBoundItem;

			if (row.Amount < 0)
			{
				row.Amount = 0;
			}

			if (row.Invoice != null && DocHlpr.IsReturningDocType(DocType, row.Invoice.Type))
			{
				if (row.Amount > row.Invoice.Paid)
				{
					row.Amount = row.Invoice.Paid;
				}
			}

			RecalculateAmount();
		}

		protected override void RemoveInvoice()
		{
			if (dgvUnpaidInvoices.SelectedRows.Count == 0)
			{
				return;
			}

			PaidDocumentRow row = dgvUnpaidInvoices.SelectedRows[0].DataBoundItem as PaidDocumentRow;

			// The other and sum rows cannot be removed; removing an invoice lowers txtAmount by
			// that row's amount through RecalculateAmount.
			if (row.Invoice == null || row.IsSumRow) return;

			m_paidInvoices.Remove(row);
			RecalculateAmount();
		}

		/// <summary>
		/// Lets the user pick one unpaid invoice of the selected contractor, filtered by document
		/// currency, default currency and current warehouse; an invoice already in the list is
		/// ignored.
		/// </summary>
		protected override void AddInvoice()
		{
			if (lormenexAccount.NothingSelected)
			{
				MsgBox.ShowWarning("Proszę wybrać kontrahenta.");
				return;
			}

			frmInvoices invoicesList = new frmInvoices(RRM.Faktura, true, true);
			invoicesList.SearchQuery = db.R("Invoices.UnpaidInvoicesForAcc.sql");
			invoicesList.SearchQuerySqlParams.Add(new System.Data.SqlClient.SqlParameter("@AccountID", lormenexAccount.SelectedID));
			invoicesList.SearchQuerySqlParams.Add(new System.Data.SqlClient.SqlParameter("@CurrencyID", CurrencyID));
			invoicesList.SearchQuerySqlParams.Add(new System.Data.SqlClient.SqlParameter("@DefCurrID", Ustawienia.DefaultCurrency.ID));
			invoicesList.SearchQuerySqlParams.Add(new System.Data.SqlClient.SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id));

			if (invoicesList.ShowDialog(this) == DialogResult.OK)
			{
				// The new row draws its amount from the other row, so txtAmount stays the same.
				PaidDocumentRow row = AddPaidInvoice(invoicesList.SelectedID);

				if (row != null)
				{
					AddDocNrToRemarks(row.DocNr);
				}
			}

			UpdateSumFields();
			AutoResizeColumns();
		}

		/// <summary>
		/// Adds every unpaid invoice the same query returns; AddPaidInvoice skips the ones already
		/// listed, and they add no remark.
		/// </summary>
		protected override void OnAddAllUnpaidInvoices()
		{
			if (lormenexAccount.NothingSelected)
			{
				MsgBox.ShowWarning("Proszę wybrać kontrahenta.");
				return;
			}

			foreach (int invID in DocDao.SelectIntList(
			  db.R("Invoices.UnpaidInvoicesForAcc.sql"), "IDInvoice",
			  new System.Data.SqlClient.SqlParameter("@AccountID", lormenexAccount.SelectedID),
			  new System.Data.SqlClient.SqlParameter("@CurrencyID", CurrencyID),
			  new System.Data.SqlClient.SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
			  new System.Data.SqlClient.SqlParameter("@DefCurrID", Ustawienia.DefaultCurrency.ID)
			  ))
			{
				PaidDocumentRow row = AddPaidInvoice(invID);

				if (row != null)
				{
					AddDocNrToRemarks(row.DocNr);
				}
			}

			UpdateSumFields();
			AutoResizeColumns();
		}

		#endregion Controller Methods - Event Handling

		#region Controller Methods - Business Rules

		/// <summary>
		/// Spreads txtAmount over invoice rows in list order, each up to its leftToPay, and puts
		/// any surplus on the other row. E.g. 200 over invoices with 100 and 80 left gives 100, 80
		/// and other 20; with 150 it gives 100, 50 and other 0.
		/// </summary>
		private void FillPaidInvoicesAmounts()
		{
			if (!IsInitializationFinished)
				return;

			decimal amountLeft = txtAmount.DecValue;
			PaidDocumentRow otherAmountRow = null;

			foreach (PaidDocumentRow row in m_paidInvoices)
			{
				// All amounts are zeroed first, so rows reached after the money runs out stay at
				// 0.
				if (!row.IsSumRow)
				{
					row.Amount = 0;

					if (row.Invoice == null)
					{
						otherAmountRow = row;
					}
				}
			}

			foreach (PaidDocumentRow row in m_paidInvoices)
			{
				if (row.IsSumRow) continue;

				if (amountLeft == 0)
				{
					break;
				}

				if (row.Invoice != null)
				{
					// Operator scales the gross value for this pairing of document and invoice
					// types; a negative result gives the row 0.
					decimal leftToPay = Operator(DocType, row.Invoice.Type) * row.Invoice.GrossValue - row.Invoice.Paid;

					if (leftToPay < 0)
					{
						row.Amount = 0;
					}
					else if (amountLeft > leftToPay)
					{
						row.Amount = leftToPay;
						amountLeft -= leftToPay;
					}
					else
					{
						row.Amount = amountLeft;
						amountLeft = 0;
					}
				}
			}

			if (amountLeft > 0

				&& otherAmountRow != null)
			{
				otherAmountRow.Amount = amountLeft;
			}

			// Rows change in place without notifications, so the bindings are reset to redraw
			// them.
			m_bindingSource.ResetBindings(false);
			dgvUnpaidInvoices.Invalidate();
		}

		/// <summary>
		/// Returns null without adding anything when the invoice is already listed.
		/// </summary>
		private PaidDocumentRow AddPaidInvoice(int invID, decimal amount)
		{
			if (PaidInvoicesContains(invID))
				return null;

			Invoice inv = (Invoice)InvDAO.GetDocument(new DocumentID(invID, InvDAO.GetDocumentType(invID)));
			PaidDocumentRow newRow = new PaidDocumentRow(inv, amount);

			int newRowInx = m_paidInvoices.Count;

			// Steps back over the trailing other and sum rows so invoices stay before them; e.g.
			// in [A, other, sum] the new row lands at index 1.
			while (newRowInx > 0
				&& (m_paidInvoices[newRowInx - 1].Invoice == null || m_paidInvoices[newRowInx - 1].IsSumRow))
				newRowInx--;

			m_paidInvoices.Insert(newRowInx, newRow);

			return newRow;
		}

		/// <summary>
		/// Adds an invoice and funds it from the other row, up to its outstanding value (row Value
		/// minus Paid). E.g. 70 outstanding with 50 on the other row gives 50 and leaves 0; 30
		/// outstanding gives 30 and leaves 20. With no other row or nothing outstanding, the amount
		/// stays 0.
		/// </summary>
		private PaidDocumentRow AddPaidInvoice(int invID)
		{
			PaidDocumentRow newRow = AddPaidInvoice(invID, 0);

			if (newRow == null)
				return null;

			decimal amount = newRow.Value - newRow.Invoice.Paid;

			if (amount <= 0)
				return newRow;

			PaidDocumentRow otherAmountRow = GetOtherAmountRow();

			if (otherAmountRow == null)
				return newRow;


			decimal otherAmount = otherAmountRow.Amount;

			if (amount > otherAmount)
			{
				newRow.Amount = otherAmountRow.Amount;
				otherAmountRow.Amount = 0;
			}
			else
			{
				newRow.Amount = amount;
				otherAmountRow.Amount -= amount;
			}

			return newRow;
		}

		private bool PaidInvoicesContains(int invID)
		{
			foreach (PaidDocumentRow row in m_paidInvoices)
			{
				if (row.Invoice != null && row.Invoice.ID == invID)
					return true;
			}

			return false;
		}

		/// <summary>
		/// The total includes the other row, so txtAmount equals the invoice amounts plus the
		/// unassigned money.
		/// </summary>
		private void RecalculateAmount()
		{
			if (!IsInitializationFinished)
				return;

			decimal amount = 0;

			foreach (PaidDocumentRow row in m_paidInvoices)
			{
				if (row.IsSumRow)
				{
					continue;
				}
				amount += row.Amount;
			}

			txtAmount.Value = amount;
		}

		private PaidDocumentRow GetOtherAmountRow()
		{
			foreach (PaidDocumentRow row in m_paidInvoices)
			{
				if (row.Invoice == null && !row.IsSumRow)
				{
					return row;
				}
			}

			return null;
		}


		#endregion Controller Methods - Business Rules

		#region Controller Methods - Saving

		/// <summary>
		/// Only invoice rows with a positive amount are saved as links; the other row's amount is
		/// not tied to any invoice.
		/// </summary>
		protected override void SaveDocument(PaymentDocument doc)
		{
			Dictionary<int, decimal> paidInvoices = new Dictionary<int, decimal>();
			foreach (PaidDocumentRow row in m_paidInvoices)
			{
				if (row.Invoice != null && row.Amount > 0 && !row.IsSumRow)
					paidInvoices.Add(row.Invoice.ID, row.Amount);
			}

			DocDao.SaveDocument(doc, paidInvoices);
		}

		#endregion Controller Methods - Saving

		#region Private Methods

		/// <summary>
		/// Refills the trailing sum row and the label showing how much of the listed invoices stays
		/// unpaid after this document. Each invoice row runs one query per call.
		/// </summary>
		private void UpdateSumFields()
		{
			decimal documentDeviation = 0;
			PaidDocumentRow row = m_paidInvoices[m_paidInvoices.Count - 1];

			if (row.IsSumRow)
			{
				row.Amount = 0;
				row.Paid = 0;
				row.Value = 0;
				row.LeftToPay = 0;

				foreach (PaidDocumentRow r in m_paidInvoices)
				{
					if (r.IsSumRow)
					{
						continue;
					}

					row.Amount += r.Amount;
					row.Paid += r.Paid;
					row.Value += r.Value;
					row.LeftToPay += r.LeftToPay;

					if (r.Invoice != null)
					{
						decimal paidExcludingCurrentPmtDoc = magazyn.Commons.Utils.Csharp.IsNull(
						db.SqlDec("Invoices.CalcPaidExclPmtDoc.sql",
						  db.Par("@InvoiceID", r.Invoice.ID),
						  db.Par("@ExcludePaymentDocID", Doc.ID)
						), 0m);

						// Value minus what other documents paid minus this row's amount; e.g. a
						// value of 100 with 30 paid elsewhere and 50 here leaves 20.
						documentDeviation += r.Value - paidExcludingCurrentPmtDoc - r.Amount;
					}
				}

				// Redraws the sum row, whose values change without notification.
				dgvUnpaidInvoices.InvalidateRow(m_paidInvoices.Count - 1);
			}

			// A combined overpayment is shown as 0 rather than as a negative figure.
			documentDeviation = Math.Max(documentDeviation, 0);
			lblLeftToAccount.Text = T.R("Pozostało do rozliczenia:") + " " + documentDeviation.ToString(Fmt.FormatWartosci());
		}

		/// <summary>
		/// Appends the number comma-separated; a number already found anywhere in the text, even
		/// inside another, is not added again.
		/// </summary>
		private void AddDocNrToRemarks(string docNr)
		{
			if (Str.IsEmpty(docNr))
				return;

			if (txtComment.Text.Contains(docNr))
				return;

			if (!Str.IsEmpty(txtComment.Text))
				txtComment.Text += ", ";

			txtComment.Text += docNr;
		}

		#endregion Private Methods

		#region Inner Classes - Table Row Representation

		/// <summary>
		/// Grid row of one of three kinds: an invoice row, the other row with a null invoice, or
		/// the sum row. Data binding reads only properties, so the IsSumRow and Invoice fields are
		/// not bound.
		/// </summary>
		private class PaidDocumentRow
		{
			internal bool IsSumRow;
			private string m_docNr;
			private DateTime m_docDate;
			private decimal m_amount;
			private decimal m_value = 0;
			private decimal m_paid = 0;
			private decimal m_leftToPay = 0;
			internal Invoice Invoice;

			public string DocNr { get { return m_docNr; } set { m_docNr = value; } }
			public DateTime DocDate { get { return m_docDate; } set { m_docDate = value; } }
			public decimal Amount { get { return m_amount; } set { m_amount = value; } }
			public decimal Value { get { return m_value; } set { m_value = value; } }
			public decimal Paid { get { return m_paid; } set { m_paid = value; } }
			public decimal LeftToPay { get { return m_leftToPay; } set { m_leftToPay = value; } }


			internal PaidDocumentRow(Invoice inv)
			{
				Invoice = inv;

				if (inv != null)
				{
					InvoiceDAO dao = new InvoiceDAO();
					// Value comes from the DAO's gross value, not from the invoice object, and
					// LeftToPay is that value minus Paid at creation.
					m_value = dao.GetGrossValue(inv.ID, InvoiceValueTypes.Diff);
					m_paid = inv.Paid;
					this.LeftToPay = m_value - m_paid;
					this.DocNr = inv.Number;
					this.DocDate = inv.Date;
				}
				else
				{
					// The row with a null invoice is the other row, shown with a translated label.
					this.DocNr = T.R("inne");
				}
			}

			internal PaidDocumentRow(Invoice inv, decimal amount) : this(inv)
			{
				this.Amount = amount;
			}

			/// <summary>
			/// Sum rows come only from CreateSumRow, and UpdateSumFields fills their values.
			/// </summary>
			private PaidDocumentRow()
			{
				this.IsSumRow = true;
			}

			public static PaidDocumentRow CreateSumRow()
			{
				return new PaidDocumentRow();
			}

		}

		#endregion Inner Classes - Table Row Representation
	}
}
