using System.Drawing;
using System.Windows.Forms;
using Advance_Credit_Order;

namespace PointOfSales
{
    /// <summary>
    /// The window the advance orders button opens: it hosts the 001 part's MainForm, whose back
    /// button closes this window (its ParentForm).
    /// </summary>
    public class Advance_credit : Form
    {
        protected MainForm orders;

        public Advance_credit()
        {
            this.Name = "Advance_credit";
            this.Text = "Advance orders";
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(0, 0);
            this.Size = Screen.PrimaryScreen.WorkingArea.Size;
            orders = new MainForm();
            orders.TopLevel = false;
            orders.FormBorderStyle = FormBorderStyle.None;
            orders.Dock = DockStyle.Fill;
            this.Controls.Add(orders);
            orders.Show();
        }
    }
}
