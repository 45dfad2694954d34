/*
 * Handles the main form's toolbar actions and the search boxes over its two grids: the upper file
 * list bound to _theFileTable and the lower favourites list bound to _theFavTable. Opening a
 * folder reads the ID3v2 tags of the listed MP3 files into rows of 14 values, the last being a
 * fresh Guid string. That Guid lets a row be found again in _theFileTable or _theFavTable while a
 * grid shows a filtered search copy. The remove and move handlers change the tables and then call
 * doSearchFiles and doSearchFavs, which rebuild that copy and set searchActive or searchActiveFav;
 * the remove handlers read those flags to choose how to delete. waveOutDevice, audioFileReader and
 * stopshowPlaytime are stopped or reset before the file list is cleared or favourites are copied.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using IxroRixID3Tag;
using System.Data;
using IxroRix.MuSor.Framework.Functions;
using System.Linq;
using System.Collections.Generic;
using IxroRix.MuSor.Framework.Classes;
using System.Drawing;
using IxroRix.MuSor.Framework.Properties;

namespace IxroRix.MuSor.Framework.Forms
{
    public partial class MainApplication: Form
    {
        #region Event Handling
            #region Öffne Ordner
                /// <summary>
                /// Lets the user pick a folder, lists it through ListFiles and adds one row per MP3
                /// file to _theFileTable, with tag fields from ID3v2 text frames and the size in
                /// MB. The length column stays empty here, and a thread running addMp3Duration is
                /// started afterwards. If the dialog is cancelled, no rows are added, but the
                /// priority reset, progress bar, thread start and rebinding still run.
                /// </summary>
                private void tsButtonOpenFolder_Click(object sender, EventArgs e)
                {
                    try
                    {
                        // Priority is raised for the listing where the system allows it, and set
                        // back to Normal both after the switch and in the outer catch.
                        try
                        {
                            // Any exception from setting the priority is ignored, so listing goes
                            // on at whatever priority the process already has.
                            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;
                        }
                        catch
                        {
                        }
                        // Passed to GetFileList unchanged; nothing in this method sets it to true.
                        bool               doTagInfo = false;
                        // The dialog is created for each click, so its selected path comes only
                        // from the stored setting read below.
                        FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                        try
                        {
                            // "-1" is the value this code treats as no stored folder, and the
                            // dialog then opens at its default location. Any exception while
                            // reading the setting is ignored in the same way.
                            String lastFileFolder = Configuration.GetLastFileFolder();
                            if (lastFileFolder != "-1")
                            {
                                folderBrowserDialog.SelectedPath = lastFileFolder;
                            }
                        }
                        catch
                        {
                        }
                        // ShowDialog blocks until the user closes the dialog; only OK is handled
                        // in the switch below.
                        System.Windows.Forms.DialogResult selectedFolder = folderBrowserDialog.ShowDialog();

                        switch (selectedFolder)
                        {
                            case System.Windows.Forms.DialogResult.OK:
                                {
                                    // Stored before listing starts, so the next dialog opens here
                                    // even if the listing fails part way.
                                    Configuration.StoreLastFileFolder(folderBrowserDialog.SelectedPath);

                                    if (dgvFiles.Rows.Count > 0)
                                    {
                                        // Button2 (No) is the default, so pressing Enter keeps the
                                        // current rows and the new files are added below them.
                                        if (MessageBox.Show("Wollen Sie die Dateiliste vor dem auflisten des Ordners leeren?", "IxroRix Musor 3.0", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                        {
                                            // The grid is detached before the table is emptied and
                                            // is then bound to the same table again; the second
                                            // Clear runs on the freshly bound table.
                                            dgvFiles.DataSource = null;
                                            _theFileTable.Clear();
                                            dgvFiles.DataSource = _theFileTable;
                                            _theFileTable.Clear();
                                        }
                                    }

                                    // ListFiles does the folder walk; this handler only filters
                                    // and converts what it returns.
                                    ListFiles      listFiles = new ListFiles();

                                    List<String>   fileList  = new List<String>();
                                    // The empty list made on the line above is replaced by the one
                                    // GetFileList returns.
                                    fileList  = listFiles.GetFileList(folderBrowserDialog.SelectedPath, true, doTagInfo);


                                    progressBarStatus.Visible = true;
                                    progressBarStatus.Style = ProgressBarStyle.Blocks;
                                    progressBarStatus.Minimum = 0;
                                    // One step per listed entry, but only MP3 files advance the
                                    // bar, so with other files in the folder it stops short of its
                                    // end.
                                    progressBarStatus.Maximum = fileList.Count;
                                    progressBarStatus.Value   = 0;



                                    foreach (String  theFile in fileList)
	                                {
                                        // The loop variable is copied into a local that the rest
                                        // of the body uses.
                                        String file = theFile;

                                            // Both this check on the whole path and the check below
                                            // on the extension ignore case, so "Song.MP3" is
                                            // listed too.
                                            if (file.ToLower().Contains(".mp3"))
                                            {
                                                // Length is declared but never filled from the tags
                                                // in this method; it goes into the row as an empty
                                                // string.
                                                String artist   = string.Empty;
                                                String titel    = string.Empty;
                                                String album    = string.Empty;
                                                String track    = string.Empty;
                                                String genre    = string.Empty;
                                                String length   = string.Empty;

                                                // A 10 ms pause per matching file, on the UI thread,
                                                // before its tags are read.
                                                Thread.Sleep(10);
                                                try
                                                {
                                                    // An exception from reading the tag or any of the
                                                    // five frames sends all tag fields back to empty, so
                                                    // one failing frame leaves the row with no tag
                                                    // values at all.
                                                    ID3Info info = new ID3Info(file, true);

                                                    // Embedded NUL characters are stripped from each
                                                    // frame value before it goes into the grid.
                                                    artist = info.ID3v2Info.GetTextFrame("TPE1").Replace("\0","");
                                                    titel  = info.ID3v2Info.GetTextFrame("TIT2").Replace("\0", "");
                                                    album  = info.ID3v2Info.GetTextFrame("TALB").Replace("\0", "");
                                                    track  = info.ID3v2Info.GetTextFrame("TRCK").Replace("\0", "");
                                                    genre  = info.ID3v2Info.GetTextFrame("TCON").Replace("\0", "");
                                                }
                                                catch
                                                {
                                                    artist   = string.Empty;
                                                    titel    = string.Empty;
                                                    album    = string.Empty;
                                                    track    = string.Empty;
                                                    genre    = string.Empty;
                                                    length   = string.Empty;
                                                }

                                                // FileInfo supplies the size, folder, dates and
                                                // extension used for the row.
                                                FileInfo information    = new FileInfo(file);
                                                double   fileLengthInMB = 0;
                                                // Bytes are divided by 1024 twice and rounded to two
                                                // places: 3,500,000 bytes give 3.33786…, shown as
                                                // "3.34 MB". ToString uses the current culture, so
                                                // the decimal separator may be a comma.
                                                fileLengthInMB          = Math.Round( ( Convert.ToDouble( information.Length ) / 1024/ 1024), 2);

                                                // This extension test is what limits rows to MP3
                                                // files; a path that only contains ".mp3" elsewhere
                                                // passes the first check but not this one.
                                                if (information.Extension.ToLower() == ".mp3")
                                                {

                                                    try
                                                    {
                                                        String fileName = String.Empty;
                                                        // The name without its last extension is rebuilt
                                                        // from the dot-separated parts. "My.Song.mp3" splits
                                                        // into My, Song and mp3; every part but the last
                                                        // gets a trailing dot, giving "My.Song.", and the
                                                        // final dot is then removed, leaving "My.Song".
                                                        String[] fileNameParts = information.Name.Split('.');

                                                        for (int i = 0; i < fileNameParts.Count(); i++)
                                                        {
                                                            if ( i < ( fileNameParts.Count() - 1))
                                                            {
                                                                fileName = fileName + fileNameParts[i] + ".";
                                                            }
                                                        }
                                                        fileName = fileName.Remove(fileName.Length - 1, 1);
                                                        // The column order is fixed: icon, name, folder,
                                                        // size, created, modified, length, bitrate (left
                                                        // empty), artist, title, album, track, genre, and
                                                        // the Guid at index 13. The search copies and remove
                                                        // handlers use that Guid to match rows.
                                                        _theFileTable.Rows.Add(new Object[] { _musicIconImageDontPlaying, fileName, information.DirectoryName, fileLengthInMB.ToString() + " MB", information.CreationTime, information.LastWriteTime, length, "", artist, titel, album, track, genre, Guid.NewGuid().ToString() });
                                                        try
                                                        {
                                                            // Exceptions from the progress bar are swallowed, so
                                                            // a value past Maximum does not stop the listing.
                                                            progressBarStatus.Value = progressBarStatus.Value + 1;
                                                        }
                                                        catch
                                                        {}

                                                        // The counter is set from the table after each added
                                                        // row, so it climbs while the folder is read.
                                                        try
                                                        {
                                                            labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count.ToString();
                                                        }
                                                        catch
                                                        {}
                                                        // DoEvents repaints the grid and counter between
                                                        // files while this handler still runs on the UI
                                                        // thread. Clicks on other toolbar buttons can also
                                                        // be processed during the loop.
                                                        Application.DoEvents();
                                                        Thread.Sleep(5);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }
	                                }


                                    break;
                                }
                        }

                        //END
                        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;
                        progressBarStatus.Visible = false;

                        try
                        {
                            // addMp3Duration starts at Highest and is lowered to Lowest as soon as
                            // Start returns. It is started even when the dialog was cancelled.
                            loadAddMp3Duration = new System.Threading.Thread(addMp3Duration);
                            loadAddMp3Duration.Priority = System.Threading.ThreadPriority.Highest;
                            loadAddMp3Duration.Start();
                            loadAddMp3Duration.Priority = System.Threading.ThreadPriority.Lowest;
                            try
                            {
                                // AllCells sizes each column to its widest cell, header included,
                                // which means measuring every row of a large list.
                                foreach (DataGridViewColumn column in dgvFiles.Columns)
                                {
                                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                                }
                            }
                            catch
                            {
                            }
                        }
                        catch
                        { }
                    }
                    catch 
                    {
                        // Reached only when an exception escapes the steps above: it puts the
                        // priority back and makes the favourites grid visible.
                        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;
                        dgvFavorites.Visible = true;
                    }

                    // The rebinding is posted to the UI message queue, so it runs after this
                    // handler returns, not in the middle of it. Its errors are swallowed inside
                    // the delegate.
                    try
                    {
                        // Thread-Safe Aufruf des Updates
                        dgvFiles.BeginInvoke((MethodInvoker)delegate()
                        {
                            // Thread-Safe Aufruf des UPDATES
                            try
                            {
                                dgvFiles.DataSource = _theFileTable;
                                try
                                {
                                    foreach (DataGridViewColumn column in dgvFiles.Columns)
                                    {
                                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                                    }
                                }
                                catch 
                                {
                                }
                            }
                            catch (System.Exception)
                            {
                                // Hier nix machen
                            }
                        });
                    }
                    catch
                    {}

                    try
                    {
                        // Counted from the table, so it includes rows that an active search hides.
                        labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count.ToString();
                    }
                    catch
                    {}


                }
            #endregion

            #region Leere Dateiliste
                /// <summary>
                /// Asks for confirmation, then stops the playtime display and playback, clears the
                /// grid rows, releases the output device and empties _dateiListe and _theFileTable.
                /// The counter line at the end runs whatever the answer.
                /// </summary>
                private void tsButtonClearFileList_Click(object sender, EventArgs e)
                {
                    if (MessageBox.Show("Wollen Sie die Dateiliste (obere Liste) wirklich vollständig leeren?", "IxroRix Musor 3.0", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        #region Tread abschiessen
                            try
                            {
                                // stopshowPlaytime is set before the thread reference is dropped
                                // and is set back to false near the end of this method.
                                stopshowPlaytime     = true;
                                // A loop runs only while it is this field, so null ends it too.
                                myVisualPlayingThread = null;
                            }
                            catch
                            { }
                            // Each 150 ms pause followed by DoEvents gives other threads and
                            // queued UI messages time to react to the step before.
                            Thread.Sleep(150);
                            Application.DoEvents();
                        #endregion

                        #region Play
                        try
                        {
                            // If waveOutDevice is null, for example after an earlier clear, Stop
                            // throws a NullReferenceException and the catch hides it.
                            waveOutDevice.Stop();
                        }
                        catch
                        { }
                        // A second pause after stopping playback, before the reader is closed.
                        Thread.Sleep(150);
                        Application.DoEvents();
                        #endregion

                        #region AudioFileReader zumachen
                            try
                            {
                                // Close is called here, but the field is not set to null, unlike
                                // in the save handler.
                                audioFileReader.Close();
                            }
                            catch
                            { }
                            Thread.Sleep(150);
                            Application.DoEvents();
                        #endregion

                        #region ButtonPlay auf Play icon stellen
                            // The play/pause button goes back to the play image, since nothing is
                            // playing any more.
                            buttonPlayPause.Image = Properties.Resources.PlayButton;
                        #endregion

                        #region Counter und Track zurücksetzen
                            // Labels and track bar are reset inside a try, so a failure here does
                            // not stop the clearing steps below.
                            try
                            {
                                labelPlayTimeTotalMp3.Text = "00:00:00";
                                labelPlayTimeTotalPlayed.Text = "00:00:00";
                                trackBarPlayTime.Value = 0; 
                            }
                            catch
                            {}
                        #endregion

                        #region Zeilen im Hintergrund leeren
                            try
                            {
                                // The worker only posts Rows.Clear to the UI thread and then ends.
                                // The posted Clear runs during the DoEvents pumping below or
                                // later, and any exception it raises is swallowed.
                                Thread clearRowsThread = new Thread(delegate()
                                {
                                    try
                                    {
                                        dgvFiles.BeginInvoke((MethodInvoker)delegate()
                                        {
                                            try
                                            {
                                                dgvFiles.Rows.Clear();
                                            }
                                            catch
                                            { }
                                        });
                                    }
                                    catch
                                    { }
                                });

                                // The loop pumps messages with DoEvents every 150 ms until the
                                // worker has ended, keeping the form responsive meanwhile.
                                clearRowsThread.Start();
                                while (clearRowsThread.IsAlive)
                                {
                                    try
                                    {
                                        Application.DoEvents();
                                        Thread.Sleep(150);
                                    }
                                    catch
                                    { }
                                }
                            }
                            catch
                            { }
                        #endregion

                        #region Ausgabegerät freigeben
                            try
                            {
                                // The field is set to null after disposing; the save handler
                                // checks it for null before use.
                                waveOutDevice.Dispose();
                                waveOutDevice = null;
                            }
                            catch
                            { }
                        #endregion

                        // Reset so that the next playtime display is not stopped at once.
                        stopshowPlaytime = false;
                        // _dateiListe gets one "artist|~|title|~|album|~|genre" entry for each row
                        // moved back from the favourites, and it is emptied together with the
                        // table.
                        _dateiListe.Clear();

                        #region Data und Liste löschen
                            try
                            {
                                // Clear removes the rows but keeps the columns, so rebinding shows
                                // an empty grid that still has its headers.
                                _theFileTable.Clear();
                                dgvFiles.DataSource = _theFileTable;
                            }
                            catch
                            {}
                        #endregion
                    }

                    // Runs whether or not the user confirmed.
                    labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count.ToString();
                }
            #endregion

            #region Leere Favoriten
                /// <summary>
                /// Asks for confirmation, then empties _favListe and _theFavTable, rebinds the
                /// favourites grid and sets the running total length to zero.
                /// </summary>
                private void tsButtonClearFavoritesDgv_Click(object sender, EventArgs e)
                {
                    try
                    {
                        if (MessageBox.Show("Wollen Sie die Favoritenliste (untere Liste) wirklich vollständig leeren?", "IxroRix Musor 3.0", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // _favListe is cleared together with the table.
                            _favListe.Clear();

                            _theFavTable.Clear();
                            dgvFavorites.DataSource = _theFavTable;

                            #region Dgv Gesamt wieder auf 0
                                try
                                    {
                                        // _GesamtlaengeDgvFavorites is the running total from
                                        // which the remove handler subtracts each moved row's
                                        // length.
                                        _GesamtlaengeDgvFavorites = TimeSpan.Zero;

                                        // The formatted total is overwritten at once by the fixed
                                        // text on the next line, so the label ends up as
                                        // "Gesamtlänge: 00:00:00".
                                        labelGesamtlaengeFavoriten.Text = "Gesamtlänge: " + string.Format("{0: HH:mm:ss}", default(DateTime) + _GesamtlaengeDgvFavorites);
                                        labelGesamtlaengeFavoriten.Text = "Gesamtlänge: 00:00:00";
                                    }
                                    catch 
                                    {
                                        // If resetting the total fails, the label is handed to
                                        // addMp3DurationFav.
                                        addMp3DurationFav();
                                    }
                            #endregion

                        }
                    }
                    catch
                    {}

                    // Counts grid rows, which are the filtered rows when an active search was not
                    // cleared by this click.
                    labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count.ToString();
                }
            #endregion

            #region Entferne Datei aus Dateiliste
            /// <summary>
            /// Removes the selected file-list rows from _theFileTable. A row is matched by its Guid
            /// when a search copy is shown and by its bound row otherwise. Both searches then run
            /// again so that the grids agree with the tables.
            /// </summary>
            private void tsButtonRemoveMp3_Click(object sender, EventArgs e)
                {
                    try
                    {
                        try
                        {
                            /* Wurden alle Einträge markiert, dann hat die folgende Route keinen Sinn */
                            if (this.dgvFiles.SelectedRows.Count == _theFileTable.Rows.Count)
                            {
                                // When the number of selected rows equals the number of rows in
                                // the table, the table is cleared in one step instead of row by
                                // row.
                                _theFileTable.Clear();
                                // The grid is rebound to the now empty table.
                                dgvFiles.DataSource = _theFileTable;

                            }
                            else
                            {

                                /* Zeilenweise löschen */
                                foreach (DataGridViewRow row in this.dgvFiles.SelectedRows)
                                {
                                    try
                                    {
                                        // searchActive is set by doSearchFiles. It is true while
                                        // the grid shows a filtered copy whose rows are not rows
                                        // of _theFileTable, so the source row has to be looked up.
                                        if (searchActive == true)
                                        {
                                            try
                                            {
                                                foreach (System.Data.DataRow dr in _theFileTable.Rows)
                                                {
                                                    try
                                                    {
                                                        // == on two object values compares references, so a
                                                        // match depends on the copy's cell holding the same
                                                        // Guid string object that doSearchFiles took from
                                                        // the source row.
                                                        if (dr[13] == row.Cells[13].Value)
                                                        {
                                                            _theFileTable.Rows.Remove(dr);
                                                        }
                                                    }
                                                    catch
                                                    { }
                                                }
                                            }
                                            catch
                                            { }
 
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Without a search, the grid is bound to
                                                // _theFileTable itself; the row's bound item is
                                                // its table row, also when a column is sorted.
                                                _theFileTable.Rows.Remove(((DataRowView)row.DataBoundItem).Row);
                                                try
                                                {
                                                    // The grid is rebound only while rows remain.
                                                    if (_theFileTable.Rows.Count > 0)
                                                    {
                                                        dgvFiles.DataSource = _theFileTable;
                                                    }
                                                }
                                                catch
                                                { }

                                            }
                                            catch
                                            { }
                                        

                                        }
                                    }
                                    catch
                                    { }
                                }
                            }

                        }
                        catch
                        {}

                        // Counted from the table, so it shows every file even while a search
                        // filters the grid.
                        labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count.ToString();


                        // Running the file search again rebuilds the filtered copy without the
                        // removed rows; with an empty search box it rebinds the full table.
                        doSearchFiles(_theFileTable, textBoxSuchenFileList, dgvFiles);
                        doSearchFavs(_theFavTable, textBoxSuchenFavList, dgvFavorites);
                    }
                    catch
                    {}
                }
            #endregion

            #region Erstelle m3u
            /// <summary>
            /// Writes each entry on its own line into a file with a fixed name in savePath. The
            /// save handler passes bare file names, so the playlist refers to the copies in that
            /// same folder.
            /// </summary>
            private void createM3U(String savePath, List<String> thePlaylist)
                {
                    // StreamWriter with a path creates the file, or overwrites one of the same
                    // name.
                    TextWriter  tw = new StreamWriter(System.IO.Path.Combine(savePath, "00_IxroRix_MuSor_Wiedergabeliste.m3u"));

                    foreach (String Eintrag in thePlaylist)
                    {
                        tw.WriteLine(Eintrag);
                    }

                    tw.Close();
                }
            #endregion

            #region Save Fav
            /// <summary>
            /// Stops playback, lets the user pick a target folder and copies each favourite's MP3
            /// into it, optionally numbered, along with the source file's attributes. Copied rows
            /// are pointed at the copies and failed rows turn red. An M3U playlist can be written,
            /// and the user can then clear the favourites.
            /// </summary>
            private void tsButtonSaveFavFiles_Click(object sender, EventArgs e)
                {
                    #region Stop Datei wiedergabe
                        try
                        {
                            // Device and reader are each checked for null, disposed and set to
                            // null, so this handler also works when nothing is playing.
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
                                stopshowPlaytime = true;
                                // Five pauses of 100 ms, half a second in all, with
                                // stopshowPlaytime set. Unlike the clear handler, no DoEvents runs
                                // in between, so the form does not repaint during the wait.
                                Thread.Sleep(100);
                                Thread.Sleep(100);
                                Thread.Sleep(100);
                                Thread.Sleep(100);
                                Thread.Sleep(100);
                            }
                            catch
                            {}
                        }
                        catch
                        {}
                    #endregion

                    #region Tread abschiessen
                        try
                        {
                            myVisualPlayingThread = null;
                        }
                        catch
                        { }
                    #endregion

                    try
                    {
                        // A new dialog per click, preset from the favourites folder setting below.
                        FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                        try
                        {
                            // Same "-1" rule as for the file folder, but read from and stored to
                            // the favourites setting.
                            String lastFavFolder = Configuration.GetLastFavFolder();
                            if (lastFavFolder != "-1")
                            {
                                folderBrowserDialog.SelectedPath = lastFavFolder;
                            }
                        }
                        catch
                        {}

                        System.Windows.Forms.DialogResult selectedFolder = folderBrowserDialog.ShowDialog();

                        // The bar is set up before the dialog result is checked, but it only
                        // advances for OK.
                        progressBarStatus.Style = ProgressBarStyle.Blocks;
                        progressBarStatus.Minimum = 0;
                        progressBarStatus.Maximum = dgvFavorites.Rows.Count;
                        progressBarStatus.Value   = 0;

                        List<String> thePlaylist = new List<String>();

                        // nr is the first playlist number. An empty box gives 0, which means no
                        // number prefix; text that Convert.ToInt32 cannot parse gives 1.
                        int nr = 1;

                        try
                        {
                            if (textBoxPlaylistStartwert.Text != String.Empty)
                            {
                                nr = Convert.ToInt32(textBoxPlaylistStartwert.Text);
                            }
                            else
                            {
                                nr = 0;
                            }
                        }
                        catch
                        {
                            nr = 1;
                        }

                        switch (selectedFolder)
                        {
                            case System.Windows.Forms.DialogResult.OK:
                                {
                                    // The chosen folder is stored before copying, so a later
                                    // dialog opens there even if copies fail.
                                    Configuration.StoreLastFavFolder(folderBrowserDialog.SelectedPath);

                                    String targetFolder = folderBrowserDialog.SelectedPath;
                                    foreach (DataGridViewRow row in dgvFavorites.Rows)
                                    {
                                        try
                                        {
                                            // The value follows the row position, so with 12
                                            // favourites it runs from 1 to 12.
                                            progressBarStatus.Value = row.Index + 1;
                                        }
                                        catch
                                        {}

                                        // Each row has its own try, so one failed copy does not
                                        // stop the others.
                                        try
                                        {
                                            String theNewFile = String.Empty;

                                            // The source path is rebuilt from the folder in cell 2
                                            // and the name in cell 1 plus ".mp3", which undoes the
                                            // extension stripping done when the row was listed.
                                            String dgvPath = System.IO.Path.Combine(row.Cells[2].Value.ToString(), row.Cells[1].Value.ToString() + ".mp3");
                                            // Reading the attributes fails for a source that no
                                            // longer exists, which sends the row to the catch that
                                            // colours it red.
                                            FileAttributes attributes = System.IO.File.GetAttributes(dgvPath);

                                            // Numbers are padded with zeros to the digit count of
                                            // the row count. With 12 favourites and nr 3 the copy
                                            // is named "03 - Name.mp3"; with 120 favourites it is
                                            // "003 - Name.mp3". With nr 0 the copy keeps its own
                                            // name.
                                            theNewFile = nr == 0 ? System.IO.Path.Combine(targetFolder, row.Cells[1].Value.ToString() + ".mp3") : System.IO.Path.Combine(targetFolder, nr.ToString().PadLeft( dgvFavorites.Rows.Count.ToString().Length, '0') + " - " + row.Cells[1].Value.ToString() + ".mp3");
                                            // The third argument, true, lets the copy overwrite a
                                            // file of the same name in the target folder.
                                            System.IO.File.Copy(dgvPath, theNewFile,true  );

                                            // From here on, the row's folder and name point at the
                                            // copy in the target folder.
                                            dgvFavorites.Rows[row.Index].Cells[2].Value = targetFolder;
                                            dgvFavorites.Rows[row.Index].Cells[1].Value = System.IO.Path.GetFileNameWithoutExtension(theNewFile);

                                            // The attributes read from the source before copying
                                            // are set on the new file.
                                            System.IO.File.SetAttributes(theNewFile, attributes);
                                            // Only the file name is stored, so the playlist uses
                                            // paths relative to the target folder.
                                            thePlaylist.Add(System.IO.Path.GetFileName(theNewFile));

                                            try
                                            {
                                                dgvFavorites.ClearSelection();
                                                // Scrolls to the last row after each copy;
                                                // exceptions from scrolling are ignored.
                                                dgvFavorites.FirstDisplayedScrollingRowIndex = dgvFavorites.Rows.Count - 1;
                                            }
                                            catch
                                            { }

                                            // DoEvents lets the grid and progress bar repaint
                                            // between copies.
                                            Application.DoEvents();
                                            Thread.Sleep(5);

                                            // Counting only when nr is above zero keeps 0 meaning
                                            // "unnumbered"; a negative start value is used
                                            // unchanged for every row.
                                            if (nr > 0)
                                            {
                                                nr++;
                                            }
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                // A row whose copy failed gets red text and no
                                                // playlist entry.
                                                dgvFavorites.Rows[row.Index].DefaultCellStyle.ForeColor = Color.Red;
                                            }
                                            catch
                                            {}
                                        }
                                    }

                                    try
                                    {
                                        // The playlist is written only when the box is checked,
                                        // and then includes only the rows copied successfully.
                                        if (checkBoxM3u.CheckState == CheckState.Checked)
                                        {
                                            createM3U(targetFolder, thePlaylist);
                                        }

                                    }
                                    catch
                                    {
                                    }

                                    #region Favoriten leeren
                                        try
                                            {
                                            // The default button is No, so Enter keeps the list.
                                            // Yes resets the list, the table and the total as the
                                            // clear-favourites button does.
                                            if (MessageBox.Show("Soll die Favoritenliste nun geleert werden?", "IxroRix Musor 3.0", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                                {
                                                    _favListe.Clear();
                                                    _theFavTable.Clear();
                                                    dgvFavorites.DataSource = _theFavTable;

                                                    try
                                                    {

                                                        // The total is reset together with the table.
                                                        _GesamtlaengeDgvFavorites = TimeSpan.Zero;

                                                        // Overwritten at once by the fixed text on the next
                                                        // line.
                                                        labelGesamtlaengeFavoriten.Text = "Gesamtlänge: " + string.Format("{0: HH:mm:ss}", default(DateTime) + _GesamtlaengeDgvFavorites);

                                                        labelGesamtlaengeFavoriten.Text = "Gesamtlänge: 00:00:00";
                                                    }
                                                    catch
                                                    {
                                                        // If resetting the total fails, addMp3DurationFav is
                                                        // called.
                                                        addMp3DurationFav();
                                                    }
                                                }
                                            }
                                            catch
                                            {}
                                    #endregion
                                        break;
                                }
                            
                        }
                    }
                    catch
                    {}

                    // The counter is updated whatever the dialog result.
                    labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count.ToString();
                }

                #endregion

            #region Entferne Datei aus Favoritenliste
                /// <summary>
                /// Moves the selected favourites back to the file list. Each row is read from grid
                /// cells 1 to 12 into a dgvMp3File and added to _theFileTable with a new Guid and
                /// to _dateiListe. It is then removed from _theFavTable, and its length is
                /// subtracted from the running total.
                /// </summary>
                private void tsButtonRemoveFileFromFavList_Click(object sender, EventArgs e)
                {
                    try
                    {
                        foreach (DataGridViewRow row in this.dgvFavorites.SelectedRows)
                        {
                            try
                            {
                                dgvMp3File mp3File = null;
                                // Each cell value goes through ToString, so a cell whose Value is
                                // null throws, and the catch below skips this row without moving
                                // it.
                                mp3File = new dgvMp3File(dgvFavorites.Rows[row.Index].Cells[1].Value.ToString(),  //Name
                                                         dgvFavorites.Rows[row.Index].Cells[2].Value.ToString(),  //Pfad  
                                                         dgvFavorites.Rows[row.Index].Cells[3].Value.ToString(),  //Größe
                                                         dgvFavorites.Rows[row.Index].Cells[4].Value.ToString(),  //Erstelldatum 
                                                         dgvFavorites.Rows[row.Index].Cells[5].Value.ToString(),  //Änderungsdatum
                                                         dgvFavorites.Rows[row.Index].Cells[6].Value.ToString(),  //Länge
                                                         dgvFavorites.Rows[row.Index].Cells[7].Value.ToString(),  //Bitrate
                                                         dgvFavorites.Rows[row.Index].Cells[8].Value.ToString(),  //Interpret
                                                         dgvFavorites.Rows[row.Index].Cells[9].Value.ToString(),  //Titel
                                                         dgvFavorites.Rows[row.Index].Cells[10].Value.ToString(), //Album
                                                         dgvFavorites.Rows[row.Index].Cells[11].Value.ToString(), //Track#
                                                         dgvFavorites.Rows[row.Index].Cells[12].Value.ToString()  //Genre
                                                         );

                                // A fresh Guid is made here, so the row gets a new identity in the
                                // file list, not the one it had in the favourites.
                                _theFileTable.Rows.Add(new Object[] { Resources.MusicIcon, mp3File.Name, mp3File.Pfad, mp3File.Groesse, mp3File.Erstelldatum, mp3File.Aenderungsdatum, mp3File.Laenge, mp3File.Bitrate, mp3File.Interpret, mp3File.Titel, mp3File.Album, mp3File.TrackNr, mp3File.Genre, Guid.NewGuid().ToString() });
                                // Fields are joined with "|~|": for artist A, title T, album B and
                                // genre G the entry is "A|~|T|~|B|~|G".
                                _dateiListe.Add(mp3File.Interpret + "|~|" + mp3File.Titel + "|~|" + mp3File.Album + "|~|" + mp3File.Genre);
 
                                
                                // Rebinding after each moved row keeps the upper grid current
                                // during the loop.
                                dgvFiles.DataSource = _theFileTable;


                                try
                                {
                                    // searchActiveFav is set by doSearchFavs while the favourites
                                    // grid shows a filtered copy. The source row is then found by
                                    // the Guid in column 13, with the same reference comparison as
                                    // the file-list removal.
                                    if (searchActiveFav == true)
                                    {
                                        try
                                        {
                                            foreach (System.Data.DataRow dr in _theFavTable.Rows)
                                            {
                                                try
                                                {
                                                    if (dr[13] == row.Cells[13].Value)
                                                    {
                                                        _theFavTable.Rows.Remove(dr);
                                                    }
                                                }
                                                catch
                                                { }
                                            }
                                        }
                                        catch
                                        { }

                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Without a search, the grid row's bound item is its
                                            // table row, also when a column is sorted.
                                            _theFavTable.Rows.Remove(((DataRowView)row.DataBoundItem).Row);
                                            // The favourites grid is rebound only while rows
                                            // remain in the table.
                                            try
                                            {
                                                if (_theFavTable.Rows.Count > 0)
                                                {
                                                    dgvFavorites.DataSource = _theFavTable;
                                                }
                                            }
                                            catch
                                            { }
                                        }
                                        catch
                                        { }
 
                                    }
                                }
                                catch
                                {}
                            }
                            catch
                            {

                            }

                            /* Dgv Gesamt ändern */
                            try
                            {
                                // The length is subtracted while rows remain. Once the grid is
                                // empty, the label is set to zero and the table is cleared
                                // instead.
                                if (dgvFavorites.Rows.Count > 0)
                                {
                                    // Cell 6 must parse as a TimeSpan: a total of 00:10:00 minus
                                    // "00:03:30" leaves 00:06:30. An empty or unparsable length
                                    // throws, and the catch calls addMp3DurationFav.
                                    TimeSpan delLength =  TimeSpan.Parse(row.Cells[6].Value.ToString());
                                    _GesamtlaengeDgvFavorites -= delLength;

                                    // The format has a space before HH, which ends up in the
                                    // label: the result reads "Gesamtlänge:  00:06:30", with two
                                    // spaces.
                                    labelGesamtlaengeFavoriten.Text = "Gesamtlänge: " + string.Format("{0: HH:mm:ss}", default(DateTime) + _GesamtlaengeDgvFavorites);
                                }
                                else
                                {
                                    // The total field itself is not reset in this branch; only the
                                    // label and the table are.
                                    labelGesamtlaengeFavoriten.Text = "Gesamtlänge: 00:00:00";
                                    _theFavTable.Clear();
                                    dgvFavorites.DataSource = _theFavTable;
                                }
                            }
                            catch 
                            {
                                addMp3DurationFav();
                            }
                        }

                        // Both searches run again once all selected rows are moved, so a
                        // filtered view reflects them; rebinding inside the loop would detach
                        // the selected rows still to come.
                        doSearchFiles(_theFileTable, textBoxSuchenFileList, dgvFiles);
                        doSearchFavs(_theFavTable, textBoxSuchenFavList, dgvFavorites);

                        // Renumbers column 0 after the removals: the row index padded to five
                        // digits, so the first row reads "00000" and the eighth "00007".
                        foreach (DataGridViewRow row in dgvFavorites.Rows)
                        {
                            try
                            {
                                dgvFavorites.Rows[row.Index].Cells[0].Value = row.Index.ToString().PadLeft(5, '0');
                            }
                            catch
                            { }
                        }

                    }
                    catch
                    {}

                    // Both counters are refreshed, because rows moved from one list to the other.
                    labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count.ToString();

                    labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count.ToString();
                }
            #endregion
        #endregion

        #region Search
            #region Dgv Files und Fav
                /// <summary>
                /// Builds a filtered copy of dataTable from the text in theTextBox and binds
                /// theView to it, or binds the full _theFileTable when the box is empty. The
                /// matching runs on the UI thread: the worker thread only posts the search with
                /// BeginInvoke and ends, while this method pumps messages until the worker has
                /// finished.
                /// </summary>
                private void doSearchFiles(DataTable dataTable, TextBox theTextBox, DataGridView theView)
                {
                    try
                    {
                        // The priority is raised for the search; each branch of the posted
                        // delegate and the outer catch set it back to Normal.
                        _SearchThread = null;
                        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;
                    }
                    catch
                    {
                    }

                    try
                    {
                        _SearchThread = new System.Threading.Thread(delegate()
                        {
                            List<int> rowsToDelete = new List<int>();

                            String actualSearch = theTextBox.Text;

                            theTextBox.BeginInvoke((MethodInvoker)delegate()
                                {
                                    #region Suche
                                    try
                                    {
                                        // A non-empty box switches to a search copy; LongCount
                                        // here counts the characters of the text.
                                        if (theTextBox.Text.LongCount() > 0)
                                        {
                                            // searchActive holds the file list's search state,
                                            // searchActiveFav the favourites'. searchInFiles
                                            // tells which list was searched last.
                                            searchActive = true;
                                            // The copy has 14 columns, matching the 14 values the
                                            // open-folder handler adds per row and starting with a
                                            // Bitmap column for the icon, so reads by index, such
                                            // as column 13, work on either table.
                                            System.Data.DataTable dgvTable = new DataTable("SEARCH TABLE");

                                            // searchInFiles true marks the file list as the list
                                            // searched last.
                                            searchInFiles = true;

                                            dgvTable.Columns.Add(" ", typeof( Bitmap));
                                            dgvTable.Columns.Add("Name");
                                            dgvTable.Columns.Add("Pfad");
                                            dgvTable.Columns.Add("Größe");
                                            dgvTable.Columns.Add("Erstelldatum");
                                            dgvTable.Columns.Add("Änderungsdatum");
                                            dgvTable.Columns.Add("Länge");
                                            dgvTable.Columns.Add("Bitrate");
                                            dgvTable.Columns.Add("Interpret");
                                            dgvTable.Columns.Add("Titel");
                                            dgvTable.Columns.Add("Album");
                                            dgvTable.Columns.Add("Track #");
                                            dgvTable.Columns.Add("Genre");
                                            dgvTable.Columns.Add("Guid");

                                            foreach ( DataRow row in dataTable.Rows)
                                            {
                                                // Case-insensitive substring match on the name and
                                                // on columns 8 to 11 (artist, title, album, track);
                                                // the genre in column 12 is not searched. Searching
                                                // "beat" keeps a row named "Beatles - Help" and one
                                                // whose artist is "The Beatles".
                                                if (row[1].ToString().ToLower().Contains(theTextBox.Text.ToLower()) ||
                                                    row[8].ToString().ToLower().Contains(theTextBox.Text.ToLower()) ||
                                                    row[9].ToString().ToLower().Contains(theTextBox.Text.ToLower()) ||
                                                    row[10].ToString().ToLower().Contains(theTextBox.Text.ToLower()) ||
                                                    row[11].ToString().ToLower().Contains(theTextBox.Text.ToLower()))
                                                {
                                                    // Values are copied one by one, including the Guid
                                                    // in column 13 that the remove handlers use to find
                                                    // the source row again.
                                                    dgvTable.Rows.Add(new Object[] { row[0], row[1], row[2], row[3], row[4], row[5], row[6], row[7], row[8], row[9], row[10], row[11], row[12], row[13] });
                                                }
                                            }
                                            // The view now shows the copy, so edits to its rows do
                                            // not reach dataTable.
                                            theView.DataSource = dgvTable;
                                            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;
                                        }
                                        else if (theTextBox.Text.LongCount() == 0)
                                        {
                                            searchActive = false;
                                            // An empty box goes back to the full table and clears
                                            // searchActive, so the remove handler again deletes
                                            // bound rows directly.
                                            theView.DataSource = _theFileTable;
                                            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;

                                        }
                                    }
                                    catch
                                    {
                                        // Any error during filtering falls back to _theFileTable,
                                        // whatever table was passed in.
                                        theView.DataSource = _theFileTable;
                                        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;

                                    }//End Suche
                                    #endregion
                                });
                        });

                        // The loop waits for the worker while DoEvents lets the posted search run.
                        // The worker can end before the search has run, and the queued search then
                        // runs after this method returns.
                        _SearchThread.Start();
                        while (_SearchThread.IsAlive)
                        {
                            Application.DoEvents();
                            Thread.Sleep(1);
                        }
                    }
                    catch
                    {
                        // An exception from creating or starting the worker also falls back to the
                        // full file table.
                        theView.DataSource = _theFileTable;
                        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;
                    }


                }

                /// <summary>
                /// Works like doSearchFiles but for the favourites grid, using searchActiveFav and
                /// _theFavTable in place of searchActive and _theFileTable.
                /// </summary>
                private void doSearchFavs(DataTable dataTable, TextBox theTextBox, DataGridView theView)
                {
                    try
                    {
                        _SearchThread = null;
                        // As in doSearchFiles, the priority is raised here and put back to Normal
                        // by the posted delegate or the outer catch.
                        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;
                    }
                    catch
                    {}

                    try
                    {
                        _SearchThread   = new System.Threading.Thread(delegate()
                        {
                            List<int> rowsToDelete = new List<int>();

                            String actualSearch = theTextBox.Text;

                            theTextBox.BeginInvoke((MethodInvoker)delegate()
                            {
                                #region Suche
                                try
                                {
                                    // Non-empty text builds a filtered copy; empty text rebinds
                                    // the full favourites table.
                                    if (theTextBox.Text.LongCount() > 0)
                                    {
                                        searchActiveFav = true;
                                        System.Data.DataTable dgvTable = new DataTable("SEARCH TABLE");

                                        // searchInFiles false marks the favourites as the list
                                        // searched last.
                                        searchInFiles = false;

                                        // Column 0 is the plain "#" text column, where the
                                        // favourites keep their five-digit row number, instead of
                                        // the file list's Bitmap icon column.
                                        dgvTable.Columns.Add("#");
                                        dgvTable.Columns.Add("Name");
                                        dgvTable.Columns.Add("Pfad");
                                        dgvTable.Columns.Add("Größe");
                                        dgvTable.Columns.Add("Erstelldatum");
                                        dgvTable.Columns.Add("Änderungsdatum");
                                        dgvTable.Columns.Add("Länge");
                                        dgvTable.Columns.Add("Bitrate");
                                        dgvTable.Columns.Add("Interpret");
                                        dgvTable.Columns.Add("Titel");
                                        dgvTable.Columns.Add("Album");
                                        dgvTable.Columns.Add("Track #");
                                        dgvTable.Columns.Add("Genre");
                                        dgvTable.Columns.Add("Guid");

                                        foreach (DataRow row in dataTable.Rows)
                                        {
                                            // Same match rule as the file search: name, artist,
                                            // title, album and track, ignoring case.
                                            if (row[1].ToString().ToLower().Contains(theTextBox.Text.ToLower()) ||
                                                row[8].ToString().ToLower().Contains(theTextBox.Text.ToLower()) ||
                                                row[9].ToString().ToLower().Contains(theTextBox.Text.ToLower()) ||
                                                row[10].ToString().ToLower().Contains(theTextBox.Text.ToLower()) ||
                                                row[11].ToString().ToLower().Contains(theTextBox.Text.ToLower()))
                                            {
                                                dgvTable.Rows.Add(new Object[] { row[0], row[1], row[2], row[3], row[4], row[5], row[6], row[7], row[8], row[9], row[10], row[11], row[12], row[13] });
                                            }
                                        }
                                        // The favourites grid now shows the copy.
                                        theView.DataSource = dgvTable;
                                        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;
                                    }
                                    else if (theTextBox.Text.LongCount() == 0)
                                    {
                                        searchActiveFav    = false;
                                        // An empty box clears searchActiveFav, so the favourites
                                        // remove handler goes back to removing bound rows
                                        // directly.
                                        theView.DataSource = _theFavTable;
                                        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;


                                    }
                                }
                                catch
                                {
                                    // Any error during filtering falls back to _theFavTable.
                                    theView.DataSource = _theFavTable;
                                    Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;

                                }//End Suche
                                #endregion
                                    
                            });
                        });


                        // Same wait as in doSearchFiles: DoEvents pumps messages until the worker
                        // ends, and the posted search may run during or after the loop.
                        _SearchThread.Start();
                        while (_SearchThread.IsAlive)
                        {
                            Application.DoEvents();
                            Thread.Sleep(1);
                        }
                    }
                    catch
                    {
                        theView.DataSource = _theFavTable;
                        Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;
                    }
                }
                 
            #endregion

            #region Suche Dgv
                /// <summary>
                /// The file list is searched through KeyUp and its timer, not on each text change.
                /// </summary>
                private void textBoxSuchenFileList_TextChanged(object sender, EventArgs e)
                {
                }

                private void textBoxSuchenFavList_TextChanged(object sender, EventArgs e)
                {
                    // The favourites search runs at once on every change of the box text.
                    doSearchFavs(_theFavTable, textBoxSuchenFavList, dgvFavorites);
                }

                /* Verzögertes durchsuchen */
                private void searchFileListTimer_Elapsed(object sender, EventArgs e)
                {
                    // Stopping the timer first makes the search run once per pause in typing, not
                    // again on every interval.
                    searchFileListTimer.Stop();
                    doSearchFiles(_theFileTable, textBoxSuchenFileList, dgvFiles);
                }

                private void textBoxSuchenFileList_KeyUp(object sender, KeyEventArgs e)
                {
                    // Each key restarts the timer, so typing "abc" quickly gives one search, after
                    // the last key, once the timer interval has passed with no further key.
                    searchFileListTimer.Stop();
                    searchFileListTimer.Start();
                }

                private void searchFavListTimer_Elapsed(object sender, EventArgs e)
                {
                    // Only stops the timer; the favourites search itself comes from TextChanged.
                    searchFavListTimer.Stop();
                }

                private void textBoxSuchenFavList_KeyUp(object sender, KeyEventArgs e)
                {
                    // Restarts the favourites timer on each key, but its Elapsed handler only
                    // stops it again.
                    searchFavListTimer.Stop();
                    searchFavListTimer.Start();

                }

            #endregion


        #endregion

        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();

        }
    }
}
