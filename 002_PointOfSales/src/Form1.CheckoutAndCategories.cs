/*
 * Runs checkout and builds the category button grid for the point-of-sale form. print_Click needs
 * a reachable server and a checked payment radio. It reads the CUSTOMER_DETAILS_COLLECTION setting
 * from the JSON in setting_list, then either opens a customer-details panel or calls print_insert
 * with "0" placeholders, and afterwards rebuilds the category grid. The payment handlers open the
 * matching tab page and enable printing only while sumtaotatal shows a nonzero total, and
 * cleardata and discount_reset put the form back between bills. normal_category and other_category
 * cache SQLite categories as JSON in normal_list and other_list, so they must run before
 * normal_category_Load and other_cat_load turn that JSON into buttons in catdisplay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using MySql.Data.MySqlClient;
using System.Configuration;
using System.Data.SQLite;

using Newtonsoft.Json;
using Advance_Credit_Order;
namespace PointOfSales
{
    public partial class Form1 : Form
    {

        //main
        private void print_Click(object sender, EventArgs e)
        {
            // Any exception thrown during checkout, including one from the cart loop or the
            // settings JSON, ends up in the message box below as the full exception text.
            try
            {
                // Ping_server refreshes Class1.IsConnected. When it is not 1 the method ends
                // quietly, with no message and nothing saved.
                Ping_server();
                if (Class1.IsConnected == 1)
                {


                    // f and p record whether any radio button is checked in tableLayoutPanel4 or
                    // in tableLayoutPanel9. Finding one in either panel is enough to continue.
                    int f = 0;
                    int p = 0;
                    foreach (RadioButton rd in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (rd.Checked == true)
                        {
                            f = 1;
                        }
                    }

                    foreach (RadioButton rd in tableLayoutPanel9.Controls.OfType<RadioButton>())
                    {
                        if (rd.Checked == true)
                        {
                            p = 1;
                        }
                    }
                    // With neither flag set, control goes straight to the "Select Payment Mode"
                    // message, and nothing is saved or rebuilt.
                    if (f == 1||p==1)
                    {
                        // The settings are parsed again on every click. Only the access values
                        // "1", "2" and "3" assign Class1.cust_det; any other value leaves whatever
                        // an earlier checkout stored. If the setting appears twice, the later
                        // entry wins.
                        List<Settings> cust_tabl = JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                        foreach (Settings sett_lis in cust_tabl)
                        {
                            if (sett_lis.setting_name.ToString() == "CUSTOMER_DETAILS_COLLECTION")
                            {
                                if (sett_lis.setting_access.ToString() == "1")
                                {
                                    Class1.cust_det = 1;
                                }
                                else if (sett_lis.setting_access.ToString() == "2")
                                {
                                    Class1.cust_det = 2;
                                }
                                else if (sett_lis.setting_access.ToString() == "3")
                                {
                                    Class1.cust_det = 3;
                                }
                            }

                        }
                        // The three access levels are handled the same way in this method. Any
                        // other cust_det value skips the prompt and saves the bill with "0"
                        // customer details.
                        if (Class1.cust_det == 1 || Class1.cust_det == 2 || Class1.cust_det == 3)
                        {


                            // With flagSwiggy at 1, no customer prompt is shown and the bill is
                            // saved with "0" placeholders, whatever the cart holds.
                            if (flagSwiggy != 1)
                            {
                                // With an empty cart the loop body never runs, so nothing is
                                // prompted or saved, yet the category grid below is still rebuilt.
                                foreach (DataGridViewRow dataGridViewRow in Cartdataview.Rows)
                                {
                                    // The first cart row decides. An ADVANCE row goes straight to
                                    // print_insert with placeholder customer details. A null item
                                    // cell throws here, and the outer catch shows the error.
                                    if (dataGridViewRow.Cells["item"].Value.ToString() != "ADVANCE")
                                    {
                                        

                                            // On this path print_insert is not called by this
                                            // method; saving is left to the panel's own flow.
                                            cust_input cs_input_obj = new cust_input();
                                            cs_input_obj.cust_input_panel();

                                    }
                                    else
                                    {
                                        // The "0" values in c_name and c_phone stand for no
                                        // customer captured, and print_insert is called at once.
                                        c_name = "0";
                                        c_phone = "0";
                                        print_insert();
                                    }
                                    // One bill, one prompt: saving it has emptied the cart.
                                    break;
                                }
                            }
                            else
                            {
                                c_name = "0";
                                c_phone = "0";
                                print_insert();
                         }
                        }
                        else
                        {
                            c_name = "0";
                            c_phone = "0";
                         
                            // With no customer-details level in force, every bill is saved with
                            // the "0" name and phone.
                            print_insert();
                        }
                        // After the bill is handled, category_section 1 reloads the normal
                        // category buttons and, with PODUCT_DISP 1, the top-selling items. Any
                        // other value empties panel11 and loads the default category products
                        // instead.
                        if (Class1.category_section == 1)
                        {
                            normal_category_Load();
                            if (Class1.PODUCT_DISP == 1)
                            {
                                gettopSalesItems();
                                topsales_display();
                            }
                            // The height of row 2 in maintableLayout follows the button count. Up
                            // to 6 buttons gives one row at height 11, and 7 to 12 give two rows
                            // at height 22; for example, 9 categories give 2 rows. Above 12 the
                            // layout set by normal_category_Load stays as it is.
                            if (catdisplay.Controls.Count <= 6)
                            {
                                catdisplay.RowCount = 1;
                                maintableLayout.RowStyles[2].Height = 11;
                            }
                            else if (catdisplay.Controls.Count > 6 && catdisplay.Controls.Count <= 12)
                            {
                                catdisplay.RowCount = 2;
                                maintableLayout.RowStyles[2].Height = 22;
                            }

                            // Each button is clipped to a rounded path with radius 25 starting at
                            // (1, 4), computed from the button's current size.
                            foreach (Button btn in catdisplay.Controls)
                            {
                                using (GraphicsPath gp = GetRoundPath(new RectangleF(1, 4, btn.Width, btn.Height), 25))
                                {
                                    btn.Region = new Region(gp);
                                }
                            }
                        }
                        else
                        {
                            clear_product_buttons(panel11);
                            default_Cat_Product_load();
                        }
                        // When cashierno is 1, a cashier prompt follows every bill and receives
                        // the settings serialized from sett. label37 then shows whatever
                        // Class1.user_id holds after the prompt.
                        if (cashierno == 1)
                        {
                        user_input ui_status = new user_input();
                        ui_status.setting_list = JsonConvert.SerializeObject(sett);
                        ui_status.user_input_panel();
                        label37.Text = Class1.user_id.ToString();
                        }

                    }
                        
                    else
                    {
                        MessageBox.Show("Select Payment Mode to Continue...");
                    }

                    

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Cancels a discount. It clears and disables the discount inputs, hides the tab control,
        /// recalculates the totals, and then unchecks and re-enables every radio in
        /// tableLayoutPanel4, so a payment mode has to be picked again on the new total.
        /// </summary>
        public void discount_reset()
        {
          
            try
            {

                flagdiscount = 0;
                disc_given_by.Text = "";
                disc_given_to.Text = "";
                comboBoxdiscpercent.Text = "0";
                categorywisecomBox.Text = "0";
                comboBoxdiscpercent.Enabled = false;
                categorywisecomBox.Enabled = false;
                disc_acceptbutton.Enabled = false;
                discountcancelbutton.Enabled = false;
                tabControl1.Visible = false;
                // calculation runs before finalcalculation, and both run before the radios are
                // reset, so the print button is re-enabled only against the recalculated
                // sumtaotatal.
                calculation();
                finalcalculation();
                // The radios stay enabled here but unchecked, and print stays disabled until a
                // payment handler turns it back on.
                foreach (RadioButton rd in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                  


                        rd.Checked = false;
                    rd.Enabled = true;
                    printbuttons.Enabled = false;


                }

            }
            catch
            {

            }
        }

        //main
        private void cleardata()
        {
            // Resets the whole form after a bill. Memory is flushed first, then the mode flags are
            // cleared, and then the cart, totals, payment radios, discount fields, tab inputs,
            // customer fields and advance-order fields are emptied. An exception in any step ends
            // the reset there without a message.
            try
            {
                FlushMemory();
                collect_garbage();
                // flagSwiggy is read here, before it is cleared below. When it was 1, the normal
                // category buttons are reloaded, and panel11 gets the top sellers when PODUCT_DISP
                // is 1 or is emptied otherwise.
                if (flagSwiggy == 1)
                {
                    normal_category_Load();
                    if (Class1.PODUCT_DISP == 1)
                    {
                        gettopSalesItems();

                        topsales_display();
                    }
                    else
                    {
                        clear_product_buttons(panel11);
                    }
                }
                // Every mode flag goes back to 0, so the next bill starts in normal, undiscounted,
                // non-social mode.
                advancetypetrue = 0;
                flagbtnswiggy = 0;
                tabControl1.Visible = false;
                flagdiscount = 0;
                flagOthers = 0;
                flagSwiggy = 0;
                Class1.IsSocial_order = 0;
                flagclose = 0;
                discountpanel.Visible = false;
                discountcancelbutton.Enabled = false;
                disc_acceptbutton.Enabled = false;
                catdisplay.Enabled = true;
                // The totals are set to "0" as text. The payment handlers compare sumtaotatal with
                // "0", so printing stays blocked until items are added again.
                Cartdataview.Rows.Clear();
                sumbasic.Text = "0";
                sumtax.Text = "0";
                sumqty.Text = "0";
                sumtaotatal.Text = "0";
                // Unlike discount_reset, the radios in both panels are disabled as well as
                // unchecked; they stay disabled until other code enables them.
                foreach (RadioButton rd in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    rd.Checked = false;
                    rd.Enabled = false;
                }
                foreach (RadioButton rd in tableLayoutPanel9.Controls.OfType<RadioButton>())
                {
                    rd.Checked = false;
                    rd.Enabled = false;
                }
                foreach (TextBox ts in catspanel.Controls.OfType<TextBox>())
                {
                    ts.Text = "0";
                }
                // Every control in tableLayoutPanel1 is cast to Button. A control of another type
                // would throw, and the empty catch would end the reset at this point.
                foreach (Button b in this.tableLayoutPanel1.Controls)
                {
                    if (b.Name == "button20")
                    {
                        discountbutton.Enabled = false;
                    }
                }
                refreshbutton.Enabled = true;
                disc_given_by.Text = "";
                printbuttons.Enabled = false;
                disc_given_to.Text = "";
                // Here the discount combo boxes get empty text, whereas discount_reset sets them
                // to "0".
                comboBoxdiscpercent.Text = "";
                categorywisecomBox.Text = "";
                //tabcontrol
                nc_cust_name.Text = "";
                nc_cust_phone.Text = "";
                nc_type.Text = "";
                nc_approved_by.Text = "";
                idtextBox.Text = "";
                nametextBox.Text = "";
                bill_amount.Text = "0";

                multi_cash.Text = "0";
                multi_card.Text = "0";
                multi_paytm.Text = "0";
                multi_balance.Text = "0";
                richTextBox1.Text = "";
                multi_cash.Enabled = true;
                multi_card.Enabled = true;
                multi_paytm.Enabled = true;
                itemsearch.Text = "";
                // tableLayoutPanel4 is brought in front of tableLayoutPanel9, so the first set of
                // payment radios is the one shown for the next bill.
                tableLayoutPanel4.BringToFront();
                tableLayoutPanel9.SendToBack();
                customer_names = "";
                customer_phones = "";
                mode_of_payment = "";
                // tokenyes and tokenno are both reset to 0 for the next bill.
                tokenyes = 0;
                tokenno = 0;
                adnance_cust.Text="";
                advance_mobile.Text="";
                advance_order_no.Text="";
                // The advance-order date goes back to today in short format, and advance_accept is
                // disabled until other code enables it.
                advance_order_date.Format = DateTimePickerFormat.Short;
                advance_order_date.Value=DateTime.Today;
                advance_accept.Enabled = false;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sets flag_cust to 1 whenever a setting named CUSTOMER_DETAILS_COLLECTION exists,
        /// whatever its access value, and parses setting_list again on each call.
        /// </summary>
        public void cust_details_table()
        {
            try
            {

                List<Settings> cust_tbl = JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                foreach (Settings sett_ist in cust_tbl)
                {
                    if (sett_ist.setting_name.ToString() == "CUSTOMER_DETAILS_COLLECTION")
                    {

                        flag_cust = 1;

                    }

                }
                // Only values other than 1 are forced to 0, so a flag already at 1 stays 1 even if
                // the setting later disappears from setting_list.
                if (flag_cust != 1)
                {
                    flag_cust = 0;
                }
            }
            catch
            {

            }
        }

        //main
        private void payment_Click(object sender, EventArgs e)
        {
            // Runs when a payment radio is clicked. The NC, multi-payment, ID and discount inputs
            // are cleared first, and then the radio's Name picks the tab page to open and decides
            // whether printing is allowed.
            try
            {

                // The sender is cast to RadioButton; any other sender throws, and the empty catch
                // ignores it.
                RadioButton rb = (RadioButton)sender;
                tabControl1.Visible = false;
                discountpanel.Visible = false;
               
                nc_accept.Enabled = false;
                
                multi_accept.Enabled = false;
                // The names of who gave and who received a discount are kept while a discount is
                // active (flagdiscount not 0).
                if (flagdiscount == 0)
                {
                    disc_given_by.Text = "";
                    disc_given_to.Text = "";

                }
                comboBoxdiscpercent.Text = "";
                categorywisecomBox.Text = "";
                nc_cust_name.Text = "";
                nc_cust_phone.Text = "";
                nc_approved_by.Text = "";
                nc_type.Text = "";
                idtextBox.Text = "";
                nametextBox.Text = "";
                bill_amount.Text = "0";

                multi_cash.Text = "0";
                multi_card.Text = "0";
                multi_paytm.Text = "0";
                multi_balance.Text = "0";
                multi_cash.Enabled = true;
                multi_card.Enabled = true;
               
                // NC needs details before printing only when flagnc_module is 1. With the module
                // off, print is enabled at once without checking the total.
                if (rb.Name == "NC")
                {
                    if(flagnc_module == 1)
                    {
                    // An empty or "0" total means there is nothing to bill, so no NC tab opens and
                    // print stays as it was.
                    if (sumtaotatal.Text != "0" && sumtaotatal.Text != "")
                    {
                        // tabPage2 holds the NC details and is the only page enabled. nc_accept
                        // stays disabled from the reset above, and printing waits for that step.
                        printbuttons.Enabled = false;
                        tabControl1.Visible = true;
                        tabControl1.SelectTab(tabPage2);
                        tabPage1.Enabled = false;
                        tabPage2.Enabled = true;
                        tabPage3.Enabled = false;
                        tabPage4.Enabled = false;
                        discountpanel.Visible = false;
                        // NC is checked explicitly, so it stays selected while its tab is open.
                        foreach (RadioButton rd in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            if (rd.Name == "NC")
                            {
                                rd.Checked = true;
                            }
                        }
                        printbuttons.Enabled = false;
                        multi_accept.Enabled = false;
                        if (flagdiscount == 0)
                        {
                            disc_given_by.Text = "";

                            disc_given_to.Text = "";
                        }
                        comboBoxdiscpercent.Text = "";
                        categorywisecomBox.Text = "";
                        //tabcontrol
                        idtextBox.Text = "";
                        nametextBox.Text = "";
                        bill_amount.Text = "0";

                        multi_cash.Text = "0";
                        multi_card.Text = "0";
                        multi_paytm.Text = "0";
                        multi_balance.Text = "0";
                        multi_cash.Enabled = true;
                        multi_card.Enabled = true;
                        foreach (Button b in this.tableLayoutPanel1.Controls)
                        {
                            if (b.Name == "button20")
                            {
                                discountbutton.Enabled = false;
                            }
                        }
                        }
                    }
                    else
                    {
                        printbuttons.Enabled = true;
                        printbuttons.ForeColor = Color.DarkGreen;
                    }
                }
                else
                {
                    // For any mode other than NC, a nonzero total enables print. This includes
                    // MULTI, which the block below disables again.
                    if (sumtaotatal.Text != "0" && sumtaotatal.Text != "")
                    {
                        printbuttons.Enabled = true;
                        printbuttons.ForeColor = Color.DarkGreen;
                    }
                }
                

                // MULTI opens tabPage3 for split payment. The bill amount and balance both start
                // at the full total, and each part starts at 0; for example, a total of "450"
                // gives bill_amount 450, multi_balance 450 and cash, card and paytm at 0.
                if (rb.Name.ToString() == "MULTI")
                {
                    if (sumtaotatal.Text != "0" && sumtaotatal.Text != "")
                    {

                        printbuttons.Enabled = false;
                        multipanel.BringToFront();
                        bill_amount.Text = sumtaotatal.Text;

                        multi_cash.Text = "0";
                        multi_card.Text = "0";
                        multi_paytm.Text = "0";
                        multi_balance.Text = "0";
                        tabControl1.Visible = true;
                        tabControl1.SelectTab(tabPage3);
                        tabPage1.Enabled = false;
                        tabPage2.Enabled = false;
                        tabPage4.Enabled = false;
                        tabPage3.Enabled = true;
                        discountpanel.Visible = false;

                        nc_accept.Enabled = false;

                       
                        multi_accept.Enabled = false;
                        // The MULTI radio is unchecked while the split is entered, and print stays
                        // disabled.
                        foreach (RadioButton rd in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            if (rd.Name == "MULTI")
                            {
                                rd.Checked = false;
                            }
                        }
                        if (flagdiscount == 0)
                        {
                            disc_given_by.Text = "";
                            disc_given_to.Text = "";
                        }
                        comboBoxdiscpercent.Text = "";
                        categorywisecomBox.Text = "";

                        nc_cust_name.Text = "";
                        nc_cust_phone.Text = "";
                        nc_type.Text = "";
                        nc_approved_by.Text = "";
                        idtextBox.Text = "";
                     
                        nametextBox.Text = "";
                        bill_amount.Text = sumtaotatal.Text;
                        multi_balance.Text = sumtaotatal.Text;
                        multi_cash.Enabled = true;
                        multi_card.Enabled = true;
                    }
                    else
                    {
                        // With a zero or empty total, MULTI is simply unchecked and no tab opens.
                        foreach (RadioButton rd in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            if (rd.Name == "MULTI")
                            {
                                rd.Checked = false;
                            }
                        }
                    }
                }


                // Every cart row rewrites the discount button's state, so the last row decides.
                // For example, rows ADVANCE then Tea leave it enabled, and Tea then ADVANCE leave
                // it disabled. The item is read from column index 1, and a null cell throws into
                // the empty catch.
                foreach (DataGridViewRow row in Cartdataview.Rows)
                {
                    if (row.Cells[1].Value.ToString() == "ADVANCE")
                    {
                        foreach (Button b in this.tableLayoutPanel1.Controls)
                        {
                            if (b.Name == "button20")
                            {
                                discountbutton.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        foreach (Button b in this.tableLayoutPanel1.Controls)
                        {
                            if (b.Name == "button20")
                            {
                                discountbutton.Enabled = true;
                            }
                        }
                    }
                }





            }
            catch
            {

            }
        }



        /// <summary>
        /// Fires on both checking and unchecking. Only the literal "0" counts as no total here, so
        /// an empty total does not block printing.
        /// </summary>
        private void payment_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                RadioButton rd = (RadioButton)sender;
                // MULTI enables print only when the total is nonzero and multi_accept is enabled.
                // Otherwise MULTI is unchecked. That raises this event once more, and the second
                // pass finds it already unchecked, so the events stop there.
                if (rd.Name.ToString() == "MULTI")
                {
                    if (sumtaotatal.Text != "0" && multi_accept.Enabled == true)

                    {
                        printbuttons.Enabled = true;
                    }
                    else
                    {
                        foreach (RadioButton rb in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {

                            if (rb.Name == "MULTI")
                            {
                                rb.Checked = false;
                            }
                        }
                    }
                }
                else
                {
                    // Other modes enable print on any total but "0". With a "0" total, the radio
                    // that raised the event is unchecked.
                    if (sumtaotatal.Text != "0")

                    {
                        printbuttons.Enabled = true;
                    }
                    else
                    {
                        rd.Checked = false;
                    }

                }
            }
            catch
            {

            }
        }
        //main
        private void othrer_payment_Click(object sender, EventArgs e)
        {
            // With category_section 1, tabPage4 opens for the other-payment ID and name, with
            // print and button13 disabled and the discount button enabled. Otherwise the clicked
            // radio is only checked, and no tab opens.
            try
            {
                RadioButton rb = (RadioButton)sender;
                if (Class1.category_section == 1)
                {

                    idtextBox.Text = "";
                    nametextBox.Text = "";
                    
                    printbuttons.Enabled = false;
                    button13.Enabled = false;
                    tabControl1.Visible = true;
                    tabControl1.SelectTab(tabPage4);
                    tabPage1.Enabled = false;
                    tabPage2.Enabled = false;
                    tabPage3.Enabled = false;
                    tabPage4.Enabled = true;
                    foreach (Button b in this.tableLayoutPanel1.Controls)
                    {


                        if (b.Name == "button20")
                        {

                            discountbutton.Enabled = true;
                        }

                    }
                }
                else
                {
                    // In this branch no ID or name is asked for.
                    rb.Checked = true;
                }
            }
            catch
            {

            }
        }

        //main
        private void other_CheckedChanged(object sender, EventArgs e)
        {
            // Follows the same rule as the non-MULTI branch of payment_CheckedChanged: print is
            // enabled unless the total is the literal "0", in which case the radio is unchecked.
            try
            {
                RadioButton rd = (RadioButton)sender;
                if (sumtaotatal.Text != "0")

                {
                    printbuttons.Enabled = true;
                }
                else
                {
                    rd.Checked = false;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Loads the normal categories from the local SQLite database and stores them only as JSON
        /// in normal_list. On any failure the empty catch leaves normal_list at its previous value,
        /// which normal_category_Load then uses.
        /// </summary>
        public void normal_category()
        {
           
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();
                    // The inner join with GROUP BY pr_cat_id gives one row per active category
                    // that has at least one active product with social_order '0', sorted by name,
                    // so empty categories never get a button.
                    String sql = "SELECT C.pr_cat_id,C.pr_cat_name,C.discount,C.cr_discount,C.status FROM product_category C inner join product P on C.pr_cat_id=P.pr_cat_id WHERE P.social_order ='0' and C.status='Active' and p.product_status='Active' group by P.pr_cat_id order by C.pr_cat_name ASC";
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                    {
                        var datatable = new DataTable();
                        var ad = new SQLiteDataAdapter(cmd);
                        ad.Fill(datatable);
                        normal = datatable.Rows.Cast<DataRow>().Select(row => new category()
                        {

                            pr_cat_id = Convert.ToInt32(row["pr_cat_id"]),
                            pr_cat_name = row["pr_cat_name"].ToString(),
                            discount = Convert.ToDouble(row["discount"]),
                            cr_discount = Convert.ToDouble(row["cr_discount"]),
                            status = row["status"].ToString()

                        }).ToList();
                       
                        
                    
                        // The JSON string is the copy kept; the list is cleared right after, so
                        // later code must read normal_list.
                        normal_list = JsonConvert.SerializeObject(normal);
                        normal.Clear();
                        // The forced collection and ClearAllPools drop pooled SQLite connections
                        // after the read. The finally block repeats this on success and failure
                        // alike.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        cmd.Dispose();
                        SQLiteConnection.ClearAllPools();
                    }
                    conn.Close();
                }

            }
            catch (Exception)
            {

            }
            finally
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
                SQLiteConnection.ClearAllPools();
            }
        }
        //main
        public void normal_category_Load()
        {

            try
            {
                // Controls may only be changed on the thread that created them, so a call from
                // another thread is re-sent through Invoke, and this call returns.
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => { normal_category_Load(); }));
                    return;
                }
                // k counts the buttons created, and the grid size below is worked out from it.
                int k = 0;
                // panel11 is emptied only when both category_section and PODUCT_DISP are 1.
                // catdisplay is emptied every time.
                if (Class1.category_section == 1)
                {
                    if (Class1.PODUCT_DISP == 1)
                    {
                        clear_product_buttons(panel11);
                    }
                }
                clear_product_buttons(catdisplay);
              
                // normal_list must already be filled by normal_category. A null string throws, and
                // the catch leaves catdisplay empty.
                List<category> categories = JsonConvert.DeserializeObject<List<category>>(normal_list);
                foreach (category cat_det in categories)
                {
                    Button btn = new Button();
                    btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    btn.Font = new Font("Sitka Small", 10);
                    btn.FlatStyle = FlatStyle.Flat;
                    btn.AutoSize = true;
                    btn.FlatAppearance.BorderColor = ColorTranslator.FromHtml("#67A8DD");
                    btn.FlatAppearance.BorderSize = 4;

                    // The background image is loaded only when the file is found in the startup
                    // folder; otherwise the button has no image.
                    if (File.Exists(Application.StartupPath + "/cat_bg2.PNG"))
                    {
                        btn.BackgroundImage = Image.FromFile(Application.StartupPath + "/cat_bg2.png");
                    }
                    btn.BackgroundImageLayout = ImageLayout.Stretch;
                    btn.ForeColor = ColorTranslator.FromHtml("#F7F8F3");
                    btn.Margin = new Padding(0);
                    // The button's Name carries the category id and its Text carries the category
                    // name followed by a line break; btn_Click is attached for clicks.
                    btn.Name = cat_det.pr_cat_id.ToString();
                    btn.Text = cat_det.pr_cat_name.ToString() + Environment.NewLine;
                    btn.Text.ToUpper();
                    btn.Dock = DockStyle.Fill;
                    this.catdisplay.Controls.Add(btn);
                    btn.Click += new EventHandler(this.btn_Click);
                    k++;

                }
                // The grid has 6 columns. For 6 or more buttons the row count m1 is k / 6 + 1; for
                // example, 14 buttons give 3 rows and 6 buttons give 2.
                int i = 6;
                if (k >= i)
                {
                    if (k / i == 0)
                    {
                        m1 = k / i;
                    }
                    else
                    {
                        m1 = (k / i) + 1;
                    }

                    // no gets the multiple of m1 nearest to n. For n = 14 and m1 = 3: o = 4, p1 =
                    // 12, p2 = 15, and |14 − 15| < |14 − 12|, so no = 15. For n = 6 and m1 = 2, no
                    // = 6.
                    n = k;
                    int o = n / m1;
                    int p1 = m1 * o;
                    int p2 = ((n * m1) > 0) ? (m1 * (o + 1)) : (m1 * (o - 1));
                    if (Math.Abs(n - p1) < Math.Abs(n - p2))
                    {
                        no = p1;
                    }
                    else
                    { no = p2; }
                    // The column and row percentages use integer division: 100 / 6 = 16 per
                    // column, and for 3 rows 100 / 3 = 33 per row.
                    int q = m1;
                    this.catdisplay.ColumnCount = i;
                    this.catdisplay.RowCount = (q);
                    catdisplay.ColumnStyles.Clear();
                    catdisplay.RowStyles.Clear();
                    catdisplay.Dock = DockStyle.Fill;
                    for (int r = 0; r < i; r++)

                    {

                        catdisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / i));
                    }
                    //Adding rows for the table layout.
                    for (int s = 0; s < q; s++)
                    {

                        catdisplay.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / q));
                    }
                    // Each button is rounded with radius 25 from offset (1, 4), using its size at
                    // this moment.
                    foreach (Button btn in catdisplay.Controls)
                    {
                        using (GraphicsPath gp = GetRoundPath(new RectangleF(1, 4, btn.Width, btn.Height), 25))
                        {
                            btn.Region = new Region(gp);
                        }
                    }
                }
                else
                {

                    // With fewer than 6 categories the grid is 6 columns by 3 rows, and the
                    // rounding uses radius 30 from offset (2, 2).
                    int s1 = 3;
                    this.catdisplay.ColumnCount = i;
                    this.catdisplay.RowCount = (s1);
                    catdisplay.ColumnStyles.Clear();
                    catdisplay.RowStyles.Clear();
                    catdisplay.Dock = DockStyle.Fill;
                    for (int r = 0; r < i; r++)

                    {

                        catdisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / i));
                    }
                    //Adding rows for the table layout.
                    for (int s = 0; s < s1; s++)
                    {

                        //Add three rows
                        catdisplay.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / s1));
                    }
                    foreach (Button btn in catdisplay.Controls)
                    {

                        using (GraphicsPath gp = GetRoundPath(new RectangleF(2, 2, btn.Width, btn.Height), 30))
                        {
                            btn.Region = new Region(gp);
                        }
                    }
                }
                // With category_section 1, the count decides the shape once more. For example, 4
                // buttons become one row of 4 columns at height 11, and 7 to 12 buttons become two
                // rows at height 22. With no categories, neither branch applies.
                if (Class1.category_section == 1)
                {
                    if (catdisplay.Controls.Count >= 1 && catdisplay.Controls.Count <= 6)
                    {
                        catdisplay.RowCount = 1;
                        catdisplay.ColumnCount = catdisplay.Controls.Count;
                        maintableLayout.RowStyles[2].Height = 11;
                    }
                    else if (catdisplay.Controls.Count > 6 && catdisplay.Controls.Count <= 12)
                    {
                        catdisplay.RowCount = 2;
                        maintableLayout.RowStyles[2].Height = 22;
                    }

                }

            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Loads the categories for social_order '1' products and stores them as JSON in
        /// other_list. Unlike normal_category, product_status is not filtered, so any such product
        /// makes its active category appear.
        /// </summary>
        public void other_category()
        {
            
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Open();

                    String sql = "SELECT C.pr_cat_id,C.pr_cat_name,C.discount,C.cr_discount,C.status FROM product_category C inner join product P on C.pr_cat_id=P.pr_cat_id WHERE P.social_order ='1' and C.status='Active' group by P.pr_cat_id  order by C.pr_cat_name ASC";

                    using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                    {
                        
                        var datatable = new DataTable();
                        var ad = new SQLiteDataAdapter(cmd);
                        ad.Fill(datatable);
                        // As in normal_category, a NULL discount makes Convert throw, and
                        // other_list keeps its previous value.
                        others = datatable.Rows.Cast<DataRow>().Select(row => new other_category()
                        {

                            pr_cat_id = Convert.ToInt32(row["pr_cat_id"]),
                            pr_cat_name = row["pr_cat_name"].ToString(),
                            discount = Convert.ToDouble(row["discount"]),
                            cr_discount = Convert.ToDouble(row["cr_discount"]),
                            status = row["status"].ToString()

                        }).ToList();
                     
                        // other_list is the only copy kept; the list is cleared right after.
                        other_list = JsonConvert.SerializeObject(others);
                        others.Clear();
                        conn.Close();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        cmd.Dispose();
                        SQLiteConnection.ClearAllPools();
                    }
                   
                    conn.Close();
                }

            }
            catch (Exception)
            {

            }
            finally
            {
                // The finally block forces a collection and drops pooled SQLite connections
                // whether or not the query succeeded.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                SQLiteConnection.ClearAllPools();
            }
        }

        //main
        public void other_cat_load()
        {
            // Builds the other-category grid from other_list. There is no InvokeRequired check
            // here, so it must be called on the UI thread.
            try
            {



                int k = 0;
                // With category_section 1, panel11 is emptied regardless of PODUCT_DISP.
                if (Class1.category_section == 1)
                {
                    clear_product_buttons(panel11);
                }
                clear_product_buttons(catdisplay);
              
                // other_list must already be filled by other_category; a null or broken string
                // throws into the empty catch, leaving catdisplay empty.
                List<other_category> categories = JsonConvert.DeserializeObject<List<other_category>>(other_list);
                // create a button based on the items present in the other_category list using a foreach loop
                foreach (other_category cat_det in categories)
                {
                    // These buttons have their own colours and end up at font size 11 in the Sitka
                    // Small family. Text holds the name with no line break, and btn_Click is
                    // attached to MouseUp, so it runs when any mouse button is released over the
                    // button.
                    Button btn = new Button();
                    btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    btn.Font = new Font("Sitka Small", 10);
                    btn.FlatStyle = FlatStyle.Flat;
                    btn.FlatAppearance.BorderColor = ColorTranslator.FromHtml("#F0C2A3");
                    btn.FlatAppearance.BorderSize = 2;
                    btn.BackColor = ColorTranslator.FromHtml("#4E3333");
                    btn.ForeColor = ColorTranslator.FromHtml("#E0E0E0");
                    btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    int size = 11;
                    btn.Font = new Font(btn.Font.FontFamily, size);
                    btn.Margin = new Padding(0);
                    btn.Name = cat_det.pr_cat_id.ToString();
                    btn.Text = cat_det.pr_cat_name.ToString();
                    btn.Text.ToUpper();
                    btn.Dock = DockStyle.Fill;
                    //adding the created button into the table created dynamically
                    this.catdisplay.Controls.Add(btn);
                    //adding event to the created button
                    btn.MouseUp += new MouseEventHandler(this.btn_Click);
                    k++;

                }

                // Uses the same 6-column sizing as normal_category_Load: for example, 8 categories
                // give m1 = 2 rows, o = 4, p1 = 8, and no = 8.
                int i = 6;
                if (k >= i)
                {
                    // The following methiod returns the closest number to divide the other number
                    if (k / i == 0)
                    {
                        m1 = k / i;
                    }
                    else
                    {
                        m1 = (k / i) + 1;
                    }

                    n = k;
                    int o = n / m1;
                    int p1 = m1 * o;
                    int p2 = ((n * m1) > 0) ? (m1 * (o + 1)) : (m1 * (o - 1));
                    if (Math.Abs(n - p1) < Math.Abs(n - p2))
                    {
                        no = p1;
                    }
                    else
                    { no = p2; }
                    int q = m1;
                    this.catdisplay.ColumnCount = i;
                    this.catdisplay.RowCount = (q);
                    catdisplay.ColumnStyles.Clear();
                    catdisplay.RowStyles.Clear();
                    catdisplay.Dock = DockStyle.Fill;
                    for (int r = 0; r < i; r++)

                    {

                        catdisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / i));
                    }
                    //Adding rows for the table layout.
                    for (int s = 0; s < q; s++)
                    {

                        catdisplay.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / q));
                    }
                    // Each button is rounded with radius 25 from the origin.
                    foreach (Button btn in catdisplay.Controls)
                    {
                        using (GraphicsPath gp = GetRoundPath(new RectangleF(0, 0, btn.Width, btn.Height), 25))
                        {
                            btn.Region = new Region(gp);
                        }

                    }
                }
                else
                {

                    // With fewer than 6 categories the grid is fixed at 6 columns by 3 rows.
                    int s1 = 3;
                    this.catdisplay.ColumnCount = i;
                    this.catdisplay.RowCount = (s1);
                    catdisplay.ColumnStyles.Clear();
                    catdisplay.RowStyles.Clear();
                    catdisplay.Dock = DockStyle.Fill;
                    for (int r = 0; r < i; r++)

                    {

                        catdisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / i));
                    }
                    //Adding rows for the table layout.
                    for (int s = 0; s < s1; s++)
                    {

                        //Add three rows

                        catdisplay.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / s1));
                    }
                }
                // Every button is rounded again after either branch. Unlike normal_category_Load,
                // the row count is not adjusted for category_section here.
                foreach (Button btn in catdisplay.Controls)
                {
                    using (GraphicsPath gp = GetRoundPath(new RectangleF(0, 0, btn.Width, btn.Height), 25))
                    {
                        btn.Region = new Region(gp);
                    }

                }


            }
            catch
            {

            }
        }
    }
    }
