/*
 * Hosts a Windows Forms test runner. The constructor reads an XML test list into a checkable tree.
 * Run and RunTest then walk that tree, create each test class by reflection and hand it to
 * TestManager, mark each node with an OK or failed icon, and append a line per test to a shared
 * text report. m_breakFlag is shared between the run loops and the break buttons, and
 * m_currentTest lets a break also flag the running test. Other tabs hold tools: a repeated GUI
 * test that logs managed memory, template export and re-creation in another language through an
 * XML serializer, QR encoding and decoding with ZXing, and small text checks.
 */
#define TRACE
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ZXing;
using ZXing.Common;

namespace magazyn.Tests.Base
{
	public class frmTester : System.Windows.Forms.Form
	{
		#region Dodawane
        /// <summary>
        /// Holds a placeholder until a run clears it; RunTest then appends one "name: OK" or "name:
        /// Failed" line per test, and the text is copied to txtLog after a run or on
        /// btnShowTestReport.
        /// </summary>
        string m_testReport = "<pusty>";
		/// <summary>
		/// Static reference to the most recently constructed instance, assigned in the constructor.
		/// </summary>
		public static frmTester Form;

		#endregion
		/// <summary>
		/// Set by RunTest to the test object it is running and cleared after that test passes, so
		/// btnBreak_Click can raise the test's own BreakFlag.
		/// </summary>
		private TestCase m_currentTest;

		/// <summary>
		/// Checked before each tree node in Run and before each pass in btnAdvTest_Click; every run
		/// starts by resetting it to false.
		/// </summary>
		private bool m_breakFlag;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView tvTests;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Button btnTestAll;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpTests;
		private System.Windows.Forms.GroupBox grpLog;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label lblTesting;
		private System.Windows.Forms.Button btnBreak;
		private System.Windows.Forms.Button btnShowTestReport;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabTests;
		private System.Windows.Forms.TabPage tabAdvanced;
		private System.Windows.Forms.GroupBox gbAdvTest;
		private System.Windows.Forms.Button btnAdvTest;
		private System.Windows.Forms.NumericUpDown numAssemblyCount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnAdvBreak;
		private System.Windows.Forms.ProgressBar prgAdvanced;
		private System.Windows.Forms.TextBox txtMem;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnAdvRefresh;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtAdvLog;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TabPage tabPage1;

		public frmTester(string xmlFile)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The template translation group stays hidden unless something else makes it visible.
			this.grpTemplatesTranslation.Visible = false;

			Form = this;

			// Create TreeView
			BuildTree( xmlFile );
		}
		private void BuildTree( string xmlFile )
	{
			try
			{
                // The whole embedded XML document is read into a string before parsing, so any
                // read failure lands in the catch below.
                string xml = new StreamReader(db.GetStreamFromEmbeddedResource(xmlFile, "Tests")).ReadToEnd();

				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);

				XmlElement docRootNode = doc.DocumentElement;

				// Clearing removes the placeholder nodes that InitializeComponent adds, so only
				// nodes from the XML remain.
				tvTests.Nodes.Clear();

				// The root element itself gets no tree node; only its child elements become
				// top-level nodes.
				BuildTree(docRootNode, null);
			}
			catch( Exception ex )
			{
				// Any exception here, including the missing-attribute exceptions thrown by the
				// recursive overload, stops the build part way through, so the tree keeps whatever
				// nodes were added before the failure.
				this.txtLog.Text = T.R("Wyjątek podczas tworzenia drzewa testów") + ": " + ex;
				MessageBox.Show(T.R("Nie udało się utworzyć drzewa testów")+". " + ex.Message, T.R("Błąd"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Recursive step: each element child becomes a TreeNode under parentTreeNode, or a root
		/// node when parentTreeNode is null. Comments, text and other non-element children are
		/// ignored.
		/// </summary>
		private void BuildTree( XmlElement parentXmlNode, TreeNode parentTreeNode )
		{
			foreach( XmlNode xmlNode in parentXmlNode.ChildNodes )
			{
				if( xmlNode is XmlElement )
				{
					XmlElement el = (XmlElement)xmlNode;

					string name = el.GetAttribute("name");

					// A missing or empty name aborts the whole build, not just this element.
					if(string.IsNullOrEmpty(name) )
					{
						throw new Exception("Brak atrybutu 'name' dla elementu " + el.OuterXml);
					}

					// Skipping the element also skips its entire subtree, because the recursion
					// below is never reached.
					if( el.GetAttribute("onlyInDebugMode") == "true" )
					{
						continue;
					}

					TreeNode treeNode = new TreeNode(name);

					// Only elements named "test" become TestNode; every other element name becomes
					// a GroupNode. GetAttribute returns an empty string for a missing attribute,
					// so class and method may be empty here.
					NodeData nodeData = new NodeData( el.Name == "test" ? NodeTypes.TestNode : NodeTypes.GroupNode, el.GetAttribute("name"), el.GetAttribute("class"), el.GetAttribute("method")  );
					nodeData.Desc = el.GetAttribute("desc");

					// Group nodes need no class; a test without one is rejected because RunTest
					// would have no type to load.
					if( nodeData.NodeType == NodeTypes.TestNode && string.IsNullOrEmpty( nodeData.ClassName ) )
					{
						throw new Exception("Brak atrybutu 'class' dla elementu " + el.OuterXml);
					}

					treeNode.Tag = nodeData;
					// Index 0 is the "empty" icon, in the key order set on imageList in
					// InitializeComponent.
					treeNode.ImageIndex = (int)TreeImagesIndexes.Empty;
					if( parentTreeNode == null )
					{
						tvTests.Nodes.Add( treeNode );
					}
					else
					{
						parentTreeNode.Nodes.Add( treeNode );
					}

					// Any element is recursed, including test elements, but Run never descends
					// into a test node, so children under a test are never run.
					if( el.HasChildNodes )
					{
						BuildTree(el, treeNode);
					}



				}
			}
		}

		/// <summary>
		/// Values are indexes into imageList: 0 empty.ico, 1 ok.ico, 2 cancel.ico.
		/// </summary>
		private enum TreeImagesIndexes
		{
			Empty = 0,
			OK = 1,
			Failed = 2
		}

		private enum RunCheckedStatus
		{
			NotRun,
			OK,
			Failed
		}

		/// <summary>
		/// Depth-first walk that returns Failed if any test below failed, otherwise OK if any test
		/// ran, otherwise NotRun. For example, a group holding a passed A and a failed B gets the
		/// failed icon and returns Failed. With runChecked, unchecked tests are skipped, but groups
		/// are always entered, so a checked test under an unchecked group still runs.
		/// </summary>
		private RunCheckedStatus Run( System.Windows.Forms.TreeNodeCollection treeNodeCollection, bool runChecked )
		{
			bool bFail = false;
			bool bRun = false;
			foreach( TreeNode treeNode in treeNodeCollection )
			{
				// A break stops the remaining siblings, and every enclosing call sees the same
				// flag and stops too; nodes not reached keep their previous icons.
				if( m_breakFlag )
				{
					break;
				}

				RunCheckedStatus status = RunCheckedStatus.NotRun;
				if(((NodeData)treeNode.Tag).NodeType == NodeTypes.TestNode)
				{
					if( runChecked && !treeNode.Checked )
					{
						continue;
					}

					if( RunTest( (NodeData)treeNode.Tag ) )
					{
						status = RunCheckedStatus.OK;
					}
					else
					{
						status = RunCheckedStatus.Failed;
					}
				}
				else if( treeNode.Nodes != null && treeNode.Nodes.Count > 0 )
				{
					// A group with no children keeps NotRun and its icon is left as it was.
					status = Run( treeNode.Nodes, runChecked );
				}

				// NotRun leaves the icon untouched, so icons from an earlier run stay visible on
				// nodes that were skipped.
				if( status == RunCheckedStatus.OK )
				{
					bRun = true;
					treeNode.SelectedImageIndex = treeNode.ImageIndex = (int)TreeImagesIndexes.OK;
				}
				if( status == RunCheckedStatus.Failed )
				{
					bRun = true;
					bFail = true;
					treeNode.SelectedImageIndex = treeNode.ImageIndex = (int)TreeImagesIndexes.Failed;
				}

			}

			if( bFail )
			{
				return RunCheckedStatus.Failed;
			}
			else if( bRun )
			{
				return RunCheckedStatus.OK;
			}
			else
			{
				return RunCheckedStatus.NotRun;
			}
		}

		/// <summary>
		/// Returns true only when the test object is created and TestManager.Run returns without
		/// throwing. Any exception, including a missing type, a missing parameterless constructor
		/// or a failed cast to TestCase, is recorded in the node's Log and in the report, and the
		/// method returns false.
		/// </summary>
		private bool RunTest( NodeData nodeData )
		{
			try
			{
				// Type.GetType needs a namespace-qualified name, and an assembly-qualified one
				// unless the type is in the calling assembly or mscorlib.
				Type type = Type.GetType( nodeData.ClassName);
				if( type == null ) throw new Exception("Brak klasy testu: " + nodeData.ClassName);

				object obj = type.GetConstructor( new Type[0]).Invoke(null);
				m_currentTest = (TestCase)obj;

				this.lblTesting.Text = "Wykonywanie testu " + nodeData.Name + "...";

				// With a method attribute, that method name is passed to TestManager.Run;
				// otherwise the overload without a method name is used.
				if( ! string.IsNullOrEmpty( nodeData.MethodName) )
				{
					TestManager.Run( (TestCase)obj, nodeData.MethodName);
				}
				else
				{
					TestManager.Run( (TestCase)obj);
				}

				this.lblTesting.Text = "...";


				m_currentTest = null;
				// This Log text is what tvTests_NodeMouseClick shows for the node.
				nodeData.Log = "TEST PASSED.";
				this.m_testReport += nodeData.Name + ": OK\r\n";
			}
			catch( Exception ex )
			{
				// Trace.TraceError is compiled in only because TRACE is defined at the top of the
				// file.
				Trace.TraceError("Wyjątek podczas wykonywania testu [" + nodeData.Name + "] : " + ex );
				nodeData.Log = "TEST FAILED. \r\n" + ex;
                this.m_testReport += nodeData.Name + ": Failed\r\n";

				return false;
			}
			return true;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnTestAll_Click(object sender, System.EventArgs e)
		{
            // Clearing the report first means it lists only the tests from this run.
            m_testReport = "";
			m_breakFlag = false;
			// Tests run synchronously on the UI thread between these two SetUpControls calls,
			// which lock and then unlock the form.
			SetUpControls( true );
			Run( tvTests.Nodes, false );
			SetUpControls( false );
			this.txtLog.Text = this.m_testReport;
		}

		private void btnTest_Click(object sender, System.EventArgs e)
		{
            this.m_testReport = "";
			m_breakFlag = false;
			SetUpControls( true );
			// NotRun means no checked test ran at all, which prompts the user to check some tests.
			if( Run( tvTests.Nodes, true ) == RunCheckedStatus.NotRun )
			{
				MessageBox.Show( T.R("Zaznacz ('v') testy które chcesz uruchomić"), T.R("Uruchamianie testów"), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			SetUpControls( false );
			this.txtLog.Text = this.m_testReport;
		}

		private void tvTests_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Setting Checked on a child raises AfterCheck again for that child, so the cascade
			// also reaches grandchildren through this handler.
			CheckChildren( e.Node, e.Node.Checked );
		}

		private void tvTests_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			if( e.Node != null)
			{
				// The cast relies on every node having been built by BuildTree with a NodeData
				// tag.
				this.txtDescription.Text = ((NodeData)e.Node.Tag).Desc;
				this.txtLog.Text = ((NodeData)e.Node.Tag).Log;
			}
		}

		private void btnBreak_Click(object sender, System.EventArgs e)
		{
			m_breakFlag = true;
			if( m_currentTest != null )
			{
				// Raising the test's own flag lets a running test see the break, not just the loop
				// in Run.
				m_currentTest.BreakFlag = true;
			}
		}

		private void frmTester_Load(object sender, System.EventArgs e)
		{
			SetUpControls( false );
		}

		private void btnShowTestReport_Click(object sender, System.EventArgs e)
		{
			this.txtLog.Text = this.m_testReport;
		}

		#region Utils
		/// <summary>
		/// Sets the given check state on every descendant of node, depth-first.
		/// </summary>
		private void CheckChildren( TreeNode node, bool check )
		{
			foreach( TreeNode child in node.Nodes )
			{
				child.Checked = check;
				if( child.Nodes != null && child.Nodes.Count  > 0)
				{
					CheckChildren( child, check );
				}
			}
		}

		/// <summary>
		/// While testing is true, the tree, log and Close button are disabled and the break button
		/// and status label are shown; false reverses this.
		/// </summary>
		private void SetUpControls( bool testing )
		{
			this.grpLog.Enabled = !testing;
			this.grpTests.Enabled = !testing;
			this.btnClose.Enabled = !testing;

			this.btnBreak.Visible = testing;
			this.lblTesting.Visible = testing;
		}
		#endregion

		/// <summary>
		/// Repeats the GUI test SetUp, Test and TearDown count times, where count comes from
		/// numAssemblyCount (1 to 2000, default 100). After each pass it logs the pass index and
		/// managed memory. Application.DoEvents lets a click on btnAdvBreak be handled between
		/// passes.
		/// </summary>
		private void btnAdvTest_Click(object sender, System.EventArgs e)
		{
			int count = (int)this.numAssemblyCount.Value;
			m_breakFlag = false;
			this.prgAdvanced.Minimum = 0;
			this.prgAdvanced.Maximum = count;
			this.prgAdvanced.Value = 0;
			try
			{
				for( int i = 0; i < count; i++ )
				{
					Application.DoEvents();
					if( m_breakFlag )
					{
						break;
					}

					magazyn.Tests.GUI.testAssembly test = new magazyn.Tests.GUI.testAssembly();
					test.SetUp();
					test.Test();
					test.TearDown();

					// Passing false reads memory without forcing a collection, so the figure
					// includes garbage not yet collected.
					long memory = GC.GetTotalMemory(false);
					this.txtAdvLog.Text += i.ToString() + "\t" + memory.ToString() + "\r\n";
					this.txtMem.Text = memory.ToString();
					this.prgAdvanced.Value = i;
				}
			}
			catch( Exception ex )
			{
				// The first exception ends the loop; passes that already finished stay in the log.
				MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek: @1", new object[] { ex.Message });
			}
		}

		private void btnAdvBreak_Click(object sender, System.EventArgs e)
		{
			m_breakFlag = true;
		}

		private void btnAdvRefresh_Click(object sender, System.EventArgs e)
		{
			// Passing true forces a collection before reading; the "x" prefix marks these manual
			// readings in the log.
			long memory = GC.GetTotalMemory(true);
			this.txtMem.Text = memory.ToString();
			this.txtAdvLog.Text += "x\t" + memory.ToString() + "\r\n";
		}

		private void btnLanguage_Click(object sender, System.EventArgs e)
		{
			// Toggles between "EN" and "PL"; any value other than "EN" becomes "EN".
			if( T.Language == "EN" )
			{
				T.Language = "PL";
			}
			else
			{
				T.Language = "EN";
			}
			MessageBox.Show(T.R("Zmieniono ustawienia języka na") + ": " + T.Language);
		}

		private void btnGenerateDE_Click(object sender, System.EventArgs e)
		{
			try
			{
				DoTranslateTemplates(T.BG);
			}
			catch( Exception ex )
			{
				MsgBox.ShowError(ex, "Wyjątek podczas generowania szablonów: @1", new object[] { ex.Message });
			}
		}

		/// <summary>
		/// For each template selected by the query, it builds new XML with TranslateTemplate and a
		/// new name from T.R. Templates whose name comes back unchanged are only collected for a
		/// final warning. Otherwise the template is inserted under the new name, after confirmation
		/// and deletion when that name already exists. An insert failure throws, and
		/// btnGenerateDE_Click reports it.
		/// </summary>
		private void DoTranslateTemplates(string langCode)
		{
			List<string> notTranslated = new List<string>();
			// Selects templates whose Dane contains a Language element equal to @Lang, plus, when
			// @Lang is 'PL', templates with no Language element at all; @Lang is bound to T.PL.
			using( dbReader reader = new dbReader(dbReaderTypes.Query, "SELECT [IDSzablonu],[IDTypuSzablonu],[NazwaSzablonu],[Dane],[Domyslny] FROM [Szablony] where (dane LIKE ('%<Language>'+@Lang+'</Language>%') OR (@Lang = 'PL' AND dane NOT LIKE '%<Language>%'))", new SqlParameter[] { new SqlParameter("@Lang", T.PL) }) )
			{
				while( reader.Read() )
				{
					string translatedXml = TranslateTemplate(reader.Column("Dane"), langCode);
					string translatedName = T.R(reader.Column("NazwaSzablonu"), langCode);
					// An unchanged name is taken as a sign that no new name exists, so nothing is
					// written for that template.
					if( translatedName == reader.Column("NazwaSzablonu") )
					{
						notTranslated.Add(translatedName);
					}
					else
					{
						if( db.SqlIntQ("Select count(*) from szablony where NazwaSzablonu = @Template", new SqlParameter[] { new SqlParameter("@Template", translatedName) }) > 0 )
						{
							if( MsgBox.ShowQuestion("Czy zastąpić istniejący szablon @1?", new object[] { translatedName }) == DialogResult.No )
							{
								continue;
							}
							// Every row with the target name is deleted before the insert below.
							db.SqlNonQueryQ("DELETE FROM szablony where NazwaSzablonu = @Template", new SqlParameter[] { new SqlParameter("@Template", translatedName) });
						}

						// Domyslny is not supplied, so the new row gets whatever the table gives
						// by default.
						if( !db.SqlNonQueryQ("INSERT INTO dbo.Szablony (IDTypuSzablonu, NazwaSzablonu, Dane) VALUES (@Type, @Name, @Xml)", new SqlParameter[] { new SqlParameter("@Type", reader.ColumnInt("IDTypuSzablonu")), new SqlParameter("@Name", translatedName), new SqlParameter("@Xml", translatedXml) }) )
						{
							throw new Exception("Bład podczas dodawania szablonu do bazy danych: " + db.LastError);
						}
					}
				}
			}

			if( notTranslated.Count > 0 )
			{
				MsgBox.ShowWarning("Nie przetłumaczono tekstów:\n" + magazyn.Logika.Helpers.ListHelper.ToString<string>(notTranslated, "\n\t"));
			}
		}

		/// <summary>
		/// Deserializes the template XML, replaces text item labels and table column output names
		/// with T.R results for langCode, stamps the language, and serializes the object back to a
		/// string. Items of other kinds pass through unchanged.
		/// </summary>
		private string TranslateTemplate(string xml, string langCode)
		{
			XmlSerializer serializer = magazyn.Logika.Helpers.SelvaRioSerializerFactory.Create(typeof(magazyn.MIRALIO.Model.Serializers.MIRALIOSerializer));
			StringReader reader = new StringReader(xml);
			magazyn.MIRALIO.Model.Serializers.MIRALIOSerializer template;
			try
			{
				template = (magazyn.MIRALIO.Model.Serializers.MIRALIOSerializer)serializer.Deserialize(reader);
			}
			catch( Exception ex )
			{
				Trace.TraceError("Błąd podczas czytania szablonu: " + ex);
				// Rethrowing with a bare throw keeps the original stack trace for the caller's
				// error message.
				throw;
			}

			foreach( magazyn.MIRALIO.Model.Items.MIRALIOItemBase item in template.ItemList )
			{
				if( item is magazyn.MIRALIO.Model.Items.MIRALIOTextItem )
				{
					magazyn.MIRALIO.Model.Items.MIRALIOTextItem textItem = (magazyn.MIRALIO.Model.Items.MIRALIOTextItem)item;
					textItem.Label = T.R(textItem.Label, langCode);
				}
				if( item is magazyn.MIRALIO.Model.Items.MIRALIOTableItem )
				{
					foreach( magazyn.MIRALIO.Model.Items.ColumnProperties column in ((magazyn.MIRALIO.Model.Items.MIRALIOTableItem)item).ColumnProperties )
					{
						// Output names equal to their column name are left alone; only names that
						// differ are passed through T.R.
						if( column.ColumnName != column.ColumnOutputName )
						{
							column.ColumnOutputName = T.R(column.ColumnOutputName, langCode);
						}
					}
				}
			}

			// Setting Language makes the new XML match the Language filter used by
			// DoTranslateTemplates and the language check in GenerateToDisc.
			template.Language = langCode;
			StringBuilder sb = new StringBuilder();
			StringWriter writer = new StringWriter(sb);
			serializer.Serialize(writer, template);
			return sb.ToString();
		}

		private void btnGenerateToDiskDE_Click(object sender, System.EventArgs e)
		{
			GenerateToDisc(T.BG);
		}

		private void btnGenerateToDisk_Click(object sender, System.EventArgs e)
		{
			GenerateToDisc(null);
		}

		private void GenerateToDisc(string lang)
		{
			try
			{
				// Trailing slashes are trimmed because SaveTemplateToDisk adds its own "/"
				// separator.
				string dir = this.txtOutputDir.Text.TrimEnd('/', '\\');
				if( !Directory.Exists(dir) )
				{
					Directory.CreateDirectory(dir);
				}

				string script = "";
				int count = 0;
				using( dbReader reader = new dbReader("SELECT NazwaSzablonu, Dane, IDTypuSzablonu FROM dbo.Szablony") )
				{
					while( reader.Read() )
					{
						string xml = reader.Column("Dane");
						if( magazyn.Commons.Utils.Str.IsEmpty(lang) || lang == magazyn.MIRALIO.TemplatesHelper.GetTemplateLanguage(xml, T.PL) )
						{
							SaveTemplateToDisk(reader.Column("NazwaSzablonu"), reader.Column("Dane"), dir);
							count++;

							string name = reader.Column("NazwaSzablonu");
							// Single quotes are doubled for the SQL literal, so a name a'b becomes
							// N'a''b' in the script.
							string sqlName = name.Replace("'", "''");
							int typeId = reader.ColumnInt("IDTypuSzablonu");
							script += "if (Select count(*) from [Szablony] WHERE [NazwaSzablonu] = N'" + sqlName + "') = 0" + Environment.NewLine
								+ "\tINSERT INTO[Szablony] ([IDTypuSzablonu],[NazwaSzablonu],[Dane],[Domyslny])" + Environment.NewLine
								+ "\t\tVALUES(" + typeId.ToString() + ", N'" + sqlName + "', N'@XML_TEMPLATE{" + sqlName + "}', 0) " + Environment.NewLine + Environment.NewLine;
						}
					}
				}

				// Clipboard.SetText throws on an empty string, so when no template matches, the
				// catch below shows an error instead of the count.
				Clipboard.SetText(script);
				MsgBox.ShowInfo("Zapisano @1 szablonów.", new object[] { count });
			}
			catch( Exception ex )
			{
				MsgBox.ShowError(ex, "Wyjątek podczas zapisywania szablonów na dysk: " + ex.Message);
			}
		}

		/// <summary>
		/// Writes the XML as UTF-8, overwriting any file with the same name; the template name is
		/// used directly as the file name.
		/// </summary>
		private void SaveTemplateToDisk(string name, string xml, string dir)
		{
			using( StreamWriter writer = new StreamWriter(dir + "/" + name + ".xml", false, Encoding.UTF8) )
			{
				writer.Write(xml);
			}
			// Starts the program at ../../Misc/gzipcompress.exe relative to the current directory
			// with -c and the file path, and does not wait for it to finish.
			Process.Start(Environment.CurrentDirectory + "/../../Misc/gzipcompress.exe", "-c \"" + dir + "/" + name + ".xml\"");
		}

		/// <summary>
		/// Renders txtToEncode as a QR code at the width and height typed in the two LMTextBox
		/// controls, with a UTF-8 character set hint, and shows the bitmap in pictureBox1.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			BarcodeWriter writer = new BarcodeWriter();
			writer.Format = BarcodeFormat.QR_CODE;
			writer.Options = new EncodingOptions();
			writer.Options.Width = (int)this.txtWidth.DecValue;
			writer.Options.Height = (int)this.txtHeight.DecValue;
			writer.Options.PureBarcode = false;
			writer.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "utf-8");
			Bitmap bitmap = writer.Write(this.txtToEncode.Text);
			this.pictureBox1.Image = bitmap;
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			BarcodeReader reader = new BarcodeReader();
			reader.Options = new DecodingOptions();
			reader.Options.PossibleFormats = new List<BarcodeFormat>();
			reader.Options.PossibleFormats.Add(BarcodeFormat.QR_CODE);
			// Only QR codes are tried; an empty picture box or an image that cannot be decoded
			// gives empty text.
			Result result = this.pictureBox1.Image == null ? null : reader.Decode((Bitmap)this.pictureBox1.Image);
			this.txtBarcodeDecoded.Text = result == null ? "" : result.Text;
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			// Shows the value returned by KA.GenerujKlucz for fixed arguments and the current
			// time.
			MsgBox.ShowInfo(KA.GenerujKlucz(2133, 80, DateTime.Now, 3));
		}

		public void OnException(Exception ex)
		{
			MsgBox.ShowError(ex, "Nie udało się wysłać fv: @1", new object[] { ex.Message });
		}

		/// <summary>
		/// Fills a payloadSize by payloadSize block starting at row 0, column 0 with empty cells; a
		/// size of 3 writes 9 cells, rows 0–2 by columns 0–2.
		/// </summary>
		private void AddPayload(ExcelLibrary.SpreadSheet.Worksheet worksheet, int payloadSize)
		{
			for( int column = 0; column < payloadSize; column++ )
			{
				for( int row = 0; row < payloadSize; row++ )
				{
					worksheet.Cells[row, column] = new ExcelLibrary.SpreadSheet.Cell("");
				}
			}
		}

		private void lmWeekBasedDateTimePicker2_Leave(object sender, System.EventArgs e)
		{
			Console.WriteLine("lmWeekBasedDateTimePicker2_Leave");
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			// Shows "Tak" when MailUtils.IsHtmlMailBody accepts the text, otherwise "Nie".
			this.lblOut.Text = magazyn.Logika.Mail.MailUtils.IsHtmlMailBody(this.txtHtmlTest.Text) ? "Tak" : "Nie";
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// When both boxes are checked, "\r" is appended before "\n", so the clipboard text ends
		/// with a Windows "\r\n" line break.
		/// </summary>
		private void btnGen_Click(object sender, System.EventArgs e)
		{
			string text = this.txtTest.Text;
			if( this.chkAddR.Checked )
			{
				text += "\r";
			}
			if( this.chkAddN.Checked )
			{
				text += "\n";
			}
			Clipboard.SetText(text);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only on explicit disposal are the designer components, such as imageList, released;
			// finalization skips them.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Importowanie z XLS");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Dodawanie nieistniejących");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Numery Seryjne", new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Korekta");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Remanent");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTester));
            this.tvTests = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnTest = new System.Windows.Forms.Button();
            this.btnTestAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.grpTests = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.grpLog = new System.Windows.Forms.GroupBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTesting = new System.Windows.Forms.Label();
            this.btnBreak = new System.Windows.Forms.Button();
            this.btnShowTestReport = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabTests = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAdvLog = new System.Windows.Forms.TextBox();
            this.btnAdvRefresh = new System.Windows.Forms.Button();
            this.txtMem = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnAdvBreak = new System.Windows.Forms.Button();
            this.prgAdvanced = new System.Windows.Forms.ProgressBar();
            this.gbAdvTest = new System.Windows.Forms.GroupBox();
            this.numAssemblyCount = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAdvTest = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpTemplatesTranslation = new System.Windows.Forms.GroupBox();
            this.btnGenerateToDiskDE = new System.Windows.Forms.Button();
            this.btnGenerateToDisk = new System.Windows.Forms.Button();
            this.btnGenerateDE = new System.Windows.Forms.Button();
            this.txtOutputDir = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblOut = new System.Windows.Forms.Label();
            this.btnHtmlTest = new System.Windows.Forms.Button();
            this.txtHtmlTest = new System.Windows.Forms.TextBox();
            this.txtBarcodeDecoded = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.txtToEncode = new System.Windows.Forms.TextBox();
            this.txtHeight = new magazyn.Controls.LMTextBox();
            this.txtWidth = new magazyn.Controls.LMTextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabCalendar = new System.Windows.Forms.TabPage();
            this.btnGen = new System.Windows.Forms.Button();
            this.chkAddR = new System.Windows.Forms.CheckBox();
            this.chkAddN = new System.Windows.Forms.CheckBox();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.popupTextBox1 = new magazyn.Controls.PopupTextBox();
            this.lmWeekBasedDateTimePicker2 = new magazyn.Controls.DateSelectors.WeekBasedDateControl.LMWeekBasedDateTimePicker();
            this.lmWeekBasedDateTimePicker1 = new magazyn.Controls.DateSelectors.WeekBasedDateControl.LMWeekBasedCalendarCtrl();
            this.button1 = new System.Windows.Forms.Button();
            this.grpTests.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.grpLog.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabTests.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.gbAdvTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAssemblyCount)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.grpTemplatesTranslation.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabCalendar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvTests
            // 
            this.tvTests.CheckBoxes = true;
            this.tvTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTests.ImageIndex = 0;
            this.tvTests.ImageList = this.imageList;
            this.tvTests.Location = new System.Drawing.Point(3, 3);
            this.tvTests.Name = "tvTests";
            treeNode4.ImageIndex = 1;
            treeNode4.Name = "Node3";
            treeNode4.Text = "Importowanie z XLS";
            treeNode5.Name = "Node4";
            treeNode5.Text = "Dodawanie nieistniejących";
            treeNode6.ImageIndex = 1;
            treeNode6.Name = "Node0";
            treeNode6.Text = "Numery Seryjne";
            treeNode7.ImageIndex = 0;
            treeNode7.Name = "Node1";
            treeNode7.Text = "Korekta";
            treeNode8.ImageIndex = 2;
            treeNode8.Name = "Node2";
            treeNode8.Text = "Remanent";
            this.tvTests.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7,
            treeNode8});
            this.tvTests.SelectedImageIndex = 0;
            this.tvTests.Size = new System.Drawing.Size(329, 190);
            this.tvTests.TabIndex = 0;
            this.tvTests.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvTests_AfterCheck);
            this.tvTests.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTests_NodeMouseClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "empty.ico");
            this.imageList.Images.SetKeyName(1, "ok.ico");
            this.imageList.Images.SetKeyName(2, "cancel.ico");
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(3, 3);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(113, 23);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "Testuj wybrane";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnTestAll
            // 
            this.btnTestAll.Location = new System.Drawing.Point(211, 3);
            this.btnTestAll.Name = "btnTestAll";
            this.btnTestAll.Size = new System.Drawing.Size(115, 23);
            this.btnTestAll.TabIndex = 2;
            this.btnTestAll.Text = "Testuj wszystkie";
            this.btnTestAll.UseVisualStyleBackColor = true;
            this.btnTestAll.Click += new System.EventHandler(this.btnTestAll_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 3;
            // 
            // grpTests
            // 
            this.grpTests.Controls.Add(this.tableLayoutPanel2);
            this.grpTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTests.Location = new System.Drawing.Point(3, 3);
            this.grpTests.Name = "grpTests";
            this.grpTests.Size = new System.Drawing.Size(341, 378);
            this.grpTests.TabIndex = 4;
            this.grpTests.TabStop = false;
            this.grpTests.Text = "Testy";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tvTests, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtDescription, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 73.07692F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 26.92308F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(335, 359);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescription.Location = new System.Drawing.Point(3, 199);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(329, 66);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.Text = "...";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnTest);
            this.panel3.Controls.Add(this.btnTestAll);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 271);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(329, 85);
            this.panel3.TabIndex = 2;
            // 
            // grpLog
            // 
            this.grpLog.Controls.Add(this.txtLog);
            this.grpLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLog.Location = new System.Drawing.Point(350, 3);
            this.grpLog.Name = "grpLog";
            this.grpLog.Size = new System.Drawing.Size(389, 378);
            this.grpLog.TabIndex = 5;
            this.grpLog.TabStop = false;
            this.grpLog.Text = "Log";
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(3, 16);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(383, 359);
            this.txtLog.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(311, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTesting
            // 
            this.lblTesting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTesting.Location = new System.Drawing.Point(110, 6);
            this.lblTesting.Name = "lblTesting";
            this.lblTesting.Size = new System.Drawing.Size(225, 37);
            this.lblTesting.TabIndex = 7;
            this.lblTesting.Text = "Wykonywanie testu...";
            this.lblTesting.Visible = false;
            // 
            // btnBreak
            // 
            this.btnBreak.Location = new System.Drawing.Point(3, 3);
            this.btnBreak.Name = "btnBreak";
            this.btnBreak.Size = new System.Drawing.Size(75, 23);
            this.btnBreak.TabIndex = 8;
            this.btnBreak.Text = "Przerwij";
            this.btnBreak.UseVisualStyleBackColor = true;
            this.btnBreak.Visible = false;
            this.btnBreak.Click += new System.EventHandler(this.btnBreak_Click);
            // 
            // btnShowTestReport
            // 
            this.btnShowTestReport.Location = new System.Drawing.Point(174, 6);
            this.btnShowTestReport.Name = "btnShowTestReport";
            this.btnShowTestReport.Size = new System.Drawing.Size(131, 23);
            this.btnShowTestReport.TabIndex = 9;
            this.btnShowTestReport.Text = "Pokaż raport z testów";
            this.btnShowTestReport.UseVisualStyleBackColor = true;
            this.btnShowTestReport.Click += new System.EventHandler(this.btnShowTestReport_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabTests);
            this.tabControl.Controls.Add(this.tabAdvanced);
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabCalendar);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(756, 476);
            this.tabControl.TabIndex = 11;
            // 
            // tabTests
            // 
            this.tabTests.Controls.Add(this.tableLayoutPanel1);
            this.tabTests.Location = new System.Drawing.Point(4, 22);
            this.tabTests.Name = "tabTests";
            this.tabTests.Padding = new System.Windows.Forms.Padding(3);
            this.tabTests.Size = new System.Drawing.Size(748, 450);
            this.tabTests.TabIndex = 0;
            this.tabTests.Text = "Testy";
            this.tabTests.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.77419F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.22581F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grpTests, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.grpLog, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 86.61972F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13.38028F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(742, 444);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnBreak);
            this.panel1.Controls.Add(this.lblTesting);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 387);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(341, 54);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnShowTestReport);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(350, 387);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(389, 54);
            this.panel2.TabIndex = 1;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(93, 6);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 10;
            this.button4.Text = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Controls.Add(this.label5);
            this.tabAdvanced.Controls.Add(this.txtAdvLog);
            this.tabAdvanced.Controls.Add(this.btnAdvRefresh);
            this.tabAdvanced.Controls.Add(this.txtMem);
            this.tabAdvanced.Controls.Add(this.label4);
            this.tabAdvanced.Controls.Add(this.btnAdvBreak);
            this.tabAdvanced.Controls.Add(this.prgAdvanced);
            this.tabAdvanced.Controls.Add(this.gbAdvTest);
            this.tabAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tabAdvanced.Size = new System.Drawing.Size(748, 450);
            this.tabAdvanced.TabIndex = 1;
            this.tabAdvanced.Text = "Zaawansowane";
            this.tabAdvanced.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Log";
            // 
            // txtAdvLog
            // 
            this.txtAdvLog.Location = new System.Drawing.Point(25, 161);
            this.txtAdvLog.Multiline = true;
            this.txtAdvLog.Name = "txtAdvLog";
            this.txtAdvLog.ReadOnly = true;
            this.txtAdvLog.Size = new System.Drawing.Size(341, 175);
            this.txtAdvLog.TabIndex = 9;
            // 
            // btnAdvRefresh
            // 
            this.btnAdvRefresh.Location = new System.Drawing.Point(293, 362);
            this.btnAdvRefresh.Name = "btnAdvRefresh";
            this.btnAdvRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnAdvRefresh.TabIndex = 8;
            this.btnAdvRefresh.Text = "Odświerz";
            this.btnAdvRefresh.UseVisualStyleBackColor = true;
            this.btnAdvRefresh.Click += new System.EventHandler(this.btnAdvRefresh_Click);
            // 
            // txtMem
            // 
            this.txtMem.Location = new System.Drawing.Point(86, 364);
            this.txtMem.Name = "txtMem";
            this.txtMem.ReadOnly = true;
            this.txtMem.Size = new System.Drawing.Size(201, 20);
            this.txtMem.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 367);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Stan pamięci:";
            // 
            // btnAdvBreak
            // 
            this.btnAdvBreak.Location = new System.Drawing.Point(627, 395);
            this.btnAdvBreak.Name = "btnAdvBreak";
            this.btnAdvBreak.Size = new System.Drawing.Size(75, 23);
            this.btnAdvBreak.TabIndex = 5;
            this.btnAdvBreak.Text = "Przerwij";
            this.btnAdvBreak.UseVisualStyleBackColor = true;
            this.btnAdvBreak.Click += new System.EventHandler(this.btnAdvBreak_Click);
            // 
            // prgAdvanced
            // 
            this.prgAdvanced.Location = new System.Drawing.Point(12, 395);
            this.prgAdvanced.Name = "prgAdvanced";
            this.prgAdvanced.Size = new System.Drawing.Size(609, 23);
            this.prgAdvanced.TabIndex = 4;
            // 
            // gbAdvTest
            // 
            this.gbAdvTest.Controls.Add(this.numAssemblyCount);
            this.gbAdvTest.Controls.Add(this.label3);
            this.gbAdvTest.Controls.Add(this.label2);
            this.gbAdvTest.Controls.Add(this.btnAdvTest);
            this.gbAdvTest.Location = new System.Drawing.Point(25, 17);
            this.gbAdvTest.Name = "gbAdvTest";
            this.gbAdvTest.Size = new System.Drawing.Size(341, 100);
            this.gbAdvTest.TabIndex = 3;
            this.gbAdvTest.TabStop = false;
            this.gbAdvTest.Text = "Test kompletacji";
            // 
            // numAssemblyCount
            // 
            this.numAssemblyCount.Location = new System.Drawing.Point(93, 72);
            this.numAssemblyCount.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numAssemblyCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAssemblyCount.Name = "numAssemblyCount";
            this.numAssemblyCount.Size = new System.Drawing.Size(101, 20);
            this.numAssemblyCount.TabIndex = 3;
            this.numAssemblyCount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Ilość powtórzeń";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(310, 28);
            this.label2.TabIndex = 1;
            this.label2.Text = "Wykonuje standardowy test GUI kompletacji powtarzając go zadaną ilość razy.";
            // 
            // btnAdvTest
            // 
            this.btnAdvTest.Location = new System.Drawing.Point(200, 71);
            this.btnAdvTest.Name = "btnAdvTest";
            this.btnAdvTest.Size = new System.Drawing.Size(135, 23);
            this.btnAdvTest.TabIndex = 0;
            this.btnAdvTest.Text = "Wykonaj test";
            this.btnAdvTest.UseVisualStyleBackColor = true;
            this.btnAdvTest.Click += new System.EventHandler(this.btnAdvTest_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpTemplatesTranslation);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(748, 450);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grpTemplatesTranslation
            // 
            this.grpTemplatesTranslation.Controls.Add(this.btnGenerateToDiskDE);
            this.grpTemplatesTranslation.Controls.Add(this.btnGenerateToDisk);
            this.grpTemplatesTranslation.Controls.Add(this.btnGenerateDE);
            this.grpTemplatesTranslation.Controls.Add(this.txtOutputDir);
            this.grpTemplatesTranslation.Controls.Add(this.label6);
            this.grpTemplatesTranslation.Controls.Add(this.txtConnectionString);
            this.grpTemplatesTranslation.Controls.Add(this.label7);
            this.grpTemplatesTranslation.Location = new System.Drawing.Point(28, 17);
            this.grpTemplatesTranslation.Name = "grpTemplatesTranslation";
            this.grpTemplatesTranslation.Size = new System.Drawing.Size(662, 398);
            this.grpTemplatesTranslation.TabIndex = 0;
            this.grpTemplatesTranslation.TabStop = false;
            this.grpTemplatesTranslation.Text = "Tłumaczenie szablonów";
            // 
            // btnGenerateToDiskDE
            // 
            this.btnGenerateToDiskDE.Location = new System.Drawing.Point(62, 324);
            this.btnGenerateToDiskDE.Name = "btnGenerateToDiskDE";
            this.btnGenerateToDiskDE.Size = new System.Drawing.Size(205, 23);
            this.btnGenerateToDiskDE.TabIndex = 11;
            this.btnGenerateToDiskDE.Text = "Generuj do plików RO";
            this.btnGenerateToDiskDE.UseVisualStyleBackColor = true;
            this.btnGenerateToDiskDE.Click += new System.EventHandler(this.btnGenerateToDiskDE_Click);
            // 
            // btnGenerateToDisk
            // 
            this.btnGenerateToDisk.Location = new System.Drawing.Point(462, 295);
            this.btnGenerateToDisk.Name = "btnGenerateToDisk";
            this.btnGenerateToDisk.Size = new System.Drawing.Size(141, 23);
            this.btnGenerateToDisk.TabIndex = 11;
            this.btnGenerateToDisk.Text = "Generuj do plików";
            this.btnGenerateToDisk.UseVisualStyleBackColor = true;
            this.btnGenerateToDisk.Click += new System.EventHandler(this.btnGenerateToDisk_Click);
            // 
            // btnGenerateDE
            // 
            this.btnGenerateDE.Location = new System.Drawing.Point(62, 295);
            this.btnGenerateDE.Name = "btnGenerateDE";
            this.btnGenerateDE.Size = new System.Drawing.Size(205, 23);
            this.btnGenerateDE.TabIndex = 10;
            this.btnGenerateDE.Text = "Utwórz szablony RO";
            this.btnGenerateDE.UseVisualStyleBackColor = true;
            this.btnGenerateDE.Click += new System.EventHandler(this.btnGenerateDE_Click);
            // 
            // txtOutputDir
            // 
            this.txtOutputDir.Location = new System.Drawing.Point(161, 177);
            this.txtOutputDir.Name = "txtOutputDir";
            this.txtOutputDir.Size = new System.Drawing.Size(252, 20);
            this.txtOutputDir.TabIndex = 9;
            this.txtOutputDir.Text = "./out";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(59, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Katalog wyjściowy:";
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Location = new System.Drawing.Point(62, 97);
            this.txtConnectionString.Multiline = true;
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Size = new System.Drawing.Size(541, 71);
            this.txtConnectionString.TabIndex = 7;
            this.txtConnectionString.Text = "Data Source=localhost\\SQLEXPRESS2005;Initial Catalog=ProgramMagazynowy;Uid=sa;Pwd" +
    "=<password>;Connect Timeout=30;";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(59, 81);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "ConnectionString";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblOut);
            this.tabPage2.Controls.Add(this.btnHtmlTest);
            this.tabPage2.Controls.Add(this.txtHtmlTest);
            this.tabPage2.Controls.Add(this.txtBarcodeDecoded);
            this.tabPage2.Controls.Add(this.button3);
            this.tabPage2.Controls.Add(this.txtToEncode);
            this.tabPage2.Controls.Add(this.txtHeight);
            this.tabPage2.Controls.Add(this.txtWidth);
            this.tabPage2.Controls.Add(this.button2);
            this.tabPage2.Controls.Add(this.pictureBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(748, 450);
            this.tabPage2.TabIndex = 3;
            this.tabPage2.Text = "QR";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblOut
            // 
            this.lblOut.AutoSize = true;
            this.lblOut.Location = new System.Drawing.Point(194, 409);
            this.lblOut.Name = "lblOut";
            this.lblOut.Size = new System.Drawing.Size(35, 13);
            this.lblOut.TabIndex = 9;
            this.lblOut.Text = "label8";
            // 
            // btnHtmlTest
            // 
            this.btnHtmlTest.Location = new System.Drawing.Point(87, 405);
            this.btnHtmlTest.Name = "btnHtmlTest";
            this.btnHtmlTest.Size = new System.Drawing.Size(75, 23);
            this.btnHtmlTest.TabIndex = 8;
            this.btnHtmlTest.Text = "button5";
            this.btnHtmlTest.UseVisualStyleBackColor = true;
            this.btnHtmlTest.Click += new System.EventHandler(this.button5_Click);
            // 
            // txtHtmlTest
            // 
            this.txtHtmlTest.Location = new System.Drawing.Point(87, 277);
            this.txtHtmlTest.Multiline = true;
            this.txtHtmlTest.Name = "txtHtmlTest";
            this.txtHtmlTest.Size = new System.Drawing.Size(331, 122);
            this.txtHtmlTest.TabIndex = 7;
            // 
            // txtBarcodeDecoded
            // 
            this.txtBarcodeDecoded.Location = new System.Drawing.Point(449, 312);
            this.txtBarcodeDecoded.Multiline = true;
            this.txtBarcodeDecoded.Name = "txtBarcodeDecoded";
            this.txtBarcodeDecoded.Size = new System.Drawing.Size(273, 87);
            this.txtBarcodeDecoded.TabIndex = 6;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(449, 283);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 5;
            this.button3.Text = "decode";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // txtToEncode
            // 
            this.txtToEncode.Location = new System.Drawing.Point(449, 140);
            this.txtToEncode.Multiline = true;
            this.txtToEncode.Name = "txtToEncode";
            this.txtToEncode.Size = new System.Drawing.Size(273, 87);
            this.txtToEncode.TabIndex = 4;
            // 
            // txtHeight
            // 
            this.txtHeight.BackColor = System.Drawing.SystemColors.Window;
            this.txtHeight.BindIfNotEnabled = true;
            this.txtHeight.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtHeight.CustomBinder = null;
            this.txtHeight.FormatError = false;
            this.txtHeight.Location = new System.Drawing.Point(449, 114);
            this.txtHeight.Mandatory = false;
            this.txtHeight.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtHeight.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Precision = 0;
            this.txtHeight.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtHeight.Size = new System.Drawing.Size(109, 20);
            this.txtHeight.TabIndex = 3;
            this.txtHeight.ToolTip = null;
            this.txtHeight.ToolTipDuration = 3000;
            this.txtHeight.Value = 0;
            this.txtHeight.ValueType = magazyn.Controls.ValueTypes.Int;
            // 
            // txtWidth
            // 
            this.txtWidth.BackColor = System.Drawing.SystemColors.Window;
            this.txtWidth.BindIfNotEnabled = true;
            this.txtWidth.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtWidth.CustomBinder = null;
            this.txtWidth.FormatError = false;
            this.txtWidth.Location = new System.Drawing.Point(449, 88);
            this.txtWidth.Mandatory = false;
            this.txtWidth.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtWidth.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Precision = 0;
            this.txtWidth.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtWidth.Size = new System.Drawing.Size(109, 20);
            this.txtWidth.TabIndex = 2;
            this.txtWidth.ToolTip = null;
            this.txtWidth.ToolTipDuration = 3000;
            this.txtWidth.Value = 0;
            this.txtWidth.ValueType = magazyn.Controls.ValueTypes.Int;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(449, 233);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "encode";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(87, 59);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(296, 197);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tabCalendar
            // 
            this.tabCalendar.Controls.Add(this.btnGen);
            this.tabCalendar.Controls.Add(this.chkAddR);
            this.tabCalendar.Controls.Add(this.chkAddN);
            this.tabCalendar.Controls.Add(this.txtTest);
            this.tabCalendar.Controls.Add(this.popupTextBox1);
            this.tabCalendar.Controls.Add(this.lmWeekBasedDateTimePicker2);
            this.tabCalendar.Controls.Add(this.lmWeekBasedDateTimePicker1);
            this.tabCalendar.Location = new System.Drawing.Point(4, 22);
            this.tabCalendar.Name = "tabCalendar";
            this.tabCalendar.Padding = new System.Windows.Forms.Padding(3);
            this.tabCalendar.Size = new System.Drawing.Size(748, 450);
            this.tabCalendar.TabIndex = 4;
            this.tabCalendar.Text = "Kalendarz";
            this.tabCalendar.UseVisualStyleBackColor = true;
            // 
            // popupTextBox1
            // 
            this.popupTextBox1.BindIfNotEnabled = false;
            this.popupTextBox1.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.popupTextBox1.CustomBinder = this.popupTextBox1;
            this.popupTextBox1.Lines = new string[0];
            this.popupTextBox1.Location = new System.Drawing.Point(54, 51);
            this.popupTextBox1.Mandatory = false;
            this.popupTextBox1.Name = "popupTextBox1";
            this.popupTextBox1.ReadOnly = false;
            this.popupTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.popupTextBox1.Size = new System.Drawing.Size(352, 30);
            this.popupTextBox1.TabIndex = 2;
            // 
            // lmWeekBasedDateTimePicker2
            // 
            this.lmWeekBasedDateTimePicker2.BackColor = System.Drawing.SystemColors.Control;
            this.lmWeekBasedDateTimePicker2.BindIfNotEnabled = true;
            this.lmWeekBasedDateTimePicker2.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lmWeekBasedDateTimePicker2.CustomBinder = null;
            this.lmWeekBasedDateTimePicker2.CustomFormat = "dd MMMM yyyy,  HH:mm:ss";
            this.lmWeekBasedDateTimePicker2.Location = new System.Drawing.Point(226, 254);
            this.lmWeekBasedDateTimePicker2.Mandatory = false;
            this.lmWeekBasedDateTimePicker2.Name = "lmWeekBasedDateTimePicker2";
            this.lmWeekBasedDateTimePicker2.Size = new System.Drawing.Size(201, 20);
            this.lmWeekBasedDateTimePicker2.TabIndex = 1;
            this.lmWeekBasedDateTimePicker2.Value = new System.DateTime(2017, 12, 6, 15, 54, 57, 253);
            this.lmWeekBasedDateTimePicker2.Leave += new System.EventHandler(this.lmWeekBasedDateTimePicker2_Leave);
            // 
            // lmWeekBasedDateTimePicker1
            // 
            this.lmWeekBasedDateTimePicker1.Location = new System.Drawing.Point(433, 254);
            this.lmWeekBasedDateTimePicker1.Name = "lmWeekBasedDateTimePicker1";
            this.lmWeekBasedDateTimePicker1.PreferedHeight = 170F;
            this.lmWeekBasedDateTimePicker1.PreferedWidth = 294F;
            this.lmWeekBasedDateTimePicker1.SelectedDate = new System.DateTime(2017, 12, 6, 15, 54, 57, 300);
            this.lmWeekBasedDateTimePicker1.Size = new System.Drawing.Size(307, 188);
            this.lmWeekBasedDateTimePicker1.TabIndex = 0;
            this.lmWeekBasedDateTimePicker1.Text = "lmWeekBasedDateTimePicker1";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(560, 403);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 13;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // txtTest
            // 
            this.txtTest.Location = new System.Drawing.Point(465, 61);
            this.txtTest.Name = "txtTest";
            this.txtTest.Size = new System.Drawing.Size(213, 20);
            this.txtTest.TabIndex = 3;
            // 
            // chkAddN
            // 
            this.chkAddN.AutoSize = true;
            this.chkAddN.Location = new System.Drawing.Point(465, 87);
            this.chkAddN.Name = "chkAddN";
            this.chkAddN.Size = new System.Drawing.Size(37, 17);
            this.chkAddN.TabIndex = 4;
            this.chkAddN.Text = "\\n";
            this.chkAddN.UseVisualStyleBackColor = true;
            // 
            // chkAddR
            // 
            this.chkAddR.AutoSize = true;
            this.chkAddR.Location = new System.Drawing.Point(598, 87);
            this.chkAddR.Name = "chkAddR";
            this.chkAddR.Size = new System.Drawing.Size(34, 17);
            this.chkAddR.TabIndex = 5;
            this.chkAddR.Text = "\\r";
            this.chkAddR.UseVisualStyleBackColor = true;
            this.chkAddR.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // btnGen
            // 
            this.btnGen.AutoSize = true;
            this.btnGen.Location = new System.Drawing.Point(684, 61);
            this.btnGen.Name = "btnGen";
            this.btnGen.Size = new System.Drawing.Size(56, 23);
            this.btnGen.TabIndex = 6;
            this.btnGen.Text = "gen";
            this.btnGen.UseVisualStyleBackColor = true;
            this.btnGen.Click += new System.EventHandler(this.btnGen_Click);
            // 
            // frmTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 476);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.label1);
            this.Name = "frmTester";
            this.Text = "Tester";
            this.Load += new System.EventHandler(this.frmTester_Load);
            this.grpTests.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.grpLog.ResumeLayout(false);
            this.grpLog.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabTests.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabAdvanced.ResumeLayout(false);
            this.tabAdvanced.PerformLayout();
            this.gbAdvTest.ResumeLayout(false);
            this.gbAdvTest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAssemblyCount)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.grpTemplatesTranslation.ResumeLayout(false);
            this.grpTemplatesTranslation.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabCalendar.ResumeLayout(false);
            this.tabCalendar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Controls declared after the designer region are created and laid out in
        /// InitializeComponent like the fields above.
        /// </summary>
        private Button btnGenerateDE;
        private TextBox txtOutputDir;
        private Label label6;
        private TextBox txtConnectionString;
        private Label label7;
        private Button btnGenerateToDisk;
        private TabPage tabPage2;
        private Button button2;
        private PictureBox pictureBox1;
        private Controls.LMTextBox txtHeight;
        private Controls.LMTextBox txtWidth;
        private Button button3;
        private TextBox txtBarcodeDecoded;
        private TextBox txtToEncode;
        private Button button4;
        private Panel panel3;
        private Controls.PopupTextBox popupTextBox1;
        private Panel panel2;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;
        private TabPage tabCalendar;
        private Controls.DateSelectors.WeekBasedDateControl.LMWeekBasedCalendarCtrl lmWeekBasedDateTimePicker1;
        private Controls.DateSelectors.WeekBasedDateControl.LMWeekBasedDateTimePicker lmWeekBasedDateTimePicker2;
        private Button btnGenerateToDiskDE;
        private GroupBox grpTemplatesTranslation;
        private Button btnHtmlTest;
        private TextBox txtHtmlTest;
        private Label lblOut;
        private CheckBox chkAddR;
        private CheckBox chkAddN;
        private TextBox txtTest;
        private Button btnGen;
    }
}
