/*
 * Edit dialog for one line of a weight document. The user picks an article from the hint box, the
 * selection button or a barcode, then takes a reading from the scale identified by m_scaleID. The
 * form derives the article's weight from that reading and the document's last recorded weight. On
 * load it either prepares a new line or reads the stored one and locks the article choice. On OK
 * it validates the input, saves the bound controls and stores the latest reading on the document.
 * m_lastWeighing is shared by the weighing button, manual typing in the current-weight box,
 * validation and saving.
 */
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.HintTextBoxNS;
using magazyn.Logika;
using magazyn.Logika.Binding;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Weighing;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Forms.Documents.WeightDocuments
{
  public partial class frmWeightDocElementEdit : frmDocumentElementEdit
  {
    private DateTime m_docDate = db.ERROR_DATE;
    private bool m_isNew = false;
    private int m_scaleID = -1;
    /// <summary>
    /// -1 means no reading has been taken in this dialog; ValidateInput relies on that value, and
    /// btnOK_Click writes the reading back only when it is above zero.
    /// </summary>
    private decimal m_lastWeighing = -1;
    private WeightDocDAO m_dao = null;

    public frmWeightDocElementEdit(int docID, int elementID, int scaleID)
    {
      this.DocumentID = docID;
      this.ElementID = elementID;
      this.m_scaleID = scaleID;
      // An element ID of -1 marks a line that is being added.
      this.m_isNew = elementID == -1;
      this.m_dao = (WeightDocDAO) DocumentDAOFactory.CreateDAO(RRM.KwitWagowy);
      this.m_docDate = this.m_dao.GetDocumentDate(this.DocumentID);
      this.DocType = RRM.KwitWagowy;
      this.InitializeComponent();
      T.Translate(this);
    }

    private void frmWeightDocElementEdit_Load(object sender, EventArgs e)
    {
      this.Text = (this.m_isNew ? T.R("Dodaj") : T.R("Edytuj")) + " " + T.R(DocumentTypeManager.Instance[RRM.KwitWagowy].Name);
      this.Icon = ResourcesUtils.GetIconForDocumentType(RRM.KwitWagowy);
      // The current weight can be typed only for new lines, so the reading of an existing line
      // cannot be changed here.
      this.txtCurrentWeight.ReadOnly = !this.m_isNew;
      this.ReloadArticles();
      if (this.m_isNew)
      {
        if (Ustawienia.KursorWPoluKodu)
          this.ActiveControl = this.txtBarcode;
      }
      else
      {
        // Loads the stored line filtered by its ID and disables article choice, so only the weight
        // and remarks can be edited.
        MyBinding.Read(this, "IDWeightDocumentLine=" + this.m_elementID.ToString());
        this.grpArticle.Enabled = false;
        this.ActiveControl = this.txtWeight;
      }
      // Runs after binding, so TextChanged on the current weight can subtract this value once a
      // reading arrives.
      this.txtPreviousWeight.Value = this.m_dao.GetLastWeight(this.DocumentID);
      WidocznoscKontrolek.UstawDlaObiektu(this);
    }

    private void ReloadArticles()
    {
      // The article list is limited to the scale's unit of measure and the current warehouse.
      this.lormenexArticles.BindFromFile("Towar.LORMENEXArticlesNoArchiveUnit.sql", "IDTowaru", "Nazwa", new SqlParameter[2]
      {
        new SqlParameter("@UnitID", WeighingMachineDAO.Instance.GetUnitID(this.m_scaleID)),
        new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id)
      });
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      try
      {
        if (!this.ValidateInput())
          return;
        // Saves only when a real article is selected; a save result of -1 leaves the dialog open.
        if (this.lormenexArticles.SelectedID > 0 && MyBinding.Save(this, "IDWeightDocumentLine", this.m_elementID, new string[4]
        {
          "IDWeightDocument",
          this.DocumentID.ToString(),
          "IDUser",
          Ustawienia.IdUzytkownika.ToString()
        }) == -1)
          return;
        // Stores the reading on the document; GetLastWeight reads it back into the previous-weight
        // box when this dialog next loads.
        if (this.m_lastWeighing > 0M)
          this.m_dao.SetLastWeighing(this.DocumentID, this.m_lastWeighing);
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      catch (Exception ex)
      {
        MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
      }
    }

    private bool ValidateInput()
    {
      this.errorProvider.Clear();
      if (this.lormenexArticles.SelectedID == int.MinValue)
      {
        string error = T.R("Proszę wybrać towar.");
        this.errorProvider.SetError(this.lormenexArticles, error);
        MsgBox.ShowWarningT(error);
        return false;
      }
      if (this.txtWeight.DecValue <= 0M)
      {
        string error = T.R("Proszę wprowadzić poprawną wagę towaru.");
        this.errorProvider.SetError(this.txtWeight, error);
        MsgBox.ShowWarningT(error);
        return false;
      }
      // Editing an existing line skips the weighing check, while a new line needs a scale reading
      // or a typed current weight.
      if (!this.m_isNew || this.m_lastWeighing != -1M)
        return true;
      string error1 = T.R("Przed zapisaniem towaru należy wykonać ważenie.");
      this.errorProvider.SetError(this.btnDoWeighing, error1);
      MsgBox.ShowWarningT(error1);
      return false;
    }

    private void btnSelectArticle_Click(object sender, EventArgs e)
    {
      int articleID = this.SelectArticle(this.lormenexArticles.Text);
      // SelectArticle returns -1 when nothing was chosen, and the current selection is kept.
      if (articleID == -1)
        return;
      this.lormenexArticles.SelectedID = articleID;
    }

    private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
    {
      int selectedId = this.lormenexArticles.SelectedID;
      if (selectedId == int.MinValue)
        return;
      Article article = ArticlesDAO.Instance.GetArticle(selectedId);
      if (article == null)
        return;
      this.txtBarcode.Text = article.Barcode;
      this.lblUnit.Text = UnitOfMeasureDAO.Instance.GetUnitOfMeasure(article.UnitID);
    }

    private bool FindByBarcode(bool autoSave)
    {
      if (this.txtBarcode.Text.Trim() != "")
      {
        int articleID = ArticlesDAO.Instance.FindByBarcode(this.txtBarcode.Text);
        // A result of 0 means no article has this barcode.
        if (articleID != 0)
        {
          this.lormenexArticles.SelectedID = articleID;
          // With AutoConfirmQuantity, pressing Enter on a known barcode presses OK at once, and
          // validation still rejects a new line that has not been weighed.
          if (autoSave && Ustawienia.AutoConfirmQuantity)
            this.btnOK.PerformClick();
          return true;
        }
        // Creating the missing article still makes the method return false, so focus stays in the
        // barcode box.
        if (PermissionsDAO.Instance.IsOperationAllowed("Dodaj Towar", Ustawienia.IdUzytkownika) && MsgBox.ShowQuestion("Brak towaru o kodzie kreskowym: @1 \r\n Czy dodać do programu brakujący towar?", this.txtBarcode.Text) == DialogResult.Yes)
        {
          frmEdycjaTowaru frmEdycjaTowaru = new frmEdycjaTowaru(this.txtBarcode.Text, this.txtBarcode.Text);
          frmEdycjaTowaru.ShowDialog();
          this.ReloadArticles();
          this.lormenexArticles.SelectedID = frmEdycjaTowaru.m_IDTowaru;
        }
      }
      return false;
    }

    private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar != '\r' || !this.FindByBarcode(true))
        return;
      this.txtWeight.Focus();
    }

    private void btnDoWeighing_Click(object sender, EventArgs e)
    {
      if (this.lormenexArticles.NothingSelected)
      {
        MsgBox.ShowWarning("Przed zważeniem należy wybrać towar.");
      }
      else
      {
        try
        {
          // Setting the current weight raises TextChanged, which computes the net weight.
          decimal weight = ScalesFactory.CreateScales(this.m_scaleID).ReadWeight();
          this.m_lastWeighing = weight;
          this.txtCurrentWeight.Value = weight;
        }
        catch (Exception ex)
        {
          MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
        }
      }
    }

    private void txtCurrentWeight_TextChanged(object sender, EventArgs e)
    {
      if (!this.m_isNew || this.txtCurrentWeight.DecValue <= 0M)
        return;
      // For an issue weighing with a previous weight of 1200 and a current weight of 1500, the
      // weight is 300. In the other case, a previous weight of 1500 and a current weight of 1200
      // also give 300.
      if (this.m_dao.IsIssueWeighing(this.m_documentID))
        this.txtWeight.Value = this.txtCurrentWeight.DecValue - this.txtPreviousWeight.DecValue;
      else
        this.txtWeight.Value = this.txtPreviousWeight.DecValue - this.txtCurrentWeight.DecValue;
    }

    private void txtCurrentWeight_KeyUp(object sender, KeyEventArgs e)
    {
      // A typed value counts as a reading only for text-changing keys and only when it is
      // positive, so the -1 sentinel is replaced only by a usable value.
      if (!this.m_isNew || !KeysHelper.IsTextChangableKey(e.KeyCode) || this.txtCurrentWeight.DecValue <= 0M)
        return;
      this.m_lastWeighing = this.txtCurrentWeight.DecValue;
    }
  }
}
