/*
 * Runs the point-of-sale form's cart grid and its startup. Clicks on the cart grid's columns add
 * or take away quantity, remove a row or open the discount panel, and each change recomputes the
 * totals through calculation and then finalcalculation. After that the payment radio buttons, the
 * print button and the product panels are enabled or locked to match what the cart holds.
 * Form1_Load reads the default printer and applies the JSON settings. It also loads product
 * buttons and the discount lists from the local SQLite database, starts the background workers and
 * stores the financial year in Class1. These handlers share state through Class1's static fields
 * and the form's flag fields, which they both read and reset.
 */
using Newtonsoft.Json;
using PointOfSales.functions1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace PointOfSales
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Dispatches on the clicked column: 5 removes the row, 3 and 2 open the discount panel for
        /// the row, 0 adds one to the quantity in column 3 and 6 takes one away. Exceptions inside
        /// are swallowed, and the payment-radio and discount-button updates after the outer try run
        /// whether or not the column handling finished.
        /// </summary>
        private void Cartdataview_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // flagdiscount is cleared on every click in the cart, before any column is looked
                // at.
                flagdiscount = 0;

                // The row is indexed before the row count is checked, so a header click (row index
                // -1) throws here and the outer catch jumps straight to the payment handling
                // below. When column 1 of the clicked row is null, the three order-source flags
                // and Class1.IsSocial_order are cleared, and both radio groups are unchecked and
                // locked.
                if (Cartdataview.Rows[e.RowIndex].Cells[1].Value == null || Cartdataview.Rows.Count == 0)
                {
                    flagSwiggy = 0;
                    flagZomatto = 0;
                    flagOthers = 0;
                    Class1.IsSocial_order = 0;

                    cleardata();

                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        radio.Checked = false;
                        radio.Enabled = false;
                    }
                    foreach (RadioButton radio in tableLayoutPanel9.Controls.OfType<RadioButton>())
                    {
                        radio.Checked = false;
                        radio.Enabled = false;
                    }
                }

                foreach (DataGridViewRow row in Cartdataview.Rows)
                {
                    // A row counts as incomplete when column 2 is "0", when column 2 is empty and
                    // column 3 is "0", or when column 3 is empty. Any such row locks product
                    // selection, the category buttons and printing. A null cell makes ToString
                    // throw, which ends the column handling through the outer catch.
                    if (row.Cells[2].Value.ToString() == "0" || (row.Cells[2].Value.ToString() == "" && row.Cells[3].Value.ToString() == "0") || row.Cells[3].Value.ToString() == "")
                    {
                        panel11.Enabled = false;
                        catdisplay.Enabled = false;
                        printbuttons.Enabled = false;

                        foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            radio.Checked = false;
                            radio.Enabled = false;
                        }
                        foreach (RadioButton radio in tableLayoutPanel9.Controls.OfType<RadioButton>())
                        {
                            radio.Checked = false;
                            radio.Enabled = false;
                        }
                    }
                }

                // The row removed below comes from the current cell, not from e.RowIndex. After an
                // ordinary click these are the same row.
                int row_cur_ind = Cartdataview.CurrentCell.RowIndex;
                int row_ind = Cartdataview.CurrentRow.Index;
                if (e.ColumnIndex == 5)
                {
                    try
                    {
                        discountpanel.Visible = false;
                        discountpanel.SendToBack();

                        if (Cartdataview.Rows.Count != 0)
                        {
                            // With flagSwiggy set, the discount button is enabled again before the
                            // row goes, but only when tableLayoutPanel1 holds a control named
                            // button20.
                            if (flagSwiggy == 1)
                            {
                                foreach (Button c in tableLayoutPanel1.Controls)
                                {
                                    if (c.Name == "button20")
                                    {
                                        discountbutton.Enabled = true;
                                    }
                                }
                            }
                            // Removing the row and then running calculation before
                            // finalcalculation keeps the totals in step with the rows that remain.
                            Cartdataview.Rows.RemoveAt(row_cur_ind);
                            Cartdataview.Refresh();
                            calculation();
                            finalcalculation();

                            // An emptied cart resets the order. Under flagSwiggy it also sets
                            // flagclose and reloads the normal categories when category_section is
                            // 1. Otherwise it only clears the data, unlocks the product panels and
                            // locks the payment radios.
                            if (Cartdataview.Rows.Count == 0)
                            {
                                try
                                {
                                    if (flagSwiggy == 1)
                                    {
                                        flagclose = 1;
                                        cleardata();
                                        panel11.Enabled = true;
                                        catdisplay.Enabled = true;
                                        if (Class1.category_section == 1)
                                        {
                                            LoadMasters masters = new LoadMasters();
                                            masters.normal_category_Load();
                                        }
                                        foreach (RadioButton radio in tableLayoutPanel9.Controls.OfType<RadioButton>())
                                        {
                                            radio.Checked = false;
                                            radio.Enabled = false;
                                        }
                                        foreach (Button c in tableLayoutPanel1.Controls)
                                        {
                                            if (c.Name == "button20")
                                            {
                                                discountbutton.Enabled = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        cleardata();
                                        panel11.Enabled = true;
                                        catdisplay.Enabled = true;
                                        foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                        {
                                            radio.Checked = false;
                                            radio.Enabled = false;
                                        }
                                    }
                                }
                                catch { }
                            }

                            // Any remaining row whose quantity cell is not "0" unlocks product
                            // selection and the refresh button again and unchecks the payment
                            // radios, so a payment mode has to be chosen afresh after a removal.
                            for (int i = 0; i < Cartdataview.Rows.Count; i++)
                            {
                                billaty = Cartdataview.Rows[i].Cells["quantity"].Value.ToString();
                                if (billaty != "0")
                                {
                                    panel11.Enabled = true;
                                    catdisplay.Enabled = true;
                                    refreshbutton.Enabled = true;
                                    foreach (Button c in tableLayoutPanel1.Controls)
                                    {
                                        if (c.Name == "button20")
                                        {
                                            discountbutton.Enabled = true;
                                        }
                                    }
                                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                    {
                                        radio.Checked = false;
                                    }
                                }
                            }
                        }
                        // The incomplete-row check from the top runs again, because the removal
                        // may have left only incomplete rows.
                        foreach (DataGridViewRow row in Cartdataview.Rows)
                        {
                            if (row.Cells[2].Value.ToString() == "0" || (row.Cells[2].Value.ToString() == "" && row.Cells[3].Value.ToString() == "0") || row.Cells[3].Value.ToString() == "")
                            {
                                panel11.Enabled = false;
                                catdisplay.Enabled = false;
                                printbuttons.Enabled = false;
                                if (Class1.category_section == 1)
                                {
                                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                    {
                                        radio.Checked = false;
                                        radio.Enabled = false;
                                    }
                                }
                                foreach (RadioButton radio in tableLayoutPanel9.Controls.OfType<RadioButton>())
                                {
                                    radio.Checked = false;
                                    radio.Enabled = false;
                                }
                            }
                        }
                        // The multi-payment fields are reset to "0" inside the radio loops, so the
                        // reset only happens when the panel holds at least one radio button.
                        if (Class1.category_section == 1)
                        {
                            foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                            {
                                radio.Checked = false;
                                printbuttons.Enabled = false;
                                multi_cash.Text = "0";
                                multi_card.Text = "0";
                                multi_paytm.Text = "0";
                            }
                        }
                        foreach (RadioButton radio in tableLayoutPanel9.Controls.OfType<RadioButton>())
                        {
                            radio.Checked = false;
                            printbuttons.Enabled = false;
                            multi_cash.Text = "0";
                            multi_card.Text = "0";
                            multi_paytm.Text = "0";
                        }
                    }
                    catch { }
                }

                if (e.ColumnIndex == 3)
                {
                    try
                    {
                        // Column 3 sets flagqty to 1 and basicflag to 0, while column 2 sets the
                        // opposite pair. Together with rwindx they record which cell and row the
                        // discount panel was opened for.
                        flagqty = 1;
                        basicflag = 0;
                        discountpanel.Visible = true;
                        discountpanel.BringToFront();
                        rwindx = e.RowIndex;

                        refresh();
                    }
                    catch { }
                }

                if (e.ColumnIndex == 2)
                {
                    try
                    {
                        // Column 2 opens the panel only for rows whose column 35 holds "1". For
                        // other rows the panel stays as it was.
                        if (Cartdataview.Rows[e.RowIndex].Cells[35].Value.ToString() == "1")
                        {
                            flagqty = 0;
                            basicflag = 1;
                            discountpanel.Visible = true;
                            discountpanel.BringToFront();
                            rwindx = e.RowIndex;
                        }
                    }
                    catch { }
                }

                if (e.ColumnIndex == 0)
                {
                    try
                    {
                        // A null quantity leaves the row as it is, and only refresh runs.
                        if (Cartdataview.Rows[e.RowIndex].Cells[3].Value == null)
                        {
                            try
                            {
                            }
                            catch { }
                        }
                        else
                        {
                            discountpanel.Visible = false;
                            discountpanel.SendToBack();

                            // Writing the cell raises CellValueChanged, which already recomputes,
                            // so the explicit calls after it compute the totals a second time. For
                            // example, a quantity of 2 becomes 3.
                            NQTY = Convert.ToInt32(Cartdataview.Rows[e.RowIndex].Cells[3].Value);
                            NQTY++;
                            Cartdataview.Rows[e.RowIndex].Cells[3].Value = NQTY;
                            calculation();
                            finalcalculation();
                        }
                        refresh();
                    }
                    catch { }
                }

                if (e.ColumnIndex == 6)
                {
                    try
                    {
                        discountpanel.Visible = false;
                        discountpanel.SendToBack();

                        // Quantity never drops below 1 here: 3 becomes 2, and 1 stays 1 without
                        // removing the row. The removal branch is reached only when the cell
                        // converts to 0, as a stored 0 or a null cell does, since Convert.ToInt32
                        // turns null into 0.
                        int QTY = Convert.ToInt32(Cartdataview.Rows[e.RowIndex].Cells[3].Value);
                        if (QTY > 1)
                        {
                            QTY--;
                            Cartdataview.Rows[e.RowIndex].Cells[3].Value = QTY;
                        }
                        calculation();
                        finalcalculation();
                        if (QTY == 0)
                        {
                            Cartdataview.Rows.RemoveAt(row_cur_ind);
                            Cartdataview.Refresh();
                            calculation();
                            finalcalculation();
                            // When the last row goes through this path, the discount button is
                            // disabled. Column 5's order-source branch enables it instead.
                            if (Cartdataview.Rows.Count == 0)
                            {
                                try
                                {
                                    cleardata();
                                    panel11.Enabled = true;
                                    catdisplay.Enabled = true;
                                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                    {
                                        radio.Checked = false;
                                        radio.Enabled = false;
                                    }
                                    foreach (RadioButton radio in tableLayoutPanel9.Controls.OfType<RadioButton>())
                                    {
                                        radio.Checked = false;
                                        radio.Enabled = false;
                                    }
                                    foreach (Button c in tableLayoutPanel1.Controls)
                                    {
                                        if (c.Name == "button20")
                                        {
                                            discountbutton.Enabled = false;
                                        }
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                    catch { }
                }

                refresh();
            }
            catch { }

            // When category_section is 1, qty_validation runs first and flagnc_module then
            // decides: 0 selects the CASH radio and enables printing, while any other value clears
            // the radios and disables printing. Other sections always end with no payment mode
            // chosen and printing off.
            if (Class1.category_section == 1)
            {
                qty_validation();
                if (flagnc_module == 0)
                {
                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (radio.Text == "CASH")
                        {
                            radio.Checked = true;
                        }
                    }
                    printbuttons.Enabled = true;
                }
                else
                {
                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        radio.Checked = false;
                    }
                    printbuttons.Enabled = false;
                }
            }
            else
            {
                foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    radio.Checked = false;
                }
                printbuttons.Enabled = false;
            }

            // Any row whose column 1 reads ADVANCE disables the discount button again, overriding
            // the enabling done earlier in the handler.
            foreach (DataGridViewRow row in Cartdataview.Rows)
            {
                if (Convert.ToString(row.Cells[1].Value) == "ADVANCE")
                {
                    foreach (Button c in tableLayoutPanel1.Controls)
                    {
                        if (c.Name == "button20")
                        {
                            discountbutton.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any cell edit recomputes the totals, including quantity values written by code in the
        /// click handler.
        /// Mono raises CellValueChanged for every write, even of an equal value, so the cells that
        /// calculation itself writes are not recomputed again while it runs.
        /// </summary>
        private bool in_calculation;
        private void Cartdataview_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (in_calculation) return;
            // The flag covers both calls, so cell writes made by finalcalculation are skipped as
            // well.
            in_calculation = true;
            calculation();
            finalcalculation();
            in_calculation = false;
        }

        #region radiobutton options
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButton3_Click(object sender, EventArgs e)
        {
        }

        public void Ping_server()
        {
            
            // Only a machine other than Class1.primary_system pings. The primary system marks
            // itself connected without any network check.
            if (Class1.primary_system.ToString() != Environment.MachineName.ToString())
            {

                try
                {
                    Ping pingSender = new Ping();
                    // An exception from Send, or a reply whose status is not Success (including a
                    // timeout after the 10 ms limit), sets IsConnected to 0.
                    PingReply reply = pingSender.Send(Class1.primary_system.ToString(), 10);
                    if (reply.Status != IPStatus.Success)
                    {
                        throw new PingException(reply.Status.ToString());
                    }
                    Class1.IsConnected = 1;
                }
                catch (Exception ex)
                {

                    // On failure the shared form is shown modally with network_error.PNG from the
                    // startup folder. Because form is a field, each failure adds another
                    // PictureBox to the same form, and ShowDialog blocks until it is closed. If
                    // the image cannot be loaded, Image.FromFile throws out of this catch to the
                    // caller.
                    Class1.IsConnected = 0;
                    PictureBox pb1 = new PictureBox();
                    pb1.Location = new Point(0, 0);
                    pb1.Size = new System.Drawing.Size(297, 158);
                    pb1.Image = Image.FromFile(Application.StartupPath + "/network_error.PNG");
                    pb1.Visible = true;

                    form.Controls.Add(pb1);

                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.MinimizeBox = false;
                    form.MaximizeBox = false;
                    form.ClientSize = new Size(297, 158);
                    form.FormBorderStyle = FormBorderStyle.FixedDialog;
                    DialogResult Result = form.ShowDialog();

                }
            }
            else
            {
                Class1.IsConnected = 1;
            }
        }

        #endregion
        

        private void Form1_Load(object sender, EventArgs e)
        {
            // The timer starts, then data_access and load_outlet run. All three run outside the
            // try, so an exception from them escapes the load handler.
            timer1.Start();
            data_access();

            Functions c = new Functions();
            c.load_outlet();

            // A new PrinterSettings reports the system's default printer. An empty name shows one
            // warning, but loading goes on.
            PrinterSettings settings = new PrinterSettings();
            string printerName = settings.PrinterName;

            Class1.DefaultPrinter = printerName;

            if (Class1.DefaultPrinter == "")
            {
                MessageBox.Show("Printer Not Found");
            }

            // Flat buttons, a 0 by 1 item size and blank texts hide the tab headers, so
            // tabControl1's pages can only be switched from code.
            tabControl1.Appearance = TabAppearance.FlatButtons;
            tabControl1.ItemSize = new Size(0, 1);
            tabControl1.SizeMode = TabSizeMode.Fixed;

            foreach (TabPage tabPage in tabControl1.TabPages)
                tabPage.Text = "";
            try
            {
                label22.Image = Image.FromFile(Application.StartupPath + "/import.png");
                label22.BackColor = Color.LightGreen;

                screenWidth = Screen.PrimaryScreen.Bounds.Width.ToString();
                screenHeight = Screen.PrimaryScreen.Bounds.Height.ToString();

                Cartdataview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                tableLayoutPanel4.BringToFront();

                // Branch, user name and user id are copied from LoginForm's static fields once, at
                // load; later changes there are not picked up.
                getbranchname = LoginForm.branch_names;
                getusername = LoginForm.user_name;
                getuserid = LoginForm.user_id;

                // setting_list holds JSON. DISCOUNT_BUTTON with access "1" disables the discount
                // button, and ADVANCE_ORDER_MODULE_BUTTON with access "1" hides labels 33 and 34.
                // LOGOUT_SMS_TRIGGER sets logoutsms to "1" whenever it is present, whatever its
                // access value.
                List<Settings> Data1 = JsonConvert.DeserializeObject<List<Settings>>(setting_list);

                foreach (Settings det in Data1)
                {
                    if (det.setting_name.ToString() == "DISCOUNT_BUTTON")
                    {
                        if (det.setting_access.ToString() == "1")
                        {
                            discountbutton.Enabled = false;
                        }
                    }
                    if (det.setting_name.ToString() == "LOGOUT_SMS_TRIGGER")
                    {
                        logoutsms = "1";
                    }

                    if (det.setting_name.ToString() == "ADVANCE_ORDER_MODULE_BUTTON")
                    {
                        if (det.setting_access.ToString() == "1")
                        {
                            label33.Visible = false;
                            label34.Visible = false;
                        }
                        else
                        {

                        }
                    }
                }
                if(Class1.flag_santhe_enabled == 1)
                {
                    santhebutton.Enabled = true;
                }
                // Top-seller buttons appear only when category_section and PODUCT_DISP are both 1.
                // Every other combination clears panel11 and loads the default categories and
                // products.
                if (Class1.category_section == 1)
                {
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
                    clear_product_buttons(panel11);
                    default_Cat_Product_load();
                }

                refreshbutton.Enabled = true;
                printbuttons.Enabled = false;
                flat_discload();
                custom_discload();
                cust_details_table();

                label36.Visible = false;
                label37.Visible = false;

                // When cashierno is 1, the user_input panel runs with the serialized sett list.
                // Only after it returns is Class1.user_id copied into label37 and both cashier
                // labels shown.
                if (cashierno == 1)
                {
                    user_input USER = new user_input();
                    USER.setting_list = JsonConvert.SerializeObject(sett);

                    USER.user_input_panel();
                    label37.Text = Class1.user_id.ToString();
                    label36.Visible = true;
                    label37.Visible = true;
                }

                // Workers 1 and 2 start only on the primary system, and worker 3 starts on every
                // machine. Each one receives the current UTC time and is skipped if it is still
                // busy, and errors while starting them are ignored.
                try
                {
                    if (Class1.primary_system.ToString() == Environment.MachineName.ToString())
                    {
                        if (!backgroundWorker2.IsBusy)
                        {
                            backgroundWorker2.RunWorkerAsync(DateTime.UtcNow);
                        }
                    }

                    if (!backgroundWorker3.IsBusy)
                    {
                        backgroundWorker3.RunWorkerAsync(DateTime.UtcNow);
                    }

                    if (Class1.primary_system.ToString() == Environment.MachineName.ToString())
                    {
                        if (!backgroundWorker1.IsBusy)
                        {
                            backgroundWorker1.RunWorkerAsync(DateTime.UtcNow);
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                // The financial year runs from April to March, and fy is built by joining strings,
                // not by adding numbers. With yyyy 2024 and MM 05, fy is "24" joined with 25,
                // giving "2425", running from 2024-04-01 to 2025-03-31. With MM 02 it is 23 joined
                // with "24", giving "2324", running from 2023-04-01 to 2024-03-31.
                String curr = DateTime.Now.ToString("yyyy");
                String curr_month = DateTime.Now.ToString("MM");
                String curr_last_yr = DateTime.Now.ToString("yy");
                string Currentdate = DateTime.Now.ToString("yyyy-MM-dd");

                if (Convert.ToInt32(curr_month) >= 04)
                {
                    int ncurr_last_yr = (Convert.ToInt32(curr_last_yr) + 1);
                    Class1.fy = curr_last_yr + ncurr_last_yr;
                    Class1.fy_start = curr + "-04-01";
                    Class1.fy_end = (Convert.ToInt32(curr) + 1).ToString() + "-03-31";
                }
                else
                {
                    Class1.fy = (Convert.ToInt32(curr_last_yr) - 1) + curr_last_yr;
                    Class1.fy_start = (Convert.ToInt32(curr) - 1) + "-04-01";
                    Class1.fy_end = curr + "-03-31";
                }      

                // Each category button is clipped to the rounded path that GetRoundPath returns
                // for a rectangle offset by 1 and 4 pixels, with 25 as its second argument. The
                // path is disposed once the Region has been built from it.
                foreach (Button v in catdisplay.Controls)
                {
                    using (System.Drawing.Drawing2D.GraphicsPath gp = GetRoundPath(new RectangleF(1, 4, v.Width, v.Height), 25))
                        v.Region = new Region(gp);
                }

                // The picker shows only the time, with up-down arrows, and starts at the current
                // time.
                dateTimePicker1.Format = DateTimePickerFormat.Time;
                dateTimePicker1.ShowUpDown = true;
                dateTimePicker1.Value = DateTime.Now;

                // invoice_creation has its own catch, so a failure there does not stop the SMS
                // details from loading.
                try
                {
                    Functions fun = new Functions();
                    fun.invoice_creation();
                }
                catch (Exception ex)
                { }

                sms_data_load obj = new sms_data_load();
                obj.sms_details();
            }
            catch (Exception ex)
            {
            }
        }
                        
        /// <summary>
        /// Fills comboBoxdiscpercent with master_details from every active Flat_discount row in
        /// masters_creation, sorted by that value. Items are added without clearing the box, so
        /// each further call lists the values again. Any error, including a missing connection
        /// string, is swallowed.
        /// </summary>
        public void flat_discload()
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(System.Configuration.ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    con.Open();
                    string qry = "select master_details from masters_creation where masters_status ='Flat_discount' and status='Active' ORDER by master_details ASC";
                    using (SQLiteCommand cmd = new SQLiteCommand(qry, con))
                    {
                        cmd.ExecuteNonQuery();
                        DataTable dt = new DataTable();
                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                        sda.Fill(dt);
                        for (int k = 0; k < dt.Rows.Count; k++)
                        {
                            comboBoxdiscpercent.Items.Add(dt.Rows[k][0].ToString());
                        }
                    }
                    con.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills categorywisecomBox with master_details from every active Cat_discount row, in
        /// masterId order. Like flat_discload, it appends without clearing and swallows any error.
        /// </summary>
        public void custom_discload()
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(System.Configuration.ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    con.Open();
                    string qry = "select master_details from masters_creation where masters_status ='Cat_discount' and status='Active'  ORDER BY masterId ASC";
                    using (SQLiteCommand cmd = new SQLiteCommand(qry, con))
                    {
                        cmd.ExecuteNonQuery();
                        DataTable dt = new DataTable();
                        SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                        sda.Fill(dt);
                        for (int k = 0; k < dt.Rows.Count; k++)
                        {
                            categorywisecomBox.Items.Add(dt.Rows[k][0].ToString());
                        }
                    }
                    con.Close();
                }
            }
            catch { }
        }

        #region multi payment
        /// <summary>
        /// Leaving any of the three multi-payment boxes empty writes "0" back, so they hold "0"
        /// rather than an empty string, the same value the cart handler resets them to.
        /// </summary>
        private void multi_cash_Leave(object sender, EventArgs e)
        {
            if (multi_cash.Text == "")
            {
                multi_cash.Text = "0";
            }
        }

        private void multi_card_Leave(object sender, EventArgs e)
        {
            if (multi_card.Text == "")
            {
                multi_card.Text = "0";
            }
        }

        private void multi_paytm_Leave(object sender, EventArgs e)
        {
            if (multi_paytm.Text == "")
            {
                multi_paytm.Text = "0";
            }
        }

        /// <summary>
        /// Hides tabControl1, and then multi_accept's Enabled state decides the result: enabled
        /// checks the MULTI radio and allows printing, otherwise MULTI is unchecked and printing is
        /// disabled.
        /// </summary>
        private void multi_accept_Click(object sender, EventArgs e)
        {
            try
            {
                tabControl1.Visible = false;
                if (multi_accept.Enabled)
                {
                    printbuttons.Enabled = true;
                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (radio.Text == "MULTI")
                        {
                            radio.Checked = true;
                        }
                    } 
                }
                else
                {
                    printbuttons.Enabled = false;
                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (radio.Text == "MULTI")
                        {
                            radio.Checked = false;
                        }
                    }
                }
            }
            catch { }
        }
        #endregion

        #region NC
        /// <summary>
        /// tabControl1 is hidden first. An empty nc_approved_by field then unchecks the NC radio
        /// and disables printing, while any text there checks NC and enables printing.
        /// </summary>
        private void nc_accept_Click(object sender, EventArgs e)
        {
            try
            {
                tabControl1.Visible = false;
                if (nc_approved_by.Text == "")
                {
                    printbuttons.Enabled = false;
                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (radio.Text == "NC")
                        {
                            radio.Checked = false;
                        }
                    }
                }
                else
                {
                    printbuttons.Enabled = true;
                    foreach (RadioButton radio in tableLayoutPanel4.Controls.OfType<RadioButton>())
                    {
                        if (radio.Text == "NC")
                        {
                            radio.Checked = true;
                        }
                    }
                }

                #region disable discount button
                // Each row sets the discount button from whether its column 1 reads ADVANCE, so
                // only the last row would decide. The loop after this one then disables the button
                // anyway, so it ends disabled whenever tableLayoutPanel1 contains a control named
                // button20.
                foreach (DataGridViewRow row in Cartdataview.Rows)
                {
                    if (row.Cells[1].Value.ToString() == "ADVANCE")
                    {
                        foreach (Button c in tableLayoutPanel1.Controls)
                        {
                            if (c.Name == "button20")
                            {
                                discountbutton.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        foreach (Button c in tableLayoutPanel1.Controls)
                        {
                            if (c.Name == "button20")
                            {
                                discountbutton.Enabled = true;
                            }
                        }
                    }
                }
                foreach (Button c in tableLayoutPanel1.Controls)
                {
                    if (c.Name == "button20")
                    {
                        discountbutton.Enabled = false;
                    }
                }
                #endregion
            }
            catch { }
        }

        private void nc_cust_phone_Click(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
