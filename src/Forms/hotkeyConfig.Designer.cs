namespace IxroRix.MuSor.Framework.Forms
{
    partial class hotkeyConfig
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
            this.labelPlayPause = new System.Windows.Forms.Label();
            this.textBoxPlayPause = new System.Windows.Forms.TextBox();
            this.labelStop = new System.Windows.Forms.Label();
            this.textBoxStop = new System.Windows.Forms.TextBox();
            this.labelNextTitle = new System.Windows.Forms.Label();
            this.textBoxNextTitle = new System.Windows.Forms.TextBox();
            this.labelTitleBefore = new System.Windows.Forms.Label();
            this.textBoxTitleBefore = new System.Windows.Forms.TextBox();
            this.btnSpeichern = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelPlayPause
            //
            this.labelPlayPause.Location = new System.Drawing.Point(12, 18);
            this.labelPlayPause.Name = "labelPlayPause";
            this.labelPlayPause.Size = new System.Drawing.Size(120, 16);
            this.labelPlayPause.Text = "Play / Pause:";
            //
            // textBoxPlayPause
            //
            this.textBoxPlayPause.Location = new System.Drawing.Point(140, 15);
            this.textBoxPlayPause.Name = "textBoxPlayPause";
            this.textBoxPlayPause.Size = new System.Drawing.Size(260, 22);
            this.textBoxPlayPause.TabIndex = 0;
            this.textBoxPlayPause.ReadOnly = true;
            this.textBoxPlayPause.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHotkey_KeyDown);
            //
            // labelStop
            //
            this.labelStop.Location = new System.Drawing.Point(12, 50);
            this.labelStop.Name = "labelStop";
            this.labelStop.Size = new System.Drawing.Size(120, 16);
            this.labelStop.Text = "Stop:";
            //
            // textBoxStop
            //
            this.textBoxStop.Location = new System.Drawing.Point(140, 47);
            this.textBoxStop.Name = "textBoxStop";
            this.textBoxStop.Size = new System.Drawing.Size(260, 22);
            this.textBoxStop.TabIndex = 1;
            this.textBoxStop.ReadOnly = true;
            this.textBoxStop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHotkey_KeyDown);
            //
            // labelNextTitle
            //
            this.labelNextTitle.Location = new System.Drawing.Point(12, 82);
            this.labelNextTitle.Name = "labelNextTitle";
            this.labelNextTitle.Size = new System.Drawing.Size(120, 16);
            this.labelNextTitle.Text = "Nächster Titel:";
            //
            // textBoxNextTitle
            //
            this.textBoxNextTitle.Location = new System.Drawing.Point(140, 79);
            this.textBoxNextTitle.Name = "textBoxNextTitle";
            this.textBoxNextTitle.Size = new System.Drawing.Size(260, 22);
            this.textBoxNextTitle.TabIndex = 2;
            this.textBoxNextTitle.ReadOnly = true;
            this.textBoxNextTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHotkey_KeyDown);
            //
            // labelTitleBefore
            //
            this.labelTitleBefore.Location = new System.Drawing.Point(12, 114);
            this.labelTitleBefore.Name = "labelTitleBefore";
            this.labelTitleBefore.Size = new System.Drawing.Size(120, 16);
            this.labelTitleBefore.Text = "Vorheriger Titel:";
            //
            // textBoxTitleBefore
            //
            this.textBoxTitleBefore.Location = new System.Drawing.Point(140, 111);
            this.textBoxTitleBefore.Name = "textBoxTitleBefore";
            this.textBoxTitleBefore.Size = new System.Drawing.Size(260, 22);
            this.textBoxTitleBefore.TabIndex = 3;
            this.textBoxTitleBefore.ReadOnly = true;
            this.textBoxTitleBefore.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHotkey_KeyDown);
            //
            // btnSpeichern
            //
            this.btnSpeichern.Location = new System.Drawing.Point(190, 153);
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Size = new System.Drawing.Size(100, 28);
            this.btnSpeichern.TabIndex = 4;
            this.btnSpeichern.Text = "Speichern";
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            //
            // btnAbbrechen
            //
            this.btnAbbrechen.Location = new System.Drawing.Point(300, 153);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(100, 28);
            this.btnAbbrechen.TabIndex = 5;
            this.btnAbbrechen.Text = "Abbrechen";
            this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
            //
            // hotkeyConfig
            //
            this.ClientSize = new System.Drawing.Size(414, 193);
            this.Controls.Add(this.labelPlayPause);
            this.Controls.Add(this.textBoxPlayPause);
            this.Controls.Add(this.labelStop);
            this.Controls.Add(this.textBoxStop);
            this.Controls.Add(this.labelNextTitle);
            this.Controls.Add(this.textBoxNextTitle);
            this.Controls.Add(this.labelTitleBefore);
            this.Controls.Add(this.textBoxTitleBefore);
            this.Controls.Add(this.btnSpeichern);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "hotkeyConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tastenkombinationen";
            this.Load += new System.EventHandler(this.hotkeyConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelPlayPause;
        private System.Windows.Forms.TextBox textBoxPlayPause;
        private System.Windows.Forms.Label labelStop;
        private System.Windows.Forms.TextBox textBoxStop;
        private System.Windows.Forms.Label labelNextTitle;
        private System.Windows.Forms.TextBox textBoxNextTitle;
        private System.Windows.Forms.Label labelTitleBefore;
        private System.Windows.Forms.TextBox textBoxTitleBefore;
        private System.Windows.Forms.Button btnSpeichern;
        private System.Windows.Forms.Button btnAbbrechen;
    }
}
