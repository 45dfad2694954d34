namespace IxroRix.MuSor.Framework.Forms
{
    partial class MainApplication
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVExportFavoritenlisteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iD3TagsBearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imExplorerAnzeigenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tastenkombinationenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vollversionAktivierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lizenzIndNutzungsbedingungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.überToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelPlayer = new System.Windows.Forms.Panel();
            this.buttonPlayTitleBefore = new System.Windows.Forms.Button();
            this.buttonPlayPause = new System.Windows.Forms.Button();
            this.buttonPlayStop = new System.Windows.Forms.Button();
            this.buttonPlayNext = new System.Windows.Forms.Button();
            this.buttonPlayEnd = new System.Windows.Forms.Button();
            this.buttonMute = new System.Windows.Forms.Button();
            this.trackBarPlayTime = new System.Windows.Forms.TrackBar();
            this.trackBarVolume = new System.Windows.Forms.TrackBar();
            this.labelPlayTimeTotalPlayed = new System.Windows.Forms.Label();
            this.labelPlayTimeTotalMp3 = new System.Windows.Forms.Label();
            this.cbxRandom = new System.Windows.Forms.CheckBox();
            this.checkBoxRepeatAll = new System.Windows.Forms.CheckBox();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.toolStripFiles = new System.Windows.Forms.ToolStrip();
            this.tsButtonOpenFolder = new System.Windows.Forms.ToolStripButton();
            this.tsButtonClearFileList = new System.Windows.Forms.ToolStripButton();
            this.tsButtonRemoveMp3 = new System.Windows.Forms.ToolStripButton();
            this.tsbEditMp3 = new System.Windows.Forms.ToolStripButton();
            this.panelFiles = new System.Windows.Forms.Panel();
            this.labelSuchenFiles = new System.Windows.Forms.Label();
            this.textBoxSuchenFileList = new System.Windows.Forms.TextBox();
            this.labelTrackCounter = new System.Windows.Forms.Label();
            this.dgvFiles = new System.Windows.Forms.DataGridView();
            this.contextMenuFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zuFavoritenlisteHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripFavorites = new System.Windows.Forms.ToolStrip();
            this.tsButtonClearFavoritesDgv = new System.Windows.Forms.ToolStripButton();
            this.tsButtonRemoveFileFromFavList = new System.Windows.Forms.ToolStripButton();
            this.tsButtonSaveFavFiles = new System.Windows.Forms.ToolStripButton();
            this.tsButtonMoveFavFiles = new System.Windows.Forms.ToolStripButton();
            this.tsButtonMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tsButtonMoveDown = new System.Windows.Forms.ToolStripButton();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.panelFavorites = new System.Windows.Forms.Panel();
            this.labelSuchenFav = new System.Windows.Forms.Label();
            this.textBoxSuchenFavList = new System.Windows.Forms.TextBox();
            this.labelTrackCounterFav = new System.Windows.Forms.Label();
            this.labelGesamtlaengeFavoriten = new System.Windows.Forms.Label();
            this.labelPlaylistStartwert = new System.Windows.Forms.Label();
            this.textBoxPlaylistStartwert = new System.Windows.Forms.TextBox();
            this.checkBoxM3u = new System.Windows.Forms.CheckBox();
            this.dgvFavorites = new System.Windows.Forms.DataGridView();
            this.contextMenuFavorites = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.entfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.progressBarStatus = new System.Windows.Forms.ProgressBar();
            this.searchFileListTimer = new System.Timers.Timer();
            this.searchFavListTimer = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFavorites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchFileListTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchFavListTimer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.dateiToolStripMenuItem, this.bearbeitenToolStripMenuItem, this.hilfeToolStripMenuItem });
            this.menuStrip.Name = "menuStrip";
            //
            // dateiToolStripMenuItem
            //
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cSVExportToolStripMenuItem, this.cSVExportFavoritenlisteToolStripMenuItem, this.beendenToolStripMenuItem });
            this.dateiToolStripMenuItem.Text = "Datei";
            this.cSVExportToolStripMenuItem.Text = "CSV Export Dateiliste";
            this.cSVExportToolStripMenuItem.Click += new System.EventHandler(this.cSVExportToolStripMenuItem_Click);
            this.cSVExportFavoritenlisteToolStripMenuItem.Text = "CSV Export Favoritenliste";
            this.cSVExportFavoritenlisteToolStripMenuItem.Click += new System.EventHandler(this.cSVExportFavoritenlisteToolStripMenuItem_Click);
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            //
            // bearbeitenToolStripMenuItem
            //
            this.bearbeitenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.iD3TagsBearbeitenToolStripMenuItem, this.imExplorerAnzeigenToolStripMenuItem, this.tastenkombinationenToolStripMenuItem });
            this.bearbeitenToolStripMenuItem.Text = "Bearbeiten";
            this.iD3TagsBearbeitenToolStripMenuItem.Text = "ID3 Tags bearbeiten";
            this.iD3TagsBearbeitenToolStripMenuItem.Click += new System.EventHandler(this.iD3TagsBearbeitenToolStripMenuItem_Click);
            this.imExplorerAnzeigenToolStripMenuItem.Text = "Im Explorer anzeigen";
            this.imExplorerAnzeigenToolStripMenuItem.Click += new System.EventHandler(this.imExplorerAnzeigenToolStripMenuItem_Click);
            this.tastenkombinationenToolStripMenuItem.Text = "Tastenkombinationen";
            this.tastenkombinationenToolStripMenuItem.Click += new System.EventHandler(this.tastenkombinationenToolStripMenuItem_Click);
            //
            // hilfeToolStripMenuItem
            //
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.vollversionAktivierenToolStripMenuItem, this.releaseNotesToolStripMenuItem, this.lizenzIndNutzungsbedingungenToolStripMenuItem, this.überToolStripMenuItem });
            this.hilfeToolStripMenuItem.Text = "Hilfe";
            this.vollversionAktivierenToolStripMenuItem.Text = "Vollversion aktivieren";
            this.vollversionAktivierenToolStripMenuItem.Click += new System.EventHandler(this.vollversionAktivierenToolStripMenuItem_Click);
            this.releaseNotesToolStripMenuItem.Text = "Release Notes";
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.releaseNotesToolStripMenuItem_Click);
            this.lizenzIndNutzungsbedingungenToolStripMenuItem.Text = "Lizenz- und Nutzungsbedingungen";
            this.lizenzIndNutzungsbedingungenToolStripMenuItem.Click += new System.EventHandler(this.lizenzIndNutzungsbedingungenToolStripMenuItem_Click);
            this.überToolStripMenuItem.Text = "Über IxroRix MuSor";
            this.überToolStripMenuItem.Click += new System.EventHandler(this.überToolStripMenuItem_Click);
            //
            // panelPlayer
            //
            this.panelPlayer.Controls.AddRange(new System.Windows.Forms.Control[] { this.buttonPlayTitleBefore, this.buttonPlayPause, this.buttonPlayStop, this.buttonPlayNext, this.buttonPlayEnd, this.labelPlayTimeTotalPlayed, this.trackBarPlayTime, this.labelPlayTimeTotalMp3, this.buttonMute, this.trackBarVolume, this.cbxRandom, this.checkBoxRepeatAll });
            this.panelPlayer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPlayer.Size = new System.Drawing.Size(1100, 56);
            this.buttonPlayTitleBefore.Location = new System.Drawing.Point(8, 12);
            this.buttonPlayTitleBefore.Size = new System.Drawing.Size(70, 32);
            this.buttonPlayTitleBefore.Text = "Zurück";
            this.buttonPlayTitleBefore.Click += new System.EventHandler(this.buttonPlayTitleBefore_Click);
            this.buttonPlayPause.Location = new System.Drawing.Point(82, 12);
            this.buttonPlayPause.Size = new System.Drawing.Size(100, 32);
            this.buttonPlayPause.Text = "Play / Pause";
            this.buttonPlayPause.Click += new System.EventHandler(this.buttonPlayPause_Click);
            this.buttonPlayStop.Location = new System.Drawing.Point(186, 12);
            this.buttonPlayStop.Size = new System.Drawing.Size(60, 32);
            this.buttonPlayStop.Text = "Stop";
            this.buttonPlayStop.Click += new System.EventHandler(this.buttonPlayStop_Click);
            this.buttonPlayNext.Location = new System.Drawing.Point(250, 12);
            this.buttonPlayNext.Size = new System.Drawing.Size(70, 32);
            this.buttonPlayNext.Text = "Weiter";
            this.buttonPlayNext.Click += new System.EventHandler(this.buttonPlayNext_Click);
            this.buttonPlayEnd.Location = new System.Drawing.Point(324, 12);
            this.buttonPlayEnd.Size = new System.Drawing.Size(60, 32);
            this.buttonPlayEnd.Text = "+10 s";
            this.buttonPlayEnd.Click += new System.EventHandler(this.buttonPlayEnd_Click);
            this.buttonPlayPause.Image = global::IxroRix.MuSor.Framework.Properties.Resources.PlayButton;
            this.labelPlayTimeTotalPlayed.Location = new System.Drawing.Point(388, 20);
            this.labelPlayTimeTotalPlayed.Size = new System.Drawing.Size(60, 16);
            this.labelPlayTimeTotalPlayed.Text = "00:00:00";
            this.trackBarPlayTime.Location = new System.Drawing.Point(450, 8);
            this.trackBarPlayTime.Size = new System.Drawing.Size(270, 45);
            this.trackBarPlayTime.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarPlayTime.Maximum = 0;
            this.trackBarPlayTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarPlayTime_MouseDown);
            this.trackBarPlayTime.Scroll += new System.EventHandler(this.trackBarPlayTime_Scroll);
            this.trackBarPlayTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarPlayTime_MouseUp);
            this.trackBarPlayTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trackBarPlayTime_KeyDown);
            this.labelPlayTimeTotalMp3.Location = new System.Drawing.Point(720, 20);
            this.labelPlayTimeTotalMp3.Size = new System.Drawing.Size(60, 16);
            this.labelPlayTimeTotalMp3.Text = "00:00:00";
            this.buttonMute.Location = new System.Drawing.Point(784, 12);
            this.buttonMute.Size = new System.Drawing.Size(50, 32);
            this.buttonMute.Text = "Ton";
            this.buttonMute.Image = global::IxroRix.MuSor.Framework.Properties.Resources.MusicIcon;
            this.buttonMute.Click += new System.EventHandler(this.buttonMute_Click);
            this.trackBarVolume.Location = new System.Drawing.Point(838, 8);
            this.trackBarVolume.Size = new System.Drawing.Size(110, 45);
            this.trackBarVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarVolume.Maximum = 100;
            this.trackBarVolume.Value = 100;
            this.trackBarVolume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarVolume_MouseDown);
            this.trackBarVolume.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trackBarVolume_MouseMove);
            this.trackBarVolume.Scroll += new System.EventHandler(this.trackBarVolume_Scroll);
            this.trackBarVolume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarVolume_MouseUp);
            this.cbxRandom.Location = new System.Drawing.Point(952, 6);
            this.cbxRandom.Size = new System.Drawing.Size(120, 20);
            this.cbxRandom.Text = "Zufall";
            this.cbxRandom.CheckedChanged += new System.EventHandler(this.cbxRandom_CheckedChanged);
            this.checkBoxRepeatAll.Location = new System.Drawing.Point(952, 28);
            this.checkBoxRepeatAll.Size = new System.Drawing.Size(120, 20);
            this.checkBoxRepeatAll.Text = "Alle wiederholen";
            this.checkBoxRepeatAll.CheckedChanged += new System.EventHandler(this.checkBoxRepeatAll_CheckedChanged);
            //
            // splitContainer
            //
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Size = new System.Drawing.Size(1100, 640);
            this.splitContainer.SplitterDistance = 340;
            this.splitContainer.Panel1.Controls.Add(this.dgvFiles);
            this.splitContainer.Panel1.Controls.Add(this.panelFiles);
            this.splitContainer.Panel1.Controls.Add(this.toolStripFiles);
            this.splitContainer.Panel2.Controls.Add(this.dgvFavorites);
            this.splitContainer.Panel2.Controls.Add(this.panelFavorites);
            this.splitContainer.Panel2.Controls.Add(this.toolStripFavorites);
            //
            // toolStripFiles
            //
            this.toolStripFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsButtonOpenFolder, this.tsButtonClearFileList, this.tsButtonRemoveMp3, this.tsbEditMp3 });
            this.tsButtonOpenFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonOpenFolder.Text = "Ordner öffnen";
            this.tsButtonOpenFolder.Click += new System.EventHandler(this.tsButtonOpenFolder_Click);
            this.tsButtonClearFileList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonClearFileList.Text = "Dateiliste leeren";
            this.tsButtonClearFileList.Click += new System.EventHandler(this.tsButtonClearFileList_Click);
            this.tsButtonRemoveMp3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonRemoveMp3.Text = "Entfernen";
            this.tsButtonRemoveMp3.Click += new System.EventHandler(this.tsButtonRemoveMp3_Click);
            this.tsbEditMp3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbEditMp3.Text = "ID3 Tags bearbeiten";
            this.tsbEditMp3.Click += new System.EventHandler(this.tsbEditMp3_Click);
            //
            // toolStripFavorites
            //
            this.toolStripFavorites.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsButtonClearFavoritesDgv, this.tsButtonRemoveFileFromFavList, this.tsButtonSaveFavFiles, this.tsButtonMoveFavFiles, this.tsButtonMoveUp, this.tsButtonMoveDown, this.tsbRefresh });
            this.tsButtonClearFavoritesDgv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonClearFavoritesDgv.Text = "Favoriten leeren";
            this.tsButtonClearFavoritesDgv.Click += new System.EventHandler(this.tsButtonClearFavoritesDgv_Click);
            this.tsButtonRemoveFileFromFavList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonRemoveFileFromFavList.Text = "Zurück in die Dateiliste";
            this.tsButtonRemoveFileFromFavList.Click += new System.EventHandler(this.tsButtonRemoveFileFromFavList_Click);
            this.tsButtonSaveFavFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonSaveFavFiles.Text = "Kopieren";
            this.tsButtonSaveFavFiles.Click += new System.EventHandler(this.tsButtonSaveFavFiles_Click);
            this.tsButtonMoveFavFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonMoveFavFiles.Text = "Verschieben";
            this.tsButtonMoveFavFiles.Click += new System.EventHandler(this.tsButtonMoveFavFiles_Click);
            this.tsButtonMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonMoveUp.Text = "Nach oben";
            this.tsButtonMoveUp.Click += new System.EventHandler(this.tsButtonMoveUp_Click);
            this.tsButtonMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsButtonMoveDown.Text = "Nach unten";
            this.tsButtonMoveDown.Click += new System.EventHandler(this.tsButtonMoveDown_Click);
            this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRefresh.Text = "Längen neu berechnen";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            //
            // panelFiles
            //
            this.panelFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFiles.Size = new System.Drawing.Size(1100, 28);
            this.panelFiles.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelSuchenFiles, this.textBoxSuchenFileList, this.labelTrackCounter });
            this.labelSuchenFiles.Location = new System.Drawing.Point(8, 6);
            this.labelSuchenFiles.Size = new System.Drawing.Size(55, 16);
            this.labelSuchenFiles.Text = "Suchen:";
            this.textBoxSuchenFileList.Location = new System.Drawing.Point(66, 3);
            this.textBoxSuchenFileList.Size = new System.Drawing.Size(220, 22);
            this.textBoxSuchenFileList.TextChanged += new System.EventHandler(this.textBoxSuchenFileList_TextChanged);
            this.textBoxSuchenFileList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSuchenFileList_KeyUp);
            this.labelTrackCounter.Location = new System.Drawing.Point(300, 6);
            this.labelTrackCounter.Size = new System.Drawing.Size(120, 16);
            this.labelTrackCounter.Text = "Tracks: 0";
            //
            // dgvFiles
            //
            this.dgvFiles.AllowUserToAddRows = false;
            this.dgvFiles.AllowUserToDeleteRows = false;
            this.dgvFiles.ContextMenuStrip = this.contextMenuFiles;
            this.dgvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFiles.MultiSelect = true;
            this.dgvFiles.RowHeadersVisible = false;
            this.dgvFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvFiles_MouseDown);
            this.dgvFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFiles_KeyDown);
            this.dgvFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvFiles_KeyUp);
            this.dgvFiles.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFiles_CellLeave);
            this.dgvFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvFiles_MouseDoubleClick);
            this.dgvFiles.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dgvFiles_PreviewKeyDown);
            this.dgvFiles.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvFiles_RowsRemoved);
            this.dgvFiles.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvFiles_UserDeletedRow);
            this.dgvFiles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvFiles_KeyPress);
            this.dgvFiles.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvFiles_ColumnAdded);
            //
            // contextMenuFiles
            //
            this.contextMenuFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.zuFavoritenlisteHinzufügenToolStripMenuItem });
            this.zuFavoritenlisteHinzufügenToolStripMenuItem.Text = "Zur Favoritenliste hinzufügen";
            this.zuFavoritenlisteHinzufügenToolStripMenuItem.Click += new System.EventHandler(this.zuFavoritenlisteHinzufügenToolStripMenuItem_Click);
            //
            // panelFavorites
            //
            this.panelFavorites.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFavorites.Size = new System.Drawing.Size(1100, 28);
            this.panelFavorites.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelSuchenFav, this.textBoxSuchenFavList, this.labelTrackCounterFav, this.labelGesamtlaengeFavoriten, this.labelPlaylistStartwert, this.textBoxPlaylistStartwert, this.checkBoxM3u });
            this.labelSuchenFav.Location = new System.Drawing.Point(8, 6);
            this.labelSuchenFav.Size = new System.Drawing.Size(55, 16);
            this.labelSuchenFav.Text = "Suchen:";
            this.textBoxSuchenFavList.Location = new System.Drawing.Point(66, 3);
            this.textBoxSuchenFavList.Size = new System.Drawing.Size(220, 22);
            this.textBoxSuchenFavList.TextChanged += new System.EventHandler(this.textBoxSuchenFavList_TextChanged);
            this.textBoxSuchenFavList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSuchenFavList_KeyUp);
            this.labelTrackCounterFav.Location = new System.Drawing.Point(300, 6);
            this.labelTrackCounterFav.Size = new System.Drawing.Size(120, 16);
            this.labelTrackCounterFav.Text = "Tracks: 0";
            this.labelGesamtlaengeFavoriten.Location = new System.Drawing.Point(430, 6);
            this.labelGesamtlaengeFavoriten.Size = new System.Drawing.Size(170, 16);
            this.labelGesamtlaengeFavoriten.Text = "Gesamtlänge: 00:00:00";
            this.labelPlaylistStartwert.Location = new System.Drawing.Point(610, 6);
            this.labelPlaylistStartwert.Size = new System.Drawing.Size(70, 16);
            this.labelPlaylistStartwert.Text = "Startwert:";
            this.textBoxPlaylistStartwert.Location = new System.Drawing.Point(684, 3);
            this.textBoxPlaylistStartwert.Size = new System.Drawing.Size(50, 22);
            this.textBoxPlaylistStartwert.Text = "1";
            this.checkBoxM3u.Location = new System.Drawing.Point(746, 4);
            this.checkBoxM3u.Size = new System.Drawing.Size(200, 20);
            this.checkBoxM3u.Checked = true;
            this.checkBoxM3u.Text = "M3U-Wiedergabeliste erstellen";
            //
            // dgvFavorites
            //
            this.dgvFavorites.AllowDrop = true;
            this.dgvFavorites.AllowUserToAddRows = false;
            this.dgvFavorites.AllowUserToDeleteRows = false;
            this.dgvFavorites.ContextMenuStrip = this.contextMenuFavorites;
            this.dgvFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFavorites.MultiSelect = true;
            this.dgvFavorites.ReadOnly = true;
            this.dgvFavorites.RowHeadersVisible = false;
            this.dgvFavorites.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFavorites.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgvFavorites_DragEnter);
            this.dgvFavorites.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvFavorites_DragDrop);
            this.dgvFavorites.DragOver += new System.Windows.Forms.DragEventHandler(this.dgvFavorites_DragOver);
            this.dgvFavorites.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvFavorites_UserDeletingRow);
            this.dgvFavorites.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFavorites_KeyDown);
            this.dgvFavorites.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFavorites_CellDoubleClick);
            this.dgvFavorites.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgvFavorites_MouseMove);
            this.dgvFavorites.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvFavorites_MouseDown);
            this.dgvFavorites.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvFavorites_UserAddedRow);
            this.dgvFavorites.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFavorites_CellMouseClick);
            //
            // contextMenuFavorites
            //
            this.contextMenuFavorites.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.entfernenToolStripMenuItem });
            this.entfernenToolStripMenuItem.Text = "Entfernen";
            this.entfernenToolStripMenuItem.Click += new System.EventHandler(this.entfernenToolStripMenuItem_Click);
            //
            // progressBarStatus
            //
            this.progressBarStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarStatus.Size = new System.Drawing.Size(1100, 16);
            this.progressBarStatus.Visible = false;
            //
            // searchFileListTimer
            //
            this.searchFileListTimer.Interval = 500D;
            this.searchFileListTimer.SynchronizingObject = this;
            this.searchFileListTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.searchFileListTimer_Elapsed);
            //
            // searchFavListTimer
            //
            this.searchFavListTimer.Interval = 500D;
            this.searchFavListTimer.SynchronizingObject = this;
            this.searchFavListTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.searchFavListTimer_Elapsed);
            //
            // MainApplication
            //
            this.ClientSize = new System.Drawing.Size(1100, 740);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.progressBarStatus);
            this.Controls.Add(this.panelPlayer);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Icon = global::IxroRix.MuSor.Framework.Properties.Resources.Icon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IxroRix MuSor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainApplication_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainApplication_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPlayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFavorites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchFileListTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchFavListTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cSVExportFavoritenlisteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bearbeitenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iD3TagsBearbeitenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imExplorerAnzeigenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tastenkombinationenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vollversionAktivierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseNotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lizenzIndNutzungsbedingungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem überToolStripMenuItem;
        private System.Windows.Forms.Panel panelPlayer;
        private System.Windows.Forms.Button buttonPlayTitleBefore;
        private System.Windows.Forms.Button buttonPlayPause;
        private System.Windows.Forms.Button buttonPlayStop;
        private System.Windows.Forms.Button buttonPlayNext;
        private System.Windows.Forms.Button buttonPlayEnd;
        private System.Windows.Forms.Button buttonMute;
        private System.Windows.Forms.TrackBar trackBarPlayTime;
        private System.Windows.Forms.TrackBar trackBarVolume;
        private System.Windows.Forms.Label labelPlayTimeTotalPlayed;
        private System.Windows.Forms.Label labelPlayTimeTotalMp3;
        private System.Windows.Forms.CheckBox cbxRandom;
        private System.Windows.Forms.CheckBox checkBoxRepeatAll;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ToolStrip toolStripFiles;
        private System.Windows.Forms.ToolStripButton tsButtonOpenFolder;
        private System.Windows.Forms.ToolStripButton tsButtonClearFileList;
        private System.Windows.Forms.ToolStripButton tsButtonRemoveMp3;
        private System.Windows.Forms.ToolStripButton tsbEditMp3;
        private System.Windows.Forms.Panel panelFiles;
        private System.Windows.Forms.Label labelSuchenFiles;
        private System.Windows.Forms.TextBox textBoxSuchenFileList;
        private System.Windows.Forms.Label labelTrackCounter;
        private System.Windows.Forms.DataGridView dgvFiles;
        private System.Windows.Forms.ContextMenuStrip contextMenuFiles;
        private System.Windows.Forms.ToolStripMenuItem zuFavoritenlisteHinzufügenToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripFavorites;
        private System.Windows.Forms.ToolStripButton tsButtonClearFavoritesDgv;
        private System.Windows.Forms.ToolStripButton tsButtonRemoveFileFromFavList;
        private System.Windows.Forms.ToolStripButton tsButtonSaveFavFiles;
        private System.Windows.Forms.ToolStripButton tsButtonMoveFavFiles;
        private System.Windows.Forms.ToolStripButton tsButtonMoveUp;
        private System.Windows.Forms.ToolStripButton tsButtonMoveDown;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.Panel panelFavorites;
        private System.Windows.Forms.Label labelSuchenFav;
        private System.Windows.Forms.TextBox textBoxSuchenFavList;
        private System.Windows.Forms.Label labelTrackCounterFav;
        private System.Windows.Forms.Label labelGesamtlaengeFavoriten;
        private System.Windows.Forms.Label labelPlaylistStartwert;
        private System.Windows.Forms.TextBox textBoxPlaylistStartwert;
        private System.Windows.Forms.CheckBox checkBoxM3u;
        private System.Windows.Forms.DataGridView dgvFavorites;
        private System.Windows.Forms.ContextMenuStrip contextMenuFavorites;
        private System.Windows.Forms.ToolStripMenuItem entfernenToolStripMenuItem;
        private System.Windows.Forms.ProgressBar progressBarStatus;
        private System.Timers.Timer searchFileListTimer;
        private System.Timers.Timer searchFavListTimer;
    }
}
