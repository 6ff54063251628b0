using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.GridToolbar;
using magazyn.MIRALIO.UI.Dialogs;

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
