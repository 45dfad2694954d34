using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MuSor.Tests
{
    public class ExploreTests
    {
        [Fact]
        public void Explore()
        {
            using (Ui ui = new Ui())
            {
                ui.Mp3("Eins", "Alpha", "Artist A", "Titel A", "Album A", "1", "Rock");
                ui.Mp3("Zwei", "Beta", "Artist B", "Titel B", "Album B", "2", "Pop");
                ui.ListFolder();
                Assert.Equal("Tracks: 2", ui.Text("labelTrackCounter"));
                System.Console.WriteLine(string.Join("\n", ui.Files.Rows.Cast<DataGridViewRow>().Select(r => string.Join(";", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)))));
                System.Console.WriteLine(ui.Window.Text + " " + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData));
            }
        }
    }
}
