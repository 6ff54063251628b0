using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Logika.DAO.Documents;
using magazyn.Commons.Utils;
using magazyn.Controls.DedicatedColumns;
using magazyn.Forms;
using magazyn.Forms.Documents;
using magazyn.Forms.SerialNumbers;
using magazyn.Logika;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Modules;
using magazyn.Locations;
using magazyn.Commons.Enums;

namespace magazyn
{
	public partial class frmEdycjaElementuKorekty : frmDocumentElementEdit
	{
		private bool m_isNew;
		private CorrectionDAO m_documentDAO;
		private SerialNumbersDAO m_serialsDAO;
		private DateTime m_documentDate = DateTime.Now;

		private SelvaRioDAO m_selvarioDAO = SelvaRioDAO.Instance;

		/// <summary>
		/// When false, a change to the new amount recalculates value and price but leaves the
		/// grid's column 1 alone.
		/// </summary>
		private bool m_recalculateSupplies = true;
		/// <summary>
		/// Re-entrancy guard. The grid handlers, txtNewAmount_TextChanged and RecalculateSupplies
		/// write to each other's fields, and this flag stops them from echoing back.
		/// </summary>
		private bool m_blockReloading;

		/// <summary>
		/// -1 means no lower bound. Every check tests &gt; 0, so a limit of zero also means none.
		/// </summary>
		private decimal m_amountLimit = -1;
		private string m_amountLimitationDocuments = "";
		Dictionary<int, decimal> m_deliveriesLimits = new Dictionary<int, decimal>();
		Dictionary<int, string> m_deliveriesLimitationDocuments = new Dictionary<int, string>();

		// Tymczasowy obiekt edytowanego elementu
		DocumentElement m_element;

		public frmEdycjaElementuKorekty(int documentId, int elementId, DateTime docDate)
		{
			m_documentDAO = (CorrectionDAO) DocumentDAOFactory.CreateDAO(documentId);
			m_serialsDAO = SerialNumbersDAO.Instance;

			m_elementID = elementId;
			m_documentID = documentId;
			m_isNew = (elementId == 0);
			m_documentType = (RRM) db.SqlInt("RuchMagazynowy.IDRodzaju.sql", new SqlParameter("@IDRuchuMagazynowego", documentId));
			m_documentDate = docDate;
			m_recalculateSupplies = false;

			InitializeComponent();

			T.Translate(this);

			uxDedicatedFields.DocumentType = m_documentType;

			bool visible;
			lblValue.Visible = visible = txtValue.Visible = Ustawienia._WidocznoscCen();
			lblPrice.Visible = txtPrice.Visible = visible;

			if (Ustawienia.WarehouseLocations)
			{
				lormenexLocation.BindFromFile("WarehouseLocations.Select.sql", "IDWarehouseLocation", "Kod lokalizacji",
					new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
					new SqlParameter("@IsArchive", false));
			}
			else
				grpLocation.Visible = false;

			pnlSeries.Visible = Ustawienia.Serie;
			lormenexArticles.Bind(db.R("Towar.LORMENEXArticlesNoArchiveStock.sql"), "IDTowaru", "Nazwa",
				new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));
			if (!m_isNew)
				LoadData();

			if (Ustawienia.KursorWPoluKodu)
				ActiveControl = txtBarcode;
			else
				ActiveControl = lormenexArticles;

			if (!m_isNew)
			{
				int articleId = lormenexArticles.SelectedID;

				int stockDocumentId = m_documentID;
				// For a stock count, issues are summed on the correction generated from it. -1
				// means there is none, and the limit is then not read.
				if (m_documentType == RRM.Remanent)
					stockDocumentId = ((InventoryDAO) m_documentDAO).GetGeneratedCorrectionID(m_documentID);

				if (stockDocumentId != -1 && articleId != int.MinValue)
					m_amountLimit = m_documentDAO.SumOfEmissionsForDocument(stockDocumentId, articleId, m_documentDate,
						out m_amountLimitationDocuments);

				// Once issues exist, the article is locked, so the limit cannot be carried over to
				// a different article.
				if (m_amountLimit > 0)
				{
					// UWAGA: jeżeli pobrano ograniczenie na podstawie wydań, należy zablokować możliwość naniesienia
					//     korekty, dla której ilość pobrana na dostawie jest mniejsza od faktycznie wydanej!

					lormenexArticles.ReadOnly = true;
					btnSelectArticle.Enabled = false;

					// Sumujemy istniejące ilości dostaw
					foreach (DataGridViewRow row in dgvSupplies.Rows)
						m_amountLimit += (decimal) row.Cells[1].Value;
				}
			}

			WidocznoscKontrolek.UstawDlaObiektu(this);
			m_recalculateSupplies = true;
		}

		private void frmEdycjaElementuKorekty_Load(object sender, EventArgs e)
		{
			if (!m_isNew)
			{
				//Data Biding
				MyBinding.Read(this, "IDElementuRuchuMagazynowego=" + m_elementID);

				//HACK: Blokowanie checkboxa z datą
				if (Ustawienia.Serie && dtpExpDate.NullableValue == null)
					chkExpDate.Checked = false;
			}
		}

		private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
		{
			if (m_blockReloading)
				return;
			ReloadControlsValues();
		}

		private void txtBarcode_Leave(object sender, EventArgs e)
		{
			FindByBarcode(false);
		}

		private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r') // entery
			{
				FindByBarcode(true);
				// Moves focus to the amount after Enter, even when the lookup found nothing.
				txtNewAmount.Focus(); //HACK
			}
		}

		private bool FindByBarcode(bool autoSave)
		{
			string kod = txtBarcode.Text.Trim();
			// Leaving the field with the barcode of the article already chosen must not reselect
			// it. Reselecting would reset the amounts.
			if (lormenexArticles.SelectedID != int.MinValue && kod == ArticlesDAO.Instance.GetBarcode(lormenexArticles.SelectedID))
				return false;

			if (kod != "")
			{
				int id = db.SqlInt("Towar.ZnajdzPoKodzie.sql",
					new SqlParameter("@Kod", kod),
					new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id));

				// The lookup returns 0 for an unknown barcode.
				if (id != 0)
				{
					lormenexArticles.SelectedID = id;
					if (autoSave && Ustawienia.AutoConfirmQuantity)
						btnOK_Click(null, null);
					return true;
				}
				else
					MsgBox.ShowInfo("Brak towaru o kodzie @1", txtBarcode.Text);
			}
			return false;
		}

		private void txtNewAmount_TextChanged(object sender, EventArgs e)
		{
			if (lormenexArticles.SelectedID == int.MinValue)
				return;

			// An invalid amount locks the price, so no value is computed from it.
			if (!VerifyAmountField())
			{
				txtPrice.ReadOnly = true;
				return;
			}

			decimal newAmount = 0, oldAmount = 0;
			decimal.TryParse(txtOldAmount.Text, out oldAmount);
			decimal.TryParse(txtNewAmount.Text, out newAmount);

			// Pobieramy sumę dostaw
			decimal sumOfDeliveries = 0;
			foreach (DataGridViewRow row in dgvSupplies.Rows)
				sumOfDeliveries += (decimal) row.Cells[2].Value;

			// Only quantity beyond what the earlier deliveries hold needs its own price, series
			// and location. Quantity they can cover takes theirs.
			txtPrice.ReadOnly = (newAmount <= sumOfDeliveries);
			pnlSeries.Enabled = (newAmount > sumOfDeliveries);

			if (Ustawienia.WarehouseLocations)
			{
				lormenexLocation.ReadOnly = (newAmount <= sumOfDeliveries);
				btnAddLocation.Enabled = !lormenexLocation.ReadOnly;
			}

			if (!m_blockReloading)
			{
				if (m_recalculateSupplies)
					RecalculateSupplies(newAmount);

				RecalculateValueAndPriceFields(false);
			}

		}

		private void txtPrice_TextChanged(object sender, EventArgs e)
		{
			// A read-only price is only ever set by code, and that code recalculates the value
			// itself.
			if (txtPrice.ReadOnly)
				return;

			if (m_blockReloading)
				return;

			decimal price = 0;
			if (!decimal.TryParse(txtPrice.Text, out price) || price < 0)
			{
				errorP.SetError(txtPrice, T.R("Cena musi być liczbą nieujemną."));
				return;
			}
			errorP.SetError(txtPrice, "");

			RecalculateValueAndPriceFields(true);
		}

		private void btnSelectArticle_Click(object sender, EventArgs e)
		{
			frmSearch frmSearch = new frmSearch((MdiParent as frmMain), SearchFormSelectModes.Items);
			frmSearch.SelectedItemName = lormenexArticles.Text;
			if (frmSearch.ShowDialog() != DialogResult.OK) return;

			lormenexArticles.SelectedID = frmSearch.SelectedElement;
			// If SelectedID reads back int.MinValue after the assignment, the picked item is
			// treated as missing from this warehouse's list.
			if (lormenexArticles.SelectedID == int.MinValue)
			{
				// Sprawdzamy, czy towar nie istnieje w innym magazynie - jeżeli istnieje, proponujemy utworzenie kopii.
				DialogResult dr = MsgBox.ShowQuestion("Podany towar nie istnieje jeszcze w tym magazynie. Czy chcesz skopiować kartotekę towaru?");
				if (dr == DialogResult.Yes)
				{
					int newArt = ArticlesDAO.Instance.CreateCopyInWarehouse(frmSearch.SelectedElement, Magazyny.AktualnyMagazyn.Id);
					lormenexArticles.SelectedID = newArt;
				}
			}
		}

		private void txtNewAmount_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
				btnOK_Click(this, new EventArgs());
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
			    // Cleared so the messages below show only database errors raised by this save.
			    db.LastError = "";
			    if (SaveData())
				{
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (LMReservationsException ex)
			{
                System.Diagnostics.Trace.TraceWarning("Wyjątek LMReservationsException podczas zapisywania elementu korekty. DB.LastError: [" + db.LastError + "] EX: " + ex.Message);
			    MsgBox.ShowWarning("Nie udało się zapisać elementu ze względu na istniejące rezerwacje towaru @1 na @2 @3.",
			        ex.ItemName,
			        ArticlesHelper.Instance.CalculateReservation(ex.ItemID, m_documentDate).ToString(Fmt.FormatIlosci()),
			        ArticlesDAO.Instance.GetArticleUnit(ex.ItemID));
			}
			catch (StockException ex)
			{
				MsgBox.ShowWarning("Brak wystarczającej ilości towaru @1.", ex.ItemName);
			}
			catch (Exception ex)
			{
                System.Diagnostics.Trace.TraceError("Błąd przy zapisie danych Kor/Rem. DB: " + db.LastError + " \r\n EX: " + ex);
				MsgBox.ShowError(ex, "Błąd przy zapisie danych do bazy: @1 \r\n Komunikat z bazy danych: @2",
					ex.Message, db.LastError);
			}
		}

		private void dgvSupplies_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// UWAGA: Ten fragment zapobiega wyświetleniu okna komunikatu
			// "Błędna wartość atrybutu", które pojawia się w przebiegu dalszym programu
			// na skutek błędnego sparsowania pustego pola 'Nowa ilość' w siatce 'dgvSupplies' ...

			MsgBox.ShowWarning("Podaj prawidłową wartość numeryczną!");
			// Keeps the cell in edit mode instead of accepting an unparsable value.
			e.Cancel = true;
		}

		private void dgvSupplies_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (m_blockReloading)
				return;

			// Column 1 is the only editable column, because ReloadSupplies makes the others
			// read-only.
			if (e.ColumnIndex != 1) // wracamy, jesli ktos zmienil kolumne
				return;
			if (e.RowIndex < 0)
				return; // nie reagujemy na zmiany bez rekordu

			errorP.SetError(lblSupplies, "");
			decimal oldAmount = 0;
			decimal.TryParse(txtOldAmount.Text, out oldAmount);

			int deliveryId = (int) dgvSupplies.Rows[e.RowIndex].Cells[0].Value;
			string nrPZ = dgvSupplies.Rows[e.RowIndex].Cells[8].Value.ToString();

			decimal newAmount = (decimal) dgvSupplies.Rows[e.RowIndex].Cells[1].Value;

			// Zabezpieczenie: minimalna ilość pobrana na dostawie to 0, maksymalna to ilość dostępna
			decimal deliveryAmount = (decimal) dgvSupplies.Rows[e.RowIndex].Cells[2].Value;
			if (newAmount < 0)
				dgvSupplies.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
			if (newAmount > deliveryAmount)
				dgvSupplies.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = deliveryAmount;

			// Sprawdzamy minimalną ilość pobraną na dostawie
			if (m_deliveriesLimits.ContainsKey(deliveryId) && m_deliveriesLimits[deliveryId] > newAmount)
			{
				errorP.SetError(lblSupplies, T.R("Minimalna ilość towaru dla dostawy z dokumentu") + " [" + nrPZ + "] " +
				                             T.R("wynosi") + " [" + m_deliveriesLimits[deliveryId] + "], " +
				                             T.R("ze względu na wykorzystanie na dokumentach") + ": " +
				                             m_deliveriesLimitationDocuments[deliveryId]);
				return;
			}

			// Ustalamy ilość towaru pozostawionego na dostawach
			decimal remaining = 0, newDocAmount = 0;
			// remaining is the sum of column 1 (taken from deliveries). newDocAmount is the sum of
			// column 2 (available on them).
			foreach (DataGridViewRow row in dgvSupplies.Rows)
			{
				remaining += (decimal) row.Cells[1].Value;
				newDocAmount += (decimal) row.Cells[2].Value;
			}

			// Setting txtNewAmount here must not redistribute the grid the user is editing.
			m_blockReloading = true;
			if (m_recalculateSupplies)
				txtNewAmount.Text = remaining.ToString(Fmt.FormatIlosci());
			decimal editedAmount = 0;
			decimal.TryParse(txtNewAmount.Text, out editedAmount);

			// This is the same rule as in txtNewAmount_TextChanged: price and series are needed
			// only for a surplus over the deliveries.
			txtPrice.ReadOnly = (newDocAmount >= editedAmount);
			pnlSeries.Enabled = (newDocAmount < editedAmount);
			// Cena and Wartość follow the deliveries picked, as after a change of "Nowy stan". While the window
			// loads a saved line (m_recalculateSupplies off), LoadData works them out itself.
			if (m_recalculateSupplies)
				RecalculateValueAndPriceFields(false);
			m_blockReloading = false;
		}

		private void btnAddLocation_Click(object sender, EventArgs e)
		{
			frmWarehouseLocationsAdd frm = new frmWarehouseLocationsAdd();
			if (frm.ShowDialog(this) == DialogResult.OK)
				lormenexLocation.SelectedID = frm.m_IDWarehouseLocation;
		}

		#region FUNCTIONS

		/// <summary>
		/// Weryfikuje ilość zawartą w polu Nowa ilość
		/// </summary>
		/// <returns></returns>
		private bool VerifyAmountField()
		{
			// Errors are left on errorP. SaveData reads them there and ignores the return value.
			errorP.SetError(txtNewAmount, "");
			int articleId = lormenexArticles.SelectedID;

			decimal newAmount = 0, oldAmount = 0;
			decimal.TryParse(txtOldAmount.Text, out oldAmount);

			// Nowa ilość musi być liczbą nieujemną
			if (!decimal.TryParse(txtNewAmount.Text, out newAmount) || newAmount < 0)
			{
				errorP.SetError(txtNewAmount, T.R("Ilość musi być nieujemną liczbą."));
				return false;
			}

			// Sprawdzamy czy towar obsługuje numery seryjne
			// W takim przypadku ilość nie może być wartością ułamkową
			if (articleId != int.MinValue && Ustawienia.NumerySeryjne && m_serialsDAO.RequireSerials(articleId) && newAmount != Math.Floor(newAmount))
			{
				errorP.SetError(txtNewAmount, T.R("Ze względu na obsługę numerów seryjnych, ilość nie może być liczbą ułamkową."));
				return false;
			}

			if (!ValidateQuantity(articleId, txtNewAmount, errorP))
				return false;

			// A corrected quantity may not fall below what later documents have already issued.
			if (m_amountLimit > 0 && newAmount < m_amountLimit)
			{
				errorP.SetError(txtNewAmount, T.R("Minimalna ilość to") + " [" + m_amountLimit + "] " +
				                              T.R("ze względu na wykorzystanie w dokumentach:") + " " + m_amountLimitationDocuments);
				return false;
			}

			if (ModuleManager.IsReservationsActive())
			{
				int article = lormenexArticles.SelectedID;
				if (article != int.MinValue)
				{
					decimal reservation = ArticlesHelper.Instance.CalculateReservation(article, m_documentDate);
					// Reservations count only when positive, and they must fit within the new
					// quantity.
					if (reservation > 0 && reservation > txtNewAmount.DecValue)
					{
						string message = Commons.Utils.Str.FormatMessage(
							T.R("Nie możesz wydać takiej ilości, ze względu istniejące rezerwacje na @1 @2"),
							Fmt.Qty(reservation),
							lblUnit.Text);

						errorP.SetError(txtNewAmount, message);
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Wczytuje opis towaru z wybranej pozycji i podstawia cenę jednostkową
		/// </summary>
		/// <param name = "recalculate">Czy przeliczyć pole nowa ilość i wartość</param>
		/// <returns></returns>
		private void ReloadSupplies(bool recalculate)
		{
			string query = "Raporty.CenyZakupuDlaKorekty.sql";
			if (m_documentType == RRM.Remanent)
				query = "Raporty.CenyZakupuDlaRemanentu.sql";

			// The grid columns are used by index: 0 = delivery id, 1 = quantity taken (editable),
			// 2 = available quantity, 3 = price, 4 and 5 = series data, 8 = receipt number.
			db.BindGridSimple(dgvSupplies,
				query,
				new SqlParameter("@IDTowaru", lormenexArticles.SelectedID),
				new SqlParameter("@DataMax", m_documentDate.Subtract(new TimeSpan(0, 0, 0, 0, 1))),   // "Od 1 milisekundy wcześniej"
				new SqlParameter("@IDElementuRuchuMagazynowego", m_elementID),
				new SqlParameter("@IDRuchuMagazynowego", m_documentID));

			if (dgvSupplies.Columns.Count > 0)
				dgvSupplies.Columns[3].Visible = Ustawienia.WidocznoscCenZakupuWMagazynie;
			if (dgvSupplies.Columns.Count >= 5)
			{
				dgvSupplies.Columns[4].Visible = Ustawienia.Serie;
				dgvSupplies.Columns[5].Visible = Ustawienia.Serie;
			}

			foreach (DataGridViewColumn column in dgvSupplies.Columns)
			{
					if (column.Index != 1)
					{
						column.ReadOnly = true;
						column.DefaultCellStyle.BackColor = Color.WhiteSmoke;
					}
					if (column.Index == 1) column.Width = 50; // Nowa ilość
					if (column.Index == 2) column.Width = 50;
					if (column.Index == 3) column.Width = 50; // Cena
					if (column.Index == 4) column.Width = 70;
			}

			int rowCount = dgvSupplies.Rows.Count;
			// Fits the dialog to the row count. For example, with 3 rows and a 30 px button panel
			// the height is grpSupplies.Top + 90 + 110. It is capped at 90% of the screen's
			// working area.
			Height = grpSupplies.Top + 3*pnlButtons.Height + (rowCount + 2)*22;
			if (Screen.FromControl(this).WorkingArea.Height*0.90 < Height)
				Height = (int) (Screen.FromControl(this).WorkingArea.Height*0.90);

			decimal amount = 0;
			// An amount of zero or an unparsable amount leaves column 1 as loaded.
			if (recalculate && decimal.TryParse(txtNewAmount.Text, out amount) && amount > 0)
				RecalculateSupplies(amount);

			PrepareDeliveriesLimits();
		}

		/// <summary>
		/// Oblicza minimalną ilość, którą musi pobrać korekta z dostawy
		/// </summary>
		private void PrepareDeliveriesLimits()
		{
			// Rebuilt from scratch on every reload. Add throws if one delivery id appears twice in
			// the grid.
			m_deliveriesLimits.Clear();
			m_deliveriesLimitationDocuments.Clear();
			foreach (DataGridViewRow row in dgvSupplies.Rows)
			{
				int deliveryId = (int) row.Cells[0].Value;
				string docs = "";
				decimal amount = m_documentDAO.SumOfEmissionsForElement(deliveryId, m_documentDate, out docs);
				// Only deliveries with issues get a minimum. The others may go down to 0.
				if (amount > 0)
				{
					m_deliveriesLimits.Add(deliveryId, amount);
					m_deliveriesLimitationDocuments.Add(deliveryId, docs);
				}
			}
		}

		/// <summary>
		/// Wczytuje kontrolki zawierające konkretne informacje o towarze
		/// </summary>
		private void ReloadControlsValues()
		{
			int articleId = lormenexArticles.SelectedID;
			if (articleId == int.MinValue)
				return;

			using (dbReader r = new dbReader("Towar.SelectWithValue.sql",
				new SqlParameter("@IDTowaru", articleId),
				new SqlParameter("@DataMax", m_documentDate)))
			{
				if (r.Read())
				{
					// Wczytujemy pola tylko, jeżeli wybrano element
					lblUnit.Text = r.Column("NazwaJednostki");
					txtBarcode.Text = r.Column("KodKreskowy");
					// Old and new amount both start at the current stock, so a fresh line begins
					// as a zero correction.
					txtNewAmount.Text = txtOldAmount.Text = r.Column("IloscTowaru", Fmt.FormatIlosci());
					txtPrice.Text = r.Column("WartoscTowaru", Fmt.FormatCeny());
				}
			}

			txtNewAmount.Focus();
			ReloadSupplies(true);
			RecalculateValueAndPriceFields(false);
		}

		/// <summary>
		/// Przelicza pole wartość i cena
		/// </summary>
		/// <param name = "blockPrice">Czy blokować do przeliczania cenę, gdy przy korekcie ilości zostanie wykorzystana
		/// poprzednia cena jednostkowa</param>
		private void RecalculateValueAndPriceFields(bool blockPrice)
		{
			// The value is sum(column 1 × column 3), plus surplus × price when the amount grows.
			// For example, rows 2 @ 10 and 3 @ 20 give 80. At new 7 and old 5 with price 12, the
			// value is 104. At new 5, the price becomes 80 / 5 = 16.
			decimal oldValue = 0, deliveryAmountSum = 0;
			decimal newAmount = 0, oldAmount = 0;
			decimal.TryParse(txtOldAmount.Text, out oldAmount);
			decimal.TryParse(txtNewAmount.Text, out newAmount);

			// Pobieramy sumę wszystkich cen i sumę wszystkich dostaw
			foreach (DataGridViewRow row in dgvSupplies.Rows)
			{
				decimal newAmountDelivery = (decimal) row.Cells[1].Value;
				decimal price = (decimal) row.Cells[3].Value;

				oldValue += (newAmountDelivery*price);
				deliveryAmountSum += newAmountDelivery;
			}

			// Korygujemy wartość z odchyleniem ilości
			if (newAmount > oldAmount) // Nowa ilość jest większa
			{
				decimal price = 0;
				decimal.TryParse(txtPrice.Text, out price);

				oldValue += price*(newAmount - oldAmount);
			}

			else if (!blockPrice && newAmount != 0)
				txtPrice.Text = (oldValue/newAmount).ToString(Fmt.FormatCeny());

			txtValue.Text = oldValue.ToString(Fmt.FormatWartosci());
		}

		/// <summary>
		///  Ustawia pole deliveryAmount na komórkach w siatce 'dgvSupplies'
		/// </summary>
		private void RecalculateSupplies(decimal newAmount)
		{
			if (dgvSupplies.Rows.Count == 0) //Jeżeli nie było dostaw
				return;

			m_blockReloading = true;

			// Fills column 1 in the order DeliveryUtils returns. Any rest after that is 0. For
			// example, available 4 and 6 with amount 7 give 4 and 3. Quantity above the grid total
			// is not placed.
			foreach (DataGridViewRow row in DeliveryUtils.LifoFifoOrderReversed(dgvSupplies))
			{
				if (newAmount > 0) // dopóki jest towar do rozdzielenia
				{
					// Pobieramy ile chcemy pobrać z dostawy
					decimal deliveryAmount = (decimal) row.Cells[2].Value;
					if (deliveryAmount > newAmount)
						deliveryAmount = newAmount;

					row.Cells[1].Value = deliveryAmount;
					newAmount -= deliveryAmount;
				}
				else
					row.Cells[1].Value = 0;
			}
			m_blockReloading = false;
		}

		/// <summary>
		/// Wypełnia utworzony już obiekt dokument danymi z kontrolek
		/// </summary>
		private void FillDataObject()
		{
			// Reuses the element loaded by LoadData, so fields not set here keep their loaded
			// values.
			if (m_element == null)
				m_element = new CorrectionElement();

			m_element.ID = m_elementID;
			m_element.DocumentID = m_documentID;
			m_element.ArticleID = lormenexArticles.SelectedID;

			if (Ustawienia.Serie && txtSeries.Enabled) m_element.Series = txtSeries.Text;
			if (Ustawienia.Serie && chkExpDate.Enabled)
				m_element.ValidityDate = (DateTime) Csharp.IsNullObj(dtpExpDate.NullableValue, db.ERROR_DATE);

			m_element.Comment = txtComment.Text;

			decimal price = 0;
			// An unparsable price or amount leaves the element's previous value.
			if (decimal.TryParse(txtPrice.Text, out price))
				m_element.Price = price;

			decimal amount = 0;
			if (decimal.TryParse(txtNewAmount.Text, out amount))
				m_element.Amount = amount;
		}

		/// <summary>
		/// Zapisuje edytowany element Korekty do bazy danych
		/// </summary>
		/// <returns>Uchwyt do rekordu</returns>
		private bool SaveData()
		{
			FillDataObject();
			VerifyAmountField();

			errorP.SetError(lormenexArticles, "");

			if (m_element.ArticleID == int.MinValue)
			{
				errorP.SetError(lormenexArticles, T.R("Wybierz towar z listy."));
				return false;
			}

			if (m_element.Price < 0 && Ustawienia._WidocznoscCen())
			{
				errorP.SetError(txtPrice, T.R("Cena nie może być liczbą ujemną."));
				return false;
			}

			if (errorP.GetError(txtNewAmount) != "" || errorP.GetError(lblSupplies) != "")
			{
				MsgBox.ShowWarning("Wykryto błędy uniemożliwiające zapis danych");
				return false;
			}

			decimal newAmount, oldAmount;
			decimal.TryParse(txtOldAmount.Text, out oldAmount);
			decimal.TryParse(txtNewAmount.Text, out newAmount);

			// The product of amount and price may not exceed 99999999999 in either sign.
			if (Math.Abs(newAmount*m_element.Price) > 99999999999)
			{
				string error = T.R("Iloczyn ceny i ilości nie może być większy niż: ") + 99999999999;
				errorP.SetError(txtNewAmount, error);
				return false;
			}

			// Brak dostaw - ustawiamy widoczność z poziomu programu
			decimal delQty = 0;
			foreach (DataGridViewRow row in dgvSupplies.Rows)
				delQty += (decimal) row.Cells[2].Value;
			// When the deliveries cover the whole amount, no new stock is created, so series and
			// expiry are cleared.
			if (delQty >= newAmount)
			{
				m_element.ValidityDate = db.ERROR_DATE;
				m_element.Series = "";
			}

			// Zamrażamy ilości dostaw, uniemożliwiając jeszcze przed zapisem usunięcie dostaw lub
			// ustawienie ilości mniejszej niż suma z przedstawicieli, ale dopuszczając ilość większą.
			// Oraz sprawdzamy, czy wszystkie wskazane dostawy istnieją.
			m_documentDAO.VerifyDeliveries(m_documentType, m_element.ArticleID, m_elementID, m_documentDate,
				DeliveryUtils.FromGrid(dgvSupplies));

			// Wielozmienne pomocnicze
			bool checkSerials = true;
			List<string> newSerials = null;
			List<string> oldSerials = new List<string>();   // Potrzebne wyłącznie do remanentów
			Dictionary<int, decimal> selectedDeliveryIDs = DeliveryUtils.MapFromGrid(dgvSupplies);

			// Wykonujemy weryfikacje i pobrania numerów seryjnych, jeżeli towar obsługuje numery seryjne.
			if (Ustawienia.NumerySeryjne && m_serialsDAO.AllowSerials(m_element.ArticleID))
			{
				// Serial-numbered quantities must be whole. This also makes the (int) casts below
				// exact.
				if (Math.Floor(newAmount) != newAmount)
				{
					errorP.SetError(lormenexArticles, T.R("Ilość musi być liczbą całkowitą dodatnią."));
					return false;
				}

				if (newAmount > delQty)
				{
					DialogResult dr;
					// New serials are asked only for the surplus over the deliveries, newAmount -
					// delQty.
					frmSerialNumbersPZ frmSN = new frmSerialNumbersPZ(m_documentType, m_documentDate, m_elementID,
						m_element.ArticleID, (int) (newAmount - delQty),
						(m_documentType == RRM.Korekta && m_element != null && (m_element.Amount < 0)));
					// For a stock count, serials already on the deliveries are hidden from the
					// new-serial form. They are also verified and saved together with the element.
					if (m_documentType == RRM.Remanent)
					{
						foreach (DataGridViewRow row in dgvSupplies.Rows)
							oldSerials.AddRange(m_serialsDAO.GetSerialNumbersFromDelivery((int) row.Cells[0].Value));
						frmSN.HiddenSerials = oldSerials;
					}

					dr = frmSN.ShowDialog();
					// Cancel aborts the save. Any other result without serials leaves newSerials
					// null.
					if (dr == DialogResult.Cancel) // obsługa braku pobrania NS w oknie
						return false;
					else if (dr == DialogResult.OK)
					{
						if (frmSN.SerialNumbers.ContainsKey(m_element.ArticleID))
							newSerials = frmSN.SerialNumbers[m_element.ArticleID];
					}
				}
				else // (existingSupplyAmount >= amount)
				{
					// Existing serials are taken from deliveries, so verification below checks
					// them as Present (on stock), not as NotPresent like new ones.
					checkSerials = false;

					List<Delivery> deliveries = DeliveryUtils.FromGrid(dgvSupplies);
					if (deliveries != null && deliveries.Count > 0)
					{
						frmSerialNumbersWZ frmSN = new frmSerialNumbersWZ(deliveries, m_isNew ? -1 : m_elementID, m_element.ArticleID, m_documentDate,
							(m_documentType == RRM.Korekta && m_element != null && (m_element.Amount < 0))){
							AllowLooseMode = m_documentType == RRM.Remanent ? true : false, // Wydanie luzem obsługujemy tylko dla remanentów!
							Amount = (int) newAmount};
						if (frmSN.NeedToShowDialog())     // tylko jak cos wywal, jak jest za dużo to onim nie wiemy
						{
							if (frmSN.ShowDialog() == DialogResult.Cancel)
								return false;
						}

						Dictionary<int, List<string>> map = null;
						// A correction stores the reverse mapping, and a stock count stores the
						// direct one.
						if (m_documentType == RRM.Korekta)
							map = frmSN.ReverseSerialNumbers;
						else
							map = frmSN.SerialNumbers; // Remanent

						if (map.ContainsKey(m_element.ArticleID))
						{
							newSerials = map[m_element.ArticleID];
							if (frmSN.LooseMode) // tryb: wydanie luzem
							{
								// "Przeetykietowujemy" dostawy na podstawie wskazanych wcześniej wzorców dostaw
								DeliveryUtils.Reshuffle(selectedDeliveryIDs, frmSN.MapItemsToDeliveries[m_element.ArticleID]);
							}
						}
					}
				}
			}

			// Weryfikacja istnienia numerów seryjnych w bazie danych

			// Poprawka zestawu weryfikacji przy edycji remanentów.
			// Numery seryjne nieistniejące w bazie (nowe numery w remanencie) nie znajdują się na liście oldSerials i nie są
			// sprawdzane.
			if (newSerials != null)
				m_serialsDAO.VerifySerialNumbersPresence(m_elementID, m_element.ArticleID, newSerials,
					checkSerials ? SerialNumberStockRelation.NotPresent : SerialNumberStockRelation.Present,
					Magazyny.AktualnyMagazyn.Id, m_documentDate);
			if (oldSerials != null)
				m_serialsDAO.VerifySerialNumbersPresence(m_elementID, m_element.ArticleID, oldSerials,
					SerialNumberStockRelation.Present,
					Magazyny.AktualnyMagazyn.Id, m_documentDate);

			// Sprawdzamy, czy jest już w dokumencie element dla zaznaczonego towaru
			if (m_isNew && m_documentDAO.ContainsElement(m_documentID, m_element.ArticleID) &&
				MsgBox.ShowQuestion("Aktualny dokument zawiera już element dla zaznaczonego towaru. Czy chcesz go zastąpić?") == DialogResult.No)
				return false;

			m_documentDAO.RemoveDuplicates(m_documentID, m_element.ArticleID, m_elementID);

			// Zapisujemy element używając ustalonej w programie wewnętrznej listy dostawa -> ilość
			// (wspólnej dla zapisu numerów seryjnych i zachodzącej zmiany ilości towaru na dostawach)
			int elementId = m_documentDAO.SaveElement(m_element, selectedDeliveryIDs);
			// For an existing element the returned id is not used, so the check below applies to
			// the stored id.
			if (m_isNew)
				m_elementID = elementId;

			if (m_elementID == -1)
				throw new Exception(T.R("Procedura składowana zapisująca element zwróciła błąd!"));

			if (Ustawienia.WarehouseLocations)
			{
				// A location is stored only for a surplus. Otherwise it is cleared.
				if (newAmount > delQty && lormenexLocation.SelectedID != int.MinValue)
					db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateLocation.sql",
						new SqlParameter("@IDElementu", m_elementID),
						new SqlParameter("@IDWarehouseLocation", lormenexLocation.SelectedID));
				else
					db.SqlNonQuery("ElementuRuchuMagazynowego.UpdateLocation.sql",
						new SqlParameter("@IDElementu", m_elementID),
						new SqlParameter("@IDWarehouseLocation", DBNull.Value));
			}

			//Dedykowane
			if (DedicatedColumnsDAO.Instance.ExistForTable("ElementRuchuMagazynowego"))
				MyBinding.Save("ElementRuchuMagazynowego", uxDedicatedFields.Controls, "IDElementuRuchuMagazynowego",
					m_elementID);

			// Usuwamy analogicznie zapisane numery seryjne i dopisujemy NS pobrane
			if (!m_isNew) m_serialsDAO.DeleteSerialNumbers(m_elementID);
			if (newSerials != null)
			{
				m_serialsDAO.SaveSerialNumbers(m_elementID, newSerials);
				// Stock-count serials taken over from deliveries are saved with the element.
				if (oldSerials.Count > 0) m_serialsDAO.SaveSerialNumbers(m_elementID, oldSerials);

				m_serialsDAO.AssertSN(m_elementID);
			}

			return true;
		}

		/// <summary>
		/// Wczytuje dane dokumentu na podstawie uchwytu z bazy danych
		/// </summary>
		/// <returns></returns>
		private void LoadData()
		{
			// Stays set until the end, so the field assignments below do not trigger grid
			// recalculation.
			m_blockReloading = true;
			m_element = new CorrectionElement();
			m_element.ID = m_elementID;
			m_documentDAO.FillElement(m_element);

			lormenexArticles.SelectedID = m_element.ArticleID;
			// This sets old and new amount to the current stock and loads the grid once.
			ReloadControlsValues();

			txtComment.Text = m_element.Comment;
			txtPrice.Text = m_element.Price.ToString(Fmt.FormatCeny());

			txtSeries.Text = m_element.Series;
			dtpExpDate.NullableValue = m_element.ValidityDate;
			chkExpDate.Checked = m_element.ValidityDate != db.ERROR_DATE;

			if (Ustawienia.WarehouseLocations)
				lormenexLocation.SelectedID = m_element.Location;

			// Przeliczamy aktualny stan
			ReloadSupplies(false);

			// Column 1 becomes column 2 minus the loaded column 1. For example, 10 and 3 give 7.
			foreach (DataGridViewRow row in dgvSupplies.Rows)
				row.Cells[1].Value = (decimal) row.Cells[2].Value - (decimal) row.Cells[1].Value;
			// Hides the delivery id column. Code still reads it by index.
			dgvSupplies.Columns[0].Visible = false;

			// A stock count shows the saved quantity. A correction keeps the current stock, which
			// holds the line's own change, so its old stock is that stock without the line.
			if (m_documentType == RRM.Remanent) // w remanentach dajemy poprzednią wartość
				txtNewAmount.Text = m_element.Amount.ToString(Fmt.FormatIlosci());
			else
				txtOldAmount.Text = (txtNewAmount.DecValue - m_element.Amount).ToString(Fmt.FormatIlosci());

			// Przeliczamy aktualną cenę
			decimal totalSum = 0;
			decimal totalAmount = 0;
			foreach (DataGridViewRow row in dgvSupplies.Rows)
			{
				totalAmount += (decimal) row.Cells[2].Value;
				totalSum += ((decimal) row.Cells[3].Value)*((decimal) row.Cells[2].Value);
			}

			if (totalAmount < m_element.Amount) //edge case dla korekty rozchodowej (plus czytaj: błędne wpisywanie dostaw pozytywnych)
			{
				// The price is chosen so that the whole line keeps its saved value. For example,
				// 10 units @ 5 = 50, and deliveries hold 6 units worth 18, so (50 − 18) / 4 = 8.
				// The condition above keeps the divisor positive.
				decimal newLastDeliveryPrice = (m_element.Price*m_element.Amount - totalSum)/(m_element.Amount - totalAmount);
				txtPrice.Text = newLastDeliveryPrice.ToString(Fmt.FormatCeny());
			}

			if (Ustawienia.WarehouseLocations)
			{
				// A location can be chosen only for lines that add stock.
				lormenexLocation.ReadOnly = m_element.Amount <= 0;
				btnAddLocation.Enabled = !lormenexLocation.ReadOnly;
			}

			RecalculateValueAndPriceFields(false);

			m_blockReloading = false;
		}

		private void btnSaveAndPrint_Click(object sender, EventArgs e)
		{
			SaveAndPrintClicked = true;
			// Without an article there is nothing to save, so the dialog just closes.
			if (lormenexArticles.SelectedID == int.MinValue)
			{
				btnCancel.PerformClick();
				return;
			}
			btnOK.PerformClick();
		}

		private void chkExpDate_CheckedChanged(object sender, EventArgs e)
		{
			dtpExpDate.Enabled = chkExpDate.Checked;
			if (chkExpDate.Checked)
				dtpExpDate.NullableValue = dtpExpDate.Value;
			else
				dtpExpDate.NullableValue = null;
		}

		#endregion
	}
}
