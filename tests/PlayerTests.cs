/*
 * Plays generated MP3s through the main window and checks the player state the Ui helper exposes:
 * the output device, the reader's position and volume, the window title, and the private fields
 * holding the playing row and the random history. ListThree lists three files whose length grows
 * with repeat, two seconds per repeat, as the 6-second maximum for repeat 3 shows. Each test
 * therefore picks a repeat long enough for what it does. Rows are addressed by index, and their
 * names are read back with Name, since the grid order is not fixed by the test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace MuSor.Tests
{
    /// <summary>Playing, pausing, stopping, skipping, seeking and the volume.</summary>
    public class PlayerTests
    {
        /// <summary>
        /// The caller owns the returned Ui and disposes it in a using block.
        /// </summary>
        private static Ui ListThree(int repeat = 1)
        {
            Ui ui = new Ui();
            ui.Mp3("Eins", "Alpha", repeat: repeat);
            ui.Mp3("Zwei", "Beta", repeat: repeat);
            ui.Mp3("Drei", "Gamma", repeat: repeat);
            ui.ListFolder();
            return ui;
        }

        private static void Select(Ui ui, int row)
        {
            ui.Files.CurrentCell = ui.Files.Rows[row].Cells[1];
        }

        private static string Name(Ui ui, int row)
        {
            return ui.Files.Rows[row].Cells[1].Value.ToString();
        }

        [Fact]
        public void EnterPlaysTheCurrentRowAndTheDisplayAdvances()
        {
            using (Ui ui = ListThree(repeat: 3))
            {
                Select(ui, 1);
                ui.Key(Keys.Return);

                // The title ends with the playing file name after a separator and ten spaces, and
                // keeps the program name at its start.
                Assert.EndsWith("||          " + Name(ui, 1) + ".mp3", ui.Window.Text);
                Assert.StartsWith("IxroRix MuSor Demo", ui.Window.Text);
                Assert.Equal(PlaybackState.Playing, ui.Device.PlaybackState);
                // The playing row is highlighted in this colour.
                Assert.Equal(Color.FromArgb(255, 205, 126), ui.Files.Rows[1].DefaultCellStyle.BackColor);
                // The slider's maximum is the track length in seconds: repeat 3 gives 6.
                Assert.Equal(6, ui.Get<TrackBar>("trackBarPlayTime").Maximum);
                Ui.Until(() => ui.Get<TrackBar>("trackBarPlayTime").Value >= 1);
                // Once the slider has reached 1, the played-time label starts with 00:00:01. Only
                // its first 8 characters are compared, since the label may carry more text.
                Assert.Equal("00:00:01", ui.Text("labelPlayTimeTotalPlayed").Substring(0, 8));
                Assert.NotEqual("00:00:00", ui.Text("labelPlayTimeTotalMp3"));
            }
        }

        [Fact]
        public void DoubleClickPlaysAFileAndAFavourite()
        {
            using (Ui ui = ListThree())
            {
                Select(ui, 2);
                // A double-click plays the current row and stores its index as the playing index.
                ui.Call("dgvFiles_MouseDoubleClick", ui.Files, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Assert.EndsWith(Name(ui, 2) + ".mp3", ui.Window.Text);
                Assert.Equal(2, ui.Get<int>("_PlayMp3FileIndex"));

                Select(ui, 0);
                // Control+Return copies row 0 into the favourites, and Return on that grid plays
                // the favourite.
                ui.Key(Keys.Control | Keys.Return);
                string favourite = ui.Favorites.Rows[0].Cells[1].Value.ToString();
                ui.Favorites.CurrentCell = ui.Favorites.Rows[0].Cells[1];
                ui.Key(Keys.Return, "dgvFavorites");
                Assert.EndsWith(favourite + ".mp3", ui.Window.Text);
                Assert.Equal(PlaybackState.Playing, ui.Device.PlaybackState);

                Select(ui, 0);
                ui.Key(Keys.Return);
                // After a file from the list has been started again, a double-click on the
                // favourite cell switches playback back to the favourite.
                ui.Call("dgvFavorites_CellDoubleClick", ui.Favorites, new DataGridViewCellEventArgs(1, 0));
                Assert.EndsWith(favourite + ".mp3", ui.Window.Text);
                Assert.Equal(PlaybackState.Playing, ui.Device.PlaybackState);
            }
        }

        [Fact]
        public void PauseHoldsThePositionAndStopRewinds()
        {
            using (Ui ui = ListThree(repeat: 3))
            {
                Select(ui, 0);
                ui.Click("buttonPlayPause");
                Assert.Equal(PlaybackState.Playing, ui.Device.PlaybackState);
                // Playback runs for a while so that there is a position to hold.
                Ui.Pump(600);

                ui.Click("buttonPlayPause");
                Assert.Equal(PlaybackState.Paused, ui.Device.PlaybackState);
                TimeSpan held = ui.Reader.CurrentTime;
                Ui.Pump(400);
                // While paused, the reader position does not move over 400 ms.
                Assert.Equal(held, ui.Reader.CurrentTime);

                ui.Click("buttonPlayPause");
                Assert.Equal(PlaybackState.Playing, ui.Device.PlaybackState);
                // Resuming continues forward from the held position.
                Ui.Until(() => ui.Reader.CurrentTime > held);

                ui.Click("buttonPlayStop");
                // Stop releases the device and resets the played time. The track length label
                // keeps 00:00:06, and the title drops the file name.
                Assert.Null(ui.Device);
                Assert.Equal("00:00:00", ui.Text("labelPlayTimeTotalPlayed"));
                Assert.Equal("00:00:06", ui.Text("labelPlayTimeTotalMp3"));
                Assert.Equal("IxroRix MuSor Demo", ui.Window.Text);
            }
        }

        [Fact]
        public void NextWrapsAndPreviousStepsBack()
        {
            using (Ui ui = ListThree(repeat: 5))
            {
                Select(ui, 2);
                ui.Key(Keys.Return);
                // With three rows, Next from the last row wraps to row 0.
                ui.Click("buttonPlayNext");
                Assert.Equal(0, ui.Get<int>("_PlayMp3FileIndex"));
                Assert.EndsWith(Name(ui, 0) + ".mp3", ui.Window.Text);

                // Previous steps back from row 0 to row 2, then to row 1, and playback keeps
                // running.
                ui.Click("buttonPlayTitleBefore");
                Assert.Equal(2, ui.Get<int>("_PlayMp3FileIndex"));
                ui.Click("buttonPlayTitleBefore");
                Assert.Equal(1, ui.Get<int>("_PlayMp3FileIndex"));
                Assert.EndsWith(Name(ui, 1) + ".mp3", ui.Window.Text);
                Assert.Equal(PlaybackState.Playing, ui.Device.PlaybackState);
            }
        }

        [Fact]
        public void RandomModeReturnsThroughTheHistory()
        {
            using (Ui ui = ListThree(repeat: 5))
            {
                // In random mode each Next appends the index it leaves to _lastPlayedList, and
                // each Previous goes back through that list.
                ui.Get<CheckBox>("cbxRandom").Checked = true;
                Select(ui, 1);
                ui.Key(Keys.Return);
                ui.Click("buttonPlayNext");
                ui.Click("buttonPlayNext");
                // The last entry is the track left by the second Next. Previous returns to it, and
                // a second Previous returns to the starting row 1, which empties the history.
                int second = ui.Get<System.Collections.Generic.List<int>>("_lastPlayedList").Last();

                ui.Click("buttonPlayTitleBefore");
                Assert.Equal(second, ui.Get<int>("_PlayMp3FileIndex"));
                ui.Click("buttonPlayTitleBefore");
                Assert.Equal(1, ui.Get<int>("_PlayMp3FileIndex"));
                Assert.Empty(ui.Get<System.Collections.Generic.List<int>>("_lastPlayedList"));
            }
        }

        [Fact]
        public void TheNextTrackStartsAtTheEndOfATrackAlsoAfterASeekCloseToIt()
        {
            using (Ui ui = new Ui())
            {
                ui.Mp3("Eins");
                ui.Mp3("Zwei", "Delta"); // MPEG-2 Layer III, 16 kHz
                ui.Mp3("Drei", "Delta");
                ui.ListFolder();
                // Zwei's row is looked up by name. Playback starts there and is expected to move
                // through the following rows in turn, wrapping after row 2 to row 0.
                int playing = ui.Files.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "Zwei").Index;
                Select(ui, playing);
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                ui.Key(Keys.Return);
                for (int step = 0; step < 2; step++)
                {
                    playing = (playing + 1) % 3;
                    Ui.Until(() => ui.Get<int>("_PlayMp3FileIndex") == playing, 8000);
                    // On the first step the MPEG-2 track must reach its natural end, so more than
                    // 2 s have passed; later steps follow a seek.
                    Assert.True(step > 0 || watch.Elapsed.TotalSeconds > 2, "das MPEG-2-Stück endet erst nach seinen gut 2 s");
                    Ui.Until(() => ui.Window.Text.EndsWith(Name(ui, playing) + ".mp3") && ui.Device.PlaybackState == PlaybackState.Playing);
                    Assert.True(ui.Reader.CurrentTime < ui.Reader.TotalTime);
                    // Seeking to 50 ms before the end lets the track finish almost at once, which
                    // must again start the next row.
                    ui.Reader.CurrentTime = ui.Reader.TotalTime - TimeSpan.FromSeconds(0.05);
                }
                // After the second seek, a third advance is awaited.
                Ui.Until(() => ui.Get<int>("_PlayMp3FileIndex") == (playing + 1) % 3, 3000);

                // Each double-click starts a play-time loop; only the last one may move on, once.
                for (int start = 1; start <= 6; start++)
                {
                    // Rows 1, 2, 0, 1, 2 and 0 are started in quick succession. The last start is
                    // row 0, so a single advance leads to row 1.
                    Select(ui, start % 3);
                    ui.Call("dgvFiles_MouseDoubleClick", ui.Files, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                }
                Ui.Pump(100);
                ui.Reader.CurrentTime = ui.Reader.TotalTime - TimeSpan.FromSeconds(0.05);
                Ui.Until(() => ui.Get<int>("_PlayMp3FileIndex") == 1, 3000);
                // A further advance would show up during these extra 800 ms; instead the index
                // stays at row 1 and that row plays.
                Ui.Pump(800);
                Assert.Equal(1, ui.Get<int>("_PlayMp3FileIndex"));
                Assert.EndsWith(Name(ui, 1) + ".mp3", ui.Window.Text);
                Assert.Equal(PlaybackState.Playing, ui.Device.PlaybackState);

                ui.Get<CheckBox>("cbxRandom").Checked = true;
                ui.Reader.CurrentTime = ui.Reader.TotalTime - TimeSpan.FromSeconds(0.05);
                // In random mode, the end of the track records the finished row 1 in the history
                // exactly once, even after 800 ms more.
                Ui.Until(() => ui.Get<System.Collections.Generic.List<int>>("_lastPlayedList").Count > 0, 3000);
                Ui.Pump(800);
                Assert.Equal(new[] { 1 }, ui.Get<System.Collections.Generic.List<int>>("_lastPlayedList"));

                // A next file that can no longer be read is skipped.
                ui.Get<CheckBox>("cbxRandom").Checked = false;
                Select(ui, 0);
                ui.Key(Keys.Return);
                // The file of row 1 is deleted while row 0 plays, so the advance at the end must
                // go to row 2.
                System.IO.File.Delete(System.IO.Path.Combine(ui.Music, Name(ui, 1) + ".mp3"));
                ui.Reader.CurrentTime = ui.Reader.TotalTime - TimeSpan.FromSeconds(0.05);
                Ui.Until(() => ui.Get<int>("_PlayMp3FileIndex") == 2 && ui.Device != null && ui.Device.PlaybackState == PlaybackState.Playing, 3000);
                Assert.EndsWith(Name(ui, 2) + ".mp3", ui.Window.Text);
            }
        }

        [Fact]
        public void SeekingMovesByTheGivenAmountsWithinTheTrack()
        {
            using (Ui ui = ListThree(repeat: 20))
            {
                Select(ui, 0);
                ui.Key(Keys.Return);
                // Playback is paused, so the position only changes through the seeks under test.
                // The at helper sets a position and waits for the slider to follow, so each step
                // starts from a settled state.
                ui.Click("buttonPlayPause");
                TrackBar slider = ui.Get<TrackBar>("trackBarPlayTime");
                Action<int> at = seconds =>
                {
                    ui.Reader.CurrentTime = TimeSpan.FromSeconds(seconds);
                    Ui.Until(() => slider.Value == seconds);
                };
                // Rounds the reader time to whole seconds.
                Func<int> position = () => (int)Math.Round(ui.Reader.CurrentTime.TotalSeconds);

                at(20);
                // buttonPlayEnd moves 10 s forward, from 20 to 30.
                ui.Click("buttonPlayEnd");
                Assert.Equal(30, position());

                at(20);
                // In the file grid, Right and Left move 15 s. A Left from 20 lands at 0, and
                // Control+Right jumps to the end.
                ui.Key(Keys.Right);
                Assert.Equal(35, position());
                at(35);
                ui.Key(Keys.Left);
                Assert.Equal(20, position());
                ui.Key(Keys.Left);
                Assert.Equal(0, position());
                at(35);
                ui.Key(Keys.Control | Keys.Right);
                Assert.Equal(slider.Maximum, position());

                at(20);
                // In the favourites grid the steps are 10 s, and a Left from 20 again lands at 0.
                ui.Key(Keys.Right, "dgvFavorites");
                Assert.Equal(30, position());
                at(30);
                ui.Key(Keys.Left, "dgvFavorites");
                Assert.Equal(20, position());
                at(20);
                ui.Key(Keys.Left, "dgvFavorites");
                Assert.Equal(0, position());

                at(20);
                // With the slider focused, Right goes from 20 to 35 and Left goes from 20 to 14.
                ui.Key(Keys.Right, "trackBarPlayTime");
                Assert.Equal(35, position());
                at(20);
                ui.Key(Keys.Left, "trackBarPlayTime");
                Assert.Equal(14, position());

                // Releasing the mouse at a quarter of the slider's width seeks to about a quarter
                // of the track, within one second.
                ui.Call("trackBarPlayTime_MouseUp", slider, new MouseEventArgs(MouseButtons.Left, 1, slider.Width / 4, 5, 0));
                Assert.InRange(position(), slider.Maximum / 4 - 1, slider.Maximum / 4 + 1);
            }
        }

        [Fact]
        public void VolumeFollowsTheBarAndMuteReturns()
        {
            using (Ui ui = ListThree(repeat: 3))
            {
                Select(ui, 0);
                ui.Key(Keys.Return);
                // Playback starts at full volume.
                Assert.Equal(1f, ui.Reader.Volume);

                TrackBar volume = ui.Get<TrackBar>("trackBarVolume");
                // Pressing at a quarter of the bar's width sets the bar to 24 or 25 and the reader
                // volume to about 0.25.
                ui.Call("trackBarVolume_MouseDown", volume, new MouseEventArgs(MouseButtons.Left, 1, volume.Width / 4, 5, 0));
                Assert.InRange(volume.Value, 24, 25);
                Assert.InRange(ui.Reader.Volume, 0.24f, 0.26f);

                // Mute sets both the reader volume and the bar to 0. A second click restores full
                // volume and puts the bar at 100.
                ui.Click("buttonMute");
                Assert.Equal(0f, ui.Reader.Volume);
                Assert.Equal(0, volume.Value);
                ui.Click("buttonMute");
                Assert.Equal(1f, ui.Reader.Volume);
                Assert.Equal(100, volume.Value);

                // Dragging to half width sets the volume to about 0.5. The value carries over to
                // the next track's reader, where it is compared to one decimal place.
                ui.Call("trackBarVolume_MouseMove", volume, new MouseEventArgs(MouseButtons.Left, 0, volume.Width / 2, 5, 0));
                ui.Click("buttonPlayNext");
                Assert.Equal(0.5f, ui.Reader.Volume, 1);
            }
        }
    }
}
