/*
 * Shows, in a paged grid, the replacement items linked to one library element, and lets the user
 * add, open and delete them. The constructor needs a non-null element and puts its article name in
 * the window title. The Load handler sets up deletion through LibReplacementsDAO and binds the
 * grid to a SQL file filtered by the element ID. Adding goes through an item search dialog, turns
 * away the element's own article, stores the link and reloads the grid. Opening maps the selected
 * link row to its item and shows that item in the item editor.
 */
namespace magazyn.Forms.Libraries
{
  using magazyn.Commons.Utils;
  using magazyn.Forms.Base;
  using magazyn.Logika.Accelerators;
  using magazyn.Logika.DAO;
  using magazyn.Logika.Model.Libraries;
  using magazyn.GridToolbar.UI;
  using System;
  using System.Data.SqlClient;
  using System.Windows.Forms;

  /// <summary>
  /// Zamienniki dla pozycji biblioteki
  /// </summary>
  public partial class frmLibReplacements : SelvaRioForm
  {
    /// <summary>
    /// The element stays fixed for the form's lifetime. Its ID filters the grid rows and its
    /// ArticleID is compared against each item the user picks.
    /// </summary>
    private LibraryElement Element { get; set; }

    public frmLibReplacements(LibraryElement element)
    {
      Element = element;
      if (Element == null)
        throw new Exception("Library element does not exists");

      InitializeComponent();
      T.Translate(this);
      this.Text = Str.Fmt(T.R("Zamienniki dla towaru @1"), ArticlesDAO.Instance.GetArticleName(Element.ArticleID));
    }

    private void frmLibReplacements_Load(object sender, EventArgs e)
    {
      // The toolbar gets a delete callback that takes a row ID. The callback passes that ID
      // straight to LibReplacementsDAO.Instance.Delete and returns its result.
      gridToolbar.DeleteRowDelegateMethod = (int id) => { return LibReplacementsDAO.Instance.Delete(id); };
      // IDLibReplacement is named as the row ID column, so GetSelectedRowID in the Open handler
      // returns a link ID, not an item ID.
      dgElements.BindFromFile("LibReplacements.Select.sql", "IDLibReplacement", 
        db.Par("@ID", Element.ID)
      );
    }

    private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
    {
      frmSearch frm = new frmSearch(Program.g_FormaGlowna, SearchFormSelectModes.Items);
      frm.BlockAllWarehouses = true;

      if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
      {
        int itemID = frm.SelectedElement;

        // A negative selection means no item was chosen, so nothing is added and the grid is not
        // reloaded.
        if (itemID < 0)
          return;

        // An element cannot be its own replacement. A choice is also refused when art.IsService
        // returns true for it.
        if (itemID == Element.ArticleID || art.IsService(itemID))
        {
          MsgBox.ShowWarning("Zamiennikiem nie może być towar bazowy elementu biblioteki ani usługa.");
          return;
        }

        // If Add throws, the error is shown, but the grid is still reloaded below.
        try
        {
          LibReplacementsDAO.Instance.Add(Element, itemID);
        }
        catch (Exception ex)
        {
          MsgBox.ShowExceptionMonit(ex);
        }

        dgElements.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithoutSelection);
      }
    }

    private void gridToolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
    {
      int libReplacementID = dgElements.GetSelectedRowID();

      if (libReplacementID == -1)
        return;

      // Turns the link ID into the item ID by reading the IDItem column of that link record, then
      // opens the item editor modally.
      int itemID = LibReplacementsDAO.Instance.SelectInt("IDItem", libReplacementID);
      frmEdycjaTowaru frm = new frmEdycjaTowaru(itemID);
      frm.ShowDialog(this);
    }
  }
}
