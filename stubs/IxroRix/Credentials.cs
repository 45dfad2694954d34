// Stand-in for the maker's IxroRix.Credentials library (not served): small dialogs that show what
// they are given, the release notes from a file shipped with the program, and the licence terms PDF.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxroRix.Credentials.Forms
{
    public class aboutForm : Form
    {
        public aboutForm(string companyName, string productName, string copyright, string url, string email,
                         Image productImage, Icon icon, string title, string version)
        {
            Text = title;
            Icon = icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 220);
            Controls.Add(new PictureBox { Image = productImage, Location = new Point(12, 12), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom });
            Controls.Add(new Label
            {
                Name = "labelInfo",
                Location = new Point(90, 12),
                Size = new Size(260, 150),
                Text = productName + Environment.NewLine + "Version " + version + Environment.NewLine + Environment.NewLine
                       + "© " + copyright + " " + companyName + Environment.NewLine + url + Environment.NewLine + email
            });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(270, 180) };
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
        }
    }

    public class releaseNotesForm : Form
    {
        /// <summary>Shows the text file named fileName (".txt") from the program folder.</summary>
        public releaseNotesForm(string productName, Icon icon, string releaseNotesUrl, bool readLocalFile, string fileName)
        {
            Text = productName + " - Release Notes";
            Icon = icon;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 400);
            string notes;
            try
            {
                notes = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName + ".txt"));
            }
            catch (Exception ex)
            {
                notes = "Die Release Notes konnten nicht gelesen werden: " + ex.Message;
            }
            Controls.Add(new TextBox { Name = "textBoxNotes", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = notes });
            Button close = new Button { Text = "Schließen", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(close);
            AcceptButton = close;
            CancelButton = close;
        }
    }
}

namespace IxroRix.Credentials.Functions
{
    public static class zeigeLizenzUndNutzungsbedingungen
    {
        /// <summary>Opens the named PDF from the program folder with the desktop's viewer.</summary>
        public static void ZeigeLizenzUndNutzungsbedingungen(string productName, string pdfFileName, bool showError)
        {
            try
            {
                string pdfPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pdfFileName);
                if (!File.Exists(pdfPath))
                {
                    throw new FileNotFoundException("Datei nicht gefunden", pdfPath);
                }
                // Mono cannot hand a document to its viewer by itself: the desktop's opener does it.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    Process.Start("xdg-open", "\"" + pdfPath + "\"");
                }
                else
                {
                    Process.Start(pdfPath);
                }
            }
            catch (Exception ex)
            {
                if (showError)
                {
                    MessageBox.Show("Die Lizenz- und Nutzungsbedingungen konnten nicht geöffnet werden: " + ex.Message,
                                    productName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
