using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace PointOfSales
{
    public partial class FormSanthe
    {
        /// <summary>
        /// Same as Form1.network_setting: the head office server values from the first
        /// outlet_deatils row and the primary till's name from the App.config setting
        /// "primary_system", for both parts' Class1. Any failure keeps the previous values.
        /// </summary>
        public void network_setting()
        {
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    cn.Open();
                    using (SQLiteCommand com = new SQLiteCommand("select outId,branch,server_db,server_user,server_password,server_port from outlet_deatils", cn))
                    {
                        DataTable dt = new DataTable();
                        new SQLiteDataAdapter(com).Fill(dt);
                        if (dt.Rows.Count > 0)
                        {
                            global_outno = dt.Rows[0][0].ToString();
                            global_branch = dt.Rows[0][1].ToString();
                            server_db_name = dt.Rows[0][2].ToString();
                            server_user_name = dt.Rows[0][3].ToString();
                            server_db_password = dt.Rows[0][4].ToString();
                            server_db_port = dt.Rows[0][5].ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            Class1.primary_system = ConfigurationManager.AppSettings["primary_system"] ?? string.Empty;
            Advance_Credit_Order.Class1.primary_system = Class1.primary_system;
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
