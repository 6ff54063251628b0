/*
 * Lists image names from dbo.Images, previews the highlighted one and, on OK or double-click,
 * returns its name and a path built from it. Names are loaded once in the constructor; each
 * selection change disposes the previous preview before loading new bytes, so only one decoded
 * image is held at a time.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Picks an image stored in the database (dbo.Images). ImagePath is the "db://name" form that
  /// printouts and e-mails use for such images.
  /// </summary>
  public partial class frmDBImages : Form
  {
    private PictureBox m_preview;

    public string ImageName { get; private set; }

    public string ImagePath { get; private set; }

    public frmDBImages()
    {
      InitializeComponent();
      T.Translate( this );

      // Built in code and docked into pnlPreview, zoomed so any image size fits the panel.
      m_preview = new PictureBox() { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
      pnlPreview.Controls.Add( m_preview );

      List<string> names = db.SelectStringListQ( "SELECT [Name] FROM dbo.Images ORDER BY [Name]", "Name" );
      foreach( string name in names )
        lstItems.Items.Add( name );
    }

    private void lstItems_SelectedIndexChanged( object sender, EventArgs e )
    {
      if( m_preview.Image != null )
      {
        m_preview.Image.Dispose();
        m_preview.Image = null;
      }
      // A cleared selection leaves the preview empty without querying.
      if( lstItems.SelectedItem == null )
        return;

      byte[] data = db.SqlImage( "Images.SelectImage.sql", new SqlParameter( "@Name", lstItems.SelectedItem.ToString() ) );
      if( data != null )
        m_preview.Image = Image.FromStream( new MemoryStream( data ) );
    }

    private void btnOK_Click( object sender, EventArgs e )
    {
      if( lstItems.SelectedItem == null )
      {
        MsgBox.ShowWarning( "Wybierz obraz z listy." );
        return;
      }
      ImageName = lstItems.SelectedItem.ToString();
      ImagePath = "db://" + ImageName;
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
