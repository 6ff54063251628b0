/*
 * Updates header fields of existing documents of one type from a spreadsheet, one row at a time.
 * PreImport refuses to start unless the identifying column is mapped. ImportRow finds the document
 * by number, or by the column chosen in the options dialog, then writes date, remarks, status and
 * dedicated columns. Rows with no matching document are traced and skipped, and DAO failures are
 * rethrown as ImportError carrying the row index.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Documents;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using magazyn.Forms.Import;

namespace magazyn.Forms.Documents.Import {
	public class frmUpdateDocumentFields : magazyn.Forms.Import.frmImportBase {
		RRM m_docType;
		IDocumentDAO m_dao;

		// kolumna używana do zidentyfikowania dokumentu do zaktualizowania
		string m_customIdentCol = "NrDokumentu";

		public frmUpdateDocumentFields(RRM docType) : base (SzablonyImportu.DocumentHeaders(docType)) {
			m_docType = docType;
			m_dao = DocumentDAOFactory.CreateDAO(docType);

			// uwzględnij przycisk do wyboru opcji
			ShowBtnOptions = true;

			BtnOpenText = T.R("1. Wczytaj listę dokumentów z pliku Microsoft Excel");
			BtnImportText = T.R("3. Aktualizuj...");
		}

		/// <summary>
		/// Stops the whole import before any row is processed when the identifying column is not
		/// mapped.
		/// </summary>
		protected override bool PreImport(Dictionary<string, int> mapColumnToIndex) {
			if (!mapColumnToIndex.ContainsKey(m_customIdentCol)) {
				MsgBox.ShowWarning("Brak wymaganej kolumny pozwalającej na identyfikację dokumentu.");
				return false;
			}

			return base.PreImport(mapColumnToIndex);
		}

		protected override bool ImportRow(int rowInx, Dictionary<string, object> mapMetaColumnToValue) {
			string nrDokumentu = CellValueToString("NrDokumentu", mapMetaColumnToValue);
			DateTime date = CellValueToDate("Data", mapMetaColumnToValue);
			string remarks = CellValueToString("Uwagi", mapMetaColumnToValue);
			string columnIdentValue = CellValueToString(m_customIdentCol, mapMetaColumnToValue);
			string status = CellValueToString("Status", mapMetaColumnToValue);

			int docID = -1;

			// The number is matched through the name lookup, and any other identifying column
			// through a column-value search.
			if (m_customIdentCol == "NrDokumentu") {
				// szukaj dokumentu po numerze
				docID = m_dao.FindDocumentByName(nrDokumentu);
			} else {
				docID = m_dao.FindDocumentByColumnValue(m_docType, m_customIdentCol, columnIdentValue);
			}

			if (docID == -1) {
				Trace.TraceWarning("Brak dokumentu dla podanych parametrów wyszukiwania: " + m_customIdentCol);
				return false;
			}

			try {
				// db.ERROR_DATE leaves the date unchanged. Transfer types are verified first, and
				// an exception from that check ends in the catch below.
				if (date != db.ERROR_DATE) {
					if (DocHlpr.IsWarehouseTransferType(m_docType)) {
						(m_dao as DocumentDAO).VerifyDocumentDate(m_docType, docID, date);
					}

					m_dao.SetDocumentDate(docID, date);
				}

				// Only null skips remarks or status; an empty string still overwrites them.
				if (remarks != null) {
					m_dao.SetDocumentRemarks(docID, remarks);
				}

				if (status != null) {
					m_dao.UpdateDocumentStatus(docID, status);
				}

				// uaktualnij dedykowane kolumny
				foreach (DedicatedColumn x in DedicatedColumnsDAO.Instance.GetDedicatedColumns(DedicatedColumnTables.DedicatedTableForDocumentType(m_docType), true, m_docType)) {
					// The identifying column is not rewritten, and a null cell is stored as an
					// empty string.
					if (x.Column != m_customIdentCol && mapMetaColumnToValue.ContainsKey(x.Column)) {
						m_dao.Update(docID, x.Column, (mapMetaColumnToValue[x.Column] == null) ? "" : mapMetaColumnToValue[x.Column].ToString());
					}
				}
			} catch (Exception e1) {
				throw new ImportError(Str.Fmt(T.R("Błąd podczas aktualizacji dokumentu w wierszu @1: @2"), rowInx, e1.Message));
			}

			return true;
		}

		protected override void OnBtnOptionsClicked() {
			frmImportDocumentOptions frm = new frmImportDocumentOptions(m_customIdentCol, m_docType);

			// The chosen column applies to all later imports from this form instance.
			if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
				m_customIdentCol = frm.CustomIdentColumn;
			}
		}
	}
}
