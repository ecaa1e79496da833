using System.Windows.Forms;

namespace PointOfSales
{
    /// <summary>
    /// The bill edit window the bill edit button opens (Form1.billeidt_Click); its job is its own
    /// issue.
    /// </summary>
    public class Billedit : Form
    {
        public Billedit()
        {
            this.Name = "Billedit";
            this.Text = "Bill edit";
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
