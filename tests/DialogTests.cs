/*
 * Drives the tag editing, hotkey and information dialogs end to end and checks what reaches the
 * file grid, the files' ID3 tags and the stored configuration. Most tests start an action by
 * clicking a named menu or toolbar item inside a using block of Ui.Answer, whose lambda takes the
 * dialog as a Form, works its controls and returns a bool, and then assert once the block has
 * ended. Private controls and fields are reached by name through reflection, so renaming a
 * designer field breaks these tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxroRix.MuSor.Framework.Forms;
using Xunit;

namespace MuSor.Tests
{
    /// <summary>The tag dialogs, the hotkeys and the information dialogs.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Reads a private instance field of the form by name through reflection; a misspelt name
        /// makes GetField return null, so GetValue throws NullReferenceException, and a field of
        /// another type throws InvalidCastException.
        /// </summary>
        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void OneRowOpensEditId3AndTheListShowsTheSavedTags()
        {
            using (Ui ui = new Ui())
            {
                string path = ui.Mp3("Eins", artist: "Alt", genre: "Jazz");
                ui.Mp3("Zwei", artist: "Anders");
                ui.ListFolder();
                // After sorting by name descending, the row is found by its name and made current,
                // so the assertions hold whatever index it lands on.
                ui.Files.Sort(ui.Files.Columns[1], System.ComponentModel.ListSortDirection.Descending);
                DataGridViewRow row = ui.Files.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "Eins");
                ui.Files.CurrentCell = row.Cells[1];
                string shownArtist = null;

                using (Ui.Answer(form =>
                {
                    // The cast throws InvalidCastException if any form other than EditId3 reaches
                    // this lambda.
                    EditId3 dialog = (EditId3)form;
                    // The artist is read before it is overwritten, so shownArtist holds what the
                    // dialog loaded from the file's tag, "Alt".
                    shownArtist = Field<TextBox>(dialog, "textBoxInterpret").Text;
                    Field<TextBox>(dialog, "textBoxInterpret").Text = "Neu";
                    Field<TextBox>(dialog, "textBoxTitel").Text = "Titel";
                    Field<TextBox>(dialog, "textBoxAlbum").Text = "Album";
                    Field<TextBox>(dialog, "textBoxTrack").Text = "4";
                    Field<Button>(dialog, "btnSpeichern").PerformClick();
                    return true;
                }))
                {
                    ui.Click("tsbEditMp3");
                }

                Assert.Equal("Alt", shownArtist);
                // Range(8, 5) gives columns 8 to 12; the last still reads Jazz because the genre
                // box was left as loaded.
                Assert.Equal(new[] { "Neu", "Titel", "Album", "4", "Jazz" }, Enumerable.Range(8, 5).Select(i => row.Cells[i].Value.ToString()));
                // The other row keeps its own artist, so the save touched only the current row.
                Assert.Equal("Anders", ui.Files.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "Zwei").Cells[8].Value);
                // The frames are read back by file path, TPE1 for the artist and TRCK for the
                // track, as in TagHandler.
                Assert.Equal("Neu", Ui.Tag(path, "TPE1"));
                Assert.Equal("4", Ui.Tag(path, "TRCK"));
            }
        }

        [Fact]
        public void SeveralRowsOpenTheTaggerWhichCopiesToAllAndSaves()
        {
            using (Ui ui = new Ui())
            {
                string first = ui.Mp3("Eins", artist: "A", title: "Erster");
                string second = ui.Mp3("Zwei", artist: "B", title: "Zweiter");
                // Drei gets no artist or title, and its file is deleted inside the lambda so that
                // saving it fails.
                string gone = ui.Mp3("Drei");
                ui.ListFolder();
                ui.Files.Sort(ui.Files.Columns[1], System.ComponentModel.ListSortDirection.Descending);
                ui.Files.SelectAll();

                using (Ui.Answer(form =>
                {
                    // Any other form is passed over by returning false; for the tagger, three
                    // selected rows must give three rows in its grid.
                    if (!(form is ID3Tagger))
                    {
                        return false;
                    }
                    DataGridView grid = Field<DataGridView>(form, "dgvFiles");
                    Assert.Equal(3, grid.Rows.Count);
                    grid.CurrentCell = grid.Rows[0].Cells["ColumnInterpret"];
                    // EndEdit commits any edit in progress before the value is set directly on the
                    // cell.
                    grid.EndEdit();
                    grid.Rows[0].Cells["ColumnInterpret"].Value = "Gemeinsam";
                    // The later assertions show the copied artist Gemeinsam in both files that
                    // could be saved.
                    Field<ToolStripMenuItem>(form, "cmsItemFuerAlleUebernehmen").PerformClick();
                    // The year is set on Zwei alone, after the copy, and is checked as TDRC in its
                    // file.
                    grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ColumnName"].Value.ToString() == "Zwei").Cells["ColumnJahr"].Value = "1999";
                    File.Delete(gone);
                    // The save and cancel clicks are queued with BeginInvoke, so they run on the
                    // form's thread after this lambda has returned true.
                    form.BeginInvoke((Action)(() =>
                    {
                        Field<Button>(form, "btnSpeichern").PerformClick();
                        Field<Button>(form, "btnAbbrechen").PerformClick();
                    }));
                    return true;
                }, DialogResult.Yes, DialogResult.Yes, DialogResult.Yes))
                {
                    ui.Click("iD3TagsBearbeitenToolStripMenuItem");
                }

                // The file that could not be written is named, the others are saved.
                Assert.Contains(Ui.Messages, m => m.StartsWith("Die ID3 Tags dieser Dateien konnten nicht gespeichert werden:") && m.Contains("Drei.mp3") && !m.Contains("Zwei.mp3"));
                Assert.Equal("Gemeinsam", Ui.Tag(first, "TPE1"));
                Assert.Equal("Gemeinsam", Ui.Tag(second, "TPE1"));
                Assert.Equal("Zweiter", Ui.Tag(second, "TIT2"));
                Assert.Equal("1999", Ui.Tag(second, "TDRC"));
                // Drei is left out because its save failed; the other rows show the shared artist
                // in column 8.
                Assert.All(ui.Files.Rows.Cast<DataGridViewRow>().Where(r => r.Cells[1].Value.ToString() != "Drei"), r => Assert.Equal("Gemeinsam", r.Cells[8].Value));
                // Column 9 is the title, in the descending name order Zwei, Eins, Drei; Drei had
                // none, so its cell is empty.
                Assert.Equal(new[] { "Zweiter", "Erster", "" }, ui.Files.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[9].Value.ToString()));
            }
        }

        [Fact]
        public void HotkeysAreStoredAndThenObeyed()
        {
            using (Ui ui = new Ui())
            {
                ui.Mp3("Eins", repeat: 5);
                ui.Mp3("Zwei", repeat: 5);
                ui.ListFolder();
                ui.Files.CurrentCell = ui.Files.Rows[0].Cells[1];

                using (Ui.Answer(form =>
                {
                    // The private handler textBoxHotkey_KeyDown is called with each box as sender,
                    // as if the combination had been pressed in that box.
                    Action<string, Keys> press = (box, keys) => Ui.Invoke(form, "textBoxHotkey_KeyDown", Field<TextBox>(form, box), new KeyEventArgs(keys));
                    press("textBoxPlayPause", Keys.F5);
                    press("textBoxStop", Keys.Control | Keys.F6);
                    press("textBoxNextTitle", Keys.F7);
                    press("textBoxTitleBefore", Keys.F8);
                    Field<Button>(form, "btnSpeichern").PerformClick();
                    return true;
                }))
                {
                    ui.Click("tastenkombinationenToolStripMenuItem");
                }

                // The four definitions come back in box order play/pause, stop, next, previous; a
                // modifier follows the key after " | ", as in "F6 | Control".
                Assert.Equal(new[] { "F5", "F6 | Control", "F7", "F8" }, IxroRix.MuSor.Framework.Functions.Configuration.getKeyDefintion());
                Assert.Equal("F6 | Control", ui.Get<string>("hotkeyStop"));

                // The keyboard listener is taken from a private field, and messages are fed
                // straight to its PreFilterMessage.
                MouseKeyboardActivityMonitor.KeyboardHookListener listener = ui.Get<MouseKeyboardActivityMonitor.KeyboardHookListener>("m_KeyboardHookManager");
                Action<Keys> hit = key =>
                {
                    // The key goes in as wParam of a message addressed to the file grid's handle.
                    Message message = Message.Create(ui.Files.Handle, 0x0100, (IntPtr)(int)key, IntPtr.Zero);
                    listener.PreFilterMessage(ref message);
                    Ui.Pump(50);
                };
                // F5 toggles: this press starts playback and the later one pauses it, while F7 and
                // F8 move _PlayMp3FileIndex from 0 to 1 and back to 0.
                hit(Keys.F5);
                Assert.Equal(NAudio.Wave.PlaybackState.Playing, ui.Device.PlaybackState);
                hit(Keys.F7);
                Assert.Equal(1, ui.Get<int>("_PlayMp3FileIndex"));
                hit(Keys.F8);
                Assert.Equal(0, ui.Get<int>("_PlayMp3FileIndex"));
                hit(Keys.F5);
                Assert.Equal(NAudio.Wave.PlaybackState.Paused, ui.Device.PlaybackState);
                // F6 without Control does not match the stored "F6 | Control", so the state stays
                // Paused.
                hit(Keys.F6);
                Assert.Equal(NAudio.Wave.PlaybackState.Paused, ui.Device.PlaybackState);
            }
        }

        [Fact]
        public void ReleaseNotesAboutAndLicenceTermsShow()
        {
            using (Ui ui = new Ui())
            {
                string opened = ui.FakeProgram("xdg-open");
                string notes = null;
                string about = null;
                // An aboutForm gives the joined texts of all its controls; any other form must
                // hold exactly one TextBox, whose text is taken as the notes, or Single throws.
                Func<Form, bool> read = form =>
                {
                    string text = string.Join("\n", Ui.Controls(form).Select(c => c.Text));
                    if (form is IxroRix.Credentials.Forms.aboutForm)
                    {
                        about = text;
                    }
                    else
                    {
                        notes = Ui.Controls(form).OfType<TextBox>().Single().Text;
                    }
                    // Each form is closed as soon as it has been read.
                    form.Close();
                    return true;
                };

                using (Ui.Answer(read))
                {
                    ui.Click("releaseNotesToolStripMenuItem");
                    ui.Click("überToolStripMenuItem");
                }
                // The licence item is clicked after the Answer block has ended; its effect is
                // checked through the file at opened.
                ui.Click("lizenzIndNutzungsbedingungenToolStripMenuItem");

                // The notes must match ReleaseNotes.txt in the base directory exactly.
                Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReleaseNotes.txt")), notes);
                Assert.Contains("IxroRix Musor 3.0", about);
                // The about text must contain the version of the assembly that holds
                // MainApplication.
                Assert.Contains(typeof(MainApplication).Assembly.GetName().Version.ToString(), about);
                // The opened file is read only once it exists, and its trimmed text must be the
                // PDF's full path in the base directory.
                Ui.Until(() => File.Exists(opened));
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lizenz- und Nutzungsbedingungen IxroRix.pdf"), File.ReadAllText(opened).Trim());
            }
        }
    }
}
