/*
 * Drives the main window in xUnit tests and keeps each test's files and settings in a temporary
 * tree. The constructor makes that tree, points XDG_CONFIG_HOME into it and, unless told not to,
 * creates and shows the window. Tests reach the window's private fields and handlers through
 * reflection, and they must call Pump or Until because no application message loop is running.
 * Answer starts a timer that closes modal dialogs while a blocked call waits for them. Dispose
 * stops playback, disables the keyboard hook, disposes the window and deletes the tree. The
 * assembly attribute turns off parallel tests, since Messages, environment variables and the open
 * forms are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxroRix.MuSor.Framework.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MuSor.Tests
{
    /// <summary>
    /// Test helper: builds the main window as Program.Main does, reaches its private members, answers
    /// modal dialogs and keeps the settings in a temporary folder.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        /// <summary>
        /// A fresh Guid in "N" format (32 hex digits, no dashes) gives each instance its own
        /// folder, and Dispose deletes that whole tree.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "musor-test-" + Guid.NewGuid().ToString("N"));
        public readonly string Music;
        public MainApplication Window;
        /// <summary>The texts of the message boxes that Answer has answered.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Passing false lets a test prepare files or settings first and then call Open itself.
        /// </summary>
        public Ui(bool withWindow = true)
        {
            Music = Path.Combine(Root, "Musik");
            Directory.CreateDirectory(Music);
            // This is set before Open creates the window, so the window is created after the
            // config folder is redirected.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            if (withWindow)
            {
                Open();
            }
        }

        public void Open()
        {
            Window = new MainApplication();
            Window.Show();
            // Runs the load and layout messages that Show queued, since nothing else runs the
            // message loop.
            Pump(100);
        }

        /// <summary>Copies a test MP3 under a new name and writes its ID3v2 tag.</summary>
        public string Mp3(string name, string source = "Alpha", string artist = "", string title = "", string album = "", string track = "", string genre = "", string folder = null, int repeat = 1)
        {
            // A null folder means the Music folder.
            string path = Path.Combine(folder ?? Music, name + ".mp3");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            byte[] frames = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", source + ".mp3"));
            // Writes repeat copies of the source bytes back to back; for example, repeat 3 of a
            // 10,000-byte file writes 30,000 bytes.
            File.WriteAllBytes(path, Enumerable.Repeat(frames, repeat).SelectMany(bytes => bytes).ToArray());
            using (TagLib.File file = TagLib.File.Create(path))
            {
                // Passing true creates an ID3v2 tag when the file has none.
                TagLib.Id3v2.Tag tag = (TagLib.Id3v2.Tag)file.GetTag(TagLib.TagTypes.Id3v2, true);
                tag.SetTextFrame("TPE1", artist);
                tag.SetTextFrame("TIT2", title);
                tag.SetTextFrame("TALB", album);
                tag.SetTextFrame("TRCK", track);
                tag.SetTextFrame("TCON", genre);
                file.Save();
            }
            return path;
        }

        /// <summary>
        /// Tag returns "" for a frame that is missing, so an empty argument to Mp3 and an absent
        /// frame look the same to tests.
        /// </summary>
        public static string Tag(string path, string frameId)
        {
            using (TagLib.File file = TagLib.File.Create(path))
            {
                TagLib.Id3v2.Tag tag = (TagLib.Id3v2.Tag)file.GetTag(TagLib.TagTypes.Id3v2, false);
                TagLib.Id3v2.TextInformationFrame frame = TagLib.Id3v2.TextInformationFrame.Get(tag, TagLib.ByteVector.FromString(frameId, TagLib.StringType.Latin1), false);
                // Joins a frame with several values using "/", so ["Rock", "Pop"] reads as
                // "Rock/Pop".
                return frame == null ? "" : string.Join("/", frame.Text);
            }
        }

        public T Get<T>(string name)
        {
            // The name must match an instance field of MainApplication exactly; public fields are
            // not searched here.
            return (T)typeof(MainApplication).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Window);
        }

        public void Set(string name, object value)
        {
            typeof(MainApplication).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Window, value);
        }

        public object Call(string method, params object[] args)
        {
            return Invoke(Window, method, args);
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            try
            {
                // Unlike Get and Set, the lookup also finds public methods.
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwraps the reflection wrapper so that a test sees and can assert on the
                // exception the window itself threw.
                throw e.InnerException;
            }
        }

        public DataGridView Files => Get<DataGridView>("dgvFiles");
        public DataGridView Favorites => Get<DataGridView>("dgvFavorites");
        public NAudio.Wave.AudioFileReader Reader => Get<NAudio.Wave.AudioFileReader>("audioFileReader");
        public NAudio.Wave.WaveOut Device => Get<NAudio.Wave.WaveOut>("waveOutDevice");
        public string Text(string control) => Get<Control>(control).Text;

        public void Click(string control)
        {
            // The field must be either a ToolStripItem or a Button; any other type fails the cast.
            object item = typeof(MainApplication).GetField(control, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Window);
            if (item is ToolStripItem)
            {
                ((ToolStripItem)item).PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
            Pump(50);
        }

        /// <summary>
        /// The handler is called directly by the naming pattern control + "_KeyDown", so focus and
        /// real key routing are skipped.
        /// </summary>
        public void Key(Keys keyData, string control = "dgvFiles")
        {
            Call(control + "_KeyDown", Get<Control>(control), new KeyEventArgs(keyData));
            Pump(50);
        }

        /// <summary>Lists the music folder through the open-folder button, answering its dialogs.</summary>
        public void ListFolder(DialogResult clearAnswer = DialogResult.No)
        {
            // Stores Music as the last folder before the button is clicked.
            IxroRix.MuSor.Framework.Functions.Configuration.StoreLastFileFolder(Music);
            // clearAnswer answers the first message box, and Confirm answers any other dialog,
            // only while this scope lives.
            using (Answer(Confirm, clearAnswer))
            {
                Click("tsButtonOpenFolder");
            }
            // Waits up to 10 seconds until every row's seventh cell (index 6) has text; with zero
            // rows the wait ends at once.
            Until(() => Files.Rows.Cast<DataGridViewRow>().All(r => r.Cells[6].Value.ToString() != ""));
        }

        /// <summary>Presses the dialog's OK button (or the one that stands for it).</summary>
        public static bool Confirm(Form form)
        {
            Button ok = Controls(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK || b.Text == "OK");
            ok.PerformClick();
            // Returning true tells Answer the form was handled.
            return true;
        }

        /// <summary>Answers a save dialog with the given file name.</summary>
        public static Func<Form, bool> SaveAs(string fileName)
        {
            return form =>
            {
                // The first combo box with empty text is taken to be the file-name box.
                Controls(form).First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = fileName;
                Controls(form).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                return true;
            };
        }

        /// <summary>Puts a script of this name on the PATH that writes its arguments to the returned file.</summary>
        public string FakeProgram(string name)
        {
            string bin = Path.Combine(Root, "bin");
            string calls = Path.Combine(Root, name + ".calls");
            Directory.CreateDirectory(bin);
            // Each run of the script appends one line with its arguments to the calls file.
            File.WriteAllText(Path.Combine(bin, name), "#!/bin/sh\necho \"$@\" >> '" + calls + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, name)).WaitForExit();
            // Prepending makes the script take precedence over any program of the same name; PATH
            // is not restored afterwards.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            return calls;
        }

        /// <summary>
        /// While the returned scope lives, every modal dialog that opens is answered: a message box
        /// with the next of the given results, any other dialog by handle(form).
        /// </summary>
        public static IDisposable Answer(Func<Form, bool> handle, params DialogResult[] messageBoxAnswers)
        {
            Queue<DialogResult> answers = new Queue<DialogResult>(messageBoxAnswers);
            HashSet<Form> done = new HashSet<Form>();
            // A Forms timer ticks on the UI thread, and a modal dialog's own loop dispatches those
            // ticks, so it fires while the test's call is blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Copies the list because answering closes forms and changes OpenForms during the
                // loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // done keeps a form that is still closing over later ticks from being answered
                    // twice.
                    if (!form.Modal || done.Contains(form) || !form.Visible)
                    {
                        continue;
                    }
                    done.Add(form);
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                        // Answers are used in order and then default to OK; with (Yes, No), the
                        // first box gets Yes, the second No and the third OK.
                        form.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                        // If no button matches, the DialogResult that was just set already closes
                        // the modal form.
                        Button button = Controls(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == form.DialogResult);
                        if (button != null)
                        {
                            button.PerformClick();
                        }
                    }
                    else if (handle == null || !handle(form))
                    {
                        // A form that was declined, or one with no handler, is dropped from done
                        // so the next tick tries it again.
                        done.Remove(form);
                    }
                }
            };
            timer.Start();
            // Once the scope is disposed the timer stops, and dialogs that open later are not
            // answered.
            return new Scope(() => { timer.Stop(); timer.Dispose(); });
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            // Yields depth-first: each child comes before its own descendants.
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                {
                    yield return grandChild;
                }
            }
        }

        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                // The loop runs at least once, so Pump(0) still processes queued messages.
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        public static void Until(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // The condition is checked before the clock, so it is evaluated at least once even
                // with a zero timeout.
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    throw new TimeoutException("Bedingung nicht erreicht");
                }
                Pump(20);
            }
        }

        public void Dispose()
        {
            if (Window != null)
            {
                try
                {
                    // Playback stops and the keyboard hook is disabled before the window is
                    // disposed; the empty catch ensures the folder is still deleted.
                    Call("stopTrack");
                    Get<MouseKeyboardActivityMonitor.KeyboardHookListener>("m_KeyboardHookManager").Enabled = false;
                    Window.Hide();
                    Window.Dispose();
                }
                catch
                {
                }
            }
            // Lets the messages from closing the window run before the files are removed.
            Pump(50);
            try
            {
                // Failures are ignored, so a file that is still open does not fail the test.
                Directory.Delete(Root, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scope runs its action on each Dispose call, so disposing it twice runs the action twice.
        /// </summary>
        private sealed class Scope : IDisposable
        {
            private readonly Action end;

            public Scope(Action end)
            {
                this.end = end;
            }

            public void Dispose()
            {
                end();
            }
        }
    }
}
