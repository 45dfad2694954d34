/*
 * Checks the favourites grid against the file grid: adding rows, giving them back, reordering,
 * refreshing lengths, clearing, and copying or moving the listed files into a folder under
 * numbered names with an m3u playlist. WithFavourites is the shared setup; by the lengths asserted
 * here, the favourites it builds last 2, 4, 6, 8 and 10 seconds for the first five names, so each
 * expected total can be summed by hand. Column reads one grid column as strings: 0 holds the
 * running number, 1 the name, 2 the folder and 6 the length.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxroRix.MuSor.Framework.Functions;
using Xunit;

namespace MuSor.Tests
{
    /// <summary>The favourites list.</summary>
    public class FavoritesTests
    {
        /// <summary>
        /// The name at index i gets repeat i + 1; names are then selected one at a time and sent
        /// over with Ctrl+Return, so the favourites keep the order of names. The caller disposes
        /// the returned Ui.
        /// </summary>
        private static Ui WithFavourites(params string[] names)
        {
            Ui ui = new Ui();
            for (int i = 0; i < names.Length; i++)
            {
                ui.Mp3(names[i], repeat: i + 1);
            }
            ui.ListFolder();
            foreach (string name in names)
            {
                // The selection is cleared first so that only the named row goes over.
                ui.Files.ClearSelection();
                DataGridViewRow row = ui.Files.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == name);
                row.Selected = true;
                ui.Key(Keys.Control | Keys.Return);
            }
            return ui;
        }

        /// <summary>
        /// Reads one column of every row as text; a cell whose Value is null makes ToString throw.
        /// </summary>
        private static string[] Column(DataGridView grid, int column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        [Fact]
        public void AddingMovesRowsWithTheirLengthAndSumsTheTotal()
        {
            using (Ui ui = new Ui())
            {
                ui.Mp3("Eins");
                ui.Mp3("Zwei", repeat: 2);
                // With repeat 30, Drei shows as " 00:01:01", 61 seconds, in column 6; length texts
                // start with a space.
                ui.Mp3("Drei", repeat: 30);
                ui.ListFolder();

                ui.Files.ClearSelection();
                ui.Files.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "Drei").Selected = true;
                ui.Key(Keys.Control | Keys.Return);
                Assert.Equal(new[] { "Drei" }, Column(ui.Favorites, 1));
                Assert.Equal(new[] { " 00:01:01" }, Column(ui.Favorites, 6));
                // Adding moves the row, so the file counter drops from 3 to 2 and the favourites
                // counter reaches 1.
                Assert.Equal("Tracks: 2", ui.Text("labelTrackCounter"));
                Assert.Equal("Tracks: 1", ui.Text("labelTrackCounterFav"));

                // After sorting by name descending, the first row is taken whatever its name, and
                // second records that name.
                ui.Files.Sort(ui.Files.Columns[1], System.ComponentModel.ListSortDirection.Descending);
                ui.Files.ClearSelection();
                ui.Files.Rows[0].Selected = true;
                string second = ui.Files.Rows[0].Cells[1].Value.ToString();
                ui.Click("zuFavoritenlisteHinzufügenToolStripMenuItem");
                Assert.Equal(new[] { "Drei", second }, Column(ui.Favorites, 1));
                // Column 0 numbers the favourites from 00000 in list order.
                Assert.Equal(new[] { "00000", "00001" }, Column(ui.Favorites, 0));
                // One file row is left, and it is not the one just moved.
                Assert.Equal(1, ui.Files.Rows.Count);
                Assert.NotEqual(second, ui.Files.Rows[0].Cells[1].Value);
                // The total is 61 seconds plus the moved file: 61 + 2 = 63 for Eins, 61 + 4 = 65
                // for Zwei. This label has two spaces after the colon.
                Assert.Equal(second == "Eins" ? "Gesamtlänge:  00:01:03" : "Gesamtlänge:  00:01:05", ui.Text("labelGesamtlaengeFavoriten"));
            }
        }

        [Fact]
        public void FavouritesReturnToTheFileListAndTheTotalFollows()
        {
            using (Ui ui = WithFavourites("Eins", "Zwei", "Drei", "Vier"))
            {
                // 2 + 4 + 6 + 8 = 20 seconds.
                Assert.Equal("Gesamtlänge:  00:00:20", ui.Text("labelGesamtlaengeFavoriten"));

                ui.Favorites.ClearSelection();
                ui.Favorites.Rows[1].Selected = true;
                // The toolbar removes Zwei: the numbers close up to 00000 through 00002, Zwei
                // returns to the file grid and the total drops by 4 to 16.
                ui.Click("tsButtonRemoveFileFromFavList");
                Assert.Equal(new[] { "Eins", "Drei", "Vier" }, Column(ui.Favorites, 1));
                Assert.Equal(new[] { "00000", "00001", "00002" }, Column(ui.Favorites, 0));
                Assert.Equal(new[] { "Zwei" }, Column(ui.Files, 1));
                Assert.Equal("Gesamtlänge:  00:00:16", ui.Text("labelGesamtlaengeFavoriten"));
                Assert.Equal("Tracks: 3", ui.Text("labelTrackCounterFav"));
                Assert.Equal("Tracks: 1", ui.Text("labelTrackCounter"));

                ui.Favorites.ClearSelection();
                ui.Favorites.Rows[0].Selected = true;
                // The Delete key on dgvFavorites removes Eins: 16 - 2 = 14 seconds, and the file
                // grid now holds two rows.
                ui.Key(Keys.Delete, "dgvFavorites");
                Assert.Equal(new[] { "Drei", "Vier" }, Column(ui.Favorites, 1));
                Assert.Equal(new[] { "00000", "00001" }, Column(ui.Favorites, 0));
                Assert.Equal("Gesamtlänge:  00:00:14", ui.Text("labelGesamtlaengeFavoriten"));
                Assert.Equal("Tracks: 2", ui.Text("labelTrackCounter"));

                ui.Favorites.ClearSelection();
                ui.Favorites.Rows[0].Selected = true;
                // The context menu item removes Drei, leaving only Vier as favourite.
                ui.Click("entfernenToolStripMenuItem");
                Assert.Equal(new[] { "Vier" }, Column(ui.Favorites, 1));
                Assert.Equal(new[] { "00000" }, Column(ui.Favorites, 0));
                Assert.Equal(new[] { "Drei", "Eins", "Zwei" }, Column(ui.Files, 1).OrderBy(n => n));
                // The returned files keep their lengths, 6, 2 and 4 seconds, and are looked up by
                // name because their order in the file grid is not asserted.
                Assert.Equal(new[] { " 00:00:06", " 00:00:02", " 00:00:04" }, new[] { "Drei", "Eins", "Zwei" }.Select(n => ui.Files.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == n).Cells[6].Value.ToString()));
            }
        }

        [Fact]
        public void ContextMenuAndDeleteKeepTheOtherRowsTheTotalAndTheCounters()
        {
            using (Ui ui = WithFavourites("Eins", "Zwei", "Drei", "Vier", "Fuenf"))
            {
                // 2 + 4 + 6 + 8 + 10 = 30 seconds.
                Assert.Equal("Gesamtlänge:  00:00:30", ui.Text("labelGesamtlaengeFavoriten"));
                // Only CurrentCell is set here, with no explicit selection, and the context menu
                // still removes Zwei alone.
                ui.Favorites.CurrentCell = ui.Favorites.Rows[1].Cells[1];
                ui.Click("entfernenToolStripMenuItem");
                Assert.Equal(new[] { "Eins", "Drei", "Vier", "Fuenf" }, Column(ui.Favorites, 1));
                Assert.Equal(new[] { "Zwei" }, Column(ui.Files, 1));
                // 30 - 4 = 26; the label is awaited through Ui.Until rather than asserted at once.
                Ui.Until(() => ui.Text("labelGesamtlaengeFavoriten") == "Gesamtlänge:  00:00:26");
                Assert.Equal("Tracks: 4", ui.Text("labelTrackCounterFav"));
                Assert.Equal("Tracks: 1", ui.Text("labelTrackCounter"));

                ui.Favorites.ClearSelection();
                ui.Favorites.Rows[0].Selected = true;
                // Rows 0 and 2 of Eins, Drei, Vier, Fuenf are Eins and Vier, so removing both
                // leaves 6 + 10 = 16 seconds.
                ui.Favorites.Rows[2].Selected = true;
                ui.Key(Keys.Delete, "dgvFavorites");
                Assert.Equal(new[] { "Drei", "Fuenf" }, Column(ui.Favorites, 1));
                Ui.Pump(300);
                Assert.Equal("Gesamtlänge:  00:00:16", ui.Text("labelGesamtlaengeFavoriten"));

                // All three file rows, Zwei, Eins and Vier, go back, bringing the favourites to 5
                // and the file counter to 0.
                ui.Files.SelectAll();
                ui.Click("zuFavoritenlisteHinzufügenToolStripMenuItem");
                Assert.Equal(5, ui.Favorites.Rows.Count);
                Assert.Equal("Tracks: 0", ui.Text("labelTrackCounter"));
                Assert.Equal("Tracks: 5", ui.Text("labelTrackCounterFav"));
            }
        }

        [Fact]
        public void SortedOrSearchedFavouritesGiveBackExactlyTheSelectedRows()
        {
            using (Ui ui = WithFavourites("Anna", "Bert", "Carl", "Dora", "Emil", "Fritz", "Hans", "Ida", "Jana", "Karl"))
            {
                // CurrentCell is set before ClearSelection because setting it changes the
                // selection; clearing afterwards leaves exactly the named rows selected.
                Action<string[]> select = names =>
                {
                    DataGridViewRow[] rows = ui.Favorites.Rows.Cast<DataGridViewRow>().Where(r => names.Contains(r.Cells[1].Value.ToString())).ToArray();
                    ui.Favorites.CurrentCell = rows[0].Cells[1];
                    ui.Favorites.ClearSelection();
                    foreach (DataGridViewRow row in rows)
                    {
                        row.Selected = true;
                    }
                };
                Action<string> search = text =>
                {
                    ui.Get<TextBox>("textBoxSuchenFavList").Text = text;
                    // The search text is set and the private doSearchFavs is called with the
                    // favourites table, the search box and the grid.
                    ui.Call("doSearchFavs", ui.Get<System.Data.DataTable>("_theFavTable"), ui.Get<TextBox>("textBoxSuchenFavList"), ui.Favorites);
                    Ui.Pump(100);
                };
                // inTable reads the names from _theFavTable itself, sorted, so the check does not
                // depend on the grid's sort or filter.
                Func<string[]> inTable = () => ui.Get<System.Data.DataTable>("_theFavTable").Rows.Cast<System.Data.DataRow>().Select(r => r[1].ToString()).OrderBy(n => n).ToArray();

                // With the grid sorted descending, a row's grid index differs from its table
                // index, and each of the three removal paths must still take the named row.
                ui.Favorites.Sort(ui.Favorites.Columns[1], System.ComponentModel.ListSortDirection.Descending);
                select(new[] { "Emil" });
                ui.Click("tsButtonRemoveFileFromFavList");
                select(new[] { "Carl" });
                ui.Key(Keys.Delete, "dgvFavorites");
                select(new[] { "Fritz" });
                ui.Click("entfernenToolStripMenuItem");
                Assert.Equal(new[] { "Anna", "Bert", "Dora", "Hans", "Ida", "Jana", "Karl" }, inTable());
                Assert.Equal(new[] { "Carl", "Emil", "Fritz" }, Column(ui.Files, 1).OrderBy(n => n));

                // Every name except Bert contains a lowercase a, so the search keeps Anna, Dora,
                // Hans, Ida, Jana and Karl; it is run again before each selection.
                search("a");
                select(new[] { "Anna", "Dora" });
                ui.Click("tsButtonRemoveFileFromFavList");
                search("a");
                select(new[] { "Hans", "Ida" });
                ui.Key(Keys.Delete, "dgvFavorites");
                search("a");
                select(new[] { "Jana", "Karl" });
                ui.Click("entfernenToolStripMenuItem");
                // Only Bert is left, and the file table holds 3 + 6 = 9 rows.
                Assert.Equal(new[] { "Bert" }, inTable());
                Assert.Equal(9, ui.Get<System.Data.DataTable>("_theFileTable").Rows.Count);
            }
        }

        [Fact]
        public void ClearFavouritesEmptiesTheListAndTheTotal()
        {
            using (Ui ui = WithFavourites("Eins", "Zwei"))
            {
                // DialogResult.No is given here and DialogResult.Yes below; with No, both rows
                // stay.
                using (Ui.Answer(null, DialogResult.No))
                {
                    ui.Click("tsButtonClearFavoritesDgv");
                }
                Assert.Equal(2, ui.Favorites.Rows.Count);

                using (Ui.Answer(null, DialogResult.Yes))
                {
                    ui.Click("tsButtonClearFavoritesDgv");
                }
                Assert.Equal(0, ui.Favorites.Rows.Count);
                // After clearing, the label has a single space after the colon, unlike the two
                // spaces shown while rows are summed, and the private total is reset to zero.
                Assert.Equal("Gesamtlänge: 00:00:00", ui.Text("labelGesamtlaengeFavoriten"));
                Assert.Equal("Tracks: 0", ui.Text("labelTrackCounterFav"));
                Assert.Equal(TimeSpan.Zero, ui.Get<TimeSpan>("_GesamtlaengeDgvFavorites"));
            }
        }

        [Fact]
        public void MoveUpAndDownSwapTheRowWithItsNeighbour()
        {
            using (Ui ui = WithFavourites("Eins", "Zwei", "Drei"))
            {
                ui.Favorites.ClearSelection();
                // Moving Drei up swaps it with Zwei: the lengths in column 6 travel with the
                // names, the numbers in column 0 stay in order and the selection follows to row 1.
                ui.Favorites.Rows[2].Selected = true;
                ui.Click("tsButtonMoveUp");
                Assert.Equal(new[] { "Eins", "Drei", "Zwei" }, Column(ui.Favorites, 1));
                Assert.Equal(new[] { " 00:00:02", " 00:00:06", " 00:00:04" }, Column(ui.Favorites, 6));
                Assert.Equal(new[] { "00000", "00001", "00002" }, Column(ui.Favorites, 0));
                Assert.True(ui.Favorites.Rows[1].Selected);

                ui.Click("tsButtonMoveUp");
                Assert.Equal(new[] { "Drei", "Eins", "Zwei" }, Column(ui.Favorites, 1));
                // At the top, another move up changes nothing.
                ui.Click("tsButtonMoveUp");
                Assert.Equal(new[] { "Drei", "Eins", "Zwei" }, Column(ui.Favorites, 1));

                ui.Favorites.ClearSelection();
                ui.Favorites.Rows[1].Selected = true;
                ui.Click("tsButtonMoveDown");
                Assert.Equal(new[] { "Drei", "Zwei", "Eins" }, Column(ui.Favorites, 1));
                // At the bottom, another move down changes nothing.
                ui.Click("tsButtonMoveDown");
                Assert.Equal(new[] { "Drei", "Zwei", "Eins" }, Column(ui.Favorites, 1));
            }
        }

        [Fact]
        public void RefreshReadsEveryLengthAndTheTotalAgain()
        {
            using (Ui ui = WithFavourites("Eins", "Zwei"))
            {
                // One length cell is made unreadable and one empty, and the total is set to an
                // hour; refresh must rebuild them all from the files, 2 + 4 = 6 seconds.
                ui.Favorites.Rows[0].Cells[6].Value = "falsch";
                ui.Favorites.Rows[1].Cells[6].Value = "";
                ui.Set("_GesamtlaengeDgvFavorites", TimeSpan.FromHours(1));

                ui.Click("tsbRefresh");

                Ui.Until(() => Column(ui.Favorites, 6).SequenceEqual(new[] { " 00:00:02", " 00:00:04" }));
                Ui.Until(() => ui.Text("labelGesamtlaengeFavoriten") == "Gesamtlänge:  00:00:06");
            }
        }

        [Fact]
        public void CopyNumbersTheFilesFromTheStartValueAndWritesThePlaylist()
        {
            using (Ui ui = WithFavourites("Eins", "Zwei", "Drei"))
            {
                string target = Path.Combine(ui.Root, "Ziel");
                Directory.CreateDirectory(target);
                // The target is stored as the last favourites folder before the button is clicked.
                Configuration.StoreLastFavFolder(target);
                // Start value 8 numbers the three files 8, 9 and 10, with no zero padding.
                ui.Get<TextBox>("textBoxPlaylistStartwert").Text = "8";

                using (Ui.Answer(Ui.Confirm, DialogResult.No))
                {
                    ui.Click("tsButtonSaveFavFiles");
                }

                string[] expected = { "8 - Eins.mp3", "9 - Zwei.mp3", "10 - Drei.mp3" };
                Assert.All(expected, name => Assert.True(File.Exists(Path.Combine(target, name))));
                // The source file is still in the music folder, so the files were copied.
                Assert.True(File.Exists(Path.Combine(ui.Music, "Eins.mp3")));
                // The playlist lists the new file names, one per line, in favourites order.
                Assert.Equal(expected, File.ReadAllLines(Path.Combine(target, "00_IxroRix_MuSor_Wiedergabeliste.m3u")));
                // Column 2 now holds the target folder and column 1 the numbered name, so the rows
                // point at the copies.
                Assert.Equal(new[] { target, target, target }, Column(ui.Favorites, 2));
                Assert.Equal(new[] { "8 - Eins", "9 - Zwei", "10 - Drei" }, Column(ui.Favorites, 1));
                Assert.Equal(3, ui.Favorites.Rows.Count);
                Assert.Equal(target, Configuration.GetLastFavFolder());

                // The file grid is empty because every file was moved into the favourites.
                Assert.Equal(0, ui.Files.Rows.Count);
                ui.Favorites.CurrentCell = ui.Favorites.Rows[2].Cells[1];
                // The double-click handler is called directly for row 2; playback starts and the
                // window title ends with the copy's file name.
                ui.Call("dgvFavorites_CellDoubleClick", ui.Favorites, new DataGridViewCellEventArgs(1, 2));
                Assert.Equal(NAudio.Wave.PlaybackState.Playing, ui.Device.PlaybackState);
                Assert.EndsWith("10 - Drei.mp3", ui.Window.Text);
            }
        }

        [Fact]
        public void CopyStartValueRules()
        {
            using (Ui ui = WithFavourites("Eins", "Zwei"))
            {
                string plain = Path.Combine(ui.Root, "Ohne");
                Directory.CreateDirectory(plain);
                Configuration.StoreLastFavFolder(plain);
                // An empty start value gives no number prefix, and with checkBoxM3u off no
                // playlist is written, so the folder holds only the two mp3 files.
                ui.Get<TextBox>("textBoxPlaylistStartwert").Text = "";
                ui.Get<CheckBox>("checkBoxM3u").Checked = false;
                using (Ui.Answer(Ui.Confirm, DialogResult.No))
                {
                    ui.Click("tsButtonSaveFavFiles");
                }
                Assert.Equal(new[] { "Eins.mp3", "Zwei.mp3" }, Directory.GetFiles(plain).Select(Path.GetFileName).OrderBy(n => n));

                string text = Path.Combine(ui.Root, "Text");
                Directory.CreateDirectory(text);
                Configuration.StoreLastFavFolder(text);
                // A start value that is not a number makes the numbering start at 1; checkBoxM3u
                // is still off, so again only the two mp3 files appear.
                ui.Get<TextBox>("textBoxPlaylistStartwert").Text = "x";
                using (Ui.Answer(Ui.Confirm, DialogResult.Yes))
                {
                    ui.Click("tsButtonSaveFavFiles");
                }
                Assert.Equal(new[] { "1 - Eins.mp3", "2 - Zwei.mp3" }, Directory.GetFiles(text).Select(Path.GetFileName).OrderBy(n => n));
                // With DialogResult.Yes given this time, the favourites are empty afterwards and
                // the label shows the single-space zero total.
                Assert.Equal(0, ui.Favorites.Rows.Count);
                Assert.Equal("Gesamtlänge: 00:00:00", ui.Text("labelGesamtlaengeFavoriten"));
            }
        }

        [Fact]
        public void MoveNumbersAndMovesTheFiles()
        {
            using (Ui ui = WithFavourites("Eins", "Zwei", "Drei", "Vier", "Fuenf", "Sechs", "Sieben", "Acht", "Neun", "Zehn"))
            {
                string target = Path.Combine(ui.Root, "Ziel");
                Directory.CreateDirectory(target);
                // Neun is deleted from the music folder before the move, so one of the ten files
                // cannot be moved.
                File.Delete(Path.Combine(ui.Music, "Neun.mp3"));
                Configuration.StoreLastFavFolder(target);

                using (Ui.Answer(Ui.Confirm, DialogResult.No))
                {
                    ui.Click("tsButtonMoveFavFiles");
                }

                // With ten files the numbers take two digits, 01 through 10.
                Assert.True(File.Exists(Path.Combine(target, "01 - Eins.mp3")));
                Assert.True(File.Exists(Path.Combine(target, "10 - Zehn.mp3")));
                // Eins is gone from the music folder, so the files were moved, not copied.
                Assert.False(File.Exists(Path.Combine(ui.Music, "Eins.mp3")));
                // The playlist has 9 lines, one fewer than the list, because Neun is missing.
                Assert.Equal(9, File.ReadAllLines(Path.Combine(target, "00_IxroRix_MuSor_Wiedergabeliste.m3u")).Length);
                // Row 8 is Neun, the ninth favourite; it stays in the list in red, and the counter
                // below still reads 10.
                Assert.Equal(System.Drawing.Color.Red, ui.Favorites.Rows[8].DefaultCellStyle.ForeColor);
                Assert.Equal(target, ui.Favorites.Rows[0].Cells[2].Value);
                Assert.Equal("01 - Eins", ui.Favorites.Rows[0].Cells[1].Value);
                Assert.Equal("Tracks: 10", ui.Text("labelTrackCounterFav"));
            }
        }
    }
}
