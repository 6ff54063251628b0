/*
 * Creates an advance invoice in one of three modes: standalone, next in an existing chain, or
 * final. On load, the grid lists non-final advance invoices for the current warehouse and the
 * given document type. On OK, the grid's selected row becomes the parent unless a new standalone
 * invoice is chosen. The DAO creates the document, and the new ID and type are kept in InvoiceID
 * and InvoiceType for the caller once the dialog returns OK. The radio buttons enable the grid
 * only when a parent must be picked.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers;

namespace magazyn.Forms.Documents.Invoices {
	public partial class frmNewAdvanceInvoice : Form {
		InvoiceDAO m_dao;
		RRM m_docType = RRM.FakturaZaliczkowa;
		/// <summary>
		/// Stays -1 until CreateAdvanceInvoice succeeds.
		/// </summary>
		int m_invoiceID = -1;

		public int InvoiceID {
			get { return m_invoiceID; }
		}

		RRM m_invoiceType = RRM.FakturaZaliczkowa;
		/// <summary>
		/// Typ faktury zwracanej w wyniku działania okna; jeżeli nie zmieniany, będzie taki jak w konstruktorze
		/// </summary>
		public RRM InvoiceType {
			get { return m_invoiceType; }
			set { m_invoiceType = value; }
		}

		public frmNewAdvanceInvoice( RRM docType ) {
			m_invoiceType = m_docType = docType;
			InitializeComponent();
			T.Translate( this );
			m_dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO( RRM.FakturaZaliczkowa );
		}

		#region Event handlers

		private void frmNewAdvanceInvoice_Load( object sender, EventArgs e ) {
			gridToolbar.ShowHintTextBox( "Numer faktury", 150 );
			dgInvoices.BindFromFile( "Invoices.NotFinalAdvanceInvoices.sql", "IDInvoice",
				new SqlParameter( "@WarehouseID", Magazyny.AktualnyMagazyn.Id ),
				new SqlParameter( "@AdvanceInvoiceType", (int)m_docType ) );
		}

		private void btnOK_Click( object sender, EventArgs e ) {
			try {
				int parentID = -1;
				RRM invoiceType = m_invoiceType;

				// Anything but the new-invoice option, including no option checked, needs a
				// selected parent row.
				if ( !rbNewAdvance.Checked ) {
					parentID = dgInvoices.GetSelectedRowID();
					if ( parentID == -1 ) {
						MsgBox.ShowWarning( "Proszę zaznaczyć fakturę, z którą ma zostac powiązana nowa faktura." );
						return;
					}

					if ( rbFinalAdvance.Checked ) {
						invoiceType = RRM.FakturaZaliczkowaKoncowa;
						// For a non-basic document type, the final type comes from the related
						// type configured for it instead of the basic final type.
						if ( !m_docType.IsBasicType() ) {
							invoiceType = (RRM)DocumentTypeManager.Instance[m_docType].RelatedTypeID;
						}
					}
				}

				m_invoiceID = m_dao.CreateAdvanceInvoice( parentID, invoiceType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika );
				// Assigned only after creation succeeds, so a failed attempt leaves InvoiceType as
				// it was.
				m_invoiceType = invoiceType;
				this.DialogResult = DialogResult.OK;
				this.Close();
			} catch ( Exception ex ) {
				// The dialog stays open, so the user can retry or cancel.
				MsgBox.ShowError( ex, "Nie udało się utworzyć dokumentu: @1", ex.Message );
			}
		}

		private void rbNewAdvance_CheckedChanged( object sender, EventArgs e ) {
			UpdateControls();
		}

		private void rbNextAdvance_CheckedChanged( object sender, EventArgs e ) {
			UpdateControls();
		}

		private void rbFinalAdvance_CheckedChanged( object sender, EventArgs e ) {
			UpdateControls();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Reaguje na zmianę zaznaczenia radiobutton'a w wyborze typu faktury zaliczkowej.
		/// </summary>
		private void UpdateControls() {
			dgInvoices.Enabled = rbFinalAdvance.Checked || rbNextAdvance.Checked;
		}

		#endregion
	}
}
