namespace magazyn.Forms.Documents.Relations
{
    partial class frmRelationsVisualization
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucRelations = new magazyn.Controls.ucDocumentsRelations();
            this.SuspendLayout();
            // 
            // ucRelations
            // 
            this.ucRelations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucRelations.Name = "ucRelations";
            this.ucRelations.TabIndex = 0;
            this.ucRelations.NodeDblClick += new System.EventHandler<magazyn.Controls.DRNodeEventArgs>(this.ucRelations_NodeDblClick);
            // 
            // frmRelationsVisualization
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.ucRelations);
            this.Name = "frmRelationsVisualization";
            this.Text = "Powiązania dokumentów";
            this.Load += new System.EventHandler(this.frmRelationsVisualization_Load);
            this.ResumeLayout(false);
        }

        private magazyn.Controls.ucDocumentsRelations ucRelations;
    }
}
