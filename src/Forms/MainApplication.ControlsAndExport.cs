/*
 * Code for the main player window: it handles the file grid, the play-time and volume bars,
 * keyboard seeking, moving tracks to the favorites grid, saving play mode and hotkeys, exporting
 * the grids to CSV, and editing ID3 tags. Playback state is shared through waveOutDevice (the
 * output device), audioFileReader (the open file), _PlayMp3FileIndex (the grid row being played)
 * and stopshowPlaytime, and every restart follows the same order: stop and dispose the old pair,
 * create a new WaveOut and AudioFileReader, Init, soundVolume, set the position or Play, size
 * trackBarPlayTime, then showPlaytime. The grids keep a fixed column layout: 1 is the file name
 * without ".mp3", 2 its folder, 8 to 12 artist, title, album, track and genre, and 13 a GUID tying
 * a grid row to its row in _theFileTable. Nearly every step sits in an empty catch, so a failed
 * step is skipped silently and the steps after it still run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;
using System.Threading;
using IxroRix.MuSor.Framework.Classes;
using Mp3Lib;
using IxroRix.MuSor.Framework.Functions;

namespace IxroRix.MuSor.Framework.Forms
{
    public partial class MainApplication : Form
    {
        #region Methods

        /// <summary>
        /// Starts playback of the grid's current row (dgvFiles.CurrentRow, not a row taken from the
        /// mouse arguments), replacing whatever was playing before.
        /// </summary>
        private void dgvFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The outer catch covers building the new player, so when the file cannot be opened
            // the method still reaches the showPlaytime call at its end.
            try
            {
                // Each teardown step has its own try, because the device or reader may still be
                // null before the first track is played, and one failing step must not stop the
                // others.
                try
                {
                    waveOutDevice.Stop();
                }
                catch
                {
                }

                try
                {
                    waveOutDevice.Dispose();
                    waveOutDevice = null;
                }
                catch
                {
                }

                try
                {
                    audioFileReader.Dispose();
                    audioFileReader = null;
                }
                catch
                {
                }

                // stopshowPlaytime stays true while the old player is gone; it is cleared again
                // just before showPlaytime is called at the end.
                try
                {
                    myVisualPlayingThread = null;
                    stopshowPlaytime = true;
                }
                catch
                {
                }

                // A new WaveOut is created for each track instead of reusing the old one, which
                // was disposed above.
                waveOutDevice = new WaveOut();

                // Clears the "now playing" marks on the previously played row: its icon goes back
                // to _musicIconImageDontPlaying and its background back to white. On the first
                // play the stored index may not point at a valid row, and the catch then skips
                // this.
                try
                {
                    dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImageDontPlaying;
                    dgvFiles.Rows[_PlayMp3FileIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                }
                catch
                {
                }

                // This index is the row that EditId3TagInformation later uses to rebuild playback,
                // so it must be set before the file is opened.
                _PlayMp3FileIndex = dgvFiles.CurrentRow.Index;

                // The full path is the folder in column 2 joined with the name in column 1 plus
                // ".mp3", for example "C:\Music" and "Song" give "C:\Music\Song.mp3".
                audioFileReader = new AudioFileReader(System.IO.Path.Combine(dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[2].Value.ToString(), dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[1].Value.ToString() + @".mp3"));
                this.Text = _ApplicationNameTitleBar + "          ||          " + dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[1].Value.ToString() + @".mp3";
                // Init must run before Play, and soundVolume is called between them so the stored
                // volume applies from the first sample.
                waveOutDevice.Init(audioFileReader);
                soundVolume();
                waveOutDevice.Play();
                trackBarPlayTime.Minimum = 0;
                // The bar works in whole seconds; Convert.ToInt32 rounds the total to the nearest
                // second, so 215.6 s becomes a maximum of 216.
                trackBarPlayTime.Maximum = Convert.ToInt32(audioFileReader.TotalTime.TotalSeconds);
                buttonPlayPause.Image = IxroRix.MuSor.Framework.Properties.Resources.PauseButton;
            }
            catch
            {
            }


            stopshowPlaytime = false;
            showPlaytime();
        }

      
        private void dgvFiles_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
               
        }

        private void trackBarPlayTime_MouseDown(object sender, MouseEventArgs e)
        {
           
        }

        /// <summary>
        /// Sets the volume straight from the click position instead of letting the track bar move
        /// by its usual step.
        /// </summary>
        private void trackBarVolume_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                try
                {
                    // Maps the click's x position over the bar's width onto the bar's range; with
                    // a width of 200, x = 50 and a range of 0 to 100 this gives 25, which later
                    // becomes a reader volume of 0.25.
                    double clickValue = ((double)e.X / trackBarVolume.Width) * (trackBarVolume.Maximum - trackBarVolume.Minimum);
                    float newvolume = (float)clickValue;
                    trackBarVolume.Value = (int)newvolume;
                    // The bar value is set before the reader volume, so with no file loaded the
                    // bar still moves and the catch only skips the volume change.
                    audioFileReader.Volume = newvolume / 100;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// _isRandom is updated at once, even though storing the setting may be skipped or may fail
        /// below.
        /// </summary>
        private void cbxRandom_CheckedChanged(object sender, EventArgs e)
        {
            _isRandom = cbxRandom.Checked;

            try
            {
                // Nothing is stored while _startApplication is true. The list always holds
                // repeat-all first and random second, each as "true" or "false", the same order
                // used in checkBoxRepeatAll_CheckedChanged.
                if (!_startApplication)
                {
                    IxroRix.MuSor.Framework.Functions.Configuration.storePlaymode(new List<string> { (checkBoxRepeatAll.Checked) ? "true" : "false", (cbxRandom.Checked) ? "true" : "false" });
                }
            }
            catch
            {
            }

            try
            {
                // Focus goes back to the file grid after the click.
                dgvFiles.Focus();
            }
            catch
            {
            }

        }

        private void trackBarPlayTime_Scroll(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Seeks on mouse release, computing the position from the click's x position rather than
        /// from the bar's own value.
        /// </summary>
        private void trackBarPlayTime_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // For example, with a width of 400 and a maximum of 200 s, a release at x = 100
                // seeks to 50 s.
                double clickValue = ((double)e.X / trackBarPlayTime.Width) * trackBarPlayTime.Maximum;

                // Within 50 px of the right edge, 8 px are added to x before scaling: with the
                // same 400 px and 200 s, x = 380 gives (388 / 400) * 200 = 194 s instead of 190 s.
                if (e.X > (trackBarPlayTime.Width - 50))
                {
                    clickValue = ((e.X + 8d) / trackBarPlayTime.Width) * trackBarPlayTime.Maximum;
                }

                // The shifted x can reach past the width, so the result is capped at the bar's
                // maximum.
                if (clickValue > trackBarPlayTime.Maximum)
                {
                    clickValue = trackBarPlayTime.Maximum;
                }

                // The cast drops the fraction, so seeking always lands on a whole second.
                audioFileReader.CurrentTime = new TimeSpan(0, 0, (int)clickValue);
                dgvFiles.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles arrow keys for seeking and Ctrl+Enter for moving the selected rows into the
        /// favorites. Seeking is measured from trackBarPlayTime.Value, not from the reader's own
        /// CurrentTime.
        /// </summary>
        private void MainApplication_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Left)
            {
                try
                {
                    int iPlayTime = 0;

                    // Steps back 6 s, but any value of 12 or less jumps to 0: a value of 13 goes
                    // to 7, while 12 goes to 0.
                    if ((trackBarPlayTime.Value - 6) > 6)
                    {
                        iPlayTime = trackBarPlayTime.Value - 6;
                    }
                    else
                    {
                        iPlayTime = 0;
                    }

                    audioFileReader.CurrentTime = new TimeSpan(0, 0, iPlayTime);

                }
                catch
                {
                }

                try
                {
                    // Marks the key as handled and suppresses the key press, so the focused
                    // control does not also act on the arrow key.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch
                {
                }
            }
            else if (e.KeyData == Keys.Right)
            {
                try
                {
                    // Steps forward 6 s and caps the result at the bar's maximum: a value of 100
                    // with a maximum of 103 seeks to 103.
                    int iPlayTime = (trackBarPlayTime.Value + 6);

                    if (iPlayTime > trackBarPlayTime.Maximum)
                    {
                        iPlayTime = trackBarPlayTime.Maximum;
                    }

                    if (iPlayTime >= 0)
                    {
                        audioFileReader.CurrentTime = new TimeSpan(0, 0, iPlayTime);
                    }
                }
                catch
                {
                }

                try
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch
                {
                }
            }
            else if (e.Control && e.KeyCode == Keys.Return)
            {
                try
                {
                    foreach (DataGridViewRow row in dgvFiles.SelectedRows)
                    {
                        // Copies cells 1 to 12 of the selected row, in column order; ToString on a
                        // null cell throws and ends the whole loop through the outer catch.
                        IxroRix.MuSor.Framework.Classes.dgvMp3File NeuFav = new dgvMp3File(
                        dgvFiles.Rows[row.Index].Cells[1].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[2].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[3].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[4].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[5].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[6].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[7].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[8].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[9].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[10].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[11].Value.ToString(),
                        dgvFiles.Rows[row.Index].Cells[12].Value.ToString()
                                );


                        // The first column becomes the favorites' row count before the add, padded
                        // to five digits (seven rows give "00007"). Each moved row gets a new GUID
                        // in the last column, so it does not keep the GUID it had in dgvFiles.
                        dgvFavorites.Rows.Add(dgvFavorites.Rows.Count.ToString().PadLeft(5, '0'), NeuFav.Name, NeuFav.Pfad, NeuFav.Groesse, NeuFav.Erstelldatum, NeuFav.Aenderungsdatum, NeuFav.Laenge, NeuFav.Bitrate, NeuFav.Interpret, NeuFav.Titel, NeuFav.Album, NeuFav.TrackNr, NeuFav.Genre, Guid.NewGuid().ToString());

                        // Keeps a matching entry in _favListe made of artist, title, album and
                        // genre joined with "|~|".
                        _favListe.Add(NeuFav.Interpret + "|~|" + NeuFav.Titel + "|~|" + NeuFav.Album + "|~|" + NeuFav.Genre);

                        // The row is removed from the file grid, so the track is moved to the
                        // favorites rather than copied.
                        dgvFiles.Rows.RemoveAt(row.Index);
                    }




                    // Scrolls the favorites grid so that the last row, where the new entries were
                    // added, is visible.
                    dgvFavorites.FirstDisplayedScrollingRowIndex = dgvFavorites.Rows.Count - 1;
                }
                catch
                {
                }
            }
        }

       
        /// <summary>
        /// Opens the hotkey dialog and then reloads the hotkeys from the configuration.
        /// </summary>
        private void tastenkombinationenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The global keyboard hook handler is detached while the modal dialog is open, so
                // keys pressed there do not reach myHookEvents; it is attached again afterwards.
                m_KeyboardHookManager.KeyDown -= myHookEvents;
                

                IxroRix.MuSor.Framework.Forms.hotkeyConfig hkForm = new hotkeyConfig();
                hkForm.ShowDialog();
                hkForm.Dispose();

                m_KeyboardHookManager.KeyDown += myHookEvents;
                // Called after the dialog closes so that any changed keys take effect at once.
                loadHotKeys();
            }
            catch
            {
            }
        }

       
        /// <summary>
        /// Reloads the four hotkey strings from the configuration.
        /// </summary>
        private void loadHotKeys()
        {
            try
            {
                // All four are cleared first, so when the configuration returns null or fewer than
                // four entries (or throws), every hotkey stays empty rather than keeping its old
                // value.
                hotkeyPlayPause = string.Empty;
                hotkeyStop = string.Empty;
                hotkeyNextTitle = string.Empty;
                hotkeyTitleBefore = string.Empty;

                
                List<string> hotkeys = Configuration.getKeyDefintion();

                // The entries are read by position: play/pause, stop, next title, title before.
                // Entries after the fourth are ignored.
                if (hotkeys != null && hotkeys.Count() >= 4)
                {
                    hotkeyPlayPause = hotkeys[0];
                    hotkeyStop = hotkeys[1];
                    hotkeyNextTitle = hotkeys[2];
                    hotkeyTitleBefore = hotkeys[3];
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves both play-mode flags whenever the repeat-all box changes, in the same list order
        /// as cbxRandom_CheckedChanged; unlike that handler it does not keep a field in step.
        /// </summary>
        private void checkBoxRepeatAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_startApplication)
                {
                    IxroRix.MuSor.Framework.Functions.Configuration.storePlaymode(new List<string> { (checkBoxRepeatAll.Checked) ? "true" : "false", (cbxRandom.Checked) ? "true" : "false" });
                }
            }
            catch
            {
            }

            try
            {
                dgvFiles.Focus();
            }
            catch
            {
            }
        }

        

        /// <summary>
        /// Opens Windows Explorer on the current row's folder with the file selected.
        /// </summary>
        private void imExplorerAnzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is built with a backslash instead of Path.Combine, in the same column 2
                // + column 1 + ".mp3" form used for playback.
                string mp3Path = dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[2].Value.ToString() + @"\" + dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[1].Value.ToString() + ".mp3";
                // Explorer's "/select," switch opens the folder with the named file highlighted;
                // the path is quoted so that spaces in it survive.
                System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + mp3Path + "\"");
            }
            catch
            {
            }
        }

        
        /// <summary>
        /// Repeats the click mapping of trackBarVolume_MouseDown while the left button is held, so
        /// dragging changes the volume continuously.
        /// </summary>
        private void trackBarVolume_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                try
                {
                    double clickValue = ((double)e.X / trackBarVolume.Width) * (trackBarVolume.Maximum - trackBarVolume.Minimum);
                    float newvolume = (float)clickValue;
                    trackBarVolume.Value = (int)newvolume;
                    audioFileReader.Volume = newvolume / 100;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Keyboard seeking while the play-time bar has focus, with larger steps than
        /// MainApplication_KeyDown: Right moves 15 s, Ctrl+Left and Ctrl+Right move 25 s, and Left
        /// moves 6 s.
        /// </summary>
        private void trackBarPlayTime_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Left)
            {
                try
                {
                    int iPlayTime = 0;

                    // Same rule as the form-level handler: a value of 12 or less goes to 0,
                    // otherwise it moves back 6 s.
                    if ((trackBarPlayTime.Value - 6) > 6)
                    {
                        iPlayTime = trackBarPlayTime.Value - 6;
                    }
                    else
                    {
                        iPlayTime = 0;
                    }

                    audioFileReader.CurrentTime = new TimeSpan(0, 0, iPlayTime);

                }
                catch
                {
                }

                try
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch
                {
                }
            }
            else if (e.KeyData == Keys.Right)
            {
                try
                {
                    // Adds 15 s and caps at the maximum; the check for a value of 0 or more only
                    // guards the TimeSpan below.
                    int iPlayTime = (trackBarPlayTime.Value + 15);

                    if (iPlayTime > trackBarPlayTime.Maximum)
                    {
                        iPlayTime = trackBarPlayTime.Maximum;
                    }

                    if (iPlayTime >= 0)
                    {
                        audioFileReader.CurrentTime = new TimeSpan(0, 0, iPlayTime);
                    }
                }
                catch
                {
                }

                try
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch
                {
                }
            }
            else if (e.Control && e.KeyCode == Keys.Left)
            {
                try
                {
                    // The value minus 25 is kept when it is above 25, otherwise the result is 0:
                    // 60 goes to 35, but 50 goes to 0.
                    int iPlayTime = (trackBarPlayTime.Value - 25);

                    if (iPlayTime > 25)
                    {
                        iPlayTime = trackBarPlayTime.Value - 25;
                    }
                    else
                    {
                        iPlayTime = 0;
                    }

                    audioFileReader.CurrentTime = new TimeSpan(0, 0, iPlayTime);

                }
                catch
                {
                }

                try
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch
                {
                }
            }
            else if (e.Control && e.KeyCode == Keys.Right)
            {
                try
                {
                    int iPlayTime = 0;

                    // Forward by 25 s, or to the maximum once value + 25 reaches it; with a
                    // maximum of 200, a value of 180 goes to 200.
                    if ((trackBarPlayTime.Value + 25) < trackBarPlayTime.Maximum)
                    {
                        iPlayTime = (trackBarPlayTime.Value + 25);
                    }
                    else
                    {
                        iPlayTime = trackBarPlayTime.Maximum;
                    }

                    audioFileReader.CurrentTime = new TimeSpan(0, 0, iPlayTime);
                }
                catch
                {
                }

                try
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch
                {
                }
            }
        }

        private void trackBarVolume_Scroll(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gives focus back to the file grid when the volume bar is released.
        /// </summary>
        private void trackBarVolume_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                dgvFiles.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The counter shows the number of rows in _theFileTable, not the number of rows the grid
        /// still shows.
        /// </summary>
        private void dgvFiles_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            labelTrackCounter.Text = @"Tracks: " + _theFileTable.Rows.Count.ToString();
        }

        /// <summary>
        /// Here the count is taken from the favorites grid itself.
        /// </summary>
        private void dgvFavorites_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            labelTrackCounterFav.Text = @"Tracks: " + dgvFavorites.Rows.Count.ToString();
        }

        /// <summary>
        /// Writes every row of the file grid to a semicolon-separated file: artist, title, album,
        /// track, genre and the full path.
        /// </summary>
        private void cSVExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The header line fixes the column order that the row lines below must follow.
                string csvList = @"Interpret;Titel;Album;Track#;Genre;Datei-Pfad" + Environment.NewLine;

                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = @"*.csv|*.csv";

                DialogResult dirResult = saveFile.ShowDialog();
                if (dirResult == DialogResult.OK)
                {
                    // Rows are appended to a single string, which is written in one call after the
                    // loop.
                    foreach (DataGridViewRow row in dgvFiles.Rows)
                    {
                        try
                        {
                            // A row with a null cell among those read throws on ToString and is
                            // left out of the file by the inner catch, without stopping the
                            // export.
                            csvList = csvList + row.Cells[8].Value.ToString() + ";" + row.Cells[9].Value.ToString() + ";" + row.Cells[10].Value.ToString() + ";" + row.Cells[11].Value.ToString() + ";" + row.Cells[12].Value.ToString() + ";" + row.Cells[2].Value.ToString() + @"\" + row.Cells[1].Value.ToString() + @".mp3" + Environment.NewLine;
                        }
                        catch
                        {
                        }
                    }

                    // On a failed write the user is told and nothing else happens; on success the
                    // user may open the file.
                    if (!SaveAsTxtFile(saveFile.FileName, csvList))
                    {
                        MessageBox.Show("CSV Liste konnte nicht erstellt werden. Versuchen Sie es erneut", "IxroRix Musor 3.0", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (MessageBox.Show("CSV Liste erfolgreich erstellt." + Environment.NewLine + "CSV Datei jetzt öffnen?", "IxroRix Musor 3.0", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            // Starting a document path opens it with whatever program is
                            // registered for .csv files.
                            System.Diagnostics.Process.Start(saveFile.FileName);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same export as cSVExportToolStripMenuItem_Click, with the same columns, but reads the
        /// rows of the favorites grid.
        /// </summary>
        private void cSVExportFavoritenlisteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string csvList = @"Interpret;Titel;Album;Track#;Genre;Datei-Pfad" + Environment.NewLine;

                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = @"*.csv|*.csv";

                DialogResult dirResult = saveFile.ShowDialog();
                if (dirResult == DialogResult.OK)
                {
                    foreach (DataGridViewRow row in dgvFavorites.Rows)
                    {
                        try
                        {
                            csvList = csvList + row.Cells[8].Value.ToString() + ";" + row.Cells[9].Value.ToString() + ";" + row.Cells[10].Value.ToString() + ";" + row.Cells[11].Value.ToString() + ";" + row.Cells[12].Value.ToString() + ";" + row.Cells[2].Value.ToString() + @"\" + row.Cells[1].Value.ToString() + @".mp3" + Environment.NewLine;
                        }
                        catch
                        {
                        }
                    }

                    if (!SaveAsTxtFile(saveFile.FileName, csvList))
                    {
                        MessageBox.Show("CSV Liste konnte nicht erstellt werden. Versuchen Sie es erneut", "IxroRix Musor 3.0", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (MessageBox.Show("CSV Liste erfolgreich erstellt." + Environment.NewLine + "CSV Datei jetzt öffnen?", "IxroRix Musor 3.0", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start(saveFile.FileName);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the whole text was written to Path and false on any exception; an
        /// existing file is overwritten.
        /// </summary>
        public bool SaveAsTxtFile(string Path, string Content)
        {
            try
            {
                // The StreamWriter constructor that takes only a path creates or truncates the
                // file and writes UTF-8.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(Path);
                sw.Write(Content);
                sw.Close();
                sw.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
                
            }
        }

        /// <summary>
        /// Opens the tag editor for the selection: one row goes to EditId3, several go to
        /// ID3Tagger. Playback is stopped while it runs and then rebuilt at the saved position, and
        /// the new tags are copied back into the grid and _theFileTable.
        /// </summary>
        private void EditId3TagInformation()
        {
            try
            {
                // Whether playback was running and where it was are recorded first, because the
                // reader and device are disposed below and the restore at the end needs both.
                bool isPlaying = false;

                try
                {
                    isPlaying = (waveOutDevice.PlaybackState == PlaybackState.Playing);
                }
                catch
                {
                }

                long lPos = 0;
                try
                {
                    lPos = audioFileReader.CurrentTime.Ticks;
                }
                catch
                {
                }


                try
                {
                    buttonPlayPause.Image = IxroRix.MuSor.Framework.Properties.Resources.PlayButton;

                    try
                    {
                        // Rewinds and refreshes the time labels before stopping, so the display
                        // shows the total length and 0:00:00 played.
                        audioFileReader.CurrentTime = TimeSpan.Zero;
                        labelPlayTimeTotalMp3.Text = audioFileReader.TotalTime.Duration().ToString(@"hh\:mm\:ss");
                        labelPlayTimeTotalPlayed.Text = audioFileReader.CurrentTime.Duration().ToString(@"hh\:mm\:ss");
                    }
                    catch
                    {
                    }

                    try
                    {
                        waveOutDevice.Stop();
                    }
                    catch
                    {
                    }

                    // Teardown happens only once the device reports Stopped. Disposing the reader
                    // closes the file it had open before the editor works on that file.
                    if (waveOutDevice.PlaybackState == PlaybackState.Stopped)
                    {
                        try
                        {
                            if (waveOutDevice != null)
                            {
                                try
                                {
                                    waveOutDevice.Stop();
                                }
                                catch
                                {
                                }
                            }

                            if (waveOutDevice != null)
                            {
                                try
                                {
                                    waveOutDevice.Dispose();
                                    waveOutDevice = null;
                                }
                                catch
                                {
                                }
                            }

                            if (audioFileReader != null)
                            {
                                try
                                {
                                    audioFileReader.Dispose();
                                    audioFileReader = null;
                                }
                                catch
                                {
                                }
                            }
                            try
                            {
                                // stopshowPlaytime is raised and the thread sleeps 200 ms in
                                // total, giving the code that watches this flag time to react
                                // before the dialog opens.
                                stopshowPlaytime = true;
                                Thread.Sleep(100);
                                Thread.Sleep(100);
                            }
                            catch
                            {
                            }
                        }

                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
                try
                {

                    // The count stops at the second selected row, since only "one" versus "more
                    // than one" matters.
                    bool IsMultiSelection = false;

                    int selectedCount = 0;
                    foreach (DataGridViewRow selectedRow in dgvFiles.SelectedRows)
                    {
                        selectedCount = selectedCount + 1;

                        if (selectedCount > 1)
                        {
                            IsMultiSelection = true;
                            break;
                        }
                    }

                    if (IsMultiSelection == false)
                    {
                        // The single-row editor works on the current row's file, which is also the
                        // row read back below.
                        EditId3 MetaForm = new EditId3(System.IO.Path.Combine(dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[2].Value.ToString(), dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[1].Value.ToString() + @".mp3"));
                        MetaForm.ShowDialog();
                        MetaForm.Dispose();

                        string strSongInt = string.Empty;
                        string strSongTitle = string.Empty;
                        string strSongAlbum = string.Empty;
                        string strSongTr = string.Empty;
                        string strSongGenre = string.Empty;

                        System.Threading.Thread.Sleep(10);
                        try
                        {
                            IxroRixID3Tag.ID3Info info = new IxroRixID3Tag.ID3Info(System.IO.Path.Combine(dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[2].Value.ToString(), dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[1].Value.ToString() + @".mp3"), true);
                            strSongInt = info.ID3v2Info.GetTextFrame(@"TPE1").Replace("�", "");
                            strSongTitle = info.ID3v2Info.GetTextFrame(@"TIT2").Replace("�", "");
                            strSongAlbum = info.ID3v2Info.GetTextFrame(@"TALB").Replace("�", "");
                            strSongTr = info.ID3v2Info.GetTextFrame(@"TRCK").Replace("�", "");
                            strSongGenre = info.ID3v2Info.GetTextFrame(@"TCON").Replace("�", "");
                        }
                        catch
                        {
                            strSongInt = "";
                            strSongTitle = "";
                            strSongAlbum = "";
                            strSongTr = "";
                            strSongGenre = "";
                        }

                        // Columns 8 to 12 take artist, title, album, track and genre, matching the
                        // CSV export's column order.
                        dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[8].Value = strSongInt;
                        dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[9].Value = strSongTitle;
                        dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[10].Value = strSongAlbum;
                        dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[11].Value = strSongTr;
                        dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[12].Value = strSongGenre;


                        try
                        {
                            // The row of _theFileTable is found by the GUID in column 13, as the
                            // grid may be sorted or show a search.
                            System.Data.DataRow tableRow = _theFileTable.Rows.Cast<System.Data.DataRow>().Single(row => row[13].Equals(dgvFiles.CurrentRow.Cells[13].Value));
                            // Single throws when no row or more than one row has that GUID; the
                            // catch then leaves the table unchanged while the grid already shows
                            // the new values.
                            tableRow[8] = strSongInt;
                            tableRow[9] = strSongTitle;
                            tableRow[10] = strSongAlbum;
                            tableRow[11] = strSongTr;
                            tableRow[12] = strSongGenre;
                        }
                        catch
                        {
                        }

                        try
                        {
                            // Playback is rebuilt for _PlayMp3FileIndex, the row that was playing,
                            // which need not be the row just edited.
                            waveOutDevice = new WaveOut();
                            audioFileReader = new AudioFileReader(System.IO.Path.Combine(dgvFiles.Rows[_PlayMp3FileIndex].Cells[2].Value.ToString(), dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + @".mp3"));
                            this.Text = _ApplicationNameTitleBar + "          ||          " + dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + @".mp3";
                            waveOutDevice.Init(audioFileReader);
                            soundVolume();
                            // The saved position is restored before Play, and Play is called only
                            // if the track was playing before, so a paused or stopped track stays
                            // silent at its old position.
                            audioFileReader.CurrentTime = TimeSpan.FromTicks(lPos);

                            if (isPlaying)
                            {
                                waveOutDevice.Play();
                            }

                            trackBarPlayTime.Minimum = 0;
                            trackBarPlayTime.Maximum = Convert.ToInt32(audioFileReader.TotalTime.TotalSeconds);
                            stopshowPlaytime = false;
                            showPlaytime();
                        }
                        catch
                        {
                        }


                    }
                    else
                    {

                        // Each entry carries the grid row index, the name, the folder and the full
                        // path of one selected file.
                        List<IxroRix.MuSor.Framework.Objects.Mp3TaggerObject> myList = new List<IxroRix.MuSor.Framework.Objects.Mp3TaggerObject>();

                        foreach (DataGridViewRow selectedRow in dgvFiles.SelectedRows)
                        {
                            IxroRix.MuSor.Framework.Objects.Mp3TaggerObject AktSong = new IxroRix.MuSor.Framework.Objects.Mp3TaggerObject(selectedRow.Index, selectedRow.Cells[1].Value.ToString(), selectedRow.Cells[2].Value.ToString(), System.IO.Path.Combine(selectedRow.Cells[2].Value.ToString(), selectedRow.Cells[1].Value.ToString() + @".mp3"));
                            myList.Add(AktSong);
                        }

                        IxroRix.MuSor.Framework.Forms.ID3Tagger MultiMetaForm = new IxroRix.MuSor.Framework.Forms.ID3Tagger(myList);
                        MultiMetaForm.ShowDialog();
                        MultiMetaForm.Dispose();

                        try
                        {
                            // After the dialog, every row in the grid is read again, not only the
                            // selected ones.
                            foreach (DataGridViewRow theRow in dgvFiles.Rows)
                            {
                                string strSongInt = string.Empty;
                                string strSongTitle = string.Empty;
                                string strSongAlbum = string.Empty;
                                string strSongTr = string.Empty;
                                string strSongGenre = string.Empty;
                                Mp3File TheSongTags;

                                try
                                {
                                    // These tags are read through Mp3Lib rather than the ID3Info
                                    // reader used for a single row.
                                    TheSongTags = new Mp3File(System.IO.Path.Combine(theRow.Cells[2].Value.ToString(), theRow.Cells[1].Value.ToString() + @".mp3"));
                                    strSongInt = TheSongTags.TagHandler.Artist.Replace("�", "");
                                    strSongTitle = TheSongTags.TagHandler.Title.Replace("�", "");
                                    strSongAlbum = TheSongTags.TagHandler.Album.Replace("�", "");
                                    strSongTr = TheSongTags.TagHandler.Track.Replace("�", "");
                                    strSongGenre = TheSongTags.TagHandler.Genre.Replace("�", "");
                                }
                                catch
                                {
                                }

                                theRow.Cells[8].Value = strSongInt;
                                theRow.Cells[9].Value = strSongTitle;
                                theRow.Cells[10].Value = strSongAlbum;
                                theRow.Cells[11].Value = strSongTr;
                                theRow.Cells[12].Value = strSongGenre;

                                // As in the single-row case, the table row is found by the GUID in
                                // column 13, and a missing or duplicate match leaves it unchanged.
                                try
                                {
                                    // Found by the GUID in column 13, as the grid may be sorted or
                                    // show a search.
                                    System.Data.DataRow tableRow = _theFileTable.Rows.Cast<System.Data.DataRow>().Single(row => row[13].Equals(theRow.Cells[13].Value));
                                    tableRow[8] = strSongInt;
                                    tableRow[9] = strSongTitle;
                                    tableRow[10] = strSongAlbum;
                                    tableRow[11] = strSongTr;
                                    tableRow[12] = strSongGenre;
                                }
                                catch
                                {
                                }
                            }
                        }
                        catch
                        {
                        }


                        // Same restore as in the single-row branch: playing row, saved position,
                        // and Play only if playback had been running.
                        try
                        {
                            waveOutDevice = new WaveOut();
                            audioFileReader = new AudioFileReader(System.IO.Path.Combine(dgvFiles.Rows[_PlayMp3FileIndex].Cells[2].Value.ToString(), dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + @".mp3"));
                            this.Text = _ApplicationNameTitleBar + "          ||          " + dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + @".mp3";
                            waveOutDevice.Init(audioFileReader);
                            soundVolume();
                            audioFileReader.CurrentTime = TimeSpan.FromTicks(lPos);

                            if (isPlaying)
                            {
                                waveOutDevice.Play();
                            }

                            trackBarPlayTime.Minimum = 0;
                            trackBarPlayTime.Maximum = Convert.ToInt32(audioFileReader.TotalTime.TotalSeconds);
                            stopshowPlaytime = false;
                            showPlaytime();
                        }
                        catch
                        {
                        }

                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        private void dgvFiles_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {

        }

        private void dgvFiles_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Toolbar refresh; all the work is done in addMp3DurationFav.
        /// </summary>
        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            addMp3DurationFav();
        }

        private void dgvFavorites_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer's components container when called from Dispose(), then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
