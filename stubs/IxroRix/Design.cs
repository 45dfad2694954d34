// Stand-in for the maker's IxroRix.Design library (not served): gives a grid the program's look.
using System.Drawing;
using System.Windows.Forms;

namespace IxroRix.Design
{
    public static class IxroRixDataGridView
    {
        public static void setIxroRixDataGridViewDesign(DataGridView dataGridView)
        {
            dataGridView.BackgroundColor = Color.White;
            dataGridView.BorderStyle = BorderStyle.None;
            dataGridView.GridColor = Color.FromArgb(224, 224, 224);
            dataGridView.EnableHeadersVisualStyles = false;
            dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(64, 64, 64);
            dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 245, 245);
            dataGridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 205, 126);
            dataGridView.DefaultCellStyle.SelectionForeColor = Color.Black;
        }
    }
}
