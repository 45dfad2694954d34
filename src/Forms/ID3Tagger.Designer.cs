namespace IxroRix.MuSor.Framework.Forms
{
    partial class ID3Tagger
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ID3Tagger));
            this.dgvFiles = new System.Windows.Forms.DataGridView();
            this.ColumnNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMusorId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPfad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFullPfad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInterpret = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTitel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAlbum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTrackNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnGenre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnKommentar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnJahr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLyrics = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsItemFuerAlleUebernehmen = new System.Windows.Forms.ToolStripMenuItem();
            this.ausschneidenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kopierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSpeichern = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.btnSetDefaults = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvFiles
            // 
            this.dgvFiles.AllowUserToAddRows = false;
            this.dgvFiles.AllowUserToDeleteRows = false;
            this.dgvFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFiles.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNumber,
            this.ColumnMusorId,
            this.ColumnName,
            this.ColumnPfad,
            this.ColumnFullPfad,
            this.ColumnInterpret,
            this.ColumnTitel,
            this.ColumnAlbum,
            this.ColumnTrackNumber,
            this.ColumnGenre,
            this.ColumnKommentar,
            this.ColumnJahr,
            this.ColumnLyrics});
            this.dgvFiles.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvFiles.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvFiles.Location = new System.Drawing.Point(0, 0);
            this.dgvFiles.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.dgvFiles.Name = "dgvFiles";
            this.dgvFiles.RowHeadersVisible = false;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFiles.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFiles.ShowCellErrors = false;
            this.dgvFiles.ShowCellToolTips = false;
            this.dgvFiles.ShowEditingIcon = false;
            this.dgvFiles.ShowRowErrors = false;
            this.dgvFiles.Size = new System.Drawing.Size(834, 371);
            this.dgvFiles.TabIndex = 0;
            this.dgvFiles.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFiles_EditingControlShowing);
            this.dgvFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFiles_KeyDown);
            this.dgvFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvFiles_MouseDown);
            // 
            // ColumnNumber
            // 
            this.ColumnNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnNumber.HeaderText = "#";
            this.ColumnNumber.Name = "ColumnNumber";
            this.ColumnNumber.ReadOnly = true;
            this.ColumnNumber.Width = 39;
            // 
            // ColumnMusorId
            // 
            this.ColumnMusorId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnMusorId.HeaderText = "MainAppId";
            this.ColumnMusorId.Name = "ColumnMusorId";
            this.ColumnMusorId.ReadOnly = true;
            this.ColumnMusorId.Visible = false;
            this.ColumnMusorId.Width = 83;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 60;
            // 
            // ColumnPfad
            // 
            this.ColumnPfad.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnPfad.HeaderText = "Pfad";
            this.ColumnPfad.Name = "ColumnPfad";
            this.ColumnPfad.ReadOnly = true;
            this.ColumnPfad.Visible = false;
            this.ColumnPfad.Width = 54;
            // 
            // ColumnFullPfad
            // 
            this.ColumnFullPfad.HeaderText = "FullPfad";
            this.ColumnFullPfad.Name = "ColumnFullPfad";
            this.ColumnFullPfad.ReadOnly = true;
            this.ColumnFullPfad.Visible = false;
            // 
            // ColumnInterpret
            // 
            this.ColumnInterpret.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnInterpret.HeaderText = "Interpret";
            this.ColumnInterpret.Name = "ColumnInterpret";
            this.ColumnInterpret.Width = 71;
            // 
            // ColumnTitel
            // 
            this.ColumnTitel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnTitel.HeaderText = "Titel";
            this.ColumnTitel.Name = "ColumnTitel";
            this.ColumnTitel.Width = 52;
            // 
            // ColumnAlbum
            // 
            this.ColumnAlbum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnAlbum.HeaderText = "Album";
            this.ColumnAlbum.Name = "ColumnAlbum";
            this.ColumnAlbum.Width = 61;
            // 
            // ColumnTrackNumber
            // 
            this.ColumnTrackNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnTrackNumber.HeaderText = "Track #";
            this.ColumnTrackNumber.Name = "ColumnTrackNumber";
            this.ColumnTrackNumber.Width = 70;
            // 
            // ColumnGenre
            // 
            this.ColumnGenre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnGenre.HeaderText = "Genre";
            this.ColumnGenre.Name = "ColumnGenre";
            this.ColumnGenre.Width = 61;
            // 
            // ColumnKommentar
            // 
            this.ColumnKommentar.HeaderText = "Kommentar";
            this.ColumnKommentar.Name = "ColumnKommentar";
            this.ColumnKommentar.Width = 150;
            // 
            // ColumnJahr
            // 
            this.ColumnJahr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnJahr.HeaderText = "Jahr";
            this.ColumnJahr.Name = "ColumnJahr";
            this.ColumnJahr.Width = 52;
            // 
            // ColumnLyrics
            // 
            this.ColumnLyrics.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnLyrics.HeaderText = "Lyrics";
            this.ColumnLyrics.Name = "ColumnLyrics";
            this.ColumnLyrics.Width = 215;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsItemFuerAlleUebernehmen,
            this.ausschneidenToolStripMenuItem,
            this.kopierenToolStripMenuItem,
            this.einfügenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(184, 92);
            // 
            // cmsItemFuerAlleUebernehmen
            // 
            this.cmsItemFuerAlleUebernehmen.Name = "cmsItemFuerAlleUebernehmen";
            this.cmsItemFuerAlleUebernehmen.Size = new System.Drawing.Size(183, 22);
            this.cmsItemFuerAlleUebernehmen.Text = "Für alle übernehmen";
            this.cmsItemFuerAlleUebernehmen.Click += new System.EventHandler(this.fürAlleÜbernehmenToolStripMenuItem_Click);
            // 
            // ausschneidenToolStripMenuItem
            // 
            this.ausschneidenToolStripMenuItem.Name = "ausschneidenToolStripMenuItem";
            this.ausschneidenToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.ausschneidenToolStripMenuItem.Text = "&ausschneiden";
            this.ausschneidenToolStripMenuItem.Click += new System.EventHandler(this.ausschneidenToolStripMenuItem_Click);
            // 
            // kopierenToolStripMenuItem
            // 
            this.kopierenToolStripMenuItem.Name = "kopierenToolStripMenuItem";
            this.kopierenToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.kopierenToolStripMenuItem.Text = "&kopieren";
            this.kopierenToolStripMenuItem.Click += new System.EventHandler(this.kopierenToolStripMenuItem_Click);
            // 
            // einfügenToolStripMenuItem
            // 
            this.einfügenToolStripMenuItem.Name = "einfügenToolStripMenuItem";
            this.einfügenToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.einfügenToolStripMenuItem.Text = "&einfügen";
            this.einfügenToolStripMenuItem.Click += new System.EventHandler(this.einfügenToolStripMenuItem_Click);
            // 
            // btnSpeichern
            // 
            this.btnSpeichern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpeichern.Location = new System.Drawing.Point(692, 377);
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Size = new System.Drawing.Size(130, 23);
            this.btnSpeichern.TabIndex = 1;
            this.btnSpeichern.Text = "speichern";
            this.btnSpeichern.UseVisualStyleBackColor = true;
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            // 
            // btnAbbrechen
            // 
            this.btnAbbrechen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbbrechen.Location = new System.Drawing.Point(556, 377);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(130, 23);
            this.btnAbbrechen.TabIndex = 2;
            this.btnAbbrechen.Text = "schließen";
            this.btnAbbrechen.UseVisualStyleBackColor = true;
            this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
            // 
            // btnSetDefaults
            // 
            this.btnSetDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetDefaults.Location = new System.Drawing.Point(420, 377);
            this.btnSetDefaults.Name = "btnSetDefaults";
            this.btnSetDefaults.Size = new System.Drawing.Size(130, 23);
            this.btnSetDefaults.TabIndex = 3;
            this.btnSetDefaults.Text = "zurücksetzen";
            this.btnSetDefaults.UseVisualStyleBackColor = true;
            this.btnSetDefaults.Click += new System.EventHandler(this.btnSetDefaults_Click);
            // 
            // ID3Tagger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 412);
            this.Controls.Add(this.btnSetDefaults);
            this.Controls.Add(this.btnAbbrechen);
            this.Controls.Add(this.btnSpeichern);
            this.Controls.Add(this.dgvFiles);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ID3Tagger";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IxroRix MuSor - ID3Tagger";
            this.Load += new System.EventHandler(this.ID3Tagger_Load);
            this.Shown += new System.EventHandler(this.ID3Tagger_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvFiles;
        private System.Windows.Forms.Button btnSpeichern;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cmsItemFuerAlleUebernehmen;
        private System.Windows.Forms.ToolStripMenuItem ausschneidenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kopierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem einfügenToolStripMenuItem;
        private System.Windows.Forms.Button btnSetDefaults;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMusorId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPfad;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFullPfad;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInterpret;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTitel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAlbum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTrackNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnGenre;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnKommentar;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnJahr;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLyrics;
    }
}
