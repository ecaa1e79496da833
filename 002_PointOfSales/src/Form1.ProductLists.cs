/*
 * Loads active products from the local SQLite database into JSON strings held on the form, and
 * builds the touch buttons of the product panel from those strings. load_product and
 * load_product_swiggy query the product table and map each row to a product object. They serialize
 * the list into prodcts_list or prodcts_list_swiggy and then clear it, so the JSON text is the
 * copy other methods read back. swiggy_display and topsales_display deserialize JSON and fill
 * panel11 with rounded, colour-coded buttons whose Name is the product id. social_product_Click
 * uses that id to add a product to the Cartdataview cart or raise its quantity, then reruns the
 * form's totals, so the matching load must run before display or click.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace PointOfSales
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Rebuilds prodcts_list, the JSON snapshot of active products. The row order depends on
        /// how many distinct sorting orders are in use, and the set of rows depends on
        /// Class1.category_section. Any failure is reported in a message box instead of being
        /// thrown. The finally block can also redraw panel11 through topsales_display.
        /// </summary>
        public void load_product()
        {
            try
            {
                // The "localdatabase" entry must exist in the application config; if it is
                // missing, the lookup yields null and the resulting exception is caught and shown
                // below.
                using (var sqliteConn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    sqliteConn.Open();
                    // Counts the distinct non-zero sorting_order values so the code can tell
                    // whether a manual ordering has been set up; '0' is excluded and treated as
                    // "no order given".
                    string myquery = "SELECT DISTINCT(sorting_order) from product where sorting_order!='0'";
                    SQLiteCommand cmd = new SQLiteCommand(myquery, sqliteConn);
                    SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    string query = "";
                    // When category_section is 1 every active product is loaded; otherwise only
                    // rows with social_order '0' are taken, leaving the social_order '1' rows to
                    // load_product_swiggy.
                    if (Class1.category_section == 1)
                    {
                        // More than one distinct order value is needed before sorting_order is
                        // used. For example, values 1 and 2 give two rows here and sort by
                        // sorting_order. A single non-zero value, or none at all, gives at most
                        // one row and falls back to product_name.
                        if (dt.Rows.Count > 1)
                        {
                            query = "SELECT * FROM product where product_status='Active' ORDER BY sorting_order ASC";
                        }
                        else
                        {
                            query = "SELECT * FROM product where product_status='Active' ORDER BY product_name ASC";
                        }
                    }
                    else
                    {
                        if (dt.Rows.Count > 1)
                        {
                            query = "SELECT * FROM product where product_status='Active' and social_order='0' ORDER BY sorting_order ASC";
                        }
                        else
                        {
                            query = "SELECT * FROM product where product_status='Active' and social_order='0' ORDER BY product_name ASC";
                        }
                    }
                    using (var sqliteCommand = new SQLiteCommand(query, sqliteConn))
                    {
                        DataTable dataTable = new DataTable();
                        SQLiteDataAdapter sqliteAdapter = new SQLiteDataAdapter(sqliteCommand);
                        sqliteAdapter.Fill(dataTable);
                        // Each row becomes a product object. Numeric columns go through Convert,
                        // so a NULL in any of them throws and aborts the whole load into the catch
                        // below, while NULL text columns become empty strings. Note that
                        // pr_category is filled from the product_type column, not from a column of
                        // the same name.
                        products = dataTable.Rows.Cast<DataRow>().Select(row => new product
                        {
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
                            qty_sales_type = row["qty_sales_type"].ToString(),
                            stock_limit = Convert.ToDouble(row["stock_limit"]),
                            sales_count = Convert.ToDouble(row["sales_count"]),
                            product_image_path = row["product_image_path"].ToString()
                        }).ToList();
                        // The JSON string is the retained copy; the typed list is cleared right
                        // after, so later readers must deserialize prodcts_list rather than use
                        // products.
                        prodcts_list = Newtonsoft.Json.JsonConvert.SerializeObject(products);
                        products.Clear();
                        sqliteConn.Close();
                        // Forces a collection and waits for finalizers so that objects not
                        // disposed in this method, such as the first command and the adapters, are
                        // finalized before the connection pools are cleared.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        sqliteCommand.Dispose();
                        // Drops every pooled SQLite connection in the process, not only this one,
                        // so the next Open creates a fresh connection.
                        SQLiteConnection.ClearAllPools();
                    }
                    // Closing an already closed connection does nothing; the using block then
                    // disposes it.
                    sqliteConn.Close();
                }

            }
            catch (Exception ex)
            {
                // On failure prodcts_list keeps whatever value it had before this call, so the
                // panels keep showing the previous product set.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Runs whether or not the load succeeded, so the pool clean-up and the panel
                // refresh also happen after an error.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                SQLiteConnection.ClearAllPools();
                // Only in mode 0 is panel11 redrawn here, with the top-sales buttons rather than
                // the freshly loaded products.
                if (Class1.category_section == 0)
                {
                    // When called from a worker thread, the panel is cleared on the UI thread
                    // first. On the UI thread this step is skipped, because topsales_display
                    // clears the panel itself when it has items to show.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() => clear_product_buttons(panel11)));
                    }
                    // Safe to call from either thread, because topsales_display re-invokes itself
                    // on the UI thread when needed.
                    topsales_display();
                }
            }
        }
        /// <summary>
        /// Builds prodcts_list_swiggy the same way load_product builds prodcts_list, but only from
        /// active rows with social_order '1', always ordered by name. This is the list that
        /// swiggy_display and social_product_Click read.
        /// </summary>
        public void load_product_swiggy()
        {
            try
            {
                using (var sqliteConn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    sqliteConn.Open();
                    // Unlike load_product, this query ignores sorting_order and category_section,
                    // so the order is always alphabetical.
                    string query = "SELECT * FROM product where product_status='Active' and social_order='1' ORDER BY product_name ASC";
                    using (var sqliteCommand = new SQLiteCommand(query, sqliteConn))
                    {
                        DataTable dataTable = new DataTable();
                        SQLiteDataAdapter sqliteAdapter = new SQLiteDataAdapter(sqliteCommand);
                        sqliteAdapter.Fill(dataTable);
                        // Uses the same row-to-product mapping as load_product, so a NULL numeric
                        // column aborts the load the same way.
                        swiggyproducts = dataTable.Rows.Cast<DataRow>().Select(row => new product
                        {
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
                            qty_sales_type = row["qty_sales_type"].ToString(),
                            stock_limit = Convert.ToDouble(row["stock_limit"]),
                            sales_count = Convert.ToDouble(row["sales_count"]),
                            product_image_path = row["product_image_path"].ToString()
                        }).ToList();
                        // swiggyproducts is emptied right after serializing, so
                        // prodcts_list_swiggy is the only copy left to read.
                        prodcts_list_swiggy = Newtonsoft.Json.JsonConvert.SerializeObject(swiggyproducts);
                        swiggyproducts.Clear();
                        sqliteConn.Close();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        sqliteCommand.Dispose();
                        SQLiteConnection.ClearAllPools();
                    }
                    sqliteConn.Close();
                }

            }
            catch (Exception ex)
            {
                // If the load fails, prodcts_list_swiggy keeps its earlier value; if it was never
                // set, swiggy_display will fail when it tries to deserialize it.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
                SQLiteConnection.ClearAllPools();
                // Same panel refresh as load_product, so a call in mode 0 ends with the top-sales
                // buttons shown, not the social_order '1' products.
                if (Class1.category_section == 0)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() => clear_product_buttons(panel11)));
                    }
                    topsales_display();
                }
            }
        }
        /// <summary>
        /// Replaces the buttons in panel11 with one button per product in prodcts_list_swiggy,
        /// wiring each to social_product_Click. It must run on the UI thread, since it touches
        /// controls directly, and after load_product_swiggy has set the JSON string.
        /// </summary>
        public void swiggy_display()
        {
            richTextBox1.Text = "";
            // Existing buttons are removed first so repeated calls do not stack duplicates.
            clear_product_buttons(panel11);
            string tax_type = string.Empty;
            using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                con.Close();
                // Close on a new connection does nothing; the connection is opened and closed
                // around the loop.
                con.Open();
                // Deserializing null throws here and is not caught in this method, so
                // load_product_swiggy must have succeeded at least once before.
                List<product> swiggy_products = Newtonsoft.Json.JsonConvert.DeserializeObject<List<product>>(prodcts_list_swiggy);
                foreach (var values in swiggy_products)
                {
                    // Matches the query filter in load_product_swiggy; products with any other
                    // social_order value get no button.
                    if (values.social_order == "1")
                    {
                        Button product = new Button();
                        product.Font = new System.Drawing.Font("Palatino Linotype", 11F, System.Drawing.FontStyle.Bold);
                        product.FlatAppearance.BorderSize = 0;
                        product.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        product.FlatStyle = FlatStyle.Flat;
                        // With pictures on, the product image fills the button and the text turns
                        // white for contrast; otherwise a diet icon and a stock colour are used.
                        if (Class1.product_pic == 1)
                        {
                            // The picture is looked up as <pr_id>.png in the startup folder, for
                            // example 42.png for product 42; if it is missing, a plain background
                            // is used instead.
                            if (System.IO.File.Exists(Application.StartupPath + "/" + values.pr_id.ToString() + ".png"))
                            {
                                product.BackgroundImage = System.Drawing.Image.FromFile(Application.StartupPath + "/" + values.pr_id.ToString() + ".png");
                                product.BackgroundImageLayout = ImageLayout.Stretch;
                                product.ForeColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                            }
                            else
                            {
                                product.BackColor = System.Drawing.ColorTranslator.FromHtml("#f6f0ea");
                                product.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                            }
                        }
                        else
                        {
                            // Only the exact category strings VEG, NON-VEG and EGG get an icon in
                            // the bottom-right corner, and only when the icon file exists; any
                            // other category shows none.
                            if (values.pr_category.ToString() == "VEG")
                            {
                                if (System.IO.File.Exists(Application.StartupPath + "/veg01.png"))
                                {
                                    product.Image = System.Drawing.Image.FromFile(Application.StartupPath + "/veg01.png");
                                    product.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
                                }
                            }
                            else if (values.pr_category.ToString() == "NON-VEG")
                            {
                                if (System.IO.File.Exists(Application.StartupPath + "/non_veg01.png"))
                                {
                                    product.Image = System.Drawing.Image.FromFile(Application.StartupPath + "/non_veg01.png");
                                    product.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
                                }
                            }
                            else if (values.pr_category.ToString() == "EGG")
                            {
                                if (System.IO.File.Exists(Application.StartupPath + "/egg.png"))
                                {
                                    product.Image = System.Drawing.Image.FromFile(Application.StartupPath + "/egg.png");
                                    product.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
                                }
                            }
                            // A qty_sales_type of "0" gets one fixed background and skips the
                            // stock check entirely.
                            if (values.qty_sales_type == "0")
                            {
                                product.BackColor = System.Drawing.ColorTranslator.FromHtml("#f9ea8f");
                                product.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                            }
                            else
                            {
                                // Stock is compared with stock_limit. For example, with a limit of
                                // 5, stock 5 or 8 takes this first colour because the >= test is
                                // checked first; stock 3 falls to the second; stock 0 or any
                                // negative stock takes the last one.
                                if (values.product_stock >= values.stock_limit && values.product_stock > 0)
                                {
                                    product.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                                    product.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                                }
                                else if (values.product_stock <= values.stock_limit && values.product_stock > 0)
                                {
                                    product.BackColor = System.Drawing.ColorTranslator.FromHtml("#f39c12");
                                    product.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                                }
                                else
                                {
                                    product.BackColor = System.Drawing.ColorTranslator.FromHtml("#e74c3c");
                                    product.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                                }
                            }
                            product.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            product.Margin = new Padding(1);
                        }
                        product.FlatStyle = FlatStyle.Flat;
                        // The product id stored in Name is how social_product_Click finds the
                        // product again.
                        product.Name = values.pr_id.ToString();
                        product.Text = values.product_name.ToString();
                        // The size is derived from the panel with integer division, giving four
                        // buttons per row and eight rows of height. For example, an 800x640 panel
                        // gives buttons 194 wide and 80 high.
                        product.Height = panel11.Height / 8;
                        product.Width = (panel11.Width / 4) - 6;
                        panel11.Controls.Add(product);
                        product.Click += new System.EventHandler(social_product_Click);
                    }
                }
                con.Close();
            }
            // Every control in panel11 is cast to Button, so the panel must hold only buttons or
            // this loop throws.
            foreach (Button btn in panel11.Controls)
            {
                // Clips each button to a rounded shape of radius 25 that starts two pixels right
                // and three down from the corner.
                btn.Region = new Region(GetRoundPath(new RectangleF(2, 3, btn.Width, btn.Height), 25));
            }
            richTextBox1.Text = "";
        }
        /// <summary>
        /// Handles a click on a social_order product button. It resets the discount inputs, then
        /// looks up the product whose pr_id equals the button Name. That product is either appended
        /// to Cartdataview as a new row or has its quantity raised by one if a row with that id
        /// exists. The cart is then marked as a social order and the totals are recalculated.
        /// </summary>
        public void social_product_Click(object sender, EventArgs e)
        {
            try
            {
                flagdiscount = 0;
                // Resets the discount state before the cart changes; the discount fields are
                // cleared just below for the same reason.
                refresh();
                richTextBox1.Text = "";
                disc_given_to.Text = "";
                comboBoxdiscpercent.Text = "";
                categorywisecomBox.Text = "";
                // Reads from the JSON snapshot written by load_product_swiggy, not from the
                // buttons, so product data is as of the last load.
                List<product> swiggy_products = Newtonsoft.Json.JsonConvert.DeserializeObject<List<product>>(prodcts_list_swiggy);
                foreach (var values in swiggy_products)
                {
                    Button b = (Button)sender;
                    // A match needs the id's string form to equal the Name given to the button in
                    // swiggy_display.
                    if (values.pr_id.ToString() == b.Name)
                    {
                        int count = 0;
                        Cartdataview.RowTemplate.Height = 35;
                        // With an empty cart no search is needed and the product always becomes
                        // the first row.
                        if (Cartdataview.Rows.Count == 0)
                        {
                            List<Settings> settings_ = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Settings>>(setting_list);
                            // The array positions are the grid column indexes. 1 holds the name, 2
                            // the rate, 3 the quantity, 7 to 12 the tax data, 13 the price, 27 the
                            // product id (used later to find the row) and 35 the zero-rate flag.
                            // Positions not set here stay null.
                            var row = new string[36];
                            DataColumn img_plus = new DataColumn();
                            row[1] = values.product_name.ToString();
                            row[2] = values.basic_rate.ToString();
                            row[3] = "1";
                            row[4] = basic_sum.ToString();
                            row[7] = values.basic_tax_percent.ToString();
                            row[8] = values.basic_tax_amount.ToString();
                            row[9] = values.sgst_tax.ToString();
                            row[10] = values.sgst_tax_amount.ToString();
                            row[11] = values.cgst_tax.ToString();
                            row[12] = values.cgst_tax_amount.ToString();
                            row[13] = values.price.ToString();
                            row[14] = values.uom.ToString();
                            row[15] = values.hsn_code.ToString();
                            row[16] = values.discount_perc.ToString();
                            row[27] = values.pr_id.ToString();
                            row[28] = values.pr_cat_id.ToString();
                            row[29] = values.branch.ToString();
                            row[30] = values.token.ToString();
                            row[31] = values.tokengroup.ToString();
                            row[32] = values.product_stock.ToString();
                            row[33] = values.sales_item_type.ToString();
                            row[34] = values.product_no.ToString();
                            // A rate whose text is "0" marks a zero-priced item. For example, 0.0
                            // prints "0" and sets the flag to "1", while 0.5 prints "0.5" and sets
                            // "0".
                            if (values.basic_rate.ToString() == "0")
                            {
                                row[35] = "1";
                            }
                            else
                            {
                                row[35] = "0";
                            }
                            // Rows.Add returns the index of the new row, which is kept in
                            // Class1.last_grid and used at once to put the button images into it.
                            Class1.last_grid = Cartdataview.Rows.Add(row);
                            // The increment, decrement and remove images go into cells 0, 6 and 5.
                            // A missing file makes the constructor throw, and the empty catch
                            // below then ends the handler with the row already added but the
                            // totals not recalculated.
                            Bitmap img_di = new Bitmap(Application.StartupPath + "/increment.png");
                            ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[0]).Value = img_di;
                            Bitmap img_dd = new Bitmap(Application.StartupPath + "/decrement.png");
                            ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[6]).Value = img_dd;
                            Bitmap img_rem = new Bitmap(Application.StartupPath + "/remove.png");
                            ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[5]).Value = img_rem;
                            // Both flags mark the current cart as a social order for the rest of
                            // the form.
                            flagSwiggy = 1;
                            Class1.IsSocial_order = 1;
                            // The panel disabled and sent back here is the one that holds the
                            // payment-mode radio buttons read at the end of this method.
                            tableLayoutPanel4.Enabled = false;
                            tableLayoutPanel4.SendToBack();
                            tableLayoutPanel9.BringToFront();
                            richTextBox1.Text = "";
                            // Every control in tableLayoutPanel1 is cast to Button. The discount
                            // button is only re-enabled when a control named button20 is present
                            // there.
                            foreach (Button btn in tableLayoutPanel1.Controls)
                            {
                                if (btn.Name == "button20")
                                {
                                    discountbutton.Enabled = true;
                                }
                            }
                            qty_validation();
                            // A zero-rate item turns the discount button off again right after it
                            // was enabled, so no discount can be applied to it.
                            if (values.basic_rate.ToString() == "0")
                            {
                                //Nc mod 
                                tableLayoutPanel4.Enabled = false;
                                foreach (Button btn in tableLayoutPanel1.Controls)
                                {
                                    if (btn.Name == "button20")
                                    {
                                        discountbutton.Enabled = false;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // The repeated tests all reduce to a nonzero pr_cat_id. With a
                            // category id of 0 the cart is not searched, count stays 0, and the
                            // product is added as a separate new row.
                            if (values.pr_cat_id != 0 || values.pr_cat_id != 0 || values.pr_cat_id != 0 || values.pr_cat_id != 0)
                            {
                                for (int i = 0; i < Cartdataview.Rows.Count; i++)
                                {
                                    // Cell 27 holds the id as a string, so object.Equals compares
                                    // it as text with the trimmed button Name.
                                    if (object.Equals(Cartdataview.Rows[i].Cells[27].Value, b.Name.Trim()))
                                    {
                                        // Adds one to the quantity. For example, a cell holding
                                        // "1" becomes the number 2, stored as a double rather than
                                        // as text.
                                        double quantity = Convert.ToDouble(Cartdataview.Rows[i].Cells[3].Value) + 1;
                                        Cartdataview.Rows[i].Cells[3].Value = quantity;
                                        // The loop does not stop on a match, so every row with
                                        // this id is incremented; count only stops a new row from
                                        // being added below.
                                        count = 1;
                                        qty_validation();
                                        if (values.basic_rate.ToString() == "0")
                                        {
                                            //Nc mod 
                                            tableLayoutPanel4.Enabled = false;
                                            foreach (Button btn in tableLayoutPanel1.Controls)
                                            {
                                                if (btn.Name == "button20")
                                                {
                                                    discountbutton.Enabled = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // No existing row matched, so a new row is built with the same layout
                            // and side effects as the empty-cart case above.
                            if (count == 0)
                            {
                                var row = new string[36];
                                DataColumn img_plus = new DataColumn();
                                row[1] = values.product_name.ToString();
                                row[2] = values.basic_rate.ToString();
                                row[3] = "1";
                                row[4] = basic_sum.ToString();
                                row[7] = values.basic_tax_percent.ToString();
                                row[8] = values.basic_tax_amount.ToString();
                                row[9] = values.sgst_tax.ToString();
                                row[10] = values.sgst_tax_amount.ToString();
                                row[11] = values.cgst_tax.ToString();
                                row[12] = values.cgst_tax_amount.ToString();
                                row[13] = values.price.ToString();
                                row[14] = values.uom.ToString();
                                row[15] = values.hsn_code.ToString();
                                row[16] = values.discount_perc.ToString();
                                row[27] = values.pr_id.ToString();
                                row[28] = values.pr_cat_id.ToString();
                                row[29] = values.branch.ToString();
                                row[30] = values.token.ToString();
                                row[31] = values.tokengroup.ToString();
                                row[32] = values.product_stock.ToString();
                                row[33] = values.sales_item_type.ToString();
                                row[34] = values.product_no.ToString();
                                if (values.basic_rate.ToString() == "0")
                                {
                                    row[35] = "1";
                                }
                                else
                                {
                                    row[35] = "0";
                                }
                                Class1.last_grid = Cartdataview.Rows.Add(row);
                                Bitmap img_di = new Bitmap(Application.StartupPath + "/increment.png");
                                ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[0]).Value = img_di;
                                Bitmap img_dd = new Bitmap(Application.StartupPath + "/decrement.png");
                                ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[6]).Value = img_dd;
                                Bitmap img_rem = new Bitmap(Application.StartupPath + "/remove.png");
                                ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[5]).Value = img_rem;
                                flagSwiggy = 1;
                                Class1.IsSocial_order = 1;
                                tableLayoutPanel4.Enabled = false;
                                tableLayoutPanel4.SendToBack();
                                tableLayoutPanel9.BringToFront();
                                richTextBox1.Text = "";
                                foreach (Button btn in tableLayoutPanel1.Controls)
                                {
                                    if (btn.Name == "button20")
                                    {
                                        discountbutton.Enabled = true;
                                    }
                                }
                                qty_validation();
                                if (values.basic_rate.ToString() == "0")
                                {
                                    //Nc mod 
                                    tableLayoutPanel4.Enabled = false;
                                    foreach (Button btn in tableLayoutPanel1.Controls)
                                    {
                                        if (btn.Name == "button20")
                                        {
                                            discountbutton.Enabled = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The totals are recomputed only once, after the cart has changed; an exception
                // earlier in the handler skips these three calls.
                data_fresh();
                calculation();
                finalcalculation();
            }
            catch
            {
            }
            // Runs even if the cart update failed, and picks the radio button named CASH as the
            // payment mode unless flagnc_module is set.
            if (flagnc_module == 0)
            {
                foreach (RadioButton rbut in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    if (rbut.Name == "CASH")
                    {
                        rbut.Checked = true;
                    }
                }
            }
        }
        /// <summary>
        /// Fills panel11 with buttons for the entries in topsales_list and wires each to
        /// pbtn_Click. It can be called from any thread, because it re-invokes itself on the UI
        /// thread before touching controls.
        /// </summary>
        public void topsales_display()
        {
            if (this.InvokeRequired)
            {
                // The call re-enters this method on the UI thread, where the else branch does the
                // actual work.
                this.Invoke(new MethodInvoker(this.topsales_display));
            }
            else
            {
                // The check uses the topsales collection, while the buttons are built from the
                // topsales_list JSON string, so the two must be kept in step. When the count is 0
                // the panel is neither cleared nor refilled.
                if (Convert.ToInt32(this.topsales.Count) > 0)
                {
                    List<topsales> products = Newtonsoft.Json.JsonConvert.DeserializeObject<List<topsales>>(topsales_list);
                    clear_product_buttons(panel11);
                    var panelsize = panel11.Size;
                    // Records how many top-sales items are shown, for use elsewhere in the form.
                    Class1.items_disp_count = products.Count;
                    foreach (var values in products)
                    {
                        Button product_ = new Button();
                        product_.Font = new System.Drawing.Font("Palatino Linotype", 10F, System.Drawing.FontStyle.Bold);
                        product_.FlatAppearance.BorderSize = 0;
                        product_.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        product_.FlatStyle = FlatStyle.Flat;
                        if (Class1.product_pic == 1)
                        {
                            // Unlike swiggy_display, the picture path comes from each item's
                            // product_image_path, relative to the startup folder.
                            if (System.IO.File.Exists(Application.StartupPath + "/" + values.product_image_path))
                            {
                                product_.BackgroundImage = System.Drawing.Image.FromFile(Application.StartupPath + "/" + values.product_image_path);
                                product_.BackgroundImageLayout = ImageLayout.Stretch;
                                product_.ForeColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                            }
                            else
                            {
                                product_.BackColor = System.Drawing.ColorTranslator.FromHtml("#EAE6E4");
                                product_.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                            }
                        }
                        else
                        {
                            if (values.pr_category.ToString() == "VEG")
                            {
                                if (System.IO.File.Exists(Application.StartupPath + "/veg01.png"))
                                {
                                    product_.Image = System.Drawing.Image.FromFile(Application.StartupPath + "/veg01.png");
                                    product_.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
                                }
                            }
                            else if (values.pr_category.ToString() == "NON-VEG")
                            {
                                if (System.IO.File.Exists(Application.StartupPath + "/non_veg01.png"))
                                {
                                    product_.Image = System.Drawing.Image.FromFile(Application.StartupPath + "/non_veg01.png");
                                    product_.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
                                }
                            }
                            else if (values.pr_category.ToString() == "EGG")
                            {
                                if (System.IO.File.Exists(Application.StartupPath + "/egg.png"))
                                {
                                    product_.Image = System.Drawing.Image.FromFile(Application.StartupPath + "/egg.png");
                                    product_.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
                                }
                            }
                            // Here qty_sales_type "0" uses the same background as a product with
                            // no picture; the stock colours below follow the same thresholds as in
                            // swiggy_display.
                            if (values.qty_sales_type == "0")
                            {
                                product_.BackColor = System.Drawing.ColorTranslator.FromHtml("#EAE6E4");
                                product_.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                            }
                            else
                            {
                                if (values.product_stock >= values.stock_limit && values.product_stock > 0)
                                {
                                    product_.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                                    product_.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                                }
                                else if (values.product_stock <= values.stock_limit && values.product_stock > 0)
                                {
                                    product_.BackColor = System.Drawing.ColorTranslator.FromHtml("#f39c12");
                                    product_.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                                }
                                else
                                {
                                    product_.BackColor = System.Drawing.ColorTranslator.FromHtml("#e74c3c");
                                    product_.ForeColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                                }
                            }
                            product_.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            product_.Margin = new Padding(1);
                        }
                        product_.FlatStyle = FlatStyle.Flat;
                        product_.Name = values.pr_id.ToString();
                        product_.Text = values.product_name.ToString();
                        product_.Height = panel11.Height / 8;
                        product_.Width = (panel11.Width / 4) - 6;
                        panel11.Controls.Add(product_);
                        // These buttons go to pbtn_Click, not social_product_Click, so they add
                        // the product through the regular ordering path.
                        product_.Click += new System.EventHandler(pbtn_Click);
                    }
                }
                // Rounds every button in panel11, including any left from before when the count
                // check above skipped the rebuild; all controls must be buttons for the cast to
                // hold.
                foreach (Button btn in panel11.Controls)
                {
                    // The region is built from the path before the using block disposes it, with
                    // radius 30 and a two-pixel offset on both axes.
                    using (var path = GetRoundPath(new RectangleF(2, 2, btn.Width, btn.Height), 30))
                    {
                        btn.Region = new Region(path);
                    }
                }
                // Clears the text box as the last step, the same way swiggy_display does when it
                // finishes.
                richTextBox1.Text = "";
            }
        }
    }
}
