namespace IxroRix.MuSor.Framework.Forms
{
    partial class EditId3
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.labelInterpret = new System.Windows.Forms.Label();
            this.textBoxInterpret = new System.Windows.Forms.TextBox();
            this.labelTitel = new System.Windows.Forms.Label();
            this.textBoxTitel = new System.Windows.Forms.TextBox();
            this.labelAlbum = new System.Windows.Forms.Label();
            this.textBoxAlbum = new System.Windows.Forms.TextBox();
            this.labelTrack = new System.Windows.Forms.Label();
            this.textBoxTrack = new System.Windows.Forms.TextBox();
            this.labelGenre = new System.Windows.Forms.Label();
            this.textBoxGenre = new System.Windows.Forms.TextBox();
            this.btnSpeichern = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelInterpret
            //
            this.labelInterpret.Location = new System.Drawing.Point(12, 18);
            this.labelInterpret.Name = "labelInterpret";
            this.labelInterpret.Size = new System.Drawing.Size(120, 16);
            this.labelInterpret.Text = "Interpret:";
            //
            // textBoxInterpret
            //
            this.textBoxInterpret.Location = new System.Drawing.Point(140, 15);
            this.textBoxInterpret.Name = "textBoxInterpret";
            this.textBoxInterpret.Size = new System.Drawing.Size(260, 22);
            this.textBoxInterpret.TabIndex = 0;
            //
            // labelTitel
            //
            this.labelTitel.Location = new System.Drawing.Point(12, 50);
            this.labelTitel.Name = "labelTitel";
            this.labelTitel.Size = new System.Drawing.Size(120, 16);
            this.labelTitel.Text = "Titel:";
            //
            // textBoxTitel
            //
            this.textBoxTitel.Location = new System.Drawing.Point(140, 47);
            this.textBoxTitel.Name = "textBoxTitel";
            this.textBoxTitel.Size = new System.Drawing.Size(260, 22);
            this.textBoxTitel.TabIndex = 1;
            //
            // labelAlbum
            //
            this.labelAlbum.Location = new System.Drawing.Point(12, 82);
            this.labelAlbum.Name = "labelAlbum";
            this.labelAlbum.Size = new System.Drawing.Size(120, 16);
            this.labelAlbum.Text = "Album:";
            //
            // textBoxAlbum
            //
            this.textBoxAlbum.Location = new System.Drawing.Point(140, 79);
            this.textBoxAlbum.Name = "textBoxAlbum";
            this.textBoxAlbum.Size = new System.Drawing.Size(260, 22);
            this.textBoxAlbum.TabIndex = 2;
            //
            // labelTrack
            //
            this.labelTrack.Location = new System.Drawing.Point(12, 114);
            this.labelTrack.Name = "labelTrack";
            this.labelTrack.Size = new System.Drawing.Size(120, 16);
            this.labelTrack.Text = "Track #:";
            //
            // textBoxTrack
            //
            this.textBoxTrack.Location = new System.Drawing.Point(140, 111);
            this.textBoxTrack.Name = "textBoxTrack";
            this.textBoxTrack.Size = new System.Drawing.Size(260, 22);
            this.textBoxTrack.TabIndex = 3;
            //
            // labelGenre
            //
            this.labelGenre.Location = new System.Drawing.Point(12, 146);
            this.labelGenre.Name = "labelGenre";
            this.labelGenre.Size = new System.Drawing.Size(120, 16);
            this.labelGenre.Text = "Genre:";
            //
            // textBoxGenre
            //
            this.textBoxGenre.Location = new System.Drawing.Point(140, 143);
            this.textBoxGenre.Name = "textBoxGenre";
            this.textBoxGenre.Size = new System.Drawing.Size(260, 22);
            this.textBoxGenre.TabIndex = 4;
            //
            // btnSpeichern
            //
            this.btnSpeichern.Location = new System.Drawing.Point(190, 185);
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Size = new System.Drawing.Size(100, 28);
            this.btnSpeichern.TabIndex = 5;
            this.btnSpeichern.Text = "Speichern";
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            //
            // btnAbbrechen
            //
            this.btnAbbrechen.Location = new System.Drawing.Point(300, 185);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(100, 28);
            this.btnAbbrechen.TabIndex = 6;
            this.btnAbbrechen.Text = "Abbrechen";
            this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
            //
            // EditId3
            //
            this.ClientSize = new System.Drawing.Size(414, 225);
            this.Controls.Add(this.labelInterpret);
            this.Controls.Add(this.textBoxInterpret);
            this.Controls.Add(this.labelTitel);
            this.Controls.Add(this.textBoxTitel);
            this.Controls.Add(this.labelAlbum);
            this.Controls.Add(this.textBoxAlbum);
            this.Controls.Add(this.labelTrack);
            this.Controls.Add(this.textBoxTrack);
            this.Controls.Add(this.labelGenre);
            this.Controls.Add(this.textBoxGenre);
            this.Controls.Add(this.btnSpeichern);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditId3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ID3 Tags bearbeiten";
            this.Load += new System.EventHandler(this.EditId3_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelInterpret;
        private System.Windows.Forms.TextBox textBoxInterpret;
        private System.Windows.Forms.Label labelTitel;
        private System.Windows.Forms.TextBox textBoxTitel;
        private System.Windows.Forms.Label labelAlbum;
        private System.Windows.Forms.TextBox textBoxAlbum;
        private System.Windows.Forms.Label labelTrack;
        private System.Windows.Forms.TextBox textBoxTrack;
        private System.Windows.Forms.Label labelGenre;
        private System.Windows.Forms.TextBox textBoxGenre;
        private System.Windows.Forms.Button btnSpeichern;
        private System.Windows.Forms.Button btnAbbrechen;
    }
}
