/*
 * Report form that lists goods for the current warehouse, filtered by movement type, contractor
 * and date range. The constructor binds the movement-type combo, selects value 1 and binds the
 * contractor box to match. Refreshes triggered before Load do nothing because m_zdarzenia is still
 * false. After Load, any change of movement type, contractor or dates, and any RefreshView event,
 * rebinds the grid through OdswiezWyniki. That method also rebuilds the Tag header text, while
 * GenerateFieldsMap supplies the fields for printouts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.Forms.Base;
using magazyn.Commons.Utils;
using magazyn.Logika.Helpers;
using magazyn.Logika.Binding;
using magazyn.Logika.Modules;
using magazyn.Commons.Events;

namespace magazyn
{
    public class frmTowaryDlaKontrahenta : SelvaRioReportForm
    {
        /// <summary>
        /// Gate for OdswiezWyniki. It stays false during construction and is set in Load, so the
        /// grid is bound only after the form is loaded.
        /// </summary>
        private bool m_zdarzenia;
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDaty;
        private ComboBox cmbRodzajuRuchu;
        private magazyn.HintTextBoxNS.HintTextBox cmbKlient;
        private GroupBox grpWyniki;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private magazyn.GridToolbar.GridToolbarCtrl mnuResults;

        public frmTowaryDlaKontrahenta()
        {
            InitializeComponent();
            T.Translate(this);
            db.BindComboT(cmbRodzajuRuchu, "RodzajuRuchuMagazynowego.Combo.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
            ModuleManager.SetUpDocumentsComboBox(cmbRodzajuRuchu);
            ComboHelper.SelectItemWithValue(cmbRodzajuRuchu, 1);
            // Binds the contractor source for the preselected type. The grid refresh inside this
            // call is skipped because m_zdarzenia is still false.
            ZmienionoRodzajruchu();
        }
        private void frmTowaryDlaKontrahenta_Load(object sender, EventArgs e)
        {
            PreparePrintoutButtons(mnuResults);
            // Must be set before the OdswiezWyniki call below; otherwise the first load would bind
            // nothing.
            m_zdarzenia = true;
            OdswiezWyniki();
            WidocznoscKontrolek.UstawDlaObiektu(this);
        }
        private void cmbRodzajRuchu_SelectedIndexChanged(object sender, EventArgs e)
        {
            ZmienionoRodzajruchu();
        }
        private void ZmienionoRodzajruchu()
        {
            if (cmbRodzajuRuchu.SelectedItem != null)
            {
                // The contractor list is filtered by the selected movement type, so changing the
                // type replaces the choices.
                cmbKlient.BindFromFile(
                    @"Kontrahent.LORMENEXTypRuchu.sql",
                    "IDKontrahenta",
                    "Nazwa",
                    new SqlParameter("@IDRodzajuRuchuMagazynowego", ((ComboItem)cmbRodzajuRuchu.SelectedItem).Value)
                );
            }

            OdswiezWyniki();
        }
        private void treDaty_WybranoDaty(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }
        private void mnuResults_BtnHistoryClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
        {
            Forms.Articles.frmArticlesHistory towar = new Forms.Articles.frmArticlesHistory(e.SelectedRowID);

            Program.g_FormaGlowna.OtworzFormeElementowMagazynowych(towar);
        }
        private void frmTowaryDlaKontrahenta_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Skipped when the toolbar is already gone, so it is not disposed twice.
            if (mnuResults != null && !mnuResults.IsDisposed)
                mnuResults.Dispose();
        }
        private void grdResults_Resize(object sender, EventArgs e)
        {
            // Reloads only once data is bound, keeping the current page and selection.
            if (grdResults.IsBinded)
                grdResults.ReloadData(magazyn.DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
        }
        private void OdswiezWyniki()
        {

            if (m_zdarzenia)
            {
                mnuResults.ShowHintTextBox("Towar", 100);
                grdResults.AddSummedColumn("Ilość", T.R("Ilość razem:"));
                // The value column is summed when prices are visible and hidden otherwise. Column
                // setup is repeated on every refresh.
                if (Ustawienia._WidocznoscCen())
                    grdResults.AddSummedColumn("Wartość", T.R("Wartość razem:"));
                else
                    grdResults.HideColumn("Wartość");

                if (!Ustawienia.GrupyKosztow)
                    grdResults.HideColumn("Grupa kosztów");

                grdResults.BindFromFile(
                    "Raporty.TowaryDlaKontrahenta.sql",
                    "IDTowaru",
                    new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
                    new SqlParameter("@IDKontrahenta", SqlUtils.NullableLORMENEX(cmbKlient.SelectedID)),
                    new SqlParameter("@IDRodzajuRuchuMagazynowego", ((ComboItem)cmbRodzajuRuchu.SelectedItem).Value),
                    new SqlParameter("@dataMin", treDaty.DataOd),
                    new SqlParameter("@dataMax", treDaty.DataDo)
                );
                // Example: warehouse A and type B give "Magazyn:A   Rodzaj ruchu:B". When a
                // contractor C is chosen, "   Kontrahent:C" is appended.
                Tag = T.R("Magazyn:") + Magazyny.AktualnyMagazyn.Nazwa + "   " +
                      T.R("Rodzaj ruchu:") + cmbRodzajuRuchu.Text;

                if (cmbKlient.SelectedID != Int32.MinValue)
                    Tag = Tag?.ToString() + "   " + T.R("Kontrahent:") + cmbKlient.Text;

            }

        }
        private void grdResults_SelvaRioExceptionEventHandler(object sender, SelvaRioExceptionEventArgs e)
        {
            OnSelvaRioException(sender, e);
        }
        private void frmTowaryDlaKontrahenta_RefreshView(object sender, RefreshViewEventArgs e)
        {
            OdswiezWyniki();
        }
        protected override Dictionary<string, string> GenerateFieldsMap()
        {
            // Keys are translated labels, and the dates use the short date format.
            return new Dictionary<string, string>()
                            {
                                {T.R("Data do"),           treDaty.DataDo.ToShortDateString()},
                                {T.R("Data od"),           treDaty.DataOd.ToShortDateString()},
                                {T.R("Kontrahent"),        cmbKlient.Text},
                                {T.R("Rodzaj dokumentu"),  cmbRodzajuRuchu.Text},
                                {T.R("Magazyn"),           Magazyny.AktualnyMagazyn.Nazwa}
                            };
        }
        private void cmbKlient_SelectedItemChanged(object sender, EventArgs e)
        {
            OdswiezWyniki();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column layout with a fixed 175-pixel left column. The movement-type combo
        /// and date tree sit on the left, and the contractor box and results group on the right.
        /// The event handlers attached here all lead to OdswiezWyniki.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTowaryDlaKontrahenta));
            magazyn.DalnoZa.Utils.Session session = new magazyn.DalnoZa.Utils.Session();
            tableLayoutPanel1 = new TableLayoutPanel();
            grpWyniki = new GroupBox();
            grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            cmbRodzajuRuchu = new ComboBox();
            treDaty = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            cmbKlient = new magazyn.HintTextBoxNS.HintTextBox();
            tableLayoutPanel1.SuspendLayout();
            grpWyniki.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 175F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(grpWyniki, 1, 1);
            tableLayoutPanel1.Controls.Add(cmbRodzajuRuchu, 0, 0);
            tableLayoutPanel1.Controls.Add(treDaty, 0, 1);
            tableLayoutPanel1.Controls.Add(cmbKlient, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(812, 473);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // grpWyniki
            // 
            grpWyniki.Controls.Add(grdResults);
            grpWyniki.Controls.Add(mnuResults);
            grpWyniki.Dock = DockStyle.Fill;
            grpWyniki.Location = new Point(178, 29);
            grpWyniki.Name = "grpWyniki";
            grpWyniki.Size = new Size(631, 441);
            grpWyniki.TabIndex = 3;
            grpWyniki.TabStop = false;
            grpWyniki.Text = "Wyniki:";
            // 
            // grdResults
            // 
            grdResults.AllowDescriptionRows = false;
            grdResults.AllowUpDownItemsOrdering = false;
            grdResults.AutoLinkItemAndAccountColumns = true;
            grdResults.BackColor = SystemColors.Window;
            grdResults.BlockDataReloading = false;
            grdResults.BlockRowManipulation = false;
            grdResults.BlockSaveSettings = false;
            grdResults.BoldColumn = null;
            grdResults.BorderStyle = BorderStyle.FixedSingle;
            grdResults.ColumnsToHide = (List<string>)resources.GetObject("grdResults.ColumnsToHide");
            grdResults.ConnectionString = null;
            grdResults.DescRowNrColumn = null;
            grdResults.DescRowsNullColumn = null;
            grdResults.DescRowTextColumn = null;
            grdResults.DescRowTextMaxLength = 100;
            grdResults.Dock = DockStyle.Fill;
            grdResults.FiltersTable = "Filters";
            grdResults.GridSettingsTable = "GridSettings";
            grdResults.HeavyColumns = (List<string>)resources.GetObject("grdResults.HeavyColumns");
            grdResults.HiddenColumnsThreshold = 10;
            grdResults.IsBinded = false;
            grdResults.IsWarehouseIndependent = false;
            grdResults.LinkAccountIDColumn = "IDKontrahenta";
            grdResults.LinkAccountNameColumn = "Kontrahent";
            grdResults.LinkItemIdColumn = "IDTowaru";
            grdResults.LinkItemNameColumn = "Towar";
            grdResults.Location = new Point(3, 41);
            grdResults.MultiSelect = false;
            grdResults.Name = "grdResults";
            grdResults.NoLock = false;
            grdResults.NoRowsLabel = "Brak pasujących wierszy";
            grdResults.NoSelectionAtFirstLoad = false;
            grdResults.PagingMode = true;
            grdResults.PagingModeSwithingEnabled = true;
            grdResults.ResizeAllRows = true;
            session.Key = "_DynamicGridCtrl";
            session.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session.UserID = -1;
            grdResults.Session = session;
            grdResults.SettingsLoaded = false;
            grdResults.ShowCloseButton = false;
            grdResults.Size = new Size(625, 397);
            grdResults.SortAscending = true;
            grdResults.SortedColumn = null;
            grdResults.SqlParameters = null;
            grdResults.SqlQuery = null;
            grdResults.TabIndex = 1;
            grdResults.SelvaRioExceptionEventHandler += new EventHandler<SelvaRioExceptionEventArgs>(grdResults_SelvaRioExceptionEventHandler);
            grdResults.Resize += new EventHandler(grdResults_Resize);
            // 
            // mnuResults
            // 
            mnuResults.BtnAddRowName = "&Dodaj";
            mnuResults.BtnDeleteRowRowName = "&Usuń";
            mnuResults.BtnEditRowName = "&Edytuj";
            mnuResults.BtnExportToExcelName = "Eksport do E&xcela";
            mnuResults.BtnHistoryName = "&Historia";
            mnuResults.BtnOpenName = "&Otwórz";
            mnuResults.BtnPrintName = "D&rukuj";
            mnuResults.ClipboardSupport = false;
            mnuResults.DeleteRowDelegateMethod = null;
            mnuResults.DynamicGrid = grdResults;
            mnuResults.EditOnDblClick = true;
            mnuResults.IsPermissionsDesignMode = false;
            mnuResults.Location = new Point(3, 16);
            mnuResults.Name = "mnuResults";
            mnuResults.ShowBtnAddRow = false;
            mnuResults.ShowBtnDeleteRow = false;
            mnuResults.ShowBtnDropDownPrint = false;
            mnuResults.ShowBtnEditRow = false;
            mnuResults.ShowBtnExportToExcel = true;
            mnuResults.ShowBtnHistory = true;
            mnuResults.ShowBtnOpen = false;
            mnuResults.ShowBtnPrint = true;
            mnuResults.Size = new Size(625, 25);
            mnuResults.TabIndex = 0;
            mnuResults.Text = "gridToolbarCtrl1";
            mnuResults.BtnHistoryClicked += new EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(mnuResults_BtnHistoryClicked);
            // 
            // cmbRodzajuRuchu
            // 
            cmbRodzajuRuchu.Dock = DockStyle.Fill;
            cmbRodzajuRuchu.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRodzajuRuchu.FormattingEnabled = true;
            cmbRodzajuRuchu.Location = new Point(3, 3);
            cmbRodzajuRuchu.Name = "cmbRodzajuRuchu";
            cmbRodzajuRuchu.Size = new Size(169, 21);
            cmbRodzajuRuchu.TabIndex = 2;
            cmbRodzajuRuchu.SelectedIndexChanged += new EventHandler(cmbRodzajRuchu_SelectedIndexChanged);
            // 
            // treDaty
            // 
            treDaty.CenturyNodeVisible = true;
            treDaty.DataDo = new DateTime(2024, 10, 31, 23, 59, 59, 998);
            treDaty.DataOd = new DateTime(2024, 10, 1, 0, 0, 0, 1);
            treDaty.Dock = DockStyle.Fill;
            treDaty.Location = new Point(3, 29);
            treDaty.Name = "treDaty";
            treDaty.Size = new Size(169, 441);
            treDaty.TabIndex = 0;
            treDaty.WybranoDaty += new EventHandler(treDaty_WybranoDaty);
            // 
            // cmbKlient
            // 
            cmbKlient.AutoLinkItemAndAccountColumns = false;
            cmbKlient.BindIfNotEnabled = true;
            cmbKlient.BindingMode = BindingModes.ReadAndWrite;
            cmbKlient.CustomBinder = null;
            cmbKlient.Dock = DockStyle.Fill;
            cmbKlient.DynamicGrid = null;
            cmbKlient.FiltersTable = "Filters";
            cmbKlient.GridSettingsTable = "GridSettings";
            cmbKlient.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            cmbKlient.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            cmbKlient.IdColumn = null;
            cmbKlient.Location = new Point(178, 3);
            cmbKlient.Mandatory = false;
            cmbKlient.Name = "cmbKlient";
            cmbKlient.NameColumn = null;
            cmbKlient.ReadOnly = false;
            cmbKlient.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            cmbKlient.SelectedID = int.MinValue;
            cmbKlient.Size = new Size(631, 20);
            cmbKlient.SqlConnectionString = null;
            cmbKlient.SqlParameters = null;
            cmbKlient.SqlQuery = null;
            cmbKlient.TabIndex = 1;
            cmbKlient.SelectedItemChanged += new EventHandler<EventArgs>(cmbKlient_SelectedItemChanged);
            // 
            // frmTowaryDlaKontrahenta
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(812, 473);
            Controls.Add(tableLayoutPanel1);
            DynamicGrid = grdResults;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmTowaryDlaKontrahenta";
            ReportName = "Toway dla kontrahenta";
            Text = "Lista towarów dla wybranego kontrahenta";
            RefreshView += new EventHandler<RefreshViewEventArgs>(frmTowaryDlaKontrahenta_RefreshView);
            FormClosed += new FormClosedEventHandler(frmTowaryDlaKontrahenta_FormClosed);
            Load += new EventHandler(frmTowaryDlaKontrahenta_Load);
            tableLayoutPanel1.ResumeLayout(false);
            grpWyniki.ResumeLayout(false);
            grpWyniki.PerformLayout();
            ResumeLayout(false);
        }
    }
}
