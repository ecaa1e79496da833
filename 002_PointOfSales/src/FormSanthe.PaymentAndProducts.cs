/*
 * Drives the sales screen's payment-mode radio buttons, its category and product button grids, and
 * the rows of the cart grid. normal_category and load_product read the local SQLite database named
 * by the "localdatabase" connection string. They keep their results only as JSON strings in
 * normal_list and prodcts_list, and normal_category_Load and btn_Click deserialize those strings
 * each time they build buttons, so load_product must have filled prodcts_list before a category
 * button is clicked. Category buttons carry pr_cat_id in Name and sales_item_type in Tag, and
 * product buttons carry pr_id in Name, which cbtn_Click uses to add a cart row or raise its
 * quantity. The payment handlers, data_fresh and qty_validation then switch the radios in
 * tableLayoutPanel4, the print buttons and the entry fields on or off from the cart total and
 * quantities, and nearly every method swallows its exceptions, so a failure leaves the screen in
 * whatever state it had reached.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace PointOfSales
{
    public partial class FormSanthe : Form
    {
        //payment method checked event, control enable disable event
        private void payment_Click(object sender, EventArgs e)
        {
            // Handles a click on a payment-mode radio button. Every click first hides the NC/MULTI
            // tab control and the discount panel, disables both accept buttons and clears the NC,
            // discount and split-payment fields, so entries from a previously chosen mode never
            // carry over. Any exception, such as a sender that is not a RadioButton, is swallowed
            // by the empty catch.
            try
            {
                //mode of payment
                RadioButton button = (RadioButton)sender;
                tabControl1.Visible = false;
                discountpanel.Visible = false;
                nc_accept.Enabled = false;
                multi_accept.Enabled = false;
                // Discount names are kept while flagdiscount is non-zero; cbtn_Click resets
                // flagdiscount to 0 on every product press, so after a cart change they are
                // cleared here.
                if (flagdiscount == 0) { disc_given_by.Text = ""; disc_given_to.Text = ""; }
                comboBoxdiscpercent.Text = "";
                categorywisecomBox.Text = "";

                nc_cust_name.Text = ""; nc_cust_phone.Text = "";
                nc_approved_by.Text = ""; nc_type.Text = "";
                idtextBox.Text = ""; nametextBox.Text = "";
                bill_amount.Text = "0"; multi_cash.Text = "0"; multi_card.Text = "0"; multi_paytm.Text = "0"; multi_balance.Text = "0";
                multi_cash.Enabled = true; multi_card.Enabled = true;
                //nc payment method control

                if (button.Name == "NC")
                {
                    // The NC details tab opens only when flagnc_module is 1; otherwise an NC click
                    // does nothing beyond the resets above and the print-button check in the MULTI
                    // else branch further down.
                    if (flagnc_module == 1)
                    {
                        // A total of "0" or an empty total means there is nothing to bill, so the
                        // NC tab is not opened.
                        if (sumtaotatal.Text != "0" && sumtaotatal.Text != "")
                        {
                            // Print buttons are switched off here and back on a few lines below,
                            // so they end enabled once the NC tab is open.
                            printbuttons.Enabled = false;
                            tabControl1.Visible = true;
                            // Only tabPage2 stays enabled, so just the NC details can be edited
                            // while this tab is shown.
                            tabControl1.SelectTab(tabPage2);
                            tabPage1.Enabled = false;
                            tabPage2.Enabled = true;
                            tabPage3.Enabled = false;
                            tabPage4.Enabled = false;
                            // The NC radio is unchecked right after its tab opens. The match here
                            // is on Text while the branch above tests Name, so both must read "NC"
                            // for this to take effect.
                            foreach (RadioButton item in tableLayoutPanel4.Controls.OfType<RadioButton>())
                            {
                                if (item.Text == "NC")
                                {
                                    item.Checked = false;
                                }
                            }

                            discountpanel.Visible = false;
                            printbuttons.Enabled = true;
                            multi_accept.Enabled = false;
                            if (flagdiscount == 0) { disc_given_by.Text = ""; disc_given_to.Text = ""; }
                            comboBoxdiscpercent.Text = "";
                            categorywisecomBox.Text = "";
                            idtextBox.Text = ""; nametextBox.Text = "";
                            bill_amount.Text = "0"; multi_cash.Text = "0"; multi_card.Text = "0"; multi_paytm.Text = "0"; multi_balance.Text = "0";
                            multi_cash.Enabled = true; multi_card.Enabled = true;
                        }
                    }


                }
                else
                {
                    // Any mode other than NC enables printing as soon as the total is neither "0"
                    // nor empty.
                    if (sumtaotatal.Text != "0" && sumtaotatal.Text != "")
                    {
                        printbuttons.Enabled = true;
                    }

                }


                //cash entry
                if (button.Name.ToString() == "MULTI")
                {
                    // MULTI opens the split-payment tab only for a non-empty, non-zero total; with
                    // nothing to bill the else branch just unchecks the MULTI radio.
                    if (sumtaotatal.Text != "0" && sumtaotatal.Text != "")
                    {
                        // Printing stays off here; payment_CheckedChanged turns it back on for
                        // MULTI only while multi_accept is enabled.
                        printbuttons.Enabled = false;
                        multipanel.BringToFront();
                        bill_amount.Text = sumtaotatal.Text;
                        multi_cash.Text = 0.ToString();
                        multi_card.Text = 0.ToString();
                        multi_paytm.Text = 0.ToString();
                        multi_balance.Text = 0.ToString();
                        tabControl1.Visible = true;
                        // Only tabPage3 is left enabled, so just the split-payment fields can be
                        // edited.
                        tabControl1.SelectTab(tabPage3);
                        tabPage1.Enabled = false;
                        tabPage2.Enabled = false;
                        tabPage4.Enabled = false;
                        tabPage3.Enabled = true;
                        discountpanel.Visible = false;
                        nc_accept.Enabled = false;
                        multi_accept.Enabled = false;
                        // Unchecking the MULTI radio by its Text raises payment_CheckedChanged for
                        // it.
                        foreach (RadioButton item in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            if (item.Text == "MULTI")
                            {
                                item.Checked = false;
                            }
                        }
                        
                        if (flagdiscount == 0) { disc_given_by.Text = ""; disc_given_to.Text = ""; }
                        comboBoxdiscpercent.Text = "";
                        categorywisecomBox.Text = "";
                        nc_cust_name.Text = ""; nc_cust_phone.Text = ""; nc_type.Text = ""; nc_approved_by.Text = ""; idtextBox.Text = ""; nametextBox.Text = "";
                        // Both the bill amount and the balance start at the full total: a total of
                        // 450 shows 450 due and 450 balance, with multi_cash, multi_card and
                        // multi_paytm at 0.
                        bill_amount.Text = sumtaotatal.Text;
                        multi_balance.Text = sumtaotatal.Text;
                        multi_cash.Enabled = true; multi_card.Enabled = true;
                        
                    }
                    else
                    {
                        // With no billable total, MULTI cannot stay selected.
                        foreach (RadioButton item in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            if (item.Text == "MULTI")
                            {
                                item.Checked = false;
                            }
                        }
                    }

                }
                else
                {
                    // This else also runs for an NC click, so for NC the print buttons end enabled
                    // whenever the total is non-empty and not "0", whatever flagnc_module holds.
                    if (sumtaotatal.Text != "0" && sumtaotatal.Text != "")
                    {
                        printbuttons.Enabled = true;
                    }

                }

            }
            catch { }
        }


        //payment method checked changed
        private void payment_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every Checked change of a payment radio, including the unchecks made by
            // payment_Click and by this method. Unchecking raises the event once more; that second
            // call reaches the same branch and sets Checked to false again, which is no change and
            // raises nothing, so the re-entry stops after one level.
            try
            {
                RadioButton button = (RadioButton)sender;
                if (button.Name.ToString() == "MULTI")
                {
                    // MULTI enables printing only when the total is not "0" and multi_accept is
                    // enabled. Unlike payment_Click, an empty total is not excluded by this test.
                    if (sumtaotatal.Text != "0" && multi_accept.Enabled == true)
                    {
                        printbuttons.Enabled = true;
                    }
                    else
                    {
                        foreach (RadioButton item in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            if (item.Text == "MULTI")
                            {
                                item.Checked = false;
                            }
                        }
                    }

                }

                else
                {
                    // Other modes: a total other than "0" enables printing, and a total of "0"
                    // undoes the selection.
                    if (sumtaotatal.Text != "0")
                    {
                        printbuttons.Enabled = true;

                    }
                    else
                    {
                        button.Checked = false;
                    }
                }



            }
            catch { }
        }

        //category display function

        public void normal_category()
        {
            // The outer try/finally makes normal_category_Load run even when the query fails; in
            // that case it rebuilds the buttons from whatever normal_list already held.
            try
            {
                try
                {

                    //branch search
                    using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        con.Open();
                        // Joins product to product_category for this branch, keeps only the
                        // category named BISCUITS and groups by sales_item_type, so one row comes
                        // back per sales item type under that category. Each row later becomes one
                        // category button.
                        string query = " SELECT C.pr_cat_id,C.pr_cat_name,C.discount,C.cr_discount,C.status,p.sales_item_type FROM `product` P inner join product_category C on  C.pr_cat_id=P.`pr_cat_id` WHERE  P.branch=@branch and C.`pr_cat_name`='BISCUITS' GROUP by(p.sales_item_type)";
                        using (SQLiteCommand command = new SQLiteCommand(query, con))
                        {
                            // getbranchname is bound as a parameter rather than concatenated into
                            // the SQL text.
                            command.Parameters.AddWithValue("@branch", getbranchname);
                            DataTable dt = new DataTable();
                            SQLiteDataAdapter sda = new SQLiteDataAdapter(command);
                            sda.Fill(dt);

                            normal = (from DataRow row in dt.Rows

                                      select new category()
                                      {
                                          pr_cat_id = Convert.ToInt32(row["pr_cat_id"]),
                                          pr_cat_name = row["pr_cat_name"].ToString(),
                                          discount = Convert.ToDouble(row["discount"]),
                                          cr_discount = Convert.ToDouble(row["cr_discount"]),
                                          status = row["status"].ToString(),
                                          sales_item_type = row["sales_item_type"].ToString()
                                      }).ToList();
                            // The categories survive only as JSON in normal_list, because normal
                            // is emptied right after; normal_category_Load must deserialize the
                            // string to get them back.
                            normal_list = JsonConvert.SerializeObject(normal);
                            normal.Clear();
                            // Forces a garbage collection and clears every SQLite connection pool
                            // after the load, so the next query opens a new connection.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();

                            command.Dispose();

                            SQLiteConnection.ClearAllPools();


                        }
                        con.Close();
                    }

                }
                catch (Exception ex)
                {
                    // Errors are only written to the console; the finally block below still
                    // rebuilds the buttons.
                    Console.WriteLine(ex.Message);

                }


            }
            finally
            {


                normal_category_Load();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                SQLiteConnection.ClearAllPools();
            }
        }

        private void normal_category_Load()
        {
            // Rebuilds the category buttons in catdisplay from normal_list, lays them out in a
            // six-column grid and clips each one to a rounded shape. If normal_list is null or not
            // valid JSON, the deserialize call throws and the empty catch leaves catdisplay with
            // no new buttons.
            try
            {
                //category
                int count = 0;

                Form1.clear_product_buttons(catdisplay);
                var procats = JsonConvert.DeserializeObject<List<category>>(normal_list);
                foreach (var cat in procats)
                {

                    Button b = new Button();
                    b.TextAlign = ContentAlignment.MiddleCenter;
                    b.Font = new Font("Sitka Small", 10);
                    b.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    b.FlatAppearance.BorderColor = ColorTranslator.FromHtml("#67A8DD");
                    b.FlatAppearance.BorderSize = 4;
                    b.BackColor = ColorTranslator.FromHtml("#0168AD"); ;
                    b.ForeColor = ColorTranslator.FromHtml("#F7F8F3");
                    b.Margin = new Padding(0);
                    // Name holds the category id and Tag the sales item type. btn_Click matches
                    // products on both, so these must agree with the product fields pr_cat_id and
                    // sales_item_type.
                    b.Name = cat.pr_cat_id.ToString();
                    b.Text = (cat.sales_item_type.ToString() + " " + cat.pr_cat_name.ToString()).ToUpper();
                    b.Tag = cat.sales_item_type.ToString();
                    b.Text.ToUpper();
                    b.Dock = DockStyle.Fill;
                    catdisplay.Controls.Add(b);
                    // Every category button shares btn_Click, which tells them apart only by Name
                    // and Tag.
                    b.Click += new EventHandler(btn_Click);
                    count++;


                }


                int panelcolumns = 6;
                // With six or more buttons the row count is computed from the count; with fewer
                // than six, the else branch uses a fixed three rows.
                if (!(count < panelcolumns))
                {

                    if ((count / panelcolumns) == 0)
                    {
                        m1 = (count) / panelcolumns;
                    }
                    else
                    {
                        // With integer division, 14 buttons give m1 = 14 / 6 + 1 = 3 rows, 12
                        // buttons also give 3, and 6 buttons give 2.
                        m1 = ((count) / panelcolumns) + 1;
                    }
                    n = count;


                    // Rounds count to a nearby multiple of m1 and stores it in no. For 14 buttons
                    // and m1 = 3: rowcount_up = 4, up_input = 12 and down_input = 15, and since
                    // |14 - 15| = 1 is smaller than |14 - 12| = 2, no becomes 15. The grid itself
                    // uses m1 rows, not no.
                    int rowcount_up = n / m1;
                    int up_input = m1 * rowcount_up;
                    int down_input = m1 * n > 0 ? m1 * (rowcount_up + 1) : m1 * (rowcount_up - 1);
                    if (Math.Abs(n - up_input) < Math.Abs(n - down_input))
                    {
                        no = up_input;

                    }
                    else
                    {
                        no = down_input;
                    }


                    int panelrows = m1;

                    catdisplay.ColumnCount = panelcolumns;
                    catdisplay.RowCount = panelrows;

                    catdisplay.ColumnStyles.Clear();
                    catdisplay.RowStyles.Clear();
                    catdisplay.Dock = DockStyle.Fill;
                    // 100 / panelcolumns is integer division done before the cast, so each of the
                    // six columns gets 16 percent; in the same way, three rows get 33 percent
                    // each.
                    for (int i = 0; i < panelcolumns; i++)

                        catdisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, (float)(100 / panelcolumns)));

                    for (int i = 0; i < panelrows; i++)
                        catdisplay.RowStyles.Add(new RowStyle(SizeType.Percent, (float)(100 / panelrows)));

                    // Each button's Region is built by GetRoundPath from its current Width and
                    // Height with the value 30; a button resized later keeps this shape. The
                    // offsets here (1, 4) differ from the (2, 2) used in the else branch.
                    foreach (Button button in catdisplay.Controls)
                    {

                        using (GraphicsPath GraphPath = GetRoundPath(new RectangleF(1, 4, button.Width, button.Height), 30))
                            button.Region = new Region(GraphPath);


                    }

                }

                else
                {

                    // Fewer than six categories still get a six-by-three grid, so they fill only
                    // part of it.
                    int panelrows = 3;
                    catdisplay.ColumnCount = panelcolumns;
                    catdisplay.RowCount = panelrows;

                    catdisplay.ColumnStyles.Clear();
                    catdisplay.RowStyles.Clear();
                    catdisplay.Dock = DockStyle.Fill;
                    for (int i = 0; i < panelcolumns; i++)
                        catdisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, (float)(100 / panelcolumns)));

                    for (int i = 0; i < panelrows; i++)
                        catdisplay.RowStyles.Add(new RowStyle(SizeType.Percent, (float)(100 / panelrows)));

                    foreach (Button button in catdisplay.Controls)
                    {
                        using (GraphicsPath GraphPath = GetRoundPath(new RectangleF(2, 2, button.Width, button.Height), 30))
                            button.Region = new Region(GraphPath);
                    }

                }
                //category panel display

                if (Class1.category_section == 1)
                {


                    // When Class1.category_section is 1 the grid is shrunk to fit. One to six
                    // buttons become a single row with one column per button, and maintableLayout
                    // row 2 gets height 11; seven to twelve buttons become two rows with height
                    // 22. Zero buttons, or more than twelve, keep the layout chosen above.
                    if (catdisplay.Controls.Count >= 1 && (!(catdisplay.Controls.Count > panelcolumns)))
                    {
                        catdisplay.RowCount = 1;
                        catdisplay.ColumnCount = catdisplay.Controls.Count;
                        maintableLayout.RowStyles[2].Height = 11;

                    }

                    else if (catdisplay.Controls.Count > panelcolumns && (!(catdisplay.Controls.Count > 12)))
                    {
                        catdisplay.RowCount = 2;
                        maintableLayout.RowStyles[2].Height = 22;
                    }
                }



            }
            catch { }

        }

        //get the product details 
        public void load_product()
        {
            // Reads every product whose product_status is 'Active', across all branches and in
            // name order, and keeps them only as JSON in prodcts_list for btn_Click and
            // cbtn_Click. A NULL in any column converted to a number throws during the mapping
            // below; the error goes to the console and prodcts_list keeps its previous value.
            try
            {
                try
                {

                    using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                    {
                        con.Open();
                        // There is no branch filter here, unlike normal_category, so the list
                        // covers every branch stored in the local database.
                        string query = "SELECT * FROM product where product_status='Active' ORDER BY product_name ASC";
                        using (SQLiteCommand command = new SQLiteCommand(query, con))
                        {
                            DataTable dt = new DataTable();
                            SQLiteDataAdapter sda = new SQLiteDataAdapter(command);
                            sda.Fill(dt);

                            products = (from DataRow row in dt.Rows

                                        select new product()
                                        {
                                            // pr_category is filled from the product_type column;
                                            // btn_Click tests it for VEG, NON-VEG and EGG.
                                            pr_id = Convert.ToInt32(row["pr_id"]),
                                            product_name = row["product_name"].ToString(),
                                            hsn_code = row["hsn_code"].ToString(),
                                            product_no = Convert.ToInt32(row["product_no"]),
                                            product_code = row["product_code"].ToString(),
                                            uom = row["uom"].ToString(),
                                            basic_rate = Convert.ToDouble(row["basic_rate"]),
                                            basic_tax_percent = Convert.ToDouble(row["basic_tax_percent"]),
                                            basic_tax_amount = Convert.ToDouble(row["basic_tax_amount"]),
                                            sgst_tax = Convert.ToDouble(row["sgst_tax"]),
                                            sgst_tax_amount = Convert.ToDouble(row["sgst_tax_amount"]),
                                            cgst_tax = Convert.ToDouble(row["cgst_tax"]),
                                            cgst_tax_amount = Convert.ToDouble(row["cgst_tax_amount"]),
                                            price = Convert.ToDouble(row["price"]),
                                            discount_perc = Convert.ToDouble(row["discount_perc"]),
                                            product_stock = Convert.ToDouble(row["product_stock"]),
                                            product_status = row["product_status"].ToString(),
                                            pr_cat_id = Convert.ToInt32(row["pr_cat_id"]),
                                            branch = row["branch"].ToString(),
                                            token = Convert.ToInt32(row["token"]),
                                            tokengroup = Convert.ToInt32(row["tokengroup"]),
                                            social_order = row["social_order"].ToString(),
                                            sales_item_type = row["sales_item_type"].ToString(),
                                            pr_category = row["product_type"].ToString(),
                                            product_image_path = row["product_image_path"].ToString(),
                                        }).ToList();
                            // products is emptied right after serializing, so prodcts_list is the
                            // only copy this method keeps.
                            prodcts_list = JsonConvert.SerializeObject(products);
                            products.Clear();

                            con.Close();
                            GC.Collect();
                            GC.WaitForPendingFinalizers();

                            command.Dispose();

                            SQLiteConnection.ClearAllPools();


                        }
                        con.Close();
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);

                }

            }
            finally
            {

                // As in normal_category, a collection is forced and the SQLite pools are cleared
                // whether or not the load succeeded.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                SQLiteConnection.ClearAllPools();
            }
        }



        //category select event then display  item
        private void btn_Click(object sender, EventArgs e)

        {
            // Fills panel10 with one button per product in the clicked category. The product list
            // is deserialized from prodcts_list on every click, so load_product must have run
            // first; a null prodcts_list throws, and the empty catch leaves panel10 without new
            // buttons.
            try
            {



                Form1.clear_product_buttons(panel10);
                var prodcts = JsonConvert.DeserializeObject<List<product>>(prodcts_list);
                foreach (var item in prodcts)
                {

                    // sender is a category button made in normal_category_Load; its Name and Tag
                    // choose which products are shown.
                    Button button = (Button)sender;


                    // Only products whose social_order is "0" appear on this panel; any other
                    // value keeps the product off it.
                    if (item.social_order == "0")
                    {

                        // The category id must equal the button Name exactly, while the sales item
                        // type is compared without regard to case, through ToUpper on both sides.
                        if (item.pr_cat_id.ToString() == button.Name && item.sales_item_type.ToString().ToUpper() == button.Tag.ToString().ToUpper())
                        {



                            Button b1 = new Button();

                            b1.Font = new Font("Palatino Linotype", 10, FontStyle.Bold);
                            b1.FlatAppearance.BorderSize = 0;
                            b1.TextAlign = ContentAlignment.MiddleCenter;

                            b1.FlatStyle = FlatStyle.Flat;
                            // When Class1.product_pic is 1, the product image (a path relative to
                            // the application folder) becomes a stretched background with white
                            // text; if the file is missing, the button falls back to grey with
                            // black text.
                            if (Class1.product_pic == 1)
                            {
                                if (System.IO.File.Exists(Application.StartupPath + "/" + item.product_image_path))
                                {
                                    b1.BackgroundImage = Image.FromFile(Application.StartupPath + "/" + item.product_image_path);
                                    b1.BackgroundImageLayout = ImageLayout.Stretch;
                                    b1.ForeColor = ColorTranslator.FromHtml("#FFFFFF");
                                }
                                else
                                {
                                    b1.BackColor = ColorTranslator.FromHtml("#EAE6E4");
                                    b1.ForeColor = ColorTranslator.FromHtml("#000000");
                                }

                            }
                            else
                            {

                                // Without product pictures, a small marker image chosen by
                                // pr_category (VEG, NON-VEG or EGG) is drawn at the bottom right
                                // if its file exists in the application folder; any other category
                                // gets no marker.
                                if (item.pr_category.ToString() == "VEG")
                                {
                                    if (System.IO.File.Exists(Application.StartupPath + "/veg01.png"))
                                    {
                                        b1.Image = Image.FromFile(Application.StartupPath + "/veg01.png");
                                        b1.ImageAlign = ContentAlignment.BottomRight;
                                    }


                                }
                                else if (item.pr_category.ToString() == "NON-VEG")
                                {
                                    if (System.IO.File.Exists(Application.StartupPath + "/non_veg01.png"))
                                    {
                                        b1.Image = Image.FromFile(Application.StartupPath + "/non_veg01.png");
                                        b1.ImageAlign = ContentAlignment.BottomRight;
                                    }

                                }
                                else if (item.pr_category.ToString() == "EGG")
                                {
                                    if (System.IO.File.Exists(Application.StartupPath + "/egg.png"))
                                    {
                                        b1.Image = Image.FromFile(Application.StartupPath + "/egg.png");
                                        b1.ImageAlign = ContentAlignment.BottomRight;
                                    }

                                }
                                b1.BackColor = ColorTranslator.FromHtml("#EAE6E4");
                                b1.ForeColor = ColorTranslator.FromHtml("#000000");
                                b1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                                b1.Margin = new System.Windows.Forms.Padding(1);
                            }

                            b1.FlatStyle = FlatStyle.Flat;

                            // Name carries pr_id, which cbtn_Click compares with each product's
                            // pr_id to find the product that was pressed.
                            b1.Name = item.pr_id.ToString();
                            b1.Text = item.product_name.ToString();

                            // Sizes come from panel10 in integer division: an 800 by 640 panel
                            // gives buttons 800 / 4 - 6 = 194 wide and 640 / 8 = 80 high.
                            b1.Height = panel10.Height / 8;
                            b1.Width = panel10.Width / 4 - 6;

                            panel10.Controls.Add(b1);

                            // Hooked to MouseUp; cbtn_Click's EventArgs parameter accepts the
                            // MouseEventArgs it receives.
                            b1.MouseUp += new MouseEventHandler(cbtn_Click);
                        }
                    }

                }

                // Once all product buttons exist, each is clipped to a rounded Region made by
                // GetRoundPath. Any control in panel10 that is not a Button throws on the cast
                // here and ends the method in the catch.
                foreach (Button btn in panel10.Controls)

                {
                    using (GraphicsPath GraphPath = GetRoundPath(new RectangleF(2, 2, btn.Width, btn.Height), 30))
                        btn.Region = new Region(GraphPath);
                }
            }

            catch { }

        }

        //data clear for ui display 
        public void dataclear()
        {
            // Resets the cart view only when flagclose is 1: it hides the social and category
            // panels, shows swigggypanel, empties the cart grid and sets the basic, tax, quantity
            // and total labels to "0". With any other flagclose value it does nothing.
            try
            {
                if (flagclose == 1)
                {
                    socialpanel.Visible = false;


                    tableLayoutPanel4.SendToBack();
                    catspanel.Visible = false;
                    swigggypanel.Visible = true;

                    Cartdataview.Rows.Clear();

                    sumbasic.Text = "0";
                    sumtax.Text = "0";
                    sumqty.Text = "0";
                    // A sumtaotatal of "0" is what the payment handlers treat as an empty cart, so
                    // after this no payment mode can enable printing.
                    sumtaotatal.Text = "0";

                }
            }
            catch { }

        }

        //add the product on grid

        private void cbtn_Click(object sender, EventArgs e)

        {
            // Adds the pressed product to Cartdataview, or raises its quantity by one, then
            // recalculates and resets the payment radios. flagdiscount is set to 0, refresh() runs
            // and the discount fields are blanked first, so discount entries are empty after every
            // product press.
            try
            {
                flagdiscount = 0;

                refresh();
                disc_given_to.Text = ""; comboBoxdiscpercent.Text = "";
                categorywisecomBox.Text = "";


                // The full product list is deserialized on every press and scanned for the pr_id
                // held in the button's Name. An id that matches nothing adds no row, but the
                // calculations below still run.
                var prodcts = JsonConvert.DeserializeObject<List<product>>(prodcts_list);
                foreach (var item in prodcts)
                {

                    Button button = (Button)sender;


                    if (item.pr_id.ToString() == button.Name)
                    {
                        int flag1 = 0;

                        Cartdataview.RowTemplate.Height = 35;

                        // First item in an empty cart: it is added without the ADVANCE checks. The
                        // break ends the product scan, so the row-exists loop below does not find
                        // the row just added and raise its quantity to 2.
                        if (Cartdataview.Rows.Count == 0)
                        {

                            // Cart rows are 34 string cells laid out by index: 0 and 6 hold "+"
                            // and "-", 1 the name, 2 the basic rate, 3 the quantity and 4
                            // basic_sum. Cells 7 to 12 hold the basic, SGST and CGST percentages
                            // and amounts, 13 the price, 14 uom, 15 the hsn code and 16
                            // discount_perc. Cells 27 to 33 hold pr_id, the category id, branch,
                            // token, token group, sales item type and product number. Cell 5 is
                            // left for the remove image, and 17 to 26 stay null.
                            string[] row = new string[34];
                            DataColumn tt = new DataColumn();
                            row[0] = "+";
                            row[1] = item.product_name.ToString(); ;
                            row[2] = item.basic_rate.ToString();
                            row[3] = "1";
                            // Cell 4 takes the current basic_sum field, not a value worked out
                            // from this product.
                            row[4] = basic_sum.ToString();
                            row[6] = "-";

                            row[7] = item.basic_tax_percent.ToString();
                            row[8] = item.basic_tax_amount.ToString();
                            row[9] = item.sgst_tax.ToString();
                            row[10] = item.sgst_tax_amount.ToString();
                            row[11] = item.cgst_tax.ToString();
                            row[12] = item.cgst_tax_amount.ToString();
                            row[13] = item.price.ToString();
                            row[14] = item.uom.ToString();
                            row[15] = item.hsn_code.ToString();
                            row[16] = item.discount_perc.ToString();
                            row[27] = item.pr_id.ToString();
                            row[28] = item.pr_cat_id.ToString();
                            row[29] = item.branch.ToString();
                            row[30] = item.token.ToString();
                            row[31] = item.tokengroup.ToString();
                            row[32] = item.sales_item_type.ToString();
                            row[33] = item.product_no.ToString();

                            // Rows.Add returns the new row's index, which is kept in
                            // Class1.last_grid and used at once to put the remove.png bitmap into
                            // image cell 5. If remove.png is missing, the Bitmap constructor
                            // throws after the row is already in the grid, and the empty catch
                            // then skips calculation() and finalcalculation().
                            Class1.last_grid = Cartdataview.Rows.Add(row);

                            Bitmap bm;
                            bm = new Bitmap(Application.StartupPath + "/remove.png");
                            ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[5]).Value = bm;


                            // A zero basic rate disables tableLayoutPanel4, the container of the
                            // payment radios. Enabling the radios at the end of this method does
                            // not make them usable while their container is disabled.
                            if (item.basic_rate.ToString() == "0")
                            {
                                tableLayoutPanel4.Enabled = false;
                            }
                            break;
                        }


                        // Existing rows are matched on cell 27 (pr_id) with object.Equals. Cells
                        // added from the string array hold strings, so this compares strings
                        // against the trimmed button Name.
                        for (int i = 0; i < Cartdataview.Rows.Count; i++)
                        {


                            if (object.Equals(Cartdataview.Rows[i].Cells[27].Value, button.Name.Trim()))
                            {

                                //Row already exists
                                double qty1 = Convert.ToDouble(Cartdataview.Rows[i].Cells[3].Value) + 1;
                                // The quantity is written back as a double, so cell 3 holds the
                                // string "1" for a new row and a number after increments: a second
                                // press turns "1" into 2.
                                Cartdataview.Rows[i].Cells[3].Value = qty1;
                                flag1 = 1;


                                if (item.basic_rate.ToString() == "0")
                                {
                                    tableLayoutPanel4.Enabled = false;
                                }
                            }

                        }
                        // No existing row matched: ADVANCE may not be combined with other
                        // products, whichever of them was added first.
                        if (flag1 == 0)
                        {
                            // Only the first row's "item" column is checked, so a cart that starts
                            // with ADVANCE refuses every other product.
                            string itemsearch = Cartdataview.Rows[0].Cells["item"].Value.ToString();
                            if ( itemsearch == "ADVANCE")
                            {
                                //cash handling product
                                MessageBox.Show("OTHER CATEGORY ITEMS ARE NOT ALLOWED");
                            }

                            else
                            {
                                // The cart already has rows at this point, so an ADVANCE product
                                // is refused with a message.
                                if (item.product_name == "ADVANCE")
                                {
                                    if(Cartdataview.Rows.Count>=1)
                                 {
                                        MessageBox.Show("ADVANCE ITEM NOT ALLOWED");
                                 }
                                   
                                    else
                                    {
                                        string[] row = new string[34];
                                        DataColumn tt = new DataColumn();
                                        row[0] = "+";
                                        row[1] = item.product_name.ToString(); ;
                                        row[2] = item.basic_rate.ToString();
                                        row[3] = "1";
                                        row[4] = basic_sum.ToString();
                                        row[6] = "-";

                                        row[7] = item.basic_tax_percent.ToString();
                                        row[8] = item.basic_tax_amount.ToString();
                                        row[9] = item.sgst_tax.ToString();
                                        row[10] = item.sgst_tax_amount.ToString();
                                        row[11] = item.cgst_tax.ToString();
                                        row[12] = item.cgst_tax_amount.ToString();
                                        row[13] = item.price.ToString();
                                        row[14] = item.uom.ToString();
                                        row[15] = item.hsn_code.ToString();
                                        row[16] = item.discount_perc.ToString();
                                        row[27] = item.pr_id.ToString();
                                        row[28] = item.pr_cat_id.ToString();
                                        row[29] = item.branch.ToString();
                                        row[30] = item.token.ToString();
                                        row[31] = item.tokengroup.ToString();
                                        row[32] = item.sales_item_type.ToString();
                                        row[33] = item.product_no.ToString();
                                       
                                        Class1.last_grid = Cartdataview.Rows.Add(row);
                                       

                                        Bitmap bm;
                                        bm = new Bitmap(Application.StartupPath + "/remove.png");
                                        ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[5]).Value = bm;


                                        if (item.basic_rate.ToString() == "0")
                                        {
                                            tableLayoutPanel4.Enabled = false;
                                        }
                                    }
                                }

                                else
                                {
                                    // Ordinary products are appended as a new row, with the same
                                    // cell layout as the first-item case above.
                                    string[] row = new string[34];
                                    DataColumn tt = new DataColumn();
                                    row[0] = "+";
                                    row[1] = item.product_name.ToString(); ;
                                    row[2] = item.basic_rate.ToString();
                                    row[3] = "1";
                                    row[4] = basic_sum.ToString();
                                    row[6] = "-";

                                    row[7] = item.basic_tax_percent.ToString();
                                    row[8] = item.basic_tax_amount.ToString();
                                    row[9] = item.sgst_tax.ToString();
                                    row[10] = item.sgst_tax_amount.ToString();
                                    row[11] = item.cgst_tax.ToString();
                                    row[12] = item.cgst_tax_amount.ToString();
                                    row[13] = item.price.ToString();
                                    row[14] = item.uom.ToString();
                                    row[15] = item.hsn_code.ToString();
                                    row[16] = item.discount_perc.ToString();
                                    row[27] = item.pr_id.ToString();
                                    row[28] = item.pr_cat_id.ToString();
                                    row[29] = item.branch.ToString();
                                    row[30] = item.token.ToString();
                                    row[31] = item.tokengroup.ToString();
                                    row[32] = item.sales_item_type.ToString();
                                    row[33] = item.product_no.ToString();
                                    
                                    Class1.last_grid = Cartdataview.Rows.Add(row);
                                   


                                    Bitmap bm;
                                    bm = new Bitmap(Application.StartupPath + "/remove.png");
                                    ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[5]).Value = bm;


                                    if (item.basic_rate.ToString() == "0")
                                    {
                                        tableLayoutPanel4.Enabled = false;
                                    }
                                }
                            }

                        }




                    }


                }








                // Totals are recomputed after every press, including presses that added nothing.
                calculation();


                finalcalculation();

                // All payment radios are unchecked and re-enabled, so a payment mode must be
                // chosen again after each cart change.
                foreach (RadioButton item in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    item.Checked = false; item.Enabled = true;

                }



            }
            catch { }

        }

        //data clear
        private void data_fresh() {
            // Returns the payment area to its starting state for a new bill. It clears
            // flagbtnswiggy, unchecks and enables every payment radio, blanks the discount, NC and
            // id fields, zeroes the split-payment amounts and enables their inputs, disables
            // printing and clears the itemsearch box. Unlike payment_Click, it clears
            // disc_given_by whatever flagdiscount holds.
            try
            {
                flagbtnswiggy = 0;
                foreach (RadioButton item in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    item.Checked = false; item.Enabled = true;

                }
                disc_given_by.Text = ""; printbuttons.Enabled = false;
                disc_given_to.Text = ""; comboBoxdiscpercent.Text = "";
                categorywisecomBox.Text = "";
                nc_cust_name.Text = ""; nc_cust_phone.Text = "";
                nc_approved_by.Text = ""; nc_type.Text = "";
                idtextBox.Text = ""; nametextBox.Text = "";
                bill_amount.Text = "0"; multi_cash.Text = "0"; multi_card.Text = "0"; multi_paytm.Text = "0"; multi_balance.Text = "0";
                multi_cash.Enabled = true; multi_card.Enabled = true; multi_paytm.Enabled = true;
                itemsearch.Text = "";
            }
            catch { }
        }


        //if qty is null or zero means blocking all the action
        public void qty_validation()
        {
            // Checks every cart row's quantity and locks the screen when a quantity is 0, or when
            // a price or quantity is blank. Each row overwrites the states set by the row before,
            // so the last row's branch, together with the full-grid scan it runs, decides panel10,
            // catdisplay and the radios; tableLayoutPanel4 is only ever disabled by this method.
            try
            {
                //for  discountpanel invisible

                discount_reset();

                for (int i = 0; i < Cartdataview.Rows.Count; i++)

                {
                    double qty1 = Convert.ToDouble(Cartdataview.Rows[i].Cells[3].Value);
                    double price_val = Convert.ToDouble(Cartdataview.Rows[i].Cells[2].Value);

                    // A zero quantity disables the payment panel, products, categories and
                    // printing. It leaves refresh usable and puts the grid into edit mode on that
                    // quantity cell so the value can be corrected.
                    if (qty1 == 0)
                    {
                        tableLayoutPanel4.Enabled = false;
                        panel10.Enabled = false;
                        catdisplay.Enabled = false;
                        printbuttons.Enabled = false;
                        refreshbutton.Enabled = true;
                        Cartdataview.CurrentCell = Cartdataview.Rows[i].Cells[3];
                        Cartdataview.CurrentCell.Selected = true;
                        Cartdataview.BeginEdit(true);

                        // mode_of_payment is cleared along with the radios, so no payment mode
                        // survives the lock.
                        foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            r.Checked = false;
                            r.Enabled = false;
                            mode_of_payment = "";
                            printbuttons.Enabled = false;
                        }
                        foreach (DataGridViewRow row in Cartdataview.Rows)
                        {
                            // && binds tighter than ||, so a row matches when the price is "0", or
                            // the price is blank and the quantity is "0", or the quantity is
                            // blank. Any match disables products, categories, printing and the
                            // radios. A null cell makes ToString throw and ends the method in the
                            // catch.
                            if (row.Cells[2].Value.ToString() == "0" || row.Cells[2].Value.ToString() == "" && row.Cells[3].Value.ToString() == "0" || row.Cells[3].Value.ToString() =="" )

                            {
                                panel10.Enabled = false;
                                catdisplay.Enabled = false;
                                printbuttons.Enabled = false;
                                foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                {
                                    r.Checked = false;
                                    r.Enabled = false;
                                    mode_of_payment = "";
                                    printbuttons.Enabled = false;
                                }
                            }

                        }
                    }

                    else
                    {
                        // A non-zero quantity re-enables products and categories, and enables but
                        // unchecks every radio; mode_of_payment is cleared and printing stays off
                        // until a mode is chosen again.
                        panel10.Enabled = true;
                        catdisplay.Enabled = true;
                        refreshbutton.Enabled = true;

                        foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                        {
                            r.Checked = false;
                            r.Enabled = true;
                            mode_of_payment = "";
                            printbuttons.Enabled = false;
                        }

                        foreach (DataGridViewRow row in Cartdataview.Rows)
                        {
                            // The same full-grid scan as above runs here too, so a blank or
                            // zero-price row anywhere in the cart still locks the screen after a
                            // valid row.
                            if (row.Cells[2].Value.ToString() == "0" || row.Cells[2].Value.ToString() == "" && row.Cells[3].Value.ToString() == "0" || row.Cells[3].Value.ToString() == "")

                            {
                                panel10.Enabled = false;
                                catdisplay.Enabled = false;
                                printbuttons.Enabled = false;
                                foreach (RadioButton r in tableLayoutPanel4.Controls.OfType<RadioButton>())
                                {
                                    r.Checked = false;
                                    r.Enabled = false;
                                    mode_of_payment = "";
                                    printbuttons.Enabled = false;
                                }
                            }

                        }
                    }



                }

            }
            catch { }
        }

    }
}
