/*
 * Saves a sale and prints its receipt. When the print button is clicked, print_Click checks the
 * cart quantities and reads the payment mode from the checked radio button. It then works out the
 * next invoice number for the day, writes one product_billdetail header row, one billed_product
 * row per cart row and one or more payments_details rows, and calls the receipt printer. The
 * header must be written first, because its row id, kept in Class1.bill_id, links the item and
 * payment rows to it. cleardata and discount_reset put the shared form fields, flags and controls
 * back into their idle state between sales.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Configuration;
using Newtonsoft.Json;
using Advance_Credit_Order;

namespace PointOfSales
{
    public partial class FormSanthe : Form
    {

        #region Printing

        /// <summary>
        /// Click handler that runs the whole checkout on one SQLite connection. A row with quantity
        /// "0" or no payment mode stops it before any write. Otherwise it writes the header, the
        /// items and the payments in that order, prints, and resets the form. The cashier prompt at
        /// the end sits outside the save block.
        /// </summary>
        private void print_Click(Object sender, EventArgs e)
        {
            // Every cart row must have a quantity other than "0". flagzero and flagone are form
            // fields, and the save further down runs only when flagone is 1 and flagzero is 0.
            foreach (DataGridViewRow row in Cartdataview.Rows)
            {
                DataGridViewCell Quantencell;
                // Quantity is read by column position 3 here, while the inserts further down read
                // it by the column name "quantity", so reordering grid columns affects this check
                // alone.
                Quantencell = row.Cells[3];
                if (Quantencell.Value.ToString() == "0")
                {
                    flagzero = 1;
                    MessageBox.Show("Please Enter Quantity");
                    printbuttons.Enabled = false;
                    // The first zero-quantity row shows the prompt and ends the scan, leaving
                    // flagzero at 1 so nothing is saved.
                    break;
                }
                else
                {
                    flagone = 1;
                    flagzero = 0;

                }
            }
            // The print button is disabled on every click, before any save, so a second click
            // cannot start another bill until something enables it again.
            printbuttons.Enabled = false;


            // Cleared first so that, when no radio button is checked, the mode stays empty and the
            // guard below skips the save.
            mode_of_payment = "";
            foreach (RadioButton rb in tableLayoutPanel4.Controls.OfType<RadioButton>())
            {
                if (rb.Checked)
                {
                    // If more than one radio button were checked, the last one in the panel's
                    // control order would win.
                    mode_of_payment = rb.Text;
                }
            }
            // All three conditions must hold: some row passed the quantity check, no row failed
            // it, and a payment mode was chosen.
            if (flagone == 1 && flagzero == 0 && mode_of_payment != "")
            {
                // The connection string is read from the "localdatabase" entry of the application
                // configuration. The using block disposes the connection even if an insert throws.
                using (SQLiteConnection conn = new SQLiteConnection(ConfigurationManager.ConnectionStrings["localdatabase"].ConnectionString))
                {


                    conn.Close();
                    conn.Open();


                    // The current time is turned into text and parsed back into datevalue. Day,
                    // month and a two-digit year are then taken from it; a four-digit year ending
                    // in 07 gives year = 7.
                    sDate = DateTime.Now.ToString();
                    datevalue = Convert.ToDateTime(sDate.ToString());
                    dy = datevalue.Day.ToString();
                    mn = datevalue.Month.ToString();

                    year = (datevalue.Year) % 100;
                    // invs_time is a 12-hour clock time with an AM/PM mark. invs_date is
                    // year-month-day text, and that exact text is what the invoice counter query
                    // matches against.
                    invs_time = DateTime.Now.ToString("hh:mm tt");
                    invs_date = DateTime.Now.ToString("yyyy-MM-dd");

                    // The counter restarts each day. It is the highest in_no among today's bills
                    // whose mop is not CREDIT, so credit bills neither take part in nor advance
                    // this sequence.
                    string comm = "select max(in_no) from product_billdetail where mop!='CREDIT' AND invoice_date=@invoice_date";
                    using (SQLiteCommand cmd = new SQLiteCommand(comm, conn))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@invoice_date", invs_date));
                        DataTable dt = new DataTable();
                        SQLiteDataAdapter adapter11 = new SQLiteDataAdapter(cmd);
                        adapter11.Fill(dt);
                        // MAX without GROUP BY yields exactly one row. When no bill matches, that
                        // single value is NULL and reads as an empty string.
                        if (dt.Rows.Count > 0)
                        {
                            for (int rf = 0; rf < dt.Rows.Count; rf++)
                            {
                                in_no = 0;
                                // An empty result counts as 0, which makes this the first invoice
                                // of the day.
                                if (dt.Rows[0][0].ToString() == "")
                                {
                                    in_no = 0;
                                }
                                else
                                {
                                    in_no = Convert.ToInt32(dt.Rows[rf][0]);
                                }
                                // The first bill of the day gets in_no 1 and the fixed suffix
                                // "000001".
                                if (in_no == 0)
                                {
                                    in_no = 1;

                                    string zero = "000001";

                                    // The invoice number is built from column 9 of the first
                                    // outlet_details row, then Class1.fy, then the six-digit
                                    // counter.
                                    invs_nos = Class1.outlet_details.Rows[0][9].ToString() + Class1.fy + zero;

                                }
                                else
                                {
                                    // Later bills take the previous maximum plus one and left-pad
                                    // it with zeros.
                                    in_no = in_no + 1;
                                    string length = in_no.ToString();
                                    string zero = "";
                                    // Zeros are added from the digit count up to 5 inclusive,
                                    // giving a six-character suffix. For in_no 42 the length is 2,
                                    // the loop runs for 2, 3, 4 and 5, and the suffix is "000042".
                                    // A counter of six or more digits gets no padding.
                                    for (int lenght = length.Length; lenght <= 5; lenght++)
                                    {
                                       
                                        zero = zero + "0";
                                    }

                                    invs_nos = Class1.outlet_details.Rows[0][9].ToString() +Class1.fy + zero + in_no;
                                }



                            }
                        }

                    }


                    //Record inserting into product_billdetail
                    conn.Close();
                    // The connection is reopened before the header insert. The invoice fields
                    // computed above are bound as parameters to that insert.
                    conn.Open();
                    // Writes the bill header. Amounts come straight from the total labels as text,
                    // and balance_amount, total_amount and total_paid_amount are all set from
                    // total_sales_amount_nodiscount.
                    using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO product_billdetail(bno,bill_date,bill_time,delivery_date,in_no, invoice_no, invoice_date, invoice_time, total_basic_price, disc_total_amt, basic_aft_disc, tax_aft_disc, disc_given_by, disc_given_to,balance_amount, total_amount, total_paid_amount, mop, final_mop, multi_paytm, multi_card, multi_cash, multi_phonepay, nc_cust_name, nc_cust_phone, nc_approved_by, picked_up_name, picked_up_id, status, branch, re_print, sync_status, user_id,cust_name,cust_phone) values(@bno,@bill_date,@bill_time,@delivery_date,@in_no, @invoice_no, @invoice_date, @invoice_time, @total_basic_price, @disc_total_amt, @basic_aft_disc, @tax_aft_disc, @disc_given_by, @disc_given_to,@balance_amount, @total_amount, @total_paid_amount, @mop, @final_mop, @multi_paytm, @multi_card, @multi_cash, @multi_phonepay, @nc_cust_name, @nc_cust_phone, @nc_approved_by, @picked_up_name, @picked_up_id, @status, @branch, @re_print, @sync_status, @user_id,@cust_name,@cust_phone)", conn))

                    {




                        // bno, bill_date, bill_time and delivery_date are written as the fixed
                        // text "0".
                        cmd.Parameters.Add(new SQLiteParameter("@bno", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@bill_date", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@bill_time", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@delivery_date", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@in_no", in_no));
                        cmd.Parameters.Add(new SQLiteParameter("@invoice_no", invs_nos));
                        cmd.Parameters.Add(new SQLiteParameter("@invoice_date", invs_date));
                        cmd.Parameters.Add(new SQLiteParameter("@invoice_time", invs_time));
                        cmd.Parameters.Add(new SQLiteParameter("@total_basic_price", total_basic_sum.Text));
                        // The header stores a zero discount total and the undiscounted basic sum
                        // as basic_aft_disc, whatever flagdiscount is.
                        cmd.Parameters.Add(new SQLiteParameter("@disc_total_amt", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@basic_aft_disc", total_basic_sum.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@tax_aft_disc", total_tax_amount.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@disc_given_by", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@disc_given_to", "0"));
                        cmd.Parameters.Add(new SQLiteParameter("@balance_amount", total_sales_amount_nodiscount.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@total_amount", total_sales_amount_nodiscount.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@total_paid_amount", total_sales_amount_nodiscount.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@mop", mode_of_payment));
                        cmd.Parameters.Add(new SQLiteParameter("@final_mop", mode_of_payment));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_paytm", multi_paytm.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_card", multi_card.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_cash", multi_cash.Text));
                        cmd.Parameters.Add(new SQLiteParameter("@multi_phonepay", "0"));
                        // Only the NC mode fills the three NC columns, from nc_cust_name, nc_type
                        // and nc_approved_by. Every other mode writes "0" to them.
                        if (mode_of_payment.ToString() == "NC")
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", nc_cust_name.Text));
                            cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", nc_type.Text));
                            cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", nc_approved_by.Text));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@nc_cust_name", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@nc_cust_phone", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@nc_approved_by", "0"));
                        }

                        // An advance-type bill is saved with status "pending", and any other bill
                        // with "closed". The same flag decides below whether the advance customer
                        // name and mobile are stored.
                        if (advancetypetrue == 1)
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@status", "pending"));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@status", "closed"));
                        }
                        cmd.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                        // Every new header starts with sync_status "pending".
                        cmd.Parameters.Add(new SQLiteParameter("@sync_status", "pending"));
                        // When flagSwiggy is 1, re_print is "0" and the pickup name and id from
                        // the text boxes are stored. Otherwise re_print is "1" and both pickup
                        // fields are "0".
                        if (flagSwiggy == 1)
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@re_print", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@picked_up_name", nametextBox.Text));
                            cmd.Parameters.Add(new SQLiteParameter("@picked_up_id", idtextBox.Text));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@re_print", "1"));
                            cmd.Parameters.Add(new SQLiteParameter("@picked_up_name", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@picked_up_id", "0"));
                        }
                        // With cashierno equal to 1 the user id comes from Class1.user_id,
                        // otherwise from getuserid. Each payment insert below repeats this same
                        // choice.
                        if (cashierno == 1)
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@user_id", Class1.user_id));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@user_id", getuserid));
                        }

                        if (advancetypetrue == 1)
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@cust_name", adnance_cust.Text));
                            cmd.Parameters.Add(new SQLiteParameter("@cust_phone", advance_mobile.Text));
                        }
                        else
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@cust_name", "0"));
                            cmd.Parameters.Add(new SQLiteParameter("@cust_phone", "0"));
                        }
                        // last_insert_rowid() is tied to this connection, so it has to run on the
                        // same connection right after the header insert, before any other row is
                        // inserted. The old parameters stay attached, but the new statement uses
                        // none of them.
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "select last_insert_rowid()";
                        Int64 LastInsertId = (Int64)cmd.ExecuteScalar();
                        // The 64-bit row id is narrowed to int and published in Class1.bill_id,
                        // which the item and payment inserts read as their bill_id.
                        last_insert_id = (int)LastInsertId;
                        Class1.bill_id = last_insert_id;

                    }


                    //Insert to specific product bill
                    using (SQLiteCommand insertCommand = new SQLiteCommand("insert into billed_product(cat_name, product_name, hsn_code, uom, basic_rate, tax_percentage, sgst_tax, sgst_base_tax_amt, cgst_tax, cgst_base_tax_amt, basic_price, pc_qty, quantity, price, disc_per, disc_amount, item_taxable_amt, sgst_tax_amount, cgst_tax_amount, item_tax_amt, total_price, bill_status, sd_status, bill_id, pr_id,sales_type,product_no)values(@cat_name,@product_name,@hsn_code,@uom,@basic_rate,@tax_percentage,@sgst_tax,@sgst_base_tax_amt,@cgst_tax,@cgst_base_tax_amt,@basic_price,@pc_qty,@quantity,@price,@disc_per,@disc_amount,@item_taxable_amt,@sgst_tax_amount,@cgst_tax_amount,@item_tax_amt,@total_price,@bill_status,@sd_status,@bill_id,@pr_id,@sales_type,@product_no)", conn))

                    {
                        // One insert per cart row reuses a single command. Parameters are added
                        // fresh for each row and cleared after it runs, so no row inherits the
                        // previous row's values.
                        for (int grid = 0; grid < Cartdataview.Rows.Count; grid++)
                        {

                            insertCommand.Parameters.Add(new SQLiteParameter("@cat_name", Cartdataview.Rows[grid].Cells["pr_cat_id"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@product_name", Cartdataview.Rows[grid].Cells["item"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@hsn_code", Cartdataview.Rows[grid].Cells["pro_code"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@uom", Cartdataview.Rows[grid].Cells["uom"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@basic_rate", Cartdataview.Rows[grid].Cells["Basc"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@tax_percentage", Cartdataview.Rows[grid].Cells["tax_percentage"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@sgst_tax", Cartdataview.Rows[grid].Cells["sgst_tax_perce"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@sgst_base_tax_amt", Cartdataview.Rows[grid].Cells["sgst_amount"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@cgst_tax", Cartdataview.Rows[grid].Cells["cgst_percent"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@cgst_base_tax_amt", Cartdataview.Rows[grid].Cells["cgst_amount"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@basic_price", Cartdataview.Rows[grid].Cells["price"].Value));
                            // pc_qty is written as "1" for every item; the actual count goes into
                            // quantity.
                            insertCommand.Parameters.Add(new SQLiteParameter("@pc_qty", "1"));
                            insertCommand.Parameters.Add(new SQLiteParameter("@quantity", Cartdataview.Rows[grid].Cells["quantity"].Value));


                            // With a discount applied, price, taxable amount, taxes and total come
                            // from the disc_* cells. Without one, the taxable amount equals
                            // basic_sum, both discount fields are "0", and taxes and total come
                            // from the plain *_sum cells.
                            if (flagdiscount == 1)
                            {
                                insertCommand.Parameters.Add(new SQLiteParameter("@price", Cartdataview.Rows[grid].Cells["basic_sum"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@disc_per", Cartdataview.Rows[grid].Cells["disc_per"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@disc_amount", Cartdataview.Rows[grid].Cells["disc_amt"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@item_taxable_amt", Cartdataview.Rows[grid].Cells["disc_taxable"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", Cartdataview.Rows[grid].Cells["disc_sgst_amt"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", Cartdataview.Rows[grid].Cells["disc_cgst_amt"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@item_tax_amt", Cartdataview.Rows[grid].Cells["disc_tax_amt"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@total_price", Cartdataview.Rows[grid].Cells["disc_total_sales_amt"].Value));
                            }

                            else
                            {
                                insertCommand.Parameters.Add(new SQLiteParameter("@price", Cartdataview.Rows[grid].Cells["basic_sum"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@disc_per", "0"));
                                insertCommand.Parameters.Add(new SQLiteParameter("@disc_amount", "0"));
                                insertCommand.Parameters.Add(new SQLiteParameter("@item_taxable_amt", Cartdataview.Rows[grid].Cells["basic_sum"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@sgst_tax_amount", Cartdataview.Rows[grid].Cells["sgst_sum"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@cgst_tax_amount", Cartdataview.Rows[grid].Cells["cgst_sum"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@item_tax_amt", Cartdataview.Rows[grid].Cells["tax_sum"].Value));
                                insertCommand.Parameters.Add(new SQLiteParameter("@total_price", Cartdataview.Rows[grid].Cells["total_sales_amount"].Value));
                            }

                            // Each item is saved with bill_status "closed" and sd_status
                            // "running", no matter what status the header has.
                            insertCommand.Parameters.Add(new SQLiteParameter("@bill_status", "closed"));
                            insertCommand.Parameters.Add(new SQLiteParameter("@sd_status", "running"));
                            insertCommand.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                            insertCommand.Parameters.Add(new SQLiteParameter("@pr_id", Cartdataview.Rows[grid].Cells["itemid"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@sales_type", Cartdataview.Rows[grid].Cells["type"].Value));
                            insertCommand.Parameters.Add(new SQLiteParameter("@product_no", Cartdataview.Rows[grid].Cells["product_no"].Value));
                            insertCommand.ExecuteNonQuery();
                            insertCommand.Parameters.Clear();
                        }
                        // The grid is emptied only after every row has been inserted, because the
                        // loop reads cells by row index.
                        Cartdataview.Rows.Clear();

                    }

                    //inserting into payment_details
                    if (mode_of_payment == "MULTI")
                    {
                        // For MULTI payments, each of cash, card and PAYTM gets its own
                        // payments_details row whenever its text box is not empty. The amount goes
                        // into multi_payment and paid_amount is the text "1".
                        if (multi_cash.Text != "")
                        {
                            string pays_cash = "insert into payments_details(payment_date, payment_types, multi_payment, branch, bill_id, user_name, payment_status,paid_amount)values(@payment_date, @payment_types, @multi_payment, @branch, @bill_id, @user_name, @payment_status,@paid_amount)";
                            using (SQLiteCommand cmd_cash = new SQLiteCommand(pays_cash, conn))
                            {
                                cmd_cash.Parameters.Add(new SQLiteParameter("@payment_date", invs_date));
                                cmd_cash.Parameters.Add(new SQLiteParameter("@payment_types", "CASH"));
                                cmd_cash.Parameters.Add(new SQLiteParameter("@multi_payment", multi_cash.Text));
                                cmd_cash.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                                cmd_cash.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                if (cashierno == 1)
                                {
                                    cmd_cash.Parameters.Add(new SQLiteParameter("@user_name", Class1.user_id));
                                }
                                else
                                {
                                    cmd_cash.Parameters.Add(new SQLiteParameter("@user_name", getuserid));
                                }
                                cmd_cash.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                cmd_cash.Parameters.Add(new SQLiteParameter("@paid_amount", "1"));
                                cmd_cash.ExecuteNonQuery();
                            }
                        }

                        // The card row follows the same pattern as the cash row, with
                        // payment_types "CARD".
                        if (multi_card.Text != "")
                        {
                            string pays_card = "insert into payments_details(payment_date, payment_types, multi_payment, branch, bill_id, user_name, payment_status,paid_amount)values(@payment_date, @payment_types, @multi_payment, @branch, @bill_id, @user_name, @payment_status,@paid_amount)";
                            using (SQLiteCommand cmd_card = new SQLiteCommand(pays_card, conn))
                            {
                                cmd_card.Parameters.Add(new SQLiteParameter("@payment_date", invs_date));
                                cmd_card.Parameters.Add(new SQLiteParameter("@payment_types", "CARD"));
                                cmd_card.Parameters.Add(new SQLiteParameter("@multi_payment", multi_card.Text));
                                cmd_card.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                                cmd_card.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                if (cashierno == 1)
                                {
                                    cmd_card.Parameters.Add(new SQLiteParameter("@user_name", Class1.user_id));
                                }
                                else
                                {
                                    cmd_card.Parameters.Add(new SQLiteParameter("@user_name", getuserid));
                                }
                                cmd_card.Parameters.Add(new SQLiteParameter("@paid_amount", "1"));
                                cmd_card.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));

                                cmd_card.ExecuteNonQuery();
                            }
                        }

                        // The PAYTM row follows the same pattern, with payment_types "PAYTM".
                        if (multi_paytm.Text != "")
                        {
                            string pays_paytm = "insert into payments_details(payment_date, payment_types, multi_payment, branch, bill_id, user_name, payment_status,paid_amount)values(@payment_date, @payment_types, @multi_payment, @branch, @bill_id, @user_name, @payment_status,@paid_amount)";
                            using (SQLiteCommand cmd_paytm = new SQLiteCommand(pays_paytm, conn))
                            {
                                cmd_paytm.Parameters.Add(new SQLiteParameter("@payment_date", invs_date));
                                cmd_paytm.Parameters.Add(new SQLiteParameter("@payment_types", "PAYTM"));
                                cmd_paytm.Parameters.Add(new SQLiteParameter("@multi_payment", multi_paytm.Text));
                                cmd_paytm.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                                cmd_paytm.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                                if (cashierno == 1)
                                {
                                    cmd_paytm.Parameters.Add(new SQLiteParameter("@user_name", Class1.user_id));
                                }
                                else
                                {
                                    cmd_paytm.Parameters.Add(new SQLiteParameter("@user_name", getuserid));
                                }
                                cmd_paytm.Parameters.Add(new SQLiteParameter("@paid_amount", "1"));

                                cmd_paytm.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));
                                cmd_paytm.ExecuteNonQuery();
                            }
                        }

                    }

                    //for other modes
                    else
                    {
                        // Any other mode writes a single payment row. Its amount is the discounted
                        // total when flagdiscount is 1 and the undiscounted total otherwise, and
                        // this insert leaves out the paid_amount column.
                        using (SQLiteCommand cmd_normal = new SQLiteCommand("insert into payments_details(payment_date, payment_types, multi_payment, branch, bill_id, user_name, payment_status)values(@payment_date, @payment_types, @multi_payment, @branch, @bill_id, @user_name, @payment_status)", conn))
                        {
                            cmd_normal.Parameters.Add(new SQLiteParameter("@payment_date", invs_date));
                            cmd_normal.Parameters.Add(new SQLiteParameter("@payment_types", mode_of_payment));
                            if (flagdiscount == 1)
                            {
                                cmd_normal.Parameters.Add(new SQLiteParameter("@multi_payment", total_discount_sales_amount.Text));
                            }
                            else
                            {
                                cmd_normal.Parameters.Add(new SQLiteParameter("@multi_payment", total_sales_amount_nodiscount.Text));
                            }

                            cmd_normal.Parameters.Add(new SQLiteParameter("@branch", getbranchname));
                            cmd_normal.Parameters.Add(new SQLiteParameter("@bill_id", Class1.bill_id));
                            if (cashierno == 1)
                            {
                                cmd_normal.Parameters.Add(new SQLiteParameter("@user_name", Class1.user_id));
                            }
                            else
                            {
                                cmd_normal.Parameters.Add(new SQLiteParameter("@user_name", getuserid));
                            }
                            // All payment rows start with payment_status "pending".
                            cmd_normal.Parameters.Add(new SQLiteParameter("@payment_status", "pending"));

                            cmd_normal.ExecuteNonQuery();

                        }
                    }





                    // The receipt is printed after the header, items and payments are written, and
                    // before Class1.bill_id is reset. The printer gets the sett settings as a JSON
                    // string.
                    CReceipt receipt = new CReceipt();
                    receipt.setting_list = JsonConvert.SerializeObject(sett);
                    receipt.print_call();

                    // When flagnofooter is 1, the category buttons are loaded again after a sale.
                    if (flagnofooter == 1)
                    {
                        normal_category_Load();
                    }
                    // The bill id and the advance flag are cleared before cleardata, so the next
                    // sale starts with no bill linked.
                    Class1.bill_id = 0;
                    advancetypetrue = 0;
                    cleardata();

                    collect_garbage();
                    FlushMemory();
                    // Closes the connection explicitly; the enclosing using disposes it as well.
                    conn.Close();

                    // flagPrinted is set back to 0 once the sale is finished.
                    flagPrinted = 0;

                    // After a sale the "PAID BISCUITS" category button is enabled and the "FREE
                    // BISCUITS" one disabled. Each match also clears the product buttons in
                    // panel10.
                    foreach (Control control in catdisplay.Controls)
                    {
                        if (control.Text == "PAID BISCUITS")
                        {
                            control.Enabled = true;
                            Form1.clear_product_buttons(panel10);
                        }

                    }
                    foreach (Control control in catdisplay.Controls)
                    {
                        if (control.Text == "FREE BISCUITS")
                        {
                            control.Enabled = false;
                            Form1.clear_product_buttons(panel10);
                        }
                    }


                }
            }
            // Runs after every click, including clicks where validation blocked the save. With
            // cashierno 1 it opens the user input panel with the current settings as JSON.
            if (cashierno == 1)
            {
                user_input user_InputC = new user_input();
                user_InputC.setting_list = JsonConvert.SerializeObject(sett);
                user_InputC.user_input_panel();
            }
        }



        #endregion
        #region Extended
        /// <summary>
        /// Removes a discount from the current cart and leaves the cart itself in place. It clears
        /// the discount inputs, recalculates the totals, and lets the cashier choose a payment mode
        /// again. Any exception is swallowed, so a failure partway leaves the remaining controls
        /// untouched.
        /// </summary>
        public void discount_reset()
        {
            try
            {
                // flagdiscount is set to 0 before calculation() and finalcalculation() run, and
                // those two are called in that order.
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
                calculation();
                finalcalculation();
                // The payment radios are unchecked but enabled, unlike cleardata, which disables
                // them. The print button stays off until a mode is chosen again.
                foreach (RadioButton rb in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    rb.Checked = false;
                    rb.Enabled = true;
                    printbuttons.Enabled = false;
                }
            }
            catch { };

        }

        //used for clear data
        private void cleardata()
        {
            // Resets the form after a sale: it clears the flags, the cart, the totals, the
            // payment, NC, pickup and advance-order inputs. Exceptions are swallowed, so a failure
            // stops the reset at that point without reporting it.
            try
            {
                FlushMemory();
                collect_garbage();
                flagbtnswiggy = 0;
                tabControl1.Visible = false;
                flagdiscount = 0;
                flagOthers = 0;
                flagSwiggy = 0;
                flagclose = 0;
                discountpanel.Visible = false;
                discountcancelbutton.Enabled = false;
                disc_acceptbutton.Enabled = false;
                catdisplay.Enabled = true;
                // The product panel is enabled and its buttons cleared only in the layout where
                // flagnofooter is 1.
                if (flagnofooter == 1)
                    panel10.Enabled = true;
                if (flagnofooter == 1)
                {
                    Form1.clear_product_buttons(panel10);
                }
                // The cart is emptied again here, since cleardata can also be called outside a
                // completed print.
                Cartdataview.Rows.Clear();
                sumbasic.Text = "0";
                sumtax.Text = "0";
                sumqty.Text = "0";
                sumtaotatal.Text = "0";
                // The payment radios are unchecked and disabled, so a mode cannot be chosen until
                // something enables them again.
                foreach (RadioButton rb in tableLayoutPanel4.Controls.OfType<RadioButton>())
                {
                    rb.Checked = false;
                    rb.Enabled = false;
                }

                // Every text box in catspanel is reset to "0".
                foreach (TextBox tb in catspanel.Controls.OfType<TextBox>())
                {
                    tb.Text = "0";
                }
                refreshbutton.Enabled = true;
                disc_given_by.Text = "";
                printbuttons.Enabled = false;
                disc_given_to.Text = "";
                comboBoxdiscpercent.Text = "";
                categorywisecomBox.Text = "";
                nc_cust_name.Text = "";
                nc_cust_phone.Text = "";
                nc_type.Text = "";
                nc_approved_by.Text = "";

                idtextBox.Text = "";
                nametextBox.Text = "";
                // The bill amount, the MULTI split boxes and the balance are set to "0", and the
                // split boxes are enabled for the next entry.
                bill_amount.Text = "0";
                multi_cash.Text = "0";
                multi_card.Text = "0";
                multi_paytm.Text = "0";
                multi_balance.Text = "0";
                multi_cash.Enabled = true;
                multi_card.Enabled = true;
                multi_paytm.Enabled = true;
                itemsearch.Text = "";
                tableLayoutPanel4.BringToFront();
                // Customer fields, the payment mode and both token flags are cleared, so the
                // checks in print_Click start from an empty mode.
                customer_names = "";
                customer_phones = "";
                mode_of_payment = "";
                tokenyes = 0;
                tokenno = 0;
                adnance_cust.Text = "";
                advance_mobile.Text = "";
                advance_order_no.Text = "";
                // The advance-order date goes back to today in short format, and its accept button
                // is disabled until advance details are entered again.
                advance_order_date.Format = DateTimePickerFormat.Short;
                advance_order_date.Value = DateTime.Today;
                advance_accept.Enabled = false;
            }
            catch { }
        }
        #endregion
    }
}
