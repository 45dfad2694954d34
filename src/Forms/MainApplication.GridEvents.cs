/*
 * Plays MP3 files through NAudio and manages the list behind each grid: the file grid and the
 * favorites grid. Handlers can seek within the playing file, move selected rows from the file list
 * into the favorites table and back, reorder favorites, mute, and write edited tag cells of the
 * file grid back into the MP3 file. Playback state lives in shared fields: waveOutDevice,
 * audioFileReader, _PlayMp3FileIndex and stopshowPlaytime. Both paths that start a file tear these
 * down in one order (stop the device, dispose the device and the reader, set stopshowPlaytime) and
 * then create a new WaveOut before opening the next file. Both grids are bound to the DataTables
 * _theFileTable and _theFavTable; after changing them, handlers rebind, rerun doSearchFiles and
 * doSearchFavs with each table's search box, and refresh the track counters. Almost every step
 * sits in its own empty catch, so a failing step is skipped silently and the handler carries on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using System.IO;
using Mp3Lib;
using System.Threading;
using IxroRix.MuSor.Framework.Properties;
using IxroRix.MuSor.Framework.Classes;

namespace IxroRix.MuSor.Framework.Forms
{

    public partial class MainApplication : Form
    {
        #region KeyDownMp3Files

        /// <summary>
        /// Dispatches keys on the file grid. Plain Return plays the current row, Left and Right
        /// seek by 15 seconds, Ctrl+Return moves the selected rows to the favorites, Delete removes
        /// the selected rows, and Ctrl+Left and Ctrl+Right seek by 25 seconds. Because KeyData
        /// includes modifiers, a key held with Ctrl fails the plain-key tests and reaches the Ctrl
        /// branches further down. The track counters at the end are refreshed after every key.
        /// </summary>
        private void dgvFiles_KeyDown(object sender, KeyEventArgs e)
        {
            #region Suppress and handled keys

            // Ctrl+Up and Ctrl+Down are marked handled so the grid does not run its own
            // jump-to-first or jump-to-last-row navigation. No later branch matches these
            // combinations, so only the counters are refreshed for them.
            if (e.Control && e.KeyCode == (Keys.Down) ||
                e.Control && e.KeyCode == (Keys.Up))
            {
                try
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch { }
            }

            #endregion

            if (e.KeyData == Keys.Return)
            {
                // Suppressing the key press keeps the grid from moving to the next row on Enter,
                // so CurrentRow still names the row to be played when it is read below.
                e.SuppressKeyPress = true;

                try
                {
                    try
                    {
                        // Each teardown step has its own try. A device or reader that is already
                        // null, for example after an earlier failed start, then does not stop the
                        // remaining steps.
                        waveOutDevice.Stop();
                    }
                    catch { }

                    try
                    {
                        this.waveOutDevice.Dispose();
                        this.waveOutDevice = null;
                    }
                    catch { }
                    try
                    {
                        this.audioFileReader.Dispose();
                        this.audioFileReader = null;
                    }
                    catch { }
                    try
                    {
                        // stopshowPlaytime stays true while the files are switched. It is set back
                        // to false just before showPlaytime is called after the new file starts.
                        this.myVisualPlayingThread = null;
                        stopshowPlaytime = true;
                    }
                    catch { }
                    try
                    {
                        // The old device was disposed above, so a new WaveOut is made here; Init
                        // further down binds it to the new reader.
                        this.waveOutDevice = new NAudio.Wave.WaveOut();
                    }
                    catch { }
                    try
                    {
                        // Restores the plain icon and white background of the row that played
                        // before. The stored index can point past the end after rows were removed,
                        // which is why this has its own try.
                        try
                        {
                            // Playing Row deselect 
                            dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImageDontPlaying;
                            dgvFiles.Rows[_PlayMp3FileIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                        }
                        catch { }

                        // PlayingFile
                        _PlayMp3FileIndex = dgvFiles.CurrentRow.Index;

                        // The path joins the folder in column 2 with the name in column 1 plus
                        // ".mp3"; for example folder "D:\Music" and name "Song" give
                        // "D:\Music\Song.mp3". If the file cannot be opened, the catch skips
                        // highlighting, Init and Play, but _PlayMp3FileIndex already holds the new
                        // row.
                        audioFileReader = new NAudio.Wave.AudioFileReader(Path.Combine(dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[2].Value.ToString(),
                                              dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[1].Value.ToString() + ".mp3"));

                        // Playing FIle Row select
                        dgvFiles.Rows[dgvFiles.CurrentRow.Index].DefaultCellStyle.BackColor = Color.FromArgb(255, 205, 126);

                        // Init must precede Play. soundVolume is called after the new reader
                        // exists and before Play, so the volume is set before playback starts.
                        waveOutDevice.Init(audioFileReader);
                        soundVolume();

                        waveOutDevice.Play();

                        trackBarPlayTime.Minimum = 0;
                        // The track bar range is in whole seconds, and Convert.ToInt32 rounds to
                        // the nearest value; 245.6 seconds gives 246. The seek branches below use
                        // this Maximum as their upper limit.
                        trackBarPlayTime.Maximum = Convert.ToInt32(this.audioFileReader.TotalTime.TotalSeconds);

                        buttonPlayPause.Image = Resources.PauseButton;

                        try
                        {
                            // Playing Icon draw
                            dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImagePlaying;
                        }
                        catch { }
                    }

                    catch { }

                }

                catch { }
                // These two lines sit outside the try, so they also run when opening or starting
                // the file failed.
                stopshowPlaytime = false;
                showPlaytime();
                try
                {
                    // The title bar shows the application name, a separator and the file name with
                    // its ".mp3" extension.
                    this.Text = _ApplicationNameTitleBar + "          ||          " +
                                                dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[1].Value.ToString() + ".mp3";
                }
                catch { }

            }

            else if (e.KeyData == Keys.Left)
            {
                try
                {
                    // Jumps back 15 seconds from the track bar value, not from the reader. A value
                    // of 40 gives 25. A value of 30 gives 15, which is not above 15, so the result
                    // is 0; any position below 31 seconds therefore returns to the start.
                    int currentSeconds = (trackBarPlayTime.Value - 15) > 15 ? trackBarPlayTime.Value - 15 : 0;
                    this.audioFileReader.CurrentTime = new TimeSpan(0, 0, currentSeconds);
                }
                catch { }

                try
                {
                    // Marks the key handled so the grid does not also move the current cell left.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch { }
            }

            else if (e.KeyData == Keys.Right)
            {
                try
                {
                    // Adds 15 seconds and clamps to the track bar Maximum; with Maximum 200 and
                    // value 190, 205 is cut to 200. When no reader is open, setting CurrentTime
                    // throws and the catch ignores the key.
                    int currentSeconds = trackBarPlayTime.Value + 15;
                    if (currentSeconds > trackBarPlayTime.Maximum)
                    {
                        currentSeconds = trackBarPlayTime.Maximum;
                    }
                    if (currentSeconds >= 0)
                    {
                        this.audioFileReader.CurrentTime = new TimeSpan(0, 0, currentSeconds);
                    }
                }
                catch { }

                try
                {
                    // Marks the key handled so the grid does not also move the current cell right.
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch { }
            }

            else if (e.Control && e.KeyCode == Keys.Return)   // Selected Rows added to Favoritenliste
            {
                try
                {
                    List<int> dataRowIndex = new List<int>();

                    // For each selected row, the handler builds a dgvMp3File from columns 1 to 12,
                    // reads the file's duration, and appends a favorites row with a running number
                    // and a new GUID. It then removes the source row from _theFileTable. An
                    // exception that escapes an inner try ends the whole loop at the outer catch,
                    // and the search refresh after the loop is skipped as well.
                    foreach (DataGridViewRow dgv in dgvFiles.SelectedRows)
                    {
                        dgvMp3File mp3Row = new dgvMp3File(dgvFiles.Rows[dgv.Index].Cells[1].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[2].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[3].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[4].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[5].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[6].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[7].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[8].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[9].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[10].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[11].Value.ToString(),
                                                           dgvFiles.Rows[dgv.Index].Cells[12].Value.ToString());

                        string Mp3FileDuration = string.Empty;

                        try
                        {
                            if (dgvFavorites.Rows.Count > -1)
                            {
                                try
                                {
                                    // Opens the MP3 only to read its total time and disposes the
                                    // reader at once. The path is joined with a backslash here
                                    // rather than with Path.Combine. Application.DoEvents lets the
                                    // window handle pending messages between rows.
                                    NAudio.Wave.Mp3FileReader audioFile = new NAudio.Wave.Mp3FileReader(dgvFiles.Rows[dgv.Index].Cells[2].Value.ToString() + "\\" +
                                                                     dgvFiles.Rows[dgv.Index].Cells[1].Value.ToString() + ".mp3");
                                    Application.DoEvents();
                                    Thread.Sleep(1);

                                    TimeSpan audioFileLaenge = audioFile.TotalTime;
                                    audioFile.Dispose();
                                    // Adding the duration to default(DateTime) lets a DateTime
                                    // format string print it. The format has a leading space, so 3
                                    // minutes 25 seconds becomes " 00:03:25", and TimeSpan.Parse
                                    // below accepts that surrounding whitespace. HH is the hour of
                                    // the day, so only durations under 24 hours come out in full.
                                    Mp3FileDuration = string.Format("{0: HH:mm:ss}", default(DateTime) + audioFileLaenge);
                                    _GesamtlaengeDgvFiles = _GesamtlaengeDgvFiles + audioFileLaenge;
                                }
                                catch
                                {
                                    // An unreadable file counts as zero length, so the Parse below
                                    // still succeeds and the row is still added.
                                    Mp3FileDuration = "00:00:00";
                                }

                                // The text is parsed back into a TimeSpan, added to the favorites
                                // total, and shown in the same " HH:mm:ss" form.
                                TimeSpan Mp3FileLaenge = TimeSpan.Parse(Mp3FileDuration);
                                _GesamtlaengeDgvFavorites = _GesamtlaengeDgvFavorites + Mp3FileLaenge;

                                labelGesamtlaengeFavoriten.Text = "Gesamtlänge: " + string.Format("{0: HH:mm:ss}", default(DateTime) + _GesamtlaengeDgvFavorites);
                            }
                            else
                            {
                                labelGesamtlaengeFavoriten.Text = "Gesamtlänge: 00:00:00";
                            }
                        }

                        catch
                        {
                            // When the parsing or the label update fails, the total is left to
                            // addMp3DurationFav instead.
                            addMp3DurationFav();
                        }

                        // Column 0 gets the number of favorites rows before the add, padded to
                        // five digits, so with 7 rows the new row reads "00007". Column 6 gets the
                        // duration just read rather than the grid's column 6, and column 13 gets a
                        // new GUID.
                        _theFavTable.Rows.Add(dgvFavorites.Rows.Count.ToString().PadLeft(5, '0'),
                                              mp3Row.Name,
                                              mp3Row.Pfad,
                                              mp3Row.Groesse,
                                              mp3Row.Erstelldatum,
                                              mp3Row.Aenderungsdatum,
                                              Mp3FileDuration,
                                              mp3Row.Bitrate,
                                              mp3Row.Interpret,
                                              mp3Row.Titel,
                                              mp3Row.Album,
                                              mp3Row.TrackNr,
                                              mp3Row.Genre,
                                              Guid.NewGuid().ToString());

                        // Rebinds the favorites grid and scrolls to its last row so the new entry
                        // is visible.
                        dgvFavorites.DataSource = _theFavTable;
                        dgvFavorites.FirstDisplayedScrollingRowIndex = dgvFavorites.Rows.Count - 1;

                        try
                        {
                            // Moves the current cell to the row at _PlayMp3FileIndex, the row last
                            // started with Return or from the favorites grid.
                            dgvFiles.CurrentCell = dgvFiles.Rows[_PlayMp3FileIndex].Cells[0];
                        }
                        catch { }

                        try
                        {
                            // With searchActive set, the source row is looked up in _theFileTable
                            // by its column-13 value instead of through the grid row's bound item.
                            if (searchActive)
                            {
                                try
                                {
                                    foreach (DataRow row in _theFileTable.Rows)
                                    {
                                        try
                                        {
                                            if (row[13] == dgv.Cells[13].Value)
                                            {
                                                _theFileTable.Rows.Remove(row);
                                            }
                                        }
                                        catch { }
                                    }
                                }
                                catch { }

                            }
                            else
                            {
                                try
                                {
                                    // Without a filter the grid row's bound item is its table
                                    // row, also when a column is sorted.
                                    this._theFileTable.Rows.Remove(((DataRowView)dgv.DataBoundItem).Row);

                                    try
                                    {
                                        // The grid is rebound only while the table still has rows.
                                        if (_theFileTable.Rows.Count > 0)
                                        {
                                            dgvFiles.DataSource = _theFileTable;
                                        }
                                    }
                                    catch { }
                                }
                                catch { }
                            }
                        }
                        catch { }
                    }

                    // Both searches are rerun after the tables changed, each with its own table,
                    // search box and grid.
                    doSearchFiles(_theFileTable, textBoxSuchenFileList, dgvFiles);
                    doSearchFavs(_theFavTable, textBoxSuchenFavList, dgvFavorites);
                }
                catch { }
            }

            else if (e.KeyCode == Keys.Delete)
            {
                // Delete removes rows from the list only; nothing is written to disk. If the
                // selection is as large as the whole table, the table is cleared and the grid
                // unbound in one step; otherwise rows are removed one by one.
                try
                {
                    // if all Rows removed
                    if (dgvFiles.SelectedRows.Count == _theFileTable.Rows.Count)
                    {
                        _theFileTable.Clear();
                        dgvFiles.DataSource = null;
                    }
                    // if not all Rows removed
                    else
                    {
                        // Zeilen entfernen
                        foreach (DataGridViewRow dgv in dgvFiles.SelectedRows)
                        {
                            // Each selected row is removed in the same two ways as in the
                            // favorites branch: by its column-13 value while a search is active,
                            // or through its bound DataRowView otherwise.
                            try
                            {

                                try
                                {
                                    if (searchActive)
                                    {
                                        try
                                        {
                                            foreach (DataRow row in _theFileTable.Rows)
                                            {
                                                try
                                                {
                                                    if (row[13] == dgv.Cells[13].Value)
                                                    {
                                                        _theFileTable.Rows.Remove(row);
                                                    }
                                                }
                                                catch { }
                                            }
                                        }
                                        catch { }

                                    }
                                    else
                                    {
                                        try
                                        {
                                            this._theFileTable.Rows.Remove(((DataRowView)dgv.DataBoundItem).Row);

                                            try
                                            {
                                                if (_theFileTable.Rows.Count > 0)
                                                {
                                                    dgvFiles.DataSource = _theFileTable;
                                                }
                                            }
                                            catch { }
                                        }
                                        catch { }
                                    }
                                }
                                catch { }
                            }
                            catch { }
                        }
                    }
                    // The file counter counts table rows, so it includes rows hidden by an active
                    // search.
                    labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count;

                    doSearchFiles(_theFileTable, textBoxSuchenFileList, dgvFiles);
                    doSearchFavs(_theFavTable, textBoxSuchenFavList, dgvFavorites);
                }
                catch { }
            }

            else if (e.Control && e.KeyCode == Keys.Left)
            {
                try
                {
                    // Jumps back 25 seconds. A value of 60 gives 35; a value of 50 gives 25, which
                    // is not above 25, so the result is 0 and any position below 51 seconds
                    // returns to the start.
                    int currentSeconds = (trackBarPlayTime.Value - 25) > 25 ? trackBarPlayTime.Value - 25 : 0;
                    this.audioFileReader.CurrentTime = new TimeSpan(0, 0, currentSeconds);
                }
                catch { }

                try
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch { }
            }

            else if (e.Control && e.KeyCode == Keys.Right)
            {
                try
                {
                    // Jumps forward 25 seconds, clamped to Maximum. With Maximum 200 and value
                    // 180, 205 is not below 200, so the result is 200.
                    int currentSeconds = (trackBarPlayTime.Value + 25) < trackBarPlayTime.Maximum ? trackBarPlayTime.Value + 25 : trackBarPlayTime.Maximum;
                    this.audioFileReader.CurrentTime = new TimeSpan(0, 0, currentSeconds);
                }
                catch { }

                try
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
                catch { }
            }

            #region Trackanzahl
            // Runs after every key. The file counter counts table rows, while the favorites
            // counter counts grid rows.
            labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count;
            labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count;
            #endregion

        }

        private void dgvFiles_KeyUp(object sender, KeyEventArgs e)
        {
        }

        #endregion dgvFiles_KeyEvents

        #region FavoritenGrid_DoubleClick

        /// <summary>
        /// Plays the double-clicked favorite with the same teardown as the Return key. Here
        /// creating the device, opening the file, Init and Play share one try, so a failure at any
        /// of these steps skips the rest of the start. Like the Return path, it clears
        /// stopshowPlaytime and calls showPlaytime even after such a failure.
        /// </summary>
        private void dgvFavorites_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                try
                {
                    waveOutDevice.Stop();
                }
                catch { }
                try
                {
                    this.waveOutDevice.Dispose();
                    this.waveOutDevice = null;
                }
                catch { }
                try
                {
                    this.audioFileReader.Dispose();
                    this.audioFileReader = null;
                }
                catch { }
                try
                {
                    this.myVisualPlayingThread = null;
                    stopshowPlaytime = true;
                }
                catch { }
                this.waveOutDevice = new NAudio.Wave.WaveOut();

                // The playing icon of the file grid's current row is reset, and that row's index
                // becomes _PlayMp3FileIndex. The file itself is taken from the favorites grid's
                // current row below.
                try
                {
                    // Playing Icon
                    dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[0].Value = _musicIconImageDontPlaying;
                }
                catch { }
                if (dgvFiles.CurrentRow != null)
                {
                    _PlayMp3FileIndex = dgvFiles.CurrentRow.Index;
                }

                // The path joins the favorites folder in column 2 with the name in column 1 plus
                // ".mp3", the same column layout as in the file grid.
                this.audioFileReader = new NAudio.Wave.AudioFileReader(Path.Combine(dgvFavorites.Rows[dgvFavorites.CurrentRow.Index].Cells[2].Value.ToString(),
                                      dgvFavorites.Rows[dgvFavorites.CurrentRow.Index].Cells[1].Value.ToString() + ".mp3"));

                this.Text = _ApplicationNameTitleBar + "          ||          " +
                                            dgvFavorites.Rows[dgvFavorites.CurrentRow.Index].Cells[1].Value.ToString() + ".mp3";

                // Init must precede Play, and soundVolume is called in between, as in the Return
                // path.
                waveOutDevice.Init(audioFileReader);
                soundVolume();
                waveOutDevice.Play();

                trackBarPlayTime.Minimum = 0;
                trackBarPlayTime.Maximum = Convert.ToInt32(this.audioFileReader.TotalTime.TotalSeconds);

                buttonPlayPause.Image = Resources.PauseButton;


            }

            catch { }


            stopshowPlaytime = false;
            showPlaytime();
        }

        #endregion

        #region FavoritenGrid_MouseMove-Down_Drag-n-Drop

        private void dgvFavorites_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void dgvFavorites_MouseDown(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region FilesGrid_MouseLeave-Enter

        /// <summary>
        /// Leaving a cell in column 8 or higher does two things. If the player is stopped, it
        /// resets the display and releases the device and the reader. In every case it then writes
        /// cells 8 to 12 of the current row into the file's tag.
        /// </summary>
        private void dgvFiles_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > 7)
            {
                try
                {
                    // A null waveOutDevice makes this check throw, and the catch skips the whole
                    // reset. When playback is playing or paused, nothing is reset and the reader
                    // stays open during the tag write below.
                    if (waveOutDevice.PlaybackState == NAudio.Wave.PlaybackState.Stopped)
                    {

                        try
                        {
                            // Icon entfernen 
                            dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImageDontPlaying;
                        }
                        catch { }

                        // Button auf Play setzen
                        buttonPlayPause.Image = Resources.PlayButton;

                        // Anfangspunkt im Song setzen
                        // Set before the labels below, so the played-time label reads 00:00:00.
                        this.audioFileReader.CurrentTime = TimeSpan.Zero;

                        // Anzeige über Songzeit aktualisieren
                        try
                        {
                            // Duration() takes the absolute value before formatting. Because
                            // CurrentTime was set to zero above, the played-time label shows
                            // 00:00:00.
                            labelPlayTimeTotalMp3.Text = this.audioFileReader.TotalTime.
                                                                 Duration().ToString(@"hh\:mm\:ss");
                            labelPlayTimeTotalPlayed.Text = this.audioFileReader.CurrentTime.
                                                                     Duration().ToString(@"hh\:mm\:ss");

                            trackBarPlayTime.Value = 0;
                        }
                        catch { }


                        // The device and the reader are stopped, disposed and set to null after
                        // the labels were updated, because the labels read the reader.
                        try
                        {

                            // waveOutDevice
                            if (waveOutDevice != null)
                            {
                                try
                                {
                                    // stop waveOutDevice
                                    this.waveOutDevice.Stop();
                                }
                                catch { }
                            }

                            if (waveOutDevice != null)
                            {
                                try
                                {
                                    this.waveOutDevice.Dispose();
                                    this.waveOutDevice = null;
                                }
                                catch { }
                            }

                            // audioFileReader
                            if (audioFileReader != null)
                            {
                                try
                                {
                                    this.audioFileReader.Dispose();
                                    this.audioFileReader = null;
                                }
                                catch { }
                            }

                            // Threads
                            try
                            {
                                // repairs endless loop
                                stopshowPlaytime = true;

                                // endless loop sleeper
                                Thread.Sleep(100);
                                // Together with the sleep above, these block the UI thread for
                                // about 500 milliseconds after stopshowPlaytime is set.
                                Thread.Sleep(100);
                                Thread.Sleep(100);
                                Thread.Sleep(100);
                                Thread.Sleep(100);
                            }
                            catch { }

                            try
                            {
                                // The thread reference is dropped only after the wait above.
                                myVisualPlayingThread = null;
                            }
                            catch { }
                        }
                        catch { }

                    }

                }
                catch { }


                #region ------------Info-Datei-Ersetzung bei bearbeiteten Files------------

                // Runs whether or not the player was reset. Any failure, such as a null cell or a
                // file that cannot be opened, only writes a debug line.
                try
                {
                    // Dateipfad
                    string mp3FileWithPath = Path.Combine(dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[2].Value.ToString(),
                                             dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[1].Value.ToString() + ".mp3");

                    // Cells 8 to 12 are copied into the Artist, Title, Album, Track and Genre
                    // fields of the Mp3File opened on this path, and then Update is called on it.
                    Mp3File mp3file = new Mp3File(mp3FileWithPath);

                    if (dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[8].Value.ToString() != null)
                    {
                        mp3file.TagHandler.Artist = dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[8].Value.ToString();
                    }

                    if (dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[9].Value.ToString() != null)
                    {
                        mp3file.TagHandler.Title = dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[9].Value.ToString();
                    }

                    if (dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[10].Value.ToString() != null)
                    {
                        mp3file.TagHandler.Album = dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[10].Value.ToString();
                    }

                    if (dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[11].Value.ToString() != null)
                    {
                        mp3file.TagHandler.Track = dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[11].Value.ToString();
                    }

                    if (dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[12].Value.ToString() != null)
                    {
                        mp3file.TagHandler.Genre = dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[12].Value.ToString();
                    }
                    mp3file.Update();
                    mp3file.Update();
                }
                catch (Exception)
                {
                    Debug.WriteLine("Problem bei Datei-Detailhandling");
                }
                #endregion
            }
        }

        #endregion

        #region MainMenü

        /// <summary>
        /// Songname bearbeiten
        /// </summary>
        private void iD3TagsBearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditId3TagInformation();
        }

        /// <summary>
        /// The toolbar button runs the same tag editing as the menu item above.
        /// </summary>
        private void tsbEditMp3_Click(object sender, EventArgs e)
        {
            EditId3TagInformation();
        }

        #endregion MainMenü

        #region Mute

        /// <summary>
        /// Toggles mute by setting the reader's volume to 0 or 1, and mirrors this on the volume
        /// track bar as 0 or 100 and on the button image. Unmuting restores full volume, not the
        /// earlier level. With no reader open, the first assignment throws before _AudioOff
        /// changes, so the click has no effect.
        /// </summary>
        private void buttonMute_Click(object sender, EventArgs e)
        {
            if (!_AudioOff)
            {
                try
                {
                    audioFileReader.Volume = 0;
                    _AudioOff = true;
                    buttonMute.Image = Resources.MusicIcon_Off;
                    trackBarVolume.Value = 0;
                }
                catch { }
            }
            else
            {
                try
                {
                    audioFileReader.Volume = 1;
                    _AudioOff = false;
                    buttonMute.Image = Resources.MusicIcon;
                    trackBarVolume.Value = 100;
                }
                catch { }
            }
        }

        #endregion

        #region Favoritenliste

        /// <summary>
        /// Scrolls the favorites grid while something is dragged over it. The pointer position in
        /// screen coordinates is converted to grid coordinates first.
        /// </summary>
        private void dgvFavorites_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                try
                {

                    Point currentMousePosition = dgvFavorites.PointToClient(new Point(e.X, e.Y));

                    int currentMouseOverRow;
                    currentMouseOverRow = dgvFavorites.HitTest(currentMousePosition.X, currentMousePosition.Y).RowIndex;
                    // Within 10 pixels of the bottom edge the grid scrolls down one row, and
                    // within the top 20 pixels it scrolls up one row; in a grid 300 pixels high, Y
                    // 290 scrolls down. Scrolling past either end throws, and the catch ignores
                    // it.
                    if (currentMousePosition.Y >= dgvFavorites.Height - 10)
                    {
                        dgvFavorites.FirstDisplayedScrollingRowIndex = dgvFavorites.FirstDisplayedScrollingRowIndex + 1;
                    }
                    else if (dgvFavorites.PointToClient(new Point(e.X, e.Y)).Y < (20))
                    {
                        dgvFavorites.FirstDisplayedScrollingRowIndex = dgvFavorites.FirstDisplayedScrollingRowIndex - 1;
                    }
                }
                catch { }

            }
            catch { }
        }

        #endregion

        #region Buttons ZuFavoriten_zurVorherigenListe

        /// <summary>
        /// Context-menu version of Ctrl+Return. It does not move the current cell back to the
        /// playing row, and after removing a row it rebinds the file grid even when the table is
        /// empty. It also updates both counters itself.
        /// </summary>
        private void zuFavoritenlisteHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                List<int> dataRowIndex = new List<int>();

                foreach (DataGridViewRow dgv in dgvFiles.SelectedRows)
                {
                    dgvMp3File mp3Row = new dgvMp3File(dgvFiles.Rows[dgv.Index].Cells[1].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[2].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[3].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[4].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[5].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[6].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[7].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[8].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[9].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[10].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[11].Value.ToString(),
                                                       dgvFiles.Rows[dgv.Index].Cells[12].Value.ToString());

                    string Mp3FileDuration = string.Empty;

                    try
                    {
                        if (dgvFavorites.Rows.Count > -1)
                        {
                            try
                            {
                                NAudio.Wave.Mp3FileReader audioFile = new NAudio.Wave.Mp3FileReader(dgvFiles.Rows[dgv.Index].Cells[2].Value.ToString() + "\\" +
                                                                 dgvFiles.Rows[dgv.Index].Cells[1].Value.ToString() + ".mp3");
                                Application.DoEvents();
                                Thread.Sleep(1);

                                TimeSpan audioFileLaenge = audioFile.TotalTime;
                                audioFile.Dispose();
                                Mp3FileDuration = string.Format("{0: HH:mm:ss}", default(DateTime) + audioFileLaenge);
                                _GesamtlaengeDgvFiles = _GesamtlaengeDgvFiles + audioFileLaenge;
                            }
                            catch
                            {
                                Mp3FileDuration = "00:00:00";
                            }

                            TimeSpan Mp3FileLaenge = TimeSpan.Parse(Mp3FileDuration);
                            _GesamtlaengeDgvFavorites = _GesamtlaengeDgvFavorites + Mp3FileLaenge;

                            labelGesamtlaengeFavoriten.Text = "Gesamtlänge: " + string.Format("{0: HH:mm:ss}", default(DateTime) + _GesamtlaengeDgvFavorites);
                        }
                        else
                        {
                            labelGesamtlaengeFavoriten.Text = "Gesamtlänge: 00:00:00";
                        }
                    }

                    catch
                    {
                        addMp3DurationFav();
                    }

                    _theFavTable.Rows.Add(dgvFavorites.Rows.Count.ToString().PadLeft(5, '0'),
                                          mp3Row.Name,
                                          mp3Row.Pfad,
                                          mp3Row.Groesse,
                                          mp3Row.Erstelldatum,
                                          mp3Row.Aenderungsdatum,
                                          Mp3FileDuration,
                                          mp3Row.Bitrate,
                                          mp3Row.Interpret,
                                          mp3Row.Titel,
                                          mp3Row.Album,
                                          mp3Row.TrackNr,
                                          mp3Row.Genre,
                                          Guid.NewGuid().ToString());

                    dgvFavorites.DataSource = _theFavTable;
                    dgvFavorites.FirstDisplayedScrollingRowIndex = dgvFavorites.Rows.Count - 1;

                    try
                    {
                        if (searchActive)
                        {
                            try
                            {
                                foreach (DataRow row in _theFileTable.Rows)
                                {
                                    try
                                    {
                                        if (row[13] == dgv.Cells[13].Value)
                                        {
                                            _theFileTable.Rows.Remove(row);
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch { }

                        }
                        else
                        {
                            try
                            {
                                // Removes the table row behind the grid row through its bound
                                // DataRowView, then rebinds the grid.
                                this._theFileTable.Rows.Remove(((DataRowView)dgv.DataBoundItem).Row);
                                dgvFiles.DataSource = _theFileTable;
                            }
                            catch { }
                        }
                    }
                    catch { }
                }

                // Both searches are rerun after the tables changed, as in the key handler.
                doSearchFiles(_theFileTable, textBoxSuchenFileList, dgvFiles);
                doSearchFavs(_theFavTable, textBoxSuchenFavList, dgvFavorites);
            }
            catch { }

            // Outside the try, so the counters update even when moving rows failed partway.
            labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count;
            labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count;
        }

        /// <summary>
        /// Moves only the first selected favorite up by one. It swaps columns 1 to 12 with the row
        /// above, while column 0 (the running number) and column 13 stay in place. Grid indices are
        /// used directly as table indices, so the intended rows match only while the grid shows the
        /// table unsorted and unfiltered.
        /// </summary>
        private void tsButtonMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, this throws and the catch ends the handler.
                int currentRow = dgvFavorites.SelectedRows[0].Index;

                // The loop body runs at most once and only clears the selection; the break stops
                // it after the first pass.
                foreach (DataGridViewRow item in dgvFavorites.SelectedRows)
                {
                    dgvFavorites.ClearSelection();
                    break;
                }

                int nextRow = currentRow - 1;

                // wenn aktuelle zeile index 0 ist,
                // dann muss Änderung der zeile unterbunden werden

                if (currentRow != 0)
                {
                    List<string> valueToMove = new List<string>();
                    List<string> valueToMove2 = new List<string>();

                    // Both rows are copied to strings before any write, so the second write does
                    // not read values the first write has already replaced.
                    for (int i = 0; i < 13; i++)
                    {
                        valueToMove.Add(_theFavTable.Rows[currentRow][i].ToString());
                    }

                    for (int j = 0; j < 13; j++)
                    {
                        valueToMove2.Add(_theFavTable.Rows[nextRow][j].ToString());
                    }

                    for (int k = 1; k < 13; k++)
                    {
                        _theFavTable.Rows[nextRow][k] = valueToMove[k];
                        _theFavTable.Rows[currentRow][k] = valueToMove2[k];

                        dgvFavorites.DataSource = _theFavTable;
                    }
                }
                // On row 0 nothing is swapped, nextRow is -1, and this line throws, which leaves
                // the selection cleared. The scroll sets the first visible row three above the
                // moved row; for nextRow 5 that is row 2, and below 3 the index is negative and
                // the catch absorbs it.
                dgvFavorites.Rows[nextRow].Selected = true;
                dgvFavorites.FirstDisplayedScrollingRowIndex = nextRow - 3;
            }
            catch { }
        }

        /// <summary>
        /// Mirror of the move-up handler, swapping with the row below instead.
        /// </summary>
        private void tsButtonMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                int currentRow = dgvFavorites.SelectedRows[0].Index;

                foreach (DataGridViewRow item in dgvFavorites.SelectedRows)
                {
                    dgvFavorites.ClearSelection();
                    break;
                }

                // On the last row nothing is swapped, and nextRow equals the row count, so
                // selecting it below throws and the catch ends the handler.
                int nextRow = currentRow + 1;

                // wenn aktuelle zeile die letzte zeile ist,
                // dann muss Änderung der zeile unterbunden werden

                if (currentRow != dgvFavorites.Rows.Count - 1)
                {
                    List<string> valueToMove = new List<string>();
                    List<string> valueToMove2 = new List<string>();

                    for (int i = 0; i < 13; i++)
                    {
                        valueToMove.Add(_theFavTable.Rows[currentRow][i].ToString());
                    }

                    for (int j = 0; j < 13; j++)
                    {
                        valueToMove2.Add(_theFavTable.Rows[nextRow][j].ToString());
                    }

                    for (int k = 1; k < 13; k++)
                    {
                        _theFavTable.Rows[nextRow][k] = valueToMove[k];
                        _theFavTable.Rows[currentRow][k] = valueToMove2[k];

                        dgvFavorites.DataSource = _theFavTable;
                    }
                }
                dgvFavorites.Rows[nextRow].Selected = true;
                dgvFavorites.FirstDisplayedScrollingRowIndex = nextRow - 3;
            }
            catch { }
        }

        /// <summary>
        /// Moves each selected favorite back to the file list. The copy gets the music icon in
        /// column 0, the favorite's stored length, and a new GUID. An entry joining Interpret,
        /// Titel, Album and Genre with "|~|" is added to _dateiListe, for example "A|~|B|~|C|~|D".
        /// The favorite is then removed by its GUID.
        /// </summary>
        private void entfernenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow dgv in dgvFavorites.SelectedRows)
                {
                    try
                    {

                        // Columns 1 to 12 of the favorite are read into a dgvMp3File. A null cell
                        // throws here, and the catch skips only this row.
                        dgvMp3File mp3Row = new dgvMp3File(dgvFavorites.Rows[dgv.Index].Cells[1].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[2].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[3].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[4].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[5].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[6].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[7].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[8].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[9].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[10].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[11].Value.ToString(),
                                                           dgvFavorites.Rows[dgv.Index].Cells[12].Value.ToString());

                        // This uses the same column order as the file table, with a new GUID in
                        // column 13.
                        _theFileTable.Rows.Add(IxroRix.MuSor.Framework.Properties.Resources.MusicIcon,
                                                mp3Row.Name,
                                                mp3Row.Pfad,
                                                mp3Row.Groesse,
                                                mp3Row.Erstelldatum,
                                                mp3Row.Aenderungsdatum,
                                                mp3Row.Laenge,
                                                mp3Row.Bitrate,
                                                mp3Row.Interpret,
                                                mp3Row.Titel,
                                                mp3Row.Album,
                                                mp3Row.TrackNr,
                                                mp3Row.Genre,
                                                Guid.NewGuid().ToString());

                        _dateiListe.Add(mp3Row.Interpret + "|~|" + mp3Row.Titel + "|~|" + mp3Row.Album + "|~|" + mp3Row.Genre);
                        dgvFiles.DataSource = _theFileTable;

                        // The table row is found by the GUID in column 13, as the grid may be
                        // sorted or show a search.
                        this._theFavTable.Rows.Remove(_theFavTable.Rows.Cast<DataRow>().Single(row => row[13].Equals(dgv.Cells[13].Value)));
                        mp3Row = null;
                    }
                    catch
                    {
                    }
                }
                // Rebound once all selected rows are moved, so none of them is detached midway.
                dgvFavorites.DataSource = _theFavTable;
            }
            catch { }

            // Indexstempel per foreach aller Zeilen updaten
            foreach (DataGridViewRow rowItem in dgvFavorites.Rows)
            {
                // Renumbers column 0 by grid position so no gaps remain. Removing the second of
                // three favorites leaves "00000" and "00001".
                try
                {
                    dgvFavorites.Rows[rowItem.Index].Cells[0].Value = rowItem.Index.ToString().PadLeft(5, '0');
                }
                catch
                {
                }
            }

            // Gesamtlänge und Zähler wie beim Entfernen über die Werkzeugleiste
            if (dgvFavorites.Rows.Count > 0)
            {
                // The total length is recomputed by addMp3DurationFav only while favorites remain;
                // otherwise the label is set to zero.
                addMp3DurationFav();
            }
            else
            {
                labelGesamtlaengeFavoriten.Text = "Gesamtlänge: 00:00:00";
            }
            // Both counters are refreshed, since rows moved from one list to the other.
            labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count.ToString();
            labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count.ToString();
        }
        #endregion
    }
}
