/*
 * Starts the main window in different ways and checks what it restores from the configuration, the
 * demo state, the activation menu and exit. The play mode is stored as two strings, repeat-all
 * first and random second, as the assertions in PlayModeIsStoredAndBackAfterARestart show. The
 * exit test runs the program as its own process under mono and drives it with xdotool, so it needs
 * an X display with that tool installed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxroRix.MuSor.Framework.Forms;
using IxroRix.MuSor.Framework.Functions;
using Xunit;

namespace MuSor.Tests
{
    /// <summary>Start, play mode, the edition check and exit.</summary>
    public class StartTests
    {
        [Fact]
        public void StartRunsAsDemoAndRestoresPlayModeAndHotkeys()
        {
            // withWindow: false lets the test write the play mode and hotkeys into the
            // configuration before Open creates the window, which then reads them.
            using (Ui ui = new Ui(withWindow: false))
            {
                Configuration.storePlaymode(new List<string> { "true", "true" });
                // The fourth hotkey entry becomes the hotkey for the previous title.
                Configuration.storeKeyDefintion(new List<string> { "F5", "F6", "F7", "F8 | Control" });

                ui.Open();

                Assert.Equal("IxroRix MuSor Demo", ui.Window.Text);
                Assert.True(ui.Get<bool>("_isDemo"));
                Assert.Equal("IxroRix MuSor Demo", ui.Get<string>("_ApplicationNameTitleBar"));
                Assert.True(ui.Get<CheckBox>("checkBoxRepeatAll").Checked);
                Assert.True(ui.Get<CheckBox>("cbxRandom").Checked);
                Assert.True(ui.Get<bool>("_isRandom"));
                Assert.False(ui.Get<bool>("_startApplication"));
                Assert.Equal("F8 | Control", ui.Get<string>("hotkeyTitleBefore"));
                Assert.True(ui.Get<MouseKeyboardActivityMonitor.KeyboardHookListener>("m_KeyboardHookManager").Enabled);
                Assert.Equal(new[] { "true", "true" }, Configuration.getPlaymode());
            }
        }

        [Fact]
        public void PlayModeIsStoredAndBackAfterARestart()
        {
            using (Ui ui = new Ui())
            {
                Assert.False(ui.Get<CheckBox>("cbxRandom").Checked);
                ui.Get<CheckBox>("cbxRandom").Checked = true;
                Assert.Equal(new[] { "false", "true" }, Configuration.getPlaymode());
                ui.Get<CheckBox>("checkBoxRepeatAll").Checked = true;
                ui.Get<CheckBox>("cbxRandom").Checked = false;
                Assert.Equal(new[] { "true", "false" }, Configuration.getPlaymode());

                ui.Window.Dispose();
                // Disposing and reopening the window shows that the stored mode is read back on
                // start.
                ui.Open();
                Assert.True(ui.Get<CheckBox>("checkBoxRepeatAll").Checked);
                Assert.False(ui.Get<CheckBox>("cbxRandom").Checked);
                Assert.False(ui.Get<bool>("_isRandom"));
            }
        }

        [Fact]
        public void ActivationIsRefusedAndTheProgramStaysTheDemo()
        {
            using (Ui ui = new Ui())
            {
                // The title is changed first, so the test can see it reset to the demo title after
                // the activation is answered OK.
                ui.Window.Text = "anders";
                using (Ui.Answer(null, DialogResult.OK))
                {
                    ui.Click("vollversionAktivierenToolStripMenuItem");
                }

                Assert.Equal("IxroRix MuSor Demo", ui.Window.Text);
                Assert.True(ui.Get<bool>("_isDemo"));
            }
        }

        [Fact]
        public void ExitFromTheMenuEndsTheProgram()
        {
            string config = Path.Combine(Path.GetTempPath(), "musor-exit-" + Guid.NewGuid().ToString("N"));
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IxroRix.MuSor.exe") + "\"") { UseShellExecute = false };
            // XDG_CONFIG_HOME points at a fresh temporary folder, so the started program works
            // with its own configuration.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = config;
            using (Process program = Process.Start(start))
            {
                try
                {
                    // --sync waits until a visible window with exactly the demo title exists, and
                    // the first window id returned is used.
                    string window = XDoTool("search --sync --onlyvisible --name \"^IxroRix MuSor Demo$\"").Split('\n')[0];
                    // A click at (30, 12) in the window, then Up and Return, are expected to reach
                    // the menu entry that ends the program.
                    XDoTool("mousemove --window " + window + " 30 12 click 1");
                    Ui.Pump(500);
                    XDoTool("key Up Return");

                    // The program must exit within 10 s with exit code 0.
                    Assert.True(program.WaitForExit(10000));
                    Assert.Equal(0, program.ExitCode);
                }
                finally
                {
                    // Kills a program that is still running, so a failed test leaves no process
                    // behind.
                    if (!program.HasExited)
                    {
                        program.Kill();
                    }
                }
            }
        }

        private static string XDoTool(string arguments)
        {
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Standard output is read to the end before WaitForExit, which keeps a full output
                // pipe from blocking the tool.
                string output = xdotool.StandardOutput.ReadToEnd().Trim();
                xdotool.WaitForExit();
                return output;
            }
        }
    }
}
