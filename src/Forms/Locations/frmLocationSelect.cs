/*
 * A modal dialog that returns a target warehouse location, or -1 for an empty location. Two radio
 * buttons choose between an empty location and a specific one, and the location grid and search
 * box are enabled only for the specific choice. On Load, the search box is bound to the
 * non-archived locations of the given warehouse and runs its search; the box is attached to
 * dgLocations. OK checks that a location is picked when one is required. Callers then read
 * SelectedLocationID and RememberChoice.
 */
namespace magazyn.Forms.Locations
{
  using magazyn.Commons.Utils;
  using magazyn.Forms.Base;
  using System.Data.SqlClient;
  using System.Windows.Forms;

  /// <summary>
  /// Dialog pozwalający na wybór docelowej lokalizacji
  /// </summary>
  public partial class frmLocationSelect : SelvaRioForm
  {
    #region Properties

    public int SelectedLocationID
    {
      get
      {
        // Order of precedence: the empty-location button gives -1. Otherwise a grid selection
        // wins, then the search box's SelectedID, where int.MinValue means nothing was picked. For
        // example, grid row 15 with box value 20 gives 15.
        if (rbEmpty.Checked)
          return -1;
        else
          if (dgLocations.GetSelectedRowID() != -1)
          return dgLocations.GetSelectedRowID();
        else
            if (lormenexLocation.SelectedID != int.MinValue)
          return lormenexLocation.SelectedID;

        // Having nothing selected gives the same -1 as the empty-location choice.
        return -1;
      }
    }

    public bool RememberChoice
    {
      get
      {
        return chkRememberChoice.Checked;
      }
    }

    public bool ShowRememeberChoiceCheckBox
    {
      get
      {
        return chkRememberChoice.Visible;
      }
      set
      {
        chkRememberChoice.Visible = value;
      }
    }

    public string Info
    {
      get
      {
        return lblInfo.Text;
      }
      set
      {
        lblInfo.Text = value;
      }
    }

    #endregion Properties

    /// <summary>
    /// Defaults to the currently active warehouse.
    /// </summary>
    public frmLocationSelect()
      : this(Magazyny.AktualnyMagazyn.Id)
    {
    }

    private int m_warehouseID = -1;

    public frmLocationSelect(int warehouseId)
    {
      m_warehouseID = warehouseId;
      this.InitializeComponent();
      T.Translate(this);

      // Sets the enabled state once at construction, before the user has clicked either radio
      // button.
      this.rb_CheckedChanged(this, System.EventArgs.Empty);
    }

    private void rb_CheckedChanged(object sender, System.EventArgs e)
    {
      // The grid and the search box are enabled together, and only while the specific-location
      // button is checked.
      dgLocations.Enabled = lormenexLocation.Enabled = rbSelectLocation.Checked;
    }

    private void frmLocationSelect_Load(object sender, System.EventArgs e)
    {
      // Limits the list to locations of m_warehouseID with @IsArchive false.
      lormenexLocation.BindFromFile("WarehouseLocations.Select.sql", "IDWarehouseLocation", "Kod lokalizacji",
        new SqlParameter[] { new SqlParameter("@IDMagazynu", m_warehouseID), new SqlParameter("@IsArchive", false) });
      lormenexLocation.DoFindText();
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      // Matches the SelectedLocationID getter, so OK cannot close with -1 while a specific
      // location is required.
      if (rbSelectLocation.Checked && dgLocations.GetSelectedRowID() == -1 && lormenexLocation.SelectedID == int.MinValue)
      {
        MsgBox.ShowWarning("Proszę wybrać docelową lokalizację magazynową.");
        return;
      }

      // The designer gives btnOK no DialogResult, so the result is set here, only after the check
      // passes.
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }
  }
}
