using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxroRix.MuSor.Framework.Functions;

namespace IxroRix.MuSor.Framework.Forms
{
    /// <summary>
    /// <para xml:lang="de-DE">Dialog für die vier Tastenkombinationen: Play/Pause, Stop, nächster und vorheriger Titel.</para>
    /// </summary>
    public partial class hotkeyConfig : Form
    {
        public hotkeyConfig()
        {
            InitializeComponent();
        }

        private void hotkeyConfig_Load(object sender, EventArgs e)
        {
            try
            {
                List<string> hotkeys = Configuration.getKeyDefintion();
                if (hotkeys.Count >= 4)
                {
                    textBoxPlayPause.Text = hotkeys[0];
                    textBoxStop.Text = hotkeys[1];
                    textBoxNextTitle.Text = hotkeys[2];
                    textBoxTitleBefore.Text = hotkeys[3];
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each field takes the combination pressed in it, written as myHookEvents compares it,
        /// for example "F5 | Control".
        /// </summary>
        private void textBoxHotkey_KeyDown(object sender, KeyEventArgs e)
        {
            ((TextBox)sender).Text = e.KeyData.ToString().Replace(", ", " | ");
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Stored in the order loadHotKeys reads: play/pause, stop, next title, previous title.
        /// </summary>
        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            try
            {
                Configuration.storeKeyDefintion(new List<string> { textBoxPlayPause.Text, textBoxStop.Text, textBoxNextTitle.Text, textBoxTitleBefore.Text });
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Tastenkombinationen konnten nicht gespeichert werden: " + ex.Message, "IxroRix Musor 3.0", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
