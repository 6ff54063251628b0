using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.Logika;
using magazyn.Logika.Managers;
using magazyn.Logika.Helpers;
using System.Collections.Generic;
using magazyn.Commons.Utils;
using magazyn.DalnoZa.Utils;

namespace magazyn.Forms.Reports
{
  /// <summary>
  /// Raport z pustymi arkuszami spisowymi.
  /// </summary>
  public partial class frmEmptySheetsReport : SelvaRioReportForm
  {
    // --- atrybuty prywatne

    /// <summary>
    /// Stan kontrolki: czy zdarzenia obslugiwane.
    /// </summary>
    private bool m_zdarzenia;

    /// <summary>
    /// Konstruktor domyślny.
    /// </summary>
    public frmEmptySheetsReport() {
      InitializeComponent();
      T.Translate(this);
    }

    /// <summary>
    /// Przygotowuje formularz do pracy.
    /// </summary>
    private void frmEmptySheetsReport_Load(object sender, EventArgs e) {

      // inicjuje przyciski menu wydruków z grida
      PreparePrintoutButtons(mnuResults);

      // wypełnia kontrolkę dostępnych grup towarów
      db.BindCombo(cmbGroup, "GrupyTowarow.ComboEmpty.sql", "IDGrupyTowarow", "Nazwa", new[] { new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id) });

      // ustawia "wszystkie"
      cmbGroup.SelectItemWithValue(0);

      // wymusza rekompilację, żeby wykorzystywać aktualne sloty przy stronicowaniu
      grdResults.DAO.SqlOptionRecompile = true;

      // obsługa zdarzeń włączona
      m_zdarzenia = true;

      // wypełnia kontrolkę
      ReloadData();
    }

    private void frmEmptySheetsReport_FormClosed(object sender, FormClosedEventArgs e) {

      // The toolbar is disposed explicitly here; the check guards against a second close path
      // having already disposed it.
      if (mnuResults != null && !mnuResults.IsDisposed)
        mnuResults.Dispose();
    }

    private void grdResults_Resize(object sender, EventArgs e) {
      // Resizing an unbound grid would query before Load has set parameters, so only a bound grid
      // reloads, keeping the current page and selection.
      if (grdResults.IsBinded)
        grdResults.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
    }

    private void grdResults_SelvaRioExceptionEventHandler(object sender, Commons.Events.SelvaRioExceptionEventArgs e){
      base.OnSelvaRioException(sender, e);
    }

    private void frmEmptySheetsReport_RefreshView(object sender, EventArgs e) {
      ReloadData();
    }

    private void ReloadData() {

      // m_zdarzenia stays false until Load has bound the combo and selected "all", so the
      // SelectedIndexChanged events raised during that setup do not query the grid against a
      // half-initialised filter.
      if (m_zdarzenia) {

        // jeżeli użytkownik nie ma uprawnienia do oglądania cen i wartości to je ukrywa
        if (!Ustawienia._WidocznoscCen()) {
          // Column names must match the captions returned by both queries exactly, or hiding
          // silently misses them; hiding runs before every bind.
          grdResults.HideColumn("Aktualna wartość");
          grdResults.HideColumn("Cena jednostkowa");
        }

        // Sorting by "Nr" keeps sheet rows in a stable order across pages and reloads.
        grdResults.SortedColumn = "Nr";

        // The checkbox uses CheckOnClick, so by the time its Click handler calls this, Checked
        // already holds the new state and the matching query is chosen.
        var query = chkUseLocations.Checked ? "Raporty.EmptySheetsReportWithLocations.sql" : "Raporty.EmptySheetsReport.sql";

        // odczytuje wyniki do grida
        grdResults.BindFromFile(query
                                  , "IDTowaru"
                                  , new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id),
                                  new SqlParameter("@GroupID", cmbGroup.GetSelectedValueInt().Nullable())
                                );
      }
    }

    /// <summary>
    /// Tworzy pola specyficzne dla danego rodzaju dokumentu.
    /// </summary>
    protected override Dictionary<string, string> GenerateFieldsMap()
    {
      // Keys go through T.R so the printout placeholders match the translated field names.
      return new Dictionary<string, string> {
                                              { T.R("Nazwa magazynu"), Magazyny.AktualnyMagazyn.Nazwa },
                                              { T.R("Rodzaj ruchu magazynowego"), DocumentTypeManager.Instance[RRM.ArkuszSpisowy].Name },
                                              { T.R("Nazwa Firmy"), Ustawienia.Firm.Name },
                                              { T.R("NIP Firmy"), Ustawienia.Firm.Nip },
                                              { T.R("Ulica Firmy"), Ustawienia.Firm.StreetAddr },
                                              { T.R("Miejscowość Firmy"), Ustawienia.Firm.City },
                                              { T.R("Kod pocztowy Firmy"), Ustawienia.Firm.Code },
                                              { T.R("Telefon Firmy"), Ustawienia.Firm.Phone }
                                            };
    }

    private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e) {

      // odświeża wyniki
      ReloadData();
    }

    private void chkUseLocations_Click(object sender, EventArgs e)
    {
      ReloadData();
    }
  }
}
