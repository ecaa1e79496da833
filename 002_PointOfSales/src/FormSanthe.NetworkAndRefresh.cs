using System.Linq;
using System.Windows.Forms;

namespace PointOfSales
{
    public partial class FormSanthe
    {
        /// <summary>
        /// The head office server values: Form1, which opens the santhe till, has read them from
        /// outlet_deatils (data_access) and set both parts' primary_system in its network_setting.
        /// </summary>
        public void network_setting()
        {
            global_outno = Form1.global_outno;
            global_branch = Form1.global_branch;
            server_db_name = Form1.server_db_name;
            server_user_name = Form1.server_user_name;
            server_db_password = Form1.server_db_password;
            server_db_host = Form1.server_db_host;
        }

        /// <summary>
        /// Like Form1.refresh: with category_section 1 it clears the discount entry, recomputes
        /// the totals and locks every payment option. The recompute is kept from the cart's change
        /// handler: it would run santhevalidation on the cart before the tapped item is added and
        /// empty the product panel the cashier is picking from.
        /// </summary>
        public void refresh()
        {
            try
            {
                if (Class1.category_section == 1)
                {
                    disc_given_by.Text = "";
                    disc_given_to.Text = "";
                    comboBoxdiscpercent.Text = "0";
                    categorywisecomBox.Text = "0";

                    comboBoxdiscpercent.Enabled = false;
                    categorywisecomBox.Enabled = false;
                    disc_acceptbutton.Enabled = false;
                    discountcancelbutton.Enabled = false;
                    tabControl1.Visible = false;
                    in_calculation = true;
                    calculation();
                    finalcalculation();
                    in_calculation = false;

                    foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        r.Checked = false;
                        r.Enabled = false;
                        printbuttons.Enabled = false;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
