/*
 * Loads one saved bill from the local SQLite database by its invoice number, lets the quantities
 * of its lines change, works the bill out again, writes it back and can print it again. Find fills
 * mainbills (only its first row is used), bill_items and both grids. Each grid row's Tag is the
 * same Items_second object that bill_items holds, so a quantity typed in the grid changes the
 * object that Save later writes. calculation runs after each load and after each accepted quantity
 * change, so the figures Save writes are the ones on screen. Save and Re-print are enabled only
 * after a bill has loaded, because both read mainbills[0], and Re-print hands the bill to CReceipt
 * through Class1's static fields.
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
    /// <summary>
    /// The bill edit window the bill edit button opens (Form1.billeidt_Click). It finds a saved bill
    /// of this till by its invoice number, shows its header (mainbills) and lines (bill_items), lets
    /// the quantities change, writes the lines, totals and payments back marked for the sync
    /// (sync_status 'pending', sd_status 'running', payment_status 'pending', as Form1.print_insert
    /// leaves a new bill) and reprints the bill through CReceipt.
    /// </summary>
    public class Billedit : Form
    {
        /// <summary>
        /// Holds the header of the loaded bill; calculation, save and reprint all read
        /// mainbills[0], so it must not be empty when they run.
        /// </summary>
        List<secondsection> mainbills = new List<secondsection>();
        /// <summary>
        /// The same objects sit in the Tag of bill_grid's rows, so this list and the grid stay in
        /// step without being copied back.
        /// </summary>
        List<Items_second> bill_items = new List<Items_second>();
        TextBox invoice_box = new TextBox();
        Button find_button = new Button();
        Label bill_label = new Label();
        DataGridView bill_grid = new DataGridView();
        DataGridView payment_grid = new DataGridView();
        Label totals_label = new Label();
        Button save_button = new Button();
        Button reprint_button = new Button();
        Label message_label = new Label();

        public Billedit()
        {
            this.Name = "Billedit";
            this.Text = "Bill edit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(760, 520);

            Label invoice_label = new Label { Text = "Invoice No", Location = new Point(10, 13), AutoSize = true };
            invoice_box.Name = "invoice_box";
            invoice_box.SetBounds(100, 10, 220, 20);
            find_button.Name = "find_button";
            find_button.Text = "Find";
            find_button.SetBounds(330, 8, 90, 25);
            find_button.Click += new EventHandler(find_button_Click);
            // Pressing Enter in the window runs Find, so an invoice number can be typed and
            // searched without the mouse.
            this.AcceptButton = find_button;
            bill_label.Name = "bill_label";
            bill_label.SetBounds(10, 42, 740, 20);

            // Only the quantity can be changed; a quantity of 0 takes the line off the bill.
            bill_grid.Name = "bill_grid";
            bill_grid.SetBounds(10, 65, 740, 280);
            bill_grid.AllowUserToAddRows = false;
            bill_grid.AllowUserToDeleteRows = false;
            bill_grid.RowHeadersVisible = false;
            bill_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            bill_grid.Columns.Add("product_name", "ITEM");
            bill_grid.Columns.Add("basic_rate", "RATE");
            bill_grid.Columns.Add("quantity", "QTY");
            bill_grid.Columns.Add("disc_per", "DISC %");
            bill_grid.Columns.Add("item_taxable_amt", "BASIC");
            bill_grid.Columns.Add("item_tax_amt", "TAX");
            bill_grid.Columns.Add("total_price", "AMOUNT");
            foreach (DataGridViewColumn column in bill_grid.Columns)
            {
                // Every column but QTY is read-only; the other figures are only written by
                // calculation.
                column.ReadOnly = column.Name != "quantity";
            }
            bill_grid.CellValueChanged += new DataGridViewCellEventHandler(bill_grid_CellValueChanged);

            // One row per payments_details row of the bill; the amounts can be changed only on a
            // MULTI bill, where they must add up to the total again.
            payment_grid.Name = "payment_grid";
            payment_grid.SetBounds(10, 355, 300, 110);
            payment_grid.AllowUserToAddRows = false;
            payment_grid.AllowUserToDeleteRows = false;
            payment_grid.RowHeadersVisible = false;
            payment_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            payment_grid.Columns.Add("payment_id", "ID");
            payment_grid.Columns.Add("payment_types", "MODE");
            payment_grid.Columns.Add("multi_payment", "AMOUNT");
            // The hidden id is the key Save uses to update each payments_details row.
            payment_grid.Columns["payment_id"].Visible = false;
            payment_grid.Columns["payment_types"].ReadOnly = true;

            totals_label.Name = "totals_label";
            totals_label.SetBounds(320, 355, 430, 40);
            totals_label.Font = new Font("Arial", 10, FontStyle.Bold);
            save_button.Name = "save_button";
            save_button.Text = "Save";
            save_button.SetBounds(320, 410, 110, 35);
            save_button.Click += new EventHandler(save_button_Click);
            reprint_button.Name = "reprint_button";
            reprint_button.Text = "Re-print";
            reprint_button.SetBounds(440, 410, 110, 35);
            reprint_button.Click += new EventHandler(reprint_button_Click);
            // Both stay off until Find has loaded a bill, so neither can reach mainbills[0] on an
            // empty list.
            save_button.Enabled = false;
            reprint_button.Enabled = false;
            message_label.Name = "message_label";
            message_label.SetBounds(10, 480, 740, 25);
            message_label.ForeColor = Color.Red;

            this.Controls.AddRange(new Control[] { invoice_label, invoice_box, find_button, bill_label, bill_grid, payment_grid, totals_label, save_button, reprint_button, message_label });
        }

        /// <summary>
        /// Loads the bill with the typed invoice number: its header, its lines (a line taken off
        /// the bill has pr_id 0 and is left out) and its payment rows.
        /// </summary>
        private void find_button_Click(object sender, EventArgs e)
        {
            // Clearing everything first means a failed search shows nothing of the previous bill
            // and leaves Save and Re-print off.
            mainbills.Clear();
            bill_items.Clear();
            bill_grid.Rows.Clear();
            payment_grid.Rows.Clear();
            bill_label.Text = "";
            totals_label.Text = "";
            message_label.Text = "";
            save_button.Enabled = false;
            reprint_button.Enabled = false;
            using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                con.Open();
                DataTable bills = new DataTable();
                using (SQLiteCommand cmd = new SQLiteCommand("select bill_id,invoice_no,invoice_date,invoice_time,total_basic_price,disc_total_amt,basic_aft_disc,tax_aft_disc,total_paid_amount,final_mop,multi_paytm,multi_card,multi_cash,re_print,sync_status from product_billdetail where invoice_no=@invoice_no", con))
                {
                    // The number is trimmed of spaces and passed as a parameter; it must match
                    // invoice_no exactly.
                    cmd.Parameters.AddWithValue("@invoice_no", invoice_box.Text.Trim());
                    new SQLiteDataAdapter(cmd).Fill(bills);
                }
                // No match returns here with the buttons still disabled and the grids empty.
                if (bills.Rows.Count == 0)
                {
                    message_label.Text = "No bill with this invoice number";
                    return;
                }
                // Each header column is copied into a secondsection, with the amounts converted to
                // double.
                mainbills = bills.Rows.Cast<DataRow>().Select(row => new secondsection
                {
                    bill_id = Convert.ToInt32(row["bill_id"]),
                    invoice_no = row["invoice_no"].ToString(),
                    invoice_date = row["invoice_date"].ToString(),
                    invoice_time = row["invoice_time"].ToString(),
                    total_basic_price = Convert.ToDouble(row["total_basic_price"]),
                    disc_total_amt = Convert.ToDouble(row["disc_total_amt"]),
                    basic_aft_disc = Convert.ToDouble(row["basic_aft_disc"]),
                    tax_aft_disc = Convert.ToDouble(row["tax_aft_disc"]),
                    total_paid_amount = Convert.ToDouble(row["total_paid_amount"]),
                    final_mop = row["final_mop"].ToString(),
                    multi_paytm = Convert.ToDouble(row["multi_paytm"]),
                    multi_card = Convert.ToDouble(row["multi_card"]),
                    multi_cash = Convert.ToDouble(row["multi_cash"]),
                    re_print = Convert.ToDouble(row["re_print"]),
                    sync_status = row["sync_status"].ToString()
                }).ToList();
                // If more than one header has this invoice number, only the first row returned is
                // edited.
                secondsection bill = mainbills[0];

                DataTable lines = new DataTable();
                // pr_id!=0 leaves out lines that an earlier save set to zero, and ordering by
                // bill_pr_id keeps the lines in the order they were billed.
                using (SQLiteCommand cmd = new SQLiteCommand("select bill_pr_id,cat_name,product_name,uom,quantity,basic_rate,disc_per,disc_amount,item_taxable_amt,sgst_tax,sgst_base_tax_amt,sgst_tax_amount,cgst_tax,cgst_base_tax_amt,cgst_tax_amount,tax_percentage,item_tax_amt,total_price,bill_status,bill_id,pr_id from billed_product where bill_id=@bill_id and pr_id!=0 order by bill_pr_id", con))
                {
                    cmd.Parameters.AddWithValue("@bill_id", bill.bill_id);
                    new SQLiteDataAdapter(cmd).Fill(lines);
                }
                bill_items = lines.Rows.Cast<DataRow>().Select(row => new Items_second
                {
                    bill_pr_id = Convert.ToInt32(row["bill_pr_id"]),
                    cat_name = row["cat_name"].ToString(),
                    product_name = row["product_name"].ToString(),
                    uom = row["uom"].ToString(),
                    quantity = Convert.ToDouble(row["quantity"]),
                    basic_rate = Convert.ToDouble(row["basic_rate"]),
                    disc_per = Convert.ToDouble(row["disc_per"]),
                    disc_amount = Convert.ToDouble(row["disc_amount"]),
                    item_taxable_amt = Convert.ToDouble(row["item_taxable_amt"]),
                    sgst_tax = Convert.ToDouble(row["sgst_tax"]),
                    sgst_base_tax_amt = Convert.ToDouble(row["sgst_base_tax_amt"]),
                    sgst_tax_amount = Convert.ToDouble(row["sgst_tax_amount"]),
                    cgst_tax = Convert.ToDouble(row["cgst_tax"]),
                    cgst_base_tax_amt = Convert.ToDouble(row["cgst_base_tax_amt"]),
                    cgst_tax_amount = Convert.ToDouble(row["cgst_tax_amount"]),
                    tax_percentage = Convert.ToDouble(row["tax_percentage"]),
                    item_tax_amt = Convert.ToDouble(row["item_tax_amt"]),
                    total_price = Convert.ToDouble(row["total_price"]),
                    bill_status = row["bill_status"].ToString(),
                    bill_id = Convert.ToInt32(row["bill_id"]),
                    pr_id = Convert.ToInt32(row["pr_id"])
                }).ToList();
                foreach (Items_second item in bill_items)
                {
                    // Like Class1.last_grid for the cart, last_grid_BILL_EDIT is the row just
                    // added; the row carries its line in Tag.
                    Class1.last_grid_BILL_EDIT = bill_grid.Rows.Add(item.product_name, item.basic_rate, item.quantity, item.disc_per, item.item_taxable_amt, item.item_tax_amt, item.total_price);
                    // The Tag is set only after the row exists, so the cell events raised while
                    // adding find no Tag and are ignored.
                    bill_grid.Rows[Class1.last_grid_BILL_EDIT].Tag = item;
                }

                DataTable payments = new DataTable();
                using (SQLiteCommand cmd = new SQLiteCommand("select payment_id,payment_types,multi_payment from payments_details where bill_id=@bill_id order by payment_id", con))
                {
                    cmd.Parameters.AddWithValue("@bill_id", bill.bill_id);
                    new SQLiteDataAdapter(cmd).Fill(payments);
                }
                foreach (DataRow row in payments.Rows)
                {
                    // Payment rows carry their id, mode and amount in the order they were saved.
                    payment_grid.Rows.Add(row["payment_id"], row["payment_types"], row["multi_payment"]);
                }
                // On any bill not paid as MULTI the amounts stay read-only, and calculation keeps
                // a single payment row equal to the total.
                payment_grid.Columns["multi_payment"].ReadOnly = bill.final_mop != "MULTI";
                bill_label.Text = "Invoice No: " + bill.invoice_no + "   Date: " + bill.invoice_date + " " + bill.invoice_time + "   Paid by: " + bill.final_mop;
            }
            // The bill is worked out again straight after loading, so the totals shown come from
            // the same rules Save uses, even before anything is changed.
            calculation();
            save_button.Enabled = true;
            reprint_button.Enabled = true;
        }

        /// <summary>
        /// Accepts a new quantity for a loaded line, or puts the old one back when the entry is not
        /// a number of at least 0.
        /// </summary>
        private void bill_grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Mono raises this on every write, also on the ones calculation makes to the other
            // columns and while a row is being added (no Tag yet): only a quantity of a loaded
            // line counts.
            if (e.RowIndex < 0 || bill_grid.Columns[e.ColumnIndex].Name != "quantity" || bill_grid.Rows[e.RowIndex].Tag == null)
            {
                return;
            }
            // The Tag is the line object in bill_items, so the change below is what Save will
            // write.
            Items_second item = (Items_second)bill_grid.Rows[e.RowIndex].Tag;
            double qty;
            if (double.TryParse(Convert.ToString(bill_grid.Rows[e.RowIndex].Cells["quantity"].Value), out qty) && qty >= 0)
            {
                // An unchanged quantity does nothing, which also ends the second event raised when
                // the old value is written back below.
                if (qty != item.quantity)
                {
                    message_label.Text = "";
                    item.quantity = qty;
                    calculation();
                }
            }
            else
            {
                message_label.Text = "Enter the quantity as a number";
                // Writing the old quantity back raises this event again; that run parses the old
                // value, finds it equal to item.quantity and stops.
                bill_grid.Rows[e.RowIndex].Cells["quantity"].Value = item.quantity;
            }
        }

        /// <summary>
        /// Works each line out again from its rate and quantity as Form1.calculation does, then the
        /// bill totals as Form1.finalcalculation does. A line without discount takes its tax from
        /// the per-unit sgst/cgst amounts when it has them, else from its tax percentage; a
        /// discounted line takes the tax percentage of the amount after discount. Line figures are
        /// rounded to 2 places and the bill total to whole units (AwayFromZero). A single payment
        /// follows the total.
        /// </summary>
        public void calculation()
        {
            // Bill totals are sums of the rounded line figures, except the basic sum, which rounds
            // each line's rate times quantity.
            double basic_sum = 0, disc_sum = 0, taxable_sum = 0, tax_sum = 0, total_sum = 0;
            foreach (DataGridViewRow row in bill_grid.Rows)
            {
                // Every row has a Tag, since rows are only added by Find, which sets it straight
                // after each Add.
                Items_second item = (Items_second)row.Tag;
                double basic = item.basic_rate * item.quantity;
                double disc = basic * item.disc_per / 100;
                double sgst, cgst;
                // Only cgst_base_tax_amt is tested. Example: rate 100, qty 2, no discount, base
                // amounts 2.5 each gives sgst 5 and cgst 5; with 10% discount and 5% tax it gives
                // basic 200, disc 20, sgst 180*5/100/2 = 4.5, cgst 4.5.
                if (item.disc_per == 0 && item.cgst_base_tax_amt != 0)
                {
                    sgst = item.sgst_base_tax_amt * item.quantity;
                    cgst = item.cgst_base_tax_amt * item.quantity;
                }
                else
                {
                    sgst = (basic - disc) * item.tax_percentage / 100 / 2;
                    cgst = sgst;
                }
                // Math.Round with no mode rounds a midpoint to the even digit, so a value stored
                // as exactly 0.125 becomes 0.12, unlike the whole-unit total below.
                item.disc_amount = Math.Round(disc, 2);
                item.item_taxable_amt = Math.Round(basic - disc, 2);
                item.sgst_tax_amount = Math.Round(sgst, 2);
                item.cgst_tax_amount = Math.Round(cgst, 2);
                item.item_tax_amt = Math.Round(sgst + cgst, 2);
                // The total is rounded from the unrounded parts, so it can differ by 0.01 from the
                // rounded taxable amount plus the rounded tax.
                item.total_price = Math.Round(basic - disc + sgst + cgst, 2);
                row.Cells["item_taxable_amt"].Value = item.item_taxable_amt;
                row.Cells["item_tax_amt"].Value = item.item_tax_amt;
                row.Cells["total_price"].Value = item.total_price;
                // Continuing the discounted example: basic 200, disc 20, taxable 180, tax 9 and
                // line total 189 are added to the sums.
                basic_sum += Math.Round(basic, 2);
                disc_sum += item.disc_amount;
                taxable_sum += item.item_taxable_amt;
                tax_sum += item.item_tax_amt;
                total_sum += item.total_price;
            }
            secondsection bill = mainbills[0];
            bill.total_basic_price = Math.Round(basic_sum, 2);
            bill.disc_total_amt = Math.Round(disc_sum, 2);
            bill.basic_aft_disc = Math.Round(taxable_sum, 2);
            bill.tax_aft_disc = Math.Round(tax_sum, 2);
            // The payable total is rounded to whole units with midpoints going up: 188.5 becomes
            // 189 and 189.49 becomes 189.
            bill.total_paid_amount = Math.Round(total_sum, 0, MidpointRounding.AwayFromZero);
            // With more than one payment row on a bill that is not MULTI, the amounts are left as
            // they are, and Save accepts them only if they still add up to the new total.
            if (bill.final_mop != "MULTI" && payment_grid.Rows.Count == 1)
            {
                payment_grid.Rows[0].Cells["multi_payment"].Value = bill.total_paid_amount;
            }
            // The label shows the amount after discount as BASIC, not the basic sum before
            // discount.
            totals_label.Text = "BASIC " + bill.basic_aft_disc + "   DISC " + bill.disc_total_amt + "   TAX " + bill.tax_aft_disc + "   TOTAL " + bill.total_paid_amount;
        }

        /// <summary>
        /// Writes the bill back in one transaction: each line (with the stock moved by the change
        /// of quantity), the header totals with the edit date, time and user, and the payment
        /// amounts, all marked for the sync again. A line set to 0 keeps its row with zero amounts
        /// and pr_id 0 (as 001's Update blanks a removed line), so the sync overwrites the server's
        /// copy and CReceipt, which joins the lines to product, leaves it off the receipt.
        /// </summary>
        private void save_button_Click(object sender, EventArgs e)
        {
            // The payment amounts must add up exactly to the whole-unit total before anything is
            // written.
            secondsection bill = mainbills[0];
            double split = 0;
            try
            {
                foreach (DataGridViewRow row in payment_grid.Rows)
                {
                    split += Convert.ToDouble(row.Cells["multi_payment"].Value);
                }
            }
            catch
            {
                // A payment amount that cannot be turned into a number marks the sum as -1, so the
                // check below stops the save.
                split = -1;
            }
            // Example: total 189 with CASH 100 and CARD 89 passes, and CASH 100 with CARD 80 is
            // refused with the total shown.
            if (split != bill.total_paid_amount)
            {
                message_label.Text = "The payments must add up to the total " + bill.total_paid_amount;
                return;
            }
            using (SQLiteConnection con = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
            {
                con.Open();
                using (SQLiteTransaction transaction = con.BeginTransaction())
                {
                    foreach (Items_second item in bill_items)
                    {
                        // The stock moves back by the old quantity, read from billed_product,
                        // minus the new one: an old qty of 3 changed to 1 adds 2, and changed to 0
                        // adds 3. This must run before the billed_product update, or the subquery
                        // would read the new quantity and the stock would not move.
                        using (SQLiteCommand cmd = new SQLiteCommand("update product set product_stock=product_stock+(select quantity from billed_product where bill_pr_id=@bill_pr_id)-@quantity where pr_id=@pr_id", con, transaction))
                        {
                            cmd.Parameters.AddWithValue("@bill_pr_id", item.bill_pr_id);
                            cmd.Parameters.AddWithValue("@quantity", item.quantity);
                            cmd.Parameters.AddWithValue("@pr_id", item.pr_id);
                            cmd.ExecuteNonQuery();
                        }
                        using (SQLiteCommand cmd = new SQLiteCommand("update billed_product set quantity=@quantity,price=@price,disc_amount=@disc_amount,item_taxable_amt=@item_taxable_amt,sgst_tax_amount=@sgst_tax_amount,cgst_tax_amount=@cgst_tax_amount,item_tax_amt=@item_tax_amt,total_price=@total_price,pr_id=@pr_id,sd_status='running' where bill_pr_id=@bill_pr_id", con, transaction))
                        {
                            cmd.Parameters.AddWithValue("@quantity", item.quantity);
                            // price is the rate times quantity before discount, rounded to 2
                            // places.
                            cmd.Parameters.AddWithValue("@price", Math.Round(item.basic_rate * item.quantity, 2));
                            cmd.Parameters.AddWithValue("@disc_amount", item.disc_amount);
                            cmd.Parameters.AddWithValue("@item_taxable_amt", item.item_taxable_amt);
                            cmd.Parameters.AddWithValue("@sgst_tax_amount", item.sgst_tax_amount);
                            cmd.Parameters.AddWithValue("@cgst_tax_amount", item.cgst_tax_amount);
                            cmd.Parameters.AddWithValue("@item_tax_amt", item.item_tax_amt);
                            cmd.Parameters.AddWithValue("@total_price", item.total_price);
                            // A line set to 0 gets pr_id 0 in the table, but the object keeps its
                            // pr_id, so saving again before a new Find moves the stock by 0 minus
                            // 0.
                            cmd.Parameters.AddWithValue("@pr_id", item.quantity == 0 ? 0 : item.pr_id);
                            cmd.Parameters.AddWithValue("@bill_pr_id", item.bill_pr_id);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // A MULTI bill keeps its split in the header as well.
                    foreach (DataGridViewRow row in payment_grid.Rows)
                    {
                        // The earlier check has already converted every amount, so this conversion
                        // gets the same values.
                        double amount = Convert.ToDouble(row.Cells["multi_payment"].Value);
                        if (bill.final_mop == "MULTI")
                        {
                            // Only CASH, CARD and PAYTM have header columns; a row with any other
                            // mode is written only to payments_details.
                            switch (row.Cells["payment_types"].Value.ToString())
                            {
                                case "CASH": bill.multi_cash = amount; break;
                                case "CARD": bill.multi_card = amount; break;
                                case "PAYTM": bill.multi_paytm = amount; break;
                            }
                        }
                        // payment_status goes back to 'pending' so each payment row is sent to the
                        // sync again.
                        using (SQLiteCommand cmd = new SQLiteCommand("update payments_details set multi_payment=@multi_payment,payment_status='pending' where payment_id=@payment_id", con, transaction))
                        {
                            cmd.Parameters.AddWithValue("@multi_payment", amount);
                            cmd.Parameters.AddWithValue("@payment_id", row.Cells["payment_id"].Value);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // total_amount, paid_amt and total_paid_amount all take the same rounded
                    // total, and multi_cash, multi_card and multi_paytm keep their loaded values
                    // unless this is a MULTI bill.
                    using (SQLiteCommand cmd = new SQLiteCommand("update product_billdetail set total_basic_price=@total_basic_price,disc_total_amt=@disc_total_amt,basic_aft_disc=@basic_aft_disc,tax_aft_disc=@tax_aft_disc,total_amount=@total_amount,paid_amt=@total_amount,total_paid_amount=@total_amount,multi_cash=@multi_cash,multi_card=@multi_card,multi_paytm=@multi_paytm,edit_date=@edit_date,edit_time=@edit_time,ord_edited_by=@ord_edited_by,sync_status='pending' where bill_id=@bill_id", con, transaction))
                    {
                        cmd.Parameters.AddWithValue("@total_basic_price", bill.total_basic_price);
                        cmd.Parameters.AddWithValue("@disc_total_amt", bill.disc_total_amt);
                        cmd.Parameters.AddWithValue("@basic_aft_disc", bill.basic_aft_disc);
                        cmd.Parameters.AddWithValue("@tax_aft_disc", bill.tax_aft_disc);
                        cmd.Parameters.AddWithValue("@total_amount", bill.total_paid_amount);
                        cmd.Parameters.AddWithValue("@multi_cash", bill.multi_cash);
                        cmd.Parameters.AddWithValue("@multi_card", bill.multi_card);
                        cmd.Parameters.AddWithValue("@multi_paytm", bill.multi_paytm);
                        cmd.Parameters.AddWithValue("@edit_date", DateTime.Now.ToString("yyyy-MM-dd"));
                        // hh:mm tt is a 12-hour clock with the culture's AM/PM mark.
                        cmd.Parameters.AddWithValue("@edit_time", DateTime.Now.ToString("hh:mm tt"));
                        // The editor is the user id held by LoginForm for the logged-in session.
                        cmd.Parameters.AddWithValue("@ord_edited_by", LoginForm.user_id.ToString());
                        cmd.Parameters.AddWithValue("@bill_id", bill.bill_id);
                        cmd.ExecuteNonQuery();
                    }
                    // Nothing is stored until this commit; if a command throws first, disposing
                    // the open transaction rolls all of the bill's changes back.
                    transaction.Commit();
                }
            }
            // Only the in-memory header is marked; the grids keep the edited values, and a line
            // set to 0 stays listed until the next Find.
            bill.sync_status = "pending";
            message_label.Text = "Bill " + bill.invoice_no + " saved";
        }

        /// <summary>
        /// Prints the saved bill again through CReceipt as Form1 does, with Class1.re_print set so
        /// the receipt carries the RE-PRINT mark and no token slips.
        /// </summary>
        private void reprint_button_Click(object sender, EventArgs e)
        {
            // Without a default printer name the print is not started.
            if (Class1.DefaultPrinter == "")
            {
                message_label.Text = "Could not find default printer";
                return;
            }
            // The billing form is found by its Name among the open forms, and its settings are
            // passed to the receipt.
            Form1 billing = (Form1)Application.OpenForms["Form1"];
            // CReceipt takes the bill and the reprint flag from Class1's static fields, so both
            // are set before print_call.
            Class1.bill_id = mainbills[0].bill_id;
            Class1.re_print = 1;
            CReceipt cr = new CReceipt();
            cr.setting_list = billing.setting_list;
            cr.print_call();
            // Both are reset after printing so later receipts from Form1 are not marked RE-PRINT
            // and do not pick up this bill's id.
            Class1.re_print = 0;
            Class1.bill_id = 0;
        }
    }
}
