/*
 * Loads five tag fields from one file path given to the constructor, lets the user edit them and
 * writes them back. Loading runs in the Load event; saving opens the file again, sets all five
 * tags from the text boxes, empty ones included, and calls Update. The caller learns of a
 * successful save through DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Mp3Lib;

namespace IxroRix.MuSor.Framework.Forms
{
    /// <summary>
    /// <para xml:lang="de-DE">Bearbeitet die ID3-Tags einer einzelnen Datei: Interpret, Titel, Album, Track und Genre.</para>
    /// </summary>
    public partial class EditId3 : Form
    {
        private readonly string _mp3Path;

        public EditId3(string mp3Path)
        {
            InitializeComponent();
            // Both the Load handler and the save handler read this path, so it must be set before
            // the form is shown.
            _mp3Path = mp3Path;
        }

        /// <summary>
        /// Reads the tags as ID3Tagger does; a file that cannot be read leaves the fields empty.
        /// </summary>
        private void EditId3_Load(object sender, EventArgs e)
        {
            this.Text = "ID3 Tags bearbeiten - " + System.IO.Path.GetFileName(_mp3Path);
            try
            {
                Mp3File mp3File = new Mp3File(_mp3Path);
                // If a read throws partway, the fields filled before it keep their text.
                textBoxInterpret.Text = mp3File.TagHandler.Artist.Replace("�", "");
                textBoxTitel.Text = mp3File.TagHandler.Title.Replace("�", "");
                textBoxAlbum.Text = mp3File.TagHandler.Album.Replace("�", "");
                textBoxTrack.Text = mp3File.TagHandler.Track.Replace("�", "");
                textBoxGenre.Text = mp3File.TagHandler.Genre.Replace("�", "");
            }
            catch
            {
            }
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            try
            {
                Mp3File mp3File = new Mp3File(_mp3Path);
                mp3File.TagHandler.Artist = textBoxInterpret.Text;
                mp3File.TagHandler.Title = textBoxTitel.Text;
                mp3File.TagHandler.Album = textBoxAlbum.Text;
                mp3File.TagHandler.Track = textBoxTrack.Text;
                mp3File.TagHandler.Genre = textBoxGenre.Text;
                mp3File.Update();
                // Reached only when Update did not throw; on failure the dialog stays open so the
                // user can retry.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die ID3 Tags konnten nicht gespeichert werden: " + ex.Message, "IxroRix Musor 3.0", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            // Closing a modal dialog without setting DialogResult gives the caller Cancel.
            this.Close();
        }
    }
}
