/*
 * Two click handlers gated on a server ping. The discount handler locks the order controls and,
 * for the button named button20, reads the first enabled discount setting from the local SQLite
 * database. It uses that setting and flagSwiggy to pick which discount combo box and rows of
 * tableLayoutPanel12 are shown, then opens the discount tab. The refresh handler clears the order,
 * resets flagSwiggy and Class1.IsSocial_order to 0, and reloads category and product buttons.
 * Because of that reset, a discount click after a refresh always takes the non-Swiggy layouts.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Configuration;

namespace PointOfSales
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs only when Ping_server leaves Class1.IsConnected at 1; otherwise nothing on screen
        /// changes. Any exception is shown in a message box and the controls and flag are put
        /// back as they were.
        /// </summary>
        private void discount_Click(object sender, EventArgs e)
        {
                // These values are taken before the try so the catch can put the flag and every
                // touched control back exactly as it was if any later step throws.
                var oldFlag = flagdiscount;
                bool acceptWasEnabled = disc_acceptbutton.Enabled;
                bool cancelWasEnabled = discountcancelbutton.Enabled;
                // When printbuttons is null its state is recorded as false, and the catch then
                // leaves it alone.
                bool printWasEnabled = printbuttons != null && printbuttons.Enabled;
                // Maps each RadioButton in tableLayoutPanel4 to its current Enabled value, so the
                // catch can restore each one individually.
                var radioStates = tableLayoutPanel4.Controls.OfType<RadioButton>().ToDictionary(r => r, r => r.Enabled);
                try
                {
                // Class1.IsConnected is read after this call. Any value other than 1 makes the
                // whole handler a silent no-op, with no message shown.
                Ping_server();
                if (Class1.IsConnected == 1)
                {
                    flagdiscount = 1;
                    disc_acceptbutton.Enabled = false;
                    discountcancelbutton.Enabled = false;
                    // The print button is disabled inside this loop, so it is only touched when
                    // tableLayoutPanel4 holds at least one RadioButton.
                    foreach (var r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        r.Enabled = false;
                        printbuttons.Enabled = false;
                    }
                    // Cancel is re-enabled only when disc_given_to holds text other than empty or
                    // "0". This overrides the blanket disable just above.
                    if (disc_given_to.Text != "" && disc_given_to.Text != "0")
                    {
                        discountcancelbutton.Enabled = true;
                    }
                    else
                    {
                        discountcancelbutton.Enabled = false;
                    }
                    // An InvalidCastException here is caught below. Only the control named
                    // button20 runs the settings query; any other button goes straight to opening
                    // the tab.
                    Button f = (Button)sender;
                    if (f.Name.ToString() == "button20")
                    {
                        using (var conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                        {
                            conn.Open();
                            // Only the first returned row is used. It must be a Discount setting
                            // whose setting_access is '1'.
                            string str = "select setting_name from  application_setting where setting_type='Discount' and setting_access='1'";
                            using (var cmd = new SQLiteCommand(str, conn))
                            {
                                DataTable dt = new DataTable();
                                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                                da.Fill(dt);

                                // With no rows a message is shown, but the tab is still opened
                                // below with the layout left as before.
                                if (dt.Rows.Count > 0)
                                {
                                    // Three names are recognised, and any other value changes no
                                    // flag and no layout. Flags set to 1 here are never reset in
                                    // this method, so they stay 1 after an earlier click.
                                    if (dt.Rows[0][0].ToString() == "DEFAULT_DISCOUNT")
                                    {
                                        defaultdiscflag = 1;
                                        categorywisecomBox.Visible = false;
                                        comboBoxdiscpercent.Visible = false;
                                        // With Percent sizing, a height of 0 collapses the row,
                                        // while 33F gives it a proportional share of the panel.
                                        tableLayoutPanel12.RowStyles[2].SizeType = System.Windows.Forms.SizeType.Percent;
                                        tableLayoutPanel12.RowStyles[2].Height = 0F;
                                        // The flagSwiggy path is the same in all three branches:
                                        // it sets flatdiscflag, hides row 1, and shows
                                        // comboBoxdiscpercent with label16. So a Swiggy order
                                        // always gets the percent box, whatever the stored mode.
                                        if (flagSwiggy == 1)
                                        {
                                            flatdiscflag = 1;
                                            tableLayoutPanel12.RowStyles[2].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[2].Height = 33F;
                                            tableLayoutPanel12.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[1].Height = 0F;
                                            comboBoxdiscpercent.Visible = true;
                                            label16.Visible = true;
                                            comboBoxdiscpercent.BringToFront();
                                            categorywisecomBox.Visible = false;
                                            categorywisecomBox.SendToBack();
                                        }
                                        else
                                        {
                                            // Row 2 is hidden and row 1 is shown. Both combo boxes
                                            // stay hidden, as set at the top of this branch.
                                            tableLayoutPanel12.RowStyles[2].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[2].Height = 0F;
                                            tableLayoutPanel12.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[1].Height = 33F;
                                        }

                                    }
                                    else if (dt.Rows[0][0].ToString() == "CATEGORY_WISE_DISCOUNT")
                                    {
                                        catdiscflag = 1;
                                        categorywisecomBox.Visible = true;
                                        categorywisecomBox.BringToFront();
                                        comboBoxdiscpercent.Visible = false;
                                        comboBoxdiscpercent.SendToBack();
                                        if (flagSwiggy == 1)
                                        {
                                            flatdiscflag = 1;
                                            tableLayoutPanel12.RowStyles[2].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[2].Height = 33F;
                                            tableLayoutPanel12.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[1].Height = 0F;
                                            comboBoxdiscpercent.Visible = true;
                                            label16.Visible = true;
                                            comboBoxdiscpercent.BringToFront();
                                            categorywisecomBox.Visible = false;
                                            categorywisecomBox.SendToBack();
                                        }
                                        else
                                        {
                                            // Both rows get 33 percent and only the category combo
                                            // box is visible.
                                            tableLayoutPanel12.RowStyles[2].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[2].Height = 33F;
                                            tableLayoutPanel12.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[1].Height = 33F;
                                            categorywisecomBox.Visible = true;
                                            categorywisecomBox.BringToFront();
                                            comboBoxdiscpercent.Visible = false;
                                            comboBoxdiscpercent.SendToBack();
                                        }
                                    }
                                    else if (dt.Rows[0][0].ToString() == "FLAT_DISCOUNT")
                                    {
                                        // This branch only sizes row 1, so row 2 keeps whatever
                                        // height an earlier click left it with.
                                        flatdiscflag = 1;
                                        comboBoxdiscpercent.Visible = true;
                                        comboBoxdiscpercent.BringToFront();
                                        categorywisecomBox.Visible = false;
                                        categorywisecomBox.SendToBack();
                                        if (flagSwiggy == 1)
                                        {
                                            flatdiscflag = 1;
                                            tableLayoutPanel12.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[1].Height = 0F;
                                            comboBoxdiscpercent.Visible = true;
                                            label16.Visible = true;
                                            comboBoxdiscpercent.BringToFront();
                                        }
                                        else
                                        {
                                            tableLayoutPanel12.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Percent;
                                            tableLayoutPanel12.RowStyles[1].Height = 33F;
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Discount Not Available..");
                                }

                            }
                            conn.Close();
                        }
                    }

                    // Only tabPage1 is enabled, so the user cannot move to the other tabs while
                    // entering a discount.
                    tabControl1.Visible = true;
                    tabControl1.SelectTab(tabPage1);

                    tabPage1.Enabled = true;
                    tabPage2.Enabled = false;
                    tabPage3.Enabled = false;
                    tabPage4.Enabled = false;
                }
                }
                catch (Exception ex)
                {
                    // The flag and control states are restored from the snapshot before the error
                    // is reported.
                    flagdiscount = oldFlag;
                    disc_acceptbutton.Enabled = acceptWasEnabled;
                    discountcancelbutton.Enabled = cancelWasEnabled;
                    if (printbuttons != null) printbuttons.Enabled = printWasEnabled;
                    foreach (var kv in radioStates)
                    {
                        kv.Key.Enabled = kv.Value;
                    }
                    // ex.ToString() shows the exception type, message and stack trace.
                    MessageBox.Show(ex.ToString());
                }
        }
        public void refresh_Click(object sender, EventArgs e)
        {
            try
            {
                // The same connection gate as the discount handler: nothing happens unless
                // Class1.IsConnected is 1 after the ping.
                Ping_server();
                if (Class1.IsConnected == 1)
                {
                    // When category_section is 1 the category bar is rebuilt. Otherwise only the
                    // order and the default products in panel11 are reloaded.
                    if (Class1.category_section == 1)
                    {
                        // Layout is suspended while the category buttons are rebuilt and the row
                        // count is set, then resumed below.
                        maintableLayout.SuspendLayout();
                        cleardata();
                        // Resetting to 0 leaves the order in its normal, non-social state for
                        // later handlers such as the discount tab.
                        flagSwiggy = 0;
                        Class1.IsSocial_order = 0;
                        normal_category();
                        clear_product_buttons(catdisplay);
                        normal_category_Load();
                        // Row count follows the button count. For example, 5 buttons give 1 row at
                        // height 11, and 9 buttons give 2 rows at height 22. More than 12 buttons
                        // leaves RowCount and the row height unchanged.
                        if (catdisplay.Controls.Count <= 6)
                        {
                            catdisplay.RowCount = 1;
                            maintableLayout.RowStyles[2].Height = 11F;
                        }
                        else if (catdisplay.Controls.Count > 6 && !(catdisplay.Controls.Count > 12))
                        {
                            catdisplay.RowCount = 2;
                            maintableLayout.RowStyles[2].Height = 22F;
                        }
                        maintableLayout.ResumeLayout();
                        // Each category button is clipped to a rounded path with radius 25. The
                        // rectangle starts at (1,4), so the part left of x 1 and above y 4 falls
                        // outside the region and is not drawn. A control in catdisplay that is not
                        // a Button would throw here and be caught.
                        foreach (Button x in catdisplay.Controls)
                        {
                            using (GraphicsPath path = GetRoundPath(new RectangleF(1, 4, x.Width, x.Height), 25))
                            {
                                x.Region = new Region(path);
                            }
                        }

                        // When cashierno is 1, the settings in sett are passed to user_input as a
                        // JSON string before its panel is built, and label37 shows Class1.user_id.
                        if (cashierno == 1)
                        {
                            user_input cus = new user_input();
                            cus.setting_list = JsonConvert.SerializeObject(sett);
                            cus.user_input_panel();
                            label37.Text = Class1.user_id.ToString();
                        }

                        // Both the normal and the Swiggy product lists are reloaded. PODUCT_DISP 1
                        // then shows top sellers; any other value clears panel11 and loads the
                        // default category products.
                        load_product();
                        load_product_swiggy();
                        if (Class1.PODUCT_DISP == 1)
                        {
                            gettopSalesItems();
                            topsales_display();
                        }
                        else
                        {
                            clear_product_buttons(panel11);
                            default_Cat_Product_load();
                        }
                    }
                    else
                    {
                        // Here the flags are reset before cleardata, the reverse of the order in
                        // the category branch.
                        flagSwiggy = 0;
                        Class1.IsSocial_order = 0;
                        cleardata();
                        clear_product_buttons(panel11);
                        default_Cat_Product_load();
                        if (cashierno == 1)
                        {
                            user_input cus = new user_input();
                            cus.setting_list = JsonConvert.SerializeObject(sett);
                            cus.user_input_panel();
                            label37.Text = Class1.user_id.ToString();
                        }

                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }
    }
}
