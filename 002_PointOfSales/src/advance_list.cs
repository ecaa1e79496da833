using System.Windows.Forms;

namespace PointOfSales
{
    /// <summary>
    /// The same orders screen as Advance_credit, opened on its order list (tabPage11), for
    /// ADVANCE_ORDER_MODULE_BUTTON access 2.
    /// </summary>
    public class advance_list : Advance_credit
    {
        public advance_list()
        {
            this.Name = "advance_list";
            this.Shown += (s, e) =>
            {
                foreach (Control tabs in orders.Controls.Find("tabControl1", true))
                    if (tabs is TabControl && ((TabControl)tabs).TabPages.ContainsKey("tabPage11"))
                        ((TabControl)tabs).SelectTab("tabPage11");
            };
        }
    }
}
