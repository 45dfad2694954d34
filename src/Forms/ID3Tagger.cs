/*
 * Lets the user edit the ID3 tags of a list of MP3 files in a grid and write them back with
 * Mp3Lib. The constructor stores the list, Load styles the grid, and Shown then reads each file's
 * tags and adds one row per item. Saving writes every row's cells back to its file, and resetting
 * re-reads the files into the rows. The context menu and Ctrl+Enter copy the current cell's value
 * to every row, and the cut, copy and paste items go through the clipboard. Save and reset find
 * cells by column name, but copy-to-all and the menu captions go by column index, so both depend
 * on the designer's column order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxroRix.MuSor.Framework.Objects;
using Mp3Lib;

namespace IxroRix.MuSor.Framework.Forms
{
    public partial class ID3Tagger : Form
    {
        public ID3Tagger(List<Mp3TaggerObject> MP3List)
        {
            // The grid columns must exist before any rows are added in ID3Tagger_Shown, so the
            // designer setup runs first.
            InitializeComponent();
            _Mp3List = MP3List;
        }

         /// <summary>
         /// The constructor replaces this initial empty list with the caller's list. If the caller
         /// passes null, the loop in ID3Tagger_Shown throws, the error is swallowed and the grid
         /// stays empty.
         /// </summary>
         List<Mp3TaggerObject> _Mp3List = new List<Mp3TaggerObject>();

        private void ID3Tagger_Load(object sender, EventArgs e)
        {
            try
            {
                // Each styling step has its own try block, so a failure in the shared grid design
                // still lets the wrap settings below be applied.
                IxroRix.Design.IxroRixDataGridView.setIxroRixDataGridViewDesign(dgvFiles);

                dgvFiles.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            catch { }
            try
            {
                // Only the two long text columns wrap. Because rows auto-size over all cells,
                // multi-line lyrics make a row taller instead of cutting the text off.
                dgvFiles.Columns["ColumnLyrics"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgvFiles.Columns["ColumnKommentar"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
            catch {}
        }

        private void fürAlleÜbernehmenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // With no current cell, this throws and the empty catch turns the click into a
                // no-op.
                int i_selectedColumn = dgvFiles.CurrentCell.ColumnIndex;
                int i_row = dgvFiles.CurrentRow.Index;

                // Every row is overwritten, including the source row. This works on any column,
                // even a read-only one, because the value is set in code rather than by the user.
                // For example, if the current cell is Album (index 7) in the third row, every
                // row's Album becomes that row's Album.
                foreach (DataGridViewRow dr in dgvFiles.Rows)
                {
                    dr.Cells[i_selectedColumn].Value = dgvFiles.Rows[i_row].Cells[i_selectedColumn].Value;
                }
            }
            catch
            { }
            
        }

        private void dgvFiles_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            { //right click
                // Indexes 5 to 9 follow the designer's column order: Interpret, Titel, Album,
                // Track # and Genre. A right-click on any other column leaves the caption as it
                // was last set.
                if (dgvFiles.HitTest(e.X, e.Y).ColumnIndex == 5)
                { //interpret
                    cmsItemFuerAlleUebernehmen.Text = "Interpret für alle Tracks übernehmen";
                }
                else if (dgvFiles.HitTest(e.X, e.Y).ColumnIndex == 6)
                { //titel
                    cmsItemFuerAlleUebernehmen.Text = "Titel für alle Tracks übernehmen";
                }
                else if (dgvFiles.HitTest(e.X, e.Y).ColumnIndex == 7)
                { //album
                    cmsItemFuerAlleUebernehmen.Text = "Album für alle Tracks übernehmen";
                }
                else if (dgvFiles.HitTest(e.X, e.Y).ColumnIndex == 8)
                { //track#
                    cmsItemFuerAlleUebernehmen.Text = "Tracknummer für alle Tracks übernehmen";
                }
                else if (dgvFiles.HitTest(e.X, e.Y).ColumnIndex == 9)
                { //genre
                    cmsItemFuerAlleUebernehmen.Text = "Genre für alle Tracks übernehmen";
                }
            }
        }

        private void dgvFiles_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+Enter does the same copy-to-all as the context menu item, using the current
                // cell's column and row.
                if (e.Control && e.KeyCode == Keys.Return)
                {
                    int i_selectedColumn = dgvFiles.CurrentCell.ColumnIndex;
                    int i_row = dgvFiles.CurrentRow.Index;

                    foreach (DataGridViewRow dr in dgvFiles.Rows)
                    {
                        dr.Cells[i_selectedColumn].Value = dgvFiles.Rows[i_row].Cells[i_selectedColumn].Value;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes each grid row to its file. A row that throws is skipped and the loop goes on with
        /// the next one; the skipped files are named afterwards. No is the default button.
        /// </summary>
        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Wollen Sie die Änderungen wirklich speichern?", "IxroRix MusSor - ID3 Tagger", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Mp3File mp3File;
                List<string> nichtGespeichert = new List<string>();
                foreach (DataGridViewRow dr in dgvFiles.Rows)
                {
                    try
                    {
                        // A null cell makes ToString throw, so that row lands in the failure list
                        // instead of being written with missing fields.
                        mp3File = new Mp3File(dr.Cells["ColumnFullPfad"].Value.ToString());
                        mp3File.TagHandler.Artist = dr.Cells["ColumnInterpret"].Value.ToString();
                        mp3File.TagHandler.Title = dr.Cells["ColumnTitel"].Value.ToString();
                        mp3File.TagHandler.Album = dr.Cells["ColumnAlbum"].Value.ToString();
                        mp3File.TagHandler.Track = dr.Cells["ColumnTrackNumber"].Value.ToString();
                        mp3File.TagHandler.Genre = dr.Cells["ColumnGenre"].Value.ToString();
                        mp3File.TagHandler.Comment = dr.Cells["ColumnKommentar"].Value.ToString();
                        mp3File.TagHandler.Year = dr.Cells["ColumnJahr"].Value.ToString();
                        mp3File.TagHandler.Lyrics = dr.Cells["ColumnLyrics"].Value.ToString();
                        mp3File.Update();
                        mp3File.Update();
                    }
                    catch
                    {
                        // Convert.ToString is used here because the path cell itself may be null,
                        // and a null would make ToString throw again inside the catch.
                        nichtGespeichert.Add(Convert.ToString(dr.Cells["ColumnFullPfad"].Value));
                    }
                }
                // The summary appears only when at least one file failed, so a fully successful
                // save shows no confirmation.
                if (nichtGespeichert.Count > 0)
                {
                    MessageBox.Show("Die ID3 Tags dieser Dateien konnten nicht gespeichert werden:" + Environment.NewLine + string.Join(Environment.NewLine, nichtGespeichert), "IxroRix MusSor - ID3 Tagger", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnSetDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                // No is the default button, so pressing Enter keeps the current grid values.
                if (MessageBox.Show("Wollen Sie die Änderungen wirklich zurücksetzen?", "IxroRix MusSor - ID3 Tagger", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    string ArtistOld = string.Empty;
                    string TitleOld = string.Empty;
                    string AlbumOld = string.Empty;
                    string TrackOld = string.Empty;
                    string GenreOld = string.Empty;
                    string CommentOld = string.Empty;
                    string YearOld = string.Empty;
                    string LyricsOld = string.Empty;


                    Mp3File mp3File;
                    foreach (DataGridViewRow dr in dgvFiles.Rows)
                    {

                        // These are cleared for every row. Otherwise a file that cannot be read
                        // would show the previous row's tags instead of blanks.
                        ArtistOld = string.Empty;
                        TitleOld = string.Empty;
                        AlbumOld = string.Empty;
                        TrackOld = string.Empty;
                        GenreOld = string.Empty;
                        CommentOld = string.Empty;
                        YearOld = string.Empty;
                        LyricsOld = string.Empty;
                        try
                        {
                            // If reading stops partway, the fields read so far keep their values
                            // and the rest stay empty. For example, if Title throws, the Artist
                            // field is filled and the other seven are blank.
                            mp3File = new Mp3File(dr.Cells["ColumnFullPfad"].Value.ToString());
                            // Each field has that character removed before it is shown, the same
                            // way ID3Tagger_Shown does it, so a reset shows the same text as the
                            // first load.
                            ArtistOld = mp3File.TagHandler.Artist.Replace("�", "");
                            TitleOld = mp3File.TagHandler.Title.Replace("�", "");
                            AlbumOld = mp3File.TagHandler.Album.Replace("�", "");
                            TrackOld = mp3File.TagHandler.Track.Replace("�", "");
                            GenreOld = mp3File.TagHandler.Genre.Replace("�", "");
                            CommentOld = mp3File.TagHandler.Comment.Replace("�", "");
                            YearOld = mp3File.TagHandler.Year.Replace("�", "");
                            LyricsOld = mp3File.TagHandler.Lyrics.Replace("�", "");
                        }
                        catch { }
                        // The grid is updated even when the read failed, so an unreadable file's
                        // row is blanked rather than left with the user's edits.
                        dr.Cells["ColumnInterpret"].Value = ArtistOld;
                        dr.Cells["ColumnTitel"].Value = TitleOld;
                        dr.Cells["ColumnAlbum"].Value = AlbumOld;
                        dr.Cells["ColumnTrackNumber"].Value = TrackOld;
                        dr.Cells["ColumnGenre"].Value = GenreOld;
                        dr.Cells["ColumnKommentar"].Value = CommentOld;
                        dr.Cells["ColumnJahr"].Value = YearOld;
                        dr.Cells["ColumnLyrics"].Value = LyricsOld;

                    }
                }
            }
            catch { }
        }

        private void ausschneidenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int i_selectedColumn = dgvFiles.CurrentCell.ColumnIndex;
                int i_row = dgvFiles.CurrentRow.Index;

                // A null cell makes ToString throw before anything changes. An empty cell also
                // stops here, because Clipboard.SetText rejects an empty string, so the cell is
                // cleared only after the clipboard has been set.
                string st_value = dgvFiles.Rows[i_row].Cells[i_selectedColumn].Value.ToString();
                Clipboard.SetText(st_value);
                dgvFiles.Rows[i_row].Cells[i_selectedColumn].Value = string.Empty;
            }
            catch { }
        }

        private void kopierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int i_selectedColumn = dgvFiles.CurrentCell.ColumnIndex;
                int i_row = dgvFiles.CurrentRow.Index;

                // Like cut, but the cell is left unchanged. Null or empty cells are silently
                // skipped through the catch.
                string st_value = dgvFiles.Rows[i_row].Cells[i_selectedColumn].Value.ToString();
                Clipboard.SetText(st_value);
            }
            catch { }
        }

        private void einfügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int i_selectedColumn = dgvFiles.CurrentCell.ColumnIndex;
                int i_row = dgvFiles.CurrentRow.Index;

                // If the clipboard holds no text, this returns an empty string and pasting clears
                // the cell.
                string st_value = Clipboard.GetText(TextDataFormat.Text);
                dgvFiles.Rows[i_row].Cells[i_selectedColumn].Value = st_value;
                // The grid opens a cell for editing as soon as it is entered, so the pasted value
                // has to be pushed into the open editor. Otherwise the editor would still show,
                // and later commit, the old text.
                dgvFiles.RefreshEdit();
            }
            catch
            {
            }
        }

        private void dgvFiles_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Because cells go into edit mode on entry, a right-click usually hits the text box
            // editor rather than the grid. Giving the editor the grid's menu keeps the same four
            // items available while editing.
            e.Control.ContextMenuStrip = this.contextMenuStrip1;
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            // No is the default button. The form closes only on Yes, and nothing is saved on the
            // way out.
            if (MessageBox.Show("Eventuelle, nicht gespeicherte, änderungen gehen beim Schließen verloren." + Environment.NewLine + Environment.NewLine + " Wollen Sie dieses Fenster wirklich schließen?", "IxroRix MusSor - ID3 Tagger", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                this.Close();
                
            }
        }

        private void ID3Tagger_Shown(object sender, EventArgs e)
        {
            try
            {
                string ArtistOld = string.Empty;
                string TitleOld = string.Empty;
                string AlbumOld = string.Empty;
                string TrackOld = string.Empty;
                string GenreOld = string.Empty;
                string CommentOld = string.Empty;
                string YearOld = string.Empty;
                string LyricsOld = string.Empty;

                Mp3File mp3File;
                // The rows are built here rather than in Load, so they are added after the grid
                // styling in Load has been applied.
                foreach (Mp3TaggerObject item in _Mp3List)
                {
                    ArtistOld = string.Empty;
                    TitleOld = string.Empty;
                    AlbumOld = string.Empty;
                    TrackOld = string.Empty;
                    GenreOld = string.Empty;
                    CommentOld = string.Empty;
                    YearOld = string.Empty;
                    LyricsOld = string.Empty;
                    
                    // A file whose tags cannot be read still gets a row, with blank tag fields, so
                    // it stays visible and editable.
                    try
                    {
                        mp3File = new Mp3File(item.FullPfad);
                        ArtistOld = mp3File.TagHandler.Artist.Replace("�", "");
                        TitleOld = mp3File.TagHandler.Title.Replace("�", "");
                        AlbumOld = mp3File.TagHandler.Album.Replace("�", "");
                        TrackOld = mp3File.TagHandler.Track.Replace("�", "");
                        GenreOld = mp3File.TagHandler.Genre.Replace("�", "");
                        CommentOld = mp3File.TagHandler.Comment.Replace("�", "");
                        YearOld = mp3File.TagHandler.Year.Replace("�", "");
                        LyricsOld = mp3File.TagHandler.Lyrics.Replace("�", "");
                    }
                    catch { }
                    // The values follow the designer's column order. The first cell counts up from
                    // 1, because the row count is taken before each row is added. If an error
                    // occurs outside the inner try, the outer catch ends the loop and keeps the
                    // rows added so far.
                    dgvFiles.Rows.Add((dgvFiles.Rows.Count +1).ToString(), item.MainAppRowId.ToString(), item.Name, item.Pfad, item.FullPfad, ArtistOld, TitleOld, AlbumOld, TrackOld, GenreOld, CommentOld, YearOld, LyricsOld);
                }
            }
            catch { }
        }

        
    }
    
}
