using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Message box with a DynamicGrid below the text, filled from an SQL script file or an SQL
  /// query. Info and Warning boxes have an OK button, Question boxes Tak/Nie. Custom buttons
  /// report their number in Result; the standard ones report (int) of their DialogResult.
  /// </summary>
  public partial class MsgBoxDgc : Form
  {
    private MsgBoxDgcTypes m_type;
    private int m_result = (int)DialogResult.None;
    private string m_sql;
    private bool m_sqlIsFile;
    private string m_idColumn;
    private SqlParameter[] m_parameters;

    /// <summary>
    /// Number of the button that closed the box.
    /// </summary>
    public int Result
    {
      get { return m_result; }
    }

    public string Message
    {
      get { return lblMessage.Text; }
      set { lblMessage.Text = value; }
    }

    public bool BtnOKVisible
    {
      get { return btnOK.Visible; }
      set { btnOK.Visible = value; }
    }

    public GridToolbarCtrl GTC
    {
      get { return gtc; }
    }

    public DynamicGridCtrl DGC
    {
      get { return dgc; }
    }

    public MsgBoxDgc( MsgBoxDgcTypes type )
    {
      InitializeComponent();
      T.Translate( this );

      m_type = type;
      btnOK.Tag = DialogResult.OK;
      btnTak.Tag = DialogResult.Yes;
      btnNie.Tag = DialogResult.No;

      bool question = type == MsgBoxDgcTypes.Question;
      btnOK.Visible = !question;
      btnTak.Visible = question;
      btnNie.Visible = question;
      AcceptButton = question ? btnTak : btnOK;
      CancelButton = question ? btnNie : btnOK;

      switch( type )
      {
        case MsgBoxDgcTypes.Question:
          pbIcon.Image = SystemIcons.Question.ToBitmap();
          Text = T.R( "Pytanie" );
          break;
        case MsgBoxDgcTypes.Warning:
          pbIcon.Image = SystemIcons.Warning.ToBitmap();
          Text = T.R( "Ostrzeżenie" );
          break;
        default:
          pbIcon.Image = SystemIcons.Information.ToBitmap();
          Text = T.R( "Informacja" );
          break;
      }
    }

    /// <summary>
    /// The grid is filled from the SQL script file when the box is shown.
    /// </summary>
    public MsgBoxDgc( MsgBoxDgcTypes type, string message, string caption, string sqlFile, string idColumn,
      params SqlParameter[] parameters )
      : this( type )
    {
      Message = message;
      if( !string.IsNullOrEmpty( caption ) )
        Text = caption;
      m_sql = sqlFile;
      m_sqlIsFile = true;
      m_idColumn = idColumn;
      m_parameters = parameters;
    }

    public static DialogResult ShowWarning( string message, string sqlFile, string idColumn, params SqlParameter[] parameters )
    {
      return ShowBox( MsgBoxDgcTypes.Warning, message, sqlFile, true, idColumn, parameters );
    }

    public static DialogResult ShowQuestion( string message, string sqlFile, string idColumn, params SqlParameter[] parameters )
    {
      return ShowBox( MsgBoxDgcTypes.Question, message, sqlFile, true, idColumn, parameters );
    }

    /// <summary>
    /// As ShowWarning, but sqlQuery is the text of the query, not a script file name.
    /// </summary>
    public static DialogResult ShowWarningQ( string message, string sqlQuery, string idColumn, params SqlParameter[] parameters )
    {
      return ShowBox( MsgBoxDgcTypes.Warning, message, sqlQuery, false, idColumn, parameters );
    }

    private static DialogResult ShowBox( MsgBoxDgcTypes type, string message, string sql, bool sqlIsFile,
      string idColumn, SqlParameter[] parameters )
    {
      using( MsgBoxDgc box = new MsgBoxDgc( type ) )
      {
        box.Message = T.R( message );
        box.m_sql = sql;
        box.m_sqlIsFile = sqlIsFile;
        box.m_idColumn = idColumn;
        box.m_parameters = parameters;
        return box.ShowDialog();
      }
    }

    /// <summary>
    /// Adds a button before the standard ones; clicking it sets Result to result and calls
    /// OnCustomButtonClicked.
    /// </summary>
    public Button AddCustomButton( string text, int result )
    {
      Button btn = new Button();
      btn.Name = "btnCustom" + result;
      btn.Text = text;
      btn.AutoSize = true;
      btn.MinimumSize = new Size( 75, 23 );
      btn.UseVisualStyleBackColor = true;
      btn.Tag = result;
      btn.Click += btnCustom_Click;
      flpButtons.Controls.Add( btn );
      return btn;
    }

    /// <summary>
    /// By default a custom button closes the box with DialogResult.OK.
    /// </summary>
    protected virtual void OnCustomButtonClicked( Button sender )
    {
      DialogResult = DialogResult.OK;
      Close();
    }

    // not a SelvaRioForm: kept inside the screen's working area as the program's centred windows are
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      SelvaRioForm.KeepOnScreen( this );
    }

    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );

      if( string.IsNullOrEmpty( m_sql ) )
        return;

      SqlParameter[] parameters = m_parameters ?? new SqlParameter[0];
      if( m_sqlIsFile )
        dgc.BindFromFile( m_sql, m_idColumn, parameters );
      else
        dgc.BindFromSQL( m_sql, m_idColumn, parameters );
    }

    private void btnStandard_Click( object sender, EventArgs e )
    {
      DialogResult res = (DialogResult)( (Button)sender ).Tag;
      m_result = (int)res;
      DialogResult = res;
      Close();
    }

    private void btnCustom_Click( object sender, EventArgs e )
    {
      Button btn = (Button)sender;
      m_result = (int)btn.Tag;
      OnCustomButtonClicked( btn );
    }
  }
}
