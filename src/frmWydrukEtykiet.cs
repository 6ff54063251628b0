/*
 * Shows a dialog for printing labels or exporting them to PDF for the rows returned by m_sql. The
 * template list is filtered by template type and optional subtype. When the form loads, it fills
 * the template combo and picks the default template, falling back to the first item. It also
 * restores the checked print menu item from saved settings and the copy count from a static field.
 * On close, both values are written back. The print-preview, direct-print and PDF actions all pass
 * the selected template id, m_sql and the copy count to TemplatePrinting and show any non-empty
 * error string returned.
 */
using System;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.MIRALIO;
using magazyn.MIRALIO.UI.Forms;
using magazyn.Forms;
using magazyn.Logika.Helpers;
using magazyn.Controls;
using magazyn.Forms.Base;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn
{
	public partial class frmWydrukEtykiet : SelvaRioForm
	{
		#region Construction and Destruction

		/// <summary>
		/// This is the settings key for the checked popup menu item, which chooses between preview
		/// and direct print; it is written on close and read on load.
		/// </summary>
		private const string SelectedPrintMenuIndex = "SelectedPrintMenuIndex";

		/// <summary>
		/// The field is static, so the copy count carries over between instances in the same
		/// process; its starting value of 1 matches the control's minimum.
		/// </summary>
		private static decimal _static_Copies = decimal.One;

		public string TemplateSubType
		{
			get { return this.m_templateSubType; }
			set { this.m_templateSubType = value; }
		}

		public frmWydrukEtykiet(TemplateType templateType, string sql)
			: this((int)templateType, sql)
		{
		}

		private int m_IDTypuSzablonu = 1;
		private string m_sql = "";
		private string m_templateSubType = "";

		public frmWydrukEtykiet(int idTypuSzablonu, string sql)
		{
			m_IDTypuSzablonu = idTypuSzablonu;
			m_sql = sql;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			T.Translate(this);
			this.SizePersistenceFlags = SPF_IGNORE_ALL;
		}

		public frmWydrukEtykiet(int idTypuSzablonu, string sql, string title) : this(idTypuSzablonu, sql)
		{
			this.Text = title;
		}

		#endregion

		#region Form Events

		private void frmWydrukEtykiet_Load(object sender, EventArgs e)
		{
			BindCmbTemplate();
			// If the default template is not in the bound list, SelectedValue stays null and the
			// first item is chosen instead.
			cmbTemplate.SelectedValue = TemplatesHelper.GetDefaultTemplate((TemplateType)m_IDTypuSzablonu, this.TemplateSubType);
			if (cmbTemplate.SelectedValue == null && cmbTemplate.Items.Count > 0)
			{
				cmbTemplate.SelectedIndex = 0;
			}
			int selectedIndex = LoadSettingInt(SelectedPrintMenuIndex);
			// A value of -1 is treated as having no stored choice, which leaves the designer
			// default (preview) checked.
			if (selectedIndex != -1)
			{
				this.pbtnPrint.SetItemChecked(selectedIndex);
			}
			numCopies.Value = _static_Copies;
			WidocznoscKontrolek.UstawDlaObiektu(this);
		}

		private void BindCmbTemplate()
		{
			string query = "Szablony.Select.sql";
			// A non-empty subtype switches to the query that filters by subtype; both parameters
			// are passed either way.
			if (!Str.IsEmpty(this.TemplateSubType))
			{
				query = "Szablony.SelectWithSubType.sql";
			}
			db.BindCombo(cmbTemplate, query, "IDSzablonu", "NazwaSzablonu",
				new System.Data.SqlClient.SqlParameter[]
				{
					new System.Data.SqlClient.SqlParameter("@IDTypuSzablonu", m_IDTypuSzablonu),
					db.Par("@SubType", TemplateSubType)
				});
		}

		#endregion

		#region Event Handlers

		private void btnEdytor_Click(object sender, EventArgs e)
		{
			try
			{
				MIRALIOMainForm frm = new MIRALIOMainForm();
				frm.TemplateSubType = this.TemplateSubType;
				frm.Initialize((TemplateType)m_IDTypuSzablonu, db.GetConnection(), m_sql);

				int templateId = ComboHelper.GetSelectedValueInt(cmbTemplate);
				// The editor opens the selected template only when there is a selection; -1 means
				// none.
				if (templateId != -1)
					frm.Open(templateId, (int)numCopies.Value);
				frm.ShowDialog();
				// The editor may have added or changed templates, so the list is rebound before
				// selecting the editor's template, or the default when m_ID is 0.
				BindCmbTemplate();
				if (frm.m_ID != 0)
				{
					cmbTemplate.SelectedValue = frm.m_ID;
				}
				else
				{
					cmbTemplate.SelectedValue = TemplatesHelper.GetDefaultTemplate((TemplateType)m_IDTypuSzablonu, this.TemplateSubType);
				}
			}
			catch (Exception ex)
			{
				MsgBox.ShowError(ex, "Błąd przy uruchomieniu Edytora Etykiet");
			}
		}

		private void btnPDF_Click(object sender, EventArgs e)
		{
			// With no selection the action silently does nothing; the cast below expects an int
			// value.
			if (cmbTemplate.SelectedValue == null)
			{
				return;
			}

			TemplatePrinting printing = new TemplatePrinting();
			string error = printing.ExportToPDF((int)cmbTemplate.SelectedValue, m_sql, (int)numCopies.Value);
			if (error != "")
			{
				MsgBox.ShowError("Wystąpił błąd podczas generowania PDF: @1", error);
			}
		}

		private void bntCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmWydrukEtykiet_FormClosed(object sender, FormClosedEventArgs e)
		{
			// A negative index means no item is checked, so the stored setting is not overwritten.
			int selectedIndex = this.pbtnPrint.GetCheckedItemIndex();
			if (selectedIndex >= 0)
			{
				SaveSettingInt(SelectedPrintMenuIndex, selectedIndex);
			}
			_static_Copies = numCopies.Value;
		}

		private void ctxPrintPreview_Click(object sender, EventArgs e)
		{
			if (cmbTemplate.SelectedValue == null)
			{
				return;
			}

			TemplatePrinting printing = new TemplatePrinting();
			string error = printing.PrintTemplate((int)cmbTemplate.SelectedValue, m_sql, (int)numCopies.Value);
			if (error != "")
			{
				MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
			}
		}

		private void ctxPrint_Click(object sender, EventArgs e)
		{
			if (cmbTemplate.SelectedValue == null)
			{
				return;
			}
			TemplatePrinting printing = new TemplatePrinting();
			// This is the same path as the preview handler, except that ShowPreview is turned off
			// so output goes straight to the printer.
			printing.ShowPreview = false;
			string error = printing.PrintTemplate((int)cmbTemplate.SelectedValue, m_sql, (int)numCopies.Value);
			if (error != "")
			{
				MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", error);
			}
		}

		private void frmWydrukEtykiet_KeyPress(object sender, KeyPressEventArgs e)
		{
            if (e.KeyChar == '\r')
                pbtnPrint.PerformClick();
		}

		private void cmbTemplate_KeyPress(object sender, KeyPressEventArgs e)
		{
            // Enter in the template list triggers the print button, the same as the form-level
            // handler.
            if (e.KeyChar == '\r')
                pbtnPrint.PerformClick();
        }

		#endregion
	}
}
