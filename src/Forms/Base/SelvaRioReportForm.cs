using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.UI.Dialogs;
using magazyn.MIRALIO.UI.Forms;

namespace magazyn.Forms.Base
{
    /// <summary>
    /// Bazowa forma raportów: nazwa raportu, siatka z wynikami i przyciski wydruku
    /// (standardowy wydruk siatki oraz własne szablony MIRALIO z nagłówkiem z filtrów raportu).
    /// </summary>
    public class SelvaRioReportForm : SelvaRioForm
    {
        private string m_reportName = "";
        private DynamicGridCtrl m_dynamicGrid;
        private TemplateType m_reportTemplateType = TemplateType.Raporty;

        public SelvaRioReportForm() : base()
        {
        }

        /// <summary>
        /// Nazwa raportu: tytuł wydruku.
        /// </summary>
        [DefaultValue("")]
        public string ReportName
        {
            get { return m_reportName; }
            set { m_reportName = value ?? ""; }
        }

        /// <summary>
        /// Siatka z wynikami raportu.
        /// </summary>
        [DefaultValue(null)]
        public DynamicGridCtrl DynamicGrid
        {
            get { return m_dynamicGrid; }
            set { m_dynamicGrid = value; }
        }

        /// <summary>
        /// Typ szablonów MIRALIO, z których korzysta raport.
        /// </summary>
        [DefaultValue(TemplateType.Raporty)]
        public TemplateType ReportTemplateType
        {
            get { return m_reportTemplateType; }
            set { m_reportTemplateType = value; }
        }

        /// <summary>
        /// Pola nagłówka wydruku: nazwa filtra i jego wartość. Raporty podają w nich bieżące filtry.
        /// </summary>
        protected virtual Dictionary<string, string> GenerateFieldsMap()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Włącza na pasku siatki przycisk "Drukuj" z wydrukiem standardowym i własnymi szablonami.
        /// Zapytanie nagłówka szablonu jest budowane z pól raportu przy każdym otwarciu menu,
        /// więc zawsze odpowiada bieżącym filtrom.
        /// </summary>
        protected void PreparePrintoutButtons(GridToolbarCtrl gridToolbar)
        {
            if (gridToolbar == null) return;

            gridToolbar.ShowBtnPrint = false;
            gridToolbar.ShowBtnDropDownPrint = true;
            gridToolbar.InitDropDownDedicatedPrintoutTemplates(ReportTemplateType, PrepareSqlQuery(GenerateFieldsMap()));

            ToolStripDropDownButton btnPrint = gridToolbar.Items.OfType<ToolStripDropDownButton>().FirstOrDefault(b => b.Name == "D&rukuj");
            if (btnPrint != null)
            {
                btnPrint.DropDownOpening += (o, e) =>
                    gridToolbar.InitDropDownDedicatedPrintoutTemplates(ReportTemplateType, PrepareSqlQuery(GenerateFieldsMap()));
            }
        }

        /// <summary>
        /// Zapytanie jednowierszowe z literałów: nazwa raportu i pola nagłówka jako kolumny.
        /// </summary>
        private string PrepareSqlQuery(Dictionary<string, string> map)
        {
            string fields = "'" + SqlUtils.SecureString(T.R(ReportName)) + "' AS [" + SqlUtils.SecureString(T.R("Nazwa raportu")) + "]";
            foreach (KeyValuePair<string, string> field in map)
            {
                fields += " , '" + SqlUtils.SecureString(field.Value ?? "") + "' AS [" + SqlUtils.SecureString(field.Key) + "]";
            }
            return "SELECT " + fields;
        }

        /// <summary>
        /// Otwiera projektant MIRALIO dla szablonu raportu (-1: nowy szablon): nagłówek z pól
        /// raportu, elementy z bieżącego zapytania siatki.
        /// </summary>
        protected void PerformDedicatedMIRALIODesign(DynamicGridCtrl grid, int templateId)
        {
            if (grid == null || !grid.IsBinded)
                return;

            using (db.GetConnection())
            {
                Cursor = Cursors.WaitCursor;
                MIRALIOMainForm form = new MIRALIOMainForm();
                form.Initialize(ReportTemplateType, db.GetConnection(), PrepareSqlQuery(GenerateFieldsMap()), new SubQuery[] { PrepareSubQuery(grid) });
                if (templateId != -1)
                {
                    form.Open(templateId);
                }
                Cursor = Cursors.Default;
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Drukuje raport według własnego szablonu MIRALIO.
        /// </summary>
        protected void PerformDedicatedPrintout(DynamicGridCtrl grid, int templateId)
        {
            if (grid == null || !grid.IsBinded)
                return;

            try
            {
                Cursor = Cursors.WaitCursor;
                String result = new TemplatePrinting().PrintTemplate(templateId, PrepareSqlQuery(GenerateFieldsMap()), new SubQuery[] { PrepareSubQuery(grid) }, -1);
                if (result != "")
                {
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", result);
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Elementy wydruku: zapytanie siatki z jej parametrami.
        /// </summary>
        private SubQuery PrepareSubQuery(DynamicGridCtrl grid)
        {
            SqlParameter[] sqlParameters = null;
            String query = grid.PreparePureSqlStatement(out sqlParameters);
            if (String.IsNullOrEmpty(query))
                return null;

            List<SqlParameter> l = new List<SqlParameter>();
            l.AddRange(grid.DAO.SqlParameters);
            l.AddRange(sqlParameters);
            return new SubQuery(T.R("Elementy"), query, l.ToArray());
        }

        public override string GetPrintoutTitle()
        {
            return Str.IsEmpty(ReportName) ? base.GetPrintoutTitle() : T.R(ReportName);
        }

        public override string GetPrintoutSubitle()
        {
            return string.Join(", ", GenerateFieldsMap().Select(f => f.Key + ": " + f.Value));
        }
    }
}
