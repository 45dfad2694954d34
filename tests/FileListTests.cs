/*
 * Drives the main window's file grid end to end through the Ui helper. Tests list a folder of
 * generated MP3s, then check the grid cells, the track counter, removing, searching, CSV export,
 * tag edits and the Explorer call. Cell 1 holds the file name and is the key the helpers use to
 * find rows. Cells 8 to 12 hold artist, title, album, track and genre. Each test builds its own Ui
 * in a using block and calls ListFolder before anything reads the grid. Names sorts what it
 * returns, so assertions do not depend on the grid's sort order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxroRix.MuSor.Framework.Functions;
using Xunit;

namespace MuSor.Tests
{
    /// <summary>The file list.</summary>
    public class FileListTests
    {
        /// <summary>
        /// Single throws when no row or more than one row carries this name, so each test gives its
        /// files distinct names.
        /// </summary>
        private static DataGridViewRow Row(Ui ui, string name)
        {
            return ui.Files.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == name);
        }

        private static string[] Names(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// Clears the grid's selection first, so only the named rows end up selected for the remove
        /// actions that follow.
        /// </summary>
        private static void SelectOnly(Ui ui, params string[] names)
        {
            ui.Files.ClearSelection();
            foreach (string name in names)
            {
                Row(ui, name).Selected = true;
            }
        }

        [Fact]
        public void OpenFolderListsEveryMp3BelowItWithTagsLengthAndBitrate()
        {
            using (Ui ui = new Ui())
            {
                // After the name and the second argument come artist, title, album, track and
                // genre in that order, as the assertion on cells 8 to 12 below shows.
                ui.Mp3("01.Intro", "Alpha", "Künstler", "Anfang", "Platte", "1", "Rock");
                // repeat: 2 doubles the track length: the single file runs " 00:00:02" and this
                // one " 00:00:04", as asserted below.
                ui.Mp3("Tief", "Beta", folder: Path.Combine(ui.Music, "Unterordner"), repeat: 2);
                // A text file and an upper-case .MP3 extension test the filter: the text file is
                // left out, while Gross.MP3 is listed.
                File.WriteAllText(Path.Combine(ui.Music, "Notiz.txt"), "kein MP3");
                File.Move(ui.Mp3("Gross", artist: "Laut"), Path.Combine(ui.Music, "Gross.MP3"));

                ui.ListFolder();

                // Listing a folder records it as the last-used folder in the configuration.
                Assert.Equal(ui.Music, Configuration.GetLastFileFolder());
                // Tief sits in a subfolder, so the scan reaches below the chosen folder, and names
                // are shown without their extension.
                Assert.Equal(new[] { "01.Intro", "Gross", "Tief" }, Names(ui.Files));
                Assert.Equal("Laut", Row(ui, "Gross").Cells[8].Value);
                Assert.Equal("Tracks: 3", ui.Text("labelTrackCounter"));
                DataGridViewRow intro = Row(ui, "01.Intro");
                Assert.Equal(ui.Music, intro.Cells[2].Value);
                // Size in megabytes rounded to two places; for example 52,428 bytes gives 52428 /
                // 1024 / 1024 = 0.04999..., shown as 0.05 followed by " MB".
                Assert.Equal(Math.Round(new FileInfo(Path.Combine(ui.Music, "01.Intro.mp3")).Length / 1024d / 1024, 2).ToString() + " MB", intro.Cells[3].Value);
                Assert.Equal(new[] { "Künstler", "Anfang", "Platte", "1", "Rock" }, Enumerable.Range(8, 5).Select(i => intro.Cells[i].Value.ToString()));
                // Lengths carry a leading space before the hh:mm:ss text.
                Assert.Equal(" 00:00:02", intro.Cells[6].Value);
                Assert.Equal("32 kbps", intro.Cells[7].Value);
                Assert.Equal(" 00:00:04", Row(ui, "Tief").Cells[6].Value);
                Assert.Equal(Path.Combine(ui.Music, "Unterordner"), Row(ui, "Tief").Cells[2].Value);

                // Listing again with the clear question answered No appends a second copy of the
                // three rows. Answered Yes, the list is replaced, and the row count confirms that
                // no duplicates remain.
                ui.ListFolder(clearAnswer: DialogResult.No);
                Assert.Equal("Tracks: 6", ui.Text("labelTrackCounter"));
                ui.ListFolder(clearAnswer: DialogResult.Yes);
                Assert.Equal("Tracks: 3", ui.Text("labelTrackCounter"));
                Assert.Equal(3, ui.Files.Rows.Count);
            }
        }

        [Fact]
        public void ClearFileListEmptiesTheListAndStopsPlayback()
        {
            using (Ui ui = new Ui())
            {
                ui.Mp3("Eins", repeat: 3);
                ui.Mp3("Zwei", repeat: 3);
                ui.ListFolder();
                // Return on the current cell starts playback, so the clear below can be checked to
                // stop it.
                ui.Files.CurrentCell = ui.Files.Rows[0].Cells[1];
                ui.Key(Keys.Return);
                Assert.Equal(NAudio.Wave.PlaybackState.Playing, ui.Device.PlaybackState);

                // Answered No, the clear question leaves both rows in place.
                using (Ui.Answer(null, DialogResult.No))
                {
                    ui.Click("tsButtonClearFileList");
                }
                Assert.Equal(2, ui.Files.Rows.Count);

                // Answered Yes, the list empties, the output device is released and the
                // played-time label is reset.
                using (Ui.Answer(null, DialogResult.Yes))
                {
                    ui.Click("tsButtonClearFileList");
                }
                Assert.Equal(0, ui.Files.Rows.Count);
                Assert.Equal("Tracks: 0", ui.Text("labelTrackCounter"));
                Assert.Null(ui.Device);
                Assert.Equal("00:00:00", ui.Text("labelPlayTimeTotalPlayed"));
            }
        }

        [Fact]
        public void RemoveTakesTheSelectedRowsAlsoWhileASearchIsShown()
        {
            using (Ui ui = new Ui())
            {
                foreach (string name in new[] { "Anna", "Bert", "Carl", "Dora", "Emil", "Hans" })
                {
                    ui.Mp3(name);
                }
                ui.ListFolder();
                // A sorted grid no longer shares its row indexes with the table.
                ui.Files.Sort(ui.Files.Columns[1], System.ComponentModel.ListSortDirection.Descending);

                SelectOnly(ui, "Bert");
                // The toolbar button and the Delete key both remove the selected row, and each
                // lowers the counter by one.
                ui.Click("tsButtonRemoveMp3");
                Assert.Equal(new[] { "Anna", "Carl", "Dora", "Emil", "Hans" }, Names(ui.Files));
                Assert.Equal("Tracks: 5", ui.Text("labelTrackCounter"));

                SelectOnly(ui, "Carl");
                ui.Key(Keys.Delete);
                Assert.Equal(new[] { "Anna", "Dora", "Emil", "Hans" }, Names(ui.Files));
                Assert.Equal("Tracks: 4", ui.Text("labelTrackCounter"));

                // Hans goes through the favourites to the end of the table, behind Emil, whom the search hides.
                SelectOnly(ui, "Hans");
                // Control+Return copies the selected file into the favourites grid, whose first
                // row is then deleted with Delete in that grid.
                ui.Key(Keys.Control | Keys.Return);
                ui.Favorites.Rows[0].Selected = true;
                ui.Key(Keys.Delete, "dgvFavorites");
                // Of the four remaining rows only Emil lacks an "a", so this search hides just
                // him.
                Search(ui, "a");
                Assert.Equal(new[] { "Anna", "Dora", "Hans" }, Names(ui.Files));
                SelectOnly(ui, "Dora");
                // Removing while the search is shown still takes exactly the selected row.
                ui.Click("tsButtonRemoveMp3");
                Assert.Equal(new[] { "Anna", "Hans" }, Names(ui.Files));
                SelectOnly(ui, "Hans");
                ui.Key(Keys.Delete);
                Assert.Equal(new[] { "Anna" }, Names(ui.Files));
                // The counter still counts the hidden Emil: Anna and Emil make 2.
                Assert.Equal("Tracks: 2", ui.Text("labelTrackCounter"));
                SelectOnly(ui, "Anna");
                ui.Click("tsButtonRemoveMp3");
                Assert.Equal("Tracks: 1", ui.Text("labelTrackCounter"));

                // An empty search shows the whole table again, and only Emil is left in it.
                Search(ui, "");
                Assert.Equal(new[] { "Emil" }, Names(ui.Files));
            }
        }

        /// <summary>
        /// Runs the file search directly on the file table, the search box and the grid. It then
        /// pumps messages for 100 ms, so the grid shows the result before the caller asserts.
        /// </summary>
        private static void Search(Ui ui, string text)
        {
            ui.Get<TextBox>("textBoxSuchenFileList").Text = text;
            ui.Call("doSearchFiles", ui.Get<System.Data.DataTable>("_theFileTable"), ui.Get<TextBox>("textBoxSuchenFileList"), ui.Files);
            Ui.Pump(100);
        }

        [Fact]
        public void SearchShowsRowsWhoseNameOrTagsContainTheText()
        {
            using (Ui ui = new Ui())
            {
                ui.Mp3("Morgen", artist: "The Beatles");
                ui.Mp3("Mittag", title: "Yellow Submarine");
                ui.Mp3("Abend", album: "Abbey Road", genre: "Beat");
                ui.Mp3("Nacht", track: "7");
                ui.ListFolder();
                TextBox search = ui.Get<TextBox>("textBoxSuchenFileList");

                // KeyUp does not filter at once, so the test waits until a single row remains.
                // Abend's genre "Beat" also contains "bea", so a lone Morgen means the genre is
                // not searched, while the upper-case text still matches "The Beatles".
                search.Text = "BEA";
                ui.Call("textBoxSuchenFileList_KeyUp", search, new KeyEventArgs(Keys.A));
                Ui.Until(() => ui.Files.Rows.Count == 1);
                Assert.Equal(new[] { "Morgen" }, Names(ui.Files));

                foreach (var expected in new[] { Tuple.Create("marine", "Mittag"), Tuple.Create("abbey", "Abend"), Tuple.Create("7", "Nacht"), Tuple.Create("ach", "Nacht") })
                {
                    search.Text = expected.Item1;
                    // Calling the timer's Elapsed handler directly runs the search without waiting
                    // for the timer. The cases cover title, album, track number and file name, and
                    // lower-case "abbey" matches "Abbey Road".
                    ui.Call("searchFileListTimer_Elapsed", null, EventArgs.Empty);
                    Ui.Pump(100);
                    Assert.Equal(new[] { expected.Item2 }, Names(ui.Files));
                }

                // An empty text brings back all four rows.
                search.Text = "";
                ui.Call("searchFileListTimer_Elapsed", null, EventArgs.Empty);
                Ui.Pump(100);
                Assert.Equal(4, ui.Files.Rows.Count);

                ui.Files.SelectAll();
                // All four rows go into the favourites; the favourites search box filters on a
                // change of text alone, with no key event or handler call.
                ui.Key(Keys.Control | Keys.Return);
                TextBox favouriteSearch = ui.Get<TextBox>("textBoxSuchenFavList");
                favouriteSearch.Text = "yellow";
                Ui.Pump(100);
                Assert.Equal(new[] { "Mittag" }, Names(ui.Favorites));
                favouriteSearch.Text = "";
                Ui.Pump(100);
                Assert.Equal(4, ui.Favorites.Rows.Count);
            }
        }

        [Fact]
        public void CsvExportWritesTheHeaderAndOneLinePerRow()
        {
            using (Ui ui = new Ui())
            {
                ui.Mp3("Eins", artist: "A", title: "T", album: "L", track: "3", genre: "Pop");
                ui.Mp3("Zwei", artist: "B");
                ui.ListFolder();
                string csv = Path.Combine(ui.Root, "liste.csv");

                // The save target passed to Ui.Answer is where the export lands; the export writes
                // a header line and then one semicolon-separated line per row.
                using (Ui.Answer(Ui.SaveAs(csv), DialogResult.No))
                {
                    ui.Click("cSVExportToolStripMenuItem");
                }

                string[] lines = File.ReadAllLines(csv);
                Assert.Equal("Interpret;Titel;Album;Track#;Genre;Datei-Pfad", lines[0]);
                // Lines are sorted before comparing, since the grid order is not fixed. Empty tags
                // stay as empty fields, so Zwei's line is B, then four empty fields, then the full
                // path.
                Assert.Equal(new[] { "A;T;L;3;Pop;" + ui.Music + "\\Eins.mp3", "B;;;;;" + ui.Music + "\\Zwei.mp3" }, lines.Skip(1).OrderBy(l => l));

                SelectOnly(ui, "Zwei");
                ui.Key(Keys.Control | Keys.Return);
                string favouritesCsv = Path.Combine(ui.Root, "favoriten.csv");
                using (Ui.Answer(Ui.SaveAs(favouritesCsv), DialogResult.No))
                {
                    // The favourites export writes the same header but only the one favourite,
                    // Zwei.
                    ui.Click("cSVExportFavoritenlisteToolStripMenuItem");
                }
                Assert.Equal(new[] { "Interpret;Titel;Album;Track#;Genre;Datei-Pfad", "B;;;;;" + ui.Music + "\\Zwei.mp3" }, File.ReadAllLines(favouritesCsv));
            }
        }

        [Fact]
        public void EditingTagCellsWritesTheFilesTag()
        {
            using (Ui ui = new Ui())
            {
                string path = ui.Mp3("Eins", artist: "Alt", genre: "Jazz");
                ui.ListFolder();
                DataGridViewRow row = Row(ui, "Eins");
                // Of the 14 columns, only the tag columns 8 to 12 are editable.
                Assert.Equal(Enumerable.Range(0, 14).Select(i => i < 8 || i > 12), ui.Files.Columns.Cast<DataGridViewColumn>().Select(c => c.ReadOnly));
                ui.Files.CurrentCell = row.Cells[8];

                row.Cells[8].Value = "Neu";
                row.Cells[9].Value = "Neuer Titel";
                row.Cells[11].Value = "5";
                // Leaving the cell writes every edited tag cell of the row: artist to the ID3v2
                // frame TPE1, title to TIT2 and track to TRCK. The untouched genre keeps its value
                // in TCON.
                ui.Call("dgvFiles_CellLeave", ui.Files, new DataGridViewCellEventArgs(8, row.Index));

                Assert.Equal("Neu", Ui.Tag(path, "TPE1"));
                Assert.Equal("Neuer Titel", Ui.Tag(path, "TIT2"));
                Assert.Equal("5", Ui.Tag(path, "TRCK"));
                Assert.Equal("Jazz", Ui.Tag(path, "TCON"));
            }
        }

        [Fact]
        public void ShowInExplorerAsksExplorerToSelectTheFile()
        {
            using (Ui ui = new Ui())
            {
                ui.Mp3("Eins");
                ui.ListFolder();
                // FakeProgram replaces explorer.exe and returns the file in which its arguments
                // are recorded. The test waits for that file, because the call may finish later.
                string calls = ui.FakeProgram("explorer.exe");
                ui.Files.CurrentCell = ui.Files.Rows[0].Cells[1];

                ui.Click("imExplorerAnzeigenToolStripMenuItem");

                Ui.Until(() => File.Exists(calls));
                Assert.Equal("/select, " + ui.Music + "\\Eins.mp3", File.ReadAllText(calls).Trim());
            }
        }
    }
}
