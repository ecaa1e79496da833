using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Advance_Credit_Order
{
    /// <summary>
    /// The members the other pieces call: bill numbers, delivery times, settings, totals and
    /// discounts of the three order grids, and the credit invoice number.
    /// </summary>
    public partial class MainForm : Form
    {
        public string mode_of_payment = "";
        public string setting_list;
        public string c_prev_mop = "";
        public static int in_no = 0;
        public static string invoice_no = "0";

        /// <summary>
        /// Next order number of one series (advance AD, credit CR, combo CB) in this financial
        /// year: bno counts up within the series, bill_no is outlet prefix + series + fy + 4 digits.
        /// </summary>
        private string next_bill_no(string series, out int bno)
        {
            string head = Class1.outlet_details.Rows[0][9].ToString() + series + Class1.fy;
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select ifnull(max(bno),0) from product_billdetail where bill_no like @head || '%'", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@head", head));
                    bno = Convert.ToInt32(cmd.ExecuteScalar()) + 1;
                }
            }
            return head + bno.ToString("0000");
        }

        public void BillNoGen()
        {
            int bno;
            textBox46.Text = next_bill_no("AD", out bno);
            label64.Text = bno.ToString();
        }

        public void CRBillNoGen()
        {
            int bno;
            textBox3.Text = next_bill_no("CR", out bno);
            label69.Text = bno.ToString();
        }

        public void Combo_BillNoGen()
        {
            int no;
            textBox91.Text = next_bill_no("CB", out no);
            bno.Text = no.ToString();
        }

        /// <summary>Delivery times of a day, every half hour, as the bills store them ("hh:mm tt").</summary>
        private static object[] delivery_times()
        {
            return Enumerable.Range(0, 48).Select(i => (object)DateTime.Today.AddMinutes(30 * i).ToString("hh:mm tt")).ToArray();
        }

        public void addtimetocombo()
        {
            Delivery_time.Items.Clear();
            Delivery_time.Items.AddRange(delivery_times());
        }

        public void CRaddtimetocombo()
        {
            cr_deliveryTime.Items.Clear();
            cr_deliveryTime.Items.AddRange(delivery_times());
        }

        public void Combo_addtimetocombo()
        {
            c_delivery_time.Items.Clear();
            c_delivery_time.Items.AddRange(delivery_times());
        }

        public GraphicsPath GetRoundPath(RectangleF Rect, int radius)
        {
            float r = radius / 5.0F;
            GraphicsPath roundPath = new GraphicsPath();
            roundPath.AddArc(Rect.X, Rect.Y, radius, radius, 180, 90);
            roundPath.AddLine(Rect.X + r, Rect.Y, Rect.Width - r, Rect.Y);
            roundPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y, radius, radius, 270, 90);
            roundPath.AddLine(Rect.Width, Rect.Y + r, Rect.Width, Rect.Height - r);
            roundPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y + Rect.Height - radius, radius, radius, 0, 90);
            roundPath.AddLine(Rect.Width - r, Rect.Height, Rect.X + r, Rect.Height);
            roundPath.AddArc(Rect.X, Rect.Y + Rect.Height - radius, radius, radius, 90, 90);
            roundPath.AddLine(Rect.X, Rect.Height - r, Rect.X, Rect.Y + r);
            roundPath.CloseFigure();
            return roundPath;
        }

        /// <summary>The active application settings, as sett and as its JSON copy setting_list.</summary>
        public void application_setting()
        {
            using (SQLiteConnection connection = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                connection.Open();
                string query = "SELECT app_setting_id,setting_name,setting_type,setting_access,setting_title FROM application_setting where setting_access !='0' and status='Active'";
                using (SQLiteCommand cmd = new SQLiteCommand(query, connection))
                {
                    DataTable dataTable = new DataTable();
                    new SQLiteDataAdapter(cmd).Fill(dataTable);
                    sett = dataTable.Rows.Cast<DataRow>().Select(row => new Class1
                    {
                        app_setting_id = Convert.ToInt32(row["app_setting_id"]),
                        setting_name = row["setting_name"].ToString(),
                        setting_access = row["setting_access"].ToString(),
                        setting_type = row["setting_type"].ToString(),
                        setting_title = row["setting_title"].ToString()
                    }).ToList();
                    setting_list = JsonConvert.SerializeObject(sett);
                    Class1.branch_name = Class1.branch;
                    branch_name.Text = Class1.branch;
                    textBox9.Text = Class1.branch;
                    textBox55.Text = Class1.branch;
                }
            }
        }

        /// <summary>The discount choices of the advance tab start unticked, their lists hidden.</summary>
        public void discload()
        {
            Custom_disc.Checked = false;
            Flat_disc.Checked = false;
            cat_disc.Checked = false;
            cust_combo.Text = "0";
            flat_combo.Text = "0";
            textBox1.Visible = false;
            label63.Visible = false;
        }

        /// <summary>Empties the advance and credit tabs for a new order.</summary>
        public void clearTab1()
        {
            foreach (Control c in new Control[] { cust_name, cust_phone, cust_GST, textBox8, Delivery_time, Album_no, Shape, Remarks, Message, Ord_takenby, textBox1,
                cr_custName, cr_custMbl, cr_custGST, textBox10, cr_deliveryTime, cr_album, cr_shape, cr_remarks, cr_message, cr_OrdTakenBy, cr_category, cr_product, cr_QTY, cr_totalPrice })
            {
                c.Text = "";
            }
            foreach (Control c in new Control[] { Total_basic, Total_disc, Total_taxableAmt, Total_taxAmt, textBox4, textBox76, textBox77, textBox65, Advance, lp_advance, Balance,
                flat_combo, cust_combo, cr_TotalBasic, cr_totalDisc, cr_totalTaxable, cr_totalTax, cr_grandTot, textBox74, textBox75, textBox81, cr_comboFlat, cr_ComboCustom, textBox54, textBox2 })
            {
                c.Text = "0";
            }
            dataGridView1.Rows.Clear();
            dataGridView2.Rows.Clear();
            cr_custom.Checked = false;
            cr_flat.Checked = false;
            cr_cat.Checked = false;
            Custom_disc.Checked = false;
            Flat_disc.Checked = false;
            cat_disc.Checked = false;
            textBox1.Visible = false;
            label63.Visible = false;
            lp_advance.Visible = false;
            label71.Visible = false;
            Class1.presentPayment = "";
            Class1.ExPayment = "";
            mode_of_payment = "";
            Class1.cr_editflag = 0;
            Class1.flagdiscount = 0;
        }

        /// <summary>
        /// Gives every advance-grid row the discount percent pct(row) and works out its discount,
        /// taxable amount, taxes and total from basic rate, quantity and tax percent.
        /// </summary>
        private void grid_discount(Func<DataGridViewRow, double> pct)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                double basic = Convert.ToDouble(row.Cells["Column3"].Value);
                double qty = Convert.ToDouble(row.Cells["Column4"].Value);
                double tax = Convert.ToDouble(row.Cells["Column7"].Value);
                double disc = pct(row);
                double disc_amt = Math.Round(basic * qty * disc / 100, 3);
                double taxable = Math.Round(basic * qty - disc_amt, 3);
                row.Cells["Column46"].Value = disc;
                row.Cells["Column39"].Value = disc_amt;
                row.Cells["Column38"].Value = taxable;
                row.Cells["Column40"].Value = Math.Round(taxable * tax / 100, 2);
                row.Cells["Column42"].Value = Math.Round(taxable * tax / 200, 3);
                row.Cells["Column41"].Value = Math.Round(taxable * tax / 200, 3);
                row.Cells["Column43"].Value = Math.Round(taxable + taxable * tax / 100, 3);
            }
        }

        private static double number_or_zero(string text)
        {
            double d;
            return double.TryParse(text, out d) ? d : 0;
        }

        /// <summary>The product's own discount percent (product.discount_perc).</summary>
        private double product_discount(object pr_id)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select discount_perc from product where pr_id=@pr_id", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@pr_id", Convert.ToString(pr_id)));
                    return number_or_zero(Convert.ToString(cmd.ExecuteScalar()));
                }
            }
        }

        public void Custom_Grid_Discount()
        {
            grid_discount(row => number_or_zero(cust_combo.Text));
        }

        public void Flat_Grid_Discount()
        {
            grid_discount(row => number_or_zero(flat_combo.Text));
        }

        /// <summary>The sum of one column of an order grid.</summary>
        private static double column_sum(DataGridView grid, string column)
        {
            double sum = 0;
            foreach (DataGridViewRow row in grid.Rows)
            {
                sum += number_or_zero(Convert.ToString(row.Cells[column].Value));
            }
            return sum;
        }

        /// <summary>Advance totals from the grid; the balance is the total less what is paid.</summary>
        public void finalcalculation()
        {
            Total_basic.Text = Math.Round(column_sum(dataGridView1, "Column5"), 2).ToString();
            Total_disc.Text = Math.Round(column_sum(dataGridView1, "Column39"), 2).ToString();
            Total_taxableAmt.Text = Math.Round(column_sum(dataGridView1, "Column38"), 2).ToString();
            Total_taxAmt.Text = Math.Round(column_sum(dataGridView1, "Column40"), 2).ToString();
            textBox4.Text = Math.Round(column_sum(dataGridView1, "Column43")).ToString();
            textBox65.Text = (number_or_zero(textBox4.Text) - number_or_zero(textBox77.Text)).ToString();
        }

        /// <summary>Category discount on the advance tab: each product's own percent, or none.</summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            grid_discount(row => cat_disc.Checked ? product_discount(row.Cells["Column1"].Value) : 0);
            finalcalculation();
        }

        private void comboBox14_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Flat_disc.Checked)
            {
                Flat_Grid_Discount();
                finalcalculation();
            }
        }

        private void comboBox15_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Custom_disc.Checked)
            {
                Custom_Grid_Discount();
                finalcalculation();
            }
        }

        /// <summary>
        /// Credit totals with the discount ticked (custom, category or flat), row by row as
        /// CR_insert stores them: discount on basic rate times quantity, tax on what is left.
        /// </summary>
        public void CRfinalcalculation()
        {
            double basic_tot = 0;
            double disc_tot = 0;
            double taxable_tot = 0;
            double tax_tot = 0;
            foreach (DataGridViewRow row in dataGridView2.Rows)
            {
                double basic = number_or_zero(Convert.ToString(row.Cells["dataGridViewTextBoxColumn4"].Value));
                double qty = number_or_zero(Convert.ToString(row.Cells["dataGridViewTextBoxColumn5"].Value));
                double tax = number_or_zero(Convert.ToString(row.Cells["dataGridViewTextBoxColumn7"].Value));
                double disc = cr_custom.Checked ? number_or_zero(cr_ComboCustom.Text) : cr_cat.Checked ? product_discount(row.Cells["dataGridViewTextBoxColumn1"].Value) : cr_flat.Checked ? number_or_zero(cr_comboFlat.Text) : 0;
                double disc_amt = Math.Round(basic * qty * disc / 100);
                double taxable = Math.Round(basic * qty - disc_amt, 2);
                basic_tot += basic * qty;
                disc_tot += disc_amt;
                taxable_tot += taxable;
                tax_tot += Math.Round(taxable * tax / 100, 2);
            }
            cr_TotalBasic.Text = Math.Round(basic_tot, 2).ToString();
            cr_totalDisc.Text = disc_tot.ToString();
            cr_totalTaxable.Text = Math.Round(taxable_tot, 2).ToString();
            cr_totalTax.Text = Math.Round(tax_tot, 2).ToString();
            double grand = Math.Round(taxable_tot + tax_tot);
            textBox81.Text = Math.Round(grand - (taxable_tot + tax_tot), 2).ToString();
            textBox75.Text = grand.ToString();
            cr_grandTot.Text = grand.ToString();
        }

        public void CRDiscount()
        {
            CRfinalcalculation();
        }

        public void Remove_CRDiscount()
        {
            CRfinalcalculation();
        }

        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            CRfinalcalculation();
        }

        private void comboBox16_SelectedIndexChanged(object sender, EventArgs e)
        {
            CRfinalcalculation();
        }

        /// <summary>Combo totals from its grid.</summary>
        public void combo_calculation()
        {
            tot_taxable.Text = Math.Round(column_sum(dataGridView4, "Column17"), 2).ToString();
            tot_tax.Text = Math.Round(column_sum(dataGridView4, "Column19"), 2).ToString();
            textBox82.Text = Math.Round(column_sum(dataGridView4, "Column21")).ToString();
            textBox24.Text = (number_or_zero(textBox82.Text) - number_or_zero(textBox80.Text)).ToString();
        }

        /// <summary>The chosen combination: its id is the order type, its categories fill catCombo.</summary>
        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select comb_id from combination where combination=@combination", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@combination", Combo.Text));
                    comboID.Text = Convert.ToString(cmd.ExecuteScalar());
                }
                using (SQLiteCommand cmd = new SQLiteCommand("select pr_cat_name from product_category where combination=@comb_id and status='Active' order by pr_cat_name", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@comb_id", comboID.Text));
                    DataTable dt = new DataTable();
                    new SQLiteDataAdapter(cmd).Fill(dt);
                    catCombo.Items.Clear();
                    foreach (DataRow r in dt.Rows)
                    {
                        catCombo.Items.Add(r[0].ToString());
                    }
                }
            }
        }

        /// <summary>Next credit invoice number: prefix + "CR" + fy + 4 digits, as Combo_Invoice numbers them.</summary>
        public void cr_invoice()
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select ifnull(max(in_no),0) from product_billdetail where mop='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@fy_start", Class1.fy_start));
                    cmd.Parameters.Add(new SQLiteParameter("@fy_end", Class1.fy_end));
                    in_no = Convert.ToInt32(cmd.ExecuteScalar()) + 1;
                }
            }
            invoice_no = Class1.outlet_details.Rows[0][9].ToString() + "CR" + Class1.fy + in_no.ToString("0000");
        }

        /// <summary>A chosen category fills the product list of its tab (ids in textBox15 / textBox41).</summary>
        private string category_id(string name)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select pr_cat_id from product_category where pr_cat_name=@name", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@name", name));
                    return Convert.ToString(cmd.ExecuteScalar());
                }
            }
        }

        private void Category_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBox15.Text = category_id(Category.Text);
            new functions.Basic_Functions().ADprload();
        }

        private void cr_category_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBox41.Text = category_id(cr_category.Text);
            new functions.Basic_Functions().CRprload();
        }

        /// <summary>Opening the order list shows the pending orders.</summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage11)
            {
                order_list_refresh();
            }
        }

        /// <summary>The product of the chosen category, as its order grid needs it (the first if names repeat).</summary>
        private DataRow product_row(string name, string category)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select p.pr_id,p.product_name,p.uom,p.basic_rate,p.basic_tax_percent,p.price,p.pr_cat_id,p.hsn_code,p.product_no from product p,product_category c where p.pr_cat_id=c.pr_cat_id and p.product_name=@name and c.pr_cat_name=@category", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@name", name));
                    cmd.Parameters.Add(new SQLiteParameter("@category", category));
                    DataTable dt = new DataTable();
                    new SQLiteDataAdapter(cmd).Fill(dt);
                    return dt.Rows.Count == 0 ? null : dt.Rows[0];
                }
            }
        }

        /// <summary>
        /// A chosen product goes into the advance grid as one piece, priced from the product row the
        /// way the order-edit path prices a bill line (the category column holds the category id,
        /// as billed_product.cat_name does); the ticked discount and the totals follow.
        /// </summary>
        private void Product_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRow p = product_row(Product.Text, Category.Text);
            if (p == null)
            {
                return;
            }
            double basic = number_or_zero(p["basic_rate"].ToString());
            double tax = number_or_zero(p["basic_tax_percent"].ToString());
            dataGridView1.Rows.Add(p["pr_id"].ToString(), p["product_name"].ToString(), p["uom"].ToString(), basic.ToString(), "1", basic, tax.ToString(), Math.Round(basic * tax / 100, 2),
                p["price"].ToString(), Math.Round(basic + basic * tax / 100), p["pr_cat_id"].ToString(), new Bitmap(Application.StartupPath + "/remove.png"), tax / 2, tax / 2,
                Math.Round(basic * tax / 200, 3), Math.Round(basic * tax / 200, 3), 0, basic, 0, 0, 0, 0, p["pr_cat_id"].ToString(), 0, basic, p["hsn_code"].ToString(), p["product_no"].ToString());
            grid_discount(row => cat_disc.Checked ? product_discount(row.Cells["Column1"].Value) : Flat_disc.Checked ? number_or_zero(flat_combo.Text) : Custom_disc.Checked ? number_or_zero(cust_combo.Text) : 0);
            finalcalculation();
        }

        /// <summary>
        /// Under Mono a printer page is drawn in points where Windows draws in hundredths of an
        /// inch, and text laid out in a rectangle is lost; the page is set to points scaled to
        /// hundredths before the bill is drawn (not on the preview, which is right as it is).
        /// </summary>
        public static void mono_page(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (Type.GetType("Mono.Runtime") != null && !((System.Drawing.Printing.PrintDocument)sender).PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
        }

        /// <summary>
        /// Disables the print button of a preview (the bill is printed through the print dialog
        /// that follows): the second control's first item on Windows, the first button of the
        /// tool bar in Mono's preview.
        /// </summary>
        public static void no_print_button(PrintPreviewDialog dialog)
        {
            foreach (ToolStrip strip in dialog.Controls.OfType<ToolStrip>())
            {
                strip.Items[0].Enabled = false;
            }
            foreach (ToolBar bar in dialog.Controls.OfType<ToolBar>())
            {
                bar.Buttons[0].Enabled = false;
            }
        }

        /// <summary>Opens the print preview, then the print dialog, and prints the bill in Class1.bill_id, as the credit save does.</summary>
        private void print_order()
        {
            PrintDialog pd = new PrintDialog();
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            printDocument1.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("MyPaper", 840, 1240);
            dialog.WindowState = FormWindowState.Maximized;
            dialog.ClientSize = this.Size;
            no_print_button(dialog);
            dialog.Document = printDocument1;
            dialog.ShowDialog();
            pd.Document = printDocument1;
            if (pd.ShowDialog() == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }

        /// <summary>Sends one SMS through a link of the head office (the link already holds its query string); none without a link, as Insert does.</summary>
        private static void send_sms(string link, string to, string message)
        {
            if (link == "")
            {
                return;
            }
            try
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    client.DownloadString(link + "&to=" + to + "&message=" + System.Web.HttpUtility.UrlEncode(message, System.Text.Encoding.GetEncoding("ISO-8859-1")));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The save button of the advance tab: a new order (Insert, or InsertWithDisc when a
        /// discount is ticked), an edit from the order list (Update / UpdateWithDisc, with the edit
        /// notice) or a hand-over on the delivery day (advance_invoice); then the order form or the
        /// invoice is printed and the tab emptied for the next order.
        /// </summary>
        private void save_update_Click(object sender, EventArgs e)
        {
            bool disc = cat_disc.Checked || Flat_disc.Checked || Custom_disc.Checked;
            if (dataGridView1.Rows.Count == 0 || cust_name.Text == "" || cust_phone.Text == "" || Delivery_time.Text == "" || (Ord_takenby.Text == "" && Class1.billflag != 1))
            {
                MessageBox.Show("Enter the customer name and mobile, the delivery time, the order taker and at least one item");
                return;
            }
            if (Class1.billflag == 1)
            {
                advance_invoice();
            }
            else if (Class1.editflag == 1)
            {
                if (disc)
                {
                    new functions.UpdateWithDisc().Update_disc();
                }
                else
                {
                    new functions.Update().update();
                }
                send_sms(Class1.advanceOrder_edit_intimation_link, Class1.advanceOrder_edit_intimation_num, "The order no " + textBox46.Text + ", has been modified by " + Ord_takenby.Text + ".");
            }
            else
            {
                if (disc)
                {
                    new functions.InsertWithDisc().insert_disc();
                }
                else
                {
                    new functions.Insert().insert();
                }
            }
            print_order();
            clearTab1();
            Class1.billflag = 0;
            Class1.editflag = 0;
            BillNoGen();
            order_list_refresh();
        }

        /// <summary>
        /// Hand-over of an advance order on its delivery day: the balance is paid in the chosen mode
        /// (one payments_details row, or one per MULTI part), the bill takes the next invoice number
        /// of the year (prefix + fy + 6 digits, as Combo_Invoice numbers it), is settled and closed,
        /// and the customer is told it was delivered.
        /// </summary>
        public void advance_invoice()
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            double bal = number_or_zero(Balance.Text);
            string mode = "";
            if (bal > 0)
            {
                mode = Class1.presentPayment;
            }
            using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                conn.Open();
                int no;
                using (SQLiteCommand cmd = new SQLiteCommand("select ifnull(max(in_no),0)+1 from product_billdetail where mop!='CREDIT' and invoice_date BETWEEN @fy_start and @fy_end", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@fy_start", Class1.fy_start));
                    cmd.Parameters.Add(new SQLiteParameter("@fy_end", Class1.fy_end));
                    no = Convert.ToInt32(cmd.ExecuteScalar());
                }
                int pm_no;
                using (SQLiteCommand cmd = new SQLiteCommand("select ifnull(max(paid_amount),0)+1 from payments_details where bill_id=@bill_id", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                    pm_no = Convert.ToInt32(cmd.ExecuteScalar());
                }
                if (mode == "MULTI")
                {
                    advance_payment(conn, today, "CARD", multi_card.Text, pm_no);
                    advance_payment(conn, today, "CASH", multi_cash.Text, pm_no);
                    advance_payment(conn, today, "PAYTM", multi_paytm.Text, pm_no);
                    advance_payment(conn, today, "PHONEPE", multi_Phonepe.Text, pm_no);
                }
                else if (bal > 0)
                {
                    advance_payment(conn, today, mode, bal.ToString(), pm_no);
                }
                using (SQLiteCommand cmd = new SQLiteCommand("UPDATE product_billdetail SET in_no=@in_no,invoice_no=@invoice_no,invoice_date=@invoice_date,invoice_time=@invoice_time,final_mop=case when @final_mop='' then final_mop else @final_mop end,balance_amount='0',paid_amt=@paid_amt,total_paid_amount=total_amount,stlmnt_date=@invoice_date,stlmnt_status='settled',status='closed' where bill_id=@bill_id", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@in_no", no));
                    cmd.Parameters.Add(new SQLiteParameter("@invoice_no", Class1.outlet_details.Rows[0][9].ToString() + Class1.fy + no.ToString("000000")));
                    cmd.Parameters.Add(new SQLiteParameter("@invoice_date", today));
                    cmd.Parameters.Add(new SQLiteParameter("@invoice_time", DateTime.Now.ToString("hh:mm tt")));
                    cmd.Parameters.Add(new SQLiteParameter("@final_mop", mode));
                    cmd.Parameters.Add(new SQLiteParameter("@paid_amt", bal));
                    cmd.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                    cmd.ExecuteNonQuery();
                }
                using (SQLiteCommand cmd = new SQLiteCommand("UPDATE billed_product SET bill_status='closed',sd_status='pending' where bill_id=@bill_id", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                    cmd.ExecuteNonQuery();
                }
            }
            send_sms(Class1.advanceOrder_invoice_msg_link, cust_phone.Text, "Dear " + cust_name.Text + ", your order no " + textBox46.Text + ", has been delivered. We thank you for your order. Hope to see you soon. Regards, Team " + Class1.branch_title);
        }

        /// <summary>One payments_details row of a hand-over, in the mode paid; a part of nothing is not stored.</summary>
        private void advance_payment(SQLiteConnection conn, string today, string payment_type, string amount, int pm_no)
        {
            if (number_or_zero(amount) == 0)
            {
                return;
            }
            using (SQLiteCommand cmd = new SQLiteCommand("insert into payments_details(payment_date,payment_types,multi_payment,branch,bill_id,user_name,payment_status,paid_amount)values(@payment_date,@payment_types,@multi_payment,@branch,@bill_id,@user_name,'pending',@paid_amount)", conn))
            {
                cmd.Parameters.Add(new SQLiteParameter("@payment_date", today));
                cmd.Parameters.Add(new SQLiteParameter("@payment_types", payment_type));
                cmd.Parameters.Add(new SQLiteParameter("@multi_payment", amount));
                cmd.Parameters.Add(new SQLiteParameter("@branch", textBox55.Text));
                cmd.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                cmd.Parameters.Add(new SQLiteParameter("@user_name", Class1.userid));
                cmd.Parameters.Add(new SQLiteParameter("@paid_amount", pm_no));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A chosen combo category fills the combo product list (its id in textBox92).</summary>
        private void catCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBox92.Text = category_id(catCombo.Text);
            new functions.Basic_Functions().COMBO_prload();
        }

        /// <summary>A chosen combo product goes into the combo grid as one piece, in the columns Combo_Insert reads.</summary>
        private void pr_Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRow p = product_row(pr_Combo.Text, catCombo.Text);
            if (p == null)
            {
                return;
            }
            double basic = number_or_zero(p["basic_rate"].ToString());
            double tax = number_or_zero(p["basic_tax_percent"].ToString());
            double half = Math.Round(basic * tax / 200, 3);
            dataGridView4.Rows.Add(p["pr_id"].ToString(), p["product_name"].ToString(), p["uom"].ToString(), "1", new Bitmap(Application.StartupPath + "/remove.png"), p["pr_cat_id"].ToString(), basic,
                basic, tax, Math.Round(basic * tax / 100, 2), tax / 2, tax / 2, half, half, half, half, basic, Math.Round(basic + basic * tax / 100, 2), p["hsn_code"].ToString(), p["product_no"].ToString());
            combo_calculation();
        }

        /// <summary>The advance of a combo order: paid so far (textBox84) plus this advance is textBox80, the rest the balance.</summary>
        private void CAdvance_TextChanged(object sender, EventArgs e)
        {
            textBox80.Text = (number_or_zero(textBox84.Text) + number_or_zero(CAdvance.Text)).ToString();
            textBox24.Text = (number_or_zero(textBox82.Text) - number_or_zero(textBox80.Text)).ToString();
            combo_check_negetive();
            tableLayoutPanel14.Enabled = number_or_zero(CAdvance.Text) != 0;
        }

        /// <summary>What is paid of a combo order (textBox80, also as an order is loaded) leaves the rest as its balance.</summary>
        private void textBox80_TextChanged(object sender, EventArgs e)
        {
            textBox24.Text = (number_or_zero(textBox82.Text) - number_or_zero(textBox80.Text)).ToString();
        }

        /// <summary>
        /// The save button of the combo tab: a new combo order (Combo_Insert), an edit (Combo_Update)
        /// or the hand-over invoice (Combo_Invoice, the balance textBox25 paid now); then printed.
        /// </summary>
        private void c_save_Click(object sender, EventArgs e)
        {
            if (dataGridView4.Rows.Count == 0 || c_cust_name.Text == "" || c_cust_mbl.Text == "" || c_delivery_time.Text == "")
            {
                MessageBox.Show("Enter the customer name and mobile, the delivery time and at least one item");
                return;
            }
            if (Class1.combo_bill == 1)
            {
                textBox24.Text = textBox25.Text;
                new functions.Combo_Invoice().comb_invoice_creation();
            }
            else if (Class1.combo_edit == 1)
            {
                new functions.Combo_Update().combo_Update();
            }
            else
            {
                new functions.Combo_Insert().combo_in();
            }
            Class1.bill_id = Class1.combo_bill_id;
            print_order();
            Class1.combo_edit = 0;
            Class1.combo_bill = 0;
            dataGridView4.Rows.Clear();
            CAdvance.Text = "0";
            tableLayoutPanel15.Enabled = true;
            tableLayoutPanel12.Enabled = true;
            tableLayoutPanel11.Enabled = true;
            dataGridView4.Enabled = true;
            panel13.Enabled = true;
            Combo.Enabled = true;
            Combo_BillNoGen();
            order_list_refresh();
        }
    }

    /// <summary>
    /// The order screen's date picker: its Text takes any date text, as on Windows (the code sets
    /// dates read back from the database, "yyyy-MM-dd", into pickers showing "dd-MM-yyyy"; Mono's
    /// picker parses only its own custom format).
    /// </summary>
    public class DatePicker : DateTimePicker
    {
        public override string Text
        {
            get { return base.Text; }
            set
            {
                DateTime date;
                if (DateTime.TryParse(value, out date))
                {
                    Value = date;
                }
                else
                {
                    base.Text = value;
                }
            }
        }
    }

    /// <summary>
    /// The order screen's combo box: text that is none of its items leaves no item chosen, as on
    /// Windows (the code empties the boxes by their Text; Mono's box keeps the old item chosen, so
    /// choosing it again raised no SelectedIndexChanged).
    /// </summary>
    public class ListComboBox : ComboBox
    {
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (value != null && SelectedIndex >= 0 && FindStringExact(value) < 0)
                {
                    SelectedIndex = -1;
                }
                base.Text = value;
            }
        }
    }
}
