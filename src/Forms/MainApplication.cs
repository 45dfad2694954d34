/*
 * Runs a music player window that lists mp3 files in one grid and favourites in another, and plays
 * the current file-list row through an NAudio WaveOut device fed by an AudioFileReader.
 * Play/pause, stop, next, previous and four global hotkeys all act on the same shared state:
 * waveOutDevice, audioFileReader, the row index _PlayMp3FileIndex and, in random mode, the stack
 * _lastPlayedList. Each track change stops and disposes the old device and reader, picks a new
 * row, marks it, opens folder column 2 plus name column 1 plus ".mp3", and starts a new playtime
 * loop. That loop updates the labels and slider and moves to the next row by itself when a track
 * ends. A loop ends once stopshowPlaytime is true or another loop has replaced it, so the flag
 * must be cleared just before each new loop starts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using IxroRix.MuSor.Framework.Classes;
using IxroRix.MuSor.Framework.Functions;
using IxroRix.MuSor.Framework.Properties;
using NAudio.Wave;
using MouseKeyboardActivityMonitor;
using IxroRix.License.ControlV3.Functions;
using IxroRix.License.Verifier;

namespace IxroRix.MuSor.Framework.Forms
{
    public partial class MainApplication : System.Windows.Forms.Form
    {
        #region Fields

        /// <summary>
        /// Output device for the current track. A new instance is made for every track change and
        /// it is null after stop, after closing, and before the first track is played.
        /// </summary>
        private WaveOut waveOutDevice;
        /// <summary>
        /// Reader of the playing file. Its CurrentTime and TotalTime feed the labels and the
        /// slider, and soundVolume sets its Volume. It is replaced whenever waveOutDevice is
        /// replaced.
        /// </summary>
        private AudioFileReader audioFileReader;

        /// <summary>
        /// Aborted and cleared when the form closes, if it is set.
        /// </summary>
        private Thread _SearchThread;
        /// <summary>
        /// Aborted on closing inside its own try, so a null reference there is ignored.
        /// </summary>
        private Thread durationThread;
        /// <summary>
        /// Aborted on closing the same way as durationThread.
        /// </summary>
        private Thread loadAddMp3Duration;
        private Thread durationFavThread;
        /// <summary>
        /// The one playtime loop that may keep running. Each loop compares this field with its own
        /// thread on every pass, so assigning a new thread or null here retires the old loop.
        /// </summary>
        private Thread myVisualPlayingThread;

        /// <summary>
        /// When true, every playtime loop exits at its next check. Teardown sets it to true, and
        /// the player methods set it back to false right before showPlaytime.
        /// </summary>
        private bool stopshowPlaytime;
        /// <summary>
        /// Read by the next, previous and end-of-track logic. When true, next picks a random row
        /// and previous goes back through _lastPlayedList.
        /// </summary>
        private bool _isRandom;
        /// <summary>
        /// Stays true unless a licence of edition 1 to 3 is found. In the demo, favourites drops
        /// are handled only while the grid has fewer than 41 rows.
        /// </summary>
        private bool _isDemo;
        private bool searchActive;
        private bool searchActiveFav;
        private bool searchInFiles;
        private bool _removingAllowed;
        private bool _AudioOff;
        /// <summary>
        /// True only while the constructor restores the play mode.
        /// </summary>
        private bool _startApplication;

        /// <summary>
        /// Index in dgvFiles of the row being played. It wraps at both ends of the list.
        /// </summary>
        private int _PlayMp3FileIndex;
        /// <summary>
        /// Row that the demo move drop removes from the favourites grid and from _favListe before
        /// it inserts the dragged row.
        /// </summary>
        private int mdrIndex;
        /// <summary>
        /// Row that the full-edition move drop removes from the favourites grid and from _favListe.
        /// It is paired with rw.
        /// </summary>
        private int rowIndexFromMouseDown;
        /// <summary>
        /// Row that the full-edition move drop inserts at the drop point.
        /// </summary>
        private DataGridViewRow rw;

        /// <summary>
        /// Shown in column 0 of rows that are not playing. The playing row gets
        /// _musicIconImagePlaying instead.
        /// </summary>
        private Bitmap _musicIconImageDontPlaying;
        private Bitmap _musicIconImagePlaying;

        /// <summary>
        /// Stack of row indices used in random mode. Next pushes the row it leaves, previous pops
        /// the most recent one, and the end-of-track code resets the icons of up to the last four
        /// entries.
        /// </summary>
        private List<int> _lastPlayedList = new List<int>();
        /// <summary>
        /// One "Interpret|~|Titel|~|Album|~|Genre" string per favourites row. It is kept in the
        /// same order as the grid by the drop handler.
        /// </summary>
        private List<string> _favListe = new List<string>();
        private List<string> _dateiListe = new List<string>();

        /// <summary>
        /// Window title without a track name. While a track plays, "||" and the file name are
        /// appended to it, and stopTrack restores it.
        /// </summary>
        private string _ApplicationNameTitleBar;
        /// <summary>
        /// Each hotkey is compared with the pressed keys written as KeyData.ToString() with ", "
        /// replaced by " | ".
        /// </summary>
        private string hotkeyPlayPause = string.Empty;
        private string hotkeyStop = string.Empty;
        private string hotkeyNextTitle = string.Empty;
        private string hotkeyTitleBefore = string.Empty;

        /// <summary>
        /// Source of dgvFiles. Both tables share the column layout set up in the constructor.
        /// </summary>
        private DataTable _theFileTable;
        private DataTable _theFavTable;
        private TimeSpan _GesamtlaengeDgvFavorites;
        private TimeSpan _GesamtlaengeDgvFiles;

        /// <summary>
        /// Global keyboard hook. Its KeyDown goes to myHookEvents, so hotkeys are not limited to
        /// key presses in this window's own controls.
        /// </summary>
        private KeyboardHookListener m_KeyboardHookManager;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds both tables in the layout that doSearchFiles and doSearchFavs copy, runs the edition
        /// check, restores the play mode and the hotkeys, and starts the keyboard listener.
        /// </summary>
        public MainApplication()
        {
            InitializeComponent();
            // Must be true before the checkboxes are set below, and it is cleared again once they
            // are set.
            _startApplication = true;

            _musicIconImageDontPlaying = Resources.MusicIcon;
            _musicIconImagePlaying = Resources.PlayButton;

            _theFileTable = new DataTable("FILE TABLE");
            // Column 0 of the file table holds a Bitmap, the playing/not-playing icon. In the
            // favourites table, column 0 "#" holds the five-digit position string.
            _theFileTable.Columns.Add(" ", typeof(Bitmap));
            _theFavTable = new DataTable("FAV TABLE");
            _theFavTable.Columns.Add("#");
            // After this loop both tables have 14 columns: 1 Name, 2 Pfad (folder), 6 Länge, 7
            // Bitrate, 8 to 12 Interpret, Titel, Album, Track # and Genre, and 13 Guid. Other
            // methods address cells by these indexes.
            foreach (string columnName in new[] { "Name", "Pfad", "Größe", "Erstelldatum", "Änderungsdatum", "Länge", "Bitrate", "Interpret", "Titel", "Album", "Track #", "Genre", "Guid" })
            {
                _theFileTable.Columns.Add(columnName);
                _theFavTable.Columns.Add(columnName);
            }
            // Binding creates the grid columns from the table columns, in the same order.
            dgvFiles.DataSource = _theFileTable;
            dgvFavorites.DataSource = _theFavTable;

            // Same edition check as in vollversionAktivierenToolStripMenuItem_Click: without a licence
            // of edition 1 to 3 the program runs as the demo.
            _isDemo = true;
            this.Text = "IxroRix MuSor Demo";
            try
            {
                // Any exception while reading the licence is swallowed, which leaves the demo
                // title and _isDemo set to true.
                LicenseObject Lizenzdaten = VerfyLicense.GetLicenseValues(LicenseParameters.getLicense(LicenseData.IxroRixLicenseProjektPath, 8));
                if (Lizenzdaten != null && Lizenzdaten.EditionsCode >= 1 && Lizenzdaten.EditionsCode <= 3)
                {
                    _isDemo = false;
                    // The edition code indexes the name array. For example, code 2 gives "IxroRix
                    // MuSor Professional". Index 0 is never used because the range check requires
                    // 1 to 3.
                    this.Text = "IxroRix MuSor " + new[] { "", "Standard", "Professional", "Ultimate" }[Lizenzdaten.EditionsCode];
                }
            }
            catch
            {
            }
            // Taken after the licence check, so the edition name becomes part of every title built
            // while playing.
            _ApplicationNameTitleBar = this.Text;

            try
            {
                // Stored as repeat-all, then random; the CheckedChanged handlers do not store it back
                // while _startApplication is true.
                List<string> playmode = Configuration.getPlaymode();
                // With fewer than two stored entries both checkboxes keep their designer state.
                // Only the exact text "true" checks a box.
                if (playmode.Count >= 2)
                {
                    checkBoxRepeatAll.Checked = playmode[0] == "true";
                    cbxRandom.Checked = playmode[1] == "true";
                }
            }
            catch
            {
            }
            _startApplication = false;

            // The hotkey strings are loaded before the hook is enabled, so the first key press is
            // already compared against them.
            loadHotKeys();
            m_KeyboardHookManager = new KeyboardHookListener(new MouseKeyboardActivityMonitor.WinApi.GlobalHooker());
            m_KeyboardHookManager.Enabled = true;
            m_KeyboardHookManager.KeyDown += myHookEvents;
        }

        #endregion

        #region Player helpers

        /// <summary>
        /// Sets the reader volume from the volume bar, 0 to 100 mapped to 0 to 1.
        /// </summary>
        private void soundVolume()
        {
            try
            {
                // Example: a volume bar value of 75 gives 75 / 100 = 0.75. Before any track is
                // open, audioFileReader is null and the catch ignores the call.
                audioFileReader.Volume = (float)trackBarVolume.Value / 100;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pauses a playing track, resumes a paused one, and otherwise plays the current row of the
        /// file list as Enter does.
        /// </summary>
        private void buttonPlayPause_Click(object sender, EventArgs e)
        {
            try
            {
                // The device state decides the action. A null device, or a stopped one, falls
                // through to starting playback.
                if (waveOutDevice != null && waveOutDevice.PlaybackState == PlaybackState.Playing)
                {
                    waveOutDevice.Pause();
                    buttonPlayPause.Image = Resources.PlayButton;
                }
                else if (waveOutDevice != null && waveOutDevice.PlaybackState == PlaybackState.Paused)
                {
                    waveOutDevice.Play();
                    buttonPlayPause.Image = Resources.PauseButton;
                }
                else
                {
                    // Passes a Return key to the file list's key handler, so starting playback
                    // here takes the same path as pressing Enter on a row.
                    dgvFiles_KeyDown(dgvFiles, new KeyEventArgs(Keys.Return));
                }
            }
            catch
            {
            }

            try
            {
                // Focus goes back to the file list so that arrow keys and Enter keep acting on it.
                dgvFiles.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the tag columns 8 to 12 of the file list are edited in the grid; the columns are made
        /// anew each time a table is bound.
        /// </summary>
        private void dgvFiles_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Example: index 8 (Interpret) through 12 (Genre) stay editable, while 7 (Bitrate) and
            // 13 (Guid) are read-only.
            e.Column.ReadOnly = e.Column.Index < 8 || e.Column.Index > 12;
        }

        /// <summary>
        /// Compares the pressed combination, written as the hotkey dialog stores it, with the four
        /// hotkeys.
        /// </summary>
        private void myHookEvents(object sender, KeyEventArgs e)
        {
            // A combination such as Control+P turns from "P, Control" into "P | Control", the text
            // format the hotkey strings are compared in.
            string pressedKeys = e.KeyData.ToString().Replace(", ", " | ");

            // The checks are chained with else, so one key press triggers at most one action,
            // taken in this order.
            if (pressedKeys == hotkeyPlayPause)
            {
                buttonPlayPause_Click(sender, e);
            }
            else if (pressedKeys == hotkeyStop)
            {
                buttonPlayStop_Click(sender, e);
            }
            else if (pressedKeys == hotkeyNextTitle)
            {
                playNextTrack();
            }
            else if (pressedKeys == hotkeyTitleBefore)
            {
                playTrackBefore();
            }
        }

        /// <summary>
        /// Runs on its own thread after a folder is listed: reads length (column 6, as " HH:mm:ss")
        /// and bitrate (column 7) of every listed file and updates each row on the UI thread.
        /// </summary>
        private void addMp3Duration()
        {
            try
            {
                Dictionary<DataRow, string> rows = null;
                // The path list is built on the UI thread, so the table is not read while the UI
                // changes it. Each path is folder (column 2) plus name (column 1) plus ".mp3".
                this.Invoke((MethodInvoker)delegate()
                {
                    rows = _theFileTable.Rows.Cast<DataRow>().ToDictionary(row => row, row => Path.Combine(row[2].ToString(), row[1].ToString() + ".mp3"));
                });

                // The slow file reading runs here on the calling thread, one file at a time.
                foreach (DataRow row in rows.Keys)
                {
                    try
                    {
                        string length;
                        string bitrate;
                        // Each file is opened only for its header data and closed before the row
                        // is updated.
                        using (Mp3FileReader reader = new Mp3FileReader(rows[row]))
                        {
                            // TotalTime is added to the zero DateTime and formatted with a leading
                            // space. Example: 205 seconds gives " 00:03:25". Lengths of 24 hours
                            // or more wrap around.
                            length = string.Format("{0: HH:mm:ss}", default(DateTime) + reader.TotalTime);
                            // Example: 16000 bytes per second times 8 / 1000 gives "128 kbps". The
                            // integer division drops any fraction.
                            bitrate = (reader.Mp3WaveFormat.AverageBytesPerSecond * 8 / 1000).ToString() + " kbps";
                        }

                        // The row is written on the UI thread. Rows removed from the table since
                        // the list was taken are detached and skipped.
                        this.Invoke((MethodInvoker)delegate()
                        {
                            if (row.RowState != DataRowState.Detached)
                            {
                                row[6] = length;
                                row[7] = bitrate;
                            }
                        });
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

        #endregion


        #region Events

        private void MainApplication_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The device is stopped before the threads are aborted and before it is disposed.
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

                if (_SearchThread != null)
                {
                    try
                    {
                        _SearchThread.Abort();
                        _SearchThread = null;

                    }
                    catch
                    {
                    }
                }

                // No null check here. A null thread throws, and the catch skips it.
                try
                {
                    durationThread.Abort();
                    durationThread = null;

                }
                catch
                {
                }


                try
                {
                    loadAddMp3Duration.Abort();
                    loadAddMp3Duration = null;

                }
                catch
                {
                }

                // Disposed only after Stop, and before the reader it plays from.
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
                    // With the flag set, five 100 ms sleeps give a running playtime loop time to
                    // see it and leave.
                    stopshowPlaytime = true;
                    Thread.Sleep(100);
                    Thread.Sleep(100);
                    Thread.Sleep(100);
                    Thread.Sleep(100);
                    Thread.Sleep(100);
                }
                catch
                {
                }


                try
                {
                    myVisualPlayingThread = null;

                }
                catch
                {
                }

            }
            catch
            {
            }
            // Ends the whole process once cleanup is done, whichever steps above failed.
            Environment.Exit(0);
        }

        #endregion

        #region Play  playTrackBefore

        /// <summary>
        /// Plays the previous row, or in random mode the last row pushed by next. Its steps match
        /// playNextTrack except for how the index is chosen.
        /// </summary>
        private void playTrackBefore()
        {
            try
            {
                try
                {
                    // Every teardown step has its own try, so a null device or reader (nothing
                    // played yet) does not skip the steps after it.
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

                try
                {
                    // Both the reference and the flag are cleared so that the old loop stops
                    // before the new device exists.
                    myVisualPlayingThread = null;
                    stopshowPlaytime = true;
                }
                catch
                {
                }


                waveOutDevice = new NAudio.Wave.WaveOut();


                try
                {
                    // Resets the row that was playing to the plain icon and a white background.
                    dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImageDontPlaying;
                    dgvFiles.Rows[_PlayMp3FileIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                    dgvFiles.ClearSelection();

                }
                catch
                {
                }

                // Wraps from the first row to the last. Example: with 10 rows, index 0 becomes 9.
                if (_PlayMp3FileIndex > 0)
                {
                    _PlayMp3FileIndex -= 1;
                }
                else
                {
                    _PlayMp3FileIndex = dgvFiles.Rows.Count - 1;
                }

                // In random mode the popped index replaces the one just computed. With an empty
                // stack, the sequential result stays.
                if (_isRandom == true)
                {
                    try
                    {
                        if (_lastPlayedList != null)
                        {
                            if (_lastPlayedList.Count > 0)
                            {
                                _PlayMp3FileIndex = _lastPlayedList[_lastPlayedList.Count - 1];
                                _lastPlayedList.RemoveAt(_lastPlayedList.Count - 1);
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                try
                {
                    // Marks the new row with the playing icon and selects it, before the scroll
                    // position is set.
                    dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImagePlaying;
                    dgvFiles.Rows[_PlayMp3FileIndex].Selected = true;

                    try
                    {
                        int h = dgvFiles.Rows[_PlayMp3FileIndex].Height;
                        int d = dgvFiles.Height;

                        int s = d / h - 2;
                        // Centres the playing row. Example: a grid 400 px high with 22 px rows gives
                        // s = 400 / 22 - 2 = 16. For row 20, 20 - 16 > 0, so the first shown row
                        // is 20 - (16 - 8) = 12. Any index at or below s scrolls to the top. A row
                        // height of 0 throws, and the catch leaves the scroll position as it was.
                        dgvFiles.FirstDisplayedScrollingRowIndex = _PlayMp3FileIndex - s > 0 ? _PlayMp3FileIndex - (s - (s / 2)) : 0;

                    }
                    catch
                    {
                    }
                }
                catch
                {
                }
                // If the file cannot be opened, the outer catch skips playback and the title
                // change. The loop below still starts, but it finds the device not playing.
                audioFileReader = new NAudio.Wave.AudioFileReader(Path.Combine(dgvFiles.Rows[_PlayMp3FileIndex].Cells[2].Value.ToString(), dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + ".mp3"));
                // The orange background marks the playing row until the next track change resets
                // it.
                dgvFiles.Rows[_PlayMp3FileIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 205, 126);

                this.Text = _ApplicationNameTitleBar + "          ||          " + dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + ".mp3";

                // Init must come before Play. The volume is applied after the reader exists,
                // because soundVolume sets it on that reader.
                waveOutDevice.Init(audioFileReader);
                soundVolume();
                waveOutDevice.Play();

                trackBarPlayTime.Minimum = 0;
                // The slider counts whole seconds. Example: 205.6 seconds rounds to a maximum of
                // 206.
                trackBarPlayTime.Maximum = Convert.ToInt32(audioFileReader.TotalTime.TotalSeconds);

                buttonPlayPause.Image = Resources.PauseButton;



            }
            catch
            {
            }
            // Must be cleared before showPlaytime, or the new loop would see the flag still set
            // and exit at once.
            stopshowPlaytime = false;
            showPlaytime();

            try
            {
                dgvFiles.Focus();
            }
            catch
            {
            }

            try
            {
                // Makes the playing row current, so keyboard navigation continues from it.
                dgvFiles.CurrentCell = dgvFiles.Rows[_PlayMp3FileIndex].Cells[0];
            }
            catch
            {
            }
        }

        #endregion

        private void buttonPlayTitleBefore_Click(object sender, EventArgs e)
        {
            playTrackBefore();
        }


        #region PlayStop Track
        /// <summary>
        /// Stops playback, rewinds, resets the labels and the slider, and then releases the device
        /// and reader. After it, waveOutDevice is null, so play/pause starts the current row again.
        /// </summary>
        private void stopTrack()
        {
            try
            {
                waveOutDevice.Stop();
                // Only a device that reports Stopped goes through the reset and cleanup below.
                if (waveOutDevice.PlaybackState == PlaybackState.Stopped)
                {
                    try
                    {
                        dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImageDontPlaying;

                    }
                    catch
                    {
                    }
                    buttonPlayPause.Image = Resources.PlayButton;

                    // Rewinds before the labels are written, so the elapsed label shows 00:00:00
                    // and the other label shows the full length.
                    audioFileReader.CurrentTime = TimeSpan.Zero;
                    try
                    {
                        labelPlayTimeTotalMp3.Text = audioFileReader.TotalTime.Duration().ToString(@"hh\:mm\:ss");
                        labelPlayTimeTotalPlayed.Text = audioFileReader.CurrentTime.Duration().ToString(@"hh\:mm\:ss");
                        trackBarPlayTime.Value = 0;
                    }
                    catch
                    {
                    }

                    try
                    {
                        if (waveOutDevice != null)
                        {
                            try
                            {
                                waveOutDevice.Stop();
                                // The title loses the track name once the device is stopped.
                                this.Text = _ApplicationNameTitleBar;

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
                            // Same shutdown pause as on closing: the flag and then 500 ms for the
                            // loop to notice it.
                            stopshowPlaytime = true;
                            Thread.Sleep(100);
                            Thread.Sleep(100);
                            Thread.Sleep(100);
                            Thread.Sleep(100);
                            Thread.Sleep(100);
                        }
                        catch
                        {
                        }


                        try
                        {

                            // A loop runs only while it is myVisualPlayingThread, so clearing
                            // the reference ends it as well as the flag does.
                            myVisualPlayingThread = null;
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


        }

        private void buttonPlayStop_Click(object sender, EventArgs e)
        {

            // Focus is returned to the file list after stopping, as the other buttons do.
            stopTrack();
            try
            {
                dgvFiles.Focus();
            }
            catch
            {
            }
        }

        #endregion

        #region Play Next Track

        /// <summary>
        /// Moves to the next row, or a random one, using the teardown, mark, open and play sequence
        /// shared with playTrackBefore and the end-of-track code.
        /// </summary>
        private void playNextTrack()
        {


            try
            {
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


                try
                {
                    myVisualPlayingThread = null;
                    stopshowPlaytime = true;
                }
                catch
                {
                }

                waveOutDevice = new NAudio.Wave.WaveOut();


                try
                {
                    dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImageDontPlaying;
                    dgvFiles.Rows[_PlayMp3FileIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                    dgvFiles.ClearSelection();

                }
                catch
                {
                }

                try
                {
                    if (_isRandom == true)
                    {
                        // Pushes the row being left, so that playTrackBefore can return to it.
                        _lastPlayedList.Add(_PlayMp3FileIndex);
                    }
                }
                catch 
                {
                    _lastPlayedList.Add(0); 
                }

                // Wraps from the last row to the first. Example: with 10 rows, index 9 becomes 0.
                if (_PlayMp3FileIndex < dgvFiles.Rows.Count - 1)
                {

                    _PlayMp3FileIndex += 1;

                }
                else
                {
                    _PlayMp3FileIndex = 0;
                }

                if (_isRandom == true)
                {
                    // A fresh Random each time. Next(0, Count) gives 0 to Count - 1 and can pick
                    // the same row again.
                    Random rndList = new Random();
                    _PlayMp3FileIndex = rndList.Next(0, dgvFiles.Rows.Count);
                }


                try
                {
                    dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImagePlaying;
                    dgvFiles.Rows[_PlayMp3FileIndex].Selected = true;

                    try
                    {
                        int h = dgvFiles.Rows[_PlayMp3FileIndex].Height;
                        int d = dgvFiles.Height;

                        int s = d / h - 2;

                        // Centres the new row the same way as in playTrackBefore.
                        dgvFiles.FirstDisplayedScrollingRowIndex = _PlayMp3FileIndex - s > 0 ? _PlayMp3FileIndex - (s - (s / 2)) : 0;
                    }
                    catch
                    {
                    }
                }
                catch
                {
                }

                audioFileReader = new NAudio.Wave.AudioFileReader(Path.Combine(dgvFiles.Rows[_PlayMp3FileIndex].Cells[2].Value.ToString(), dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + ".mp3"));
                dgvFiles.Rows[_PlayMp3FileIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 205, 126);

                this.Text = _ApplicationNameTitleBar + "          ||          " + dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + ".mp3";

                waveOutDevice.Init(audioFileReader);
                soundVolume();
                waveOutDevice.Play();

                trackBarPlayTime.Minimum = 0;
                trackBarPlayTime.Maximum = Convert.ToInt32(audioFileReader.TotalTime.TotalSeconds);
                // The button shows pause while a track plays.
                buttonPlayPause.Image = Resources.PauseButton;





            }
            catch
            {
            }

            stopshowPlaytime = false;
            showPlaytime();

            try
            {
                dgvFiles.Focus();
            }
            catch
            {
            }

            try
            {
                dgvFiles.CurrentCell = dgvFiles.Rows[_PlayMp3FileIndex].Cells[0];
            }
            catch
            {
            }
        }

        #endregion

        private void buttonPlayNext_Click(object sender, EventArgs e)
        {
            playNextTrack();
        }


        #region Title End
        private void buttonPlayEnd_Click(object sender, EventArgs e)
        {
            try
            {
                // Jumps to the slider position plus 10 seconds. Example: slider 60 puts playback
                // at 70 s. With no reader open, the catch ignores it.
                audioFileReader.CurrentTime = new TimeSpan(0, 0, trackBarPlayTime.Value + 10);
            }
            catch { }
        }


        #endregion

        #region showPlaytime
        /// <summary>
        /// Starts the loop that updates the elapsed label, the slider and the remaining label, and
        /// that moves on to the next track when one ends. It runs until stopshowPlaytime is true or
        /// a later call has replaced it as myVisualPlayingThread, so only one loop keeps updating
        /// the controls.
        /// </summary>
        private void showPlaytime()
        {
            try
            {
                // Each call makes a new thread. Older loops end on their own, because the field
                // now names this one.
                myVisualPlayingThread = new Thread(() =>
                {

                    // Both conditions are checked once per pass, so a loop ends within one pass
                    // after being retired.
                    while (stopshowPlaytime == false && myVisualPlayingThread == Thread.CurrentThread)
                    {

                        try
                        {
                            // Controls are only updated through BeginInvoke. The loop thread posts
                            // the work and goes on without waiting.
                            labelPlayTimeTotalPlayed.BeginInvoke((Action)(() =>
                            {
                                try
                                {
                                    labelPlayTimeTotalPlayed.Text = audioFileReader.CurrentTime.Duration().ToString(@"hh\:mm\:ss");
                                }
                                catch
                                {
                                }
                            }));
                        }
                        catch
                        {
                        }


                        try
                        {
                            trackBarPlayTime.BeginInvoke((Action)(() =>
                            {
                                try
                                {
                                    TimeSpan timeTick;
                                    string[] SplitTime;
                                    int intTime = 0;

                                    // The position is turned into whole seconds by going through
                                    // the hh:mm:ss text. Example: "00:03:25" gives 0 * 3600 + 3 *
                                    // 60 + 25 = 205.
                                    timeTick = audioFileReader.CurrentTime;
                                    string strTime = timeTick.Duration().ToString(@"hh\:mm\:ss");
                                    SplitTime = strTime.Split(new string[] { ":" }, StringSplitOptions.None);

                                    intTime = Convert.ToInt32(SplitTime[0]) * 60 * 60 + Convert.ToInt32(SplitTime[1]) * 60 + Convert.ToInt32(SplitTime[2]);
                                    // A value above the slider maximum throws, and the catch
                                    // leaves the slider unchanged.
                                    trackBarPlayTime.Value = intTime;

                                }
                                catch
                                {
                                }
                            }));
                        }
                        catch
                        {
                        }



                        try
                        {
                            labelPlayTimeTotalMp3.BeginInvoke((Action)(() =>
                            {
                                try
                                {
                                    // Remaining time. Example: total 00:03:25 and current 00:01:00
                                    // give 00:02:25.
                                    labelPlayTimeTotalMp3.Text = (audioFileReader.TotalTime - audioFileReader.CurrentTime).Duration().ToString(@"hh\:mm\:ss");
                                }
                                catch
                                {
                                }
                            }));
                        }
                        catch
                        {
                        }


                        try
                        {
                            // Only a 1 ms pause between passes, so the three updates above are
                            // posted very often.
                            Thread.Sleep(1);
                        }
                        catch
                        {
                        }


                        try
                        {
                            // End detection runs only while playing, so a paused or stopped track
                            // never moves on by itself.
                            if (waveOutDevice.PlaybackState == PlaybackState.Playing)

                            {
                                // The track counts as finished once the position is within one
                                // tick of the total length.
                                if (audioFileReader.CurrentTime.Ticks >= audioFileReader.TotalTime.Ticks - 1)
                                {
                                    try
                                    {
                                        // On the UI thread, this resets the current row and the
                                        // rows of the last four stack entries. With fewer entries,
                                        // each missing one throws inside its own try and is
                                        // skipped.
                                        dgvFiles.BeginInvoke((Action)(() =>
                                        {
                                            try
                                            {
                                                dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImageDontPlaying;
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                dgvFiles.Rows[_PlayMp3FileIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                                            }
                                            catch
                                            {
                                            }

                                            try
                                            {
                                                dgvFiles.ClearSelection();
                                            }
                                            catch
                                            {
                                            }

                                            try
                                            {
                                                dgvFiles.Rows[_lastPlayedList[_lastPlayedList.Count - 1]].Cells[0].Value = _musicIconImageDontPlaying;
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                dgvFiles.Rows[_lastPlayedList[_lastPlayedList.Count - 2]].Cells[0].Value = _musicIconImageDontPlaying;
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                dgvFiles.Rows[_lastPlayedList[_lastPlayedList.Count - 3]].Cells[0].Value = _musicIconImageDontPlaying;
                                            }
                                            catch
                                            {
                                            }

                                            try
                                            {
                                                dgvFiles.Rows[_lastPlayedList[_lastPlayedList.Count - 4]].Cells[0].Value = _musicIconImageDontPlaying;
                                            }
                                            catch
                                            {
                                            }
                                        }));


                                    }
                                    catch
                                    {
                                    }


                                    try
                                    {
                                        // Waits 240 ms in total before the row count is read and
                                        // the teardown starts.
                                        Thread.Sleep(60);
                                        Thread.Sleep(60);
                                        Thread.Sleep(60);
                                        Thread.Sleep(60);

                                        int DgvRows = 0;

                                        // The row count is read on the UI thread into DgvRows,
                                        // which is used to decide whether to wrap.
                                        dgvFiles.BeginInvoke((Action)(() =>
                                        {
                                            try
                                            {
                                                DgvRows = dgvFiles.Rows.Count;
                                            }
                                            catch
                                            {
                                                DgvRows = 0;
                                            }
                                        }));

                                        // Same stop, dispose and release order as in the player
                                        // methods, done on this loop thread.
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


                                        try
                                        {
                                            
                                            // The new device is made here, followed by a 150 ms
                                            // pause.
                                            waveOutDevice = new NAudio.Wave.WaveOut();

                                            Thread.Sleep(75);
                                            Thread.Sleep(75);
                                        }
                                        catch
                                        {


                                        }

                                        try
                                        {
                                            if (_isRandom == true)
                                            {
                                                // In random mode the finished row is pushed, as
                                                // playNextTrack does.
                                                _lastPlayedList.Add(_PlayMp3FileIndex);

                                            }
                                        }
                                        catch 
                                        {
                                            _lastPlayedList.Add(0); 
                                        }
                                        // Example: DgvRows 10 and index 9 give 10 > 10 as false,
                                        // so playback wraps to row 0. Index 4 gives 5.
                                        if (DgvRows > _PlayMp3FileIndex + 1)
                                        {
                                            _PlayMp3FileIndex += 1;
                                        }
                                        else
                                        {
                                            _PlayMp3FileIndex = 0;
                                        }

                                        if (_isRandom == true)
                                        {
                                            Random rndList = new Random();
                                            _PlayMp3FileIndex = rndList.Next(0, dgvFiles.Rows.Count);
                                        }


                                        try
                                        {
                                            // Icon, selection and centring of the new row are
                                            // posted to the UI thread, using the same scroll
                                            // arithmetic as the other player methods.
                                            this.BeginInvoke((Action)(() =>
                                            {
                                                try
                                                {
                                                    dgvFiles.Rows[_PlayMp3FileIndex].Cells[0].Value = _musicIconImagePlaying;
                                                    dgvFiles.Rows[_PlayMp3FileIndex].Selected = true;

                                                    try
                                                    {
                                                        int h = dgvFiles.Rows[_PlayMp3FileIndex].Height;
                                                        int d = dgvFiles.Height;

                                                        int s = d / h - 2;

                                                        dgvFiles.FirstDisplayedScrollingRowIndex = _PlayMp3FileIndex - s > 0 ? _PlayMp3FileIndex - (s - (s / 2)) : 0;
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }));
                                        }
                                        catch
                                        {
                                        }


                                        try
                                        {
                                            dgvFiles.BeginInvoke((Action)(() =>
                                            {
                                                try
                                                {
                                                    try
                                                    {
                                                        dgvFiles.CurrentCell = dgvFiles.Rows[_PlayMp3FileIndex].Cells[0];
                                                    }
                                                    catch
                                                    {
                                                    }

                                                }
                                                catch
                                                {
                                                }
                                            }));
                                        }
                                        catch
                                        {
                                        }


                                        // The file is opened on this loop thread, using the cells
                                        // of the newly chosen row.
                                        audioFileReader = new NAudio.Wave.AudioFileReader(Path.Combine(dgvFiles.Rows[_PlayMp3FileIndex].Cells[2].Value.ToString(), dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + ".mp3"));

                                        dgvFiles.BeginInvoke((Action)(() =>
                                        {
                                            dgvFiles.Rows[_PlayMp3FileIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 205, 126);
                                        }));

                                        this.BeginInvoke((Action)(() =>
                                        {
                                            this.Text = _ApplicationNameTitleBar + "          ||          " + dgvFiles.Rows[_PlayMp3FileIndex].Cells[1].Value.ToString() + ".mp3";
                                        }));


                                        // The new track plays on this same loop. The flag and the
                                        // reference are unchanged, so the loop keeps running for
                                        // it.
                                        waveOutDevice.Init(audioFileReader);
                                        soundVolume();
                                        waveOutDevice.Play();

                                        try
                                        {
                                            // The value is set directly, and only if that throws
                                            // (for example through a cross-thread check) is it
                                            // posted to the UI thread instead.
                                            trackBarPlayTime.Minimum = 0;
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                trackBarPlayTime.BeginInvoke((Action)(() =>
                                                {
                                                    trackBarPlayTime.Minimum = 0;
                                                }));

                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // Computed here so the posted lambda uses a plain number,
                                        // not the reader.
                                        int MaxTime = Convert.ToInt32(audioFileReader.TotalTime.TotalSeconds);
                                        try
                                        {
                                            trackBarPlayTime.Maximum = MaxTime;
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                trackBarPlayTime.BeginInvoke((Action)(() =>
                                                {
                                                    trackBarPlayTime.Maximum = MaxTime;
                                                }));

                                            }
                                            catch
                                            {
                                            }
                                        }

                                        // Set from the loop thread, unlike the posted updates
                                        // above.
                                        buttonPlayPause.Image = Resources.PauseButton;
                                    }
                                    catch
                                    {
                                        // The next file could not be opened or played: it is
                                        // skipped as with the next button, so playback goes on.
                                        this.BeginInvoke((Action)playNextTrack);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                });
                // The loop begins at once. Callers clear stopshowPlaytime before calling this
                // method.
                myVisualPlayingThread.Start();
            }
            catch
            {
            }

        }

        #endregion

        #region Mouse event button down

        private void dgvFiles_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region Drag and drop: favourites list

        private void dgvFavorites_DragEnter(object sender, DragEventArgs e)
        {
            // A dragged file arrives as dgvMp3File and is copied in. A dragged grid row means
            // reordering, and because that check comes second, it wins when both are present.
            if (e.Data.GetDataPresent(typeof(dgvMp3File)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

            if (e.Data.GetDataPresent(typeof(DataGridViewRow)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }


        #endregion

        #region Get the actual mouse position on current monitor for windows forms
        /// <summary>
        /// Checks whether the cursor, shifted 21 pixels up, lies inside the grid's client area.
        /// Example: a cursor at screen y 521 is tested as y 500.
        /// </summary>
        private bool MouseIsOverControl(DataGridView thecontrol)
        {
            Rectangle r = thecontrol.ClientRectangle;
            if (r.Contains(thecontrol.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y - 21))))
            { return (true); } return (false);
        }
        #endregion


        #region Drag and drop: favourites drop
        /// <summary>
        /// Handles two kinds of drop: a new file, added at the end of the favourites, or a
        /// favourites row moved to a new place. Both keep _favListe in step with the grid, and both
        /// are followed by renumbering, scrolling and the track counter update.
        /// </summary>
        private void dgvFavorites_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (_isDemo == true)
                {
                    // The demo handles a drop only while the grid has fewer than 41 rows.
                    // Otherwise it shows the message below.
                    if (dgvFavorites.Rows.Count < 41)
                    {
                        if (e.Data.GetDataPresent(typeof(dgvMp3File)))
                        {
                            dgvMp3File mp3TempInsert = (dgvMp3File)e.Data.GetData(typeof(dgvMp3File));
                            // Values follow the favourites table columns: the five-digit position
                            // (example: 7 rows give "00007"), then Name through Genre, then a new
                            // Guid.
                            dgvFavorites.Rows.Add(
                                dgvFavorites.Rows.Count.ToString().PadLeft(5, '0'),
                                mp3TempInsert.Name,
                                mp3TempInsert.Pfad,
                                mp3TempInsert.Groesse,
                                mp3TempInsert.Erstelldatum,
                                mp3TempInsert.Aenderungsdatum,
                                mp3TempInsert.Laenge,
                                mp3TempInsert.Bitrate,
                                mp3TempInsert.Interpret,
                                mp3TempInsert.Titel,
                                mp3TempInsert.Album,
                                mp3TempInsert.TrackNr,
                                mp3TempInsert.Genre,
                                Guid.NewGuid().ToString()


                                );

                            // Example entry: "A|~|B|~|C|~|Pop", in the order Interpret, Titel,
                            // Album, Genre.
                            _favListe.Add(mp3TempInsert.Interpret + "|~|" + mp3TempInsert.Titel + "|~|" + mp3TempInsert.Album + "|~|" + mp3TempInsert.Genre);


                        }
                        else if (e.Effect == DragDropEffects.Move)
                        {
                            // The drop point arrives in screen coordinates, so it is converted
                            // before the hit test.
                            Point p = dgvFavorites.PointToClient(new Point(e.X, e.Y));
                            int DestinationIndex = dgvFavorites.HitTest(p.X, p.Y).RowIndex;
                            // Below the last row HitTest gives -1; the row then goes to the end.
                            if (DestinationIndex < 0)
                            {
                                DestinationIndex = dgvFavorites.Rows.Count - 1;
                            }


                            DataGridViewRow row = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;

                            // The demo move is applied only when the cursor is over the favourites
                            // grid.
                            if (MouseIsOverControl(dgvFavorites) == true)
                            {
                                // Removes first, then inserts. Example with rows A to G: moving C
                                // (2) onto F (5) gives A B D E F C G, and moving F (5) onto C (2)
                                // gives A B F C D E G.
                                dgvFavorites.Rows.RemoveAt(mdrIndex);
                                dgvFavorites.Rows.Insert(DestinationIndex, row);


                                _favListe.RemoveAt(mdrIndex);
                                // Cells 8, 9, 10 and 12 are Interpret, Titel, Album and Genre,
                                // giving the same string format as a new entry.
                                _favListe.Insert(DestinationIndex, row.Cells[8].Value.ToString() + "|~|" + row.Cells[9].Value.ToString() + "|~|" + row.Cells[10].Value.ToString() + "|~|" + row.Cells[12].Value.ToString());



                                // Leaves only the moved row selected.
                                for (int i = 0; i < dgvFavorites.Rows.Count; i++)
                                {
                                    if (i != DestinationIndex)
                                    {
                                        dgvFavorites.Rows[i].Selected = false;

                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Die Demoversion von IxroRix MuSor erlaubt nur 40 Dateien in der Liste", "IxroRix Musor 3.0", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // The full edition has no row limit. Otherwise the add path matches the demo
                    // one.
                    if (e.Data.GetDataPresent(typeof(dgvMp3File)))
                    {
                        dgvMp3File mp3TempInsert = (dgvMp3File)e.Data.GetData(typeof(dgvMp3File));
                        dgvFavorites.Rows.Add(
                            dgvFavorites.Rows.Count.ToString().PadLeft(5, '0'),
                            mp3TempInsert.Name,
                            mp3TempInsert.Pfad,
                            mp3TempInsert.Groesse,
                            mp3TempInsert.Erstelldatum,
                            mp3TempInsert.Aenderungsdatum,
                            mp3TempInsert.Laenge,
                            mp3TempInsert.Bitrate,
                            mp3TempInsert.Interpret,
                            mp3TempInsert.Titel,
                            mp3TempInsert.Album,
                            mp3TempInsert.TrackNr,
                            mp3TempInsert.Genre,
                                Guid.NewGuid().ToString()
                            );

                        _favListe.Add(mp3TempInsert.Interpret + "|~|" + mp3TempInsert.Titel + "|~|" + mp3TempInsert.Album + "|~|" + mp3TempInsert.Genre);


                    }
                    else if (e.Effect == DragDropEffects.Move)
                    {
                        Point p = dgvFavorites.PointToClient(new Point(e.X, e.Y));
                        int DestinationIndex = dgvFavorites.HitTest(p.X, p.Y).RowIndex;
                        if (DestinationIndex < 0)
                        {
                            DestinationIndex = dgvFavorites.Rows.Count - 1;
                        }

                        // Moves the row recorded at mouse-down to the row under the drop point,
                        // using the same remove-then-insert order as the demo path, for
                        // _favListe too.
                        dgvFavorites.Rows.RemoveAt(rowIndexFromMouseDown);
                        dgvFavorites.Rows.Insert(DestinationIndex, rw);
                        _favListe.RemoveAt(rowIndexFromMouseDown);
                        _favListe.Insert(DestinationIndex, rw.Cells[8].Value.ToString() + "|~|" + rw.Cells[9].Value.ToString() + "|~|" + rw.Cells[10].Value.ToString() + "|~|" + rw.Cells[12].Value.ToString());

                    }
                }
            }
            catch
            {
            }

            try
            {
                // Renumbers column 0 after any change. Example: the row now at index 3 shows
                // "00003".
                foreach (DataGridViewRow favoriteRow in dgvFavorites.Rows)
                {
                    try
                    {
                        dgvFavorites.Rows[favoriteRow.Index].Cells[0].Value = favoriteRow.Index.ToString().PadLeft(5, '0');

                    }
                    catch
                    {

                    }
                }
                // Scrolls to the last row, where new files are added.
                dgvFavorites.FirstDisplayedScrollingRowIndex = dgvFavorites.Rows.Count - 1;
            }
            catch
            { }

            // The counter is updated even when the drop itself failed.
            labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count.ToString();


            // Set after every drop, whether or not the drop succeeded.
            _removingAllowed = true;
        }
        #endregion
    }
}
