/*
 * Handles the help menu and the favourites grid of the main window. The help items read the
 * licence to set demo or edition state and the window title, and open the release notes, licence
 * terms and about dialogs. The favourites part moves every listed MP3 into a chosen folder, with
 * optional numbered names and an M3U list, and plays a row on Return. It seeks with the arrow
 * keys, and on Delete hands selected rows back to the file table. Durations and the running total
 * in _GesamtlaengeDgvFavorites are rebuilt by addMp3DurationFav as a fallback when the direct
 * label update or the subtraction of a deleted row's length fails. The player fields
 * waveOutDevice, audioFileReader, stopshowPlaytime and myVisualPlayingThread are shared with the
 * rest of the form and are torn down before a move or a new playback.
 */
using IxroRix.MuSor.Framework.Functions;
using IxroRix.MuSor.Framework.Classes;
using IxroRix.Credentials.Forms;
using IxroRix.Credentials.Functions;
using IxroRix.License.ControlV3.Functions;
using IxroRix.License.Verifier;
using IxroRix.MuSor.Framework.Properties;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IxroRix.MuSor.Framework.Forms
{
    public partial class MainApplication : System.Windows.Forms.Form
    {
        #region "Methoden"

        #region "Controls + Events"

        //##########################################################################################
        #region "Lizenzierungsliste"

        private void vollversionAktivierenToolStripMenuItem_Click(
                                                                   object sender, 
                                                                   EventArgs e
                                                                 )
        {

            /*
             *
             * DEMO-/Vollversion rückmelden
             * 
             */
            #region "DEMO-/Vollversion rückmelden"
            try
            {
                // The splash image is copied into a new Bitmap, and the icon is requested at 32 by
                // 32 pixels, before both go to the activation dialog.
                Bitmap imgAbout = new Bitmap(Resources.SplashScreen2);
                Icon icoAbout = new Icon(Resources.Icon, new Size(32, 32));

                // Activation is handed to aktiviereVollversion with the product name, the
                // executing assembly's version twice, the images and fixed settings. Any exception
                // from it is swallowed, so the edition check below still runs.
                aktiviereVollversion.AktiviereVollversion("IxroRix Musor 3.0",
                                                          System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                                                          imgAbout,
                                                          icoAbout,
                                                          1,
                                                          1,
                                                          System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),// title_box_product_version
                                                          8, //änhlichnameexecheck
                                                          false,
                                                          30,
                                                          "<PASSWORD>",
                                                          "http://license.example/lic.php",
                                                          "<SECRET_KEY>",
                                                          false
                                                         );
            }
            catch
            {
            }
            #endregion

            #region "Versionsbestimmung und danach ausgeben"

            try
            {
                try
                {
                    // Index i of this list is the edition name for EditionsCode i. Slot 0 is
                    // empty, so the codes 1, 2 and 3 map to Standard, Professional and Ultimate.
                    List<string> editionsListe = new List<string>();
                    editionsListe.Add("");
                    editionsListe.Add("Standard");
                    editionsListe.Add("Professional");
                    editionsListe.Add("Ultimate");

                    LicenseObject Lizenzdaten = null;
                    try
                    {
                        // The licence is fetched by LicenseParameters.getLicense from
                        // LicenseData.IxroRixLicenseProjektPath and decoded by
                        // VerfyLicense.GetLicenseValues. A null result or any exception here leads
                        // to demo mode.
                        Lizenzdaten = VerfyLicense.GetLicenseValues(LicenseParameters.getLicense(LicenseData.IxroRixLicenseProjektPath, 8));
                        if (Lizenzdaten != null)
                        {
                            int version = 0;
                            version = Lizenzdaten.EditionsCode;
                            // Only codes 1 to 3 change state; for example, code 2 clears _isDemo
                            // and sets the title to IxroRix MuSor Professional. Any other code,
                            // such as 0 or 4, leaves both _isDemo and the title as they were.
                            if (version == 1)
                            {
                                _isDemo = false;
                                this.Text = "IxroRix MuSor " + editionsListe[version];
                            }
                            if (version == 2)
                            {
                                _isDemo = false;
                                this.Text = "IxroRix MuSor " + editionsListe[version];
                            }
                            if (version == 3)
                            {
                                _isDemo = false;
                                this.Text = "IxroRix MuSor " + editionsListe[version];
                            }
                        }
                        else
                        {
                            _isDemo = true;
                            this.Text = "IxroRix MuSor Demo";
                        }
                    }
                    catch
                    {
                        // An exception while reading or decoding the licence is treated like a
                        // missing licence: demo flag on and demo title.
                        _isDemo = true;
                        this.Text = "IxroRix MuSor Demo";
                    }
                }
                catch
                {
                    _isDemo = true;
                    this.Text = "IxroRix MuSor Demo";                    
                }                
            }
            catch
            {
            }
            #endregion //Versionsbestimmung und danach ausgeben
        }
        /// <summary>
        /// Opens the release notes as a modal dialog and frees the form once it is closed.
        /// </summary>
        private void releaseNotesToolStripMenuItem_Click(
                                                           object sender, 
                                                           EventArgs e
                                                        )
        {            
            Bitmap imgAbout = new Bitmap(Resources.SplashScreen2);
            // Here the icon resource is passed as it is, without the 32 by 32 resizing used for
            // the activation dialog.
            Icon icoAbout = Resources.Icon;

            releaseNotesForm showReleaseNotesForm = 
                new releaseNotesForm("IxroRix Musor 3.0",
                                    icoAbout,
                                    "",
                                    true,
                                    "ReleaseNotes");

            // ShowDialog blocks until the window closes. A form shown modally is not disposed on
            // closing, so Close and Dispose release it here.
            showReleaseNotesForm.ShowDialog();
            showReleaseNotesForm.Close();
            showReleaseNotesForm.Dispose();

        }

        /// <summary>
        /// Opens the licence and usage terms named by the PDF file name for this product.
        /// </summary>
        private void lizenzIndNutzungsbedingungenToolStripMenuItem_Click(
                                                                           object sender, 
                                                                           EventArgs e
                                                                        )
        {
            zeigeLizenzUndNutzungsbedingungen.ZeigeLizenzUndNutzungsbedingungen(
                                                                        "IxroRix Musor 3.0",
                                                                        "Lizenz- und Nutzungsbedingungen IxroRix.pdf",
                                                                        false //true = Fehlermeldung anzeigen, false = keine Fehlermeldung!!!
                                                                    );
        }

        private void überToolStripMenuItem_Click(
                                                    object sender, 
                                                    EventArgs e
                                                )
        {    
            #region "Über-Box bilden"

            // Version.ToString gives all four parts of the executing assembly's version: major,
            // minor, build and revision.
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            aboutForm showAboutInfo = 
                new aboutForm("IxroRix",                           //Firmenname
                              "IxroRix Musor 3.0",                 //Produktname
                              "2014",                               //Copyright
                              "www.vendor.example",                 //URL
                              "info@vendor.example",                //EMAIL
                              Resources.SplashScreen2,              //ProduktImage
                              Resources.Icon,                       //Icon
                              "Über IxroRix MuSor",                //Title
                              version
                              );

            // The about box is modal; after it closes it is closed and disposed explicitly, as
            // with the release notes.
            showAboutInfo.ShowDialog();
            showAboutInfo.Close();
            showAboutInfo.Dispose();

            #endregion //Über-Box bilden
        }

        #endregion
        //##########################################################################################


        //------------------------------------------------------------------------------------------
        #region "dgvFavorites"

        private void tsButtonMoveFavFiles_Click(
                                                  object sender, 
                                                  EventArgs e
                                               )
        {

            #region "aktiven Player-Prozess stoppen"
            // Playback is torn down before any file is moved, since an open reader may still hold
            // the current MP3 and make File.Move on it fail.
            try
            {
                // Stop and Dispose are guarded separately, so a failing Stop still lets the device
                // be disposed and the field cleared.
                if ( waveOutDevice != null )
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

                // The reader is disposed after the output device that was reading from it.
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

                #region "Player-Zeitanzeige-Prozeß beenden"
                try
                {
                    // The stop flag is set, and then the UI thread blocks for five sleeps of 100
                    // ms, about half a second, before the thread reference is dropped. The thread
                    // is neither joined nor aborted, only dereferenced.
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
                #endregion //"Player-Zeitanzeige-Prozeß beenden"


            }
            catch
            {
            }
            #endregion //aktiven Player-Prozess stoppen


            #region "Ordner- und Datei-Dialog führen"
            try
            {
                // The dialog starts in the folder stored by the last move. The stored value -1
                // means no folder is known, and the dialog keeps its default start folder.
                FolderBrowserDialog tmp_folder_browser_Dialog = new FolderBrowserDialog();

                string lastFavFolder;
                
                try 
                {
                    // Reading the stored folder is guarded, so a failure just leaves the dialog at
                    // its default.
                    lastFavFolder = Configuration.GetLastFavFolder();
                    if ( lastFavFolder != "-1" )
                    {
                        tmp_folder_browser_Dialog.SelectedPath = lastFavFolder;
                    }
                }
                catch
                {
                }
            

                // The progress bar setup and the file list below run even when the dialog is
                // cancelled; only the OK branch moves files.
                DialogResult tmpDRfolder = tmp_folder_browser_Dialog.ShowDialog();

                progressBarStatus.Style = ProgressBarStyle.Blocks;
                progressBarStatus.Minimum = 0;
                // One step per favourites row: with 40 rows the bar runs from 0 to 40, and row
                // index 39 sets it to 40.
                progressBarStatus.Maximum = dgvFavorites.Rows.Count;
                progressBarStatus.Value = 0;

                List<string> dateiListe = new List<string>();


                #region "Ordner- und Datei-Dialog führen und drin bleiben"
                // Cancelling skips the moves, the M3U and the clear question, but the track
                // counter at the end is still refreshed.
                if ( tmpDRfolder == DialogResult.OK )
                {
                    #region "Dateien verschieben"
                    
                    string verschiebeOrdner = tmp_folder_browser_Dialog.SelectedPath;
                
                    // The chosen folder is stored right away, before any file is moved, so it is
                    // remembered even if every move fails.
                    Configuration.StoreLastFavFolder(tmp_folder_browser_Dialog.SelectedPath);

                    // tmpStart decides naming. An empty start box gives 0, which keeps the
                    // original names. A number is the first prefix, and text that does not convert
                    // falls back to 1. A negative start is used unchanged for every row, since
                    // only positive values are counted up.
                    int tmpStart = 1 ;
                    try
                    {
                        if(textBoxPlaylistStartwert.Text != string.Empty)
                        {
                            tmpStart = Convert.ToInt32(textBoxPlaylistStartwert.Text);
                        }
                        else
                        {
                            tmpStart = 0;
                        }
                    }
                    catch
                    {
                        tmpStart = 1;
                    }


                    #region "Dateien verschieben"
                    // Rows are taken in grid order, so in a sorted grid the files are numbered in
                    // the displayed order.
                    foreach (DataGridViewRow row in dgvFavorites.Rows)
                    {

                        #region "ProgressBar"
                        try
                        {
                            progressBarStatus.Value = row.Index + 1;
                        }
                        catch
                        {
                        }
                        #endregion //"ProgressBar"

                        #region "Datei verschieben"
                        try
                        {
                            // The source is folder cell 2 plus name cell 1 plus .mp3.
                            // GetAttributes throws for a missing file, which sends the row to the
                            // red-text catch before anything is moved.
                            string currentMp3File = Path.Combine(row.Cells[2].Value.ToString(), row.Cells[1].Value.ToString() + ".mp3");

                            FileAttributes fa = File.GetAttributes(currentMp3File);
                            

                            string moveToMp3File = string.Empty;

                            // With tmpStart 0, the file keeps its own name in the new folder.
                            if (tmpStart == 0)
                            {
                                moveToMp3File = Path.Combine(verschiebeOrdner, row.Cells[1].Value.ToString() + ".mp3");
                            }
                            else
                            {
                                // The prefix is padded to as many digits as the row count has.
                                // With 120 rows and tmpStart 7, the file becomes 007 - name.mp3;
                                // with 9 rows it becomes 7 - name.mp3.
                                moveToMp3File = Path.Combine(verschiebeOrdner, tmpStart.ToString().PadLeft(dgvFavorites.Rows.Count.ToString().Length, '0') + " - " + row.Cells[1].Value.ToString() + ".mp3");
                            }

                            // File.Move throws if the target name already exists, so a name clash
                            // marks the row red and leaves the file where it was.
                            File.Move(currentMp3File, moveToMp3File);
                            // The row is pointed at the new folder and name so later playback and
                            // duration reads find the moved file.
                            dgvFavorites.Rows[row.Index].Cells[2].Value = verschiebeOrdner;
                            // Cell 1 takes the new name without its extension, so a numbered file
                            // is listed with its prefix, for example 007 - name.
                            dgvFavorites.Rows[row.Index].Cells[1].Value = Path.GetFileNameWithoutExtension(moveToMp3File);

                            // The attributes read before the move are written back onto the moved
                            // file.
                            File.SetAttributes(moveToMp3File, fa);

                            // Only files that were moved go into the list handed to createM3U, in
                            // move order and as bare file names without a folder.
                            dateiListe.Add(Path.GetFileName(moveToMp3File));


                            #region "Markierung des CurrentRow-Element bewegen - serviceFriendkeit"
                            try
                            {
                                // The selection is cleared and the grid is scrolled to its last
                                // row; a failure here does not count as a failed move.
                                dgvFavorites.ClearSelection();
                                dgvFavorites.FirstDisplayedScrollingRowIndex = dgvFavorites.Rows.Count - 1;
                            }
                            catch
                            {
                            }
                            #endregion //"Markierung des CurrentRow-Element bewegen - serviceFriendkeit"


                            #region "DoEvents - screenUpdate derweil der Schleifenarbeit"
                            // DoEvents lets the window repaint and the progress bar advance during
                            // the loop. It also lets other queued input run before the next row is
                            // handled.
                            Application.DoEvents();
                            Thread.Sleep(5);
                            #endregion //"DoEvents - screenUpdate derweil der Schleifenarbeit"
                        }
                        catch
                        {

                            #region "dann roten Text in der Zeile für diesen Song setzen"
                            try
                            {
                                // A row whose move failed at any step is shown in red. Its cells
                                // keep the old folder and name unless the failure came after they
                                // were updated, as with SetAttributes.
                                dgvFavorites.Rows[row.Index].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                            }
                            catch
                            {
                            }
                            #endregion //"dann roten Text in der Zeile für diesen Song setzen"
                        }
                        #endregion //"Datei verschieben"


                        #region "Zeilenzähler Playlist hoch"
                        // The counter also advances for failed rows, so a failed row leaves a gap
                        // in the numbering: with start 1 and the second row failing, the files get
                        // 1 and 3.
                        if ( tmpStart > 0 )
                        {
                            tmpStart++;
                        }
                        #endregion //"Zeilenzähler Playlist hoch"
                    }
                    #endregion //"Dateien verschieben"
                    
                    #endregion //Dateien verschieben

                    #region "M3U anlegen"
                    // The M3U is written into the target folder only when the box is checked. A
                    // failure there is ignored, and the clear question still follows.
                    try
                    {
                        if(checkBoxM3u.CheckState == CheckState.Checked)
                        {
                            createM3U(verschiebeOrdner,dateiListe);
                        }
                    }
                    catch
                    {
                    }
                    #endregion //M3U anlegen

                    #region "Folgeaktion nachfragen"

                    #region "Ja - Einträge in dgvFavorites löschen - Source-DGV-Table formatieren"
                    
                    #region "Source-DGV-Table formatieren"
                    // The question defaults to No. Only on Yes are _favListe and _theFavTable
                    // cleared and the empty table rebound, so moved files leave the favourites
                    // only then.
                    try
                    {
                        //abfrage Folgeaktion...
                        if ( MessageBox.Show("Soll die Favoritenliste nun geleert werden?",
                                                "IxroRix Musor 3.0",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button2
                                              ) == DialogResult.Yes 
                           )
                        {
                            //Clear _favListe
                            _favListe.Clear();

                            //Clear _theFavTable
                            _theFavTable.Clear();

                            //dgvFavorites neu binden
                            dgvFavorites.DataSource = _theFavTable;


                            #region "Gesamtlänge - Formatieren..."
                            // The total goes back to zero, and the label ends up with the literal
                            // zero text. addMp3DurationFav runs only if setting the label throws.
                            try
                            {
                                //berechne Gesamtlänge
                                _GesamtlaengeDgvFavorites = TimeSpan.Zero;

                                labelGesamtlaengeFavoriten.Text = "Gesamtlänge: " + string.Format("{0: HH:mm:ss}", new DateTime() + _GesamtlaengeDgvFavorites);

                                labelGesamtlaengeFavoriten.Text = "Gesamtlänge: 00:00:00";
                            }
                            catch
                            {
                                //Titellängenanzeige ausführen
                                addMp3DurationFav();
                            }
                            #endregion //Gesamtlänge - Formatieren...
                        }
                        #endregion //Source-DGV-Table formatieren
                    }
                    #endregion //Ja - Einträge in dgvFavorites löschen

                    #region "Fehler - tue nichts..."
                    catch
                    {
                    }
                    #endregion //Fehler - tue nichts...

                    #endregion //Folgeaktion nachfragen
                }
                #endregion //Ordner- und Datei-Dialog führen und drin bleiben
            }
            catch
            {
            }
            #endregion //Ordner- und Datei-Dialog führen


            // The track counter is refreshed on every path, including after a cancelled dialog or
            // a swallowed error.
            labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count.ToString() ;



        }

        #region "Titellängen Favoriten"
        /// <summary>
        /// The thread only posts the work back to the grid's UI thread with BeginInvoke. The total
        /// is reset and the MP3 files are read there, one row after another.
        /// </summary>
        private void addMp3DurationFav()
        {
            try
            {
                // Every call replaces durationFavThread with a new thread. That thread only queues
                // the delegate and ends, so all file reads run on the UI thread and block it while
                // the loop runs.
                this.durationFavThread = new Thread( () =>
                        {
                        // One reader variable serves all rows; each reader is disposed as soon as
                        // its length has been read.
                        NAudio.Wave.Mp3FileReader tempreader = null;

                            dgvFavorites.BeginInvoke(new Action(
                            () =>
                            {
                                // The total is reset right before the rows are summed again, so
                                // repeated calls do not add up twice.
                                _GesamtlaengeDgvFavorites = TimeSpan.Zero;
                                try
                                {
                                    foreach (DataGridViewRow row in dgvFavorites.Rows)
                                    {
                                        string tmpTrackLaenge = string.Empty;

                                        try
                                        {

                                            #region "Mp3-Datei-Länge auslesen und saven ins dgv-subitem (0) - manual addon..."
                                            // The path joins cell 2, a backslash, cell 1 and .mp3.
                                            // A file that is missing or cannot be read as MP3
                                            // throws, and its row gets N/A and adds nothing to the
                                            // total.
                                            tempreader = new Mp3FileReader(row.Cells[2].Value.ToString() + "\\" + row.Cells[1].Value.ToString() +".mp3");
                                            // No DoEvents here: a second queued call would run
                                            // inside this loop and its sum would be added to this one.
                                            Thread.Sleep(1);

                                            var tmpTotal = tempreader.TotalTime;
                                            tempreader.Dispose();
                                            // Adding the span to new DateTime() formats it as a
                                            // time of day. A 3 min 25 s track gives the text "
                                            // 00:03:25", with a leading space from the format
                                            // string, and 25 hours would show as 01:00:00.
                                            tmpTrackLaenge = string.Format("{0: HH:mm:ss}", new DateTime() + tmpTotal);

                                            _GesamtlaengeDgvFavorites += tmpTotal;
                                            #endregion //"Mp3-Datei-Länge auslesen und saven ins dgv-subitem (Fav) - manual addon...

                                        }
                                        catch
                                        {
                                            tmpTrackLaenge = "N/A";
                                        }

                                        #region "Dauer einsetzen"
                                        try
                                        {
                                            // Cell 6 is the length column that the Delete branch
                                            // of dgvFavorites_KeyDown parses back into a TimeSpan.
                                            row.Cells[6].Value = tmpTrackLaenge;
                                        }
                                        catch
                                        {
                                        }
                                        #endregion //"Dauer einsetzen"
                                        

                                        #region "Labeltext Gesamtlänge anpassen"
                                        try
                                        {
                                            // This delegate already runs on the UI thread, so each
                                            // queued label update waits until the whole loop has
                                            // returned and then shows the final total. The label
                                            // does not change row by row.
                                            labelGesamtlaengeFavoriten.BeginInvoke(new Action(
                                            () =>
                                            {
                                                try
                                                {
                                                    labelGesamtlaengeFavoriten.Text = "Gesamtlänge: " + string.Format("{0: HH:mm:ss}", new DateTime() + _GesamtlaengeDgvFavorites);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            ));                            
                                        }
                                        catch
                                        {
                                        }
                                        #endregion //"Labeltext Gesamtlänge anpassen"

                                    }
                                }
                                catch
                                {
                                }

                            }
                            ));


                        }
                    );
                    // Start only queues the work; the method returns before any length is read.
                    durationFavThread.Start();
            }
            catch
            {
            }

        }

        #endregion //Titellängen Favoriten


        private void dgvFavorites_UserDeletingRow(
                                                    object sender, 
                                                    DataGridViewRowCancelEventArgs e
                                                 )
        {
        }
        /// <summary>
        /// Return starts playback of the current favourite, Left and Right seek by 10 seconds, and
        /// Delete hands the selected favourites back to the file list. Any other key only refreshes
        /// the track counters.
        /// </summary>
        private void dgvFavorites_KeyDown(
                                            object sender, 
                                            KeyEventArgs e
                                          )
        {

            try
            {

                #region "Player - Return"
                if (e.KeyData == Keys.Return)
                {
                    e.SuppressKeyPress = true;

                    try
                    {

                        #region "Player stoppen"
                        // Each teardown step has its own catch, so a null or already disposed
                        // device or reader is skipped without stopping the next step.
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
                        #endregion //"Player stoppen"

                        #region "AudioFileReader stoppen"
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
                            // The thread reference is dropped and the stop flag is set. The flag
                            // goes back to false after the new playback has been started, right
                            // before showPlaytime is called again.
                            myVisualPlayingThread = null;
                            stopshowPlaytime = true;
                        }
                        catch
                        {
                        }
                        #endregion //"AudioFileReader stoppen"

                        #region WaveOut
                        // A fresh WaveOut replaces the disposed one on every Return.
                        waveOutDevice = new WaveOut();
                        #endregion //WaveOut
                                                                        
                        #region "Symbol heisst: dieser Song spielt NIX!"
                        // The current dgvFiles row gets the not-playing icon; with no current row
                        // this throws and is ignored.
                        try
                        {
                            //aktuelle Row auf dontPlayMe umschalten
                            dgvFiles.Rows[dgvFiles.CurrentRow.Index].Cells[0].Value = _musicIconImageDontPlaying;
                        }
                        catch
                        {
                        }
                        #endregion //"Symbol heisst: dieser Song spielt NIX!"


                        // The track to play is the favourite's current row, as on a double-click;
                        // dgvFiles' current row index is stored in _PlayMp3FileIndex.
                        if (dgvFiles.CurrentRow != null)
                        {
                            _PlayMp3FileIndex = dgvFiles.CurrentRow.Index;
                        }

                        // The file is built from the favourite's folder cell 2 and name cell 1
                        // plus .mp3. If it cannot be opened, the catch skips the rest, so the new
                        // WaveOut stays uninitialised and the title keeps its old text.
                        audioFileReader = new NAudio.Wave.AudioFileReader(Path.Combine(dgvFavorites.Rows[dgvFavorites.CurrentRow.Index].Cells[2].Value.ToString(), dgvFavorites.Rows[dgvFavorites.CurrentRow.Index].Cells[1].Value.ToString() + ".mp3"));
                        
                        // The title bar shows the application name, a separator and the playing
                        // file name.
                        this.Text = _ApplicationNameTitleBar + "          ||          " + dgvFavorites.Rows[dgvFavorites.CurrentRow.Index].Cells[1].Value.ToString() +".mp3";


                        waveOutDevice.Init(audioFileReader);


                        // soundVolume is applied after Init and before Play.
                        soundVolume();

                        waveOutDevice.Play();

                        trackBarPlayTime.Minimum = 0;

                        TimeSpan currDuration = audioFileReader.TotalTime;
                        // The trackbar counts whole seconds, and Convert.ToInt32 rounds: 185.6 s
                        // gives a maximum of 186.
                        int currentDuration = Convert.ToInt32(currDuration.TotalSeconds);
                        trackBarPlayTime.Maximum = currentDuration;


                        //Button stellt Pause-Symbol da!
                        buttonPlayPause.Image = Resources.PauseButton;

                    }
                    catch
                    {
                    }
                    // These two lines run even if starting playback failed, so showPlaytime is
                    // called after every Return.
                    stopshowPlaytime = false;
                    showPlaytime();
                }
                #endregion //Player- Return
                #region "Player- Seek Left (10 Sekunden zurückspulen)"
                else if (e.KeyData == Keys.Left)
                {
                    try
                    {
                        // Left goes back 10 seconds from the trackbar value, but if that leaves 10
                        // seconds or less it jumps to 0: 35 gives 25, while 18 and 20 both give 0.
                        int currValue = (trackBarPlayTime.Value - 10) > 10 ? trackBarPlayTime.Value - 10 : 0;


                        // Seeking sets the reader's CurrentTime; with no reader this throws and is
                        // ignored.
                        audioFileReader.CurrentTime = new TimeSpan(0, 0, currValue);
                        
                    }
                    catch
                    {
                    }

                    try
                    {
                        // The key is marked handled and suppressed even when seeking failed.
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                    }
                    catch
                    {
                    }
                }
                #endregion //Player - Seek Left (10 Sekunden zurückspulen)
                #region "Player - Seek Right (10 Sekunden weiterspulen)"
                else if (e.KeyData == Keys.Right)
                {
                    try
                    {
                        // Right adds 10 seconds and clamps to the trackbar maximum: at 180 with a
                        // maximum of 186, it seeks to 186.
                        int currValue = trackBarPlayTime.Value + 10;
                        if(currValue > trackBarPlayTime.Maximum)
                        {
                            currValue= trackBarPlayTime.Maximum;
                        }

                        if(currValue >= 0)
                        {

                            audioFileReader.CurrentTime = new TimeSpan(0, 0, currValue);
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
                #endregion //Player - Seek Right (10 Sekunden weiterspulen)
                #region "Delete"
                else if (e.KeyData == Keys.Delete)
                {
                    #region "Schleife komplette Selection durcharbeiten"
                    // Each selected favourite is copied back into _theFileTable and _dateiListe
                    // and then removed from _theFavTable.
                    foreach (DataGridViewRow selectedItem in dgvFavorites.SelectedRows)
                    {
                        try
                        {
                            #region "dgvMp3File erzeugen, für Internen Datensatz"
                            dgvMp3File dgvMp3file = null;
                            // Cells 1 to 12 are read as strings. A null cell throws, and that row
                            // is then neither copied back nor removed.
                            dgvMp3file = new dgvMp3File(    dgvFavorites.Rows[selectedItem.Index].Cells[1].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[2].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[3].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[4].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[5].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[6].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[7].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[8].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[9].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[10].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[11].Value.ToString(),
                                                            dgvFavorites.Rows[selectedItem.Index].Cells[12].Value.ToString()
                                                        );
                            #endregion //"dgvMp3File erzeugen, für Internen Datensatz"

                            #region "Der internen Tabelle die Daten hinzufügen"
                            // The copy gets the music icon and a freshly generated Guid string as
                            // its last value, not the favourite's cell 13.
                            _theFileTable.Rows.Add(     Resources.MusicIcon,
                                                         dgvMp3file.Name,
                                                         dgvMp3file.Pfad,
                                                         dgvMp3file.Groesse,
                                                         dgvMp3file.Erstelldatum,
                                                         dgvMp3file.Aenderungsdatum,
                                                         dgvMp3file.Laenge,
                                                         dgvMp3file.Bitrate,
                                                         dgvMp3file.Interpret,
                                                         dgvMp3file.Titel,
                                                         dgvMp3file.Album,
                                                         dgvMp3file.TrackNr,
                                                         dgvMp3file.Genre,
                                                         Guid.NewGuid().ToString()
                                                         ); 
                            #endregion //"Der internen Tabelle die Daten hinzufügen"

                            #region "IndexArray-Auflistung anpassen"
                            const string strSeperator = "|~|";
                            // The search entry joins Interpret, Titel, Album and Genre with the
                            // separator, for example A|~|B|~|C|~|D.
                            _dateiListe.Add(
                                                dgvMp3file.Interpret + strSeperator
                                                + dgvMp3file.Titel + strSeperator
                                                + dgvMp3file.Album + strSeperator
                                                + dgvMp3file.Genre
                                                ); 
                            #endregion //"IndexArray-Auflistung anpassen"

                            #region "Source-DGV bestücken"
                            // dgvFiles is rebound on every pass, so each returned row shows up in
                            // the file grid at once.
                            dgvFiles.DataSource = _theFileTable;
                            #endregion //"Source-DGV bestücken"

                            #region "Zeilen entfernen..."

                            #region "Suchmode berücksichtigen"
                            try
                            {
                                // In search mode, the table row is found by comparing column 13
                                // with the grid row's cell 13; otherwise the row's bound
                                // DataRowView gives the table row directly.
                                if ( searchActiveFav )
                                {
                                    #region "IndexNummer suche über Column 13"
                                    try
                                    {
                                        #region "Schleife über _theFavTable laufen..."
                                        foreach (System.Data.DataRow curr_delInTheFavTable in _theFavTable.Rows)
                                        {
                                            try
                                            {
                                                if (curr_delInTheFavTable[13] == selectedItem.Cells[13].Value)
                                                {
                                                    _theFavTable.Rows.Remove(curr_delInTheFavTable);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        #endregion //"Schleife über _theFavTable laufen..."
                                    }
                                    catch
                                    {
                                    } 
                                    #endregion //IndexNummer suche über Column 13
                                }
                                else
                                {
                                    #region "Komplettliste abarbeiten..."
                                    try
                                    {
                                        // Without a search, the grid row's bound item is its
                                        // table row, also when a column is sorted.
                                        _theFavTable.Rows.Remove(((DataRowView)selectedItem.DataBoundItem).Row);
                                        #region "Rowmode, normale Dateiliste - weil gefüllt"
                                        try
                                        {
                                            // The grid is rebound here only while rows remain; the
                                            // empty case is rebound after the loop.
                                            if ( _theFavTable.Rows.Count > 0 )
                                            {
                                                dgvFavorites.DataSource = _theFavTable;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        #endregion //"Rowmode, normale Dateiliste - weil gefüllt"
                                    }
                                    catch
                                    {
                                    } 
                                    #endregion //"Komplettliste abarbeiten..."
                                }
                            }
                            catch
                            {
                            }
                            #endregion //"Suchmode berücksichtigen"

                            #endregion //"Zeilen entfernen..."
                        }
                        catch
                        {
                        }

                        #region "Themenbezogene Gesamtlänge anpassen"
                        try
                        {
                            // While rows remain, the deleted row's length in cell 6 is parsed and
                            // subtracted: a total of 00:10:00 minus 00:03:25 shows 00:06:35. A
                            // length such as N/A fails to parse, and the catch recomputes the
                            // whole total with addMp3DurationFav.
                            if (dgvFavorites.Rows.Count > 0)
                            {
                                //Eine richtige Timespan bilden...
                                TimeSpan gesLaenge = TimeSpan.Parse(selectedItem.Cells[6].Value.ToString());

                                //subtrahierte Gesamtlänge
                                _GesamtlaengeDgvFavorites -= gesLaenge;


                                labelGesamtlaengeFavoriten.Text = "Gesamtlänge: " + string.Format("{0: HH:mm:ss}", new DateTime() + _GesamtlaengeDgvFavorites);
                            }
                            else
                            {
                                //...then füll zero.
                                labelGesamtlaengeFavoriten.Text = "Gesamtlänge: 00:00:00";
                            }
                        }
                        catch
                        {
                            this.addMp3DurationFav();
                        }
                        #endregion //Themenbezogene Gesamtlänge anpassen
                    }
                    #endregion //"Schleife komplette Selection durcharbeiten"

                    // Rebound once all selected rows are moved; rebinding inside the loop would
                    // detach the selected rows still to come.
                    #region "Source-DGV bestücken"
                    try
                    {
                        dgvFavorites.DataSource = _theFavTable;
                    }
                    catch
                    {
                    }
                    #endregion //"Source-DGV bestücken"

                    #region "dgvFavorites-Nummerierung neu setzen"
                    // Cell 0 is renumbered from the row index padded to five digits, so the first
                    // row shows 00000 and index 12 shows 00012.
                    foreach(DataGridViewRow currItem in dgvFavorites.Rows)
                    {
                            #region "dgvFiles-Zeilennummer ordentlich "
                            try
                            {
                                dgvFavorites.Rows[currItem.Index].Cells[0].Value = currItem.Index.ToString().PadLeft(5, '0');
                            }
                            catch
                            {
                            }
                            #endregion //"dgvFiles-Zeilennummer ordentlich "
                    }
                    #endregion //"dgvFavorites-Nummerierung neu setzen"
                }
                #endregion "Delete"

                labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count.ToString();
            }
            catch
            {
            }

            // Both counters are set after every key, outside the try, so they also show the state
            // after a delete that partly failed.
            labelTrackCounterFav.Text = "Tracks: " + dgvFavorites.Rows.Count.ToString();
            labelTrackCounter.Text = "Tracks: " + _theFileTable.Rows.Count.ToString();
        }

        #endregion
        //------------------------------------------------------------------------------------------
        #endregion "Controls + Events"

        #endregion //"Methoden"
    }
}
