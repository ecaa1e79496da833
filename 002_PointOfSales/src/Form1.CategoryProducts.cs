/*
 * Builds the product buttons of the point-of-sale screen, turns a product click into a cart line,
 * and loads the best-selling products. The product data comes from the JSON text in prodcts_list,
 * which is deserialized again on every call. The shown product is kept only when its category id,
 * compared as text, matches the chosen category. Each button gets a picture or a marker icon and a
 * stock color, and is placed in panel11 with pbtn_Click as its handler. pbtn_Click looks up the
 * clicked product by the button's Name, adds or increments a row in Cartdataview, and then runs
 * the totals methods. gettopSalesItems reads up to 30 best sellers from SQLite into topsales and
 * topsales_list before calling topsales_display. Class1.category_section, Class1.product_pic and
 * flagSwiggy are shared switches that change how the panel is cleared, sized and filtered.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Reflection;
using System.Linq;
using System.Data.SQLite;
using Newtonsoft.Json;
using Advance_Credit_Order;
using PointOfSales;

namespace PointOfSales
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills panel11 with buttons for the category in the first row that "select * from
        /// product_category" returns, leaving out products whose social_order is "1". It needs
        /// prodcts_list to already hold the product JSON. Any exception, including one from an
        /// empty category table, is caught and its full text is shown in a message box.
        /// </summary>
        public void default_Cat_Product_load()
        {
            try
            {
                richTextBox1.Text = "";
                // Only when category_section is 1 are the old buttons disposed first. In the other
                // mode the new buttons are added after whatever panel11 already holds.
                if (Class1.category_section == 1)
                {
                    clear_product_buttons(panel11);
                }
                // Kept as a string because products are matched by comparing the text of
                // pr_cat_id, not the number.
                string pr_cat_id_local = string.Empty;

                // Fetch the product category ID from the local database
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {
                    conn.Close();
                    conn.Open();

                    int counter = 0;
                    var cd_cat = new SQLiteCommand();
                    cd_cat = conn.CreateCommand();
                    cd_cat.CommandType = CommandType.Text;
                    cd_cat.CommandText = "select * from product_category";
                    cd_cat.ExecuteNonQuery();
                    SQLiteDataAdapter da_cat = new SQLiteDataAdapter(cd_cat);
                    DataTable dt_cat = new DataTable();
                    da_cat.Fill(dt_cat);
                    // Only the first column of the first row is used. If product_category has no
                    // rows, Rows[0] throws and the outer catch reports it.
                    pr_cat_id_local = dt_cat.Rows[0][0].ToString();

                    // Deserialize products from local JSON
                    List<product> localProducts = JsonConvert.DeserializeObject<List<product>>(prodcts_list);

                    // Add local products that match the selected category
                    foreach (product localProduct in localProducts)
                    {
                        // Both sides are compared as text, so a pr_cat_id of 3 matches "3".
                        // Products with social_order "1" are left out here and appear only through
                        // btn_Click when flagSwiggy is 1.
                        if (localProduct.pr_cat_id.ToString() == pr_cat_id_local && localProduct.social_order != "1")
                        {
                            Button pbtn = new Button();
                            pbtn.Font = new Font("Palatino Linotype", 10, FontStyle.Bold);
                            pbtn.FlatAppearance.BorderSize = 0;
                            pbtn.TextAlign = ContentAlignment.MiddleCenter;
                            pbtn.FlatStyle = FlatStyle.Flat;

                            // When Class1.product_pic is 1, the product's own picture fills the
                            // button with white text, or a light gray background is used if the
                            // file is absent. Any other value gives a marker icon plus a stock
                            // color instead.
                            if (Class1.product_pic == 1)
                            {
                                // The stored image path is relative and is joined to
                                // Application.StartupPath with "/".
                                if (File.Exists(Application.StartupPath + "/" + localProduct.product_image_path))
                                {
                                    // Image.FromFile keeps the file open until the image is
                                    // disposed. clear_product_buttons releases it by disposing
                                    // BackgroundImage.
                                    pbtn.BackgroundImage = Image.FromFile(Application.StartupPath + "/" + localProduct.product_image_path);
                                    pbtn.BackgroundImageLayout = ImageLayout.Stretch;
                                    pbtn.ForeColor = ColorTranslator.FromHtml("#FFFFFF");
                                }
                                else
                                {
                                    pbtn.BackColor = ColorTranslator.FromHtml("#EAE6E4");
                                    pbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                }
                            }
                            else
                            {
                                // Set appropriate images for product categories
                                if (localProduct.pr_category.ToString() == "VEG")
                                {
                                    if (File.Exists(Application.StartupPath + "/veg_new.png"))
                                    {
                                        pbtn.Image = Image.FromFile(Application.StartupPath + "/veg_new.png");
                                        pbtn.ImageAlign = ContentAlignment.BottomRight;
                                    }
                                }
                                else if (localProduct.pr_category.ToString() == "NON-VEG")
                                {
                                    if (File.Exists(Application.StartupPath + "/nonveg_new.png"))
                                    {
                                        pbtn.Image = Image.FromFile(Application.StartupPath + "/nonveg_new.png");
                                        pbtn.ImageAlign = ContentAlignment.BottomRight;
                                    }
                                }
                                else if (localProduct.pr_category.ToString() == "EGG")
                                {
                                    if (File.Exists(Application.StartupPath + "/egg_new.png"))
                                    {
                                        pbtn.Image = Image.FromFile(Application.StartupPath + "/egg_new.png");
                                        pbtn.ImageAlign = ContentAlignment.BottomRight;
                                    }
                                }

                                // Set background color based on product stock and sales type
                                if (localProduct.qty_sales_type == "0")
                                {
                                    pbtn.BackColor = ColorTranslator.FromHtml("#f5f7fa");
                                    pbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                }
                                else
                                {
                                    // Example with stock_limit 5: a stock of 8 or exactly 5 gives
                                    // white, because the equal case is caught by this first test.
                                    // A stock of 3 gives orange, and a stock of 0 or below gives
                                    // red.
                                    if (localProduct.product_stock >= localProduct.stock_limit && localProduct.product_stock > 0)
                                    {
                                        pbtn.BackColor = ColorTranslator.FromHtml("#FFFFFF");
                                        pbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                    }
                                    else if (localProduct.product_stock <= localProduct.stock_limit && localProduct.product_stock > 0)
                                    {
                                        pbtn.BackColor = ColorTranslator.FromHtml("#f39c12");
                                        pbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                    }
                                    else
                                    {
                                        pbtn.BackColor = ColorTranslator.FromHtml("#e74c3c");
                                        pbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                    }
                                }

                                pbtn.TextAlign = ContentAlignment.MiddleCenter;
                                pbtn.Margin = new Padding(1);
                            }

                            pbtn.FlatStyle = FlatStyle.Flat;
                            // The Name carries pr_id as text. pbtn_Click uses it to find the
                            // product and to compare against cart column 27.
                            pbtn.Name = localProduct.pr_id.ToString();
                            pbtn.Text = localProduct.product_name.ToString();
                            // Example: a panel 800 high and 806 wide gives buttons 100 high and
                            // 201 - 6 = 195 wide, using integer division.
                            pbtn.Height = panel11.Height / 8; // Maintain appropriate height
                            pbtn.Width = panel11.Width / 4 - 6; // Ensure uniform width
                            panel11.Controls.Add(pbtn);
                            // A click adds this product to the cart through pbtn_Click.
                            pbtn.Click += new EventHandler(pbtn_Click);
                            counter++;
                        }
                    }

                    // In category_section 0 every child is resized to a quarter of the client
                    // width less 5 and to a ninth of the panel height, so 720 high gives 80. The
                    // count is used as a divisor, so an empty panel throws here and the outer
                    // catch reports it.
                    if (Class1.category_section == 0)
                    {
                        // Suspending layout lets the panel lay out once after all sizes change
                        // instead of once per control.
                        panel11.SuspendLayout();
                        int controlsCount = panel11.Controls.Count;
                        int desiredNewControlHeight = panel11.Height / controlsCount;
                        int desiredNewControlWidth = panel11.ClientSize.Width / 4 - 5;

                        foreach (Control control in panel11.Controls)
                        {
                            control.Width = desiredNewControlWidth;
                            control.Height = panel11.Height / 9; // Maintain uniform height
                        }
                        panel11.ResumeLayout();
                    }

                    // Apply rounded corners to all buttons
                    foreach (Button control in panel11.Controls)
                    {
                        // The region built from this path clips both the drawing and the clicks of
                        // the button to its shape. The path can be disposed once the Region
                        // exists. The rectangle starts at 2,2, so the shape is shifted 2 pixels
                        // right and down inside the button.
                        using (GraphicsPath path = GetRoundPath(new RectangleF(2f, 2f, control.Width, control.Height), 30))
                        {
                            control.Region = new Region(path);
                        }
                    }

                    conn.Close();
                }
                // The text box is emptied and given focus, so the next keyboard input goes to it
                // rather than to a product button.
                richTextBox1.Text = "";
                richTextBox1.Focus();
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace, not just the message.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Empties a product or category panel and disposes its buttons and their images, so that
        /// repeated redraws do not pile them up.
        /// </summary>
        internal static void clear_product_buttons(Control panel)
        {
            // The children are copied to a list first because Clear detaches them, and disposing
            // while looping over the live collection would change it under the loop.
            var oldButtons = panel.Controls.Cast<Control>().ToList();
            panel.Controls.Clear();
            foreach (Control old in oldButtons)
            {
                Button oldButton = old as Button;
                // The marker icon sits in Image and the product picture in BackgroundImage. Each
                // button loaded its own copy from file, so disposing them affects no other button
                // and releases the file lock.
                if (oldButton != null && oldButton.Image != null) oldButton.Image.Dispose();
                if (old.BackgroundImage != null) old.BackgroundImage.Dispose();
                old.Dispose();
            }
        }

        /// <summary>
        /// Handler for a category button, whose Name holds a category id. When flagSwiggy is 1 it
        /// shows only products with social_order "1"; otherwise it shows only those with "0". A
        /// product with any other social_order value appears in neither mode. Every exception is
        /// caught and nothing is reported.
        /// </summary>
        public void btn_Click(object sender, EventArgs e)
        {
            try
            {
                richTextBox1.Text = "";
                if (Class1.category_section == 1)
                {
                    clear_product_buttons(panel11);
                }

                // The product list is rebuilt from the JSON on every click, so the buttons reflect
                // whatever prodcts_list holds at that moment.
                List<product> prod_array = JsonConvert.DeserializeObject<List<product>>(prodcts_list);

                foreach (product prod in prod_array)
                {
                    // The cast is repeated for each product but always yields the clicked category
                    // button.
                    Button pbtn = (Button)sender;

                    if (flagSwiggy == 1)
                    {
                        if (prod.social_order == "1")
                        {
                            if (prod.pr_cat_id.ToString() == pbtn.Name)
                            {
                                Button hbtn = new Button();
                                hbtn.Font = new Font("Palatino Linotype", 10, FontStyle.Bold);
                                hbtn.FlatAppearance.BorderSize = 0;
                                hbtn.TextAlign = ContentAlignment.MiddleCenter;
                                hbtn.FlatStyle = FlatStyle.Flat;

                                // The social-order view uses its own fallback color, #f6f0ea, and
                                // its own icon files, veg01.png, non_veg01.png and egg.png.
                                if (Class1.product_pic == 1)
                                {
                                    if (File.Exists(Application.StartupPath + "/" + prod.product_image_path))
                                    {
                                        hbtn.BackgroundImage = Image.FromFile(Application.StartupPath + "/" + prod.product_image_path);
                                        hbtn.BackgroundImageLayout = ImageLayout.Stretch;
                                        hbtn.ForeColor = ColorTranslator.FromHtml("#FFFFFF");
                                    }
                                    else
                                    {
                                        hbtn.BackColor = ColorTranslator.FromHtml("#f6f0ea");
                                        hbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                    }
                                }
                                else
                                {
                                    if (prod.pr_category.ToString() == "VEG")
                                    {
                                        if (File.Exists(Application.StartupPath + "/veg01.png"))
                                        {
                                            hbtn.Image = Image.FromFile(Application.StartupPath + "/veg01.png");
                                            hbtn.ImageAlign = ContentAlignment.BottomRight;
                                        }
                                    }
                                    else if (prod.pr_category.ToString() == "NON-VEG")
                                    {
                                        if (File.Exists(Application.StartupPath + "/non_veg01.png"))
                                        {
                                            hbtn.Image = Image.FromFile(Application.StartupPath + "/non_veg01.png");
                                            hbtn.ImageAlign = ContentAlignment.BottomRight;
                                        }
                                    }
                                    else if (prod.pr_category.ToString() == "EGG")
                                    {
                                        if (File.Exists(Application.StartupPath + "/egg.png"))
                                        {
                                            hbtn.Image = Image.FromFile(Application.StartupPath + "/egg.png");
                                            hbtn.ImageAlign = ContentAlignment.BottomRight;
                                        }
                                    }
                                    // As in default_Cat_Product_load, qty_sales_type "0" skips the
                                    // stock colors. The stock thresholds below treat equality the
                                    // same way.
                                    if (prod.qty_sales_type == "0")
                                    {
                                        hbtn.BackColor = ColorTranslator.FromHtml("#f6f0ea");
                                        hbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                    }
                                    else
                                    {
                                        if (prod.product_stock >= prod.stock_limit && prod.product_stock > 0)
                                        {
                                            hbtn.BackColor = ColorTranslator.FromHtml("#FFFFFF");
                                            hbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                        }
                                        else if (prod.product_stock <= prod.stock_limit && prod.product_stock > 0)
                                        {
                                            hbtn.BackColor = ColorTranslator.FromHtml("#f39c12");
                                            hbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                        }
                                        else
                                        {
                                            hbtn.BackColor = ColorTranslator.FromHtml("#e74c3c");
                                            hbtn.ForeColor = ColorTranslator.FromHtml("#000000");
                                        }
                                    }
                                    hbtn.TextAlign = ContentAlignment.MiddleCenter;
                                    hbtn.Margin = new Padding(1);
                                }
                                hbtn.FlatStyle = FlatStyle.Flat;
                                // The button Name is pr_id, so pbtn_Click can find the product no
                                // matter which view created the button.
                                hbtn.Name = prod.pr_id.ToString();
                                hbtn.Text = prod.product_name.ToString();
                                hbtn.Height = panel11.Height / 8;
                                hbtn.Width = (panel11.Width / 4) - 6;
                                panel11.Controls.Add(hbtn);
                                hbtn.Click += new EventHandler(pbtn_Click);
                            }
                        }
                    }
                    else
                    {

                        // Only the exact string "0" qualifies here, so an empty or null
                        // social_order is not shown.
                        if (prod.social_order == "0")
                        {
                            if (prod.pr_cat_id.ToString() == pbtn.Name)
                            {
                                Button pbtn2 = new Button();
                                pbtn2.Font = new Font("Palatino Linotype", 10, FontStyle.Bold);
                                pbtn2.FlatAppearance.BorderSize = 0;
                                pbtn2.TextAlign = ContentAlignment.MiddleCenter;
                                pbtn2.FlatStyle = FlatStyle.Flat;

                                if (Class1.product_pic == 1)
                                {
                                    if (File.Exists(Application.StartupPath + "/" + prod.product_image_path))
                                    {
                                        pbtn2.BackgroundImage = Image.FromFile(Application.StartupPath + "/" + prod.product_image_path);
                                        pbtn2.BackgroundImageLayout = ImageLayout.Stretch;
                                        pbtn2.ForeColor = ColorTranslator.FromHtml("#FFFFFF");
                                    }
                                    else
                                    {
                                        pbtn2.BackColor = ColorTranslator.FromHtml("#EAE6E4");
                                        pbtn2.ForeColor = ColorTranslator.FromHtml("#000000");
                                    }
                                }
                                else
                                {
                                    if (prod.pr_category.ToString() == "VEG")
                                    {
                                        if (File.Exists(Application.StartupPath + "/veg_new.png"))
                                        {
                                            pbtn2.Image = Image.FromFile(Application.StartupPath + "/veg_new.png");
                                            pbtn2.ImageAlign = ContentAlignment.BottomRight;
                                        }
                                    }
                                    else if (prod.pr_category.ToString() == "NON-VEG")
                                    {
                                        if (File.Exists(Application.StartupPath + "/nonveg_new.png"))
                                        {
                                            pbtn2.Image = Image.FromFile(Application.StartupPath + "/nonveg_new.png");
                                            pbtn2.ImageAlign = ContentAlignment.BottomRight;
                                        }
                                    }
                                    else if (prod.pr_category.ToString() == "EGG")
                                    {
                                        if (File.Exists(Application.StartupPath + "/egg_new.png"))
                                        {
                                            pbtn2.Image = Image.FromFile(Application.StartupPath + "/egg_new.png");
                                            pbtn2.ImageAlign = ContentAlignment.BottomRight;
                                        }
                                    }
                                    if (prod.qty_sales_type == "0")
                                    {
                                        pbtn2.BackColor = ColorTranslator.FromHtml("#EAE6E4");
                                        pbtn2.ForeColor = ColorTranslator.FromHtml("#000000");
                                    }
                                    else
                                    {
                                        if (prod.product_stock >= prod.stock_limit && prod.product_stock > 0)
                                        {
                                            pbtn2.BackColor = ColorTranslator.FromHtml("#FFFFFF");
                                            pbtn2.ForeColor = ColorTranslator.FromHtml("#000000");
                                        }
                                        else if (prod.product_stock <= prod.stock_limit && prod.product_stock > 0)
                                        {
                                            pbtn2.BackColor = ColorTranslator.FromHtml("#f39c12");
                                            pbtn2.ForeColor = ColorTranslator.FromHtml("#000000");
                                        }
                                        else
                                        {
                                            pbtn2.BackColor = ColorTranslator.FromHtml("#e74c3c");
                                            pbtn2.ForeColor = ColorTranslator.FromHtml("#000000");
                                        }
                                    }
                                    pbtn2.TextAlign = ContentAlignment.MiddleCenter;
                                    pbtn2.Margin = new Padding(1);
                                }
                                pbtn2.FlatStyle = FlatStyle.Flat;
                                pbtn2.Name = prod.pr_id.ToString();
                                pbtn2.Text = prod.product_name.ToString();
                                pbtn2.Height = panel11.Height / 8;
                                pbtn2.Width = (panel11.Width / 4) - 6;
                                panel11.Controls.Add(pbtn2);
                                // Hooked to MouseUp rather than Click. pbtn_Click's (object,
                                // EventArgs) signature fits MouseEventHandler through delegate
                                // contravariance, and it fires when any mouse button is released.
                                pbtn2.MouseUp += new MouseEventHandler(pbtn_Click);
                            }
                        }
                    }
                }

                // Same rounding as in default_Cat_Product_load, which again requires every child
                // of panel11 to be a Button.
                foreach (Button pic in panel11.Controls)
                {
                    using (GraphicsPath gp = GetRoundPath(new RectangleF(2, 2, pic.Width, pic.Height), 30))
                        pic.Region = new Region(gp);
                }
                richTextBox1.Text = "";
                richTextBox1.Focus();
                collect_garbage();
            }
            catch
            {
            }
        }


        /// <summary>
        /// Queries up to 30 active products that are not social orders and have a nonzero
        /// sales_count, ordered from highest sales_count down. It maps them into topsales and
        /// serializes that list into topsales_list. The finally block always calls
        /// topsales_display, even when the query or a conversion fails, in which case topsales_list
        /// keeps its previous content.
        /// </summary>
        public void gettopSalesItems()
        {
            try
            {
                using (SQLiteConnection conn2 = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {

                    var cd = new SQLiteCommand();
                    cd = conn2.CreateCommand();
                    cd.CommandType = CommandType.Text;
                    // active, non-social products that have sales, best sellers first
                    cd.CommandText = "SELECT * FROM product where product_status='Active' and social_order!='1' and sales_count!='0' ORDER BY sales_count DESC  limit 30";
                    DataTable dt2 = new DataTable();
                    SQLiteDataAdapter da = new SQLiteDataAdapter(cd);
                    da.Fill(dt2);


                    // only build the list when the query returned rows
                    if (dt2.Rows.Count > 0)
                    {
                        // Each column goes through Convert, so a DBNull in a numeric column throws
                        // InvalidCastException and the empty catch leaves topsales unchanged.
                        // pr_category is read from the product_type column.
                        topsales = dt2.Rows.Cast<DataRow>().Select(row => new topsales
                        {
                            pr_id = Convert.ToInt32(row["pr_id"]),
                            product_name = Convert.ToString(row["product_name"]),
                            hsn_code = Convert.ToString(row["hsn_code"]),
                            product_no = Convert.ToInt32(row["product_no"]),
                            product_code = Convert.ToString(row["product_code"]),
                            uom = Convert.ToString(row["uom"]),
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
                            product_status = Convert.ToString(row["product_status"]),
                            pr_cat_id = Convert.ToInt32(row["pr_cat_id"]),
                            branch = Convert.ToString(row["branch"]),
                            token = Convert.ToInt32(row["token"]),
                            tokengroup = Convert.ToInt32(row["tokengroup"]),
                            social_order = Convert.ToString(row["social_order"]),
                            sales_item_type = Convert.ToString(row["sales_item_type"]),
                            pr_category = Convert.ToString(row["product_type"]),
                            qty_sales_type = Convert.ToString(row["qty_sales_type"]),
                            stock_limit = Convert.ToDouble(row["stock_limit"]),
                            sales_count = Convert.ToDouble(row["sales_count"]),
                            product_image_path = Convert.ToString(row["product_image_path"])
                        }).ToList();

                        // topsales_list holds the same kind of JSON text that prodcts_list holds,
                        // which lets topsales_display work from a string.
                        topsales_list = JsonConvert.SerializeObject(this.topsales);
                    }
                    // After the read, garbage is collected and every SQLite connection pool is
                    // emptied, so no pooled connection keeps the database file open.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    cd.Dispose();
                    SQLiteConnection.ClearAllPools();
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // WinForms controls may only be changed on the thread that created them. When this
                // runs on another thread, clearing panel11 is sent to the UI thread with Invoke.
                // On the UI thread the panel is not cleared here.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => clear_product_buttons(panel11)));
                }

                // topsales_display is called on the current thread in both cases.
                topsales_display();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                SQLiteConnection.ClearAllPools();
            }
        }
        /// <summary>
        /// Resets the screen only when flagclose is 1. It hides the social and category panels,
        /// disables tableLayoutPanel4 and puts tableLayoutPanel9 in front of it. It empties the
        /// cart grid and sets the four total labels to "0". Any exception is swallowed.
        /// </summary>
        public void dataclear()
        {
            try
            {
                if (flagclose == 1)
                {
                    socialpanel.Visible = false;
                    tableLayoutPanel4.Enabled = false;
                    tableLayoutPanel4.SendToBack();
                    tableLayoutPanel9.BringToFront();
                    catspanel.Visible = false;
                    Cartdataview.Rows.Clear();
                    sumbasic.Text = "0";
                    sumtax.Text = "0";
                    sumqty.Text = "0";
                    sumtaotatal.Text = "0";

                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Handler for a product button, whose Name holds pr_id. It resets the discount inputs and
        /// finds the product in a fresh copy of prodcts_list. If the cart is empty, it adds a first
        /// row and stops. If the product is already in the cart, it adds 1 to the quantity.
        /// Otherwise it adds a new row, subject to the ADVANCE rules. The totals are then
        /// recalculated, and the CASH radio button is selected when flagnc_module is 0.
        /// </summary>
        public void pbtn_Click(object sender, EventArgs e)
        {
            try
            {


                // Clearing flagdiscount and the discount fields means a new item starts with no
                // discount selected.
                flagdiscount = 0;
                refresh();
                richTextBox1.Text = "";
                disc_given_to.Text = "";
                comboBoxdiscpercent.Text = "";
                categorywisecomBox.Text = "";
                List<product> prod_array = JsonConvert.DeserializeObject<List<product>>(prodcts_list);

                foreach (product prod in prod_array)
                {
                    Button pbtn = (Button)sender;

                    if (prod.pr_id.ToString() == pbtn.Name)
                    {
                        int flag = 0;
                        // The template height must be set before Rows.Add, because new rows take
                        // their height from the template.
                        Cartdataview.RowTemplate.Height = 35;
                        if (Cartdataview.Rows.Count == 0)
                        {
                            // The 36 slots line up with the grid's column positions: 1 name, 2
                            // basic rate, 3 quantity, 7 to 12 tax figures, 13 price, 14 to 16
                            // unit, HSN code and discount, 27 pr_id, 28 category and 35 the
                            // zero-rate flag. Slots 0, 5 and 6 are image cells that are filled
                            // after the row is added. Slots that are never set stay null.
                            string[] row = new string[36];
                            DataColumn column1 = new DataColumn();
                            row[1] = prod.product_name.ToString();
                            row[2] = prod.basic_rate.ToString();
                            row[3] = "1";
                            // Column 4 is seeded from the form's basic_sum field, not from the
                            // product.
                            row[4] = basic_sum.ToString();
                            row[7] = prod.basic_tax_percent.ToString();
                            row[8] = prod.basic_tax_amount.ToString();
                            row[9] = prod.sgst_tax.ToString();
                            row[10] = prod.sgst_tax_amount.ToString();
                            row[11] = prod.cgst_tax.ToString();
                            row[12] = prod.cgst_tax_amount.ToString();
                            row[13] = prod.price.ToString();
                            row[14] = prod.uom.ToString();
                            row[15] = prod.hsn_code.ToString();
                            row[16] = prod.discount_perc.ToString();
                            row[27] = prod.pr_id.ToString();
                            row[28] = prod.pr_cat_id.ToString();
                            row[29] = prod.branch.ToString();
                            row[30] = prod.token.ToString();
                            row[31] = prod.tokengroup.ToString();
                            row[32] = prod.product_stock.ToString();
                            row[33] = prod.sales_item_type.ToString();
                            row[34] = prod.product_no.ToString();
                            // basic_rate is a double, and 0 formats as "0", so column 35 becomes
                            // "1" only for zero-rate items.
                            if (prod.basic_rate.ToString() == "0")
                            {
                                row[35] = "1";
                            }
                            else
                            {
                                row[35] = "0";
                            }



                            // Rows.Add returns the index of the new row. Storing it in
                            // Class1.last_grid lets the cells be set here and lets other code find
                            // the last added line.
                            Class1.last_grid = Cartdataview.Rows.Add(row);

                            // A new Bitmap is loaded from file for each row. If increment.png,
                            // decrement.png or remove.png is missing, the constructor throws and
                            // the message box reports it.
                            Bitmap btm = new Bitmap(Application.StartupPath + "/increment.png");
                            ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[0]).Value = btm;
                            Bitmap btm2 = new Bitmap(Application.StartupPath + "/decrement.png");
                            ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[6]).Value = btm2;
                            Bitmap btm1 = new Bitmap(Application.StartupPath + "/remove.png");
                            ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[5]).Value = btm1;

                            DataGridViewCellStyle st1 = new DataGridViewCellStyle();
                            st1.BackColor = ColorTranslator.FromHtml("#FFFFFF");
                            Cartdataview.Rows[Class1.last_grid].Cells[0].Style = st1;
                            Cartdataview.Rows[Class1.last_grid].Cells[5].Style = st1;
                            Cartdataview.Rows[Class1.last_grid].Cells[6].Style = st1;
                            // An item named exactly "ADVANCE" opens tabControl1 on tabPage5, with
                            // the other four tabs disabled and the date picker set to an up-down
                            // time picker at the current time. It also sets advancetypetrue to 1.
                            if (prod.product_name.ToString() == "ADVANCE")
                            {
                                tabControl1.Visible = true;
                                dateTimePicker1.Format = DateTimePickerFormat.Time;
                                dateTimePicker1.ShowUpDown = true;
                                dateTimePicker1.Value = DateTime.Now;
                                tabControl1.SelectTab(tabPage5);
                                tabPage5.Enabled = true;
                                tabPage1.Enabled = false;
                                tabPage2.Enabled = false;
                                tabPage3.Enabled = false;
                                tabPage4.Enabled = false;
                                advancetypetrue = 1;
                            }
                            richTextBox1.Text = "";
                            // A zero-rate item disables both payment layout panels. discountbutton
                            // is only touched if tableLayoutPanel1 has a child named "button20".
                            // That loop also casts every child of tableLayoutPanel1 to Button.
                            if (prod.basic_rate.ToString() == "0")
                            {

                                tableLayoutPanel4.Enabled = false;
                                tableLayoutPanel9.Enabled = false;
                                foreach (Button item in tableLayoutPanel1.Controls)
                                {
                                    if (item.Name == "button20")
                                    {
                                        discountbutton.Enabled = false;
                                    }
                                }
                            }
                            else
                            {
                                foreach (Button item in tableLayoutPanel1.Controls)
                                {
                                    if (item.Name == "button20")
                                    {
                                        discountbutton.Enabled = true;
                                    }
                                }
                            }
                            // Leaves the product loop as soon as the first cart row exists, so the
                            // remaining products are not scanned.
                            break;
                        }

                        else
                        {
                            // Each cart row whose column 27 matches the button Name is
                            // incremented. The cell values came from strings, so object.Equals
                            // compares "12" with "12" as text.
                            for (int i = 0; i < Cartdataview.Rows.Count; i++)
                            {
                                if (object.Equals(Cartdataview.Rows[i].Cells[27].Value, pbtn.Name.Trim()))
                                {
                                    // Example: a quantity of "2" becomes 3.0. From then on the
                                    // cell holds a double instead of a string.
                                    double val = Convert.ToDouble(Cartdataview.Rows[i].Cells[3].Value) + 1;
                                    Cartdataview.Rows[i].Cells[3].Value = val;
                                    flag = 1;
                                    if (prod.basic_rate.ToString() == "0")
                                    {
                                        tableLayoutPanel4.Enabled = false;
                                        tableLayoutPanel9.Enabled = false;
                                        foreach (Button item in tableLayoutPanel1.Controls)
                                        {
                                            if (item.Name == "button20")
                                            {
                                                discountbutton.Enabled = false;
                                            }
                                        }
                                    }

                                }
                            }
                            // flag is still 0 only when the product is not yet in the cart. If the
                            // first cart row is ADVANCE, nothing else may be added. Since the cart
                            // has at least one row here, an ADVANCE product is always refused, so
                            // ADVANCE can only be the sole item.
                            if (flag == 0)
                            {
                                var itemname = Cartdataview.Rows[0].Cells["item"].Value.ToString();
                                if (itemname == "ADVANCE")
                                {
                                    MessageBox.Show(@"OTHER CATEGORY ITEMS ARE NOT ALLOWED");
                                }
                                else
                                {
                                    if (prod.product_name == "ADVANCE" && Cartdataview.Rows.Count >= 1)
                                    {
                                        MessageBox.Show(@"ADVANCE ITEM NOT ALLOWED");
                                    }
                                    else
                                    {
                                        string[] row = new string[36];
                                        DataColumn column1 = new DataColumn();
                                        row[1] = prod.product_name.ToString();
                                        row[2] = prod.basic_rate.ToString();
                                        row[3] = "1";
                                        row[4] = basic_sum.ToString();
                                        row[7] = prod.basic_tax_percent.ToString();
                                        row[8] = prod.basic_tax_amount.ToString();
                                        row[9] = prod.sgst_tax.ToString();
                                        row[10] = prod.sgst_tax_amount.ToString();
                                        row[11] = prod.cgst_tax.ToString();
                                        row[12] = prod.cgst_tax_amount.ToString();
                                        row[13] = prod.price.ToString();
                                        row[14] = prod.uom.ToString();
                                        row[15] = prod.hsn_code.ToString();
                                        row[16] = prod.discount_perc.ToString();
                                        row[27] = prod.pr_id.ToString();
                                        row[28] = prod.pr_cat_id.ToString();
                                        row[29] = prod.branch.ToString();
                                        row[30] = prod.token.ToString();
                                        row[31] = prod.tokengroup.ToString();
                                        row[32] = prod.product_stock.ToString();
                                        row[33] = prod.sales_item_type.ToString();
                                        row[34] = prod.product_no.ToString();
                                        if (prod.basic_rate.ToString() == "0")
                                        {
                                            row[35] = "1";
                                        }
                                        else
                                        {
                                            row[35] = "0";
                                        }

                                        // Same row setup as for the first item. The new index
                                        // replaces Class1.last_grid.
                                        Class1.last_grid = Cartdataview.Rows.Add(row);
                                        Bitmap btm = new Bitmap(Application.StartupPath + "/increment.png");
                                        ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[0]).Value = btm;
                                        Bitmap btm2 = new Bitmap(Application.StartupPath + "/decrement.png");
                                        ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[6]).Value = btm2;
                                        Bitmap btm1 = new Bitmap(Application.StartupPath + "/remove.png");
                                        ((DataGridViewImageCell)Cartdataview.Rows[Class1.last_grid].Cells[5]).Value = btm1;

                                        DataGridViewCellStyle st1 = new DataGridViewCellStyle();
                                        st1.BackColor = ColorTranslator.FromHtml("#FFFFFF");
                                        Cartdataview.Rows[Class1.last_grid].Cells[0].Style = st1;
                                        Cartdataview.Rows[Class1.last_grid].Cells[5].Style = st1;
                                        Cartdataview.Rows[Class1.last_grid].Cells[6].Style = st1;
                                        if (prod.product_name.ToString() == "ADVANCE")
                                        {
                                            tabControl1.Visible = true;
                                            tabControl1.SelectTab(tabPage5);
                                            tabPage5.Enabled = true;
                                            tabPage1.Enabled = false;
                                            tabPage2.Enabled = false;
                                            tabPage3.Enabled = false;
                                            tabPage4.Enabled = false;
                                            advancetypetrue = 1;
                                        }
                                        richTextBox1.Text = "";
                                        if (prod.basic_rate.ToString() == "0")
                                        {
                                            tableLayoutPanel4.Enabled = false;
                                            tableLayoutPanel9.Enabled = false;
                                            foreach (Button item in tableLayoutPanel1.Controls)
                                            {
                                                if (item.Name == "button20")
                                                {
                                                    discountbutton.Enabled = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (Button item in tableLayoutPanel1.Controls)
                                            {
                                                if (item.Name == "button20")
                                                {
                                                    discountbutton.Enabled = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // These three run in this order after every click, even when a message box refused
                // the item. They are skipped only if an exception was thrown above.
                data_fresh();
                calculation();
                finalcalculation();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            // This sits outside the try, so it runs even after an exception. Every RadioButton in
            // tableLayoutPanel4 named "CASH" is checked.
            if (flagnc_module == 0)
            {
                foreach (RadioButton selectedCheckBox in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    if (selectedCheckBox.Name == "CASH")
                    {
                        selectedCheckBox.Checked = true;
                    }
                }
            }
        }

    }
}
