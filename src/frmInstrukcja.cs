/*
 * Shows an HTML manual fetched through db.RHtml(m_template) in a WebBrowser, with a toolbar for
 * printing, searching and jumping to chapters. When the form loads, RefreshPrintout fetches the
 * HTML once and calls InsertAnchors, which gives every plain h1 heading a numbered id and adds its
 * text to cmbSpis. The browser then displays the rewritten HTML. Because both the ids and the
 * combo items follow heading order, cmbSpis_SelectedIndexChanged can find a heading by using the
 * selected index as the element id.
 */
using System.ComponentModel;
using System.Windows.Forms;
using magazyn.Forms.Base;

namespace magazyn
{
	public class frmInstrukcja : SelvaRioForm
	{
		private IContainer components = null;
		private TableLayoutPanel pnlMain;
		private WebBrowser webBrowser;
		private ToolStrip toolStrip1;
		private ToolStripButton btnPrint;
		private ToolStripComboBox cmbSpis;
		private ToolStripButton btnWyszukaj;
		private string m_html = "";
		private string m_template = "";

		public frmInstrukcja(string template, string title)
		{
			m_template = template;
			this.InitializeComponent();

			T.Translate(this);

			cmbSpis.Text = T.R("Wybierz rozdział z listy..");

			this.Text = title;
		}

		#region Form events

		private void frmOrderPrint_Load(object sender, System.EventArgs e)
		{
			RefreshPrintout();
		}

		#endregion

		#region Drukowanie

		private void RefreshPrintout()
		{
			// The HTML is fetched only while the cache is empty, so a repeated refresh reuses the
			// rewritten text.
			if (m_html == "")
			{
				m_html = db.RHtml(m_template);
			}

			InsertAnchors();

			// Once the browser has a document, OpenNew plus Write replaces its contents; before
			// that, DocumentText loads the first page.
			if (webBrowser.Document != null)
			{
				webBrowser.Document.OpenNew(true);
				webBrowser.Document.Write(m_html);
			}
			else
			{
				webBrowser.DocumentText = m_html;
			}
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			webBrowser.ShowPrintPreviewDialog();
		}

		#endregion

		private void cmbSpis_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (webBrowser.Document != null)
			{
				// Item n of cmbSpis was added together with id "n", so the selected index is also
				// the anchor id.
				HtmlElement el = webBrowser.Document.GetElementById(cmbSpis.SelectedIndex.ToString());
				if (el != null)
				{
					el.ScrollIntoView(true);
				}
			}
		}

		private void btnWyszukaj_Click(object sender, System.EventArgs e)
		{
			// SendKeys goes to the focused control, so the browser has to take focus before Ctrl+F
			// opens its find dialog.
			webBrowser.Focus();
			SendKeys.Send("^f");
		}

		/// <summary>
		/// Each h1 needs a matching closing tag after it, otherwise the Substring length is
		/// negative and the call throws.
		/// </summary>
		private void InsertAnchors()
		{
			int i = 0;
			int start = 0;
			int end = 0;

			do
			{
				string tagStart = "<h1>";
				string tag = @"<h1 id=""" + i.ToString() + @""">";
				string tagEnd = "</h1>";

				// The rewritten tag no longer matches the plain tag, so the next search moves on
				// to the next unnumbered heading; for example, the first heading becomes id "0"
				// and the second id "1".
				start = m_html.IndexOf(tagStart, start + 1);
				if (start < 0)
				{
					break;
				}
				end = m_html.IndexOf(tagEnd, start + 1);

				cmbSpis.Items.Add(m_html.Substring(start + 5, end - start - 5).Trim());

				m_html = m_html.Substring(0, start) + tag + m_html.Substring(start + 5);

				i++;
			} while (start > 0);
		}

		#region Disposing

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Disposing

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(frmInstrukcja));
			this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnPrint = new System.Windows.Forms.ToolStripButton();
			this.btnWyszukaj = new System.Windows.Forms.ToolStripButton();
			this.cmbSpis = new System.Windows.Forms.ToolStripComboBox();
			this.pnlMain.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.ColumnCount = 1;
			this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlMain.Controls.Add(this.webBrowser, 0, 1);
			this.pnlMain.Controls.Add(this.toolStrip1, 0, 0);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.RowCount = 2;
			this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlMain.Size = new System.Drawing.Size(792, 473);
			this.pnlMain.TabIndex = 2;
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(3, 33);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(786, 437);
			this.webBrowser.TabIndex = 3;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
				{this.btnPrint, this.btnWyszukaj, this.cmbSpis});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(792, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnPrint
			// 
			this.btnPrint.Image = global::magazyn.Properties.Resources.printer;
			this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(58, 22);
			this.btnPrint.Text = "&Drukuj";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnWyszukaj
			// 
			this.btnWyszukaj.Image = global::magazyn.Properties.Resources.find;
			this.btnWyszukaj.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnWyszukaj.Name = "btnWyszukaj";
			this.btnWyszukaj.Size = new System.Drawing.Size(73, 22);
			this.btnWyszukaj.Text = "Wyszukaj";
			this.btnWyszukaj.Click += new System.EventHandler(this.btnWyszukaj_Click);
			// 
			// cmbSpis
			// 
			this.cmbSpis.MaxDropDownItems = 20;
			this.cmbSpis.Name = "cmbSpis";
			this.cmbSpis.Size = new System.Drawing.Size(400, 25);
			this.cmbSpis.Text = "Wybierz rozdział z listy..";
			this.cmbSpis.SelectedIndexChanged +=
				new System.EventHandler(this.cmbSpis_SelectedIndexChanged);
			// 
			// frmInstrukcja
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 473);
			this.Controls.Add(this.pnlMain);
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "frmInstrukcja";
			this.Text = "Instrukcja";
			this.Load += new System.EventHandler(this.frmOrderPrint_Load);
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
