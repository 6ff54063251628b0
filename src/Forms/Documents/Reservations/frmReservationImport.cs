/*
 * Imports reservation items from a spreadsheet into the reservation document whose ID is passed to
 * the constructor. The base import form loads the file and maps columns, then calls PreImport once
 * to check the mapping, ImportRow for each row and PostImport at the end. Each row is turned into
 * a ReservationElement by ExtractReservationImportData and saved through the reservations DAO. The
 * "omit zero quantity" option is read from the saved settings, can be changed in the options
 * dialog, and is written back only after an import.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO.Documents;
using magazyn.Forms.Import;
using magazyn.Logika.Model.Elements;
using magazyn.Forms.Utils;


namespace magazyn.Forms.Documents.Reservations {

	internal class frmReservationImport : frmImportBase {

		private RRM m_docType;
		private System.DateTime m_docDate;
		private bool m_omitZeroQty;

		private ReservationsDAO m_dao = new ReservationsDAO();
		private int m_docID = -1;


		/// <summary>
		/// The document ID given here is written into every imported element, so items always land
		/// on that document.
		/// </summary>
		public frmReservationImport(int docID, RRM docType, DateTime docDate) : base(SzablonyImportu.Rezerwacje(true)) {
			m_docID = docID;
			m_docType = docType;
			m_docDate = docDate;

			BtnOpenText = T.R("1. Wczytaj listę Towarów z pliku Microsoft Excel");
			BtnImportText = T.R("3. Import Towarów");
			LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");
			Text = T.R("Import elementów rezerwacji");
			ShowBtnOptions = true;
			// Seeds the option from stored settings; the options dialog may change it later.
			m_omitZeroQty = LoadSettingBool("OmitZeroQty");
		}


		/// <summary>
		/// Unless a custom identification column is set, the mapping must include a name or barcode
		/// column; otherwise the import stops before any row is read.
		/// </summary>
		protected override bool PreImport(Dictionary<string, int> mapColumnToIndex) {
			if (!IsCustomItemIdentification && !mapColumnToIndex.ContainsKey("Nazwa") && !mapColumnToIndex.ContainsKey("KodKreskowy")) {
				MsgBox.ShowWarning("Brak wybranych kolumn pozwalających na identyfikację towaru.");
				return false;
			}

			return base.PreImport(mapColumnToIndex);
		}


		/// <summary>
		/// Returns false when the row is skipped, either because extraction failed or because the
		/// quantity is zero and zero rows are omitted; otherwise the element is saved at once.
		/// </summary>
		protected override bool ImportRow(int rowIndex, Dictionary<string, object> mapMetaColumnToValue) {
			var data = ExtractReservationImportData(rowIndex, mapMetaColumnToValue);
			if (data == null)
				return false;

			if (data.Amount == 0 && m_omitZeroQty)
				return false;

			m_dao.SaveElement(data);
			return true;
		}
		

		#region extract

		/// <summary>
		/// Returns null when the row must be skipped, after showing a warning with the row index. A
		/// missing quantity cell defaults to 0, so such a row passes the negative check and is
		/// imported with amount 0 unless zero rows are omitted.
		/// </summary>
		private ReservationElement ExtractReservationImportData(int rowIndex, Dictionary<string, object> mapMetaColumnToValue) {
			string itemName = CellValueToString("Nazwa", mapMetaColumnToValue);
			string itemBarcode = CellValueToString("KodKreskowy", mapMetaColumnToValue);
			decimal amount = CellValueToDecimal("Ilosc", mapMetaColumnToValue, 0m);
			string comment = CellValueToString("Uwagi", mapMetaColumnToValue);

			var item = new ReservationElement();
			item.DocumentID = m_docID;
			
			// towar
			if (!IsCustomItemIdentification && Str.IsEmpty(itemName) && Str.IsEmpty(itemBarcode)) {
				MsgBox.ShowWarning("Brak danych dotyczących towaru w wierszu @1. Pomijam wiersz.", rowIndex);
				return null;
			}

			// ilość
			if (amount < 0) {
				MsgBox.ShowWarning("Błąd w wierszu @1: ilość nie może być liczbą ujemną.", rowIndex);
				return null;
			}

			// identyfikujemy i ustawiamy
			int s_artId = IdentifyItem(itemName, itemBarcode, Magazyny.AktualnyMagazyn.Id, mapMetaColumnToValue);
			if (s_artId == -1) // check error
				return null;
			item.ArticleID = s_artId;

			item.Amount = amount;
			item.Comment = comment;

			return item;
		}

		#endregion


		protected override void OnBtnOptionsClicked() {
			var frm = new frmImportOptions(CustomItemIdentCol);
			frm.ShowOption_OmitZeroQty = true;
			frm.OmitZeroQty = m_omitZeroQty;

			if (frm.ShowDialog(this) == DialogResult.OK) {
				CustomItemIdentCol = frm.CustomIdentColumn;
				m_omitZeroQty = frm.OmitZeroQty;
			}
		}


		protected override void OnFormClosed(FormClosedEventArgs e) {
			base.OnFormClosed(e);
		}


		/// <summary>
		/// Runs after the import, so an option changed in the dialog but followed by no import is
		/// not stored.
		/// </summary>
		protected override void PostImport() {
			base.PostImport();
			SaveSetting("OmitZeroQty", m_omitZeroQty);
		}



	}
}
